/*
 * Drives the administration pages through a cashier's browser session, each test starting from
 * AbrirTurno, which logs in and records an opening deposit of 500 as the only skim. Steps are
 * clicks and changes on the rendered page. Each result is then awaited by polling a fresh database
 * context from Empresa until the expected rows appear, so no check reads before the page's handler
 * has saved. The helpers work the same way: Retirar and GenerarCorte both end by waiting on the
 * database, so the next step sees the new skim or closing.
 */
using Bunit;
using iVenta.Pages;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using Xunit;

namespace iVenta.Tests;

/// <summary>The closing, report, history and settings screens, reached by the cashier after the sale screen.</summary>
public sealed class AdministracionTests : Pantallas
{
    /// <summary>
    /// Cashes out an amount in pesos from the sale screen and returns once it is saved.
    /// </summary>
    private static void Retirar(IRenderedComponent<CascadingAuthenticationState> venta, BunitContext circuito, string importe)
    {
        // The skim count is taken before the withdrawal so the wait can require exactly one more.
        // Without it, the check could pass on the opening deposit alone.
        var skims = Empresa(circuito).idsSkims.Count();
        Skim(venta, 0, "0", importe);
        Boton(venta, "#divModalRetiros .modal-footer button", "Aceptar retiro").Click();
        Esperar(venta, () => Assert.Equal(skims + 1, Empresa(circuito).idsSkims.Count()));
    }

    /// <summary>Generates the closing of the register's open shift on /CorteCaja, with the cash delivered.</summary>
    private static IRenderedComponent<CascadingAuthenticationState> GenerarCorte(BunitContext circuito, string entregado)
    {
        // Expects the session to have no closing yet. The wait asks for a single closing, so a
        // second call in one test would run into the timeout and fail. The page is returned so
        // callers can read its toasts.
        var pagina = Mostrar<CortesDeCaja>(circuito);
        Boton(pagina, "main button", "Generar corte").Click();
        pagina.Find("#divModalGenerarTicket select").Change("0");
        pagina.Find("#divModalGenerarTicket input.form-control-sm").Change(entregado);
        Boton(pagina, "#divModalGenerarTicket button", "Generar").Click();
        Esperar(pagina, () => Assert.Single(Empresa(circuito).idsCortesDeCaja));
        return pagina;
    }

    /// <summary>
    /// Find takes the first red button in the table body, so with several sales the one cancelled
    /// is whichever row the history lists first. The second click confirms in the dialog.
    /// </summary>
    private static void CancelarLaPrimeraVenta(IRenderedComponent<CascadingAuthenticationState> historial)
    {
        historial.Find("main tbody button.btn-danger").Click();
        Boton(historial, "#divConfirmarCancelar button", "Aceptar").Click();
    }

    /// <summary>
    /// The page's form check is answered through JS interop with the container's id. The result
    /// given here decides whether the next Agregar goes on to save.
    /// </summary>
    private static void Validar(BunitContext circuito, bool respuesta) =>
        circuito.JSInterop.Setup<bool>("Validar", "contenedor").SetResult(respuesta);

    /// <summary>
    /// Each row's text runs its cells together with no separator, which is why assertions match
    /// strings such as a concept name joined to an amount.
    /// </summary>
    private static string[] Filas(IRenderedComponent<CascadingAuthenticationState> pagina) =>
        pagina.FindAll("main tbody tr").Select(f => f.TextContent).ToArray();

    [Fact]
    public void ElCorteDeUnTurnoGuardaSusTotalesYCierraElTurno()
    {
        var (circuito, venta) = AbrirTurno();
        VenderYPagar(venta, circuito);
        Retirar(venta, circuito, "50");
        // The sale total is read before the closing so the expected final cash can be built from
        // it.
        var total = Empresa(circuito).IdsVentas.Single().ImporteTotal;

        GenerarCorte(circuito, "400");
        using var empresa = Empresa(circuito);
        var corte = empresa.idsCortesDeCaja.Single();
        // Final cash is the opening 500, minus the 50 withdrawn, plus the sale: a sale of 116
        // would give 566. The 400 delivered is stored as given and is not part of that sum.
        Assert.Equal((1, total, 400.0, (double)(500 - 50 + total)), (corte.CantidadVentas, corte.ImporteTotalVentas, corte.EfectivoEntregado, corte.EfectivoFinal));
        var turno = empresa.idsTurnos.Single();
        // The shift points at its closing and has a closing time, so it counts as closed.
        Assert.Equal((corte.IdCorteCaja, true), (turno.IdCorteCaja, turno.FechaHoraCierreCaja.HasValue));

        var pagina = Mostrar<CortesDeCaja>(circuito);
        pagina.Find("main tbody tr").Click();
        Boton(pagina, "main button", "Reimprimir").Click();
        // Selecting a row turns the dialog into a reprint that asks for no required inputs.
        // Generar corte then brings back the two required fields, so one dialog serves both modes.
        Esperar(pagina, () => Assert.Empty(pagina.FindAll("#divModalGenerarTicket input.obligatorio")));
        Boton(pagina, "main button", "Generar corte").Click();
        Esperar(pagina, () => Assert.Equal(2, pagina.FindAll("#divModalGenerarTicket input.obligatorio").Count));
    }

