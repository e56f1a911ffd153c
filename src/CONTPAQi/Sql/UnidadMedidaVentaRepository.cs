using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

/// <summary>
/// Forwards to the SDK unit-of-measure repository. Lookups by id or name return nullable results.
/// </summary>
public class UnidadMedidaVentaRepository<T> : IUnidadMedidaVentaRepository<T>
where T : class, new()
{
	private readonly IUnidadMedidaSqlRepository<T> _UnidadMedidaRepository;

	public UnidadMedidaVentaRepository(IUnidadMedidaSqlRepository<T> UnidadMedidaRepository , ILogger<UnidadMedidaVentaRepository<T>>logger) 
	{
		_UnidadMedidaRepository = UnidadMedidaRepository;
	}

	public  T? BuscarPorId(int idUnidad)
	{
		T? producto = _UnidadMedidaRepository.BuscarPorId(idUnidad);

		return producto;
	}

	/// <summary>
	/// How names are matched, such as case or exactness, is decided by the wrapped repository.
	/// </summary>
	public  T? BuscarPorNombre(string nombreUnidad)
	{
		T? producto = _UnidadMedidaRepository.BuscarPorNombre(nombreUnidad);

		return producto;
	}

	public  List<T> TraerTodo()
	{
		var productos = _UnidadMedidaRepository.TraerTodo();

		return productos;
	}
}
