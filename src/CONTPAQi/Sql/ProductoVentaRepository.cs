/*
 * Passes every product lookup for the sales side straight to an injected product SQL repository
 * and returns its results unchanged. The generic class serves any product type with a
 * parameterless constructor. The non-generic subclass fixes that type to ProductoDto, so it can be
 * requested without a type argument.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

public class ProductoVentaRepository<T> : IProductoVentaRepository<T>
where T : class, new()
{
	private readonly IProductoSqlRepository<T> _productoRepository;

	public ProductoVentaRepository(IProductoSqlRepository<T> productoRepository , ILogger<ProductoVentaRepository<T>>logger) 
	{
		_productoRepository = productoRepository;
	}

	public T? BuscarPorCodigo(string CodigoProducto)
	{
		// Returns null when the inner repository finds no product with that code; the code is not
		// checked or altered here.
		return _productoRepository.BuscarPorCodigo(CodigoProducto);
	}

	public T? BuscarPorId(int IdProducto)
	{
		return _productoRepository.BuscarPorId(IdProducto);
	}

	public List<T> TraerPorTipo(TipoProducto TipoProducto)
	{
		return _productoRepository.TraerPorTipo(TipoProducto);
	}

	public List<T> TraerTodo()
	{
		return _productoRepository.TraerTodo();
	}

	public List<T> TraerPorEstatus()
	{
		return _productoRepository.TraerPorEstatus();
	}

	/// <summary>
	/// How partial matches on the code are found is decided entirely by the inner repository.
	/// </summary>
	public List<T> BuscarPorCoincidencia(string Codigo)
	{
		return _productoRepository.BuscarPorCoincidencia(Codigo);
	}
}


/// <summary>
/// Adds no behaviour: it only closes the generic type over ProductoDto and forwards both
/// constructor arguments to the base.
/// </summary>
public class ProductoVentaRepository : ProductoVentaRepository<ProductoDto>
{
	public ProductoVentaRepository(IProductoSqlRepository<ProductoDto> productoRepository ,  ILogger<ProductoVentaRepository>logger) : base(productoRepository , logger)
    {
    }
}
