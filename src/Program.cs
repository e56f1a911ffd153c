/*
 * Configures and starts the program as a Blazor web app whose components run on the server. It
 * sets the es-MX culture, builds the host, and registers every service through AgregarServicios,
 * which must run before Build because the service collection cannot change after that. At start it
 * resolves DatabaseConnectionService once in a scope of its own. It then sets up the request
 * pipeline and serves the App component until shutdown. AgregarServicios registers every service
 * as scoped, so each browser session (circuit) gets its own instances, and objects resolved in the
 * same session share them.
 */
using iVenta;
using iVenta.CONTPAQi.Data;
using iVenta.CONTPAQi.Interfaces;
using iVenta.CONTPAQi.SDK.Agentes;
using iVenta.CONTPAQi.SDK.Documentos;
using iVenta.CONTPAQi.SDK.Sesion;
using iVenta.CONTPAQi.SQL;
using iVenta.CONTPAQi.SQL.Cajas;
using iVenta.CONTPAQi.SQL.ConfiguracionGeneral;
using iVenta.CONTPAQi.SQL.Skims;
using iVenta.CONTPAQi.SQL.TiposCambio;
using iVenta.CONTPAQi.SQL.Turnos;
using iVenta.CONTPAQi.SQL.Ventas;
using iVenta.Services;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using IdeaSys.Contpaqi.Comercial.Sdk.Extras.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.FileProviders;
using System.Globalization;

// The program's culture, as on its Mexican Windows host: amounts as "$58.00", dates day first.
CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo("es-MX");

var builder = WebApplication.CreateBuilder(args);
// Serves the static web assets of referenced projects and packages from the build output; without
// this call they are served automatically only in the Development environment.
builder.WebHost.UseStaticWebAssets();

// Server interactivity runs component events over a live connection to the browser; it needs the
// matching render mode on the endpoints mapped below.
builder.Services.AddRazorComponents().AddInteractiveServerComponents();
Program.AgregarServicios(builder.Services);

// After Build no more services can be added, so every registration has to happen in
// AgregarServicios or above.
var app = builder.Build();

// Opening the databases once at start creates any that are missing.
using (var scope = app.Services.CreateScope())
    scope.ServiceProvider.GetRequiredService<DatabaseConnectionService>();

// An unknown address loads the program, whose router shows the not-found screen.
app.UseStatusCodePagesWithReExecute("/login");
// Serves wwwroot and the static web assets as endpoints; the status-code middleware above wraps
// these and the later endpoints.
app.MapStaticAssets();
// The page-side libraries that package.json installs.
app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(Path.Combine(app.Environment.ContentRootPath, "node_modules")), RequestPath = "/lib" });
// Razor component endpoints carry antiforgery metadata, and ASP.NET Core throws at request time if
// that metadata reaches an endpoint without this middleware, so it must stay before the component
// mapping.
app.UseAntiforgery();
// App is the root component; the server render mode enabled here pairs with
// AddInteractiveServerComponents above, and both are needed for interactive pages.
app.MapRazorComponents<App>().AddInteractiveServerRenderMode();

// Blocks until the host shuts down.
app.Run();

public partial class Program
{
    /// <summary>
    /// The program's services, one instance per browser session.
    /// </summary>
    public static void AgregarServicios(IServiceCollection services)
    {
        services.AddScoped<Toolbelt.Blazor.HotKeys2.HotKeys>();

        // The logged-in user of the browser session.
        services.AddScoped<UsuariosService>();
        // This is the program's own ProtectedSessionStorage class, not the framework's, and
        // SessionAuthenticationStateProvider takes it in its constructor.
        services.AddScoped<ProtectedSessionStorage>();
        // Registered under its own type so login and logout code can call
        // UpdateAuthenticationState on it.
        services.AddScoped<SessionAuthenticationStateProvider>();
        // The factory hands back the same scoped instance as the line above. Registering
        // AddScoped<AuthenticationStateProvider, SessionAuthenticationStateProvider> instead would
        // create a second object, and a login through one instance would never notify components
        // that listen to the other.
        services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<SessionAuthenticationStateProvider>());
        // Authorization services for components, without ASP.NET Core's authentication middleware
        // in the pipeline.
        services.AddAuthorizationCore();

