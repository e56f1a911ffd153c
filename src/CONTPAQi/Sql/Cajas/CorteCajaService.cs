/*
 * Saves a new cash-register cut record and returns the key it was stored with.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.SQL.Cajas;

public sealed class CorteCajaService<T> :
    ContpaqiComercialSqlRepositoryBase<idsCortesDeCaja>, ICorteCajaVentaService<idsCortesDeCaja>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public CorteCajaService(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    public int GenerarCorte(idsCortesDeCaja corteCaja)
    {
        _context.idsCortesDeCaja.Add(corteCaja);
        // If IdCorteCaja is generated by the database, EF Core writes it back onto corteCaja
        // during SaveChanges, so it is read only after saving.
        _context.SaveChanges();
        return corteCaja.IdCorteCaja;
    }
}
