/*
 * Reads the exchange rate of one currency, either for today or for a given date.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface ITiposCambioVentaRepository<T> where T : class, new()
    {
        public T obtenerTipoCambioHoy(int idMoneda);
        public T obtenerTipoCambioVenta(int idMoneda, DateTime fecha);
    }
}