    [Fact]
    public void UnCorteQueNoSePuedeImprimirLoAvisa()
    {
        var (circuito, _) = AbrirTurno();
        // Deletes the CAJERO user from the general database after login. The session stays open,
        // but that user's row is gone when the closing is printed.
        using (var general = new ContpaqiComercialGeneralDbContext(circuito.Services.GetRequiredService<DatabaseConnectionService>()))
        {
            general.CAC10000.Remove(general.CAC10000.Single(u => u.CLAVE == "CAJERO"));
            general.SaveChanges();
        }

        // GenerarCorte still waits for one saved closing, so the closing is stored even though the
        // page then shows a red toast.
        var pagina = GenerarCorte(circuito, "0");
        pagina.WaitForAssertion(() => Assert.Contains("bg-danger", pagina.Find(".toast").ClassName));
    }

    [Fact]
    public void ElCorteConvierteLosSkimsEnDolaresYCuentaAparteLasVentasCanceladas()
    {
        var (circuito, venta) = AbrirTurno();
        // A deposit of 10 dollars at a rate of 18 adds 180 pesos. Together with the opening
        // deposit that makes two skims.
        DepositarConTipoDeCambio(venta, "10", "18");
        Esperar(venta, () => Assert.Equal(2, Empresa(circuito).idsSkims.Count()));
        VenderYPagar(venta, circuito);
        VenderYPagar(venta, circuito, "P002");
        // CancelarLaPrimeraVenta cancels whichever sale the history lists first, so the test reads
        // back which sale ended CANCELADA instead of assuming it.
        var historial = Mostrar<HistorialVentas>(circuito);
        CancelarLaPrimeraVenta(historial);
        Esperar(historial, () => Assert.Contains(Empresa(circuito).IdsVentas, v => v.Estatus == "CANCELADA"));
        var cancelada = Empresa(circuito).IdsVentas.Single(v => v.Estatus == "CANCELADA").ImporteTotal;
        var pagada = Empresa(circuito).IdsVentas.Single(v => v.Estatus == "PAGADO").ImporteTotal;

        GenerarCorte(circuito, "0");
        var corte = Empresa(circuito).idsCortesDeCaja.Single();
        // The two totals must differ, or the test could not tell which sale the closing counted as
        // cancelled.
        Assert.NotEqual(cancelada, pagada);
        // Both sales are counted, one of them as cancelled with its own total. Final cash is 500 +
        // 180 + the paid sale only, so the cancelled sale's cash is left out.
        Assert.Equal((2, 1, cancelada, (double)(500 + 180 + pagada)), (corte.CantidadVentas, corte.CantidadVentasCanceladas, corte.ImporteTotalCancelado, corte.EfectivoFinal));
    }

    [Fact]
    public void LosReportesListanLosSkimsDelTipoElegidoYElTurnoDeLaCajaDelUsuario()
    {
        var (circuito, venta) = AbrirTurno();
        // Adds a withdrawal of 50 next to the opening deposit of 500, so the type filter has one
        // row to keep and one to drop.
        Retirar(venta, circuito, "50");

        var skims = Mostrar<ReporteSkims>(circuito);
        // The three filters are set in this order before Consultar. The one expected row is the
        // withdrawal, so the deposit is filtered out.
        skims.FindAll("main select")[1].Change("1");
        skims.FindAll("main select")[0].Change("0");
        skims.FindAll("main select")[2].Change("0");
        Boton(skims, "main button", "Consultar").Click();
        skims.WaitForAssertion(() => Assert.Collection(Filas(skims), f => Assert.Contains("Retiro de efectivo50.0MXN1.0", f)));

        var turnos = Mostrar<ReporteTurnos>(circuito);
        turnos.FindAll("main select")[1].Change("1");
        Boton(turnos, "main button", "Consultar").Click();
        // The shift report lists one shift, and its row begins with the register's name,
        // cajaIVentaCAJERO.
        turnos.WaitForAssertion(() => Assert.Collection(Filas(turnos), f => Assert.StartsWith("cajaIVentaCAJERO", f)));
    }

