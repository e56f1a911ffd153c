/*
 * Runs the sale-capture screen of a point-of-sale page. On init it loads customers, currencies,
 * warehouses, concepts, cash registers, print settings and promotions from data services, and
 * takes the first of each as the sale's defaults. After the first render it registers keyboard
 * shortcuts that open modals through a JS service. On every render it checks today's exchange rate
 * and clears one-shot panel flags. A typed or scanned code goes from BuscarProducto to
 * AgregarProducto, which either adds a line at once or opens a characteristics or layers modal
 * whose Aceptar method adds the chosen quantities and reloads the sale through CargarVenta, while
 * aplicarPago saves the sale as paid, prints it and resets all capture state through LimpiarVenta.
 */
using System.Drawing.Printing;
using System.Linq;
using System.Net.Http.Headers;
using System.Runtime.InteropServices.JavaScript;
using System.Security.Cryptography;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using BootstrapBlazor.OnScreenKeyboard;
using DevExpress.Blazor;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Extras;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using iVenta.Models;
using iVenta.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Serilog;
using Serilog.Extensions.Logging;
using Toolbelt.Blazor.HotKeys2;

namespace iVenta.Pages;

public partial class Index : IVentaComponentBase , IAsyncDisposable {
    #region Grids
    /// <summary>
    /// Read by the Delete shortcut: a focused row index below zero means no line is selected, so
    /// the delete modal stays closed.
    /// </summary>
    IGrid gridVentas { get; set; }
    IGrid gridCaracteristicas { get; set; }
    /// <summary>
    /// AgregarProducto clears this grid's selection before the layers modal opens, so
    /// AceptarSeries, which walks SelectedDataItems, only sees series picked for the current
    /// product.
    /// </summary>
    IGrid gridCapas { get; set; }
    IGrid gridVentasAbiertas { get; set; }
    IGrid gridProductos { get; set; }

    #endregion
    
    /// <summary>
    /// The loading panel is switched on before the data load runs, and OnAfterRender switches it
    /// off after the first render.
    /// </summary>
    protected override void OnInitialized() {
        visibleLoadingPanel = true;
        
        #region Configuración inicial
        initDatabase();
        
        #endregion

        

        base.OnInitialized();
    }

    #region Funciones y métodos

