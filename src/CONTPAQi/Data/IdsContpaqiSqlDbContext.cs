using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.Data;

/// <summary>
/// The program's own tables (ids*) in the open company's database, under the names of their entities.
/// </summary>
public abstract class IdsContpaqiSqlAbstractDbContext(DbContextOptions options) : DbContext(options)
{
    public DbSet<idsConceptosSkim> ConceptosSkim { get; set; }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        foreach (var entidad in modelBuilder.Model.GetEntityTypes())
            entidad.SetTableName(entidad.ClrType.Name);
    }
}

public class IdsContpaqiSqlDbContext(DbContextOptions<IdsContpaqiSqlDbContext> options) : IdsContpaqiSqlAbstractDbContext(options);

/// <summary>
/// The skim catalogues: skim types and skim concepts.
/// </summary>
public class IdsContpaqiSqlCatalogosDbContext(DbContextOptions<IdsContpaqiSqlCatalogosDbContext> options) : IdsContpaqiSqlAbstractDbContext(options)
{
    public DbSet<idsTipoSkim> TipoSkim { get; set; }
}
