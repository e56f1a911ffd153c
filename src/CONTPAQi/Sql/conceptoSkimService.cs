/*
 * Writes skim concepts through IdsContpaqiSqlCatalogosDbContext. Each method opens a new
 * dependency-injection scope, resolves the context, adds or loads the row, assigns fields and
 * calls SaveChanges before the scope disposes the context. Deletion is soft: Status becomes
 * Eliminado, and the read repositories filter that status out. After each write, the page reads
 * the list back through ConceptosSkimVentaRepository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Comun;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using iVenta.CONTPAQi.Interfaces;
using iVenta.CONTPAQi.Data;
using iVenta.Models;
using Microsoft.Extensions.DependencyInjection;
using System.Data;
using IdeaSys.Contpaqi.Comercial.Sql.Enums;
using IdeaSys.Contpaqi.Comercial.Sql;

namespace iVenta.CONTPAQi.Sql;

public class conceptoSkimService : IConceptosSkimService<idsConceptosSkim>
{
    private IServiceProvider serviceProvider { get; set; }
    /// <summary>
    /// Reassigned in each method to the context from that method's own scope, so each call works on
    /// a fresh context that is disposed when the scope ends.
    /// </summary>
    private IdsContpaqiSqlCatalogosDbContext catalogosTransaction { get; set; }
    public conceptoSkimService(IServiceProvider serviceProvider)
    {
        this.serviceProvider = serviceProvider;
    }

    public List<idsConceptosSkim> ListarConceptosSkim()
    {
        List<idsConceptosSkim> result = new List<idsConceptosSkim>();
        try
        {
            using (var serviceScope = serviceProvider.CreateScope())
            {
                IdsContpaqiSqlCatalogosDbContext db = serviceScope.ServiceProvider.GetRequiredService<IdsContpaqiSqlCatalogosDbContext>();
            }
        }
        catch (Exception e)
        {
            throw new Exception($"Error: {e.Message}");
        }
        return result;
    }

    public void AgregarConceptoSkim(idsConceptosSkim conceptoSkim)
    {
        using (var serviceScope = serviceProvider.CreateScope())
        {
            catalogosTransaction = serviceScope.ServiceProvider.GetRequiredService<IdsContpaqiSqlCatalogosDbContext>();
            // The caller supplies every field, audit stamps included; SaveChanges writes the new
            // row before the scope disposes the context.
            catalogosTransaction.ConceptosSkim.Add(conceptoSkim);
            catalogosTransaction.SaveChanges();
        }
    }

    public void modificarConceptoSkim(int idConceptoSkim, string ConceptoSkim, int idUsuarioCambio, int idTipoSkim)
    {
        using (var serviceScope = serviceProvider.CreateScope())
        {
            catalogosTransaction = serviceScope.ServiceProvider.GetRequiredService<IdsContpaqiSqlCatalogosDbContext>();
            // Single throws if no row, or more than one row, has this id, so an unknown id ends
            // the call before anything is saved.
            idsConceptosSkim conceptoSkim = catalogosTransaction.ConceptosSkim.Where(w => w.IdConceptoSkim== idConceptoSkim).Single();
            conceptoSkim.ConceptoSkim = ConceptoSkim;
            conceptoSkim.IdTipoSkim = idTipoSkim;
            // The audit stamp uses the server's local time from DateTime.Now.
            conceptoSkim.FechaHoraCambio = DateTime.Now;
            conceptoSkim.IdUsuarioCambio = idUsuarioCambio;
            catalogosTransaction.SaveChanges();
        }
    }

    /// <summary>
    /// Soft-deletes like bajaConceptoSkim but leaves the audit fields untouched, and returns
    /// whatever SaveChanges returns.
    /// </summary>
    public int modificarEstatusConceptoSkim(int idConceptoSkim)
    {
        int result = 0;
        try
        {
            using (var serviceScope = serviceProvider.CreateScope())
            {
                catalogosTransaction = serviceScope.ServiceProvider.GetRequiredService<IdsContpaqiSqlCatalogosDbContext>();
                // Single throws on a missing or duplicated id.
                idsConceptosSkim conceptoSkim = catalogosTransaction.ConceptosSkim.Where(w => w.IdConceptoSkim == idConceptoSkim).Single();
                conceptoSkim.Status = EApplicationStatus.Eliminado;
                result = catalogosTransaction.SaveChanges();
            }
        }
        catch (Exception EX)
        {
            // No transaction is begun and the scope's context is already disposed, so there is
            // nothing to roll back; the original error goes to the caller.
            throw;
        }
        return result;
    }

    /// <summary>
    /// Soft delete used by the page: the row stays, Status becomes Eliminado so the read
    /// repositories stop returning it, and the change time and user are stamped.
    /// </summary>
    public void bajaConceptoSkim(int idConceptoSkim, int idUsuarioCambio)
    {
        using (var serviceScope = serviceProvider.CreateScope())
        {
            catalogosTransaction = serviceScope.ServiceProvider.GetRequiredService<IdsContpaqiSqlCatalogosDbContext>();
            idsConceptosSkim conceptoSkim = catalogosTransaction.ConceptosSkim.Where(w => w.IdConceptoSkim == idConceptoSkim).Single();
            conceptoSkim.Status = EApplicationStatus.Eliminado;
            conceptoSkim.FechaHoraCambio = DateTime.Now;
            conceptoSkim.IdUsuarioCambio = idUsuarioCambio;
            catalogosTransaction.SaveChanges();
        }
    }
}