        // CONTPAQi databases: general (companies, users) and the open company.
        services.AddScoped<DatabaseConnectionService>();
        // Added with AddScoped rather than AddDbContext, so the container builds these contexts
        // through their own constructors and nothing here sets their provider or connection.
        services.AddScoped<ContpaqiComercialGeneralDbContext>();
        services.AddScoped<ContpaqiComercialEmpresaDbContext>();
        // Reuses the open DbConnection of the same session's company context, so these tables are
        // read from and written to the company database that context has open. EF Core does not
        // dispose a connection passed in this way.
        services.AddDbContext<IdsContpaqiSqlDbContext>((sp, o) => o.UseSqlite(sp.GetRequiredService<ContpaqiComercialEmpresaDbContext>().Database.GetDbConnection()));
        services.AddDbContext<IdsContpaqiSqlCatalogosDbContext>((sp, o) => o.UseSqlite(sp.GetRequiredService<ContpaqiComercialEmpresaDbContext>().Database.GetDbConnection()));

        // The CONTPAQi SDK: the user's session with its open company, and the program's wrappers over it.
        services.AddScoped<ComercialSdkSesion>();
        // Same single-instance pattern as the authentication provider: the interface and the
        // concrete type resolve to one session object.
        services.AddScoped<IComercialSdkSesionService>(sp => sp.GetRequiredService<ComercialSdkSesion>());
        services.AddScoped<IDocumentoService, ComercialSdkDocumentos>();
        services.AddScoped<IMovimientoService, ComercialSdkMovimientos>();
        services.AddScoped<IAgenteService, ComercialSdkAgentes>();
        services.AddScoped<SesionService>();
        services.AddScoped<EmpresaService>();
        services.AddScoped<DocumentoService>();
        services.AddScoped<MovimientoService>();
        services.AddScoped<AgentesService>();
        // Two different AgentesRepository<> types exist, this one and the one in
        // iVenta.CONTPAQi.SQL below, so both are written with their full names. Each is registered
        // as an open generic under its own type.
        services.AddScoped(typeof(iVenta.CONTPAQi.SDK.Agentes.AgentesRepository<>));

        // The SDK's read-only repositories over those databases.
        services.AddScoped(typeof(IAgenteSqlRepository<>), typeof(AgenteRepository<>));
        // Each separate registration gets its own instance, so within a session
        // IAgenteSqlRepository<T> and IAgenteSdkRepository<T> are two different
        // AgenteRepository<T> objects.
        services.AddScoped(typeof(IAgenteSdkRepository<>), typeof(AgenteRepository<>));
        services.AddScoped(typeof(IAlmacenSqlRepository<>), typeof(AlmacenRepository<>));
        services.AddScoped(typeof(IClienteProveedorSqlRepository<>), typeof(ClienteProveedorRepository<>));
        services.AddScoped(typeof(IConceptoDocumentoSqlRepository<>), typeof(ConceptoDocumentoRepository<>));
        services.AddScoped(typeof(IDocumentoSqlRepository<>), typeof(DocumentoRepository<>));
        // Fully qualified because iVenta.CONTPAQi.SQL also has an EmpresaRepository<>, which is
        // registered below.
        services.AddScoped(typeof(IEmpresaRepository<>), typeof(IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories.EmpresaRepository<>));
        services.AddScoped(typeof(IMonedaSqlRepository<>), typeof(MonedaRepository<>));
        services.AddScoped(typeof(IMovimientoSqlRepository<>), typeof(MovimientoRepository<>));
        services.AddScoped(typeof(IProductoSqlRepository<>), typeof(ProductoRepository<>));
        services.AddScoped(typeof(IProductoCapasRepository<>), typeof(ProductoCapasRepository<>));
        services.AddScoped(typeof(IProductoCaracteristicasRepository<>), typeof(ProductoCaracteristicasRepository<>));
        services.AddScoped(typeof(IUnidadMedidaSqlRepository<>), typeof(UnidadMedidaRepository<>));
        services.AddScoped(typeof(ICAC10000Repository<>), typeof(CAC10000Repository<>));

