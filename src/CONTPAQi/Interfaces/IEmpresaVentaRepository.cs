/*
 * Read contract for companies of model type T: by name, or all of them.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IEmpresaVentaRepository<T> where T : class, new()
    {
        T BuscarPorNombre(string nombreEmpresa);
        List<T> TraerTodo();
    }
}
