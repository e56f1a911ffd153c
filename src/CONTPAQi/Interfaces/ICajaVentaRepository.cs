/*
 * Read contract for cash registers: those of one user, one by id, or all of them.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface ICajaVentaRepository<T> where T : class, new()
    {
        List<T> ObtenerCajasUsuario(int idUsuario);
        T ObtenerCajaPorIdCaja(int idCaja);
        List<T> ObtenerCajas();
    }
}
