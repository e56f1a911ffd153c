// Stand-in for the enums of CONTPAQi's SDK library that the program uses.
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;

public enum TipoProducto { Producto = 1, Paquete = 2, Servicio = 3 }

public enum TipoCliente { Cliente = 1, ClienteProveedor = 2, Proveedor = 3 }

public enum TipoAgente { Ventas = 1, VentasCobro = 2, Cobro = 3 }

public enum TipoSistema { AdminPaq = 1, Comercial = 2 }
