/*
 * Read contract for cash-register cuts: by date range and register, by cut id, or fetched for
 * reprinting a cut.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface ICorteCajaVentaRepository<T> where T : class, new()
    {
        List<T> ObtenerCorteCajas(DateTime fechaDel, DateTime fechaAl, int idCaja);
        T ObtenerCorteCajaPorIdCorte(int idCorte);
        T ReimprimirCorte(int idCorte);
    }
}
