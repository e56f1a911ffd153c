/*
 * Drives the login screen, the layout shell and the session through bUnit on the Pantallas base,
 * checking what the UI shows together with the user, session and SDK services resolved from the
 * same circuit. Logging in stores the session in sessionStorage through JS interop and logging out
 * removes it; the reload test feeds the stored string into a new circuit to show it restores the
 * user and reopens the SDK. The remaining tests cover the older login page, license checks without
 * a stored key, and the not-found page's variants.
 */
using Bunit;
using iVenta.LogicaNegocios;
using iVenta.Models;
using iVenta.Services;
using iVenta.Shared;
using iVenta.Shared.Error;
using iVenta.CONTPAQi.SDK.Sesion;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace iVenta.Tests;

/// <summary>The login screen, the session and the shell, rendered as the program's layout renders them.</summary>
public sealed class SesionTests : Pantallas
{
    [Fact]
    public void EntrarConUsuarioContrasenaYEmpresaMuestraElProgramaYCerrarSesionLoQuita()
    {
        var (circuito, pantalla) = Abrir();
        Entrar(pantalla, "CAJERO", "1234");
        ElegirEmpresaYAceptar(circuito, pantalla);

        pantalla.WaitForElement("#cuerpo");
        var usuario = circuito.Services.GetRequiredService<UsuariosService>().Usuario;
        // The cashier's user Id is "2", and the company name holds the full company path chosen on
        // the login screen.
        Assert.Equal((true, "CAJERO", "2", "C:/Compac/Empresas/adABARROTES_DEMO"), (usuario.IsAuthenticated, usuario.UserName, usuario.Id, usuario.NombreEmpresa));
        Assert.Contains("v1.1.0", pantalla.Find("footer").TextContent);
        // Exactly one write to sessionStorage happens per login, and the logout below makes
        // exactly one removal.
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
        // A rejected login leaves the SDK uninitialized and never renders the shell body.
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
        // The second argument of the setItem call is the serialized session; passing it to a new
        // circuit stands in for the browser keeping it across a reload.
        var guardado = (string)primero.JSInterop.Invocations["sessionStorage.setItem"].Single().Arguments[1];

        var (segundo, recargada) = Abrir(guardado);

        recargada.WaitForElement("#cuerpo");
        Assert.Equal("SUPERVISOR", segundo.Services.GetRequiredService<UsuariosService>().Usuario.UserName);
        // The SDK is reopened asynchronously after the restored user is shown, hence the wait.
        recargada.WaitForAssertion(() => Assert.True(segundo.Services.GetRequiredService<SesionService>().IsSdkInicializado));
    }

    [Fact]
    public void ElLoginAnteriorRechazaUnaContrasenaQueNoEsLaDelUsuario()
    {
        var supervisor = new Usuario { Id = "1", UserName = "SUPERVISOR", NombreEmpresa = "C:/Compac/Empresas/adABARROTES_DEMO" };
        // Renders the Login page alone, with a supervisor already authenticated; its error toast
        // wording differs in case and accent from the newer screen's.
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
        // The machine identifier is 32 lowercase hexadecimal characters; registration and a later
        // validation still fail with no stored key.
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

        // Renders the not-found component 40 times and collects the component types it places in
        // its DynamicComponent; exactly four distinct types must appear.
        var disenos = Enumerable.Range(0, 40)
            .Select(_ => circuito.Render<CascadingAuthenticationState>(p => p.AddChildContent<NotFoundComponent>()).FindComponent<DynamicComponent>().Instance.Type)
            .ToHashSet();

        Assert.Equal(4, disenos.Count);
    }
}
