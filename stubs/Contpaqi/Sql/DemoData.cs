// Demo data of the CONTPAQi database stand-in: a general database with two users and two companies, and a small
// company (currencies, clients, warehouses, concepts, units, products, layers, characteristics, promotions).
// Not the program's data: the program's own rows (tables ids*) come from the file set in "Contpaqi:DatosEmpresa".
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.AdminPAQ;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace IdeaSys.Contpaqi.Comercial.Sql;

public static class DemoData
{
    public const string BaseGeneral = "CompacWAdmin";

    public static CAC10000[] Usuarios() =>
    [
        new() { IDUSUARIO = 1, CLAVE = "SUPERVISOR", NOMBRE = "Supervisor", PASSWORD = "", NIVEL = 1, TIPOSISTEMA = 2 },
        new() { IDUSUARIO = 2, CLAVE = "CAJERO", NOMBRE = "Cajero de mostrador", PASSWORD = "1234", NIVEL = 2, TIPOSISTEMA = 2 },
    ];

    public static EmpresaDto[] Empresas() =>
    [
        new() { CIDEMPRESA = 1, CNOMBREEMPRESA = "Abarrotes Demo", CRUTADATOS = "C:/Compac/Empresas/adABARROTES_DEMO" },
        new() { CIDEMPRESA = 2, CNOMBREEMPRESA = "Ferreteria Demo", CRUTADATOS = "C:/Compac/Empresas/adFERRETERIA_DEMO" },
    ];

    public static void LlenarEmpresa(ContpaqiComercialEmpresaDbContext context, string empresa)
    {
        var nombre = Empresas().FirstOrDefault(e => e.CRUTADATOS.EndsWith("/" + empresa))?.CNOMBREEMPRESA ?? empresa;
        var hoy = DateTime.Today;
        context.admParametros.Add(new() { CIDEMPRESA = 1, CNOMBREEMPRESA = nombre, CRFCEMPRESA = "EKU9003173C9", CDECIMALESPRECIOVENTA = 2 });
        context.admMonedas.AddRange(
            new MonedaDto { CIDMONEDA = 1, CNOMBREMONEDA = "Peso Mexicano", CCLAVESAT = "MXN" },
            new MonedaDto { CIDMONEDA = 2, CNOMBREMONEDA = "Dolar Americano", CCLAVESAT = "USD" });
        context.admTiposCambio.Add(new() { CIDTIPOCAMBIO = 1, CIDMONEDA = 2, CFECHA = hoy.AddDays(-1), CIMPORTE = 17.5 });
        context.admClientes.AddRange(
            new ClienteProveedorDto { CIDCLIENTEPROVEEDOR = 1, CCODIGOCLIENTE = "PUBLICO", CRAZONSOCIAL = "Publico en general", CRFC = "XAXX010101000", CIDMONEDA = 1, CLISTAPRECIOCLIENTE = 1, CTIPOCLIENTE = 1, CESTATUS = 1 },
            new ClienteProveedorDto { CIDCLIENTEPROVEEDOR = 2, CCODIGOCLIENTE = "C002", CRAZONSOCIAL = "Juan Perez Lopez", CRFC = "PELJ800101AB1", CIDMONEDA = 1, CLISTAPRECIOCLIENTE = 2, CDESCUENTOMOVTO = 5, CTIPOCLIENTE = 2, CESTATUS = 1, CIDVALORCLASIFCLIENTE1 = 1 },
            new ClienteProveedorDto { CIDCLIENTEPROVEEDOR = 3, CCODIGOCLIENTE = "C003", CRAZONSOCIAL = "Importadora del Norte", CRFC = "INO900101XY2", CIDMONEDA = 2, CLISTAPRECIOCLIENTE = 1, CTIPOCLIENTE = 1, CESTATUS = 1 },
            new ClienteProveedorDto { CIDCLIENTEPROVEEDOR = 4, CCODIGOCLIENTE = "C004", CRAZONSOCIAL = "Cliente dado de baja", CRFC = "CBA010101AAA", CIDMONEDA = 1, CLISTAPRECIOCLIENTE = 1, CTIPOCLIENTE = 1, CESTATUS = 0 },
            new ClienteProveedorDto { CIDCLIENTEPROVEEDOR = 5, CCODIGOCLIENTE = "P001", CRAZONSOCIAL = "Distribuidora Proveedora", CRFC = "DPR950101BB3", CIDMONEDA = 1, CLISTAPRECIOCLIENTE = 1, CTIPOCLIENTE = 3, CESTATUS = 1 });
        context.admAlmacenes.AddRange(
            new AlmacenDto { CIDALMACEN = 1, CCODIGOALMACEN = "1", CNOMBREALMACEN = "Almacen general" },
            new AlmacenDto { CIDALMACEN = 2, CCODIGOALMACEN = "999", CNOMBREALMACEN = "Almacen de consignacion" });
        context.admConceptos.AddRange(
            new ConceptoDocumentoDto { CIDCONCEPTODOCUMENTO = 1, CCODIGOCONCEPTO = "REM", CNOMBRECONCEPTO = "Remision", CIDDOCUMENTODE = 3 },
            new ConceptoDocumentoDto { CIDCONCEPTODOCUMENTO = 2, CCODIGOCONCEPTO = "FAC", CNOMBRECONCEPTO = "Factura", CIDDOCUMENTODE = 4, CIDFORMULAPORCDESCUENTO1 = 121 },
            new ConceptoDocumentoDto { CIDCONCEPTODOCUMENTO = 3, CCODIGOCONCEPTO = "NV", CNOMBRECONCEPTO = "Nota de venta", CIDDOCUMENTODE = 5 },
            new ConceptoDocumentoDto { CIDCONCEPTODOCUMENTO = 10, CCODIGOCONCEPTO = "PAGO", CNOMBRECONCEPTO = "Pago de cliente", CIDDOCUMENTODE = 9 });
        context.admUnidadesMedidaPeso.AddRange(
            new UnidadMedidaDto { CIDUNIDAD = 1, CNOMBREUNIDAD = "Pieza", CABREVIATURA = "PZA" },
            new UnidadMedidaDto { CIDUNIDAD = 2, CNOMBREUNIDAD = "Kilogramo", CABREVIATURA = "KG" });
        context.admProductos.AddRange(
            Producto(1, "P001", "Refresco de cola 600 ml", 1, 1, 18, 1),
            Producto(2, "P002", "Arroz 1 kg", 1, 2, 32, 0),
            Producto(3, "P003", "Pilas AA (por lote)", 16, 1, 45, 0),
            Producto(4, "P004", "Telefono celular (por serie)", 4, 1, 2500, 0),
            Producto(5, "P005", "Playera (talla y color)", 2, 1, 150, 0));
        context.admCapasProducto.AddRange(
            Capa(1, 0, 3, "P003", "", "LOTE-A1", hoy.AddYears(2)),
            Capa(2, 0, 3, "P003", "", "LOTE-B2", hoy.AddYears(1)),
            Capa(3, 1, 4, "P004", "SERIE-0001", "", hoy.AddYears(5)),
            Capa(3, 2, 4, "P004", "SERIE-0002", "", hoy.AddYears(5)));
        context.admCaracteristicasValores.AddRange(
            new CaracteristicasProductos { CIDCaracteristica = 1, CIDPRODUCTO = 5, CIDALMACEN = 1, codigoproducto = "P005", CVALORCARACTERISTICA1 = "Chica", CVALORCARACTERISTICA2 = "Azul", CIDVALORCARACTERISTICA2 = 1, existencia = 10 },
            new CaracteristicasProductos { CIDCaracteristica = 2, CIDPRODUCTO = 5, CIDALMACEN = 1, codigoproducto = "P005", CVALORCARACTERISTICA1 = "Mediana", CVALORCARACTERISTICA2 = "Rojo", CIDVALORCARACTERISTICA2 = 2, existencia = 8 });
        context.admPromociones.Add(new()
        {
            CIDPROMOCION = 1, CNOMBREPROMOCION = "Refrescos 10 %", CFECHAINICIO = new DateTime(hoy.Year, 1, 1), CFECHAFIN = new DateTime(hoy.Year, 12, 31),
            CVOLUMENMINIMO = 3, CVOLUMENMAXIMO = 1000, CPORCENTAJEDESCUENTO = 10, CIDVALORCLASIFPRODUCTO1 = 1,
        });
        context.admAgentes.Add(new() { CIDAGENTE = 1, CCODIGOAGENTE = "AG01", CNOMBREAGENTE = "Agente de mostrador", CTIPOAGENTE = 1 });
        context.SaveChanges();
    }

