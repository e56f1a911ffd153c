/*
 * Read contract for shifts: by register and seller, optionally within a date range; the open shift
 * of a register; or the shift tied to a cash-register cut.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface ITurnosVentasRepository<T> where T : class, new()
    {
        public List<T> obtenerTurnosPorCaja(int idCaja, int idVendedor);
        public List<T> obtenerTurnos(int idCaja, int idVendedor, DateTime fechaDel, DateTime fechaAl);
        public T obtenerTurnosAbiertos(int idCaja);
        public T obtenerTurnoPorIdCorteCaja(int idCorteCaja);
    }
}