    [Fact]
    public void UnaVentaPagadaSeCancelaUnaSolaVez()
    {
        var (circuito, venta) = AbrirTurno();
        VenderYPagar(venta, circuito);

        var pagina = Mostrar<HistorialVentas>(circuito);
        CancelarLaPrimeraVenta(pagina);
        Esperar(pagina, () => Assert.Equal("CANCELADA", Empresa(circuito).IdsVentas.Single().Estatus));
        // Cancelling marks both the sale and the company's document, whose CCANCELADO becomes 1.
        Assert.Equal(1, Empresa(circuito).admDocumentos.Single().CCANCELADO);

        Boton(pagina, "main button", "Consultar").Click();
        // After the list reloads, the seventh cell of the only row shows 1 for the cancelled sale.
        Esperar(pagina, () => Assert.Equal("1", pagina.FindAll("main tbody td")[6].TextContent.Trim()));
        pagina.Find("main tbody button.btn-danger").Click();
        // AbrirModal calls are recorded across the whole session. A single call for the
        // confirmation dialog means the second click on the cancelled sale did not open it again.
        Assert.Single(circuito.JSInterop.Invocations["AbrirModal"], i => (string)i.Arguments[0] == "divConfirmarCancelar");
    }

    [Fact]
    public void UnaCajaSeAgregaSeModificaComoLaMuestraElFormularioYSeDaDeBajaYSinNombreNoSeGuarda()
    {
        var (circuito, _) = AbrirTurno();
        var pagina = Mostrar<Cajas>(circuito);
        // The selects are queried afresh on each use because the page re-renders between steps.
        var selects = () => pagina.FindAll("main select");
        // Waits for the user list to load before choosing from it.
        Esperar(pagina, () => Assert.Contains("Cajero de mostrador", selects()[1].TextContent));
        selects()[1].Change("1");
        // Choosing option 1 of the second select fills the form with the demo register,
        // cajaIVentaCAJERO.
        Esperar(pagina, () => Assert.Equal("cajaIVentaCAJERO", pagina.Find("main input[type=text]").GetAttribute("value")));
        Boton(pagina, "main button", "Nuevo").Click();
        Esperar(pagina, () => Assert.Equal("", pagina.Find("main input[type=text]").GetAttribute("value")));

        pagina.FindAll("main input[type=text]")[0].Change("Caja dos");
        pagina.FindAll("main input[type=text]")[1].Change("2000");
        selects()[2].Change("1");
        selects()[5].Change("1");
        selects()[6].Change("0");
        Validar(circuito, true);
        Boton(pagina, "main button", "Agregar").Click();
        // The demo register already exists, so adding one more makes two.
        Esperar(pagina, () => Assert.Equal(2, Empresa(circuito).idsCajas.Count()));

        // Option 1 of the register list is now the new register, which the form loads.
        selects()[0].Change("1");
        Esperar(pagina, () => Assert.Equal("Caja dos", pagina.Find("main input[type=text]").GetAttribute("value")));
        pagina.FindAll("main input[type=text]")[0].Change("Caja tres");
        selects()[2].Change("0");
        Boton(pagina, "main button", "Modificar").Click();
        Esperar(pagina, () => Assert.Equal("Caja tres", Empresa(circuito).idsCajas.Single(c => c.IdCaja == 2).Nombre));
        var caja = Empresa(circuito).idsCajas.Single(c => c.IdCaja == 2);
        // The values the form showed before the edit are the ones kept by the save: user 2,
        // default client 1 and a cash limit of 2000.
        Assert.Equal((2, 1, 2000.0), (caja.IdUsuario, caja.IdClienteDefault, caja.ImporteMaximoEfectivo));

        selects()[0].Change("1");
        Esperar(pagina, () => Assert.Equal("Caja tres", pagina.Find("main input[type=text]").GetAttribute("value")));
        Boton(pagina, "main button", "Baja").Click();
        // Dropping the register stores 2 as IdUsuarioBaja and removes it from the first select.
        Esperar(pagina, () => Assert.Equal(2, Empresa(circuito).idsCajas.Single(c => c.IdCaja == 2).IdUsuarioBaja));
        Assert.DoesNotContain("Caja tres", selects()[0].TextContent);

        Boton(pagina, "main button", "Nuevo").Click();
        Validar(circuito, false);
        Boton(pagina, "main button", "Agregar").Click();
        // This Agregar makes no change to wait on, so the test waits for the third Validar call of
        // the session instead. It then checks that no third register was saved.
        Esperar(pagina, () => Assert.Equal(3, circuito.JSInterop.Invocations["Validar"].Count));
        Assert.Equal(2, Empresa(circuito).idsCajas.Count());
    }