    private static admProductos Producto(int id, string codigo, string nombre, int controlExistencia, int unidad, double precio, int clasificacion) => new()
    {
        CIDPRODUCTO = id, CCODIGOPRODUCTO = codigo, CNOMBREPRODUCTO = nombre, CTIPOPRODUCTO = 1, CSTATUSPRODUCTO = 1,
        CCONTROLEXISTENCIA = controlExistencia, CIDUNIDADBASE = unidad, CIDVALORCLASIFICACION1 = clasificacion, CIMPUESTO1 = 16,
        CPRECIO1 = precio, CPRECIO2 = Math.Round(precio * 0.95, 2), CPRECIO3 = Math.Round(precio * 0.9, 2),
    };

    private static CapasProductos Capa(int capa, int serie, int producto, string codigo, string numeroSerie, string lote, DateTime caducidad) => new()
    {
        CIDCAPA = capa, CIDSERIE = serie, CIDPRODUCTO = producto, CIDALMACEN = 1, codigoproducto = codigo, CNUMEROSERIE = numeroSerie,
        CNUMEROLOTE = lote, CPEDIMENTO = "", CADUANA = "", CCLAVESAT = "", CFECHACADUCIDAD = caducidad, CFECHAFABRICACION = caducidad.AddYears(-3),
        CFECHAPEDIMENTO = caducidad.AddYears(-3), CTIPOCAMBIO = 1, CEXISTENCIA = serie == 0 ? 20 : 1,
    };
}
