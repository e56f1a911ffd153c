/*
 * Holds the injected data services and the sales screen's state for the Index page, and adds two
 * helpers. The fields keep the current sale, cash register, shift, customer, currency, totals and
 * the CSS classes that show or hide parts of the page. EliminarProudcto removes the grid's
 * selected movement from document idDocumento through the SDK service, then reloads that sale.
 * EscribirLinea prints one ticket line at a time, moving a shared y position down so that
 * successive calls stack their lines.
 */
using DevExpress.Blazor;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using Toolbelt.Blazor.HotKeys2;
using iVenta.CONTPAQi.Interfaces;
using iVenta.CONTPAQi.SDK.Documentos;
using iVenta.Models;

namespace iVenta.Pages
{
    public partial class Index : IVentaComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Blazor fills every [Inject] property from the service container after it creates the
        /// component and before its initialization methods run, so none of these properties can be
        /// used from a constructor.
        /// </summary>
        [Inject]
        private HotKeys HotKeys { get; set; }

        /// <summary>
        /// EliminarProudcto uses this service to remove a single movement from the open document.
        /// </summary>
        [Inject]
        private MovimientoService movimientosSDKService { get; set; }

        [Inject]
        private DocumentoService documentosSDKService { get; set; }

        [Inject]
        private IPromocionesVentaRepository<admPromociones> promocionesDTO { get; set; }

        [Inject]
        private IConfiguracionGeneralService<idsConfiguracionGeneral> configuracionGService { get; set; }

        [Inject]
        private IConfiguracionGeneralVentasRepository<idsConfiguracionGeneral> configuracionGDTO { get; set; }

        [Inject]
        private IParametrosVentaRepository<admParametros> parametrosDTO { get; set; }

        [Inject]
        private ITiposCambioService<admTiposCambio> tiposCambioService { get; set; }

        [Inject]
        private ITiposCambioVentaRepository<admTiposCambio> tiposCambioDTO { get; set; }

        [Inject]
        private ICajasVentaService<idsCajas> cajasService { get; set; }

        [Inject]
        private IVentasVentaRepository<idsVentas> ventasDTO { get; set; }

        [Inject]
        private IVentasService<idsVentas> ventasService { get; set; }

        [Inject]
        private ITurnosVentasRepository<idsTurnos> turnosDTO { get; set; }

        [Inject]
        private ITurnosService<idsTurnos> turnosService { get; set; }

        [Inject]
        private ISkimsVentaRepository<idsSkims> skimsDTO { get; set; }

        [Inject]
        private ISkimsVentaService<idsSkims> skimsService { get; set; }

        [Inject]
        private IConceptosSkimVentaRepository<idsConceptosSkim> conceptosSkimsDTO { get; set; }

        [Inject]
        private ICajaVentaRepository<idsCajas> cajasDTO { get; set; }

        [Inject]
        private IConceptoDocumentoVentaRepository<ConceptoDocumentoDto> conceptosDTO { get; set; }

        [Inject]
        private IAlmacenVentaRepository<AlmacenDto> almacenesDTO { get; set; }

        [Inject]
        private IDocumentoVentaRepository<DocumentoDto> documentosDTO { get; set; }

        [Inject]
        private IMovimientoVentaRepository<MovimientoDto> movimientosDTO { get; set; }

        [Inject]
        private IProductosCapasVentaRepository<CapasProductos> capasDTO { get; set; }

        [Inject]
        private IProductosCaracteristicasVentaRepository<CaracteristicasProductos> caracteristicasDTO { get; set; }

        [Inject]
        private IUnidadMedidaVentaRepository<UnidadMedidaDto> unidadesMedidaDto { get; set; }

        [Inject]
        private IMonedasVentaRepository<MonedaDto> monedasDto { get; set; }

        [Inject]
        private IClienteVentaRepository<ClienteProveedorDto> clientesDto { get; set; }

        [Inject]
        private IProductoVentaRepository<admProductos> productosVenta { get; set; }

        /// <summary>
        /// Gives the page access to JavaScript calls in the browser.
        /// </summary>
        [Inject]
        private IJSRuntime js { get; set; }

