/*
 * Read contract for documents: by id, by the key of concept code, serie and folio, by a date range
 * together with a concept code and one or several client or supplier codes, or all of them.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IDocumentoVentaRepository<T> where T : class, new()
    {
        T BuscarPorId(int idDocumento);
        T BuscarPorLlave(string codigoConcepto, string serie, double folio);
        List<T> TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(DateTime fechaInicio, DateTime fechaFin, string codigoConcepto, string codigoClienteProveedor);
        List<T> TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(DateTime fechaInicio, DateTime fechaFin, string codigoConcepto, IEnumerable<string> codigosClienteProveedor);
        List<T> TraerTodo();
    }
}
