/*
 * Reads the skim types that the page matches concepts against. Each call opens a new
 * dependency-injection scope, resolves IdsContpaqiSqlCatalogosDbContext and returns every TipoSkim
 * row whose Status is not Eliminado.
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
    public class TipoSkimVentaRepository :  ITipoSkimVentaRepository<idsTipoSkim>
    {
        private IServiceProvider serviceProvider { get; set; }
        /// <summary>
        /// Holds the context resolved in the latest call; it belongs to that call's scope and is
        /// disposed with it.
        /// </summary>
        private IdsContpaqiSqlCatalogosDbContext empresaDb { get; set; }
        public TipoSkimVentaRepository(IServiceProvider serviceProvider)
        {
            this.serviceProvider = serviceProvider;
        }

        public List<idsTipoSkim> ObtenerTiposSkim()
        {
            List<idsTipoSkim> tiposSkim = new List<idsTipoSkim>();
            try
            {
                using (var serviceScope = serviceProvider.CreateScope())
                {
                    empresaDb = serviceScope.ServiceProvider.GetRequiredService<IdsContpaqiSqlCatalogosDbContext>();

                    // ToList materializes the rows before the scope ends and disposes the context.
                    var listado = empresaDb.TipoSkim.Where (w => w.Status != EApplicationStatus.Eliminado).ToList();
                    tiposSkim = listado;
                }
            }
            catch (Exception e)
            {

            }
            // On any exception, the caller gets the empty list from the start.
            return tiposSkim;
        }
    }
}
