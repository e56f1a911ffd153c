/*
 * Read contract for customers and suppliers of model type T: by code or id, by customer type, and
 * lists named for customers, suppliers, and customers by status.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface IClienteVentaRepository<T> where T : class, new()
    {
        T BuscarPorCodigo(string codigoCliente);
        T BuscarPorId(int idCliente);
        List<T> TraerClientes();
        List<T> TraerPorTipo(TipoCliente tipoCliente);
        List<T> TraerProveedores();
        List<T> TraerClientesPorEstatus();
    }
}
