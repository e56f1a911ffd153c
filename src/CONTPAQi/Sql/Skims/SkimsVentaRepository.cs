/*
 * Reads skim records from the company database for printing, listing and cash closing. The
 * printing and listing queries join each skim to its concept, and the listing also joins its cash
 * register. Both project into new idsSkims objects that carry the concept text, and for the
 * listing the register name, alongside the stored columns. The cash-closing query reads the skims
 * table alone. Each result is materialized before it is returned.
 */
using iVenta.CONTPAQi.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Common;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.SQL.Skims
{
    public sealed class SkimsVentaRepository<T> : ContpaqiComercialSqlRepositoryBase<idsSkims>, ISkimsVentaRepository<idsSkims>
    {
        private readonly ContpaqiComercialEmpresaDbContext _context;

        public SkimsVentaRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
        {
            _context = context;
        }

        /// <summary>
        /// The join is inner, so a skim whose IdConceptoSkim has no concept row is not found. First
        /// then throws InvalidOperationException instead of returning null.
        /// </summary>
        public idsSkims ObtenerSkimParaImpresion(int idSkim)
        {
            return _context.idsSkims
                    .Join(_context.idsConceptosSkims,
                    IS => IS.IdConceptoSkim,
                    ICS => ICS.IdConceptoSkim,
                    (IS, ICS) => new idsSkims
                    {
                        IdCaja = IS.IdCaja,
                        IdTurno = IS.IdTurno,
                        IdConceptoSkim = IS.IdConceptoSkim,
                        Baja = IS.Baja,
                        ClaveMoneda = IS.ClaveMoneda,
                        ConceptoSkim = ICS.ConceptoSkim,                        
                        Fecha = IS.Fecha,
                        FechaHoraAlta = IS.FechaHoraAlta,
                        IdSkim = IS.IdSkim,
                        IdTipoSkim = IS.IdTipoSkim,
                        Importe = IS.Importe,
                        ValorTipoCambio = IS.ValorTipoCambio,                        
                    }
                )
                .Where(IS => IS.IdSkim == idSkim)
                .First();

        }

        /// <summary>
        /// Both joins are inner, so skims without a matching concept or cash register are left out.
        /// Dates are compared by calendar day on both ends, which makes the range inclusive: a
        /// fechaAl with any time of day still admits every skim of that day. A fechaDel later than
        /// fechaAl yields an empty list.
        /// </summary>
        public List<idsSkims> ObtenerSkims(DateTime fechaDel, DateTime fechaAl, int idCaja, int idTipoSkim)
        {

            // An idTipoSkim of 0 matches every type, because the condition becomes IdTipoSkim ==
            // IdTipoSkim. Baja is not filtered, so rows with any Baja value come back.
            return _context.idsSkims
                .Join(_context.idsConceptosSkims,
                IS => IS.IdConceptoSkim,
                ICS => ICS.IdConceptoSkim,
                (IS, ICS) => new
                {
                    IS = IS,
                    ICS = ICS
                })
                .Join(_context.idsCajas,
                ICSS => ICSS.IS.IdCaja,
                ICA => ICA.IdCaja,
                (ICSS, ICA) => new idsSkims
                {
                    IdCaja = ICSS.IS.IdCaja,
                    IdTurno = ICSS.IS.IdTurno,
                    IdConceptoSkim = ICSS.IS.IdConceptoSkim,
                    Baja = ICSS.IS.Baja,
                    ClaveMoneda = ICSS.IS.ClaveMoneda,
                    ConceptoSkim = ICSS.ICS.ConceptoSkim,
                    Fecha = ICSS.IS.Fecha,
                    FechaHoraAlta = ICSS.IS.FechaHoraAlta,
                    IdSkim = ICSS.IS.IdSkim,
                    IdTipoSkim = ICSS.IS.IdTipoSkim,
                    Importe = ICSS.IS.Importe,
                    ValorTipoCambio = ICSS.IS.ValorTipoCambio,
                    NombreCaja = ICA.Nombre,
                }
                )
                .Where(ICSS => ICSS.IdCaja == idCaja &&
                                    ICSS.IdTipoSkim == (idTipoSkim == 0 ? ICSS.IdTipoSkim : idTipoSkim) &&
                                    ICSS.Fecha.Date >= fechaDel.Date &&
                                    ICSS.Fecha.Date <= fechaAl.Date
               )
                .ToList();
        }

        /// <summary>
        /// There is no join here, so skims come back even without a matching concept or register. A
        /// register and shift with no skims give an empty list.
        /// </summary>
        public List<idsSkims> ObtenerSkimsParaCorteCaja(int idCaja, int idTurno)
        {
            return _context.idsSkims.Where(ISS => ISS.IdCaja == idCaja && ISS.IdTurno == idTurno).ToList();
        }
    }
}