    [Fact]
    public void UnConceptoDeSkimSeAgregaSeRenombraYSeDaDeBajaPeroLosDelSistemaNo()
    {
        var (circuito, _) = AbrirTurno();
        var pagina = Mostrar<ConceptosSkim>(circuito);
        // Option 0 of the select is stored as IdTipoSkim 1.
        pagina.Find("#contenedor input.obligatorio").Change("Pago a proveedor");
        pagina.Find("main select").Change("0");
        Validar(circuito, true);
        Boton(pagina, "main button", "Agregar").Click();
        Esperar(pagina, () => Assert.Contains(Empresa(circuito).idsConceptosSkims, c => c.ConceptoSkim == "Pago a proveedor" && c.IdTipoSkim == 1));

        pagina.FindAll("main tbody tr").Single(f => f.TextContent.Contains("Pago a proveedor")).Click();
        // The buttons carry d-none until a row is selected, so waiting for that class to go means
        // waiting for the selection to load.
        Esperar(pagina, () => Assert.DoesNotContain("d-none", Boton(pagina, "main button", "Modificar").ClassName));
        pagina.Find("#contenedor input.obligatorio").Change("Pago de flete");
        Boton(pagina, "main button", "Modificar").Click();
        Esperar(pagina, () => Assert.Contains(Empresa(circuito).idsConceptosSkims, c => c.ConceptoSkim == "Pago de flete"));

        pagina.FindAll("main tbody tr").Single(f => f.TextContent.Contains("Pago de flete")).Click();
        Esperar(pagina, () => Assert.DoesNotContain("d-none", Boton(pagina, "main button", "Baja").ClassName));
        Boton(pagina, "main button", "Baja").Click();
        Esperar(pagina, () => Assert.True(Empresa(circuito).idsConceptosSkims.Single(c => c.ConceptoSkim == "Pago de flete").Baja));

        // The first row is a system concept: editing it and dropping it both show errors.
        pagina.FindAll("main tbody tr")[0].Click();
        Esperar(pagina, () => Assert.DoesNotContain("d-none", Boton(pagina, "main button", "Modificar").ClassName));
        pagina.Find("#contenedor input.obligatorio").Change("Otro nombre");
        Boton(pagina, "main button", "Modificar").Click();
        Esperar(pagina, () => Assert.Contains("No se puede modificar este concepto de skim", pagina.Find(".lblMensajeError").TextContent));
        Boton(pagina, "main button", "Baja").Click();
        Esperar(pagina, () => Assert.Contains("No se puede eliminar este concepto de skim", pagina.Find(".lblMensajeError").TextContent));
        // Concept 1 keeps its name and stays active after both attempts.
        var sistema = Empresa(circuito).idsConceptosSkims.Single(c => c.IdConceptoSkim == 1);
        Assert.Equal(("Fondo de caja", false), (sistema.ConceptoSkim, sistema.Baja));
    }

    [Fact]
    public void LaConfiguracionGuardadaEsLaQueSeMuestraAlVolver()
    {
        var (circuito, _) = AbrirTurno();
        var pagina = Mostrar<ConfiguracionGeneral>(circuito);
        // 80mm in the fourth select shows that the stored settings have loaded, before any of them
        // is changed.
        Esperar(pagina, () => Assert.Equal("80mm", pagina.FindAll("main select")[3].GetAttribute("value")));
        var valores = new[] { "PDF", "DejaVu Sans", "14", "58mm" };
        for (var i = 0; i < valores.Length; i++)
            pagina.FindAll("main select")[i].Change(valores[i]);
        Boton(pagina, "main button", "Modificar").Click();
        // Waits on the paper size, the last of the four values written.
        Esperar(pagina, () => Assert.Equal("58mm", Empresa(circuito).idsConfiguracionGeneral.Single().TamanoPapel));

        var otra = Mostrar<ConfiguracionGeneral>(circuito);
        // A fresh render of the page must show all four saved values, in the same order.
        otra.WaitForAssertion(() => Assert.Equal(valores, otra.FindAll("main select").Select(s => s.GetAttribute("value"))));
    }
}
