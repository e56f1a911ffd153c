// Stand-in for the models, value objects, structs, extensions and exceptions of CONTPAQi's SDK library:
// only the members the program uses.
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.ValueObjects;

namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models
{
    public static class CatalogosCfdi
    {
        public enum FormaPagoEnum { _01, _04 }

        public enum MetodoPagoEnum { PUE }
    }

    public class Documento
    {
        public ConceptoDocumento Concepto { get; set; }
        public ClienteProveedor Cliente { get; set; }
        public Moneda Moneda { get; set; }
        public decimal TipoCambio { get; set; }
        public DateTime Fecha { get; set; }
        public string Serie { get; set; }
        public int Folio { get; set; }
        public CatalogosCfdi.FormaPagoEnum FormaPago { get; set; }
        public CatalogosCfdi.MetodoPagoEnum MetodoPago { get; set; }
        public string Observaciones { get; set; }
        public string Referencia { get; set; }
        public List<Movimiento> Movimientos { get; set; } = new();
        public decimal Total { get; set; }
        public Dictionary<string, string> DatosExtra { get; set; } = new();
    }

    public class Movimiento
    {
        public int Id { get; set; }
        public Producto Producto { get; set; }
        public Almacen Almacen { get; set; }
        public double Unidades { get; set; }
        public decimal Precio { get; set; }
        public decimal Total { get; set; }
        public DescuentosMovimiento Descuentos { get; set; }
        public ImpuestosMovimiento Impuestos { get; set; }
        public RetencionesMovimiento Retenciones { get; set; }
        public string Observaciones { get; set; }
    }

    public class Producto
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public TipoProducto Tipo { get; set; }
        public int IdClasificacionProducto { get; set; }
        public string ClaveUnidad { get; set; }
    }

    public class ConceptoDocumento
    {
        public string Codigo { get; set; }
    }

    public class ClienteProveedor
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
        public string RazonSocial { get; set; }
        public string Rfc { get; set; }
        public TipoCliente Tipo { get; set; }
    }

    public class Moneda
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
    }

    public class Almacen
    {
        public int Id { get; set; }
        public string Codigo { get; set; }
    }

    public class Agente
    {
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public TipoAgente Tipo { get; set; }
        public Dictionary<string, string> DatosExtra { get; set; } = new();
    }
}

namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.ValueObjects
{
    public class Descuento
    {
        public decimal Tasa { get; set; }
        public decimal Importe { get; set; }
    }

    public class DescuentosMovimiento
    {
        public Descuento Descuento1 { get; set; }
        public Descuento Descuento2 { get; set; }
        public Descuento Descuento3 { get; set; }
        public Descuento Descuento4 { get; set; }
        public Descuento Descuento5 { get; set; }
    }

    public class Impuesto
    {
        public decimal Tasa { get; set; }
        public decimal Importe { get; set; }
    }

    public class ImpuestosMovimiento
    {
        public Impuesto Impuesto1 { get; set; }
        public Impuesto Impuesto2 { get; set; }
        public Impuesto Impuesto3 { get; set; }
    }

    public class Retencion
    {
        public decimal Tasa { get; set; }
        public decimal Importe { get; set; }
    }

    public class RetencionesMovimiento
    {
        public Retencion Retencion1 { get; set; }
        public Retencion Retencion2 { get; set; }
    }
}

namespace IdeaSys.Contpaqi.Comercial.Sdk.DatosAbstractos
{
    /// <summary>The key of a document: concept code, serie and folio.</summary>
    public struct tLlaveDoc
    {
        public string aCodConcepto;
        public string aSerie;
        public double aFolio;
    }

    public struct tSeriesCapas
    {
        public double aUnidades;
        public double aTipoCambio;
        public string aSeries;
        public string aPedimento;
        public string aAgencia;
        public string aFechaPedimento;
        public string aNumeroLote;
        public string aFechaFabricacion;
        public string aFechaCaducidad;
    }

    public struct tCaracteristicas
    {
        public double aUnidades;
        public string aValorCaracteristica1;
        public string aValorCaracteristica2;
        public string aValorCaracteristica3;
    }
}

namespace IdeaSys.Contpaqi.Comercial.Sdk.Extras.Extensions
{
    using System.Globalization;

    public static class FechaExtensions
    {
        /// <summary>The SDK's date text, MM/dd/yyyy.</summary>
        public static string ToSdkFecha(this DateTime fecha) => fecha.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
    }
}

namespace IdeaSys.Contpaqi.Comercial.Sdk.Excepciones
{
    /// <summary>The SDK cannot work: its installation or databases were not found.</summary>
    public class ContpaqiSdkInvalidOperationException(string message) : Exception(message);
}
