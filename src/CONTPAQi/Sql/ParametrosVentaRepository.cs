/*
 * Reads the company's sales parameters through the Comercial company database context, which it
 * shares with the base repository it extends.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;

namespace iVenta.CONTPAQi.SQL;

public class ParametrosVentaRepository<T> : ContpaqiComercialSqlRepositoryBase<admParametros>, IParametrosVentaRepository<admParametros>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public ParametrosVentaRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    public admParametros ObtenerParametrosEmpresa()
    {
        // Returns the first row the query yields, or null when the table is empty; no ordering is
        // applied.
        return _context.admParametros.FirstOrDefault();
    }
}
