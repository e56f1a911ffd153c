/*
 * Reads characteristic values for a product in a warehouse by forwarding the request to an
 * injected characteristics repository.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

public class ProductosCaracteristicasVentaRepository<T> : IProductosCaracteristicasVentaRepository<T>
where T : class, new()
{
    private IProductoCaracteristicasRepository<T> _productosCaracteristicasRepository;

    public ProductosCaracteristicasVentaRepository( IProductoCaracteristicasRepository<T> productosCaracteristicasRepository, ILogger<ProductosCaracteristicasVentaRepository<T>>logger)
    {
        _productosCaracteristicasRepository = productosCaracteristicasRepository;
    }

    public List<T> BuscarValoresCaracteristicasPorIdCaracteristica(int idProducto, int idAlmacen)
    {
        // idProducto goes in as the product and idAlmacen as the warehouse of the inner lookup,
        // whatever the method name suggests.
        return
_productosCaracteristicasRepository.BuscarValoresCaracteristicasPorIdProductoYIdAlmacen(idProducto, idAlmacen);
    }
}
