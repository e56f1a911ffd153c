/*
 * Wraps the SDK movement service to add, update and delete document movements and to attach
 * inventory detail to a movement. Layer and serial data are copied from a CapasProductos row into
 * the SDK's tSeriesCapas, and characteristic values into tCaracteristicas. Both detail methods
 * need the id returned when the movement was created, so CrearMovimiento has to run before them.
 */
using iVenta.CONTPAQi.Interfaces;
using iVenta.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using IdeaSys.Contpaqi.Comercial.Sdk.DatosAbstractos;
using IdeaSys.Contpaqi.Comercial.Sdk.Extras.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using Microsoft.IdentityModel.Tokens;

namespace iVenta.CONTPAQi.SDK.Documentos
{
    public sealed class MovimientoService
    {
        private readonly IMovimientoService _MovimientoService;

        public MovimientoService(IMovimientoService movimientoService) => _MovimientoService = movimientoService;

        public int CrearMovimiento(int idDocumento, Movimiento movimiento)
        {
            return _MovimientoService.Crear(idDocumento, movimiento);
        }

        public void CrearMovimientoCapas(int idMovimiento, CapasProductos seriesCapas, double cantidad)
        {
            tSeriesCapas seriesCapasSDK = new()
            {
                aAgencia = seriesCapas.CADUANA,
                aFechaCaducidad = seriesCapas.CFECHACADUCIDAD.ToString("MM/dd/yyyy"),
                aFechaFabricacion = seriesCapas.CFECHAFABRICACION.ToString("MM/dd/yyyy"),
                aFechaPedimento = seriesCapas.CFECHAPEDIMENTO.ToString("MM/dd/yyyy"),
                aNumeroLote = seriesCapas.CNUMEROLOTE,
                aPedimento = seriesCapas.CPEDIMENTO,
                aSeries = seriesCapas.CNUMEROSERIE,
                aTipoCambio = (double)seriesCapas.CTIPOCAMBIO,
                aUnidades = seriesCapas.CNUMEROSERIE.IsNullOrEmpty() ? cantidad : 1
            };
            _MovimientoService.CrearSeriesCapas(idMovimiento, seriesCapasSDK);
        }

        public void CrearMovimientoCaracteristicas(int idMovimiento, int idMovimientoCaracteristica, CaracteristicasProductos caracteristicasProductos, double cantidad)
        {
            tCaracteristicas caracteristicasSDK = new()
            {
                aUnidades = cantidad,
                aValorCaracteristica1 = caracteristicasProductos.CVALORCARACTERISTICA1,
                aValorCaracteristica2 = caracteristicasProductos.CIDVALORCARACTERISTICA2 > 0 ? caracteristicasProductos.CVALORCARACTERISTICA2 : "",
                aValorCaracteristica3 = caracteristicasProductos.CIDVALORCARACTERISTICA3 > 0 ? caracteristicasProductos.CVALORCARACTERISTICA3 : "",
            };
            _MovimientoService.CrearCaracteristicas(idMovimiento, idMovimientoCaracteristica, caracteristicasSDK);
        }

        public void Actualizar(int idMovimiento, Dictionary<string, string> datosMovimiento)
        {
            _MovimientoService.Actualizar(idMovimiento, datosMovimiento);
        }

        public void Eliminar(int idDocumento, int idMovimiento)
        {
            _MovimientoService.Eliminar(idDocumento, idMovimiento);
        }
    }
}
