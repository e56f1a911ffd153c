/*
 * Starts and ends an SDK session by forwarding calls to the injected session service. The three
 * start methods differ only in which credentials they pass on, and ending is guarded by a check on
 * the service.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Extras.Interfaces;

namespace iVenta.CONTPAQi.SDK.Sesion;

public sealed class SesionService
{
    private readonly IComercialSdkSesionService _sdkSesionService;
    public SesionService(IComercialSdkSesionService sdkSesionService) => _sdkSesionService = sdkSesionService;
    public bool IsSdkInicializado => _sdkSesionService.IsSdkInicializado;

    public void Iniciar()
    {
        _sdkSesionService.IniciarSesionSdk();
    }

    /// <summary>
    /// With no arguments, the user SUPERVISOR is forwarded.
    /// </summary>
    public void IniciarConParametros(string usuario = "SUPERVISOR", string contrasena = "")
    {
        _sdkSesionService.IniciarSesionSdk(usuario, contrasena);
    }

    /// <summary>
    /// Passes a second user and password pair for accounting alongside the commercial pair, and
    /// both users default to SUPERVISOR.
    /// </summary>
    public void IniciarConParametrosContabilidad(string usuario = "SUPERVISOR", string contrasena = "", string usuarioContabilidad = "SUPERVISOR", string contrasenaContabilidad = "")
    {
        _sdkSesionService.IniciarSesionSdk(usuario, contrasena, usuarioContabilidad, contrasenaContabilidad);
    }

    public void Terminar()
    {
        // When CanTerminarSesion is false, Terminar returns without calling TerminarSesionSdk.
        if (_sdkSesionService.CanTerminarSesion)
            _sdkSesionService.TerminarSesionSdk();
    }
}
