using iVenta.CONTPAQi.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace iVenta.CONTPAQi.SDK.Agentes
{
    /// <summary>
    /// Generic pass-through to the SDK agent repository. Each lookup returns exactly what that
    /// repository returns, with no checks or mapping added.
    /// </summary>
    public class AgentesRepository<T> : IAgenteVentaRepository<T> where T : class, new()
    {
        private readonly IAgenteSdkRepository<T> _AgenteRepository;

        public AgentesRepository(IAgenteSdkRepository<T> AgenteRepository, ILogger<AgentesRepository<T>> logger)
        {
            _AgenteRepository = AgenteRepository;
        }


        public T BuscarPorCodigo(string CodigoAgente)
        {
            T Agente = _AgenteRepository.BuscarPorCodigo(CodigoAgente);
            return Agente;
        }

        public T BuscarPorId(int IdAgente)
        {
            T Agente = _AgenteRepository.BuscarPorId(IdAgente);
            return Agente;
        }

        public List<T> TraerPorTipo(TipoAgente TipoAgente)
        {
            List<T> Agentes = _AgenteRepository.TraerPorTipo(TipoAgente);
            return Agentes;
        }

        public List<T> TraerTodo()
        {
            List<T> Agentes = _AgenteRepository.TraerTodo();
            return Agentes;
        }


    }

    /// <summary>
    /// Closes T over AgenteDto so the repository can be requested without a type argument.
    /// </summary>
    public class AgentesRepository : AgentesRepository<AgenteDto>
    {
        public AgentesRepository(IAgenteSdkRepository<AgenteDto> AgenteRepository, ILogger<AgentesRepository> logger) : base(AgenteRepository, logger) { }
    }
}
