/*
 * Opens and closes a company through the injected SDK session service and hands each call straight
 * to it.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Extras.Interfaces;

namespace iVenta.CONTPAQi.SDK.Sesion;

public sealed class EmpresaService
{
    private readonly IComercialSdkSesionService _sdkSesionService;

    public EmpresaService(IComercialSdkSesionService sdkSesionService) => _sdkSesionService = sdkSesionService;

    public void Abrir(string Empresa)
    {
        _sdkSesionService.AbrirEmpresa(Empresa);
    }

    public void Cerrar()
    {
        // Closing happens only while CanCerrarEmpresa is true; otherwise Cerrar returns without
        // doing anything.
        if (_sdkSesionService.CanCerrarEmpresa)
            _sdkSesionService.CerrarEmpresa();
    }
}
