/*
 * Reads cash-register shift records from the company database context, each method running its
 * LINQ query at once and returning materialized results. Closed and open shifts are told apart
 * only by whether the closing timestamp is null.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;

namespace iVenta.CONTPAQi.SQL.Turnos;

public sealed class TurnosVentaRepository<T> : ContpaqiComercialSqlRepositoryBase<idsTurnos>, ITurnosVentasRepository<idsTurnos>
{
    /// <summary>
    /// The same context is handed to the base repository, so both work against one unit of work.
    /// </summary>
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public TurnosVentaRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    /// <summary>
    /// First throws when no shift has this cut id; if several match, one is returned with no
    /// ordering applied.
    /// </summary>
    public idsTurnos obtenerTurnoPorIdCorteCaja(int idCorteCaja)
    {
        return _context.idsTurnos.Where(it => it.IdCorteCaja == idCorteCaja).First();
    }

    /// <summary>
    /// The join with the cashboxes table fills NombreCaja. Only the date parts are compared, so
    /// both bounds are inclusive whole days: a shift opened late in the evening of fechaAl still
    /// matches.
    /// </summary>
    public List<idsTurnos> obtenerTurnos(int idCaja, int idVendedor, DateTime fechaDel, DateTime fechaAl)
    {
        return _context.idsTurnos.Join(
            _context.idsCajas,
            IT => IT.IdCaja,
            ICA => ICA.IdCaja,
            (IT, ICA) => new idsTurnos {
                IdCaja = ICA.IdCaja,
                IdTurno = IT.IdTurno,
                NombreCaja = ICA.Nombre,
                IdUsuarioAperturaCaja = IT.IdUsuarioAperturaCaja,
                IdVendedor = IT.IdVendedor,
                IdUsuarioCierreCaja = IT.IdUsuarioCierreCaja,
                FechaHoraAperturaCaja = IT.FechaHoraAperturaCaja,
                FechaHoraCierreCaja = IT.FechaHoraCierreCaja
            }
        ).Where(ITA => ITA.IdCaja == idCaja && ITA.IdVendedor == idVendedor && ITA.FechaHoraAperturaCaja.Date >= fechaDel.Date && ITA.FechaHoraAperturaCaja.Date <= fechaAl.Date).ToList();
    }

    /// <summary>
    /// A null closing time marks an open shift; FirstOrDefault gives null when the cashbox has
    /// none, and an unordered pick when it has several.
    /// </summary>
    public idsTurnos obtenerTurnosAbiertos(int idCaja)
    {
        return _context.idsTurnos.Where(IT => IT.IdCaja == idCaja && IT.FechaHoraCierreCaja == null).FirstOrDefault();
    }

    /// <summary>
    /// Returns only closed shifts, the counterpart of the open-shift test above.
    /// </summary>
    public List<idsTurnos> obtenerTurnosPorCaja(int idCaja, int idVendedor)
    {
        return _context.idsTurnos.Where(IT => IT.IdCaja == idCaja && IT.IdVendedor == idVendedor && IT.FechaHoraCierreCaja != null).ToList();
    }
}