    /// <summary>
    /// Order matters here: clienteVenta must be chosen before the currency match, the open-sales
    /// query and the promotions query, which all read its members. If Clientes is empty,
    /// clienteVenta keeps whatever value it already had.
    /// </summary>
    private void initDatabase() {
        #region También
        Clientes = clientesDto.TraerClientesPorEstatus();

        if (Clientes.Count > 0) clienteVenta = Clientes.FirstOrDefault();

        monedas = monedasDto.TraerTodo();
        
        if(monedas.Count > 0) {
            // Both the sale currency and the skim currency start as the currency whose id matches
            // the default customer's. Each is null when no currency matches.
            monedaVenta = monedas.Where(m => m.CIDMONEDA == clienteVenta.CIDMONEDA).FirstOrDefault();
            monedaSkim = monedas.Where(m => m.CIDMONEDA == clienteVenta.CIDMONEDA).FirstOrDefault();
        }

        Almacenes = almacenesDTO.TraerTodo();

        if (Almacenes.Count > 0) {
            // Drops warehouses with an id of zero or less and the one whose trimmed code is "999".
            // If nothing is left, almacenVenta becomes null.
            Almacenes = Almacenes.Where(a => a.CIDALMACEN > 0 && !a.CCODIGOALMACEN.Trim().Equals("999")).ToList();
            almacenVenta = Almacenes.FirstOrDefault();
        }
        // Concepts from document models 3, 4 and 5 are appended in that order, so the default
        // conceptoVenta is the first concept of model 3 when that model has any.
        Conceptos.AddRange(conceptosDTO.TraerPorDocumentoModeloId(3));
        Conceptos.AddRange(conceptosDTO.TraerPorDocumentoModeloId(4));
        Conceptos.AddRange(conceptosDTO.TraerPorDocumentoModeloId(5));
        // Payment concepts are kept in a separate list, loaded from model 9.
        ConceptosPagos = conceptosDTO.TraerPorDocumentoModeloId(9);
        conceptoVenta = Conceptos.FirstOrDefault();

        cajasVenta = cajasDTO.ObtenerCajasUsuario(Convert.ToInt32(Usuario.Id));

        // A user with no cash register gets one created, and the list is fetched again so that
        // cajaActual below comes from stored data. Usuario.Id must parse as an integer here, or
        // int.Parse and Convert.ToInt32 throw.
        if (cajasVenta.Count <= 0) {
            cajasService.AgregarCaja(int.Parse(Usuario.Id), "cajaIVenta" + Usuario.UserName, 1000, 1, 3, "CIVS", 0, 10, "CIVSP", 0, int.Parse(Usuario.Id),"","");
            cajasVenta = cajasDTO.ObtenerCajasUsuario(Convert.ToInt32(Usuario.Id));
        }

        configuracionGeneral = configuracionGDTO.ObtenerConfiguracionGeneral(Convert.ToInt32(Usuario.Id));
        
        // Without stored print settings for the user, a default is built (first installed printer,
        // Courier New at size 12, 80mm paper) and saved.
        if (configuracionGeneral == null) {
            string impresora = PrinterSettings.InstalledPrinters[0];
            configuracionGeneral = new idsConfiguracionGeneral() {
                Impresora = impresora,
                Fuente = "Courier New",
                IdUsuario = Convert.ToInt32(Usuario.Id),
                TamanoFuente = 12,
                TamanoPapel = "80mm",
                FechaHoraCambio = DateTime.Now,
            };
            configuracionGService.AgregarConfiguracionGeneral(configuracionGeneral);

        }

        cajaActual = cajasVenta.FirstOrDefault();
        // Open sales are scoped to the current cash register and the default customer.
        // LimpiarVenta runs the same query again after each sale.
        ventasAbiertas = ventasDTO.obtenerVentasAbiertas(cajaActual.IdCaja,clienteVenta.CIDCLIENTEPROVEEDOR);

        // The concept selector is shown only when the default concept's CIDDOCUMENTODE is 4.
        visibleConcepto = conceptoVenta.CIDDOCUMENTODE == 4;
        #endregion

        conceptosSkims = conceptosSkimsDTO.ObtenerConceptosSkim(1);

        ParametrosEmpresa = parametrosDTO.ObtenerParametrosEmpresa();

        // The company's decimal places for sale prices are kept for price display and rounding
        // elsewhere in the page.
        decimalesEmpresa = ParametrosEmpresa.CDECIMALESPRECIOVENTA;
        unidades = unidadesMedidaDto.TraerTodo();
        
        // Promotions are fetched once, for the current time and the default customer's six
        // classification values.
        promos = promocionesDTO.ObtenerPromociones(DateTime.Now, clienteVenta.CIDVALORCLASIFCLIENTE1,clienteVenta.CIDVALORCLASIFCLIENTE2, clienteVenta.CIDVALORCLASIFCLIENTE3,clienteVenta.CIDVALORCLASIFCLIENTE4,clienteVenta.CIDVALORCLASIFCLIENTE5,clienteVenta.CIDVALORCLASIFCLIENTE6);

        // The skim concept defaults to the first concept returned for argument 1, and is left
        // unset when the list is empty.
        if (conceptosSkims.Count > 0) {
            conceptoSkimSeleccionado = conceptosSkims.FirstOrDefault();
        }
    }
    

    #endregion

    protected override Task OnParametersSetAsync() {
        
        return base.OnParametersSetAsync();
    }

