/*
 * Reads sales for the point of sale, mostly by joining each sale with its commercial document to
 * add series, folio and exchange rate. Results are new idsVentas objects built by projection, so
 * only the properties listed in each query are set and the rest keep their defaults. Filters
 * combine cashbox, client, shift, status text, print date and the CorteCaja flag, which separates
 * sales already included in a cash cut from pending ones. One query starts from a cash cut's
 * detail rows instead of from the sales. Every method executes immediately through FirstOrDefault
 * or ToList.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;

namespace iVenta.CONTPAQi.SQL.Ventas;

public sealed class VentasVentaRepository<T> : ContpaqiComercialSqlRepositoryBase<idsVentas>, IVentasVentaRepository<idsVentas>
{
    /// <summary>
    /// The context is kept after being passed to the base class and is the source of every query
    /// here.
    /// </summary>
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public VentasVentaRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    /// <summary>
    /// No join here: the sale is returned as stored, or null when the id is unknown.
    /// </summary>
    public idsVentas obtenerVenta(int idVenta)
    {
        return _context.IdsVentas.FirstOrDefault(iv => iv.IdVenta == idVenta);
    }

    /// <summary>
    /// An inner join, so a sale with no matching document yields null even though the sale exists.
    /// The id filter is applied after the projection, on the projected IdVenta. ValorTipoCambio and
    /// FormaPago are not filled in this shape.
    /// </summary>
    public idsVentas obtenerVentaParaImpresion(int idVenta)
    {
        return _context.IdsVentas.Join(
            _context.admDocumentos,
            iv => iv.CIDDOCUMENTO,
            ad => ad.CIDDOCUMENTO,
            (iv, ad) => new idsVentas {
                CantidadArticulos = iv.CantidadArticulos,
                CantidadProductos = iv.CantidadProductos,
                CIDDOCUMENTO = ad.CIDDOCUMENTO,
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
                Folio = ad.CFOLIO,
                Serie = ad.CSERIEDOCUMENTO,
                SubTotal = iv.SubTotal,
                ClaveMoneda = iv.ClaveMoneda,
                Concepto = iv.Concepto
            }
        ).FirstOrDefault(iv => iv.IdVenta == idVenta);
    }

    /// <summary>
    /// Dates are compared without time, so both bounds are inclusive whole days; no cashbox or
    /// status filter applies. The exchange rate comes from the document's CTIPOCAMBIO through
    /// Convert.ToDecimal.
    /// </summary>
    public List<idsVentas> obtenerVentas(DateTime fechaDel, DateTime fechaAl)
    {
        return _context.IdsVentas.Join(
            _context.admDocumentos,
            iv => iv.CIDDOCUMENTO,
            ad => ad.CIDDOCUMENTO,
            (iv, ad) => new idsVentas {
                CantidadArticulos = iv.CantidadArticulos,
                CantidadProductos = iv.CantidadProductos,
                CIDDOCUMENTO = ad.CIDDOCUMENTO,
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
                Folio = ad.CFOLIO,
                Serie = ad.CSERIEDOCUMENTO,
                SubTotal = iv.SubTotal,
                ClaveMoneda = iv.ClaveMoneda,
                ValorTipoCambio = Convert.ToDecimal(ad.CTIPOCAMBIO),
                Concepto = iv.Concepto
            }
        ).Where(iv => iv.FechaHoraImpresion.Date >= fechaDel.Date && iv.FechaHoraImpresion.Date <= fechaAl.Date).ToList();
    }

    /// <summary>
    /// Keeps sales of this cashbox and client whose Estatus is exactly the text ABIERTO and that
    /// are not yet in a cash cut.
    /// </summary>
    public List<idsVentas> obtenerVentasAbiertas(int idCaja, int idCliente)
    {
        return _context.IdsVentas.Join(
            _context.admDocumentos,
            iv => iv.CIDDOCUMENTO,
            ad => ad.CIDDOCUMENTO,
            (iv, ad) => new idsVentas {
                CantidadArticulos = iv.CantidadArticulos,
                CantidadProductos = iv.CantidadProductos,
                CIDDOCUMENTO = ad.CIDDOCUMENTO,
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
                Folio = ad.CFOLIO,
                Serie = ad.CSERIEDOCUMENTO,
                SubTotal = iv.SubTotal,
                ClaveMoneda = iv.ClaveMoneda,
                Concepto = iv.Concepto
            }
        ).Where(iv => iv.IdCaja == idCaja && iv.Estatus == "ABIERTO" && iv.IdCliente == idCliente && iv.CorteCaja == false).ToList();
    }

    /// <summary>
    /// The join key is IdCaja, not a shift id, so each sale is paired with every shift of its
    /// cashbox and the IdTurno filter then keeps one pairing. Example: a cashbox with shifts 1, 2
    /// and 3 and one paid sale gives three joined rows; asking for shift 2 leaves one row tagged
    /// IdTurno 2. Returned sales carry no folio, series or tax amounts.
    /// </summary>
    public List<idsVentas> obtenerVentasPagadas(int idCaja, int idTurno)
    {
        return _context.IdsVentas.Join(
            _context.idsTurnos,
            IV => IV.IdCaja,
            IT => IT.IdCaja,
            (IV, IT) => new idsVentas {
                IdAlmacen = IV.IdAlmacen,
                IdCaja = IV.IdCaja,
                IdCajaPago = IV.IdCajaPago,
                IdCliente = IV.IdCliente,
                IdTurno = IT.IdTurno,
                IdVendedor = IV.IdVendedor,
                IdVenta = IV.IdVenta,
                Estatus = IV.Estatus,
                CIDDOCUMENTO = IV.CIDDOCUMENTO,
                ImporteTotal = IV.ImporteTotal,
                CorteCaja = IV.CorteCaja
            }
        ).Where(IJV => IJV.IdTurno == idTurno && IJV.Estatus == "PAGADO" && IJV.IdCaja == idCaja && IJV.CorteCaja == false).ToList();
    }

    /// <summary>
    /// Takes every sale of the cashbox not yet in a cut, whatever its status, and is the only
    /// document join here that also carries FormaPago.
    /// </summary>
    public List<idsVentas> obtenerVentasParaCorteCaja(int idCaja)
    {
        return _context.IdsVentas.Join(
            _context.admDocumentos,
            iv => iv.CIDDOCUMENTO,
            ad => ad.CIDDOCUMENTO,
            (iv, ad) => new idsVentas {
                CantidadArticulos = iv.CantidadArticulos,
                CantidadProductos = iv.CantidadProductos,
                CIDDOCUMENTO = ad.CIDDOCUMENTO,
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
                Folio = ad.CFOLIO,
                Serie = ad.CSERIEDOCUMENTO,
                SubTotal = iv.SubTotal,
                ClaveMoneda = iv.ClaveMoneda,
                Concepto = iv.Concepto,
                ValorTipoCambio = Convert.ToDecimal(ad.CTIPOCAMBIO),
                FormaPago = iv.FormaPago
            }
        ).Where(iv => iv.CorteCaja == false && iv.IdCaja == idCaja).ToList();
    }

    /// <summary>
    /// Starts from the detail rows of this cut, joins them to their sales and then to the
    /// documents. Inner joins drop any detail row whose sale or document is missing, and a sale
    /// listed twice in the details appears twice. The first projection copies the stored
    /// ValorTipoCambio, which the second replaces with the document's CTIPOCAMBIO; Concepto is not
    /// set in either.
    /// </summary>
    public List<idsVentas> obtenerVentasParaImpresionCorteCaja(int idCorteCaja)
    {
        return _context.IdsDetallesCortesDeCaja.Where(idcc => idcc.IdCorteCaja == idCorteCaja).Join(
            _context.IdsVentas,
            idc => idc.IdVenta,
            iv => iv.IdVenta,
            (idc, iv) => new idsVentas {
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
                ValorTipoCambio = iv.ValorTipoCambio,
                FormaPago = iv.FormaPago
            }
            ).Join(
            _context.admDocumentos,
            ivv => ivv.CIDDOCUMENTO,
            ad => ad.CIDDOCUMENTO,
            (ivv, ad) => new idsVentas {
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
                ValorTipoCambio = Convert.ToDecimal(ad.CTIPOCAMBIO),
                FormaPago = ivv.FormaPago
            }
            ).ToList();
    }
}
