using IdeaSys.Contpaqi.Comercial.Sdk.Extras.Enums;
using System.Collections.Generic;

namespace iVenta.CONTPAQi.Interfaces
{
    /// <summary>
    /// Creates and updates agents; both Crear overloads return the new agent's id.
    /// </summary>
    public interface IAgenteVentaService<T> where T : class, new() // T es el modelo que se utilizara en la interface
    {
        int Crear(Dictionary<string, string> DatosAgente);
        int Crear(T Agente);
        void Actualizar(int IdAgente, Dictionary<string, string> DatosAgente);
        void Actualizar(string CodigoAgente, Dictionary<string, string> DatosAgente);
    }
}
