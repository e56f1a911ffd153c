using System.Linq;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.SQL.ConfiguracionGeneral;

/// <summary>
///     Repositorio que permite el acceso a la información de la configuración general de ventas
///     en SQL que se encuentra almacenada en la base de datos de CONTPAQi(R) Comercial Empresas
///     del cual se ha iniciado sesión.
/// </summary>
/// <typeparam name="T">
///     Tipo genérico que debe de representar una entidad u objeto que contenga las características
///     apropiadas para trabajar con Entity Framework Core para trabajar con SQL Server. Dentro del
///     SDK de C# para CONTPAQi(R) Comercial Empresas, cualquier tipo de dato que se encuentra disponible
///     a través de la biblioteca <see cref="IdeaSys.Contpaqi.Comercial.Sql" /> puede ser utilizado aquí.
/// </typeparam>
public sealed class ConfiguracionGeneralVentasRepository<T> :
    ContpaqiComercialSqlRepositoryBase<idsConfiguracionGeneral>,
    IConfiguracionGeneralVentasRepository<idsConfiguracionGeneral>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public ConfiguracionGeneralVentasRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    /// <summary>
    /// Returns the sales settings row for the given user, or null when that user has none. If
    /// several rows share the user id, the query has no ordering, so which one comes back is not
    /// fixed.
    /// </summary>
    public idsConfiguracionGeneral ObtenerConfiguracionGeneral(int idUsuario)
    {
        return _context.idsConfiguracionGeneral.Where(icg => icg.IdUsuario == idUsuario).FirstOrDefault();
    }
}
