/*
 * Gets a token for the requested web service. Only LicenciamientoWS calls Licenciamiento.Login;
 * any other value returns the passed token with a new Respuesta.
 */
using iVenta.Models;

namespace iVenta.LogicaNegocios;

public static class Tokens
{
    public static async Task<(Respuesta, Token)> Validar(Token Token, EServicioWeb ServicioWeb)
    {
        (Respuesta, Token) Resultado = (new Respuesta(), Token);

        switch (ServicioWeb)
        {
            case Models.EServicioWeb.LicenciamientoWS: { Resultado = await Licenciamiento.Login(); } break;            
        }

        Token = Resultado.Item2;
        Resultado.Item1.Exito = true;
        Resultado.Item1.Valor = "";
        return Resultado;
    }
}
