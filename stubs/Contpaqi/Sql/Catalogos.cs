// Stand-in for the catalogue and document entities of CONTPAQi's data library (company and general databases):
// only the columns the program reads, plus the few the stand-in itself filters on (status, type, tax rate).
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa
{
    /// <summary>
    /// In this stub the entity maps only part of the document columns, while CONTPAQi's
    /// admDocumentos table also has others, such as CIDAGENTE and CFECHAVENCIMIENTO, that are
    /// absent here.
    /// </summary>
    public class admDocumentos
    {
        [Key] public int CIDDOCUMENTO { get; set; }
        public int CIDDOCUMENTODE { get; set; }
        public int CIDCONCEPTODOCUMENTO { get; set; }
        public string CSERIEDOCUMENTO { get; set; }
        public double CFOLIO { get; set; }
        public DateTime CFECHA { get; set; }
        public int CIDCLIENTEPROVEEDOR { get; set; }
        public string CRAZONSOCIAL { get; set; }
        public string CRFC { get; set; }
        public int CIDMONEDA { get; set; }
        public double CTIPOCAMBIO { get; set; }
        public string COBSERVACIONES { get; set; }
        public string CREFERENCIA { get; set; }
        public double CNETO { get; set; }
        public double CIMPUESTO1 { get; set; }
        public double CIMPUESTO2 { get; set; }
        public double CIMPUESTO3 { get; set; }
        public double CRETENCION1 { get; set; }
        public double CRETENCION2 { get; set; }
        public double CDESCUENTOMOV { get; set; }
        public double CTOTAL { get; set; }
        public double CPENDIENTE { get; set; }
        public int CCANCELADO { get; set; }
        public int CAFECTADO { get; set; }
        public int CIMPRESO { get; set; }
        public string CTEXTOEXTRA1 { get; set; }
        public string CMETODOPAG { get; set; }
        public string CFORMAPAGO { get; set; }
    }

    public class admMovimientos
    {
        [Key] public int CIDMOVIMIENTO { get; set; }
        public int CIDDOCUMENTO { get; set; }
        public double CNUMEROMOVIMIENTO { get; set; }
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

    public class admProductos
    {
        [Key] public int CIDPRODUCTO { get; set; }
        public string CCODIGOPRODUCTO { get; set; }
        public string CNOMBREPRODUCTO { get; set; }
        public int CTIPOPRODUCTO { get; set; }
        public int CSTATUSPRODUCTO { get; set; }
        public int CCONTROLEXISTENCIA { get; set; }
        public int CIDUNIDADBASE { get; set; }
        public int CIDVALORCLASIFICACION1 { get; set; }
        public double CIMPUESTO1 { get; set; }
        public double CPRECIO1 { get; set; }
        public double CPRECIO2 { get; set; }
        public double CPRECIO3 { get; set; }
        public double CPRECIO4 { get; set; }
        public double CPRECIO5 { get; set; }
        public double CPRECIO6 { get; set; }
        public double CPRECIO7 { get; set; }
        public double CPRECIO8 { get; set; }
        public double CPRECIO9 { get; set; }
        public double CPRECIO10 { get; set; }
    }

    public class admAgentes
    {
        [Key] public int CIDAGENTE { get; set; }
        public string CCODIGOAGENTE { get; set; }
        public string CNOMBREAGENTE { get; set; }
        public int CTIPOAGENTE { get; set; }
        public DateTime CFECHAALTAAGENTE { get; set; }
        public string CTEXTOEXTRA1 { get; set; }
    }

    /// <summary>A lot, customs or serial layer of a product in a warehouse.</summary>
    public class CapasProductos
    {
        public int CIDCAPA { get; set; }
        public int CIDSERIE { get; set; }
        public int CIDPRODUCTO { get; set; }
        public int CIDALMACEN { get; set; }
        public string codigoproducto { get; set; }
        public string CNUMEROSERIE { get; set; }
        public string CNUMEROLOTE { get; set; }
        public string CPEDIMENTO { get; set; }
        public string CADUANA { get; set; }
        public int CNUMADUANA { get; set; }
        public string CCLAVESAT { get; set; }
        public DateTime CFECHACADUCIDAD { get; set; }
        public DateTime CFECHAFABRICACION { get; set; }
        public DateTime CFECHAPEDIMENTO { get; set; }
        public double CTIPOCAMBIO { get; set; }
        public double CEXISTENCIA { get; set; }
    }

    /// <summary>One combination of characteristic values of a product in a warehouse.</summary>
    public class CaracteristicasProductos
    {
        public int CIDCaracteristica { get; set; }
        public int CIDPRODUCTO { get; set; }
        public int CIDALMACEN { get; set; }
        public string codigoproducto { get; set; }
        public string CVALORCARACTERISTICA1 { get; set; }
        public string CVALORCARACTERISTICA2 { get; set; }
        public string CVALORCARACTERISTICA3 { get; set; }
        public int CIDVALORCARACTERISTICA2 { get; set; }
        public int CIDVALORCARACTERISTICA3 { get; set; }
        public double existencia { get; set; }
    }

    /// <summary>Alias target only.</summary>
    public class Branch { }
}

namespace IdeaSys.Contpaqi.Comercial.Sql.Models.AdminPAQ
{
    /// <summary>A user of the general database.</summary>
    public class CAC10000
    {
        [Key] public int IDUSUARIO { get; set; }
        public string CLAVE { get; set; }
        public string NOMBRE { get; set; }
        public string PASSWORD { get; set; }
        public int NIVEL { get; set; }
        public int TIPOSISTEMA { get; set; }
    }
}

namespace IdeaSys.Contpaqi.Comercial.Sql.Enums
{
    public enum EApplicationStatus
    {
        Activo = 1,
        Eliminado = 2,
    }
}
