using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

// The ticket printing goes through libgdiplus and pango, which crash the test host when two tests print at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace iVenta.Tests;

/// <summary>
/// The program's services as src/Program.cs registers them, over fresh demo databases in a folder of their own,
/// with the demo company open.
/// </summary>
public sealed class BaseDemo : IDisposable
{
    public const string Empresa = "adABARROTES_DEMO";

    private readonly string carpeta = NuevaCarpeta();
    private readonly ServiceProvider proveedor;
    private readonly IServiceScope scope;

    public BaseDemo()
    {
        var services = new ServiceCollection();
        Configurar(services, carpeta);
        proveedor = services.BuildServiceProvider();
        scope = proveedor.CreateScope();
        Get<DatabaseConnectionService>().CambiarConexionComercialEmpresa(Empresa);
    }

    /// <summary>The program's services over the demo databases in the given folder.</summary>
    public static void Configurar(IServiceCollection services, string carpeta)
    {
        services.AddSingleton<IConfiguration>(new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
        {
            ["contentRoot"] = Fuentes,
            ["Contpaqi:CarpetaBases"] = carpeta,
            ["Contpaqi:DatosEmpresa"] = "CONTPAQi/Data/idsDatos.json",
        }).Build());
        services.AddLogging();
        Program.AgregarServicios(services);
    }

    /// <summary>A new empty folder for demo databases.</summary>
    public static string NuevaCarpeta() => Path.Combine(Path.GetTempPath(), "iVentaTests", Guid.NewGuid().ToString("N"));

    /// <summary>The folder of the program's sources (src/).</summary>
    public static string Fuentes
    {
        get
        {
            var carpeta = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(carpeta.FullName, "iVenta.sln")))
                carpeta = carpeta.Parent;
            return Path.Combine(carpeta.FullName, "src");
        }
    }

    public IServiceProvider Services => scope.ServiceProvider;

    public T Get<T>() => scope.ServiceProvider.GetRequiredService<T>();

    public void Dispose()
    {
        scope.Dispose();
        proveedor.Dispose();
        Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
        Directory.Delete(carpeta, true);
    }
}
