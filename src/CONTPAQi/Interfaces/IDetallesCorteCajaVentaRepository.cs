/*
 * Reads the detail rows of model type T belonging to one cash-register cut.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IDetallesCorteCajaVentaRepository<T> where T : class, new()
    {
        public List<T> obtenerDetallesCorteCaja(int idCorteCaja);
    }
}
