/*
 * Write contract for sales: add one from idsVentas; update its totals, counts, taxes, payment
 * mode, status and payment form; link a batch of sales to a cash-register cut; or cancel one.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface IVentasService<T> where T : class, new()
    {
        int AgregarVenta(idsVentas venta);
        void ActualizarVenta(int idVenta, decimal subTotal, decimal cantidadProductos, decimal cantidadArticulos, decimal importeTotal, decimal importeImpuestoT, decimal importeImpuestoR,
             string modalidadPago, string estatus, string formaPago);
        void AsociarVentasCorteDeCaja(List<idsVentas> ventasParaCorteCaja);
        void CancelarVenta(int idVenta);
    }
}
