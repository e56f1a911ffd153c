// Stand-in for the entity classes of CONTPAQi's data library (company database): only the columns the program uses.
// Members marked [NotMapped] are filled by the program's own join projections and are not stored.
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using IdeaSys.Contpaqi.Comercial.Sql.Enums;

namespace IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

public class idsVentas
{
    [Key] public int IdVenta { get; set; }
    public int CIDDOCUMENTO { get; set; }
    public int IdCaja { get; set; }
    public int IdCajaPago { get; set; }
    public int IdAlmacen { get; set; }
    public int IdCliente { get; set; }
    public int IdVendedor { get; set; }
    public decimal CantidadArticulos { get; set; }
    public decimal CantidadProductos { get; set; }
    public decimal SubTotal { get; set; }
    public decimal ImporteTotal { get; set; }
    public decimal ImporteImpuestosTraslado { get; set; }
    public decimal ImporteImpuestosRetenidos { get; set; }
    public decimal ValorTipoCambio { get; set; }
    public DateTime FechaHoraImpresion { get; set; }
    public string Estatus { get; set; }
    public string ModalidadPago { get; set; }
    public string FormaPago { get; set; }
    public string ClaveMoneda { get; set; }
    public int Concepto { get; set; }
    public bool CorteCaja { get; set; }
    [NotMapped] public string Serie { get; set; }
    [NotMapped] public double Folio { get; set; }
    [NotMapped] public int IdTurno { get; set; }
}

public class idsCajas
{
    [Key] public int IdCaja { get; set; }
    public int IdUsuario { get; set; }
    public string Nombre { get; set; }
    public double ImporteMaximoEfectivo { get; set; }
    public int IdClienteDefault { get; set; }
    public int ConceptoDefault { get; set; }
    public string Serie { get; set; }
    public double Folio { get; set; }
    public int ConceptoPagoDefault { get; set; }
    public string SeriePago { get; set; }
    public double FolioPago { get; set; }
    public int IdUsuarioAlta { get; set; }
    public DateTime FechaHoraAlta { get; set; }
    public int IdUsuarioCambio { get; set; }
    public DateTime FechaHoraCambio { get; set; }
    public int IdUsuarioBaja { get; set; }
    public DateTime FechaHoraBaja { get; set; }
    public string Encabezado { get; set; }
    public string PiePagina { get; set; }
}

public class idsTurnos
{
    [Key] public int IdTurno { get; set; }
    public int IdCaja { get; set; }
    public int IdVendedor { get; set; }
    public int IdUsuarioAperturaCaja { get; set; }
    public DateTime FechaHoraAperturaCaja { get; set; }
    public int IdUsuarioCierreCaja { get; set; }
    public DateTime? FechaHoraCierreCaja { get; set; }
    public int IdCorteCaja { get; set; }
    [NotMapped] public string NombreCaja { get; set; }
}

public class idsSkims
{
    [Key] public int IdSkim { get; set; }
    public int IdCaja { get; set; }
    public int IdTurno { get; set; }
    public int IdConceptoSkim { get; set; }
    public int IdTipoSkim { get; set; }
    public decimal Importe { get; set; }
    public decimal ValorTipoCambio { get; set; }
    public string ClaveMoneda { get; set; }
    public DateTime Fecha { get; set; }
    public int IdUsuarioAlta { get; set; }
    public DateTime FechaHoraAlta { get; set; }
    public DateTime FechaHoraCambio { get; set; }
    public bool Baja { get; set; }
    [NotMapped] public string ConceptoSkim { get; set; }
    [NotMapped] public string NombreCaja { get; set; }
}

public class idsConceptosSkim
{
    [Key] public int IdConceptoSkim { get; set; }
    public string ConceptoSkim { get; set; }
    public int IdTipoSkim { get; set; }
    public int IdUsuarioAlta { get; set; }
    public DateTime FechaHoraAlta { get; set; }
    public int IdUsuarioCambio { get; set; }
    public DateTime FechaHoraCambio { get; set; }
    public bool Baja { get; set; }
    public EApplicationStatus Status { get; set; }
    [NotMapped] public string tipoSkim { get; set; }
}

