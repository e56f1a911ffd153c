using Bunit;
using iVenta.Models;
using iVenta.Services;
using iVenta.Shared;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Xunit;
using AngleSharp.Dom;
using Microsoft.AspNetCore.Components.Web;

namespace iVenta.Tests;

/// <summary>Browser sessions over one folder of demo databases: the program's services and its layout around a page.</summary>
public abstract class Pantallas : IDisposable
{
    private readonly string carpeta = BaseDemo.NuevaCarpeta();
    private readonly IDataProtectionProvider proteccion = new EphemeralDataProtectionProvider();
    private readonly List<BunitContext> circuitos = new();

    /// <summary>A browser session: the program's services and the layout around a page body.</summary>
    protected (BunitContext Circuito, IRenderedComponent<CascadingAuthenticationState> Pantalla) Abrir(string guardado = null, Usuario usuario = null, RenderFragment cuerpo = null)
    {
        BunitContext.DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        var circuito = new BunitContext();
        circuitos.Add(circuito);
        circuito.JSInterop.Mode = JSRuntimeMode.Loose;
        circuito.JSInterop.Setup<string>("sessionStorage.getItem", _ => true).SetResult(guardado);
        circuito.Services.RemoveAll<IAuthorizationService>();
        BaseDemo.Configurar(circuito.Services, carpeta);
        circuito.Services.AddSingleton(proteccion);
        circuito.Services.GetRequiredService<AuthenticationStateProvider>().GetAuthenticationStateAsync().Wait();
        if (usuario != null)
            circuito.Services.GetRequiredService<SessionAuthenticationStateProvider>().UpdateAuthenticationState(usuario).Wait();
        var pantalla = circuito.Render<CascadingAuthenticationState>(p => p.AddChildContent<MainLayout>(l =>
            l.Add(x => x.Body, cuerpo ?? (b => b.AddMarkupContent(0, "<p id=\"cuerpo\">Pantalla</p>")))));
        return (circuito, pantalla);
    }

    /// <summary>A session of the cashier (CAJERO / 1234) in the demo company, showing the given page.</summary>
    protected (BunitContext Circuito, IRenderedComponent<CascadingAuthenticationState> Pantalla) AbrirComoCajero<TPagina>() where TPagina : IComponent
    {
        var (circuito, pantalla) = Abrir(cuerpo: b => { b.OpenComponent<TPagina>(0); b.CloseComponent(); });
        Entrar(pantalla, "CAJERO", "1234");
        ElegirEmpresaYAceptar(circuito, pantalla);
        pantalla.WaitForAssertion(() => Assert.True(circuito.Services.GetRequiredService<iVenta.CONTPAQi.SDK.Sesion.SesionService>().IsSdkInicializado));
        return (circuito, pantalla);
    }

    /// <summary>A fresh view of the demo company's database.</summary>
    protected static ContpaqiComercialEmpresaDbContext Empresa(BunitContext circuito) =>
        new(circuito.Services.GetRequiredService<DatabaseConnectionService>(), BaseDemo.Empresa);

    protected static void Entrar(IRenderedComponent<CascadingAuthenticationState> pantalla, string usuario, string contrasena)
    {
        pantalla.WaitForAssertion(() => pantalla.FindAll("button").First(b => b.TextContent.Trim() == usuario).Click());
        pantalla.Find("#txtTecladoVirtual").Input(contrasena);
        pantalla.Find("#txtTecladoVirtual").KeyPress(new Microsoft.AspNetCore.Components.Web.KeyboardEventArgs { Code = "Enter", Key = "Enter" });
    }

    protected static void ElegirEmpresaYAceptar(BunitContext circuito, IRenderedComponent<CascadingAuthenticationState> pantalla)
    {
        Assert.True(SpinWait.SpinUntil(() => circuito.JSInterop.Invocations["AbrirModal"].Any(i => (string)i.Arguments[0] == "divModalEmpresas"), 5000));
        pantalla.Find("#cmbEmpresa").Change("0");
        pantalla.WaitForAssertion(() => Assert.DoesNotContain("d-none", pantalla.Find("#divModalEmpresas .modal-footer button").ClassName));
        pantalla.Find("#divModalEmpresas .modal-footer button").Click();
    }

    /// <summary>Waits for what the page shows, and for the rest of the handler that drew it, as a person waits for the screen to settle.</summary>
    protected static void Esperar(IRenderedComponent<CascadingAuthenticationState> pagina, Action comprobacion)
    {
        pagina.WaitForAssertion(comprobacion);
        pagina.InvokeAsync(() => { }).Wait();
    }

