/*
 * Generic operation result; Valor starts as boolean false rather than null, Mensaje as empty text.
 */
namespace iVenta.Models;

public class Respuesta
{
    public bool Exito { get; set; }
    public string Mensaje { get; set; }
    public object Valor { get; set; }
    public int Contador { get; set; }
    public Respuesta()
    {
        Mensaje = "";
        Valor = false;
        Contador = 0;
    }
}