    protected override void OnAfterRender(bool firstRender) {
        
        #region Comandos o Atajos
        if (firstRender) {
            // Shortcuts are registered only on the first render, so each key is bound once. Every
            // binding excludes text inputs, non-text inputs and text areas, so keys pressed while
            // typing in a field do not fire them.
            _hotKeysContext = HotKeys.CreateContext()
                .Add(Code.F3, () => AbrirModal("divAplicarDescGlobalModal"),"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.F6, () => AbrirModal("divObservacionesVentaModal"),"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.F5, () => AbrirModal("divObservacionesDetalleModal"),"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.F4, () => AbrirModal("divAplicarDescProductoModal"),"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.F7, () => AbrirModal("divReferenciaVentaModal"),"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.F12, () => AbrirModal("divModalConceptos"),"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.F9, () => LimpiarVenta(),"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.F10, () => {
                    // Clearing visibleDeposito shows the deposit section. The same modal is reused
                    // below for opening a shift, which hides that section instead.
                    visibleDeposito = "";
                    AbrirModal("divModalRetiros");
                },"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.F1, () => AbrirModal("divListaPrecios"),"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.F2, () => {
                    // F2 asks for cancellation only once a document exists. idDocumento is 0 while
                    // the sale has no document.
                    if (idDocumento != 0) AbrirModal("divConfirmarCancelar");
                },"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(ModCode.Shift, Code.T,
                    () => {
                        // Shift+T opens the exchange-rate editor only when the sale currency is
                        // set and is not currency 1.
                        if (monedaVenta != null && !(monedaVenta.CIDMONEDA == 1)) AbrirModal("divActualizarTipoCambio");
                    }, "", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(Code.Delete, () => {
                    if(!(gridVentas.GetFocusedRowIndex() < 0)) AbrirModal("divEliminarProducto");
                },"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea)
                .Add(ModCode.Shift, Code.B,
                    () => {
                        // Shift+B reloads the full product list each time, so the picker reflects
                        // current data.
                        productos = productosVenta.TraerTodo();
                        AbrirModal("divModalProductos");
                    },"", Exclude.InputText | Exclude.InputNonText | Exclude.TextArea);
            // With no open shift on the current cash register, the shift-opening form is forced
            // open right after the first render.
            if(turnosDTO.obtenerTurnosAbiertos(cajaActual.IdCaja) == null) {
                visibleAperturaTurno = "d-none";
                AperturaSelected();
                AbrirModal("divModalRetiros");
            }
            
        }
        #endregion

        #region Coeficientes

        // Runs on every render: for a currency other than 1, a missing rate or one with a
        // CIDMONEDA of zero or less opens the exchange-rate modal.
        if (monedaVenta != null) {
            if (!(monedaVenta.CIDMONEDA == 1)) {
                var tc = tiposCambioDTO.obtenerTipoCambioHoy(monedaVenta.CIDMONEDA);
                if (tc == null || !(tc.CIDMONEDA > 0)) AbrirModal("divTiposDeCambio");
            }
        }
        #endregion

        #region Renders

        // Each flag is cleared before StateHasChanged, so the extra render it causes finds the
        // flag false and stops. A panel set visible in AgregarProducto therefore shows for a
        // single render cycle.
        if (visibleLoadingPanel) {
            visibleLoadingPanel = false;
            StateHasChanged();
        }

        if (PanelVisibleCapas) {
            PanelVisibleCapas = false;
            StateHasChanged();
        }

        if (PanelVisibleCaracteristicas) {
            PanelVisibleCaracteristicas = false;
            StateHasChanged();
        }
        #endregion
        base.OnAfterRender(firstRender);
    }

    #region Atajos y Modales
    /// <summary>
    /// All modals are opened by DOM id through the JS interop service, so the id must match an
    /// element in the page markup.
    /// </summary>
    private void AbrirModal(string idModal) {
        JSService.abrirModal(idModal);
    }

    #endregion

    private async Task BuscarProducto(KeyboardEventArgs ke) {
        // Any key other than Enter, NumpadEnter or Tab leaves the code untouched, so typing only
        // updates the field.
        if (ke.Code == "Enter" || ke.Code == "NumpadEnter" || ke.Code == "Tab" ) {

            // Tab repeats the last product added. A product with characteristics or layers is
            // recorded once its modal adds it, so Tab opens that modal again.
            if (ke.Code == "Tab") codigoProducto = ultimoProducto;

            visibleLoadingPanel = true;
            // The delay yields so the loading panel can render before the lookup runs
            // synchronously.
            await Task.Delay(300);
            textoLoadingPanel = "Procesando...";
            JSService.ocultarTeclado();
            // Only the text before the first "*" is used for the lookup. Split always returns at
            // least one element, so "7501*3" looks up "7501", and a code without "*" is used
            // whole.
            admProductos producto = productosVenta.BuscarPorCodigo(codigoProducto.Split("*").Count() > 0 ? codigoProducto.Split("*")[0] : codigoProducto);
            mensaje = "";
            // All unit, lot, pedimento, layer and series sections are hidden first, and
            // AgregarProducto re-enables only the ones the found product needs.
            visibleUnidades = "d-none";
            visibleLotes = false;
            visiblePedimentos = false;
            visibleCapas= false;
            visibleCapasClase = "d-none";
            visibleCapasSeries = false;
            visibleCapasSeriesClase = "d-none";
            if (producto != null) {
                await AgregarProducto(producto);
            }else {
                await Toast.ShowToast("Advertencia", "El producto no existe o no cuenta con existencias", EToastType.warning, true, 3000);
            }
        }
    }


    private async Task AgregarProducto(admProductos prod) {
        // CCONTROLEXISTENCIA is read as a flags value. Characteristics are tested first, so a
        // product flagged for characteristics and lots only gets the characteristics modal.
        var controlExistencia = (EControlExistencia)prod.CCONTROLEXISTENCIA;
        visibleLoadingPanel = true;
        await Task.Delay(300);
        if (controlExistencia.HasFlag(EControlExistencia.Caracteristicas)) {
            PanelVisibleCaracteristicas = true;
            await Task.Delay(300);
            caracteristicasProducto.Clear();
            caracteristicasProducto = caracteristicasDTO.BuscarValoresCaracteristicasPorIdCaracteristica(prod.CIDPRODUCTO,almacenVenta.CIDALMACEN); 
            // caracteristica3 is recomputed only when some row has a second value. Otherwise it
            // keeps its previous value.
            caracteristica2 = caracteristicasProducto.Where(c => c.CIDVALORCARACTERISTICA2 > 0).Any();
            if(caracteristica2) caracteristica3 = caracteristicasProducto.Where(c => c.CIDVALORCARACTERISTICA3 > 0).Any();
            caracteristicasAAgregar.Clear();
            AbrirModal("modalCaracteristicas");
            // Both modal branches return early, so ultimoProducto below is updated here only for
            // products added directly.
            return;
        }else if (controlExistencia.HasFlag(EControlExistencia.Lotes) || controlExistencia.HasFlag(EControlExistencia.Pedimentos) || controlExistencia.HasFlag(EControlExistencia.Series)) {
            PanelVisibleCapas = true;
            await Task.Delay(300);
            capasProductos.Clear();
            gridCapas.ClearSelection();
            // Layers are limited to the sale's current warehouse.
            capasProductos = capasDTO.BuscarCapasPorIdProductoYIdAlmacen(prod.CIDPRODUCTO,almacenVenta.CIDALMACEN);

            visibleCapasClase = "";

            // For series products the series grid replaces the lot/pedimento quantity list. Lot
            // and pedimento columns still follow their own flags.
            if (controlExistencia.HasFlag(EControlExistencia.Series)) {
                visibleCapasSeries = true;
                visibleCapasSeriesClase = "";
                visibleCapasClase = "d-none";
                
            }
            
            visibleCapas =  !controlExistencia.HasFlag(EControlExistencia.Series);
            visibleLotes = controlExistencia.HasFlag(EControlExistencia.Lotes);
            visiblePedimentos = controlExistencia.HasFlag(EControlExistencia.Pedimentos);
            capasAAgregar.Clear();
            AbrirModal("modalCapas");
            return;
        }else {
            // A product with no stock control is wrapped with its code and id and added as a line
            // at once.
            var p = new Producto() {
                Codigo = prod.CCODIGOPRODUCTO,
                Id = prod.CIDPRODUCTO
            };
            agregarMovimiento(prod,p);
        }
        ultimoProducto = codigoProducto.Split("*").Count() > 0 ? codigoProducto.Split("*")[0] : codigoProducto;
    }

    /// <summary>
    /// Toggles between on-screen-keyboard entry and plain entry and clears the typed code. Starting
    /// with btnToggle false, the button turns primary, the keyboard field shows, the plain field
    /// hides, and btnToggle becomes true.
    /// </summary>
    private void ActivarTeclado() {
        codigoProducto = "";
        tecladoActivo = btnToggle ? "btn-outline-secondary" : "btn-primary";
        visibleCodigoTeclado = btnToggle ? "d-none" : "";
        visibleCodigoSinTeclado = !btnToggle ? "d-none" : "";
        btnToggle = !btnToggle;
    }

    private async Task aplicarPago(KeyboardEventArgs ke) {

        // Only Enter or NumpadEnter in the payment field settles the sale.
        if (ke.Code == "Enter" || ke.Code =="NumpadEnter") {
            await aplicarPago();
        }
    }

    private async Task aplicarPago() {
        try {
            visibleLoadingPanel = true;
            textoLoadingPanel = "Procesando...";
            // The document is updated before the sale record is written. The string totals are
            // parsed with decimal.Parse, so any non-numeric value throws, and the sale is neither
            // printed nor cleared.
            actualizaDocumento();
            ultimoProducto = "";
            // A positive cantidadPago sends payment code "01", anything else sends "04". The sale
            // is stored with status "C" and "PAGADO".
            ventasService.ActualizarVenta(ventaActual,decimal.Parse(subTotal),decimal.Parse(cantidadVenta),decimal.Parse(cantidadMovimientos),decimal.Parse(totalVenta), tImpuesto, tRetencion,"C","PAGADO",(decimal.Parse(cantidadPago) > 0) ? "01":"04");
            ImpresionDirecta();
            // ventaActual is reset to -1 after printing, so LimpiarVenta and the next sale start
            // without a current sale id.
            ventaActual = -1;
            await LimpiarVenta();
        }
        catch (Exception ex) {
            Toast.ShowToast("Mensaje", ex.Message, EToastType.danger, true, 3000);
        }

    }
    
    #region Metodos
    /// <summary>
    /// Resets every capture field to its start value: currency code MXN, exchange rate 1, zero
    /// totals and no document. It then reloads the open-sales list and forces a render so the
    /// cleared screen appears.
    /// </summary>
    private async Task LimpiarVenta() {
        
        try {
            visibleLoadingPanel = true;
            await Task.Delay(300);
                MovimientosVenta.Clear();
                #region Agregado por mala limpieza
                series.Clear();
                capasAAgregar.Clear();
                caracteristicasAAgregar.Clear();
                ultimoProducto = "";
                totalVenta = "0";
                claveMoneda = "MXN";
                CantidadTotal = "0";
                visibleDescuento = "d-none";
                visibleVenta = "d-none";
                visibleUnidades = "d-none";
                tipoCambio = "1";
                
                if (monedaVenta != null) {
                    // For a currency other than 1, today's rate replaces the default of 1. With no
                    // rate, the exchange-rate modal opens and tipoCambio stays "1".
                    if (!(monedaVenta.CIDMONEDA == 1)) {
                        var tc = tiposCambioDTO.obtenerTipoCambioHoy(monedaVenta.CIDMONEDA);
                        if (tc == null || !(tc.CIDTIPOCAMBIO > 0)) AbrirModal("divTiposDeCambio");
                        else tipoCambio =  tc.CIMPORTE.ToString();
                    }
                }

                cantidadPago = "0";
                cantidadPagoTarjeta = "0";
                totalCapturado = "0";
                visibleImpuestos = "d-none";
                mensaje = "";
                ventaAbierta = true;
                // With idDocumento at 0, the next Aceptar method passes doctoGenerado as true to
                // CargarVenta.
                idDocumento = 0;
                #endregion
                ventasAbiertas = ventasDTO.obtenerVentasAbiertas(cajaActual.IdCaja,clienteVenta.CIDCLIENTEPROVEEDOR);
                StateHasChanged();
        } catch (Exception EX) {
            await Toast.ShowToast("Mensaje", EX.Message, EToastType.danger, true, 3000);
        }
    }
    
    private void AgregarCapa(int idCapa, ChangeEventArgs e) {
        if (e.Value!=null && e.Value.ToString() == string.Empty) {
            CantidadCapas = 0;
        }else CantidadCapas = Convert.ToDouble(e.Value);
        // An entry is set to the quantity when it is positive, a new one or a changed one. It is
        // removed when the quantity drops to zero or below.
        if(CantidadCapas > 0) capasAAgregar[idCapa] = CantidadCapas;
        else if (CantidadCapas <= 0 && capasAAgregar.ContainsKey(idCapa)) capasAAgregar.Remove(idCapa);
    }

    private void AgregarCaracteristicas(int idCaracteristica, ChangeEventArgs e, CaracteristicasProductos dato) {
        // The key joins the characteristic id and a description built from value 1, plus values 2
        // and 3 only when their ids are positive. For id 12 with "Rojo" and "M" and no third
        // value, the key is "12,Rojo M ". AceptarCaracteristicas splits the key on commas and
        // takes parts 0 and 1, so a description containing a comma is cut short.
        var car = dato.CVALORCARACTERISTICA1 + " " + (dato.CIDVALORCARACTERISTICA2 > 0?dato.CVALORCARACTERISTICA2:"") + " " + (dato.CIDVALORCARACTERISTICA3 > 0?dato.CVALORCARACTERISTICA3:"");
        if (e.Value!=null && e.Value.ToString() == string.Empty) {
            CantidadCaracteristicas = 0;
        }else CantidadCaracteristicas = Convert.ToDouble(e.Value);
        if(CantidadCaracteristicas > 0) caracteristicasAAgregar[idCaracteristica + "," + car] = CantidadCaracteristicas;
        else if (CantidadCaracteristicas <= 0 && caracteristicasAAgregar.ContainsKey(idCaracteristica + "," + car)) caracteristicasAAgregar.Remove(idCaracteristica + "," + car);
    }

    /// <summary>
    /// Turns each pending characteristic quantity into a sale line, then reloads the sale once.
    /// doctoGenerado is true when no document existed before these lines were added.
    /// </summary>
    private async Task AceptarCaracteristicas() {
        try {
            visibleLoadingPanel = true;
            await Task.Delay(600);
            bool doctoGenerado = false;
            if (idDocumento == 0) doctoGenerado = true;
            foreach (var caracteristicas in caracteristicasAAgregar) {
                var caracteristica =
                    caracteristicasProducto.Where(car =>
                        car.CIDCaracteristica == int.Parse(caracteristicas.Key.Split(",")[0])).FirstOrDefault();
                // Each line's product is loaded by the id stored on its characteristic row, not
                // taken from AgregarProducto's argument.
                var prod = productosVenta.BuscarPorId(caracteristica.CIDPRODUCTO);
                
                var p = new Producto() {
                    Codigo = caracteristica.codigoproducto,
                    Id = caracteristica.CIDPRODUCTO,
                };
                agregarMovimientoCaracteristicas(prod, p, caracteristicas.Key.Split(",")[1], caracteristica, caracteristicas.Value);
                
            }
            CargarVenta(idDocumento,doctoGenerado);
        } catch (Exception EX) {
            Toast.ShowToast("Mensaje", EX.Message, EToastType.danger, true, 3000);
        }
    }

    /// <summary>
    /// Adds one line per selected series row in the layers grid, then reloads the sale once. The
    /// Producto id here is the series id, while AceptarCapas uses the layer id.
    /// </summary>
    private async Task AceptarSeries() {
        visibleLoadingPanel = true;
        await Task.Delay(600);
        bool doctoGenerado = false;
        if (idDocumento == 0) doctoGenerado = true;

        foreach (CapasProductos series in gridCapas.SelectedDataItems) {
            var capa = capasProductos.Where(cap => cap.CIDSERIE == series.CIDSERIE).FirstOrDefault();
            var prod = productosVenta.BuscarPorId(capa.CIDPRODUCTO);
            
            var p = new Producto() {
                Codigo = capa.codigoproducto,
                Id = capa.CIDSERIE
            };
            // Each selected series row adds a quantity of exactly 1. The description is
            // serie//lote//pedimento, while AceptarCapas uses lote//pedimento.
            agregarMovimientoCapas(prod, p,capa.CNUMEROSERIE + "//" + capa.CNUMEROLOTE + "//" + capa.CPEDIMENTO, capa, 1);
        }
        CargarVenta(idDocumento,doctoGenerado);
    }

    /// <summary>
    /// Adds one line per pending layer, with the quantity typed into AgregarCapa. Layers whose
    /// quantity was cleared were already removed from capasAAgregar.
    /// </summary>
    private async Task AceptarCapas() {
        try {
            visibleLoadingPanel = true;
            await Task.Delay(600);
            bool doctoGenerado = false;
            if (idDocumento == 0) doctoGenerado = true;
            foreach (var capas in capasAAgregar) {
                var capa = capasProductos.Where(cap => cap.CIDCAPA == capas.Key).FirstOrDefault();
                var prod = productosVenta.BuscarPorId(capa.CIDPRODUCTO);
                var p = new Producto() {
                    Codigo = capa.codigoproducto,
                    Id = capa.CIDCAPA
                };
                agregarMovimientoCapas(prod, p,capa.CNUMEROLOTE + "//" + capa.CPEDIMENTO, capa, capas.Value);
            }
            CargarVenta(idDocumento,doctoGenerado);
        } catch (Exception EX) {
            Toast.ShowToast("Mensaje", EX.Message, EToastType.danger, true, 3000);
        }
    }

    /// <summary>
    /// The idDocumento parameter shadows the field, so the field keeps its value and only
    /// CargarVenta receives the argument. doctoGenerado is false because the document already
    /// exists.
    /// </summary>
    private async Task CargarVentaAbierta(int idDocumento, int idVenta, int concepto) {
        visibleLoadingPanel = true;
        await Task.Delay(500);
        ventaActual = idVenta;
        this.concepto = concepto;
        CargarVenta(idDocumento, false);
    }


    #endregion
}
