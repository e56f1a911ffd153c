/*
 * Reads skim concepts joined with their skim types, so each returned entity carries the type name
 * in tipoSkim. Both overloads project the join into new idsConceptosSkim objects, drop rows with
 * Baja set, and materialize the list. The second overload also filters by type id.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.VisualBasic;
using System.Collections.Generic;
using System.Linq;

namespace iVenta.CONTPAQi.SQL.Skims
{
    public class ConceptosSkimsVentaRepository<T> : ContpaqiComercialSqlRepositoryBase<idsConceptosSkim>, IConceptosSkimVentaRepository<idsConceptosSkim>
    {
        readonly ContpaqiComercialEmpresaDbContext _context;

        public ConceptosSkimsVentaRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
        {
            _context = context;
        }

        public List<idsConceptosSkim> ObtenerConceptosSkim()
        {
            // Inner join on IdTipoSkim: a concept whose type id has no row in idsTiposSkims is
            // left out. The later filter reads the projected Baja, which copies the concept's own
            // flag.
            return _context.idsConceptosSkims
                .Join(_context.idsTiposSkims,
                ICS => ICS.IdTipoSkim, ITS => ITS.IdTipoSkim,
                (ICS, ITS) => new idsConceptosSkim
                {
                    ConceptoSkim = ICS.ConceptoSkim,
                    IdConceptoSkim = ICS.IdConceptoSkim,
                    IdTipoSkim = ICS.IdTipoSkim,
                    IdUsuarioAlta = ICS.IdUsuarioAlta,
                    IdUsuarioCambio = ICS.IdUsuarioCambio,
                    FechaHoraAlta = ICS.FechaHoraAlta,
                    tipoSkim = ITS.TipoSkim,
                    FechaHoraCambio = ICS.FechaHoraCambio,
                    Baja = ICS.Baja
                }).Where(ITCS => (ITCS.Baja == false))
                .ToList();
        }

        /// <summary>
        /// The tipoSkim parameter is a type id compared with IdTipoSkim, not the type name held in
        /// the projected tipoSkim property. For example, passing 2 returns only active concepts of
        /// type 2.
        /// </summary>
        public List<idsConceptosSkim> ObtenerConceptosSkim(int tipoSkim)
        {
            return _context.idsConceptosSkims
                .Join(_context.idsTiposSkims,
                ICS => ICS.IdTipoSkim, ITS => ITS.IdTipoSkim,
                (ICS, ITS) => new idsConceptosSkim
                {
                    ConceptoSkim = ICS.ConceptoSkim,
                    IdConceptoSkim = ICS.IdConceptoSkim,
                    IdTipoSkim = ICS.IdTipoSkim,
                    IdUsuarioAlta = ICS.IdUsuarioAlta,
                    IdUsuarioCambio = ICS.IdUsuarioCambio,
                    FechaHoraAlta = ICS.FechaHoraAlta,
                    tipoSkim = ITS.TipoSkim,
                    FechaHoraCambio = ICS.FechaHoraCambio,
                    Baja = ICS.Baja
                }).Where(ITCS => (ITCS.Baja == false) && (ITCS.IdTipoSkim == tipoSkim))
                .ToList();
        }
    }
}
