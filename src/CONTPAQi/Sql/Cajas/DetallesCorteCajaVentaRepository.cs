/*
 * Reads back the sales attached to one cash-register cut. It starts from that cut's detail rows,
 * joins them to their sales, then joins those sales to the documents table to add series, folio
 * and exchange rate. Only sales with status PAGADO are kept. EF Core builds the whole chain as one
 * query and runs it at ToList.
 */
using System.Collections.Generic;
using System.Linq;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;

namespace iVenta.CONTPAQi.SQL.Cajas;

/// <summary>
/// The class is built on the repository base for detail rows, while its interface returns sale
/// records.
/// </summary>
public sealed class DetallesCorteCajaVentaRepository<T> :
    ContpaqiComercialSqlRepositoryBase<idsDetallesCorteCaja>, IDetallesCorteCajaVentaRepository<idsVentas>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public DetallesCorteCajaVentaRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    /// <summary>
    /// Returns an empty list, not null, when the cut has no detail rows or none of its sales has
    /// status PAGADO.
    /// </summary>
    public List<idsVentas> obtenerDetallesCorteCaja(int idCorteCaja)
    {
        // Both joins are inner joins. A detail row with no matching sale, or a sale whose
        // CIDDOCUMENTO has no document row, drops out of the result. The first projection copies
        // only sale fields, and Serie, Folio and ValorTipoCambio are filled in by the second
        // projection from the document. The status filter runs on the copied Estatus. For example,
        // a cut with three sales, two PAGADO and one with any other status, returns two records.
        return _context.IdsDetallesCortesDeCaja.Where(idcc => idcc.IdCorteCaja == idCorteCaja)
            .Join(_context.IdsVentas,
                idc => idc.IdVenta,
                iv => iv.IdVenta,
                (idc, iv) => new idsVentas()
                {
                    CantidadArticulos = iv.CantidadArticulos,
                    CantidadProductos = iv.CantidadProductos,
                    CIDDOCUMENTO = iv.CIDDOCUMENTO,
                    CorteCaja = iv.CorteCaja,
                    IdCaja = iv.IdCaja,
                    IdAlmacen = iv.IdAlmacen,
                    IdCajaPago = iv.IdCajaPago,
                    IdCliente = iv.IdCliente,
                    IdVendedor = iv.IdVendedor,
                    IdVenta = iv.IdVenta,
                    ImporteImpuestosRetenidos = iv.ImporteImpuestosRetenidos,
                    ImporteImpuestosTraslado = iv.ImporteImpuestosTraslado,
                    ImporteTotal = iv.ImporteTotal,
                    FechaHoraImpresion = iv.FechaHoraImpresion,
                    Estatus = iv.Estatus,
                    ModalidadPago = iv.ModalidadPago,
                    SubTotal = iv.SubTotal,
                    ClaveMoneda = iv.ClaveMoneda,
                    FormaPago = iv.FormaPago
                })
            .Join(_context.admDocumentos,
                ivv => ivv.CIDDOCUMENTO,
                ad => ad.CIDDOCUMENTO,
                (ivv, ad) => new idsVentas
                {
                    CantidadArticulos = ivv.CantidadArticulos,
                    CantidadProductos = ivv.CantidadProductos,
                    CIDDOCUMENTO = ivv.CIDDOCUMENTO,
                    CorteCaja = ivv.CorteCaja,
                    IdCaja = ivv.IdCaja,
                    IdAlmacen = ivv.IdAlmacen,
                    IdCajaPago = ivv.IdCajaPago,
                    IdCliente = ivv.IdCliente,
                    IdVendedor = ivv.IdVendedor,
                    IdVenta = ivv.IdVenta,
                    ImporteImpuestosRetenidos = ivv.ImporteImpuestosRetenidos,
                    ImporteImpuestosTraslado = ivv.ImporteImpuestosTraslado,
                    ImporteTotal = ivv.ImporteTotal,
                    FechaHoraImpresion = ivv.FechaHoraImpresion,
                    Serie = ad.CSERIEDOCUMENTO,
                    Folio = ad.CFOLIO,
                    Estatus = ivv.Estatus,
                    ModalidadPago = ivv.ModalidadPago,
                    SubTotal = ivv.SubTotal,
                    ClaveMoneda = ivv.ClaveMoneda,
                    ValorTipoCambio = System.Convert.ToDecimal(ad.CTIPOCAMBIO),
                    FormaPago = ivv.FormaPago
                })
            .Where(vcc => vcc.Estatus == "PAGADO").ToList();
    }
}