public class idsTipoSkim
{
    [Key] public int IdTipoSkim { get; set; }
    public string TipoSkim { get; set; }
    public EApplicationStatus Status { get; set; }
}

public class idsCortesDeCaja
{
    [Key] public int IdCorteCaja { get; set; }
    public int IdCaja { get; set; }
    public int IdUsuarioAlta { get; set; }
    public int IdUsuarioCambio { get; set; }
    public int IdUsuarioRealizaCorte { get; set; }
    public decimal ImporteTotalVentas { get; set; }
    public decimal ImporteTotalCancelado { get; set; }
    public decimal ImporteSaldoPendienteCredito { get; set; }
    public int CantidadVentas { get; set; }
    public int CantidadVentasCanceladas { get; set; }
    public double EfectivoEntregado { get; set; }
    public double EfectivoFinal { get; set; }
    public DateTime FechaCorte { get; set; }
    public DateTime FechaHoraAlta { get; set; }
    public DateTime FechaHoraCambio { get; set; }
    public string Observaciones { get; set; }
    [NotMapped] public string NombreCaja { get; set; }
}

public class idsDetallesCorteCaja
{
    [Key] public int IdDetalleCorteCaja { get; set; }
    public int IdCorteCaja { get; set; }
    public int IdVenta { get; set; }
    public int IdUsuarioAlta { get; set; }
    public DateTime FechaHoraAlta { get; set; }
    public int IdUsuarioCambio { get; set; }
    public DateTime FechaHoraCambio { get; set; }
}

public class idsConfiguracionGeneral
{
    [Key] public int IdConfiguracionGeneral { get; set; }
    public int IdUsuario { get; set; }
    public string Impresora { get; set; }
    public string Fuente { get; set; }
    public int TamanoFuente { get; set; }
    public string TamanoPapel { get; set; }
    public DateTime FechaHoraCambio { get; set; }
}

public class admTiposCambio
{
    [Key, DatabaseGenerated(DatabaseGeneratedOption.None)] public int CIDTIPOCAMBIO { get; set; }
    public int CIDMONEDA { get; set; }
    public DateTime CFECHA { get; set; }
    public double CIMPORTE { get; set; }
}

public class admParametros
{
    [Key] public int CIDEMPRESA { get; set; }
    public string CNOMBREEMPRESA { get; set; }
    public string CRFCEMPRESA { get; set; }
    public int CDECIMALESPRECIOVENTA { get; set; }
}

public class admPromociones
{
    [Key] public int CIDPROMOCION { get; set; }
    public string CNOMBREPROMOCION { get; set; }
    public DateTime CFECHAINICIO { get; set; }
    public DateTime CFECHAFIN { get; set; }
    public double CVOLUMENMINIMO { get; set; }
    public double CVOLUMENMAXIMO { get; set; }
    public double CPORCENTAJEDESCUENTO { get; set; }
    public int CIDVALORCLASIFCLIENTE1 { get; set; }
    public int CIDVALORCLASIFCLIENTE2 { get; set; }
    public int CIDVALORCLASIFCLIENTE3 { get; set; }
    public int CIDVALORCLASIFCLIENTE4 { get; set; }
    public int CIDVALORCLASIFCLIENTE5 { get; set; }
    public int CIDVALORCLASIFCLIENTE6 { get; set; }
    public int CIDVALORCLASIFPRODUCTO1 { get; set; }
    public int CIDVALORCLASIFPRODUCTO2 { get; set; }
    public int CIDVALORCLASIFPRODUCTO3 { get; set; }
    public int CIDVALORCLASIFPRODUCTO4 { get; set; }
    public int CIDVALORCLASIFPRODUCTO5 { get; set; }
    public int CIDVALORCLASIFPRODUCTO6 { get; set; }
}
