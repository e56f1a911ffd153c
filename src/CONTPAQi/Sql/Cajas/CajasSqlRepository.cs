using System.Collections.Generic;
using System.Linq;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.SQL.Cajas;

/// <summary>
///     Repositorio que permite el acceso a la información de las cajas en SQL que se
///     encuentra almacenada en la base de datos de CONTPAQi(R) Comercial Empresas
///     del cual se ha iniciado sesión.
/// </summary>
/// <typeparam name="T">
///     Tipo genérico que debe de representar una entidad u objeto que contenga las características
///     apropiadas para trabajar con Entity Framework Core para trabajar con SQL Server. Dentro del
///     SDK de C# para CONTPAQi(R) Comercial Empresas, cualquier tipo de dato que se encuentra disponible
///     a través de la biblioteca <see cref="IdeaSys.Contpaqi.Comercial.Sql" /> puede ser utilizado aquí.
/// </typeparam>
public sealed class CajasSqlRepository<T> :
    ContpaqiComercialSqlRepositoryBase<idsCajas>, ICajaVentaRepository<idsCajas>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public CajasSqlRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    /// <summary>
    /// Returns only the user's active registers. A register counts as active while IdUsuarioBaja is
    /// 0, which AgregarCaja sets and BajaCaja replaces with the withdrawing user's id.
    /// </summary>
    public List<idsCajas> ObtenerCajasUsuario(int idUsuario)
    {
        return _context.idsCajas.Where(ic => ic.IdUsuario == idUsuario && ic.IdUsuarioBaja == 0).ToList();
    }

    /// <summary>
    /// Returns null when no register has that id. Withdrawn registers are returned too, because no
    /// IdUsuarioBaja filter is applied.
    /// </summary>
    public idsCajas ObtenerCajaPorIdCaja(int idCaja)
    {
        return _context.idsCajas.Where(ic => ic.IdCaja == idCaja).FirstOrDefault();
    }

    /// <summary>
    /// Loads every register, active and withdrawn, into memory.
    /// </summary>
    public List<idsCajas> ObtenerCajas()
    {
        return _context.idsCajas.ToList();
    }
}
