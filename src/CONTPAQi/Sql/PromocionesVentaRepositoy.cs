/*
 * Finds the promotions that apply on a given date to a customer described by six classification
 * values. The query runs against the admPromociones set of the company context shared with the
 * base repository.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;

namespace iVenta.CONTPAQi.SQL;

public sealed class PromocionesVentaRepositoy<T> : ContpaqiComercialSqlRepositoryBase<admPromociones>, IPromocionesVentaRepository<admPromociones>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public PromocionesVentaRepositoy(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    public List<admPromociones> ObtenerPromociones(DateTime fecha, int idClasificacionCliente1, int idClasificacionCliente2, int idClasificacionCliente3, int idClasificacionCliente4, int idClasificacionCliente5, int idClasificacionCliente6)
    {
        // Dates are compared by calendar day at both ends, so a promotion that ends on the same
        // day as fecha still matches whatever the times of day. Classification slots are ORed one
        // by one: a promotion whose third value is 7 matches a customer whose third value is 7,
        // even if all five other slots differ.
        return _context.admPromociones.Where(p =>
            fecha.Date >= p.CFECHAINICIO.Date &&
            fecha.Date <= p.CFECHAFIN.Date &&
            (p.CIDVALORCLASIFCLIENTE1 == idClasificacionCliente1 ||
             p.CIDVALORCLASIFCLIENTE2 == idClasificacionCliente2 ||
             p.CIDVALORCLASIFCLIENTE3 == idClasificacionCliente3 ||
             p.CIDVALORCLASIFCLIENTE4 == idClasificacionCliente4 ||
             p.CIDVALORCLASIFCLIENTE5 == idClasificacionCliente5 ||
             p.CIDVALORCLASIFCLIENTE6 == idClasificacionCliente6)
        ).ToList();
    }
}
