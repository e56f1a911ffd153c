/*
 * Read contract for skims: by date range, register and seller; those for a register and shift's
 * cash cut; or one for printing.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface ISkimsVentaRepository<T> where T : class, new()
    {
        public List<T> ObtenerSkims(DateTime fechaDel, DateTime fechaAl, int idCaja, int idVendedor);
        public List<T> ObtenerSkimsParaCorteCaja(int idCaja, int idTurno);
        public T ObtenerSkimParaImpresion(int idSkim);
    }
}
