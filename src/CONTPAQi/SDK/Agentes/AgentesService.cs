/*
 * Creates and updates sales agents through the SDK agent service. Creating from an Agente model
 * first stamps two entries into its DatosExtra, today's date in SDK date format as the
 * registration date and a fixed origin text, then hands the model on. The dictionary-based create
 * and both update overloads, by id or by code, pass their data straight through.
 */
using iVenta.CONTPAQi.Interfaces;
using iVenta.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using IdeaSys.Contpaqi.Comercial.Sdk.Extras.Extensions;
using IdeaSys.Contpaqi.Comercial.Sdk.Extras.Interfaces;
using System.Collections.Generic;

namespace iVenta.CONTPAQi.SDK.Agentes
{
    public sealed class AgentesService: IAgenteVentaService<Agente>
    {
        private readonly IAgenteService _AgenteService;

        public AgentesService(IAgenteService agenteService) => _AgenteService = agenteService;

        /// <summary>
        /// Mutates the caller's Agente before creating it; the returned int is whatever the SDK
        /// service returns.
        /// </summary>
        public int Crear(Agente Agente)
        {
            Agente.DatosExtra.Add("CFECHAALTAAGENTE", DateTime.Today.ToSdkFecha());
            Agente.DatosExtra.Add("CTEXTOEXTRA1", "Agente creado desde iVenta");


            return _AgenteService.Crear(Agente);
        }

        public int Crear(Dictionary<string, string> DatosAgente)
        {
            return _AgenteService.Crear(DatosAgente);
        }

        public void Actualizar(string CodigoAgente, Dictionary<string, string> DatosAgente)
        {
            _AgenteService.Actualizar(CodigoAgente, DatosAgente);
        }

        public void Actualizar(int IdAgente, Dictionary<string, string> DatosAgente)
        {
            _AgenteService.Actualizar(IdAgente, DatosAgente);
        }
    }
}
