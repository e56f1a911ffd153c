/*
 * Stores the company database's general configuration rows through the injected DbContext, saving
 * at once on each call. Adding inserts the given object as it is. Modifying loads the stored row
 * by its key, copies only the printer, font, font size and paper size onto it, and saves, so every
 * other column keeps its stored value.
 */
using iVenta.CONTPAQi.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sdk;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Common;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.SQL.ConfiguracionGeneral
{
    public class ConfiguracionGeneralService<T> : ContpaqiComercialSqlRepositoryBase<idsVentas>, IConfiguracionGeneralService<idsConfiguracionGeneral>
    {
        private readonly ContpaqiComercialEmpresaDbContext _context;

        public ConfiguracionGeneralService(ContpaqiComercialEmpresaDbContext context) : base(context)
        {
            _context = context;
        }

        public void AgregarConfiguracionGeneral(idsConfiguracionGeneral config)
        {
            _context.idsConfiguracionGeneral.Add(config);
            _context.SaveChanges();
        }

        public void ModificarConfiguracionGeneral(idsConfiguracionGeneral config)
        {
            // The row must already exist: Find returns null for an unknown key, and the first
            // assignment then throws NullReferenceException.
            idsConfiguracionGeneral configBD = _context.idsConfiguracionGeneral.Find(config.IdConfiguracionGeneral);

            configBD.Impresora = config.Impresora;
            configBD.Fuente = config.Fuente;
            configBD.TamanoFuente = config.TamanoFuente;
            configBD.Impresora = config.Impresora;
            configBD.TamanoPapel = config.TamanoPapel;
            
            _context.SaveChanges();
        }
    }
}
