using Bunit;
using iVenta.LogicaNegocios;
using iVenta.Models;
using iVenta.Services;
using iVenta.Shared;
using iVenta.Shared.Error;
using iVenta.CONTPAQi.SDK.Sesion;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Xunit;

namespace iVenta.Tests;

/// <summary>The login screen, the session and the shell, rendered as the program's layout renders them.</summary>
public sealed class SesionTests : IDisposable
{
    private readonly string carpeta = BaseDemo.NuevaCarpeta();
    private readonly IDataProtectionProvider proteccion = new EphemeralDataProtectionProvider();
    private readonly List<BunitContext> circuitos = new();

    /// <summary>A browser session: the program's services and the layout around a page body.</summary>
    private (BunitContext Circuito, IRenderedComponent<CascadingAuthenticationState> Pantalla) Abrir(string guardado = null, Usuario usuario = null, RenderFragment cuerpo = null)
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

    private static void Entrar(IRenderedComponent<CascadingAuthenticationState> pantalla, string usuario, string contrasena)
    {
        pantalla.WaitForAssertion(() => pantalla.FindAll("button").First(b => b.TextContent.Trim() == usuario).Click());
        pantalla.Find("#txtTecladoVirtual").Input(contrasena);
        pantalla.Find("#txtTecladoVirtual").KeyPress(new Microsoft.AspNetCore.Components.Web.KeyboardEventArgs { Code = "Enter", Key = "Enter" });
    }

    private static void ElegirEmpresaYAceptar(BunitContext circuito, IRenderedComponent<CascadingAuthenticationState> pantalla)
    {
        Assert.True(SpinWait.SpinUntil(() => circuito.JSInterop.Invocations["AbrirModal"].Any(i => (string)i.Arguments[0] == "divModalEmpresas"), 5000));
        pantalla.Find("#cmbEmpresa").Change("0");
        pantalla.WaitForAssertion(() => Assert.DoesNotContain("d-none", pantalla.Find("#divModalEmpresas .modal-footer button").ClassName));
        pantalla.Find("#divModalEmpresas .modal-footer button").Click();
    }

    public void Dispose()
    {
        circuitos.ForEach(c => c.Dispose());
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        if (Directory.Exists(carpeta)) Directory.Delete(carpeta, true);
    }

    [Fact]
    public void EntrarConUsuarioContrasenaYEmpresaMuestraElProgramaYCerrarSesionLoQuita()
    {
        var (circuito, pantalla) = Abrir();
        Entrar(pantalla, "CAJERO", "1234");
        ElegirEmpresaYAceptar(circuito, pantalla);

        pantalla.WaitForElement("#cuerpo");
        var usuario = circuito.Services.GetRequiredService<UsuariosService>().Usuario;
        Assert.Equal((true, "CAJERO", "2", "C:/Compac/Empresas/adABARROTES_DEMO"), (usuario.IsAuthenticated, usuario.UserName, usuario.Id, usuario.NombreEmpresa));
        Assert.Contains("v1.1.0", pantalla.Find("footer").TextContent);
        Assert.Single(circuito.JSInterop.Invocations["sessionStorage.setItem"]);

        pantalla.Find("a:has(.bi-box-arrow-right)").Click();
        pantalla.WaitForAssertion(() => Assert.False(circuito.Services.GetRequiredService<UsuariosService>().Usuario.IsAuthenticated));
        Assert.Single(circuito.JSInterop.Invocations["sessionStorage.removeItem"]);
        Assert.False(circuito.Services.GetRequiredService<SesionService>().IsSdkInicializado);
        pantalla.WaitForAssertion(() => Assert.Empty(pantalla.FindAll("#cuerpo")));
    }

    [Fact]
    public void UnaContrasenaIncorrectaSeRechazaYSigueEnElLogin()
    {
        var (circuito, pantalla) = Abrir();
        Entrar(pantalla, "CAJERO", "mala");

        pantalla.WaitForAssertion(() => Assert.Contains("Credenciales invalidas", pantalla.Find(".toast-body").TextContent));
        Assert.False(circuito.Services.GetRequiredService<SesionService>().IsSdkInicializado);
        Assert.Empty(pantalla.FindAll("#cuerpo"));
    }

    [Fact]
    public void UnaRecargaRecuperaLaSesionGuardadaYReabreElSdk()
    {
        var (primero, pantalla) = Abrir();
        Entrar(pantalla, "SUPERVISOR", "");
        ElegirEmpresaYAceptar(primero, pantalla);
        pantalla.WaitForElement("#cuerpo");
        var guardado = (string)primero.JSInterop.Invocations["sessionStorage.setItem"].Single().Arguments[1];

        var (segundo, recargada) = Abrir(guardado);

        recargada.WaitForElement("#cuerpo");
        Assert.Equal("SUPERVISOR", segundo.Services.GetRequiredService<UsuariosService>().Usuario.UserName);
        recargada.WaitForAssertion(() => Assert.True(segundo.Services.GetRequiredService<SesionService>().IsSdkInicializado));
    }

    [Fact]
    public void ElLoginAnteriorRechazaUnaContrasenaQueNoEsLaDelUsuario()
    {
        var supervisor = new Usuario { Id = "1", UserName = "SUPERVISOR", NombreEmpresa = "C:/Compac/Empresas/adABARROTES_DEMO" };
        var (_, pantalla) = Abrir(usuario: supervisor, cuerpo: b => { b.OpenComponent<iVenta.Pages.Login>(0); b.CloseComponent(); });

        pantalla.Find("#floatingInput").Change("CAJERO");
        pantalla.Find("#floatingPassword").Change("mala");
        pantalla.Find("button[type=submit]").Click();

        pantalla.WaitForAssertion(() => Assert.Contains("Credenciales Inválidas", pantalla.Find(".toast-body").TextContent));
    }

    [Fact]
    public async Task LaLicenciaSeRechazaSinLlaveGuardada()
    {
        var respuesta = await Licenciamiento.ValidaLicencia();

        Assert.False(respuesta.Exito);
        Assert.Matches("^[0-9a-f]{32}$", Licenciamiento.ObtenerIdentificador());
        Assert.False((await Licenciamiento.RegistrarLicencia("LLAVE-1", "LLAVE-2", "Empresa", "correo@empresa.example", "Contacto", "5555555555")).Exito);
        Assert.False((await Licenciamiento.ValidaLicencia()).Exito);
    }

    [Fact]
    public async Task LaPaginaNoEncontradaEligeEntreLosCuatroDisenos()
    {
        var (circuito, _) = Abrir();
        await circuito.Services.GetRequiredService<SessionAuthenticationStateProvider>().UpdateAuthenticationState(
            new Usuario { Id = "1", UserName = "SUPERVISOR", NombreEmpresa = "C:/Compac/Empresas/adABARROTES_DEMO" });

        var disenos = Enumerable.Range(0, 40)
            .Select(_ => circuito.Render<CascadingAuthenticationState>(p => p.AddChildContent<NotFoundComponent>()).FindComponent<DynamicComponent>().Instance.Type)
            .ToHashSet();

        Assert.Equal(4, disenos.Count);
    }
}
