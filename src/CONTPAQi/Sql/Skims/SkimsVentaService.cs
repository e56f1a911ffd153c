/*
 * Inserts a new skim through the company DbContext and saves immediately, one save per call.
 */
using iVenta.CONTPAQi.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.SQL.Skims
{
    public sealed class SkimsVentaService<T> : ContpaqiComercialSqlRepositoryBase<idsSkims>, ISkimsVentaService<idsSkims>
    {
        private readonly ContpaqiComercialEmpresaDbContext _context;

        public SkimsVentaService(ContpaqiComercialEmpresaDbContext context) : base(context)
        {
            _context = context;
        }

        public int AgregarSkim(idsSkims skim)
        {
            _context.idsSkims.Add(skim);
            _context.SaveChanges();

            // IdSkim is read after SaveChanges, so a key generated by the database and written
            // back by EF is what the caller receives.
            return skim.IdSkim;
        }
    }
}
