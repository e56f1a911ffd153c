/*
 * Looks up one currency's exchange-rate row for a day, comparing CFECHA with a date at midnight.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;
using Microsoft.VisualBasic;
using System;
using System.Linq;

namespace iVenta.CONTPAQi.SQL.TiposCambio
{
    public class TiposCambioVentaRepository<T> : ContpaqiComercialSqlRepositoryBase<admTiposCambio>, ITiposCambioVentaRepository<admTiposCambio>
    {
        readonly ContpaqiComercialEmpresaDbContext _context;

        public TiposCambioVentaRepository(ContpaqiComercialEmpresaDbContext context) : base(context)
        {
            _context = context;
        }

        public admTiposCambio obtenerTipoCambioHoy(int idMoneda)
        {
            // DateTime.Now.Date is today at midnight local time, so a row matches only if its
            // CFECHA is stored at that exact time. FirstOrDefault gives null when no row matches.
            return _context.admTiposCambio.Where(tc => tc.CFECHA == DateTime.Now.Date && tc.CIDMONEDA == idMoneda).FirstOrDefault();
        }

        public admTiposCambio obtenerTipoCambioVenta(int idMoneda, DateTime fecha)
        {
            // fecha.Date drops the time, so 15:30 on a day looks for that day's midnight entry.
            return _context.admTiposCambio.Where(tc => tc.CFECHA == fecha.Date && tc.CIDMONEDA == idMoneda).FirstOrDefault();
        }
    }
}
