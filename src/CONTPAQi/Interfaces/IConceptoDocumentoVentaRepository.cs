/*
 * Read contract for document concepts: by code or id, all of them, or those belonging to one
 * document model id.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IConceptoDocumentoVentaRepository<T> where T : class, new()
    {
        T BuscarPorCodigo(string codigoConcepto);
        T BuscarPorId(int idConcepto);
        List<T> TraerPorDocumentoModeloId(int idDocumentoModelo);
        List<T> TraerTodo();
    }
}