        /// <summary>
        /// The delete comes before the reload, so CargarVenta reads the document without the
        /// removed movement. The selected grid row must be a Movimiento, because its Id is taken
        /// through a cast. An exception from the delete or the reload does not leave the method;
        /// its message is shown to the user as a warning toast.
        /// </summary>
        private void EliminarProudcto()
        {
            try
            {
                // The loading panel is turned on before the SDK call starts.
                visibleLoadingPanel = true;
                // Both ids are needed: idDocumento picks the sale, and the selected row's Id picks
                // the movement inside it.
                movimientosSDKService.Eliminar(idDocumento, ((Movimiento)gridVentas.SelectedDataItem).Id);
                CargarVenta(idDocumento, false);
            }
            catch(Exception ex)
            {
                // The toast shows the exception's own message under the title "Mensaje", with a
                // value of 3000 passed in.
                Toast.ShowToast("Mensaje", ex.Message, EToastType.warning, true, 3000);
            }
        }

        /// <summary>
        /// These collections start out empty rather than null, so code that loops over them before
        /// anything is loaded finds no items instead of failing.
        /// </summary>
        List<admProductos> productos = new List<admProductos>();

        admProductos p = new admProductos();

        List<Movimiento> MovimientosVenta = new List<Movimiento>();

        List<CaracteristicasProductos> caracteristicasProducto = new List<CaracteristicasProductos>();
        List<CapasProductos> capasProductos = new List<CapasProductos>();
        
        List<ClienteProveedorDto> Clientes { get; set; } = new List<ClienteProveedorDto>();
        List<AlmacenDto> Almacenes { get; set; } = new List<AlmacenDto>();
        List<MonedaDto> monedas { get; set; } = new List<MonedaDto>();
        List<UnidadMedidaDto> unidades { get; set; } = new List<UnidadMedidaDto>();
        List<admPromociones> promos { get; set; } = new List<admPromociones>();
        List<int> series = new List<int>();

        List<idsCajas> cajasVenta { get; set; } = new List<idsCajas>();
        List<idsConceptosSkim> conceptosSkims { get; set; } = new List<idsConceptosSkim>();
        List<idsVentas> ventasAbiertas { get; set;  } = new List<idsVentas>();
        /// <summary>
        /// Keyed by int with a double amount; a second key of the same value replaces the earlier
        /// entry rather than adding another one.
        /// </summary>
        Dictionary<int, double> capasAAgregar = new Dictionary<int, double>();
        /// <summary>
        /// Same as above, but keyed by string.
        /// </summary>
        Dictionary<string, double> caracteristicasAAgregar = new Dictionary<string, double>();

        /// <summary>
        /// Fields typed string and set to "d-none" hold the Bootstrap class that hides an element.
        /// An empty string leaves the element visible, as in visibleRetiro and
        /// visibleAperturaTurno.
        /// </summary>
        string visibleVenta = "d-none";

        bool esRemision = false;

        string codigoProducto { get; set; } = "";

        string visibleUnidades = "d-none";

        bool visibleCapasSeries = false;

        bool visiblePedimentos = false;

        bool visibleLotes = false;

        bool visibleCapas = false;

        bool PanelVisibleCapas = false;

        bool PanelVisibleCaracteristicas = false;

        string visibleRetiro = "";

        string visibleApertura = "d-none";

        string visibleAperturaTurno = "";

        string visibleCapasClase = "d-none";

        string visibleCapasSeriesClase = "d-none";

        /// <summary>
        /// Holds a button class rather than a flag, so its value can be placed straight into the
        /// markup.
        /// </summary>
        string tecladoActivo = "btn-primary";

        bool caracteristica2 = false;

        bool caracteristica3 = false;

        string visibleCodigoSinTeclado = "d-none";

        string visibleCodigoTeclado = "";

        ClienteProveedorDto clienteVenta { get; set; } = new ClienteProveedorDto();

        UnidadMedidaDto unidadVenta = new UnidadMedidaDto();

        MonedaDto monedaVenta { get; set; } = new MonedaDto();

        MonedaDto monedaSkim { get; set; } = new MonedaDto();

        AlmacenDto almacenVenta { get; set; } = new AlmacenDto();

        ConceptoDocumentoDto conceptoPago { get; set; } = new ConceptoDocumentoDto();