        // The program's repositories and services.
        services.AddScoped(typeof(iVenta.CONTPAQi.SQL.AgentesRepository<>));
        // These open generic registrations let the caller choose the entity type, for example
        // IAlmacenVentaRepository<SomeEntity> builds AlmacenVentaRepository<SomeEntity>.
        services.AddScoped(typeof(IAlmacenVentaRepository<>), typeof(AlmacenVentaRepository<>));
        services.AddScoped(typeof(IClienteVentaRepository<>), typeof(ClientesRepository<>));
        services.AddScoped(typeof(IConceptoDocumentoVentaRepository<>), typeof(ConceptoDocumentoVentaRepository<>));
        services.AddScoped(typeof(IDocumentoVentaRepository<>), typeof(DocumentoVentaRepository<>));
        services.AddScoped(typeof(IEmpresaVentaRepository<>), typeof(iVenta.CONTPAQi.SQL.EmpresaRepository<>));
        services.AddScoped(typeof(IMonedasVentaRepository<>), typeof(MonedasVentaRepository<>));
        services.AddScoped(typeof(IMovimientoVentaRepository<>), typeof(MovimientoVentaRepository<>));
        services.AddScoped(typeof(IProductoVentaRepository<>), typeof(ProductoVentaRepository<>));
        services.AddScoped(typeof(IProductosCapasVentaRepository<>), typeof(ProductosCapasVentaRepository<>));
        services.AddScoped(typeof(IProductosCaracteristicasVentaRepository<>), typeof(ProductosCaracteristicasVentaRepository<>));
        services.AddScoped(typeof(IUnidadMedidaVentaRepository<>), typeof(UnidadMedidaVentaRepository<>));
        services.AddScoped(typeof(IUsuariosVentaRepository<>), typeof(UsuariosRepository<>));
        // From here on the registrations are closed. Only the entity type named here resolves, so
        // asking for ICajaVentaRepository<idsCajas> works, while the same interface with any other
        // type argument is not found.
        services.AddScoped<ICajaVentaRepository<idsCajas>, CajasSqlRepository<idsCajas>>();
        services.AddScoped<ICajasVentaService<idsCajas>, CajasSqlService<idsCajas>>();
        services.AddScoped<ICorteCajaVentaRepository<idsCortesDeCaja>, CorteCajaSqlRepository<idsCortesDeCaja>>();
        services.AddScoped<ICorteCajaVentaService<idsCortesDeCaja>, CorteCajaService<idsCortesDeCaja>>();
        services.AddScoped<IDetallesCorteCajaVentaRepository<idsVentas>, DetallesCorteCajaVentaRepository<idsVentas>>();
        services.AddScoped<IDetalleCorteCajaService<idsDetallesCorteCaja>, DetallesCorteCajaService<idsDetallesCorteCaja>>();
        services.AddScoped<IConfiguracionGeneralService<idsConfiguracionGeneral>, ConfiguracionGeneralService<idsConfiguracionGeneral>>();
        services.AddScoped<IConfiguracionGeneralVentasRepository<idsConfiguracionGeneral>, ConfiguracionGeneralVentasRepository<idsConfiguracionGeneral>>();
        services.AddScoped<IParametrosVentaRepository<admParametros>, ParametrosVentaRepository<admParametros>>();
        services.AddScoped<IPromocionesVentaRepository<admPromociones>, PromocionesVentaRepositoy<admPromociones>>();
        services.AddScoped<ISkimsVentaRepository<idsSkims>, SkimsVentaRepository<idsSkims>>();
        services.AddScoped<ISkimsVentaService<idsSkims>, SkimsVentaService<idsSkims>>();
        services.AddScoped<IConceptosSkimService<idsConceptosSkim>, ConceptosSkimService<idsConceptosSkim>>();
        services.AddScoped<IConceptosSkimVentaRepository<idsConceptosSkim>, ConceptosSkimsVentaRepository<idsConceptosSkim>>();
        services.AddScoped<ITipoSkimVentaRepository<idsTipoSkim>, TiposSkimVentaRepository<idsTipoSkim>>();
        services.AddScoped<ITiposCambioService<admTiposCambio>, TiposCambioVentaService<admTiposCambio>>();
        services.AddScoped<ITiposCambioVentaRepository<admTiposCambio>, TiposCambioVentaRepository<admTiposCambio>>();
        services.AddScoped<ITurnosService<idsTurnos>, TurnosService<idsTurnos>>();
        services.AddScoped<ITurnosVentasRepository<idsTurnos>, TurnosVentaRepository<idsTurnos>>();
        services.AddScoped<IVentasService<idsVentas>, VentasService<idsVentas>>();
        services.AddScoped<IVentasVentaRepository<idsVentas>, VentasVentaRepository<idsVentas>>();
    }
}
