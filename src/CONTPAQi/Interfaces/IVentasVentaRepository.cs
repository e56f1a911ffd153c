/*
 * Read contract for sales: open sales of a register and client, sales awaiting a register cut,
 * paid sales of a shift, sales within dates, sales of a cut for printing, and a single sale for
 * printing or as is.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IVentasVentaRepository<T> where T : class, new()
    {
        public List<T> obtenerVentasAbiertas(int idCaja, int idCliente);
        public List<T> obtenerVentasParaCorteCaja(int idCaja);
        public List<T> obtenerVentasPagadas(int idCaja, int idTurno);
        public List<T> obtenerVentas(DateTime fechaDel, DateTime fechaAl);
        public List<T> obtenerVentasParaImpresionCorteCaja(int idCorteCaja);
        public T obtenerVentaParaImpresion(int idVenta);
        public T obtenerVenta(int idVenta);
    }
}
