/*
 * Links every sale in a list to one cash-register cut by adding one detail row per sale. Each row
 * records the same user as creator and last editor.
 */
using System;
using System.Collections.Generic;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.SQL.Cajas;

public sealed class DetallesCorteCajaService<T> :
    ContpaqiComercialSqlRepositoryBase<idsDetallesCorteCaja>, IDetalleCorteCajaService<idsDetallesCorteCaja>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public DetallesCorteCajaService(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    public void AgregarDetalles(List<idsVentas> ventasDeCaja, int idCorteCaja, int idUsuario)
    {
        // An empty list adds no rows, but SaveChanges still runs and writes nothing.
        foreach (var venta in ventasDeCaja)
        {
            // DateTime.Now is read separately for the creation and change fields, so the two
            // timestamps on a row can differ slightly.
            idsDetallesCorteCaja detalle = new idsDetallesCorteCaja
            {
                IdCorteCaja = idCorteCaja,
                IdVenta = venta.IdVenta,
                IdUsuarioAlta = idUsuario,
                FechaHoraAlta = System.DateTime.Now,
                IdUsuarioCambio = idUsuario,
                FechaHoraCambio = System.DateTime.Now,
            };

            // Rows are only tracked here and are written together by the single SaveChanges after
            // the loop, so no detail is stored until every sale has been added.
            _context.IdsDetallesCortesDeCaja.Add(detalle);
        }
        _context.SaveChanges();
    }
}
