/*
 * Read contract for currencies of model type T: by id, by name, or all of them.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IMonedasVentaRepository<T> where T : class, new()
    {
        T BuscarPorId(int idMoneda);
        T BuscarPorNombre(string nombreMoneda);
        List<T> TraerTodo();
    }
}
