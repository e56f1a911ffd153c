using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

/// <summary>
/// Forwards to the SDK product repository. Nothing is filtered or cached here, so results match the
/// underlying calls.
/// </summary>
public class ProductoVentaRepository<T> : IProductoVentaRepository<T>
where T : class, new()
{
	private readonly IProductoSqlRepository<T> _productoRepository;

	public ProductoVentaRepository(IProductoSqlRepository<T> productoRepository , ILogger<ProductoVentaRepository<T>>logger) 
	{
		_productoRepository = productoRepository;
	}

	/// <summary>
	/// The result is nullable, so callers must handle a code with no product.
	/// </summary>
	public T? BuscarPorCodigo(string CodigoProducto)
	{
		T? producto = _productoRepository.BuscarPorCodigo(CodigoProducto);

		return producto;
	}

	public T? BuscarPorId(int IdProducto)
	{
		T? producto = _productoRepository.BuscarPorId(IdProducto);

		return producto;
	}

	public List<T> TraerPorTipo(TipoProducto TipoProducto)
	{
		var productos = _productoRepository.TraerPorTipo(TipoProducto);

		return productos;
	}

	public List<T> TraerTodo()
	{
		var productos = _productoRepository.TraerTodo();

		return productos;
	}

	public List<T> TraerPorEstatus()
	{
		var productos = _productoRepository.TraerPorEstatus();

		return productos;
	}

	public List<T> BuscarPorCoincidencia(string Codigo)
	{
		return _productoRepository.BuscarPorCoincidencia(Codigo);
	}
}


/// <summary>
/// Non-generic form fixed to ProductoDto, so it can be registered and injected without naming a
/// type argument.
/// </summary>
public class ProductoVentaRepository : ProductoVentaRepository<ProductoDto>
{
	public ProductoVentaRepository(IProductoSqlRepository<ProductoDto> productoRepository ,  ILogger<ProductoVentaRepository>logger) : base(productoRepository , logger)
    {
    }
}
