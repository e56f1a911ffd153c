/*
 * Exposes agent lookups for the sales layer by forwarding each call unchanged to an injected SDK
 * agent SQL repository. Results, misses and exceptions are therefore whatever that repository
 * produces. The generic class accepts any DTO with a parameterless constructor.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;
public class AgentesRepository<T> : iVenta.CONTPAQi.Interfaces.IAgenteVentaRepository<T> where T : class, new()
{
    private IAgenteSqlRepository<T> _AgenteRepository;
    public AgentesRepository(IAgenteSqlRepository<T> AgenteRepository, ILogger<AgentesRepository<T>> logger)
    {
        _AgenteRepository = AgenteRepository;
    }

    public T BuscarPorCodigo(string CodigoAgente)
    {
        return _AgenteRepository.BuscarPorCodigo(CodigoAgente);
    }

    public T BuscarPorId(int IdAgente)
    {
        return _AgenteRepository.BuscarPorId(IdAgente);
    }

    public List<T> TraerPorTipo(TipoAgente TipoAgente)
    {
        return _AgenteRepository.TraerPorTipo(TipoAgente);
    }

    public List<T> TraerTodo()
    {
        return _AgenteRepository.TraerTodo();
    }
}

/// <summary>
/// Closes the generic class over AgenteDto, so callers and the container can use it without a type
/// argument.
/// </summary>
public class AgentesRepository : iVenta.CONTPAQi.SQL.AgentesRepository<AgenteDto>
{
    public AgentesRepository(IAgenteSqlRepository<AgenteDto> AgenteRepository, ILogger<AgentesRepository> logger) : base(AgenteRepository, logger)
    {
    }
}
