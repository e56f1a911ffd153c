/*
 * Drives the sale screen after AbrirTurno has logged in and opened a shift, and checks what the UI
 * actions leave in the company database. Tests add products by typing codes, with "code*n" for a
 * quantity, use the modals for discounts, notes, lots and characteristics, then pay or record cash
 * movements and read the stored documents, lines, sales status and skims. Helpers such as Agregar,
 * Boton, Esperar and Empresa are inherited; Empresa opens a context on the company so rows written
 * by the screen can be queried.
 */
using AngleSharp.Dom;
using Bunit;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.EntityFrameworkCore;
using Xunit;

namespace iVenta.Tests;

/// <summary>The sale screen, as the cashier reaches it after logging in.</summary>
public sealed class VentaTests : Pantallas
{
    [Fact]
    public void UnaVentaAlClienteElegidoConDescuentoGlobalSePagaYLimpiaLaPantalla()
    {
        var (circuito, pantalla) = AbrirTurno();

        pantalla.Find("#cmbClientes").Change("1");
        Agregar(pantalla, "P001*2");
        Agregar(pantalla, "P002");
        // Once the sale has lines, the register, customer and warehouse selectors are locked; they
        // unlock again after payment clears the screen.
        Assert.All(pantalla.FindAll("#cmbCajas, #cmbClientes, #cmbAlmacenes"), s => Assert.True(s.HasAttribute("disabled")));

        pantalla.Find(".gvDetalleVenta tbody tr").Click();
        pantalla.Find("#txtAplicarPorcDescGlobal").Change("10");
        Boton(pantalla, "#divModalConceptos button", "Aceptar").Click();
        // Before the global discount is accepted, no line carries a second discount.
        Esperar(pantalla, () => Assert.All(Empresa(circuito).admMovimientos, m => Assert.Equal(0.0, m.CPORCENTAJEDESCUENTO2)));
        Boton(pantalla, "#divAplicarDescGlobalModal button", "Aceptar").Click();
        // The global 10% lands in each line's second discount, as percentage 10 and an amount of
        // price × units × 0.1 rounded to 2 decimals, leaving a total of $63.69.
        pantalla.WaitForAssertion(() => Assert.Contains("$63.69", pantalla.Find(".panel-footer").TextContent));

        pantalla.Find("input[FormaPago=Efectivo]").Input("200");
        Boton(pantalla, "#offcanvasPagar button", "Aplicar pago").Click();

        pantalla.WaitForAssertion(() => Assert.Empty(pantalla.FindAll(".gvDetalleVenta tbody tr")));
        Assert.All(pantalla.FindAll("#cmbCajas, #cmbClientes, #cmbAlmacenes"), s => Assert.False(s.HasAttribute("disabled")));
        using var empresa = Empresa(circuito);
        var documento = empresa.admDocumentos.Single();
        // Choosing customer option "1" is stored as customer id 2 on the document.
        Assert.Equal((2, 63.69), (documento.CIDCLIENTEPROVEEDOR, documento.CTOTAL));
        Assert.All(empresa.admMovimientos, m => Assert.Equal((10.0, Math.Round(m.CPRECIO * m.CUNIDADES * 0.1, 2)), (m.CPORCENTAJEDESCUENTO2, m.CDESCUENTO2)));
        Assert.Equal(17.1, empresa.admMovimientos.First().CPRECIO);
        Assert.Equal("PAGADO", empresa.IdsVentas.Single().Estatus);
    }

