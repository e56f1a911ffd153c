/*
 * Read contract for document movements: by id, all those of one document, or all.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IMovimientoVentaRepository<T> where T : class, new()
    {
        T BuscarPorId(int idMovimiento);
        List<T> TraerPorDocumentoId(int idDocumento);
        List<T> TraerTodo();
    }
}
