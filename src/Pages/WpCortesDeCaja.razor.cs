/*
 * Blazor page at /CorteCaja that lists, generates and reprints cash-register cut-offs and prints
 * each cut as a ticket through System.Drawing.Printing. BuildRenderTree builds the whole page by
 * hand: the date and box filters, the cuts grid, a navigation sidebar, a generate/reprint modal
 * and a modal listing one cut's sales. The button handlers only replace the data fields that those
 * parts read. Generating a cut reads the box's pending sales and the open shift's skims, stores
 * the totals, links the sales, closes the shift and prints. Reprinting loads a stored cut's sales
 * and prints it again. The fields ventasCorteCaja and skims are shared, so whichever handler ran
 * last decides what PrintPage draws, and the sales must be loaded before ImpresionDirecta is
 * called.
 */
using DevExpress.Blazor;
using iVenta.CONTPAQi.Interfaces;
using iVenta.Models;
using IdeaSys.Contpaqi.Comercial.Sdk;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq.Expressions;
using Convert = System.Convert;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;

namespace iVenta.Pages
{
    /// <summary>
    /// Usuario, Toast and JSService are used below but not declared in this class, so they are
    /// members inherited from IVentaComponentBase.
    /// </summary>
    [Route("/CorteCaja")]
    public class CortesDeCaja : IVentaComponentBase
    {
        [Inject] private IJSRuntime js { get; set; }
        [Inject] private iVenta.CONTPAQi.Interfaces.IProductoVentaRepository<admProductos> productosDTO { get; set; }
        [Inject] private IConfiguracionGeneralVentasRepository<idsConfiguracionGeneral> configuracionGDTO { get; set; }
        public iVenta.Models.Main Main { get; set; } = new iVenta.Models.Main();
        /// <summary>
        /// The default range runs from this moment yesterday to now. Both dates are bound to the
        /// date editors, but they only take effect when OnInitialized or Consultar queries the
        /// cuts.
        /// </summary>
        DateTime fechaDel = DateTime.Now.AddDays(-1), fechaAl = DateTime.Now;
        [Inject] private IParametrosVentaRepository<admParametros> parametrosDTO { get; set; }
        [Inject] private IDetallesCorteCajaVentaRepository<idsVentas> detallesCorteCajaDTO { get; set; }
        [Inject] private iVenta.CONTPAQi.Interfaces.IDetalleCorteCajaService<idsDetallesCorteCaja> detalleCorteCajaService { get; set; }
        [Inject] private iVenta.CONTPAQi.Interfaces.IUsuariosVentaRepository<CAC10000Dto> userAccountServiceDto { get; set; }
        /// <summary>
        /// Holds the boxes assigned to the logged-in user, or to the user passed to
        /// UsuarioSelectedIndexChanged. The filter combo and the generate modal's combo both use it
        /// as their data.
        /// </summary>
        List<idsCajas> CajasUsuario { get; set; } = new List<idsCajas>();
        /// <summary>
        /// Holds the box that filters the cuts grid. It is bound to the main combo and is set to
        /// the first of CajasUsuario on start. Changing it does not reload the grid until Consultar
        /// runs.
        /// </summary>
        idsCajas cajaActual = new idsCajas();
        /// <summary>
        /// Holds the box whose cut is generated. It is separate from cajaActual, is set by the
        /// modal combo's ValueChanged and CajasCorteSelectedIndexChanged, and GenerarCorte reads
        /// its IdCaja.
        /// </summary>
        idsCajas cajaCorteVenta = new idsCajas();
        [Inject] private iVenta.CONTPAQi.Interfaces.IVentasService<idsVentas> ventasService { get; set; }
        [Inject] private IVentasVentaRepository<idsVentas> ventasDTO { get; set; }
        [Inject] private ICajaVentaRepository<idsCajas> cajasDTO { get; set; }
        [Inject] private ITurnosService<idsTurnos> turnosService { get; set; }
        [Inject] private ITurnosVentasRepository<idsTurnos> turnosDTO { get; set; }
        [Inject] private IMovimientoVentaRepository<MovimientoDto> movimientosDTO { get; set; }
        [Inject] private IMonedasVentaRepository<MonedaDto> monedasDTO { get; set; }
        /// <summary>
        /// All user accounts, loaded once in OnInitialized. They feed the disabled cashier combo
        /// and the vendor-name lookup on the printed ticket.
        /// </summary>
        List<CAC10000Dto> users { get; set; } = new List<CAC10000Dto>();
        /// <summary>
        /// Holds the owner of the box chosen in the modal. It is found in users by the box's
        /// IdUsuario and is null when no user matches.
        /// </summary>
        CAC10000Dto usuarioCaja { get; set; } = new CAC10000Dto();
        /// <summary>
        /// Holds the skims of one shift. GenerarCorte overwrites it with the open shift's skims,
        /// and PrintPage overwrites it with the printed cut's shift. IdTipoSkim 1 is subtracted and
        /// IdTipoSkim 2 is added wherever cash is totalled.
        /// </summary>
        List<idsSkims> skims { get; set; } = new List<idsSkims>();
        [Inject] private iVenta.CONTPAQi.Interfaces.ICorteCajaVentaService<idsCortesDeCaja> cortesCajaService { get; set; }
        [Inject] private ICorteCajaVentaRepository<idsCortesDeCaja> cortesCajaDTO { get; set; }
        [Inject] private ISkimsVentaRepository<idsSkims> skimsDTO { get; set; }
        /// <summary>
        /// Rows of the cuts grid, replaced as a whole by OnInitialized and Consultar.
        /// </summary>
        List<idsCortesDeCaja> cortesDeCajas { get; set; } = new List<idsCortesDeCaja>();
        idsCortesDeCaja corteDeCajaSeleccionado { get; set; } = new idsCortesDeCaja();
        /// <summary>
        /// Shared sales list. GenerarCorte fills it with the box's pending sales,
        /// AbrirDetallesCorteCaja with a stored cut's details, and ConfirmarReimprimir with a
        /// stored cut's sales. PrintPage and the sales modal read whatever it last held.
        /// </summary>
        List<idsVentas> ventasCorteCaja { get; set; } = new List<idsVentas>();
        List<idsDetallesCorteCaja> detallesCorteCajas { get; set; } = new List<idsDetallesCorteCaja>();
        /// <summary>
        /// Holds the printer name, paper size, font and font size used by ImpresionDirecta and
        /// PrintPage. It is loaded for the logged-in user in OnInitialized.
        /// </summary>
        idsConfiguracionGeneral configuracionGeneral = new idsConfiguracionGeneral();
        /// <summary>
        /// Set by the component reference capture when the grid renders. Reimprimir and
        /// ConfirmarReimprimir read its focused row.
        /// </summary>
        IGrid gridCortesCaja;
        IGrid gridVentasCorteCaja;
        /// <summary>
        /// Kept as text from the input and turned into a number only in GenerarCorte with
        /// double.Parse, which uses the current culture. Empty or non-numeric text throws there,
        /// and the error ends up in the toast.
        /// </summary>
        string efectivoEntregado = "";
        string observaciones = "";
        /// <summary>
        /// Shown in the lblMensajeError label. Each handler that can set it clears it first, so
        /// only the latest validation message is shown.
        /// </summary>
        string mensaje = "";
        /// <summary>
        /// When true, the generate modal hides its input fields and shows Reimprimir in place of
        /// Generar. CargarGenerarCorte and ImpresionDirecta set it back to false.
        /// </summary>
        bool reimpresion = false;
        /// <summary>
        /// Bound to the modal checkbox and read by PrintPage while it draws. When true, each paid
        /// sale's product lines are added. Nothing in this class resets it after printing.
        /// </summary>
        bool incluirDetalleVenta = false;
        /// <summary>
        /// Drives the blocking loading panel. Code sets it to true before slow work, and
        /// OnAfterRenderAsync sets it back to false.
        /// </summary>
        bool visibleLoadingPanel = false;
        /// <summary>
        /// Builds the markup directly instead of from a .razor template. The integer passed with
        /// each frame is its sequence number, which Blazor's diff uses to match frames between
        /// renders. The numbers must stay fixed for each position in the code, including inside the
        /// reimpresion branches, or elements get recreated and lose their state.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The panel targets #app and blocks and shades the whole app while visibleLoadingPanel
            // is true. VisibleChanged writes any change made by the component back to the field.
            builder.OpenComponent<DxLoadingPanel>(0);
            builder.AddComponentParameter(1, "CssClass", "w-100");
            builder.AddComponentParameter(2, "PositionTarget", "#app");
            builder.AddComponentParameter(3, "IsContentBlocked", true);
            builder.AddComponentParameter(4, "ApplyBackgroundShading", true);
            builder.AddComponentParameter(5, "Text", "Procesando...");
            builder.AddComponentParameter(6, "Visible", visibleLoadingPanel);
            builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, v => visibleLoadingPanel = v));
            builder.CloseComponent();
            builder.AddMarkupContent(8, "\r\n");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "container");
            builder.AddMarkupContent(11, "<h1 class=\"page-header\">Cortes de caja</h1>\r\n\r\n    ");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "row align-items-center");
            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "col-lg-2");
            builder.AddMarkupContent(16, "<span>Del:</span>\r\n            ");
            // Two-way binding for the start date. DateExpression lets the editor find the bound
            // field, and DateChanged stores the new value without running a query.
            builder.OpenComponent<DxDateEdit<DateTime>>(17);
            builder.AddComponentParameter(18, "Date", fechaDel);
            builder.AddComponentParameter(19, "DateChanged", EventCallback.Factory.Create<DateTime>(this, v => fechaDel = v));
            builder.AddComponentParameter(20, "DateExpression", (Expression<Func<DateTime>>)(() => fechaDel));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(21, "\r\n        ");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-lg-2");
            builder.AddMarkupContent(24, "<span>Al:</span>\r\n            ");
            builder.OpenComponent<DxDateEdit<DateTime>>(25);
            builder.AddComponentParameter(26, "Date", fechaAl);
            builder.AddComponentParameter(27, "DateChanged", EventCallback.Factory.Create<DateTime>(this, v => fechaAl = v));
            builder.AddComponentParameter(28, "DateExpression", (Expression<Func<DateTime>>)(() => fechaAl));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(29, "\r\n        ");
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "col-lg-4");
            builder.AddMarkupContent(32, "<span>Caja:</span>\r\n            ");
            // The filter box combo shows each idsCajas by its Nombre and binds the whole object to
            // cajaActual. Consultar reads its IdCaja, and CargarGenerarCorte only checks it for
            // null.
            builder.OpenComponent<DxComboBox<idsCajas, idsCajas>>(33);
            builder.AddComponentParameter(34, "Id", "cmbCajas");
            builder.AddComponentParameter(35, "Data", CajasUsuario);
            builder.AddComponentParameter(36, "TextFieldName", "Nombre");
            builder.AddComponentParameter(37, "ListRenderMode", ListRenderMode.Virtual);
            builder.AddComponentParameter(38, "CssClass", "form-control form-control-sm");
            builder.AddComponentParameter(39, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
            builder.AddComponentParameter(40, "DropDownCssClass", "my-dropdown");
            builder.AddComponentParameter(41, "Value", cajaActual);
            builder.AddComponentParameter(42, "ValueChanged", EventCallback.Factory.Create<idsCajas>(this, v => cajaActual = v));
            builder.AddComponentParameter(43, "ValueExpression", (Expression<Func<idsCajas>>)(() => cajaActual));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(44, "\r\n\r\n    ");
            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "row mt-3 text-wrap text-break");
            builder.AddAttribute(47, "style", "line-height: 40px;");
            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "col-12");
            builder.OpenElement(50, "button");
            builder.AddAttribute(51, "class", "btn btn-primary");
            // Consultar reloads the grid, CargarGenerarCorte opens the modal in generate mode, and
            // Reimprimir opens it in reprint mode for the focused row.
            builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Consultar));
            builder.AddContent(53, "Consultar");
            builder.CloseElement();
            builder.AddMarkupContent(54, "\r\n            ");
            builder.OpenElement(55, "button");
            builder.AddAttribute(56, "class", "btn btn-primary");
            builder.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CargarGenerarCorte));
            builder.AddContent(58, "Generar corte");
            builder.CloseElement();
            builder.AddMarkupContent(59, "\r\n            ");
            builder.OpenElement(60, "button");
            builder.AddAttribute(61, "class", "btn btn-primary");
            builder.AddAttribute(62, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Reimprimir));
            builder.AddContent(63, "Reimprimir");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(64, "\r\n\r\n    ");
            builder.OpenElement(65, "div");
            builder.AddAttribute(66, "class", "Mensaje");
            builder.OpenElement(67, "label");
            builder.AddAttribute(68, "class", "lblMensajeError");
            // Shows the validation text set by the handlers, such as "Seleccione una caja" or
            // "Seleccione un registro".
            builder.AddContent(69, mensaje);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(70, "\r\n    ");
            // Cuts grid. FocusedRowEnabled is required because Reimprimir decides whether a row is
            // chosen by the focused row index, not by selection.
            builder.OpenComponent<DxGrid>(71);
            builder.AddComponentParameter(72, "Data", cortesDeCajas);
            builder.AddComponentParameter(73, "AllowSelectRowByClick", true);
            builder.AddComponentParameter(74, "VirtualScrollingEnabled", true);
            builder.AddComponentParameter(75, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
            builder.AddComponentParameter(76, "PageSize", 15);
            builder.AddComponentParameter(77, "CssClass", "grid-size");
            builder.AddComponentParameter(78, "FocusedRowEnabled", true);
            builder.AddAttribute(79, "Columns", (RenderFragment)(columnas =>
            {
                columnas.OpenComponent<DxGridDataColumn>(80);
                columnas.AddComponentParameter(81, "FieldName", "NombreCaja");
                columnas.AddComponentParameter(82, "Caption", "Caja");
                columnas.CloseComponent();
                columnas.AddMarkupContent(83, "\r\n            ");
                columnas.OpenComponent<DxGridDataColumn>(84);
                columnas.AddComponentParameter(85, "FieldName", "FechaCorte");
                columnas.AddComponentParameter(86, "Caption", "Fecha de corte");
                columnas.CloseComponent();
                columnas.AddMarkupContent(87, "\r\n            ");
                columnas.OpenComponent<DxGridDataColumn>(88);
                columnas.AddComponentParameter(89, "Caption", "Ventas");
                columnas.AddComponentParameter(90, "Width", "130px");
                columnas.AddComponentParameter(91, "AllowSort", false);
                columnas.AddComponentParameter(92, "FieldName", "IdCorteCaja");
                // The column is bound to IdCorteCaja, so context.Value is the cut id. The search
                // button converts it to int and opens that cut's sales in the second modal.
                columnas.AddAttribute(93, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => celda =>
                {
                    celda.OpenElement(94, "div");
                    celda.AddAttribute(95, "class", "col-6");
                    celda.OpenElement(96, "button");
                    celda.AddAttribute(97, "value", "0.00");
                    celda.AddAttribute(98, "class", "form-control");
                    celda.AddAttribute(99, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AbrirDetallesCorteCaja(Convert.ToInt32(context.Value))));
                    celda.AddAttribute(100, "width", "100px");
                    celda.AddMarkupContent(101, "<i class=\"bi bi-search\"></i>");
                    celda.CloseElement();
                    celda.CloseElement();
                }));
                columnas.CloseComponent();
                columnas.AddMarkupContent(102, "\r\n            ");
                columnas.OpenComponent<DxGridDataColumn>(103);
                columnas.AddComponentParameter(104, "FieldName", "ImporteTotalVentas");
                columnas.AddComponentParameter(105, "Caption", "Importe total de las ventas moneda base");
                columnas.CloseComponent();
                columnas.AddMarkupContent(106, "\r\n            ");
                columnas.OpenComponent<DxGridDataColumn>(107);
                columnas.AddComponentParameter(108, "FieldName", "CantidadVentas");
                columnas.AddComponentParameter(109, "Caption", "Cantidad de ventas");
                columnas.CloseComponent();
                columnas.AddMarkupContent(110, "\r\n            ");
                columnas.OpenComponent<DxGridDataColumn>(111);
                columnas.AddComponentParameter(112, "FieldName", "CantidadVentasCanceladas");
                columnas.AddComponentParameter(113, "Caption", "Cantidad de ventas canceladas");
                columnas.CloseComponent();
                columnas.AddMarkupContent(114, "\r\n            ");
                columnas.OpenComponent<DxGridDataColumn>(115);
                columnas.AddComponentParameter(116, "FieldName", "ImporteTotalCancelado");
                columnas.AddComponentParameter(117, "Caption", "Importe total de las ventas canceladas");
                columnas.CloseComponent();
                columnas.AddMarkupContent(118, "\r\n            ");
                columnas.OpenComponent<DxGridDataColumn>(119);
                columnas.AddComponentParameter(120, "FieldName", "EfectivoEntregado");
                columnas.AddComponentParameter(121, "Caption", "Efectivo entregado");
                columnas.CloseComponent();
                columnas.AddMarkupContent(122, "\r\n            ");
                columnas.OpenComponent<DxGridDataColumn>(123);
                columnas.AddComponentParameter(124, "FieldName", "Observaciones");
                columnas.AddComponentParameter(125, "Caption", "Observaciones");
                columnas.CloseComponent();
            }));
            // Captures the DxGrid instance into gridCortesCaja on each render. Before the first
            // render the field is still null.
            builder.AddComponentReferenceCapture(126, r => gridCortesCaja = (DxGrid)r);
            builder.CloseComponent();
            builder.AddMarkupContent(127, "\r\n    ");
            // Offcanvas sidebar with links to the other pages. The "Cortes de cajas" entry is
            // static markup marked active instead of a NavLink, because it is the current page.
            builder.OpenElement(128, "div");
            builder.AddAttribute(129, "class", "offcanvas offcanvas-start");
            builder.AddAttribute(130, "tabindex", "-1");
            builder.AddAttribute(131, "id", "bdSidebar");
            builder.AddAttribute(132, "aria-labelledby", "bdSidebarOffcanvasLabel");
            builder.AddMarkupContent(133, "<div class=\"offcanvas-header border-bottom\"><h5 class=\"offcanvas-title\" id=\"bdSidebarOffcanvasLabel\">Browse docs</h5>\r\n            <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"offcanvas\" aria-label=\"Close\" data-bs-target=\"#bdSidebar\"></button></div>\r\n\r\n        ");
            builder.OpenElement(134, "nav");
            builder.AddAttribute(135, "class", "bd-links w-100");
            builder.AddAttribute(136, "id", "bd-docs-nav");
            builder.AddAttribute(137, "aria-label", "Docs navigation");
            builder.OpenElement(138, "ul");
            builder.AddAttribute(139, "class", "border-0 list-unstyled m-0 transform-none accordion accordion-flush");
            builder.AddAttribute(140, "id", "accordionExample");
            builder.AddMarkupContent(141, "<li class=\"accordion-button menu has-items\" type=\"button\" data-bs-toggle=\"collapse\" data-bs-target=\"#collapseOne\" aria-expanded=\"true\" aria-controls=\"collapseOne\"><i class=\"bi-book-half me-2\" style=\"color: var(--bs-indigo);\" aria-hidden=\"true\"></i>\r\n                    IVenta\r\n                </li>\r\n                ");
            builder.OpenElement(142, "li");
            builder.AddAttribute(143, "id", "collapseOne");
            builder.AddAttribute(144, "class", "accordion-collapse collapse show");
            builder.AddAttribute(145, "data-bs-parent", "#accordionExample");
            builder.OpenElement(146, "div");
            builder.AddAttribute(147, "class", "accordion-body ps-2");
            builder.OpenElement(148, "ul");
            builder.AddAttribute(149, "class", "border-0 list-unstyled m-0 transform-none sub-menu");
            builder.OpenComponent<NavLink>(150);
            builder.AddComponentParameter(151, "href", "/");
            builder.AddAttribute(152, "ChildContent", (RenderFragment)(enlace =>
            {
                enlace.AddMarkupContent(153, "<span class=\"bd-links-link d-inline-block w-100\" data-bs-dismiss=\"offcanvas\">Inicio</span>");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(154, "\r\n                            ");
            builder.OpenComponent<NavLink>(155);
            builder.AddComponentParameter(156, "href", "/cajas");
            builder.AddAttribute(157, "ChildContent", (RenderFragment)(enlace =>
            {
                enlace.AddMarkupContent(158, "<span class=\"bd-links-link d-inline-block w-100\" data-bs-dismiss=\"offcanvas\">Configurar cajas</span>");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(159, "\r\n                            ");
            builder.AddMarkupContent(160, "<li class=\"active\"><span class=\"bd-links-link d-inline-block w-100 active\" data-bs-dismiss=\"offcanvas\">Cortes de cajas</span></li>\r\n                            ");
            builder.OpenComponent<NavLink>(161);
            builder.AddComponentParameter(162, "href", "/conceptosSkim");
            builder.AddAttribute(163, "ChildContent", (RenderFragment)(enlace =>
            {
                enlace.AddMarkupContent(164, "<span class=\"bd-links-link d-inline-block w-100\" data-bs-dismiss=\"offcanvas\">Configurar conceptos skim</span>");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(165, "\r\n                            ");
            builder.OpenComponent<NavLink>(166);
            builder.AddComponentParameter(167, "href", "/RptTurnos");
            builder.AddAttribute(168, "ChildContent", (RenderFragment)(enlace =>
            {
                enlace.AddMarkupContent(169, "<span class=\"bd-links-link d-inline-block w-100\" data-bs-dismiss=\"offcanvas\">Reporte de turnos</span>");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(170, "\r\n                            ");
            builder.OpenComponent<NavLink>(171);
            builder.AddComponentParameter(172, "href", "/RptSkims");
            builder.AddAttribute(173, "ChildContent", (RenderFragment)(enlace =>
            {
                enlace.AddMarkupContent(174, "<span class=\"bd-links-link d-inline-block w-100\">Reporte de skims</span>");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(175, "\r\n                            <li class=\"border-top mx-4 my-1\"></li>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(176, "\r\n\r\n");
            // The generate/reprint modal. It starts hidden and is opened by AbrirModal through
            // JSService with this element id.
            builder.OpenElement(177, "div");
            builder.AddAttribute(178, "id", "divModalGenerarTicket");
            builder.AddAttribute(179, "class", "modal fade");
            builder.AddAttribute(180, "tabindex", "-1");
            builder.AddAttribute(181, "role", "dialog");
            builder.OpenElement(182, "div");
            builder.AddAttribute(183, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(184, "role", "document");
            builder.OpenElement(185, "div");
            builder.AddAttribute(186, "class", "modal-content");
            builder.AddMarkupContent(187, "<div class=\"modal-header\"><h5 class=\"modal-title\"><label>Generar corte de caja</label></h5>\r\n                <button type=\"button\" class=\"btn-close\" aria-label=\"Close\" data-bs-dismiss=\"modal\"></button></div>\r\n            ");
            builder.OpenElement(188, "div");
            builder.AddAttribute(189, "class", "modal-body");
            builder.OpenElement(190, "div");
            builder.AddAttribute(191, "class", "container");
            builder.OpenElement(192, "div");
            builder.AddAttribute(193, "class", "row align-items-center");
            // In reprint mode the box, cashier, cash and remarks inputs are left out. A reprint
            // uses the values stored with the cut, and only the detail checkbox remains.
            if (!reimpresion)
            {
                builder.AddMarkupContent(194, "<div class=\"col-4 pb-2\"><label>Caja:</label></div>\r\n                            ");
                builder.OpenElement(195, "div");
                builder.AddAttribute(196, "class", "col-8 pb-2");
                builder.OpenComponent<DxComboBox<idsCajas, idsCajas>>(197);
                builder.AddComponentParameter(198, "Data", CajasUsuario);
                builder.AddComponentParameter(199, "TextFieldName", "Nombre");
                builder.AddComponentParameter(200, "ListRenderMode", ListRenderMode.Virtual);
                builder.AddComponentParameter(201, "CssClass", "form-control form-control-sm");
                builder.AddComponentParameter(202, "DropDownWidthMode", DropDownWidthMode.EditorWidth);
                builder.AddComponentParameter(203, "DropDownCssClass", "my-dropdown");
                // SelectedItemChanged also fills usuarioCaja from the chosen box, and ValueChanged
                // stores the box itself. Both end with cajaCorteVenta set to the chosen box.
                builder.AddComponentParameter(204, "SelectedItemChanged", EventCallback.Factory.Create<idsCajas>(this, c => CajasCorteSelectedIndexChanged(c)));
                builder.AddComponentParameter(205, "Value", cajaCorteVenta);
                builder.AddComponentParameter(206, "ValueChanged", EventCallback.Factory.Create<idsCajas>(this, v => cajaCorteVenta = v));
                builder.AddComponentParameter(207, "ValueExpression", (Expression<Func<idsCajas>>)(() => cajaCorteVenta));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(208, "\r\n                            ");
                builder.AddMarkupContent(209, "<div class=\"col-4\"><label>Cajero/Vendedor:</label></div>\r\n                            ");
                builder.OpenElement(210, "div");
                builder.AddAttribute(211, "class", "col-8");
                // The combo is disabled, so it only displays the box owner found by
                // CajasCorteSelectedIndexChanged. It never chooses the user for the cut, which is
                // always the logged-in user.
                builder.OpenComponent<DxComboBox<CAC10000Dto, CAC10000Dto>>(212);
                builder.AddComponentParameter(213, "Data", users);
                builder.AddComponentParameter(214, "Enabled", false);
                builder.AddComponentParameter(215, "TextFieldName", "NOMBRE");
                builder.AddComponentParameter(216, "ListRenderMode", ListRenderMode.Virtual);
                builder.AddComponentParameter(217, "CssClass", "form-control form-control-sm");
                builder.AddComponentParameter(218, "DropDownWidthMode", DropDownWidthMode.EditorWidth);
                builder.AddComponentParameter(219, "DropDownCssClass", "my-dropdown obligatorio");
                builder.AddComponentParameter(220, "Value", usuarioCaja);
                builder.AddComponentParameter(221, "ValueChanged", EventCallback.Factory.Create<CAC10000Dto>(this, v => usuarioCaja = v));
                builder.AddComponentParameter(222, "ValueExpression", (Expression<Func<CAC10000Dto>>)(() => usuarioCaja));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(223, "\r\n                            ");
                // Raw markup inside a d-none container. Blazor emits it as plain HTML without
                // binding it to anything, and it stays hidden.
                builder.AddMarkupContent(224, "<div id=\"dvFechaCorte\" class=\"col-12 d-none\"><div class=\"row align-items-center\"><div class=\"col-4\"><asp:Label ID=\"lblModalGenerarTicketFechaCorte\" runat=\"server\" Text=\"Fecha Corte:\"></asp:Label></div>\r\n                                    <div class=\"col-8\"><dx:ASPxDateEdit ID=\"deModalGenerarTicketFechaCorte\" CssClass=\"form-control form-control-sm\" runat=\"server\"></dx:ASPxDateEdit></div></div></div>");
                builder.AddMarkupContent(225, "<div class=\"col-4\"><label>Efectivo entregado:</label></div>\r\n                            ");
                builder.OpenElement(226, "div");
                builder.AddAttribute(227, "class", "col-8");
                builder.OpenElement(228, "input");
                builder.AddAttribute(229, "type", "text");
                builder.AddAttribute(230, "class", "form-control form-control-sm obligatorio");
                // Binds on onchange, so efectivoEntregado updates when the field loses focus or
                // Enter is pressed, not on every keystroke.
                builder.AddAttribute(231, "value", BindConverter.FormatValue(efectivoEntregado));
                builder.AddAttribute(232, "onchange", EventCallback.Factory.CreateBinder(this, v => efectivoEntregado = v, efectivoEntregado));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(233, "\r\n                            ");
                builder.AddMarkupContent(234, "<div class=\"col-4\"><label>Observaciones:</label></div>\r\n                            ");
                builder.OpenElement(235, "div");
                builder.AddAttribute(236, "class", "col-8");
                builder.OpenElement(237, "input");
                builder.AddAttribute(238, "type", "text");
                builder.AddAttribute(239, "class", "form-control obligatorio");
                builder.AddAttribute(240, "value", BindConverter.FormatValue(observaciones));
                builder.AddAttribute(241, "onchange", EventCallback.Factory.CreateBinder(this, v => observaciones = v, observaciones));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.OpenElement(242, "div");
            builder.AddAttribute(243, "class", "col-12 p-3");
            builder.OpenElement(244, "div");
            builder.AddAttribute(245, "class", "custom-control custom-checkbox custom-control-lg");
            builder.OpenElement(246, "input");
            builder.AddAttribute(247, "type", "checkbox");
            // The checkbox is rendered in both modes, so a reprint can add or leave out the sales
            // detail independently of the original print.
            builder.AddAttribute(248, "value", BindConverter.FormatValue(incluirDetalleVenta));
            builder.AddAttribute(249, "onchange", EventCallback.Factory.CreateBinder(this, v => incluirDetalleVenta = v, incluirDetalleVenta));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(250, "\r\n                                ");
            builder.AddMarkupContent(251, "<label for=\"cphb_chkModalGenerarTicketIncluirDetalle\" class=\"custom-control-label pl-4\">Incluir Detalle de Ventas</label>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(252, "\r\n                        ");
            builder.AddMarkupContent(253, "<div class=\"col-12 p-3 d-none\"><div class=\"custom-control custom-checkbox custom-control-lg\"><asp:CheckBox ID=\"chkModalGenerarTicketIncluirDetallePagosVC\" Text runat=\"server\"></asp:CheckBox>\r\n                                <label for=\"cphb_chkModalGenerarTicketIncluirDetallePagosVC\" class=\"custom-control-label pl-4\">Incluir Detalle de Pagos de Ventas a Crédito</label></div></div>");
            builder.CloseElement();
            builder.AddMarkupContent(254, "\r\n                    ");
            builder.AddMarkupContent(255, "<div class=\"text-center\"><label></label></div>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(256, "\r\n            ");
            builder.OpenElement(257, "div");
            builder.AddAttribute(258, "class", "modal-footer");
            // Both footer buttons carry data-bs-dismiss, so Bootstrap closes the modal when the
            // handler starts, before printing finishes.
            if (!reimpresion)
            {
                builder.OpenElement(259, "button");
                builder.AddAttribute(260, "class", "btn btn-primary");
                builder.AddAttribute(261, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, GenerarCorte));
                builder.AddAttribute(262, "data-bs-dismiss", "modal");
                builder.AddContent(263, "Generar");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(264, "button");
                builder.AddAttribute(265, "class", "btn btn-primary");
                builder.AddAttribute(266, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ConfirmarReimprimir));
                builder.AddAttribute(267, "data-bs-dismiss", "modal");
                builder.AddContent(268, "Reimprimir");
                builder.CloseElement();
            }
            builder.AddMarkupContent(269, "<button class=\"btn btn-secondary\" data-bs-dismiss=\"modal\">Cancelar</button>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(270, "\r\n\r\n");
            // The sales modal shows ventasCorteCaja as loaded by AbrirDetallesCorteCaja.
            builder.OpenElement(271, "div");
            builder.AddAttribute(272, "id", "divModalVentasCorteCaja");
            builder.AddAttribute(273, "class", "modal fade");
            builder.AddAttribute(274, "role", "dialog");
            builder.AddAttribute(275, "tabindex", "-1");
            builder.OpenElement(276, "div");
            builder.AddAttribute(277, "class", "modal-dialog modal-dialog-centered modal-lg");
            builder.AddAttribute(278, "role", "document");
            builder.OpenElement(279, "div");
            builder.AddAttribute(280, "class", "modal-content");
            builder.AddMarkupContent(281, "<div class=\"modal-header\"><h5 class=\"modal-title\"><label class=\"text-body\">Ventas corte de caja</label></h5>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(282, "div");
            builder.AddAttribute(283, "class", "modal-body");
            builder.OpenElement(284, "div");
            builder.AddAttribute(285, "class", "container");
            builder.OpenElement(286, "div");
            builder.AddAttribute(287, "class", "row");
            builder.OpenComponent<DxGrid>(288);
            builder.AddComponentParameter(289, "Data", ventasCorteCaja);
            builder.AddComponentParameter(290, "TextWrapEnabled", false);
            builder.AddComponentParameter(291, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
            builder.AddComponentParameter(292, "AllowSelectRowByClick", true);
            builder.AddComponentParameter(293, "PageSize", 15);
            builder.AddComponentParameter(294, "CssClass", "mr-0");
            builder.AddComponentParameter(295, "HighlightRowOnHover", "true");
            builder.AddAttribute(296, "Columns", (RenderFragment)(columnas =>
            {
                columnas.OpenComponent<DxGridDataColumn>(297);
                columnas.AddComponentParameter(298, "FieldName", "Serie");
                columnas.AddComponentParameter(299, "Caption", "Serie");
                columnas.AddComponentParameter(300, "AllowSort", false);
                columnas.CloseComponent();
                columnas.AddMarkupContent(301, "\r\n\r\n                                ");
                columnas.OpenComponent<DxGridDataColumn>(302);
                columnas.AddComponentParameter(303, "FieldName", "Folio");
                columnas.AddComponentParameter(304, "Caption", "Folio");
                columnas.AddComponentParameter(305, "AllowSort", false);
                columnas.CloseComponent();
                columnas.AddMarkupContent(306, "\r\n\r\n                                ");
                columnas.OpenComponent<DxGridDataColumn>(307);
                columnas.AddComponentParameter(308, "FieldName", "FechaHoraImpresion");
                columnas.AddComponentParameter(309, "Caption", "Fecha");
                columnas.AddComponentParameter(310, "AllowSort", false);
                columnas.CloseComponent();
                columnas.AddMarkupContent(311, "\r\n                                ");
                columnas.OpenComponent<DxGridDataColumn>(312);
                columnas.AddComponentParameter(313, "FieldName", "Estatus");
                columnas.AddComponentParameter(314, "Caption", "Estatus");
                columnas.AddComponentParameter(315, "AllowSort", false);
                columnas.CloseComponent();
                columnas.AddMarkupContent(316, "\r\n\r\n                                ");
                columnas.OpenComponent<DxGridDataColumn>(317);
                columnas.AddComponentParameter(318, "FieldName", "ImporteTotal");
                columnas.AddComponentParameter(319, "Caption", "Importe");
                columnas.AddComponentParameter(320, "AllowSort", false);
                columnas.CloseComponent();
                columnas.AddMarkupContent(321, "\r\n                                ");
                columnas.OpenComponent<DxGridDataColumn>(322);
                columnas.AddComponentParameter(323, "FieldName", "ClaveMoneda");
                columnas.AddComponentParameter(324, "Caption", "Moneda");
                columnas.AddComponentParameter(325, "AllowSort", false);
                columnas.CloseComponent();
                columnas.AddMarkupContent(326, "\r\n                                ");
                columnas.OpenComponent<DxGridDataColumn>(327);
                columnas.AddComponentParameter(328, "FieldName", "ValorTipoCambio");
                columnas.AddComponentParameter(329, "Caption", "Tipo cambio");
                columnas.AddComponentParameter(330, "AllowSort", false);
                columnas.CloseComponent();
                columnas.AddMarkupContent(331, "\r\n                                ");
                columnas.OpenComponent<DxGridDataColumn>(332);
                columnas.AddComponentParameter(333, "Caption", "Importe total moneda base");
                // The base-currency column multiplies without rounding, while the stored totals
                // round each sale first. For example, 10.5 × 17.123 shows here as 179.7915 but
                // adds 179.79 to the totals when decimals is 2.
                columnas.AddAttribute(334, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => celda =>
                {
                    celda.OpenElement(335, "div");
                    celda.AddAttribute(336, "class", "row");
                    celda.OpenElement(337, "label");
                    celda.AddAttribute(338, "class", "text-body");
                    celda.AddContent(339, ((idsVentas)context.DataItem).ImporteTotal * ((idsVentas)context.DataItem).ValorTipoCambio);
                    celda.CloseElement();
                    celda.CloseElement();
                }));
                columnas.CloseComponent();
            }));
            builder.AddComponentReferenceCapture(340, r => gridVentasCorteCaja = (DxGrid)r);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(341, "\r\n            ");
            builder.AddMarkupContent(342, "<div class=\"modal-footer\"><div class=\"row\"><div class=\"col-4\"><button class=\"btn btn-secondary\" data-bs-dismiss=\"modal\">Cerrar</button></div></div></div>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(343, "\r\n");
            // Caps the cuts grid (grid-size class) at 300px tall, so its virtual scrolling works
            // inside that box.
            builder.AddMarkupContent(344, "<style>\r\n    .grid-size {\r\n    max-height: 300px;\r\n    }\r\n</style>");
        }
        /// <summary>
        /// Order matters here. users must be loaded before any printing, the boxes before
        /// cajaActual is chosen, and cajaActual before the first cuts query. Usuario.Id is parsed
        /// with Int32.Parse, so a non-numeric id throws here.
        /// </summary>
        protected override void OnInitialized()
        {
            users = userAccountServiceDto.TraerTodo();
            visibleLoadingPanel = true;
            CajasUsuario = cajasDTO.ObtenerCajasUsuario(Int32.Parse(Usuario.Id));
            if (CajasUsuario.Count > 0)
                cajaActual = CajasUsuario.FirstOrDefault();
            // If the user has no boxes, cajaActual is still the initial new idsCajas(), so this
            // query runs with that empty instance's IdCaja.
            cortesDeCajas = cortesCajaDTO.ObtenerCorteCajas(fechaDel, fechaAl, cajaActual.IdCaja);
            // Loaded once per page instance. A change to the printer or paper settings shows up
            // only after the page is loaded again.
            configuracionGeneral = configuracionGDTO.ObtenerConfiguracionGeneral(Int32.Parse(Usuario.Id));
            base.OnInitialized();
        }
        /// <summary>
        /// Whenever a render finishes with the panel visible, the flag is cleared and one more
        /// render is requested. The panel therefore stays up only from the render that shows it to
        /// the next one.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            if (visibleLoadingPanel)
            {
                visibleLoadingPanel = false;
                StateHasChanged();
            }
            return base.OnAfterRenderAsync(firstRender);
        }
        /// <summary>
        /// Replaces the grid data with the cuts of cajaActual between fechaDel and fechaAl. Blazor
        /// re-renders after the click handler returns.
        /// </summary>
        void Consultar()
        {
            mensaje = "";
            cortesDeCajas = cortesCajaDTO.ObtenerCorteCajas(fechaDel, fechaAl, cajaActual.IdCaja);
        }
        /// <summary>
        /// Resets reimpresion so the modal shows the generate inputs and the Generar button. The
        /// guard checks only cajaActual, although the cut is generated for cajaCorteVenta, which is
        /// picked inside the modal.
        /// </summary>
        void CargarGenerarCorte()
        {
            mensaje = "";
            reimpresion = false;
            if (cajaActual != null)
                AbrirModal("divModalGenerarTicket");
            else
                mensaje = "Seleccione una caja";
        }
        /// <summary>
        /// Builds and saves a new cut for cajaCorteVenta. The steps run in this order: pending
        /// sales, open shift, that shift's skims, base-currency totals, saving the cut, adding
        /// detail rows and linking the sales, closing the shift, and printing. Any exception is
        /// shown as a toast, and steps already completed are not undone here.
        /// </summary>
        private async Task GenerarCorte()
        {
            try
            {
                mensaje = "";
                visibleLoadingPanel = true;
                // The await yields so Blazor can render the loading panel before the synchronous
                // repository calls below block the handler.
                await Task.Delay(300);
                ventasCorteCaja = ventasDTO.obtenerVentasParaCorteCaja(cajaCorteVenta.IdCaja);
                // The open shift ties the cut together. Its IdTurno selects which skims count, and
                // the same shift is closed with the new cut id at the end.
                int idTurno = turnosDTO.obtenerTurnosAbiertos(cajaCorteVenta.IdCaja).IdTurno;
                skims = skimsDTO.ObtenerSkimsParaCorteCaja(cajaCorteVenta.IdCaja, idTurno);
                double skimsRetiro = 0;
                double skimsDeposito = 0;
                // Each sale and skim is converted to base currency (amount × ValorTipoCambio) and
                // rounded to the company's CDECIMALESPRECIOVENTA decimals before summing, away
                // from zero at midpoints. With 2 decimals, 12.345 becomes 12.35.
                int decimales = parametrosDTO.ObtenerParametrosEmpresa().CDECIMALESPRECIOVENTA;
                // Example: type-1 skims of 100 at rate 17.5 and 200 at rate 1 give 1750 + 200 =
                // 1950 withdrawn. Type-2 skims are summed the same way as deposits.
                skimsRetiro = Convert.ToDouble(skims.Where(sk => sk.IdTipoSkim == 1).Sum(s => Math.Round((s.Importe * s.ValorTipoCambio), decimales, MidpointRounding.AwayFromZero)));
                skimsDeposito = Convert.ToDouble(skims.Where(sk => sk.IdTipoSkim == 2).Sum(s => Math.Round((s.Importe * s.ValorTipoCambio), decimales, MidpointRounding.AwayFromZero)));
                // CantidadVentas and ImporteTotalVentas skip only "ABIERTO" sales, so cancelled
                // ones are counted in them as well as in their own fields. EfectivoFinal is
                // deposits − withdrawals + paid sales with FormaPago "01". For example, 500 − 1950
                // + 3000 = 1550. ImporteTotalVentas is 0 when there are no sales.
                idsCortesDeCaja cortesDeCaja = new idsCortesDeCaja()
                {
                    CantidadVentas = ventasCorteCaja.Count(vcc => vcc.Estatus != "ABIERTO"),
                    CantidadVentasCanceladas = ventasCorteCaja.Count(vcc => vcc.Estatus == "CANCELADA"),
                    EfectivoEntregado = double.Parse(efectivoEntregado),
                    EfectivoFinal = skimsDeposito - skimsRetiro + Convert.ToDouble(ventasCorteCaja.Where(vcc => vcc.Estatus == "PAGADO" && vcc.FormaPago == "01").Sum(vcc => Math.Round((vcc.ImporteTotal * vcc.ValorTipoCambio), decimales, MidpointRounding.AwayFromZero))),
                    FechaCorte = DateTime.Now,
                    FechaHoraAlta = DateTime.Now,
                    FechaHoraCambio = DateTime.Now,
                    IdCaja = cajaCorteVenta.IdCaja,
                    ImporteTotalVentas = ventasCorteCaja.Count > 0 ? ventasCorteCaja.Where(vcc => vcc.Estatus != "ABIERTO").Sum(vcc => Math.Round((vcc.ImporteTotal * vcc.ValorTipoCambio), decimales, MidpointRounding.AwayFromZero)) : 0,
                    Observaciones = observaciones,
                    IdUsuarioAlta = Int32.Parse(Usuario.Id),
                    IdUsuarioCambio = Int32.Parse(Usuario.Id),
                    IdUsuarioRealizaCorte = Int32.Parse(Usuario.Id),     
                    ImporteTotalCancelado = ventasCorteCaja.Where(vcc => vcc.Estatus == "CANCELADA").Sum(vcc => Math.Round((vcc.ImporteTotal * vcc.ValorTipoCambio), decimales, MidpointRounding.AwayFromZero)),
                };
                // A returned id above 0 is taken as success. Otherwise nothing else runs and no
                // message is shown.
                int id = cortesCajaService.GenerarCorte(cortesDeCaja);
                if (id > 0)
                {
                    // Detail rows and the sale-to-cut link are written only when there were sales.
                    // The shift is closed in either case, with the cut id and the current user.
                    if (ventasCorteCaja.Count > 0)
                    {
                        detalleCorteCajaService.AgregarDetalles(ventasCorteCaja, id, Int32.Parse(Usuario.Id));
                        ventasService.AsociarVentasCorteDeCaja(ventasCorteCaja);
                    }
                    turnosService.CerrarTurno(idTurno, id, Int32.Parse(Usuario.Id));
                    // Prints the new cut. ventasCorteCaja still holds the sales just used, which
                    // PrintPage reads for the per-currency sections.
                    await ImpresionDirecta(id, cajaCorteVenta.IdCaja);
                }
            }
            catch (Exception EX)
            {
                // Catches failures from parsing efectivoEntregado, the repositories and services,
                // and anything that escapes ImpresionDirecta, and shows the message for 3000 ms.
                await Toast.ShowToast("Mensaje", EX.Message, EToastType.danger, true, 3000);
            }
        }
        /// <summary>
        /// Overwrites the shared ventasCorteCaja with the stored cut's sales before opening the
        /// modal. A later print started without reloading would read this list.
        /// </summary>
        void AbrirDetallesCorteCaja(int idCorteCaja)
        {
            mensaje = "";
            ventasCorteCaja = detallesCorteCajaDTO.obtenerDetallesCorteCaja(idCorteCaja);
            AbrirModal("divModalVentasCorteCaja");
        }
        /// <summary>
        /// Opening a modal goes through JSService.abrirModal with the element id, because the
        /// Bootstrap modals are controlled from JavaScript, not by component state.
        /// </summary>
        void AbrirModal(string idModal)
        {
            JSService.abrirModal(idModal);
        }
        /// <summary>
        /// Reloads CajasUsuario for the given user's IDUSUARIO. cajaActual is set to null first, so
        /// if that user has no boxes it stays null and CargarGenerarCorte reports "Seleccione una
        /// caja".
        /// </summary>
        void UsuarioSelectedIndexChanged(CAC10000Dto c)
        {
            CajasUsuario = cajasDTO.ObtenerCajasUsuario(c.IDUSUARIO);
            cajaActual = null;
            if (CajasUsuario.Count > 0)
                cajaActual = CajasUsuario.FirstOrDefault();
        }
        void CajasCorteSelectedIndexChanged(idsCajas c)
        {
            // FirstOrDefault yields null when no user owns the box, which leaves the cashier combo
            // empty. The box is stored either way.
            usuarioCaja = users.Where(u => u.IDUSUARIO == c.IdUsuario).FirstOrDefault();
            cajaCorteVenta = c;
        }
        /// <summary>
        /// GetFocusedRowIndex returns -1 when no row is focused. Only a focused row switches the
        /// modal to reprint mode.
        /// </summary>
        void Reimprimir()
        {
            mensaje = "";
            if (gridCortesCaja.GetFocusedRowIndex() > -1)
            {
                reimpresion = true;
                AbrirModal("divModalGenerarTicket");
            }
            else
                mensaje = "Seleccione un registro";
        }
        /// <summary>
        /// Reloads the focused cut's sales into ventasCorteCaja before printing, because PrintPage
        /// reads that list. The focused item is read three times and gives the same row as long as
        /// focus does not change in between.
        /// </summary>
        async Task ConfirmarReimprimir()
        {
            ventasCorteCaja = ventasDTO.obtenerVentasParaImpresionCorteCaja(((idsCortesDeCaja)gridCortesCaja.GetFocusedDataItem()).IdCorteCaja);
            await ImpresionDirecta((((idsCortesDeCaja)gridCortesCaja.GetFocusedDataItem()).IdCorteCaja), (((idsCortesDeCaja)gridCortesCaja.GetFocusedDataItem()).IdCaja));
        }
        /// <summary>
        /// Printing runs on a thread-pool task, which this method awaits; a failure is shown as a
        /// toast. The printer comes from configuracionGeneral.Impresora.
        /// </summary>
        async Task ImpresionDirecta(int idCorteCaja, int idCaja)
        {
            // Raises the loading panel and clears reprint mode, so the next time the modal opens
            // it starts in generate mode unless Reimprimir sets it again.
            visibleLoadingPanel = true;
            reimpresion = false;
            try
            {
                // Task.Run keeps the blocking Print call off the component's synchronization
                // context. Awaiting it means the catch below also receives exceptions thrown
                // inside the task.
                await Task.Run(() =>
                {
                    // The using declaration disposes the PrintDocument when the lambda ends, after
                    // Print has returned.
                    using var document = new PrintDocument();
                    document.PrinterSettings.PrinterName = configuracionGeneral.Impresora;
                    // The handler captures the cut and box ids, so PrintPage can load the stored
                    // cut and its shift on its own.
                    document.PrintPage += new PrintPageEventHandler((sender, e) => PrintPage(sender, e, configuracionGeneral.TamanoPapel, idCorteCaja, idCaja));
                    // Print raises PrintPage once per page. PrintPage always sets HasMorePages to
                    // false, so the ticket is a single page.
                    document.Print();
                });
            }
            catch (Exception EX)
            {
                await Toast.ShowToast("Mensaje", EX.Message, EToastType.danger, true, 3000);
            }
        }
        private void PrintPage(Object sender, PrintPageEventArgs pe, string tipoTicket, int idCorteCaja, int idCaja)
        {
            int y = 10;
            int x = 10;
            int salto = 15; // Separacion entre lineas
            var corteCajaAImprimir = cortesCajaDTO.ReimprimirCorte(idCorteCaja);
            // Sets the line width in characters: 48 for "80mm" paper and 32 for any other value.
            // The product column widths and Centrar both depend on it.
            int caracteresMax = configuracionGeneral.TamanoPapel == "80mm" ? 48 : 32;
            // Regular and bold fonts come from configuracionGeneral and are disposed when
            // PrintPage returns.
            using var printFont = new Font(configuracionGeneral.Fuente, configuracionGeneral.TamanoFuente);
            using var printFontBold = new Font(configuracionGeneral.Fuente, configuracionGeneral.TamanoFuente, FontStyle.Bold);
            var parametrosEmpresa = parametrosDTO.ObtenerParametrosEmpresa();
            decimal retirosTotales = 0;
            decimal depositosTotales = 0;
            decimal importeRetiro = 0;
            // Finds the shift closed by this cut and reloads its skims into the shared field,
            // overwriting any earlier list.
            int idTurno = turnosDTO.obtenerTurnoPorIdCorteCaja(idCorteCaja).IdTurno;
            skims = skimsDTO.ObtenerSkimsParaCorteCaja(idCaja, idTurno);
            int decimales = parametrosEmpresa.CDECIMALESPRECIOVENTA;
            // The totals use base currency with per-skim rounding, like GenerarCorte. They are
            // reassigned later with per-currency amounts.
            retirosTotales = Convert.ToDecimal(skims.Where(sk => sk.IdTipoSkim == 1).Sum(s => Math.Round((s.Importe * s.ValorTipoCambio), decimales, MidpointRounding.AwayFromZero)));
            depositosTotales = Convert.ToDecimal(skims.Where(sk => sk.IdTipoSkim == 2).Sum(s => Math.Round((s.Importe * s.ValorTipoCambio), decimales, MidpointRounding.AwayFromZero)));
            // Every currency from the repository is walked below. A currency is matched to sales
            // and skims by comparing CCLAVESAT with ClaveMoneda.
            List<MonedaDto> monedas = monedasDTO.TraerTodo();
            
            // Local function that captures y, so each call moves the pen down by salto. Null or
            // empty text draws nothing and only adds a blank line.
            void ImprimirLinea(string texto, bool bold = false)
            {
                if (string.IsNullOrEmpty(texto))
                {
                    y += salto;
                    return;
                }

                if (bold)
                    pe.Graphics.DrawString(texto, printFontBold, Brushes.Black, x, y);
                else
                    pe.Graphics.DrawString(texto, printFont, Brushes.Black, x, y);

                y += salto;
            }

            ImprimirLinea("");
            ImprimirLinea("");
            // Centrar only adds leading spaces and cuts names longer than caracteresMax, so a long
            // company name is truncated rather than wrapped.
            ImprimirLinea(Centrar(parametrosEmpresa.CNOMBREEMPRESA, caracteresMax), true);
            ImprimirLinea("");
            ImprimirLinea("");
            ImprimirLinea($"Dirección:");
            ImprimirLinea($"RFC: {parametrosEmpresa.CRFCEMPRESA}");
            ImprimirLinea($"Fecha: {DateTime.Now.ToString("G")}");
            ImprimirLinea($"Fecha corte: {corteCajaAImprimir.FechaCorte.ToString("G")}");
            ImprimirLinea($"Caja: {corteCajaAImprimir.NombreCaja}");
            // First throws InvalidOperationException when no loaded user has the cut's
            // IdUsuarioRealizaCorte.
            ImprimirLinea($"Vendedor: {users.Where(u => u.IDUSUARIO == corteCajaAImprimir.IdUsuarioRealizaCorte).First().NOMBRE}");
            // The "#.##" format drops trailing zeros and prints nothing for zero. For example,
            // 1234.5 prints as 1234.5, 1234.567 as 1234.57, and 0 as an empty amount after the
            // "$".
            ImprimirLinea($"Total ventas: ${corteCajaAImprimir.ImporteTotalVentas.ToString("#.##")}");
            // Covers paid sales whose ClaveMoneda is not "MXN", converted to base currency and
            // rounded per sale.
            ImprimirLinea($"Total moneda extranjera: ${ventasCorteCaja.Where(vcc => vcc.Estatus == "PAGADO" && vcc.ClaveMoneda != "MXN").Sum(vcc => Math.Round((vcc.ImporteTotal * vcc.ValorTipoCambio), decimales, MidpointRounding.AwayFromZero)).ToString("#.##")}");
            // The ticket labels FormaPago "04" as card and "01" as cash, and only paid ("PAGADO")
            // sales are included.
            ImprimirLinea($"Total Ventas tarjeta: ${ventasCorteCaja.Where(vcc => vcc.Estatus == "PAGADO" && vcc.FormaPago == "04").Sum(vcc => Math.Round((vcc.ImporteTotal * vcc.ValorTipoCambio), decimales, MidpointRounding.AwayFromZero)).ToString("#.##")}");
            ImprimirLinea($"Numero de ventas: {corteCajaAImprimir.CantidadVentas}");
            ImprimirLinea($"Ventas canceladas: {corteCajaAImprimir.CantidadVentasCanceladas}");
            ImprimirLinea($"Importe ventas canceladas: {corteCajaAImprimir.ImporteTotalCancelado}");
            ImprimirLinea($"Retiros: ${retirosTotales.ToString("#.##")}");
            ImprimirLinea($"Depositos: ${depositosTotales.ToString("#.##")}");
            // EfectivoFinal is printed with default formatting, so it shows all its stored
            // decimals instead of the "#.##" pattern used above.
            ImprimirLinea($"Total a entregar: ${Convert.ToDecimal(corteCajaAImprimir.EfectivoFinal).ToString()}");
            ImprimirLinea($"Efectivo entregado: ${corteCajaAImprimir.EfectivoEntregado.ToString()}");
            // The shortfall is EfectivoFinal − EfectivoEntregado, floored at 0. For example, 1550
            // − 1500 prints 50, while 1550 − 1600 prints 0 because a surplus is not shown.
            ImprimirLinea($"Faltante: ${((corteCajaAImprimir.EfectivoFinal - corteCajaAImprimir.EfectivoEntregado) >= 0 ? (corteCajaAImprimir.EfectivoFinal - corteCajaAImprimir.EfectivoEntregado) : 0).ToString()}{Environment.NewLine}{Environment.NewLine}");

            // Section headers are printed only on the first currency's pass. Lines for later
            // currencies follow the first currency's last section without their own headers, and a
            // header inside a branch the first currency does not enter is never printed.
            bool primeraVez = true;
            // Splits the line width 60/15/25 with truncation. At 48 characters the columns are 28,
            // 7 and 13; at 32 they are 19, 4 and 9. The price column takes whatever remains, so
            // the three always add up to caracteresMax.
            int anchoProducto = (int)(caracteresMax * 0.6);
            int anchoCant = (int)(caracteresMax * 0.15);
            int anchoPrecio = caracteresMax - anchoProducto - anchoCant;

            foreach (var m in monedas)
            {
                if (primeraVez)
                {
                    ImprimirLinea($"-----------------TOTAL A ENTREGAR------------------", false);
                }
                if (ventasCorteCaja.Any(vcc => vcc.ClaveMoneda == m.CCLAVESAT))
                {
                    // Sale and skim amounts here are in that currency's own units. They are not
                    // multiplied by ValorTipoCambio.
                    ImprimirLinea($"{m.CCLAVESAT}: ${(-skims.Where(sk => sk.IdTipoSkim == 1 && sk.ClaveMoneda == m.CCLAVESAT).Sum(s => s.Importe) + skims.Where(sk => sk.IdTipoSkim == 2 && sk.ClaveMoneda == m.CCLAVESAT).Sum(s => s.Importe) + ventasCorteCaja.Where(vcc => vcc.Estatus == "PAGADO" && vcc.ClaveMoneda == m.CCLAVESAT).Sum(vcc => vcc.ImporteTotal))}", false);
                }
                if (primeraVez)
                    ImprimirLinea($"---------------------DEPOSITOS---------------------", false);
                if (skims.Any(sk => sk.ClaveMoneda == m.CCLAVESAT))
                {
                    // From here on, depositosTotales and retirosTotales hold the per-currency
                    // sums.
                    depositosTotales = Convert.ToDecimal(skims.Where(sk => sk.IdTipoSkim == 2 && sk.ClaveMoneda == m.CCLAVESAT).Sum(s => s.Importe));
                    // Shows deposits in the currency's own units without the exchange rate, so
                    // these can differ from the base-currency Depositos line above.
                    ImprimirLinea($"{m.CCLAVESAT}: ${depositosTotales.ToString()}", false);
                    if (primeraVez)
                        ImprimirLinea($"----------------------RETIROS----------------------", false);
                    retirosTotales = Convert.ToDecimal(skims.Where(sk => sk.IdTipoSkim == 1 && sk.ClaveMoneda == m.CCLAVESAT).Sum(s => s.Importe));
                    ImprimirLinea($"{m.CCLAVESAT}: ${retirosTotales.ToString()}", false);
                }
                if (ventasCorteCaja.Any(vcc => vcc.ClaveMoneda == m.CCLAVESAT))
                {
                    if (primeraVez)
                        ImprimirLinea($"------------------FORMAS DE PAGO-------------------", false);
                    // This check looks at any sale of any currency with FormaPago "01". The line
                    // can therefore print a zero sum for a currency that has no cash sales.
                    if (ventasCorteCaja.Any(vcc => vcc.FormaPago == "01"))
                    {
                        ImprimirLinea($"Efectivo: " + m.CCLAVESAT + ": $" + ventasCorteCaja.Where(vcc => vcc.Estatus == "PAGADO" && vcc.ClaveMoneda == m.CCLAVESAT && vcc.FormaPago == "01").Sum(vcc => vcc.ImporteTotal).ToString(), false);
                    }
                    if (ventasCorteCaja.Any(vcc => vcc.FormaPago == "04"))
                        ImprimirLinea($"Tarjeta: " + m.CCLAVESAT + ": $" + ventasCorteCaja.Where(vcc => vcc.Estatus == "PAGADO" && vcc.ClaveMoneda == m.CCLAVESAT && vcc.FormaPago == "04").Sum(vcc => vcc.ImporteTotal).ToString(), false);
                    if (primeraVez)
                        ImprimirLinea($"----------------------VENTAS-----------------------", false);
                    // Lists each paid sale of this currency as serie, folio and amount in that
                    // currency.
                    foreach (var v in ventasCorteCaja.Where(vcc => vcc.Estatus == "PAGADO" && vcc.ClaveMoneda == m.CCLAVESAT))
                    {
                        ImprimirLinea(v.Serie + "  " + v.Folio.ToString() + "  " + v.ImporteTotal.ToString(), false);
                    }
                    if (incluirDetalleVenta)
                    {
                        if (primeraVez)
                            ImprimirLinea($"-----------------DETALLES VENTAS-------------------", false);
                        foreach (var vcc in ventasCorteCaja.Where(vcc => vcc.Estatus == "PAGADO" && vcc.ClaveMoneda == m.CCLAVESAT))
                        {
                            // Makes one movements query per sale and one product lookup per
                            // movement. A detailed ticket makes as many repository calls as there
                            // are product lines.
                            List<MovimientoDto> movimientosVenta = movimientosDTO.TraerPorDocumentoId(vcc.CIDDOCUMENTO);
                            ImprimirLinea(vcc.Serie + " " + vcc.Folio.ToString(), false);
                            ImprimirLinea("");
                            ImprimirLinea("Producto".PadRight(anchoProducto) + "Cant".PadLeft(anchoCant) + "Precio".PadLeft(anchoPrecio), true);
                            ImprimirLinea("");
                            foreach (var mov in movimientosVenta)
                            {
                                var producto = productosDTO.BuscarPorId(mov.CIDPRODUCTO);
                                // Names longer than the column are cut to one character less plus
                                // "…", so they stay exactly anchoProducto wide. For example, a
                                // 30-character name at width 28 becomes 27 characters plus "…".
                                string nombreProductoTruncado = producto.CNOMBREPRODUCTO.Length <= anchoProducto ? producto.CNOMBREPRODUCTO : producto.CNOMBREPRODUCTO.Substring(0, anchoProducto - 1) + "…";
                                // CNETO is formatted with "N2" in the current culture, which adds
                                // group separators and two decimals before padding to the price
                                // column.
                                string linea = nombreProductoTruncado.PadRight(anchoProducto) + mov.CUNIDADES.ToString().PadLeft(anchoCant) + mov.CNETO.ToString("N2").PadLeft(anchoPrecio);

                                ImprimirLinea(linea, false);
                            }
                            ImprimirLinea($"-------------------------", false);
                        }
                    }
                    if (primeraVez)
                        ImprimirLinea($"-----------------VENTAS CANCELADAS-----------------", false);
                    // Cancelled sales of this currency are listed after the paid ones, in the same
                    // serie, folio and amount format.
                    foreach (var v in ventasCorteCaja.Where(vcc => vcc.Estatus == "CANCELADA" && vcc.ClaveMoneda == m.CCLAVESAT))
                    {
                        ImprimirLinea(v.Serie + "  " + v.Folio.ToString() + "  " + v.ImporteTotal.ToString(), false);
                    }
                }
                // Cleared after the first currency, so no section header is printed again.
                primeraVez = false;
            }
            pe.HasMorePages = false;
        }
        /// <summary>
        /// Truncates text to ancho when it does not fit. Otherwise it prepends (ancho − length) / 2
        /// spaces with integer division and adds nothing on the right. For example, 10 characters
        /// at width 32 get 11 spaces. Centering is by character count, so it lines up with the
        /// paper only when Fuente is a fixed-width font.
        /// </summary>
        private string Centrar(string texto, int ancho)
        {
            if (texto.Length >= ancho)
                return texto.Substring(0, ancho);

            int espacios = (ancho - texto.Length) / 2;
            return new string(' ', espacios) + texto;
        }
    }
}
