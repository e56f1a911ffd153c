/*
 * Looks up users for the sales side by forwarding each call to an injected CAC10000 repository.
 * The non-generic subclass fixes the item type to CAC10000Dto.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using iVenta.CONTPAQi.Interfaces;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

public class UsuariosRepository<T> : IUsuariosVentaRepository<T>
where T : class, new()
{
	private readonly ICAC10000Repository<T> _CAC10000Repository;

	public UsuariosRepository(ICAC10000Repository<T> CAC10000Repository , ILogger<UsuariosRepository<T>>logger) 
	{
		_CAC10000Repository = CAC10000Repository;
	}

	public  T? BuscarPorClave(string ClaveUsuario)
	{
		// Returns null when no user has that key.
		return _CAC10000Repository.BuscarPorClave(ClaveUsuario);
	}

	public  T? BuscarPorId(int IdUsuario)
	{
		return _CAC10000Repository.BuscarPorId(IdUsuario);
	}

	public  List<T> TraerPorTipoSistema(TipoSistema TipoSistema)
	{
		// The system-type filter is applied entirely by the inner repository.
		return _CAC10000Repository.TraerPorTipoSistema(TipoSistema);
	}

	public  List<T> TraerTodo()
	{
		return _CAC10000Repository.TraerTodo();
	}
}

/// <summary>
/// Adds no behaviour: it only closes the generic type over CAC10000Dto and forwards both
/// constructor arguments to the base.
/// </summary>
public class UsuariosRepository : UsuariosRepository<CAC10000Dto>
{
	public UsuariosRepository(ICAC10000Repository<CAC10000Dto> CAC10000Repository ,  ILogger<UsuariosRepository>logger) : base(CAC10000Repository , logger)
    {
    }
}
