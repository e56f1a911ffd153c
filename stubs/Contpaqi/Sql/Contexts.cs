// Stand-in for the contexts of CONTPAQi's data library. CONTPAQi keeps a general database (companies, users) and one
// database per company on SQL Server; here each is a SQLite file in the folder set by "Contpaqi:CarpetaBases".
// A missing file is created from the model and filled with the demo rows of DemoData.cs.
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sql.Models.AdminPAQ;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;
using Microsoft.Extensions.Configuration;

namespace IdeaSys.Contpaqi.Comercial.Sql.Contexts
{
    /// <summary>Knows where the databases are and which company is open.</summary>
    public class DatabaseConnectionService
    {
        private readonly string carpeta;
        private readonly string datosEmpresa;

        public DatabaseConnectionService(IConfiguration configuration)
        {
            var raiz = configuration["contentRoot"] ?? "";
            carpeta = Path.Combine(raiz, configuration["Contpaqi:CarpetaBases"] ?? "Bases");
            datosEmpresa = configuration["Contpaqi:DatosEmpresa"] is { } datos ? Path.Combine(raiz, datos) : null;
            Directory.CreateDirectory(carpeta);
            if (!File.Exists(RutaArchivo(DemoData.BaseGeneral)))
            {
                using var general = new ContpaqiComercialGeneralDbContext(this);
                general.Database.EnsureCreated();
                general.AddRange(DemoData.Usuarios());
                general.AddRange(DemoData.Empresas());
                general.SaveChanges();
                foreach (var empresa in DemoData.Empresas())
                    AsegurarEmpresa(new DirectoryInfo(empresa.CRUTADATOS).Name);
            }
        }

        public string Empresa { get; private set; }

        public bool CambiarConexionComercialEmpresa(string empresa)
        {
            AsegurarEmpresa(empresa);
            Empresa = empresa;
            return File.Exists(RutaArchivo(empresa));
        }

        /// <summary>Creates the company's database when its file is missing.</summary>
        public void AsegurarEmpresa(string empresa)
        {
            if (File.Exists(RutaArchivo(empresa)))
                return;
            using var context = new ContpaqiComercialEmpresaDbContext(this, empresa);
            context.Database.EnsureCreated();
            DemoData.LlenarEmpresa(context, empresa);
            if (datosEmpresa != null)
                CargarDatos(context, datosEmpresa);
        }

        /// <summary>Adds the rows of a JSON file of the host program: { "table": [ { "column": value } ] }.</summary>
        private static void CargarDatos(DbContext context, string archivo)
        {
            foreach (var tabla in JsonDocument.Parse(File.ReadAllText(archivo)).RootElement.EnumerateObject())
            {
                var tipo = context.Model.GetEntityTypes().First(e => e.GetTableName() == tabla.Name).ClrType;
                foreach (var fila in tabla.Value.EnumerateArray())
                    context.Add(fila.Deserialize(tipo));
            }
            context.SaveChanges();
        }

        public string RutaArchivo(string baseDatos) => Path.Combine(carpeta, baseDatos + ".db");

        public string Cadena(string empresa) => empresa is null ? "Data Source=:memory:" : "Data Source=" + RutaArchivo(empresa);

        public string CadenaGeneral => "Data Source=" + RutaArchivo(DemoData.BaseGeneral);
    }

    /// <summary>Names every table after its entity class, as CONTPAQi does.</summary>
    public abstract class ContpaqiDbContext : DbContext
    {
        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            foreach (var entidad in modelBuilder.Model.GetEntityTypes())
                entidad.SetTableName(entidad.ClrType.Name);
        }
    }

    public class ContpaqiComercialGeneralDbContext(DatabaseConnectionService conexion) : ContpaqiDbContext
    {
        public DbSet<CAC10000> CAC10000 { get; set; }
        public DbSet<EmpresaDto> Empresas { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) => optionsBuilder.UseSqlite(conexion.CadenaGeneral);
    }

    /// <summary>The database of the given company, else of the company open when the context is first used.</summary>
    public class ContpaqiComercialEmpresaDbContext(DatabaseConnectionService conexion, string empresa = null) : ContpaqiDbContext
    {
        public DbSet<idsCajas> idsCajas { get; set; }
        public DbSet<idsVentas> IdsVentas { get; set; }
        public DbSet<idsTurnos> idsTurnos { get; set; }
        public DbSet<idsSkims> idsSkims { get; set; }
        public DbSet<idsConceptosSkim> idsConceptosSkims { get; set; }
        public DbSet<idsTipoSkim> idsTiposSkims { get; set; }
        public DbSet<idsCortesDeCaja> idsCortesDeCaja { get; set; }
        public DbSet<idsDetallesCorteCaja> IdsDetallesCortesDeCaja { get; set; }
        public DbSet<idsConfiguracionGeneral> idsConfiguracionGeneral { get; set; }
        public DbSet<admDocumentos> admDocumentos { get; set; }
        public DbSet<admMovimientos> admMovimientos { get; set; }
        public DbSet<admProductos> admProductos { get; set; }
        public DbSet<admParametros> admParametros { get; set; }
        public DbSet<admPromociones> admPromociones { get; set; }
        public DbSet<admTiposCambio> admTiposCambio { get; set; }
        public DbSet<admAgentes> admAgentes { get; set; }
        public DbSet<ClienteProveedorDto> admClientes { get; set; }
        public DbSet<MonedaDto> admMonedas { get; set; }
        public DbSet<AlmacenDto> admAlmacenes { get; set; }
        public DbSet<ConceptoDocumentoDto> admConceptos { get; set; }
        public DbSet<UnidadMedidaDto> admUnidadesMedidaPeso { get; set; }
        public DbSet<CapasProductos> admCapasProducto { get; set; }
        public DbSet<CaracteristicasProductos> admCaracteristicasValores { get; set; }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder) => optionsBuilder.UseSqlite(conexion.Cadena(empresa ?? conexion.Empresa));

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<CapasProductos>().HasKey(c => new { c.CIDCAPA, c.CIDSERIE });
            modelBuilder.Entity<CaracteristicasProductos>().HasKey(c => new { c.CIDCaracteristica, c.CIDPRODUCTO, c.CIDALMACEN });
            base.OnModelCreating(modelBuilder);
        }
    }
}

namespace IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common
{
    using IdeaSys.Contpaqi.Comercial.Sql.Contexts;

    /// <summary>Base of the program's repositories over the company database; they keep the context themselves.</summary>
    public abstract class ContpaqiComercialSqlRepositoryBase<T> where T : class
    {
        protected ContpaqiComercialSqlRepositoryBase(ContpaqiComercialEmpresaDbContext context)
        {
        }
    }
}
