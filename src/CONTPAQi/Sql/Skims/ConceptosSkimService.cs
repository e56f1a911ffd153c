/*
 * Maintains skim concepts through the Entity Framework company context. It adds a record, edits or
 * soft-deletes one found by its key, and lists the rows whose Baja flag is false. Every write
 * calls SaveChanges at once, so each method commits only its own change.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.VisualBasic;
using System;

namespace iVenta.CONTPAQi.SQL.Skims
{
    public sealed class ConceptosSkimService<T> : ContpaqiComercialSqlRepositoryBase<idsSkims>, IConceptosSkimService<idsConceptosSkim>
    {
        readonly ContpaqiComercialEmpresaDbContext _context;

        public ConceptosSkimService(ContpaqiComercialEmpresaDbContext context) : base(context)
        {
            _context = context;
        }

        public void AgregarConceptoSkim(idsConceptosSkim cSkim)
        {
            _context.idsConceptosSkims.Add(cSkim);
            _context.SaveChanges();
        }

        public void bajaConceptoSkim(int idConceptoSkim, int idUsuarioCambio)
        {
            // Find searches by primary key, checking entities the context already tracks before it
            // queries. The row is kept and only flagged as withdrawn, with the change stamp
            // updated.
            idsConceptosSkim administradorSkim = _context.idsConceptosSkims.Find(idConceptoSkim);

            administradorSkim.Baja = true;
            administradorSkim.IdUsuarioCambio = idUsuarioCambio;
            administradorSkim.FechaHoraCambio = DateTime.Now;

            _context.SaveChanges();
        }

        public void modificarConceptoSkim(int idConceptoSkim, string conceptoSkim, int idUsuarioCambio, int idTipoSkim)
        {
            // Only the text, the type and the change stamp are updated; Baja and the creation
            // fields keep their values.
            idsConceptosSkim adminisradorSkim = _context.idsConceptosSkims.Find(idConceptoSkim);

            adminisradorSkim.ConceptoSkim = conceptoSkim;
            adminisradorSkim.IdUsuarioCambio = idUsuarioCambio;
            adminisradorSkim.FechaHoraCambio = DateTime.Now;
            adminisradorSkim.IdTipoSkim = idTipoSkim;

            _context.SaveChanges();
        }

        /// <summary>
        /// Lists the concepts that are not withdrawn.
        /// </summary>
        public List<idsConceptosSkim> ListarConceptosSkim()
        {
            return _context.idsConceptosSkims.Where(c => c.Baja == false).ToList();
        }

        /// <summary>
        /// Withdraws the concept without recording who did it; returns the number of rows saved.
        /// </summary>
        public int modificarEstatusConceptoSkim(int idConceptoSkim)
        {
            _context.idsConceptosSkims.Find(idConceptoSkim).Baja = true;
            // EF writes only properties whose values changed, so this returns 1 when the flag
            // flips and 0 if Baja was already true.
            return _context.SaveChanges();
        }
    }
}
