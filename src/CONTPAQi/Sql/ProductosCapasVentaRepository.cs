/*
 * Gives the sales side a product's cost layers in one warehouse by forwarding the request to an
 * injected layers repository.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

public class ProductosCapasVentaRepository<T> : IProductosCapasVentaRepository<T>
	where T : class, new()
{
	private IProductoCapasRepository<T> _productosCapasRepository;

	public ProductosCapasVentaRepository(IProductoCapasRepository<T> productosCapasRepository ,  ILogger<ProductosCapasVentaRepository<T>>logger)
    {
		_productosCapasRepository = productosCapasRepository;
	}

	public List<T> BuscarCapasPorIdProductoYIdAlmacen(int idProducto, int idAlmacen)
	{
		// The list is filtered by both the product id and the warehouse id, and comes back exactly
		// as the inner repository builds it.
		return
_productosCapasRepository.BuscarPorIdProductoYIdAlmacen(idProducto, idAlmacen);
	}
}
