/*
 * Read contract that lists every document model of model type T.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IDocumentoModeloVentaRepository<T> where T : class, new()
    {
        List<T> TraerTodo();
    }
}
