// Stand-in for the DTOs of CONTPAQi's SDK library: only the members the program reads.
// The stand-in stores the catalogues that have no entity of their own (clients, currencies, warehouses,
// concepts, units, companies) straight in these classes; the others are copied by name from the entities.
using System.ComponentModel.DataAnnotations;

namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;

public class ClienteProveedorDto
{
    [Key] public int CIDCLIENTEPROVEEDOR { get; set; }
    public string CCODIGOCLIENTE { get; set; }
    public string CRAZONSOCIAL { get; set; }
    public string CRFC { get; set; }
    public int CIDMONEDA { get; set; }
    public int CLISTAPRECIOCLIENTE { get; set; }
    public double CDESCUENTOMOVTO { get; set; }
    /// <summary>1 client, 2 client and supplier, 3 supplier.</summary>
    public int CTIPOCLIENTE { get; set; }
    /// <summary>1 active, 0 inactive.</summary>
    public int CESTATUS { get; set; }
    public int CIDVALORCLASIFCLIENTE1 { get; set; }
    public int CIDVALORCLASIFCLIENTE2 { get; set; }
    public int CIDVALORCLASIFCLIENTE3 { get; set; }
    public int CIDVALORCLASIFCLIENTE4 { get; set; }
    public int CIDVALORCLASIFCLIENTE5 { get; set; }
    public int CIDVALORCLASIFCLIENTE6 { get; set; }
}

public class MonedaDto
{
    [Key] public int CIDMONEDA { get; set; }
    public string CNOMBREMONEDA { get; set; }
    public string CCLAVESAT { get; set; }
}

public class AlmacenDto
{
    [Key] public int CIDALMACEN { get; set; }
    public string CCODIGOALMACEN { get; set; }
    public string CNOMBREALMACEN { get; set; }
}

public class ConceptoDocumentoDto
{
    [Key] public int CIDCONCEPTODOCUMENTO { get; set; }
    public string CCODIGOCONCEPTO { get; set; }
    public string CNOMBRECONCEPTO { get; set; }
    public int CIDDOCUMENTODE { get; set; }
    public int CIDFORMULAPORCDESCUENTO1 { get; set; }
    public int CIDFORMULAPORCDESCUENTO2 { get; set; }
    public int CIDFORMULAPORCDESCUENTO3 { get; set; }
    public int CIDFORMULAPORCDESCUENTO4 { get; set; }
    public int CIDFORMULAPORCDESCUENTO5 { get; set; }
}

public class UnidadMedidaDto
{
    [Key] public int CIDUNIDAD { get; set; }
    public string CNOMBREUNIDAD { get; set; }
    public string CABREVIATURA { get; set; }
}

public class EmpresaDto
{
    [Key] public int CIDEMPRESA { get; set; }
    public string CNOMBREEMPRESA { get; set; }
    public string CRUTADATOS { get; set; }
}

public class DocumentoDto
{
    public int CIDDOCUMENTO { get; set; }
    public int CIDCONCEPTODOCUMENTO { get; set; }
    public int CIDMONEDA { get; set; }
    public DateTime CFECHA { get; set; }
    public string CSERIEDOCUMENTO { get; set; }
    public double CFOLIO { get; set; }
    public double CTOTAL { get; set; }
    public string COBSERVACIONES { get; set; }
}

public class MovimientoDto
{
    public int CIDMOVIMIENTO { get; set; }
    public int CIDDOCUMENTO { get; set; }
    public int CIDPRODUCTO { get; set; }
    public int CIDALMACEN { get; set; }
    public double CUNIDADES { get; set; }
    public double CPRECIO { get; set; }
    public double CNETO { get; set; }
    public double CPORCENTAJEDESCUENTO1 { get; set; }
    public double CDESCUENTO1 { get; set; }
    public double CPORCENTAJEDESCUENTO2 { get; set; }
    public double CDESCUENTO2 { get; set; }
    public double CPORCENTAJEDESCUENTO3 { get; set; }
    public double CDESCUENTO3 { get; set; }
    public double CPORCENTAJEDESCUENTO4 { get; set; }
    public double CDESCUENTO4 { get; set; }
    public double CPORCENTAJEDESCUENTO5 { get; set; }
    public double CDESCUENTO5 { get; set; }
    public double CPORCENTAJEIMPUESTO1 { get; set; }
    public double CIMPUESTO1 { get; set; }
    public double CPORCENTAJEIMPUESTO2 { get; set; }
    public double CIMPUESTO2 { get; set; }
    public double CPORCENTAJEIMPUESTO3 { get; set; }
    public double CIMPUESTO3 { get; set; }
    public double CPORCENTAJERETENCION1 { get; set; }
    public double CRETENCION1 { get; set; }
    public double CPORCENTAJERETENCION2 { get; set; }
    public double CRETENCION2 { get; set; }
    public double CTOTAL { get; set; }
    public string COBSERVAMOV { get; set; }
}

public class CAC10000Dto
{
    public int IDUSUARIO { get; set; }
    public string CLAVE { get; set; }
    public string NOMBRE { get; set; }
    public int NIVEL { get; set; }
}

public class AgenteDto
{
    public int CIDAGENTE { get; set; }
    public string CCODIGOAGENTE { get; set; }
    public string CNOMBREAGENTE { get; set; }
    public int CTIPOAGENTE { get; set; }
}

public class ProductoDto
{
    public int CIDPRODUCTO { get; set; }
    public string CCODIGOPRODUCTO { get; set; }
    public string CNOMBREPRODUCTO { get; set; }
    public int CTIPOPRODUCTO { get; set; }
}

/// <summary>Alias target only.</summary>
public class UsuarioDto { }
