/*
 * Read contract for units of measure: by id, by name, or all of them.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IUnidadMedidaVentaRepository<T> where T : class, new()
    {
        T BuscarPorId(int idUnidad);
        T BuscarPorNombre(string nombreUnidad);
        List<T> TraerTodo();
    }
}