    [Fact]
    public void UnaFacturaConPromocionPagadaConTarjetaQuedaSaldada()
    {
        var (circuito, pantalla) = AbrirTurno();
        pantalla.Find("#cmbConceptos").Change("1");
        // Picks concept "1" and sets the second select of the concepts modal to "0" before any
        // product is added.
        pantalla.FindAll("#divModalConceptos select")[1].Change("0");
        Agregar(pantalla, "P001");
        Assert.DoesNotContain("Promocion", pantalla.Find(".gvDetalleVenta").TextContent);
        // One P001 shows no promotion; adding two more makes the promotion line appear.
        pantalla.Find("#MainPanel .input-group input").Input("P001*2");
        pantalla.Find("#MainPanel .input-group input").KeyPress(Enter);
        Esperar(pantalla, () => Assert.Contains("Promocion", pantalla.Find(".gvDetalleVenta").TextContent));
        var total = Empresa(circuito).admDocumentos.Single().CTOTAL;

        // Pays exactly the stored total with the invariant culture, so the decimal separator is a
        // point whatever the machine's locale.
        pantalla.Find("input[FormaPago=Tarjeta]").Input(total.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Boton(pantalla, "#offcanvasPagar button", "Aplicar pago").Click();

        Esperar(pantalla, () => Assert.Equal("PAGADO", Empresa(circuito).IdsVentas.Single().Estatus));
        Assert.Equal(0.0, Empresa(circuito).admDocumentos.Single(d => d.CIDDOCUMENTO == Empresa(circuito).IdsVentas.Single().CIDDOCUMENTO).CPENDIENTE);
    }

    [Fact]
    public void LasLineasGuardanLaCantidadCorregidaDeLotesYCaracteristicasSuDescuentoYSuNota()
    {
        var (circuito, pantalla) = AbrirTurno();
        foreach (var (codigo, modal) in new[] { ("P003", "Capas"), ("P005", "Caracteristicas") })
        {
            pantalla.Find("#MainPanel .input-group input").Input(codigo);
            pantalla.Find("#MainPanel .input-group input").KeyPress(Enter);
            // Types 2 into the first row of the lot or characteristics modal and then corrects it
            // to 3; both lines must store the corrected 3 units.
            pantalla.WaitForElement($"#modal{modal} tbody input.form-control").Change("2");
            pantalla.Find($"#modal{modal} tbody input.form-control").Change("3");
            pantalla.Find($"#btnAceptar{modal}").Click();
        }

        Esperar(pantalla, () => Assert.Equal(new[] { 3.0, 3.0 }, Empresa(circuito).admMovimientos.Select(m => m.CUNIDADES)));

        // Clicking the first row opens the per-line discount and then the line-note modals in
        // turn.
        pantalla.Find(".gvDetalleVenta tbody tr").Click();
        pantalla.Find("#divAplicarDescProductoModal input").Change("5");
        Boton(pantalla, "#divAplicarDescProductoModal button", "Aceptar").Click();
        pantalla.Find("#divObservacionesDetalleModal input").Change("Pilas alcalinas");
        Boton(pantalla, "#divObservacionesDetalleModal button", "Aceptar").Click();
        Esperar(pantalla, () => Assert.Equal((5.0, "Pilas alcalinas"), Empresa(circuito).admMovimientos.AsEnumerable().Select(m => (m.CPORCENTAJEDESCUENTO1, m.COBSERVAMOV)).First()));
    }

    [Fact]
    public void CadaSkimGuardaSuPropioTipoDeCambio()
    {
        var (circuito, pantalla) = AbrirTurno();

        // Deposits 20 at an exchange rate of 18; the following deposit in the same currency must
        // keep rate 18, and today's rate of 18 is saved.
        DepositarConTipoDeCambio(pantalla, "20", "18");
        Assert.Contains("MXN", string.Concat(pantalla.FindAll("label.RestaImportePago").Select(l => l.TextContent)));
        Skim(pantalla, 0, "0", "50");
        Boton(pantalla, "#divModalRetiros .modal-footer button", "Aceptar retiro").Click();
        Skim(pantalla, 1, "1", "10");
        Boton(pantalla, "#divModalRetiros .modal-footer button", "Aceptar depósito").Click();

        using var empresa = Empresa(circuito);
        pantalla.WaitForAssertion(() => Assert.Equal(4, Empresa(circuito).idsSkims.Count()));
        // Expected skims in order: 500 MXN of type 2 already present from opening the shift, the
        // 20 USD deposit, the 50 MXN withdrawal as type 1, and the 10 USD deposit at rate 18.
        Assert.Equal(new[] { (2, 500m, "MXN", 1m), (2, 20m, "USD", 18m), (1, 50m, "MXN", 1m), (2, 10m, "USD", 18m) },
            empresa.idsSkims.OrderBy(s => s.IdSkim).AsEnumerable().Select(s => (s.IdTipoSkim, s.Importe, s.ClaveMoneda, s.ValorTipoCambio)));
        Assert.Equal(18.0, empresa.admTiposCambio.Single(t => t.CFECHA == DateTime.Today).CIMPORTE);
    }

    [Fact]
    public void UnRetiroMayorQueElEfectivoSeRechazaConSuAviso()
    {
        var (circuito, pantalla) = AbrirTurno();

        // 5000 exceeds the cash held, so the withdrawal is refused inside the still open modal.
        Skim(pantalla, 0, "0", "5000");
        Boton(pantalla, "#divModalRetiros .modal-footer button", "Aceptar retiro").Click();

        pantalla.WaitForAssertion(() => Assert.Contains("La caja no cuenta con suficiente efectivo", pantalla.Find("#divModalRetiros").TextContent));
        // AbrirModal is called twice for the withdrawals modal, and only the shift's opening skim
        // is stored.
        Assert.Equal(2, circuito.JSInterop.Invocations["AbrirModal"].Count(i => (string)i.Arguments[0] == "divModalRetiros"));
        Assert.Single(Empresa(circuito).idsSkims);
    }
}
