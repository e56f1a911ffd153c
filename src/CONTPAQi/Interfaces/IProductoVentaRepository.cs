/*
 * Read contract for products: by code or id, by product type, all of them, filtered by status, or
 * a list of matches for a given code.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface IProductoVentaRepository<T> where T : class, new()
    {
        T BuscarPorCodigo(string Codigo);
        T BuscarPorId(int IdProducto);
        List<T> TraerPorTipo(TipoProducto TipoProducto);
        List<T> TraerTodo();
        List<T> TraerPorEstatus();
        List<T> BuscarPorCoincidencia(string Codigo);
    }
}
