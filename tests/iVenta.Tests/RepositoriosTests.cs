/*
 * Exercises the program's repositories and services directly against a demo company that BaseDemo
 * builds for each test, with no pages involved. xUnit creates a new instance for each test, so
 * each test gets its own databases, which Dispose deletes. NuevaCaja and NuevaVenta seed rows
 * through the program's services. Each test then calls services to change data and repositories to
 * read it back, checking filters, date bounds and the joined names that come with each row.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using iVenta.CONTPAQi.Interfaces;
using Xunit;

namespace iVenta.Tests;

/// <summary>The program's repositories and services over a fresh demo company.</summary>
public sealed class RepositoriosTests : IDisposable
{
    /// <summary>
    /// Built once per test instance, so each test starts from untouched demo data.
    /// </summary>
    private readonly BaseDemo demo = new();

    public void Dispose() => demo.Dispose();

    /// <summary>
    /// Adds a register for the user, then finds its id by name in that user's list. Because of
    /// Single, a second register with the same name for one user would throw.
    /// </summary>
    private int NuevaCaja(string nombre = "Caja 1", int idUsuario = 2)
    {
        demo.Get<ICajasVentaService<idsCajas>>().AgregarCaja(idUsuario, nombre, 5000, 1, 1, "A", 0, 4, "P", 0, idUsuario, "Encabezado", "Pie");
        return demo.Get<ICajaVentaRepository<idsCajas>>().ObtenerCajasUsuario(idUsuario).Single(c => c.Nombre == nombre).IdCaja;
    }

    /// <summary>
    /// Saves a company document first so that EF fills in its CIDDOCUMENTO, then records the sale
    /// against it with a total of 116. The document carries serie A and the given folio, which the
    /// sale queries join back in.
    /// </summary>
    private int NuevaVenta(int idCaja, string estatus, DateTime fecha, int idCliente = 1, double folio = 7)
    {
        var empresa = demo.Get<ContpaqiComercialEmpresaDbContext>();
        var documento = new admDocumentos { CIDCONCEPTODOCUMENTO = 1, CIDDOCUMENTODE = 3, CSERIEDOCUMENTO = "A", CFOLIO = folio, CFECHA = fecha, CIDCLIENTEPROVEEDOR = idCliente, CIDMONEDA = 1, CTIPOCAMBIO = 1 };
        empresa.admDocumentos.Add(documento);
        empresa.SaveChanges();
        return demo.Get<IVentasService<idsVentas>>().AgregarVenta(new idsVentas
        {
            CIDDOCUMENTO = documento.CIDDOCUMENTO, IdCaja = idCaja, IdCliente = idCliente, Estatus = estatus, FechaHoraImpresion = fecha, ImporteTotal = 116, Concepto = 3,
        });
    }

    [Fact]
    public void UnaCajaDadaDeBajaSaleDeLaListaDelUsuarioPeroSigueLocalizable()
    {
        var cajas = demo.Get<ICajaVentaRepository<idsCajas>>();
        var servicio = demo.Get<ICajasVentaService<idsCajas>>();
        int idCaja = NuevaCaja();

        // The rename shows up in the user's list.
        servicio.ModificarCaja(idCaja, "Caja principal", 6000, 1, 1, "B", 10, 4, "P", 0, 1, "E", "P");
        Assert.Equal("Caja principal", cajas.ObtenerCajasUsuario(2).Single().Nombre);

        // After the drop the register leaves the user's list. It is still found by id, with 1 as
        // the user who dropped it, and the full list then holds one register.
        servicio.BajaCaja(idCaja, 1);
        Assert.Empty(cajas.ObtenerCajasUsuario(2));
        Assert.Equal(1, cajas.ObtenerCajaPorIdCaja(idCaja).IdUsuarioBaja);
        Assert.Single(cajas.ObtenerCajas());
    }

    [Fact]
    public void LasVentasAbiertasSonLasAbiertasSinCorteConSerieYFolioDelDocumento()
    {
        var ventas = demo.Get<IVentasVentaRepository<idsVentas>>();
        int idCaja = NuevaCaja();
        // Four sales: one open for client 1, one paid, one open for client 2, and one open that is
        // then tied to a closing.
        int abierta = NuevaVenta(idCaja, "ABIERTO", DateTime.Now, folio: 7);
        NuevaVenta(idCaja, "PAGADO", DateTime.Now);
        NuevaVenta(idCaja, "ABIERTO", DateTime.Now, idCliente: 2);
        int enCorte = NuevaVenta(idCaja, "ABIERTO", DateTime.Now);
        demo.Get<IVentasService<idsVentas>>().AsociarVentasCorteDeCaja([new idsVentas { IdVenta = enCorte }]);

        // Only the first sale is open, belongs to client 1 and has no closing. Its serie and folio
        // come from its document.
        var venta = Assert.Single(ventas.obtenerVentasAbiertas(idCaja, 1));
        Assert.Equal((abierta, "A", 7d), (venta.IdVenta, venta.Serie, venta.Folio));
        // The sales pending a closing are all but the one already tied to a closing, paid and open
        // alike.
        Assert.Equal(3, ventas.obtenerVentasParaCorteCaja(idCaja).Count);
    }

    [Fact]
    public void LasVentasPorFechaIncluyenLosDiasExtremosCompletos()
    {
        int idCaja = NuevaCaja();
        // The query runs from 18:00 of the day to 09:00 of the next, yet both whole days count.
        // The sale at midnight starting the day and the one at 23:59 of the next day are in. The
        // one at 23:00 the day before and the one at midnight two days later are out.
        var dia = new DateTime(2026, 3, 10);
        NuevaVenta(idCaja, "PAGADO", dia.AddDays(-1).AddHours(23));
        int primera = NuevaVenta(idCaja, "PAGADO", dia);
        int ultima = NuevaVenta(idCaja, "PAGADO", dia.AddDays(1).AddHours(23).AddMinutes(59));
        NuevaVenta(idCaja, "PAGADO", dia.AddDays(2));

        var ventas = demo.Get<IVentasVentaRepository<idsVentas>>().obtenerVentas(dia.AddHours(18), dia.AddDays(1).AddHours(9));

        // Ids are sorted so the check ignores the order the query returns.
        Assert.Equal([primera, ultima], ventas.Select(v => v.IdVenta).OrderBy(v => v));
    }

    [Fact]
    public void ActualizarYCancelarUnaVentaCambianSuEstatus()
    {
        var servicio = demo.Get<IVentasService<idsVentas>>();
        int idVenta = NuevaVenta(NuevaCaja(), "ABIERTO", DateTime.Now);

        servicio.ActualizarVenta(idVenta, 100, 2, 1, 116, 16, 0, "C", "PAGADO", "01");
        Assert.Equal(("PAGADO", 116m), (demo.Get<IVentasVentaRepository<idsVentas>>().obtenerVenta(idVenta).Estatus, demo.Get<IVentasVentaRepository<idsVentas>>().obtenerVenta(idVenta).ImporteTotal));

        servicio.CancelarVenta(idVenta);
        // The cancellation is read back through the print query, which shows CANCELADA.
        Assert.Equal("CANCELADA", demo.Get<IVentasVentaRepository<idsVentas>>().obtenerVentaParaImpresion(idVenta).Estatus);
    }

    [Fact]
    public void UnTurnoAbiertoSeCierraConSuCorteYSusVentasPagadasEntranAlCorte()
    {
        var turnos = demo.Get<ITurnosVentasRepository<idsTurnos>>();
        var turnosService = demo.Get<ITurnosService<idsTurnos>>();
        int idCaja = NuevaCaja();
        // Opens a shift on the new register, which then gets one paid and one open sale.
        int idTurno = turnosService.AgregarTurno(new idsTurnos { IdCaja = idCaja, IdVendedor = 2, FechaHoraAperturaCaja = DateTime.Now });
        int pagada = NuevaVenta(idCaja, "PAGADO", DateTime.Now);
        NuevaVenta(idCaja, "ABIERTO", DateTime.Now);
        Assert.Equal(idTurno, turnos.obtenerTurnosAbiertos(idCaja).IdTurno);
        // Only the paid sale counts as paid in this shift.
        Assert.Equal(pagada, Assert.Single(demo.Get<IVentasVentaRepository<idsVentas>>().obtenerVentasPagadas(idCaja, idTurno)).IdVenta);

        // Read before the sales are tied to the closing, because afterwards this query returns
        // nothing, as the last check shows. It holds both sales.
        var ventasCorte = demo.Get<IVentasVentaRepository<idsVentas>>().obtenerVentasParaCorteCaja(idCaja);
        int idCorte = demo.Get<ICorteCajaVentaService<idsCortesDeCaja>>().GenerarCorte(new idsCortesDeCaja { IdCaja = idCaja, FechaCorte = DateTime.Now, ImporteTotalVentas = 116 });
        // Both sales are passed in, yet the details end up holding only the paid one.
        demo.Get<IDetalleCorteCajaService<idsDetallesCorteCaja>>().AgregarDetalles(ventasCorte, idCorte, 2);
        demo.Get<IVentasService<idsVentas>>().AsociarVentasCorteDeCaja(ventasCorte);
        // The order is: save the closing, add its details, tie the sales to it, then close the
        // shift with the closing's id.
        turnosService.CerrarTurno(idTurno, idCorte, 2);

        // Once closed, the shift is no longer open, but it is still found by register, by closing
        // and by today's range with the register name.
        Assert.Null(turnos.obtenerTurnosAbiertos(idCaja));
        Assert.Equal(idTurno, Assert.Single(turnos.obtenerTurnosPorCaja(idCaja, 2)).IdTurno);
        Assert.Equal(idTurno, turnos.obtenerTurnoPorIdCorteCaja(idCorte).IdTurno);
        Assert.Equal("Caja 1", Assert.Single(turnos.obtenerTurnos(idCaja, 2, DateTime.Today, DateTime.Today)).NombreCaja);
        Assert.Equal(pagada, Assert.Single(demo.Get<IDetallesCorteCajaVentaRepository<idsVentas>>().obtenerDetallesCorteCaja(idCorte)).IdVenta);
        // The closing's print list holds both sales, the open one included.
        Assert.Equal(2, demo.Get<IVentasVentaRepository<idsVentas>>().obtenerVentasParaImpresionCorteCaja(idCorte).Count);
        Assert.Empty(demo.Get<IVentasVentaRepository<idsVentas>>().obtenerVentasParaCorteCaja(idCaja));
    }

    [Fact]
    public void LosCortesSeBuscanPorCajaYDiasCompletos()
    {
        var cortes = demo.Get<ICorteCajaVentaRepository<idsCortesDeCaja>>();
        int idCaja = NuevaCaja();
        var servicio = demo.Get<ICorteCajaVentaService<idsCortesDeCaja>>();
        // Two closings on either side of midnight: one at 23:59 and one a second into the next
        // day.
        int idCorte = servicio.GenerarCorte(new idsCortesDeCaja { IdCaja = idCaja, FechaCorte = new DateTime(2026, 5, 2, 23, 59, 0) });
        servicio.GenerarCorte(new idsCortesDeCaja { IdCaja = idCaja, FechaCorte = new DateTime(2026, 5, 3, 0, 0, 1) });

        // The range ends at 08:00 of the first of those days, yet the 23:59 closing is in and the
        // later one is out, so the end day counts whole.
        var corte = Assert.Single(cortes.ObtenerCorteCajas(new DateTime(2026, 5, 1, 12, 0, 0), new DateTime(2026, 5, 2, 8, 0, 0), idCaja));
        Assert.Equal((idCorte, "Caja 1"), (corte.IdCorteCaja, corte.NombreCaja));
        Assert.Equal("Caja 1", cortes.ReimprimirCorte(idCorte).NombreCaja);
        // An unknown id gives null.
        Assert.Null(cortes.ObtenerCorteCajaPorIdCorte(999));
    }

    [Fact]
    public void LosSkimsSeFiltranPorCajaTipoYFechaConSuConceptoYCaja()
    {
        var skims = demo.Get<ISkimsVentaRepository<idsSkims>>();
        var servicio = demo.Get<ISkimsVentaService<idsSkims>>();
        int idCaja = NuevaCaja();
        // A deposit of 500 under concept 1 and a withdrawal of 200 under concept 2, both in shift
        // 1.
        int fondo = servicio.AgregarSkim(new idsSkims { IdCaja = idCaja, IdTurno = 1, IdConceptoSkim = 1, IdTipoSkim = 2, Importe = 500, ValorTipoCambio = 1, Fecha = DateTime.Now });
        int retiro = servicio.AgregarSkim(new idsSkims { IdCaja = idCaja, IdTurno = 1, IdConceptoSkim = 2, IdTipoSkim = 1, Importe = 200, ValorTipoCambio = 1, Fecha = DateTime.Now });

        // Type 0 lists both skims. Type 1 keeps only the withdrawal, with its concept and register
        // names joined in.
        Assert.Equal(2, skims.ObtenerSkims(DateTime.Today, DateTime.Today, idCaja, 0).Count);
        var soloRetiros = Assert.Single(skims.ObtenerSkims(DateTime.Today, DateTime.Today, idCaja, 1));
        Assert.Equal((retiro, "Retiro de efectivo", "Caja 1"), (soloRetiros.IdSkim, soloRetiros.ConceptoSkim, soloRetiros.NombreCaja));
        // A range starting tomorrow finds none.
        Assert.Empty(skims.ObtenerSkims(DateTime.Today.AddDays(1), DateTime.Today.AddDays(2), idCaja, 0));
        Assert.Equal("Fondo de caja", skims.ObtenerSkimParaImpresion(fondo).ConceptoSkim);
        // Both skims of shift 1 go into the closing, deposit and withdrawal alike.
        Assert.Equal(2, skims.ObtenerSkimsParaCorteCaja(idCaja, 1).Count);
    }

    [Fact]
    public void LosConceptosDeSkimDadosDeBajaNoSeListan()
    {
        var conceptos = demo.Get<IConceptosSkimVentaRepository<idsConceptosSkim>>();
        var servicio = demo.Get<IConceptosSkimService<idsConceptosSkim>>();
        // The demo company has two skim types, in this order, and one withdrawal concept.
        Assert.Equal(["Retiro", "Deposito"], demo.Get<ITipoSkimVentaRepository<idsTipoSkim>>().ObtenerTiposSkim().Select(t => t.TipoSkim));
        Assert.Equal("Retiro", Assert.Single(conceptos.ObtenerConceptosSkim(1)).tipoSkim);

        servicio.AgregarConceptoSkim(new idsConceptosSkim { ConceptoSkim = "Pago a proveedor", IdTipoSkim = 1, FechaHoraAlta = DateTime.Now });
        var nuevo = conceptos.ObtenerConceptosSkim(1).Single(c => c.ConceptoSkim == "Pago a proveedor");
        // The edit also moves the concept to type 2, where it is then listed.
        servicio.modificarConceptoSkim(nuevo.IdConceptoSkim, "Pago de servicios", 2, 2);
        Assert.Contains(conceptos.ObtenerConceptosSkim(2), c => c.ConceptoSkim == "Pago de servicios");

        servicio.bajaConceptoSkim(nuevo.IdConceptoSkim, 2);
        // With no type given, the list holds three concepts after the drop.
        Assert.Equal(3, conceptos.ObtenerConceptosSkim().Count);
    }

    [Fact]
    public void LaConfiguracionGeneralEsLaDelUsuario()
    {
        var servicio = demo.Get<IConfiguracionGeneralService<idsConfiguracionGeneral>>();
        var repositorio = demo.Get<IConfiguracionGeneralVentasRepository<idsConfiguracionGeneral>>();
        // The settings belong to user 2. User 1 has none, so the lookup gives null.
        servicio.AgregarConfiguracionGeneral(new idsConfiguracionGeneral { IdUsuario = 2, Impresora = "PDF", Fuente = "Arial", TamanoFuente = 8, TamanoPapel = "80mm" });
        Assert.Null(repositorio.ObtenerConfiguracionGeneral(1));

        var configuracion = repositorio.ObtenerConfiguracionGeneral(2);
        // The update is keyed by IdConfiguracionGeneral and leaves IdUsuario unset, yet the row is
        // still found under user 2.
        servicio.ModificarConfiguracionGeneral(new idsConfiguracionGeneral { IdConfiguracionGeneral = configuracion.IdConfiguracionGeneral, Impresora = "PDF", Fuente = "Courier", TamanoFuente = 10, TamanoPapel = "58mm" });
        Assert.Equal(("Courier", 10), (repositorio.ObtenerConfiguracionGeneral(2).Fuente, repositorio.ObtenerConfiguracionGeneral(2).TamanoFuente));
    }

    [Fact]
    public void UnTipoDeCambioNuevoTomaElSiguienteIdYEsElDeHoy()
    {
        var servicio = demo.Get<ITiposCambioService<admTiposCambio>>();
        var repositorio = demo.Get<ITiposCambioVentaRepository<admTiposCambio>>();
        // At first, currency 2 has no rate for today.
        Assert.Null(repositorio.obtenerTipoCambioHoy(2));

        int id = servicio.AgregarTipoCambio(new admTiposCambio { CIDMONEDA = 2, CFECHA = DateTime.Today, CIMPORTE = 18 });
        servicio.ActualizarTipoCambio(id, 18.25);

        // The new rate takes id 2, the next one after the demo's existing rows.
        Assert.Equal(2, id);
        Assert.Equal(18.25, repositorio.obtenerTipoCambioHoy(2).CIMPORTE);
        // Yesterday's lookup still gives 17.5, so today's rate does not replace earlier ones.
        Assert.Equal(17.5, repositorio.obtenerTipoCambioVenta(2, DateTime.Now.AddDays(-1)).CIMPORTE);
    }

    [Fact]
    public void LasPromocionesValenLosDiasDeInicioYFin()
    {
        var promociones = demo.Get<IPromocionesVentaRepository<admPromociones>>();
        // The dates are built from the current year, so the checks hold whenever the test runs.
        int anio = DateTime.Today.Year;
        // A late hour on the last day of the year and the first day of the year each find one
        // promotion, while the first day of the next year finds none.
        Assert.Single(promociones.ObtenerPromociones(new DateTime(anio, 12, 31, 23, 0, 0), 0, 0, 0, 0, 0, 0));
        Assert.Single(promociones.ObtenerPromociones(new DateTime(anio, 1, 1), 5, 5, 5, 5, 5, 0));
        Assert.Empty(promociones.ObtenerPromociones(new DateTime(anio, 6, 1), 5, 5, 5, 5, 5, 5));
        Assert.Empty(promociones.ObtenerPromociones(new DateTime(anio + 1, 1, 1), 0, 0, 0, 0, 0, 0));
    }

    [Fact]
    public void LosCatalogosDevuelvenLoQueLaEmpresaTiene()
    {
        // Checked against the demo company's catalogs: three clients, warehouse 2's code, one
        // document concept for model 9, currency 2's SAT key, unit 1 and the price decimals.
        Assert.Equal([1, 2, 3], demo.Get<IClienteVentaRepository<ClienteProveedorDto>>().TraerClientesPorEstatus().Select(c => c.CIDCLIENTEPROVEEDOR));
        Assert.Equal("999", demo.Get<IAlmacenVentaRepository<AlmacenDto>>().BuscaPorId(2).CCODIGOALMACEN);
        Assert.Equal("PAGO", Assert.Single(demo.Get<IConceptoDocumentoVentaRepository<ConceptoDocumentoDto>>().TraerPorDocumentoModeloId(9)).CCODIGOCONCEPTO);
        Assert.Equal("USD", demo.Get<IMonedasVentaRepository<MonedaDto>>().BuscarPorId(2).CCLAVESAT);
        Assert.Equal("PZA", demo.Get<IUnidadMedidaVentaRepository<UnidadMedidaDto>>().BuscarPorId(1).CABREVIATURA);
        Assert.Equal(2, demo.Get<IParametrosVentaRepository<admParametros>>().ObtenerParametrosEmpresa().CDECIMALESPRECIOVENTA);

        var productos = demo.Get<IProductoVentaRepository<admProductos>>();
        // An unknown product code gives null.
        Assert.Null(productos.BuscarPorCodigo("NO-EXISTE"));
        Assert.Equal(16, productos.BuscarPorCodigo("P001").CIMPUESTO1);
        Assert.Equal("P002", Assert.Single(demo.Get<IProductoVentaRepository<ProductoDto>>().BuscarPorCoincidencia("Arroz")).CCODIGOPRODUCTO);
        // Product 4 has two layers in warehouse 1 and none in warehouse 2.
        Assert.Equal(2, demo.Get<IProductosCapasVentaRepository<CapasProductos>>().BuscarCapasPorIdProductoYIdAlmacen(4, 1).Count);
        Assert.Empty(demo.Get<IProductosCapasVentaRepository<CapasProductos>>().BuscarCapasPorIdProductoYIdAlmacen(4, 2));
        Assert.Equal(2, demo.Get<IProductosCaracteristicasVentaRepository<CaracteristicasProductos>>().BuscarValoresCaracteristicasPorIdCaracteristica(5, 1).Count);
        // Users come back in this order, and the demo has two companies.
        Assert.Equal(["SUPERVISOR", "CAJERO"], demo.Get<IUsuariosVentaRepository<CAC10000Dto>>().TraerTodo().Select(u => u.CLAVE));
        Assert.Equal(2, demo.Get<IEmpresaVentaRepository<EmpresaDto>>().TraerTodo().Count);
    }
}
