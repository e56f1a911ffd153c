/*
 * Reads skim concepts for the page's grid. Each call opens its own dependency-injection scope,
 * resolves IdsContpaqiSqlDbContext from it and materializes every row whose Status is not
 * Eliminado, so rows soft-deleted by conceptoSkimService drop out of the list. The int overload
 * runs the same query and then narrows it by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using IdeaSys.Contpaqi.Comercial.Sql.Enums;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Comun;
using iVenta.CONTPAQi.Data;
using System.Data;
using IdeaSys.Contpaqi.Comercial.Sql.Requests;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using iVenta.CONTPAQi.Interfaces;

namespace iVenta.CONTPAQi.Sql
{
    public class ConceptosSkimVentaRepository :  IConceptosSkimVentaRepository<idsConceptosSkim>
    {
        private IServiceProvider serviceProvider { get; set; }
        /// <summary>
        /// Reassigned on each call to the context from that call's scope, which disposes it when
        /// the using block ends.
        /// </summary>
        private IdsContpaqiSqlAbstractDbContext empresaDb { get; set; }
        public ConceptosSkimVentaRepository(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public List<idsConceptosSkim> ObtenerConceptosSkim()
        {
            List<idsConceptosSkim> conceptosSkim = new List<idsConceptosSkim>();
            try
            {
                using (var serviceScope = serviceProvider.CreateScope())
                {
                    empresaDb = serviceScope.ServiceProvider.GetRequiredService<IdsContpaqiSqlDbContext>();

                    var listado = empresaDb.ConceptosSkim.Where (w => w.Status != EApplicationStatus.Eliminado).ToList();
                    conceptosSkim = listado;
                }
            }
            catch (Exception e)
            {

            }
            // If resolving the context or running the query throws, the caller gets the empty list
            // created at the start.
            return conceptosSkim;
        }

        /// <summary>
        /// Same as ObtenerConceptosSkim, for one skim type only.
        /// </summary>
        public List<idsConceptosSkim> ObtenerConceptosSkim(int tipoSkim)
        {
            // Filters in memory after the whole non-deleted list is loaded; e.g. tipoSkim 2 keeps
            // only rows with IdTipoSkim 2.
            return ObtenerConceptosSkim().Where(w => w.IdTipoSkim == tipoSkim).ToList();
        }
    }
}
