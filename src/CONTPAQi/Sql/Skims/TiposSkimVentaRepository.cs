/*
 * Returns the whole skim type table as a list through the injected company DbContext, with no
 * filter or ordering.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Queries.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using iVenta.CONTPAQi.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using Microsoft.EntityFrameworkCore;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Common;

namespace iVenta.CONTPAQi.SQL.Skims
{
    public sealed class TiposSkimVentaRepository<T> : ContpaqiComercialSqlRepositoryBase<idsSkims>, ITipoSkimVentaRepository<idsTipoSkim>
    {        
        private readonly ContpaqiComercialEmpresaDbContext _context;

        public TiposSkimVentaRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
        {   
            _context = context; 
        }

        public List<idsTipoSkim> ObtenerTiposSkim()
        {
            // ToList runs the query here and materializes every row. An empty table yields an
            // empty list, not null.
            return _context.idsTiposSkims.ToList();
        }
    }
}
