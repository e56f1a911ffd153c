/*
 * Writes sale records through the company context. A sale is added, then updated with its totals
 * and payment data, marked as part of a cash cut, or cancelled. Each method calls SaveChanges
 * before returning.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;

namespace iVenta.CONTPAQi.SQL.Ventas;


public sealed class VentasService<T> : ContpaqiComercialSqlRepositoryBase<idsVentas>, IVentasService<idsVentas>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public VentasService(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    public int AgregarVenta(idsVentas venta)
    {
        _context.IdsVentas.Add(venta);
        _context.SaveChanges();

        // IdVenta is read only after SaveChanges, so a key generated by the database has already
        // been copied back to the entity.
        return venta.IdVenta;
    }

    public void ActualizarVenta(int idVenta, decimal subTotal, decimal cantidadProductos, decimal cantidadArticulos, decimal importeTotal, decimal importeImpuestoT, decimal importeImpuestoR, string modalidadPago, string estatus, string formaPago)
    {
        // Find uses an already tracked entity when there is one. idVenta must identify an existing
        // sale.
        var venta = _context.IdsVentas.Find(idVenta)!;

        venta.Estatus = estatus;
        venta.SubTotal = subTotal;
        venta.CantidadProductos = cantidadProductos;
        venta.CantidadArticulos = cantidadArticulos;
        // The print time comes from the local clock at the moment of the update, not from the
        // caller.
        venta.FechaHoraImpresion = DateTime.Now;
        venta.ImporteTotal = importeTotal;
        venta.ImporteImpuestosTraslado = importeImpuestoT;
        venta.ImporteImpuestosRetenidos = importeImpuestoR;
        venta.ModalidadPago = modalidadPago;
        venta.FormaPago = formaPago;

        _context.SaveChanges();
    }
    public void AsociarVentasCorteDeCaja(List<idsVentas> ventasParaCorteCaja)
    {
        foreach (var venta in ventasParaCorteCaja)
        {
            // Only IdVenta is read from each passed object. The flag is set on the entity the
            // context tracks.
            var ventaCorte = _context.IdsVentas.Find(venta.IdVenta)!;
            ventaCorte.CorteCaja = true;
        }

        // A single save after the loop writes all the flags together.
        _context.SaveChanges();
    }

    public void CancelarVenta(int idVenta)
    {
        var venta = _context.IdsVentas.Find(idVenta)!;
        // Only the status text changes; the totals and the cash-cut flag stay as they were.
        venta.Estatus = "CANCELADA";
        _context.SaveChanges();
    }
}