        ConceptoDocumentoDto conceptoVenta { get; set; } = new ConceptoDocumentoDto();

        idsCajas cajaActual = new idsCajas();

        idsConceptosSkim conceptoSkimSeleccionado = new idsConceptosSkim();

        idsConfiguracionGeneral configuracionGeneral = new idsConfiguracionGeneral();

        admParametros ParametrosEmpresa { get; set; } = new admParametros();

        /// <summary>
        /// A sale starts out marked as open.
        /// </summary>
        bool ventaAbierta = true;

        double CantidadCapas = 0;

        double CantidadCaracteristicas = 0;

        string ObservacionVenta = "";

        string ReferenciaVenta = "";

        /// <summary>
        /// Discounts and totals are kept as text, starting at "0", and not as numbers.
        /// </summary>
        string DescuentoGlobal = "0";

        string DescuentoProducto = "0";

        string DescuentoCliente = "0";

        string visibleDescuento = "d-none";

        string visibleImpuestos = "d-none";

        string visibleDeposito = "";

        string ObservacionDetalleMovto = "";

        string totalVenta = "0";

        string subTotal = "0";

        string CantidadTotal = "0";
        
        string cantidadPago = "0";

        string cantidadPagoTarjeta = "0";

        string cambioVenta = "0";

        string totalCapturado = "";

        string totalDescuento = "";

        string totalImpuestos = "";

        string totalCambio = "0";
        
        string ultimoProducto = "";

        string cantidadMovimientos = "0";

        string cantidadVenta = "0.00";

        string textoLoadingPanel = "Procesando...";

        string importeCaja = "";

        string mensajeSkim = "";

        string mensaje = "";

        /// <summary>
        /// Defaults are the MXN currency key with an exchange rate of "1", so amounts convert one
        /// to one until other values are loaded.
        /// </summary>
        string claveMoneda = "MXN";

        string tipoCambio = "1";

        string tipoCambioSkim = "1";

        string contrasenaConcepto = "";

        bool aceptarUnidad = false;

        idsTurnos turnoActual = new idsTurnos();

        int concepto = 0;

        int listaSeleccionada = 1;

        int ventaActual = 0;

        int idTipoCambio = 0;

        bool btnToggle = true;

        bool visibleConcepto = false;

        string visibleCarusel = "d-none";

        /// <summary>
        /// Both dates are today's date at midnight, taken when the component is created, so the
        /// starting range covers a single day.
        /// </summary>
        DateTime fechaInicial = DateTime.Now.Date;

        DateTime fechaFinal = DateTime.Now.Date;

        int idDocumento = 0;

        Decimal tImpuesto = 0;

        decimal tRetencion = 0;

        List<ConceptoDocumentoDto> Conceptos = new List<ConceptoDocumentoDto>();

        List<ConceptoDocumentoDto> ConceptosPagos = new List<ConceptoDocumentoDto>();

        /// <summary>
        /// The company's number of decimal places starts at 4.
        /// </summary>
        int decimalesEmpresa = 4;

        /// <summary>
        /// Starts as true, so the loading panel is visible from the very first render.
        /// </summary>
        bool visibleLoadingPanel = true;

        bool _render = false;

        /// <summary>
        /// Draws one ticket line at the current position and moves down by salto. y is passed by
        /// ref so the caller sees the new y. With y at 100 and salto at 15, the next line starts at
        /// 115.
        /// </summary>
        static void EscribirLinea(string texto, bool bold, ref int x, ref int y, int salto, ref System.Drawing.Printing.PrintPageEventArgs pe, Font printFont, Font printFontBold)
        {
            // Null or empty text draws nothing but still moves down, which leaves a blank line.
            // With y at 100 and salto at 15, y becomes 115 and nothing is printed.
            if (string.IsNullOrEmpty(texto))
            {
                y += salto;
            }
            else
            {
                // Bold picks printFontBold, otherwise printFont. The text's top-left corner goes
                // at (x, y).
                if (bold) pe.Graphics.DrawString(texto, printFontBold, Brushes.Black, x, y);
                else pe.Graphics.DrawString(texto, printFont, Brushes.Black, x, y);
                // The move comes after drawing, so each line's top sits exactly salto below the
                // one before it.
                y += salto;
            }
        }
    }
}
