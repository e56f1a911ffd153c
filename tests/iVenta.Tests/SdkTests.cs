/*
 * Exercises the sales SDK wrappers end to end against a demo company: each test gets a fresh
 * BaseDemo, logs in as the cashier and opens the company in the constructor, then drives the
 * documents, lines, cancellation, payment, session, lot and agent services. Results are read back
 * through the program's repositories or straight from the company's EF Core context, so both the
 * wrappers' return values and the stored rows are checked. Dispose releases the demo after each
 * test, so no test sees another's documents.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.ValueObjects;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;
using iVenta.CONTPAQi.SDK.Agentes;
using iVenta.CONTPAQi.SDK.Documentos;
using iVenta.CONTPAQi.SDK.Sesion;
using Xunit;

namespace iVenta.Tests;

/// <summary>The program's SDK wrappers over the SDK stand-in, on a fresh demo company opened by the cashier.</summary>
public sealed class SdkTests : IDisposable
{
    /// <summary>
    /// Created per test by xUnit, which builds a new class instance for every fact, so folios and
    /// totals start from the same state each time.
    /// </summary>
    private readonly BaseDemo demo = new();

    /// <summary>
    /// Session first, then the company: the company path is only opened once the SDK session holds
    /// the cashier's credentials, whose password "1234" is reused by the cancellation test.
    /// </summary>
    public SdkTests()
    {
        demo.Get<SesionService>().IniciarConParametros("CAJERO", "1234");
        demo.Get<EmpresaService>().Abrir("C:/Compac/Empresas/" + BaseDemo.Empresa);
    }

    public void Dispose() => demo.Dispose();

    private DocumentoService Documentos => demo.Get<DocumentoService>();

    /// <summary>
    /// Reads the document back through the sales repository, so totals are the ones the wrappers
    /// recalculated after each change.
    /// </summary>
    private DocumentoDto Documento(int id) => demo.Get<IDocumentoVentaRepository<DocumentoDto>>().BuscarPorId(id);

    /// <summary>
    /// Bypasses the repositories and reads the raw row untracked, so each call sees the current
    /// database values rather than a cached entity.
    /// </summary>
    private admDocumentos Fila(int id) => demo.Get<ContpaqiComercialEmpresaDbContext>().admDocumentos.AsNoTracking().Single(d => d.CIDDOCUMENTO == id);

    /// <summary>
    /// A public-customer sale in currency 1 at exchange rate 1; the concept code decides the
    /// document kind, and total is only set for payments.
    /// </summary>
    private static Documento Venta(string concepto = "REM", decimal total = 0) => new()
    {
        Concepto = new ConceptoDocumento { Codigo = concepto }, Cliente = new ClienteProveedor { Codigo = "PUBLICO" }, Moneda = new Moneda { Id = 1 },
        TipoCambio = 1, Fecha = DateTime.Now, Observaciones = "Venta de mostrador", Total = total,
    };

    /// <summary>
    /// Always uses warehouse "1"; the optional discount goes into the first discount rate of the
    /// line.
    /// </summary>
    private static Movimiento Linea(string producto, double unidades, decimal precio, decimal descuento = 0) => new()
    {
        Producto = new Producto { Codigo = producto }, Almacen = new Almacen { Codigo = "1" }, Unidades = unidades, Precio = precio,
        Descuentos = new DescuentosMovimiento { Descuento1 = new Descuento { Tasa = descuento } },
    };

    [Fact]
    public void UnaVentaDeDosLineasLlevaSusImportesYLosConservaAlCambiarla()
    {
        var movimientos = demo.Get<MovimientoService>();
        int idDocumento = Documentos.CrearDocumento(Venta(), "A");
        int refrescos = movimientos.CrearMovimiento(idDocumento, Linea("P001", 2, 18));
        int arroz = movimientos.CrearMovimiento(idDocumento, Linea("P002", 1, 100, 10));

        var lineas = demo.Get<IMovimientoVentaRepository<MovimientoDto>>().TraerPorDocumentoId(idDocumento);
        // First line: 2 × 18 gives a net of 36, no discount, 16% tax of 5.76, total 41.76.
        Assert.Equal((36d, 0d, 5.76, 41.76), (lineas[0].CNETO, lineas[0].CDESCUENTO1, lineas[0].CIMPUESTO1, lineas[0].CTOTAL));
        // Second line: net 100, 10% discount gives 10, tax is 16% of 90 so 14.4, total 104.4; the
        // document then totals 41.76 + 104.4 = 146.16.
        Assert.Equal((100d, 10d, 16d, 14.4, 104.4), (lineas[1].CNETO, lineas[1].CDESCUENTO1, lineas[1].CPORCENTAJEIMPUESTO1, lineas[1].CIMPUESTO1, lineas[1].CTOTAL));
        Assert.Equal(146.16, Documento(idDocumento).CTOTAL);

        // Raising the first line to 5 units makes it 90 + 14.4 = 104.4, the same as the second
        // line, so the document becomes 208.8.
        movimientos.Actualizar(refrescos, new Dictionary<string, string> { ["CUNIDADES"] = "5", ["COBSERVAMOV"] = "Fríos" });
        Assert.Equal(104.4 + 104.4, Documento(idDocumento).CTOTAL, 2);
        Assert.Equal("Fríos", demo.Get<IMovimientoVentaRepository<MovimientoDto>>().BuscarPorId(refrescos).COBSERVAMOV);

        movimientos.Eliminar(idDocumento, arroz);
        Assert.Equal(104.4, Documento(idDocumento).CTOTAL);
        // Updating a field name the table does not have is refused with an exception rather than
        // ignored.
        Assert.Throws<InvalidOperationException>(() => movimientos.Actualizar(refrescos, new Dictionary<string, string> { ["NO_EXISTE"] = "1" }));
    }

    [Fact]
    public void CrearDocumentoTomaElSiguienteFolioDeSuSerie()
    {
        // Folios are numbered per series: two documents in A take 1 and 2, while the first in B
        // takes 1 again.
        var primero = Documento(Documentos.CrearDocumento(Venta(), "A"));
        var segundo = Documento(Documentos.CrearDocumento(Venta(), "A"));
        var otraSerie = Documento(Documentos.CrearDocumento(Venta(), "B"));

        Assert.Equal(("A", 1d, 2d), (primero.CSERIEDOCUMENTO, primero.CFOLIO, segundo.CFOLIO));
        Assert.Equal(("B", 1d), (otraSerie.CSERIEDOCUMENTO, otraSerie.CFOLIO));
        Assert.Equal(DateTime.Today, primero.CFECHA);
        // After folios 1 and 2 of series A for concept REM, the last-folio query reports 3.
        Assert.Equal(3d, Documentos.obtenerUltimoFolio("REM", "A").aFolio);
    }

    [Fact]
    public void CancelarConConceptoTresNoPideContrasenaYLosDemasSi()
    {
        int remision = Documentos.CrearDocumento(Venta(), "A");
        int factura = Documentos.CrearDocumento(Venta("FAC"), "A");

        // Cancelling with concept 3 needs no password; concept 4 checks the password against the
        // logged-in user and leaves the row uncancelled when it is wrong.
        Documentos.CancelarDocumento(remision, 3);
        Assert.Throws<InvalidOperationException>(() => Documentos.CancelarDocumento(factura, 4, "incorrecta"));
        Assert.Equal(0, Fila(factura).CCANCELADO);

        Documentos.CancelarDocumento(factura, 4, "1234");
        Assert.Equal([1, 1], new[] { remision, factura }.Select(id => Fila(id).CCANCELADO));
    }

    [Fact]
    public void SaldarDocumentoLiquidaLaVentaConElPago()
    {
        int idVenta = Documentos.CrearDocumento(Venta(), "A");
        demo.Get<MovimientoService>().CrearMovimiento(idVenta, Linea("P002", 1, 100));
        int idPago = Documentos.CrearDocumento(Venta("PAGO", 200), "A");

        // The sale totals 100 plus 16% tax, 116, so applying the 200 payment clears it and leaves
        // 200 − 116 = 84 pending on the payment.
        Documentos.SaldarDocumento(Documento(idVenta), Documento(idPago), "REM", "PAGO", DateTime.Today, 200);

        Assert.Equal((0d, 84d), (Fila(idVenta).CPENDIENTE, Fila(idPago).CPENDIENTE));
        // A second settlement against the already settled sale is refused.
        Assert.Throws<InvalidOperationException>(() => Documentos.SaldarDocumento(Documento(idVenta), Documento(idPago), "REM", "PAGO", DateTime.Today, 10));
    }

    [Fact]
    public void LaSesionRechazaUnaContrasenaIncorrectaYSigueElEstadoDeLaEmpresa()
    {
        var sesion = demo.Get<SesionService>();
        var empresa = demo.Get<EmpresaService>();
        Assert.Throws<InvalidOperationException>(() => sesion.IniciarConParametros("CAJERO", "mala"));

        // Ending the session while a company is open keeps the SDK initialized; only after the
        // company is closed does Terminar shut it down, and then no company can be opened.
        sesion.Terminar();
        Assert.True(sesion.IsSdkInicializado);
        empresa.Cerrar();
        sesion.Terminar();
        Assert.False(sesion.IsSdkInicializado);
        Assert.Throws<InvalidOperationException>(() => empresa.Abrir("C:/Compac/Empresas/" + BaseDemo.Empresa));
    }

    [Fact]
    public void LosLotesYSeriesDeUnaLineaSalenDeSuExistencia()
    {
        var movimientos = demo.Get<MovimientoService>();
        var capas = demo.Get<IProductosCapasVentaRepository<CapasProductos>>();
        int idDocumento = Documentos.CrearDocumento(Venta(), "A");
        // Takes the first available layer of product 4 in warehouse 1; consuming one unit of it
        // leaves a single layer, and reusing the spent layer throws.
        var serie = capas.BuscarCapasPorIdProductoYIdAlmacen(4, 1).First();
        int idMovimiento = movimientos.CrearMovimiento(idDocumento, Linea("P004", 1, 2500));

        movimientos.CrearMovimientoCapas(idMovimiento, serie, 1);

        Assert.Single(capas.BuscarCapasPorIdProductoYIdAlmacen(4, 1));
        Assert.Throws<InvalidOperationException>(() => movimientos.CrearMovimientoCapas(idMovimiento, serie, 1));
    }

    [Fact]
    public void UnAgenteCreadoSeMarcaComoDeIVentaYSePuedeActualizar()
    {
        var agentes = demo.Get<AgentesService>();
        // Creating an agent stamps the extra text and today's registration date, which the update
        // by code must leave untouched; a repeated code is refused.
        int id = agentes.Crear(new Agente { Codigo = "AG02", Nombre = "Vendedor de piso" });
        agentes.Actualizar("AG02", new Dictionary<string, string> { ["CNOMBREAGENTE"] = "Vendedora de piso" });

        var agente = demo.Get<AgentesRepository<admAgentes>>().BuscarPorId(id);
        Assert.Equal(("Vendedora de piso", "Agente creado desde iVenta", DateTime.Today), (agente.CNOMBREAGENTE, agente.CTEXTOEXTRA1, agente.CFECHAALTAAGENTE));
        Assert.Throws<InvalidOperationException>(() => agentes.Crear(new Agente { Codigo = "AG02" }));
    }
}