    protected static readonly KeyboardEventArgs Enter = new() { Code = "Enter", Key = "Enter" };

    /// <summary>Logs the cashier in on the sale screen and opens the shift with a deposit of 500.</summary>
    protected (BunitContext Circuito, IRenderedComponent<CascadingAuthenticationState> Pantalla) AbrirTurno()
    {
        var (circuito, pantalla) = AbrirComoCajero<iVenta.Pages.Index>();
        pantalla.WaitForElement("#divModalRetiros input.form-control").Change("500");
        pantalla.FindAll("#divModalRetiros .modal-footer button").Single(b => b.TextContent == "Aceptar depósito").Click();
        Esperar(pantalla, () => Assert.Single(Empresa(circuito).idsSkims));
        return (circuito, pantalla);
    }

    protected static void Agregar(IRenderedComponent<CascadingAuthenticationState> pantalla, string codigo)
    {
        var lineas = pantalla.FindAll(".gvDetalleVenta tbody tr").Count;
        pantalla.Find("#MainPanel .input-group input").Input(codigo);
        pantalla.Find("#MainPanel .input-group input").KeyPress(Enter);
        Esperar(pantalla, () => Assert.Equal(lineas + 1, pantalla.FindAll(".gvDetalleVenta tbody tr").Count));
    }

    protected static IElement Boton(IRenderedComponent<CascadingAuthenticationState> pantalla, string selector, string texto) =>
        pantalla.FindAll(selector).Single(b => b.TextContent.Trim() == texto);

    /// <summary>Fills the drop dialog of the sale screen: type (0 withdrawal, 1 deposit), currency (0 pesos, 1 dollars) and amount.</summary>
    protected static void Skim(IRenderedComponent<CascadingAuthenticationState> pantalla, int tipo, string moneda, string importe)
    {
        pantalla.FindAll("#divModalRetiros input[type=radio]")[tipo].Change(true);
        pantalla.FindAll("#divModalRetiros select").Last().Change(moneda);
        pantalla.Find("#divModalRetiros input.form-control").Change(importe);
    }

    /// <summary>A dollar deposit when today has no dollar rate: the rate is entered in the dialog that asks for it.</summary>
    protected static void DepositarConTipoDeCambio(IRenderedComponent<CascadingAuthenticationState> pantalla, string importe, string tipoCambio)
    {
        Skim(pantalla, 1, "1", importe);
        pantalla.Find("#divTiposDeCambioSkim input").Change(tipoCambio);
        Boton(pantalla, "#divTiposDeCambioSkim button", "Aceptar").Click();
        Boton(pantalla, "#divModalRetiros .modal-footer button", "Aceptar depósito").Click();
    }

    /// <summary>Shows another page in the same browser session, inside the program's layout.</summary>
    protected static IRenderedComponent<CascadingAuthenticationState> Mostrar<TPagina>(BunitContext circuito) where TPagina : IComponent
    {
        var pagina = circuito.Render<CascadingAuthenticationState>(p => p.AddChildContent<MainLayout>(l =>
            l.Add(x => x.Body, b => { b.OpenComponent<TPagina>(0); b.CloseComponent(); })));
        Esperar(pagina, () => { });
        return pagina;
    }

    /// <summary>Sells one product (P001 unless another code is given) on the sale screen and pays it in cash.</summary>
    protected static void VenderYPagar(IRenderedComponent<CascadingAuthenticationState> pantalla, BunitContext circuito, string codigo = "P001")
    {
        var pagadas = Empresa(circuito).IdsVentas.Count(v => v.Estatus == "PAGADO");
        Agregar(pantalla, codigo);
        pantalla.Find("input[FormaPago=Efectivo]").Input("200");
        Boton(pantalla, "#offcanvasPagar button", "Aplicar pago").Click();
        Esperar(pantalla, () => Assert.Equal(pagadas + 1, Empresa(circuito).IdsVentas.Count(v => v.Estatus == "PAGADO")));
        Esperar(pantalla, () => Assert.Empty(pantalla.FindAll(".gvDetalleVenta tbody tr")));
    }

    public void Dispose()
    {
        circuitos.ForEach(c => c.Dispose());
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        // A handler still finishing may write one more file while the folder goes; the scratch folder may then stay.
        try { if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true); } catch (IOException) { }
    }
}
