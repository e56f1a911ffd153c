/*
 * Read-only lookup contract for warehouses of model type T: by code, by id, or all.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IAlmacenVentaRepository<T> where T : class, new()
    {
        T BuscaPorCodigo(string codigoAlmacen);
        T BuscaPorId(int idAlmacen);
        List<T> TraerTodo();
    }
}
