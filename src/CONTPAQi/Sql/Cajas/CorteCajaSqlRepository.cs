using System.Collections.Generic;
using System.Linq;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.SQL.Cajas;

/// <summary>
///     Repositorio que permite el acceso a la información de los cortes de cajas en SQL que se
///     encuentra almacenada en la base de datos de CONTPAQi(R) Comercial Empresas
///     del cual se ha iniciado sesión.
/// </summary>
/// <typeparam name="T">
///     Tipo genérico que debe de representar una entidad u objeto que contenga las características
///     apropiadas para trabajar con Entity Framework Core para trabajar con SQL Server. Dentro del
///     SDK de C# para CONTPAQi(R) Comercial Empresas, cualquier tipo de dato que se encuentra disponible
///     a través de la biblioteca <see cref="IdeaSys.Contpaqi.Comercial.Sql" /> puede ser utilizado aquí.
/// </typeparam>
public sealed class CorteCajaSqlRepository<T> :
    ContpaqiComercialSqlRepositoryBase<idsCortesDeCaja>, ICorteCajaVentaRepository<idsCortesDeCaja>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public CorteCajaSqlRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    /// <summary>
    /// Returns null when the closing does not exist. There is no join with the registers table, so
    /// a closing whose register row is missing is still returned.
    /// </summary>
    public idsCortesDeCaja ObtenerCorteCajaPorIdCorte(int idCorte)
    {
        return _context.idsCortesDeCaja.Where(cc => cc.IdCorteCaja == idCorte).FirstOrDefault();
    }

    /// <summary>
    /// Both date bounds are inclusive and compare only the date part. A closing at 23:59 on the
    /// fechaAl day is included, and any time part in fechaDel or fechaAl is ignored.
    /// </summary>
    public List<idsCortesDeCaja> ObtenerCorteCajas(System.DateTime fechaDel, System.DateTime fechaAl, int idCaja)
    {
        // The inner join drops any closing whose IdCaja has no register row, and it supplies
        // NombreCaja from the register's Nombre. The filter runs on the projected rows.
        return _context.idsCortesDeCaja.Join(_context.idsCajas,
            ICC => ICC.IdCaja,
            IC => IC.IdCaja,
            (ICC, IC) => new idsCortesDeCaja
            {
                IdCaja = ICC.IdCaja,
                IdCorteCaja = ICC.IdCorteCaja,
                IdUsuarioAlta = ICC.IdUsuarioAlta,
                IdUsuarioCambio = ICC.IdUsuarioCambio,
                IdUsuarioRealizaCorte = ICC.IdUsuarioRealizaCorte,
                ImporteTotalCancelado = ICC.ImporteTotalCancelado,
                ImporteSaldoPendienteCredito = ICC.ImporteSaldoPendienteCredito,
                ImporteTotalVentas = ICC.ImporteTotalVentas,
                CantidadVentas = ICC.CantidadVentas,
                CantidadVentasCanceladas = ICC.CantidadVentasCanceladas,
                EfectivoEntregado = ICC.EfectivoEntregado,
                EfectivoFinal = ICC.EfectivoFinal,
                FechaCorte = ICC.FechaCorte,
                FechaHoraAlta = ICC.FechaHoraAlta,
                FechaHoraCambio = ICC.FechaHoraCambio,
                NombreCaja = IC.Nombre,
                Observaciones = ICC.Observaciones
            }
        ).Where(icc => icc.FechaCorte.Date >= fechaDel.Date
                       && icc.FechaCorte.Date <= fechaAl.Date
                       && icc.IdCaja == idCaja).ToList();
    }

    /// <summary>
    /// Uses the same projection as ObtenerCorteCajas, for a single closing. First throws
    /// InvalidOperationException when the id does not exist or its register row is missing, whereas
    /// ObtenerCorteCajaPorIdCorte returns null.
    /// </summary>
    public idsCortesDeCaja ReimprimirCorte(int idCorte)
    {
        return _context.idsCortesDeCaja.Join(_context.idsCajas,
            ICC => ICC.IdCaja,
            IC => IC.IdCaja,
            (ICC, IC) => new idsCortesDeCaja
            {
                IdCaja = ICC.IdCaja,
                IdCorteCaja = ICC.IdCorteCaja,
                IdUsuarioAlta = ICC.IdUsuarioAlta,
                IdUsuarioCambio = ICC.IdUsuarioCambio,
                IdUsuarioRealizaCorte = ICC.IdUsuarioRealizaCorte,
                ImporteTotalCancelado = ICC.ImporteTotalCancelado,
                ImporteSaldoPendienteCredito = ICC.ImporteSaldoPendienteCredito,
                ImporteTotalVentas = ICC.ImporteTotalVentas,
                CantidadVentas = ICC.CantidadVentas,
                CantidadVentasCanceladas = ICC.CantidadVentasCanceladas,
                EfectivoEntregado = ICC.EfectivoEntregado,
                EfectivoFinal = ICC.EfectivoFinal,
                FechaCorte = ICC.FechaCorte,
                FechaHoraAlta = ICC.FechaHoraAlta,
                FechaHoraCambio = ICC.FechaHoraCambio,
                NombreCaja = IC.Nombre,
                Observaciones = ICC.Observaciones
            }
        ).Where(icc => icc.IdCorteCaja == idCorte).First();
    }
}
