using System;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using IdeaSys.Contpaqi.Comercial.Sql.Repositories.Common;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace iVenta.CONTPAQi.SQL.Cajas;

/// <summary>
///     Servicio que permite agregar, modificar y eliminar (Baja) cajas de SQL Server almacenadas
///     en la base de datos de CONTPAQi(R) Comercial Empresas  del cual se ha iniciado sesión.
/// </summary>
/// <typeparam name="T">
///     Tipo genérico que debe de representar una entidad u objeto que contenga las características
///     apropiadas para trabajar con Entity Framework Core para trabajar con SQL Server. Dentro del
///     SDK de C# para CONTPAQi(R) Comercial Empresas, cualquier tipo de dato que se encuentra disponible
///     a través de la biblioteca <see cref="IdeaSys.Contpaqi.Comercial.Sql" /> puede ser utilizado aquí.
/// </typeparam>
public sealed class CajasSqlService<T> :
    ContpaqiComercialSqlRepositoryBase<idsCajas>, ICajasVentaService<idsCajas>
{
    private readonly ContpaqiComercialEmpresaDbContext _context;

    public CajasSqlService(ContpaqiComercialEmpresaDbContext context) : base(context)
    {
        _context = context;
    }

    public void AgregarCaja(int idUsuario, string nombre, double importeMax, int idClienteDefault,
        int conceptoDefault, string serie, double folio, int conceptoPagoDefault,
        string seriePago, double folioPago, int idUsuarioAlta, string encabezado, string piePagina)
    {
        // IdUsuarioBaja = 0 is what makes the register active for ObtenerCajasUsuario. The change
        // and withdrawal timestamps are filled with the creation time anyway, so only the user id
        // fields show whether a change or withdrawal has happened.
        var nuevaCaja = new idsCajas
         {
              IdUsuario = idUsuario,
              Nombre = nombre,
              ImporteMaximoEfectivo = importeMax,
              IdClienteDefault = idClienteDefault,
              ConceptoDefault = conceptoDefault,
              Serie = serie,
              Folio = folio,
              ConceptoPagoDefault = conceptoPagoDefault,
              SeriePago = seriePago,
              FolioPago = folioPago,
              IdUsuarioAlta = idUsuarioAlta,
              FechaHoraAlta = DateTime.Now,
              IdUsuarioCambio = 0,
              FechaHoraCambio = DateTime.Now,
              IdUsuarioBaja = 0,
              FechaHoraBaja = DateTime.Now,
              Encabezado = encabezado,
              PiePagina = piePagina
         };

        _context.idsCajas.Add(nuevaCaja);
        _context.SaveChanges();
    }

    /// <summary>
    /// Withdrawal is a soft delete: the row stays and is only hidden from ObtenerCajasUsuario.
    /// idUsuarioBaja must be nonzero, or the register still reads as active.
    /// </summary>
    public void BajaCaja(int idCaja, int idUsuarioBaja)
    {
        // idCaja must exist. Find returns null for an unknown key, and the next line then throws
        // NullReferenceException.
        var cajaPorId = _context.idsCajas.Find(idCaja);

        cajaPorId.IdUsuarioBaja = idUsuarioBaja;
        cajaPorId.FechaHoraBaja = DateTime.Now;
        _context.SaveChanges();
    }

    /// <summary>
    /// Overwrites every editable field, so callers must pass the current values of fields they do
    /// not mean to change. The owner, creation data and withdrawal data are left untouched.
    /// </summary>
    public void ModificarCaja(int idCaja, string nombre, double importeMax, int idClienteDefault,
        int conceptoDefault, string serie, double folio, int conceptoPagoDefault,
        string seriePago, double folioPago, int idUsuarioCambio, string encabezado, string piePagina)
    {
        // idCaja must exist, as in BajaCaja. Find returns null otherwise, and the first assignment
        // throws.
        var cajaPorId = _context.idsCajas.Find(idCaja);

        cajaPorId.Nombre = nombre;
        cajaPorId.ImporteMaximoEfectivo = importeMax;
        cajaPorId.IdClienteDefault = idClienteDefault;
        cajaPorId.ConceptoDefault = conceptoDefault;
        cajaPorId.Serie = serie;
        cajaPorId.Folio = folio;
        cajaPorId.ConceptoPagoDefault = conceptoPagoDefault;
        cajaPorId.SeriePago = seriePago;
        cajaPorId.FolioPago = folioPago;
        cajaPorId.IdUsuarioCambio = idUsuarioCambio;
        cajaPorId.FechaHoraCambio = DateTime.Now;
        cajaPorId.Encabezado = encabezado;
        cajaPorId.PiePagina = piePagina;
        _context.SaveChanges();
    }
}
