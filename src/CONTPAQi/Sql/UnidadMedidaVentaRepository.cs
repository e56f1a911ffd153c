/*
 * Looks up units of measure for the sales side by forwarding each call to an injected
 * unit-of-measure SQL repository.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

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
		return _UnidadMedidaRepository.BuscarPorId(idUnidad);
	}

	public  T? BuscarPorNombre(string nombreUnidad)
	{
		// Returns null when the inner repository has no unit with that name; the name is passed
		// through unchanged.
		return _UnidadMedidaRepository.BuscarPorNombre(nombreUnidad);
	}

	public  List<T> TraerTodo()
	{
		return _UnidadMedidaRepository.TraerTodo();
	}
}
