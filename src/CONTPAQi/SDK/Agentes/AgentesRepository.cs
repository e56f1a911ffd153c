/*
 * Exposes sales agents to the application by passing each lookup straight through to the SDK agent
 * repository for the same model type T, adding no filtering, caching or error handling of its own.
 * A non-generic subclass fixes T to AgenteDto so it can be constructed and injected without a type
 * argument.
 */
using iVenta.CONTPAQi.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using Microsoft.Extensions.Logging;
using System.Collections.Generic;

namespace iVenta.CONTPAQi.SDK.Agentes
{
    public class AgentesRepository<T> : IAgenteVentaRepository<T> where T : class, new()
    {
        /// <summary>
        /// Sole dependency; every lookup returns exactly what this SDK repository returns,
        /// unchanged.
        /// </summary>
        private readonly IAgenteSdkRepository<T> _AgenteRepository;

        public AgentesRepository(IAgenteSdkRepository<T> AgenteRepository, ILogger<AgentesRepository<T>> logger)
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

    public class AgentesRepository : AgentesRepository<AgenteDto>
    {
        public AgentesRepository(IAgenteSdkRepository<AgenteDto> AgenteRepository, ILogger<AgentesRepository> logger) : base(AgenteRepository, logger) { }
    }
}
