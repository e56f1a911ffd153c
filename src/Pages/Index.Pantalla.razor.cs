/*
 * Renders the whole point-of-sale screen as a Blazor render tree. It draws a header with till,
 * customer and warehouse pickers, the sale-lines grid with a strip of open sales, side buttons,
 * totals and the product-code entry, then a payment side panel and a set of Bootstrap modals for
 * features, layers and series, discounts, notes, concepts, cash drops, price lists, exchange
 * rates, cancellation and line removal. Dynamic text comes from fields of the component. Inputs
 * either write back to those fields through binders or hand their new value to a method. Every
 * EventCallback here is created with this as receiver, so the component re-renders after each
 * handler, while modals open and close in the browser through Bootstrap data attributes without
 * waiting for the server.
 */
using BootstrapBlazor.Components;
using DevExpress.Blazor;
using IdeaSys.Contpaqi.Comercial.Sdk;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Base;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Comun;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Coms.Contpaqi.Comercial.Sdk.Mappers.Ventas;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using iVenta.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Linq.Expressions;
using Toolbelt.Blazor.HotKeys2;
using static iVenta.Pages.IVentaComponentBase;
using Branch = IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa.Branch;
using UsuarioDto = IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos.UsuarioDto;

namespace iVenta.Pages
{
    public partial class Index : IVentaComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Runs on every render. The integer passed with each builder call is a sequence number
        /// fixed to its place in this method, and the renderer diffs the new tree against the last
        /// one by those numbers. Giving a different element an existing number, or moving calls
        /// around without renumbering, makes the diff patch the wrong frames. Numbers inside the
        /// conditional branches differ from each other, which is how the diff tells which branch
        /// was present last time.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The page title component receives just one parameter, the fixed subtitle Venta.
            builder.OpenComponent<TituloPagina>(0);
            builder.AddComponentParameter(1, "Subtitle", "Venta");
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\r\n");
            // Full-page loading overlay anchored to the #app element. While visibleLoadingPanel is
            // true it blocks input with a shaded background and shows textoLoadingPanel, so a
            // handler that sets both fields and lets the component re-render gets a blocking
            // overlay carrying its own message.
            builder.OpenComponent<DxLoadingPanel>(3);
            builder.AddComponentParameter(4, "CssClass", "w-100");
            builder.AddComponentParameter(5, "PositionTarget", "#app");
            builder.AddComponentParameter(6, "IsContentBlocked", true);
            builder.AddComponentParameter(7, "ApplyBackgroundShading", true);
            builder.AddComponentParameter(8, "Text", textoLoadingPanel);
            builder.AddComponentParameter(9, "Visible", visibleLoadingPanel);
            // Any visibility change raised by the panel itself is written back into
            // visibleLoadingPanel. Without this callback the field would keep its old value and
            // the next render would push that old value back onto the panel, reopening or hiding
            // it against the panel's own change.
            builder.AddComponentParameter(10, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => visibleLoadingPanel = value));
            builder.CloseComponent();
            builder.AddMarkupContent(11, "\r\n\r\n");

            // Panel principal
            builder.OpenElement(12, "div");
            // The main panel is a full-height vertical flex column. The heading, the body row and
            // the footer with totals and code entry are its children, and only the body row grows
            // to fill the space the others leave.
            builder.AddAttribute(13, "id", "MainPanel");
            builder.AddAttribute(14, "class", "d-flex flex-column h-100");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "panel-heading justify-content-between pb-0 pt-2");
            builder.AddAttribute(17, "style", "padding-right: 0.8rem !important;");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "row mb-2");
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col");
            // Static caption row emitted as one raw markup block. Each for attribute names the
            // InputId given to the matching combo box in the next row, so clicking Caja, Cliente
            // or Almacen focuses that picker; changing an InputId below without changing the for
            // value breaks the link.
            builder.AddMarkupContent(22, "<div class=\"row align-items-center ms-2\"><label for=\"cmbCajas\" class=\"col-3 text-body\">Caja:</label>\r\n                    <label for=\"cmbClientes\" class=\"col-4 text-body\">Cliente:</label>\r\n                    <label for=\"cmbAlmacenes\" class=\"col-4 ms-sm-2 text-body\">Almacen:</label></div>\r\n                ");
            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "row align-items-center ms-2");

            // Till picker. Its data and value types are both idsCajas, and no value field is
            // named, so the binding holds the selected till object itself rather than a key. The
            // dropdown is at least as wide as the editor and the caption comes from the Nombre
            // property.
            builder.OpenComponent<DxComboBox<idsCajas, idsCajas>>(25);
            builder.AddComponentParameter(26, "InputId", "cmbCajas");
            builder.AddComponentParameter(27, "Data", cajasVenta);
            // A loaded sale (ventaAbierta false) makes the till, customer and warehouse pickers
            // read-only, together with the sale concept picker further down.
            builder.AddComponentParameter(28, "ReadOnly", !ventaAbierta);
            // cajaSelectedIndexChanged gets the chosen till as its argument. The ValueChanged
            // binder below stores the same till in cajaActual as a separate callback, so the
            // handler should work from its argument rather than assume cajaActual has already been
            // updated.
            builder.AddComponentParameter(29, "SelectedItemChanged", EventCallback.Factory.Create<idsCajas>(this, c => cajaSelectedIndexChanged(c)));
            builder.AddComponentParameter(30, "TextFieldName", "Nombre");
            builder.AddComponentParameter(31, "CssClass", "col-3 ms-sm-2");
            builder.AddComponentParameter(32, "DropDownWidthMode", DropDownWidthMode.ContentOrEditorWidth);
            builder.AddComponentParameter(33, "DropDownCssClass", "my-dropdown");
            // Value, ValueChanged and ValueExpression together make a two-way binding on
            // cajaActual: the combo shows the field, writes changes back through the lambda, and
            // ValueExpression names the bound field for edit-context validation.
            builder.AddComponentParameter(34, "Value", cajaActual);
            builder.AddComponentParameter(35, "ValueChanged", EventCallback.Factory.Create<idsCajas>(this, value => cajaActual = value));
            builder.AddComponentParameter(36, "ValueExpression", (Expression<Func<idsCajas>>)(() => cajaActual));
            builder.CloseComponent();
            builder.AddMarkupContent(37, "\r\n\r\n                    ");

            // Customer picker over Clientes, captioned by CRAZONSOCIAL. Virtual list rendering
            // draws only the rows in view, which keeps a long customer list from being rendered in
            // full each time the dropdown opens.
            builder.OpenComponent<DxComboBox<ClienteProveedorDto, ClienteProveedorDto>>(38);
            builder.AddComponentParameter(39, "InputId", "cmbClientes");
            builder.AddComponentParameter(40, "Data", Clientes);
            // ClienteSelectedIndexChanged receives each newly selected customer, while
            // clienteVenta is filled separately by the ValueChanged binder further down in this
            // component.
            builder.AddComponentParameter(41, "SelectedItemChanged", EventCallback.Factory.Create<ClienteProveedorDto>(this, c => ClienteSelectedIndexChanged(c)));
            builder.AddComponentParameter(42, "ReadOnly", !ventaAbierta);
            builder.AddComponentParameter(43, "TextFieldName", "CRAZONSOCIAL");
            builder.AddComponentParameter(44, "ListRenderMode", ListRenderMode.Virtual);
            builder.AddComponentParameter(45, "CssClass", "col-4 me-sm-2 ms-sm-1");
            builder.AddComponentParameter(46, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
            builder.AddComponentParameter(47, "DropDownCssClass", "my-dropdown");
            builder.AddComponentParameter(48, "Value", clienteVenta);
            builder.AddComponentParameter(49, "ValueChanged", EventCallback.Factory.Create<ClienteProveedorDto>(this, value => clienteVenta = value));
            builder.AddComponentParameter(50, "ValueExpression", (Expression<Func<ClienteProveedorDto>>)(() => clienteVenta));
            builder.CloseComponent();
            builder.AddMarkupContent(51, "\r\n\r\n                    ");

            // Warehouse picker over Almacenes. Unlike the till and customer pickers it has no
            // selection handler, so choosing a warehouse only changes almacenVenta, and that
            // choice matters wherever the component reads the field next.
            builder.OpenComponent<DxComboBox<AlmacenDto, AlmacenDto>>(52);
            builder.AddComponentParameter(53, "InputId", "cmbAlmacenes");
            builder.AddComponentParameter(54, "Data", Almacenes);
            builder.AddComponentParameter(55, "ReadOnly", !ventaAbierta);
            builder.AddComponentParameter(56, "TextFieldName", "CNOMBREALMACEN");
            builder.AddComponentParameter(57, "ListRenderMode", ListRenderMode.Virtual);
            builder.AddComponentParameter(58, "CssClass", "col-4 me-sm-2");
            builder.AddComponentParameter(59, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
            builder.AddComponentParameter(60, "DropDownCssClass", "my-dropdown");
            builder.AddComponentParameter(61, "Value", almacenVenta);
            builder.AddComponentParameter(62, "ValueChanged", EventCallback.Factory.Create<AlmacenDto>(this, value => almacenVenta = value));
            builder.AddComponentParameter(63, "ValueExpression", (Expression<Func<AlmacenDto>>)(() => almacenVenta));
            builder.CloseComponent();
            // These four closings end, in order, the picker row, the column, the row holding both
            // rows, and the heading panel. MainPanel itself stays open, so the body row and the
            // footer become its children. One missing or extra CloseElement here would move every
            // later element under the wrong parent.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(64, "\r\n\r\n    ");

            // Detalle de la venta
            builder.OpenElement(65, "div");
            // Body row holding the sale grid and the side buttons. A fixed 100px height combined
            // with flex-grow-1 makes its size come from the flex fill of the main column rather
            // than from its content, so a long grid does not push the footer off screen.
            builder.AddAttribute(66, "id", "MainPanelBody");
            builder.AddAttribute(67, "class", "panel-body flex-grow-1 pb-0 pt-0 pl-2 pr-2 row");
            builder.AddAttribute(68, "style", "height: 100px;");
            builder.OpenElement(69, "div");
            // position-relative makes this container the anchor for the absolutely placed
            // open-sales strip that is rendered after the grid inside it. The inline width of
            // 100px together with the col class lets the grid share the row with the side buttons
            // instead of claiming its natural width.
            builder.AddAttribute(70, "class", "gvContainer ms-3 col h-100 position-relative");
            builder.AddAttribute(71, "tabindex", "-1");
            builder.AddAttribute(72, "style", "width:100px;");
            // Sale-lines grid over MovimientosVenta, 15 rows per page, with focused-row tracking
            // and selection by click. Other methods of the component reach the grid through
            // gridVentas, captured below.
            builder.OpenComponent<DxGrid>(73);
            builder.AddComponentParameter(74, "Data", MovimientosVenta);
            builder.AddComponentParameter(75, "TextWrapEnabled", false);
            builder.AddComponentParameter(76, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
            builder.AddComponentParameter(77, "AllowSelectRowByClick", true);
            builder.AddComponentParameter(78, "PageSize", 15);
            builder.AddComponentParameter(79, "CssClass", "mr-0 h-100 gvDetalleVenta");
            builder.AddComponentParameter(80, "FocusedRowEnabled", true);
            // Just one column is declared, with sorting off. CeldaMovimientoVenta renders each
            // row's whole content into that single cell, and the stylesheet at the end hides the
            // header row of any grid carrying the gvDetalleVenta class, so the grid reads as a
            // plain list of lines.
            builder.AddAttribute(81, "Columns", (RenderFragment)(columnas =>
            {
                columnas.OpenComponent<DxGridDataColumn>(82);
                columnas.AddComponentParameter(83, "AllowSort", (bool?)false);
                // The template gets the cell context, which carries the row's data item, and
                // returns the fragment CeldaMovimientoVenta builds from it.
                columnas.AddAttribute(84, "CellDisplayTemplate", new RenderFragment<GridDataColumnCellDisplayTemplateContext>(context => CeldaMovimientoVenta(context)));
                columnas.CloseComponent();
            }));
            // gridVentas is assigned by the renderer once this grid has been rendered and is null
            // before that. Code that touches it must therefore run after the first render, not
            // during initialization.
            builder.AddComponentReferenceCapture(136, value => gridVentas = (DxGrid)value);
            builder.CloseComponent();

            // The open-sales strip appears just when ventasAbiertas holds at least one sale. A
            // null list and an empty list both render nothing, not an empty bar.
            if (ventasAbiertas != null && ventasAbiertas.Count > 0)
            {
                builder.OpenElement(137, "div");
                builder.AddAttribute(138, "id", "ContenedorCarouselVentasAbiertas");
                builder.AddAttribute(139, "class", "align-items-center rounded ContenedorCarousel");
                // Inline styles stretch the strip across the bottom of the grid container, just
                // below its edge, above the grid with z-index 2, and let it scroll sideways when
                // the cards overflow. The ContenedorCarousel rules in the stylesheet keep it
                // almost transparent until the pointer is over it.
                builder.AddAttribute(140, "style", "position: absolute;right: calc(var(--bs-gutter-x) * .5);left: calc(var(--bs-gutter-x) * .5);bottom: -10px;z-index: 2;overflow-x: auto;overflow-y: hidden;margin-left: 5rem;margin-right: 1rem;");
                builder.OpenElement(141, "div");
                builder.AddAttribute(142, "id", "CarouselVentasAbiertas");
                builder.AddAttribute(143, "class", "w-100 d-flex flex-row align-items-center ");
                // One card per open sale. Each pass reuses the same sequence numbers and sets no
                // key, so on re-render the diff matches cards by position. With open sales A, B
                // and C, removing A rewrites the first two cards with the texts of B and C and
                // deletes the third card element.
                foreach (var ventas in ventasAbiertas)
                {
                    builder.OpenElement(144, "div");
                    builder.AddAttribute(145, "class", "card ms-2 widget-stats-sm");
                    builder.AddAttribute(146, "data-toggle", "tooltip");
                    builder.AddAttribute(147, "data-placement", "auto");
                    builder.AddAttribute(148, "data-html", "true");
                    builder.OpenElement(149, "div");
                    builder.AddAttribute(150, "class", "card-header py-0 px-1");
                    builder.AddAttribute(151, "style", "font-size: smaller");
                    // The card header shows Serie and Folio separated by a space. AddContent turns
                    // each value into text with its ToString, with no formatting applied.
                    builder.AddContent(152, ventas.Serie);
                    builder.AddContent(153, " ");
                    builder.AddContent(154, ventas.Folio);
                    builder.CloseElement();
                    builder.AddMarkupContent(155, "\r\n                                ");
                    builder.OpenElement(156, "div");
                    builder.AddAttribute(157, "class", "card-body py-0 px-1 d-flex justify-content-between align-items-center");
                    builder.AddAttribute(158, "style", "font-size: smaller");
                    builder.OpenElement(159, "h8");
                    builder.AddAttribute(160, "class", "card-title mb-0");
                    builder.AddMarkupContent(161, "\r\n                                        $");
                    // The open sale's total and currency key are printed after a literal dollar
                    // sign without a format string, so the amount shows exactly as its ToString
                    // produces it in the current culture.
                    builder.AddContent(162, ventas.ImporteTotal);
                    builder.AddContent(163, " ");
                    builder.AddContent(164, ventas.ClaveMoneda);
                    builder.CloseElement();
                    builder.AddMarkupContent(165, "\r\n                                    ");
                    builder.OpenElement(166, "button");
                    builder.AddAttribute(167, "class", "btn btn-sm btn-primary px-1 py-0");
                    builder.AddAttribute(168, "style", "font-size:10px");
                    // The lambda captures the loop variable. In C# each foreach iteration gets its
                    // own variable, so every card's button loads its own sale, passing that sale's
                    // CIDDOCUMENTO, IdVenta and Concepto to CargarVentaAbierta.
                    builder.AddAttribute(169, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CargarVentaAbierta(ventas.CIDDOCUMENTO, ventas.IdVenta, ventas.Concepto)));
                    builder.AddMarkupContent(170, "<i class=\"bi bi-box-arrow-up-right\"></i>");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            // Closes the grid container. Because the strip was rendered inside it, the strip stays
            // positioned against the grid rather than against the whole page.
            builder.CloseElement();
            builder.AddMarkupContent(171, "\r\n        ");

            // Botones laterales
            builder.OpenElement(172, "div");
            // Fixed-width column of side buttons next to the grid, inside the body row.
            builder.AddAttribute(173, "class", "col-auto me-3 p-0");
            builder.OpenElement(174, "div");
            builder.AddAttribute(175, "class", "mt-2");
            builder.OpenElement(176, "button");
            builder.AddAttribute(177, "class", "btn btn-outline-secondary");
            builder.AddAttribute(178, "id", "btnAyuda");
            builder.AddAttribute(179, "style", "z-index: 10000;");
            builder.AddAttribute(180, "data-toggle", "tooltip");
            builder.AddAttribute(181, "data-placement", "auto");
            builder.AddAttribute(182, "data-html", "true");
            builder.AddAttribute(183, "title", "Ayuda");
            // AbrirModal receives the element id of the quick-keys help modal. The string has to
            // stay equal to the id in the static help markup further down.
            builder.AddAttribute(184, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AbrirModal("divModalTeclasRapidas")));
            builder.AddMarkupContent(185, "<i class=\"bi bi-question\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(186, "\r\n            ");
            builder.OpenElement(187, "div");
            builder.AddAttribute(188, "class", "mt-2");
            builder.OpenElement(189, "button");
            // tecladoActivo is appended to the button's classes, so the keyboard toggle takes
            // whatever look that field's class text gives it. ActivarTeclado runs on each click,
            // and the component re-renders afterwards, picking up any new class text.
            builder.AddAttribute(190, "class", "btn " + tecladoActivo);
            builder.AddAttribute(191, "style", "z-index: 10000;");
            builder.AddAttribute(192, "type", "button");
            builder.AddAttribute(193, "aria-label", "Activar Teclado");
            builder.AddAttribute(194, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActivarTeclado()));
            builder.AddMarkupContent(195, "<i class=\"bi bi-keyboard\" aria-hidden=\"true\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(196, "\r\n            ");
            // Raw markup block carrying d-none, which hides it in the browser. No Blazor handler
            // is attached to its button.
            builder.AddMarkupContent(197, "<div class=\"mt-2 d-none\"><button class=\"btn btn-outline-secondary\" id=\"btnModoGerente\" visible=\"false\" style=\"z-index: 10000;\" data-toggle=\"tooltip\" data-placement=\"auto\" data-html=\"true\" title=\"Cerrar Modo Gerente\"><i class=\"bi bi-key\"></i></button></div>\r\n            ");
            builder.OpenElement(198, "div");
            builder.AddAttribute(199, "class", "mt-2");
            builder.OpenElement(200, "button");
            // The pay button has no Blazor handler. It opens the payment panel purely through
            // Bootstrap's data-bs-toggle and data-bs-target pointing at offcanvasPagar.
            // visibleVenta adds its class text to the button, and the CSS transition animates any
            // change that text causes.
            builder.AddAttribute(201, "class", "btn btn-outline-secondary " + visibleVenta);
            builder.AddAttribute(202, "type", "button");
            builder.AddAttribute(203, "style", "transition: all 1s;");
            builder.AddAttribute(204, "data-bs-toggle", "offcanvas");
            builder.AddAttribute(205, "data-bs-target", "#offcanvasPagar");
            builder.AddAttribute(206, "aria-controls", "offcanvasPagar");
            builder.AddAttribute(207, "data-toggle", "tooltip");
            builder.AddAttribute(208, "title", "Pagar Venta");
            builder.AddMarkupContent(209, "<i class=\"bi bi-currency-dollar\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(210, "\r\n            ");
            builder.AddMarkupContent(211, "<div class=\"mt-2\"><button class=\"btn btn-outline-secondary d-none\" style=\"transition: all 1s;\" data-bs-toggle=\"offcanvasTerminal\" data-bs-target=\"#offcanvasTerminal\" aria-controls=\"offcanvasTerminal\" data-toggle=\"tooltip\" title=\"Seleccionar Terminal\"><i class=\"bi bi-calculator\"></i></button></div>");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(212, "\r\n\r\n    ");

            // Totales
            builder.OpenElement(213, "div");
            // Footer panel. It holds the totals row and, after it, the product-code entry, and is
            // closed only after the code entry.
            builder.AddAttribute(214, "class", "panel-footer text-end text-white bg-transparent border-0 pb-0 pt-0 pl-2 pr-2");
            builder.OpenElement(215, "div");
            builder.AddAttribute(216, "class", "row text-end ml-0 mr-0 ms-2 pb-2");
            // Three cases. When ventaAbierta is false, the full totals block is shown. When it is
            // true and ventaActual equals -1, only the change due is shown. When it is true with
            // any other ventaActual, for example 5, the row renders empty.
            if (!ventaAbierta)
            {
                builder.OpenElement(217, "div");
                builder.AddAttribute(218, "class", "col-sm-12");
                builder.OpenElement(219, "div");
                builder.AddAttribute(220, "class", "row align-items-center justify-content-end");
                builder.OpenElement(221, "div");
                builder.AddAttribute(222, "class", "col-4");
                builder.OpenElement(223, "div");
                builder.AddAttribute(224, "class", "row align-items-center");
                builder.OpenElement(225, "label");
                builder.AddAttribute(226, "class", "col-12 text-end text-body");
                builder.AddContent(227, "Cantidad: ");
                // cantidadVenta and cantidadMovimientos are printed as their ToString text, so any
                // rounding has to be applied before render; nothing here formats them.
                builder.AddContent(228, cantidadVenta);
                builder.CloseElement();
                builder.AddMarkupContent(229, "\r\n                                ");
                builder.OpenElement(230, "label");
                builder.AddAttribute(231, "class", "col-12 text-end text-body");
                builder.AddContent(232, "Articulos: ");
                builder.AddContent(233, cantidadMovimientos);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(234, "\r\n                        ");
                builder.OpenElement(235, "div");
                builder.AddAttribute(236, "class", "col-3");
                builder.OpenElement(237, "div");
                builder.AddAttribute(238, "class", "row align-items-center");
                builder.OpenElement(239, "label");
                // visibleDescuento is appended to both the caption and the amount label, so the
                // two always carry the same extra class text and change together from one field.
                builder.AddAttribute(240, "class", "col-6 font-weight-bold text-end text-body " + visibleDescuento);
                builder.AddContent(241, "Descuento:");
                builder.CloseElement();
                builder.AddMarkupContent(242, "               \r\n                                ");
                builder.OpenElement(243, "label");
                builder.AddAttribute(244, "class", "col-6 font-weight-bold text-end text-body " + visibleDescuento);
                builder.AddContent(245, "$");
                // Like every amount in this block, totalDescuento follows a literal dollar sign
                // with no format string, so its digits come from the value's own ToString.
                builder.AddContent(246, totalDescuento);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(247, "\r\n                        ");
                builder.OpenElement(248, "div");
                builder.AddAttribute(249, "class", "col-5");
                builder.OpenElement(250, "div");
                builder.AddAttribute(251, "class", "row align-items-center");
                builder.AddMarkupContent(252, "<label class=\"col-4 text-end text-body display-6\">Total: </label>\r\n                                ");
                builder.OpenElement(253, "label");
                builder.AddAttribute(254, "class", "col-8 text-end text-body display-6");
                builder.AddAttribute(255, "data-toggle", "tooltip");
                builder.AddAttribute(256, "data-placement", "auto");
                builder.AddAttribute(257, "title");
                builder.AddContent(258, "$");
                // The large total line prints totalVenta followed by claveMoneda. That currency
                // key also appears on the change line and in the payment panel, so all three show
                // the same currency.
                builder.AddContent(259, totalVenta);
                builder.AddContent(260, " ");
                builder.AddContent(261, claveMoneda);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(262, "\r\n                            ");
                builder.OpenElement(263, "div");
                builder.AddAttribute(264, "class", "row align-items-end small");
                builder.AddMarkupContent(265, "<label class=\"col-6 text-end text-body\">Subtotal:</label>\r\n                                ");
                builder.OpenElement(266, "label");
                builder.AddAttribute(267, "class", "col-6 text-end text-body");
                builder.AddContent(268, "$");
                builder.AddContent(269, subTotal);
                builder.CloseElement();
                builder.AddMarkupContent(270, "\r\n\r\n                                ");
                builder.OpenElement(271, "label");
                // visibleImpuestos does for the tax caption and amount what visibleDescuento does
                // for the discount pair: one field, one shared class text.
                builder.AddAttribute(272, "class", "col-6 font-weight-bold text-end text-body " + visibleImpuestos);
                builder.AddContent(273, "Impuestos:");
                builder.CloseElement();
                builder.AddMarkupContent(274, "\r\n                                ");
                builder.OpenElement(275, "label");
                builder.AddAttribute(276, "class", "col-6 font-weight-bold text-end text-body " + visibleImpuestos);
                builder.AddContent(277, "$");
                builder.AddContent(278, totalImpuestos);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            else if (ventaActual == -1)
            {
                // Replaces the totals block in the second case. Only the change owed, cambioVenta,
                // is shown in the sale currency.
                builder.AddMarkupContent(279, "<label class=\"col-4 text-end text-body display-6\">Cambio: </label>\r\n                ");
                builder.OpenElement(280, "label");
                builder.AddAttribute(281, "class", "col-8 text-end text-body display-6");
                builder.AddAttribute(282, "data-toggle", "tooltip");
                builder.AddAttribute(283, "data-placement", "auto");
                builder.AddAttribute(284, "title");
                builder.AddContent(285, "$");
                builder.AddContent(286, cambioVenta);
                builder.AddContent(287, " ");
                builder.AddContent(288, claveMoneda);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(289, "\r\n        ");

            // Captura de producto
            builder.OpenElement(290, "div");
            builder.AddAttribute(291, "class", "m-2");
            builder.OpenElement(292, "div");
            builder.AddAttribute(293, "class", "input-group");
            builder.OpenElement(294, "input");
            // Both code inputs send key presses to BuscarProducto. Keypress fires before the
            // browser inserts the pressed character, but every earlier character has already
            // passed through oninput into codigoProducto. When a key such as Enter reaches the
            // handler, the field therefore holds everything typed before that key.
            builder.AddAttribute(295, "onkeypress", EventCallback.Factory.Create<KeyboardEventArgs>(this, BuscarProducto));
            // A plain string value, so the browser runs obtenerTemaTeclado() as an inline script
            // on focus, with no round trip to the server and no Blazor event.
            builder.AddAttribute(296, "onfocus", "obtenerTemaTeclado();");
            builder.AddAttribute(297, "class", "form-control ms-sm-2 virtualkeyboard " + visibleCodigoTeclado);
            // The data-kioskboard attributes configure the on-screen keyboard for this input. The
            // enum ToString calls give the member names, all and bottom, as the attribute texts.
            builder.AddAttribute(298, "data-kioskboard-type", KeyboardType.all.ToString());
            builder.AddAttribute(299, "data-kioskboard-placement", KeyboardPlacement.bottom.ToString());
            builder.AddAttribute(300, "data-kioskboard-specialcharacters", "true");
            // codigoProducto is bound on every input event. SetUpdatesAttributeName tells the
            // renderer that this handler updates the value attribute, so after the handler it
            // treats the browser's value as current instead of writing the old text back over what
            // is being typed.
            builder.AddAttribute(301, "value", BindConverter.FormatValue(codigoProducto));
            builder.AddAttribute(302, "oninput", EventCallback.Factory.CreateBinder(this, value => codigoProducto = value, codigoProducto));
            builder.SetUpdatesAttributeName("value");
            // tecladoVirt receives a reference to this input once it exists in the browser; before
            // the first render it does not point at any element.
            builder.AddElementReferenceCapture(303, value => tecladoVirt = value);
            builder.CloseElement();
            builder.AddMarkupContent(304, "\r\n                ");
            // A second code input bound to the same codigoProducto and the same BuscarProducto
            // handler. Only the first carries the virtualkeyboard class and the keyboard data
            // attributes. Because both write one field, switching between them via visibleCodigoTeclado
            // and visibleCodigoSinTeclado keeps the text already typed.
            builder.OpenElement(305, "input");
            builder.AddAttribute(306, "onkeypress", EventCallback.Factory.Create<KeyboardEventArgs>(this, BuscarProducto));
            builder.AddAttribute(307, "class", "form-control ms-sm-2 " + visibleCodigoSinTeclado);
            builder.AddAttribute(308, "value", BindConverter.FormatValue(codigoProducto));
            builder.AddAttribute(309, "oninput", EventCallback.Factory.CreateBinder(this, value => codigoProducto = value, codigoProducto));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(310, "\r\n                ");
            builder.OpenElement(311, "div");
            // visibleUnidades goes on the wrapper of the unit label here and on the unit combo
            // below, so both carry the same extra class text.
            builder.AddAttribute(312, "class", visibleUnidades);
            builder.OpenElement(313, "label");
            builder.AddAttribute(314, "class", "input-group-text text-body");
            // unidadVenta is dereferenced on every render, even when the unit controls carry
            // classes that hide them. It has to be non-null from the first render onward, or
            // rendering throws.
            builder.AddContent(315, unidadVenta.CNOMBREUNIDAD);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(316, "\r\n                ");
            // Unit picker over unidades, captioned by CABREVIATURA. Choosing a unit only stores it
            // in unidadVenta, which then changes the unit name in the label beside it on the next
            // render.
            builder.OpenComponent<DxComboBox<UnidadMedidaDto, UnidadMedidaDto>>(317);
            builder.AddComponentParameter(318, "Data", unidades);
            builder.AddComponentParameter(319, "TextFieldName", "CABREVIATURA");
            builder.AddComponentParameter(320, "CssClass", visibleUnidades);
            builder.AddComponentParameter(321, "DropDownCssClass", "my-dropdown");
            builder.AddComponentParameter(322, "Value", unidadVenta);
            builder.AddComponentParameter(323, "ValueChanged", EventCallback.Factory.Create<UnidadMedidaDto>(this, value => unidadVenta = value));
            builder.AddComponentParameter(324, "ValueExpression", (Expression<Func<UnidadMedidaDto>>)(() => unidadVenta));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(325, "\r\n\r\n\r\n");

            // Módulo de pago
            builder.OpenElement(326, "div");
            // Payment side panel, opened by Bootstrap through the pay button's target id
            // offcanvasPagar. Its content is rendered on every pass whether the panel is open or
            // not, so its bound fields keep updating while it is closed.
            builder.AddAttribute(327, "class", "offcanvas offcanvas-end");
            builder.AddAttribute(328, "tabindex", "-1");
            builder.AddAttribute(329, "id", "offcanvasPagar");
            builder.AddAttribute(330, "aria-labelledby", "offcanvasPagarLabel");
            builder.AddMarkupContent(331, "<div class=\"offcanvas-header\"><strong class=\"mr-auto\">MÓDULO DE PAGO</strong>\r\n        <button type=\"button\" class=\"btn-close text-reset\" data-bs-dismiss=\"offcanvas\" aria-label=\"Close\"></button></div>\r\n    ");
            builder.OpenElement(332, "div");
            builder.AddAttribute(333, "class", "mw-100 h-100 d-flex flex-column");
            builder.AddAttribute(334, "role", "alert");
            builder.AddAttribute(335, "aria-live", "assertive");
            builder.AddAttribute(336, "aria-atomic", "true");
            builder.AddAttribute(337, "style", "opacity: 1;");
            builder.OpenElement(338, "div");
            builder.AddAttribute(339, "class", "align-items-center row flex-grow-1");
            builder.AddAttribute(340, "style", "height: 100px !important;");
            builder.OpenElement(341, "div");
            builder.AddAttribute(342, "class", "d-flex flex-column h-100");
            builder.OpenElement(343, "div");
            builder.AddAttribute(344, "class", "row align-items-center ml-1 mr-2");
            builder.AddMarkupContent(345, "<div class=\"col-3\"><label runat=\"server\" class=\"text-end CapturaImportePago RestaImportePago pb-0 pt-0 text-body\" Text=\"Resta\"></label></div>\r\n                    ");
            builder.OpenElement(346, "div");
            builder.AddAttribute(347, "class", "col-9");
            builder.OpenElement(348, "div");
            builder.AddAttribute(349, "class", "row");
            builder.OpenElement(350, "label");
            // The amount still owed is shown from totalVenta and claveMoneda, the same fields as
            // the footer total, so panel and footer always print the same figure.
            builder.AddAttribute(351, "class", "CapturaImportePago RestaImportePago pb-0 pt-0 col-12 text-break text-wrap text-body");
            builder.AddAttribute(352, "Style", "text-align-last: justify;");
            builder.AddContent(353, "$");
            builder.AddContent(354, totalVenta);
            builder.AddContent(355, " ");
            builder.AddContent(356, claveMoneda);
            builder.CloseElement();
            builder.AddMarkupContent(357, "\r\n                            ");
            builder.OpenElement(358, "label");
            builder.AddAttribute(359, "class", "CapturaImportePago RestaImportePago pb-0 pt-0 col-12 text-break text-wrap text-body d-none");
            builder.AddAttribute(360, "Style", "text-align-last: justify;");
            builder.AddContent(361, "$");
            builder.AddContent(362, totalVenta);
            builder.AddContent(363, " ");
            builder.AddContent(364, claveMoneda);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(365, "\r\n\r\n                <hr class=\"w-100 mt-1\">\r\n\r\n                ");
            builder.OpenElement(366, "div");
            builder.AddAttribute(367, "class", "align-items-center ml-4 mr-4 mb-3 pb-1 pr-1 pt-1 pl-1 rounded");
            builder.AddMarkupContent(368, "<label class=\"text-left text-body\">Efectivo</label>\r\n                    ");
            // Cash amount field. cantidadPago is bound on every input and both parsed and
            // formatted with the invariant culture, so a dot is always the decimal separator.
            // Under a culture with comma decimals, 150.5 still parses as 150.5, and text that
            // cannot be parsed leaves the previous value in place.
            builder.OpenElement(369, "input");
            builder.AddAttribute(370, "type", "number");
            // keyup fires after the input event for the same key. CapturarPagoEfectivo therefore sees
            // cantidadPago with the character just typed already applied.
            builder.AddAttribute(371, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, CapturarPagoEfectivo));
            // A key press in the cash field also goes to the aplicarPago overload that takes the
            // keyboard event. The Aplicar pago button further down calls the parameterless
            // overload.
            builder.AddAttribute(372, "onkeypress", EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => aplicarPago(e)));
            builder.AddAttribute(373, "class", "CapturaImportePago flex-grow-1 font-weight-bold form-control text-end Importe");
            builder.AddAttribute(374, "UsaReferencia", "False");
            builder.AddAttribute(375, "FormaPago", "Efectivo");
            builder.AddAttribute(376, "UsaTerminal", "False");
            builder.AddAttribute(377, "value", BindConverter.FormatValue(cantidadPago, CultureInfo.InvariantCulture));
            builder.AddAttribute(378, "oninput", EventCallback.Factory.CreateBinder(this, value => cantidadPago = value, cantidadPago, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(379, "\r\n\r\n                ");
            builder.OpenElement(380, "div");
            builder.AddAttribute(381, "class", "align-items-center ml-4 mr-4 mb-3 pb-1 pr-1 pt-1 pl-1 rounded");
            builder.AddMarkupContent(382, "<label class=\"text-left text-body\">Tarjeta</label>\r\n                    ");
            // Card amount field, bound the same way to cantidadPagoTarjeta on every input, with
            // the invariant culture.
            builder.OpenElement(383, "input");
            builder.AddAttribute(384, "type", "number");
            // As with the cash field, this keyup runs after the card amount has absorbed the key,
            // but it goes to CapturarPagoTarjeta.
            builder.AddAttribute(385, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, CapturarPagoTarjeta));
            // Both payment fields send their key presses to the same aplicarPago overload.
            // KeyboardEventArgs carries the key and its modifiers but not the element, so the
            // overload cannot tell the cash field from the card field by its argument.
            builder.AddAttribute(386, "onkeypress", EventCallback.Factory.Create<KeyboardEventArgs>(this, (KeyboardEventArgs e) => aplicarPago(e)));
            builder.AddAttribute(387, "class", "CapturaImportePago flex-grow-1 font-weight-bold form-control text-end Importe");
            builder.AddAttribute(388, "UsaReferencia", "False");
            builder.AddAttribute(389, "FormaPago", "Tarjeta");
            builder.AddAttribute(390, "UsaTerminal", "False");
            builder.AddAttribute(391, "value", BindConverter.FormatValue(cantidadPagoTarjeta, CultureInfo.InvariantCulture));
            builder.AddAttribute(392, "oninput", EventCallback.Factory.CreateBinder(this, value => cantidadPagoTarjeta = value, cantidadPagoTarjeta, CultureInfo.InvariantCulture));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(393, "\r\n\r\n                ");
            builder.OpenElement(394, "div");
            builder.AddAttribute(395, "id", "ContenedorFormasPago");
            builder.AddAttribute(396, "class", "flex-grow-1 mr-3");
            builder.AddAttribute(397, "style", "height: 100px !important;");
            builder.OpenElement(398, "button");
            builder.AddAttribute(399, "class", "btn btn-primary");
            // Applies the payment without a key event. data-bs-dismiss closes the panel in the
            // browser at the moment of the click, independently of the server handler, so the
            // panel disappears even if aplicarPago refuses the payment.
            builder.AddAttribute(400, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => aplicarPago()));
            builder.AddAttribute(401, "data-bs-dismiss", "offcanvas");
            builder.AddContent(402, "Aplicar pago");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(403, "\r\n\r\n                ");
            builder.OpenElement(404, "div");
            builder.AddAttribute(405, "class", "row align-items-center mt-4 mb-1 ml-1 mr-2");
            // The payment-concept picker is rendered only when visibleConcepto is true. When the
            // flag is false the element is absent rather than hidden, so it keeps no UI state
            // between renders.
            if (visibleConcepto)
            {
                builder.OpenElement(406, "div");
                builder.AddAttribute(407, "class", "col-5");
                builder.AddMarkupContent(408, "<label class=\"text-left text-body\">Concepto de pago</label>\r\n                            ");
                builder.OpenComponent<DxComboBox<ConceptoDocumentoDto, ConceptoDocumentoDto>>(409);
                builder.AddComponentParameter(410, "Data", ConceptosPagos);
                builder.AddComponentParameter(411, "TextFieldName", "CNOMBRECONCEPTO");
                builder.AddComponentParameter(412, "ListRenderMode", ListRenderMode.Virtual);
                builder.AddComponentParameter(413, "CssClass", "col-6");
                builder.AddComponentParameter(414, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
                builder.AddComponentParameter(415, "DropDownCssClass", "my-dropdown");
                // Bound to conceptoPago, the same field as the payment-concept picker in the
                // concepts modal, so a choice made in either one shows in both.
                builder.AddComponentParameter(416, "Value", conceptoPago);
                builder.AddComponentParameter(417, "ValueChanged", EventCallback.Factory.Create<ConceptoDocumentoDto>(this, value => conceptoPago = value));
                builder.AddComponentParameter(418, "ValueExpression", (Expression<Func<ConceptoDocumentoDto>>)(() => conceptoPago));
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.OpenElement(419, "div");
            builder.AddAttribute(420, "class", "col-12");
            builder.OpenElement(421, "label");
            builder.AddAttribute(422, "class", "h4 m-0 text-end text-body");
            builder.AddContent(423, "Capturado: $");
            // totalCapturado and cambioVenta are read on every render. They change on screen only
            // after a handler updates them and the component re-renders, such as after the keyup
            // handlers on the payment fields.
            builder.AddContent(424, totalCapturado);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(425, "\r\n                    ");
            builder.OpenElement(426, "div");
            builder.AddAttribute(427, "class", "col-12");
            builder.OpenElement(428, "label");
            builder.AddAttribute(429, "class", "h4 m-0 text-break text-wrap text-body");
            builder.AddAttribute(430, "Style", "text-align-last: justify;");
            builder.AddContent(431, "Cambio: $");
            builder.AddContent(432, cambioVenta);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(433, "\r\n                <label class=\"pr-4 pl-4 text-wrap text-break text-left font-weight-bold\" Style=\"font-size: larger\"></label>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(434, "\r\n\r\n\r\n");

            // Características del producto
            builder.OpenElement(435, "div");
            // Features modal. A static backdrop plus data-bs-keyboard false means neither a click
            // outside nor Escape closes it, so it can be left only through the close button,
            // Aceptar or Cancelar.
            builder.AddAttribute(436, "id", "modalCaracteristicas");
            builder.AddAttribute(437, "class", "modal fade");
            builder.AddAttribute(438, "data-bs-backdrop", "static");
            builder.AddAttribute(439, "data-bs-keyboard", "false");
            builder.AddAttribute(440, "tabindex", "-1");
            builder.AddAttribute(441, "aria-hidden", "true");
            builder.AddAttribute(442, "aria-labelledby", "staticBackdropLabel");
            builder.OpenElement(443, "div");
            builder.AddAttribute(444, "class", "modal-dialog modal-dialog-centered modal-xl");
            builder.OpenElement(445, "div");
            builder.AddAttribute(446, "class", "modal-content");
            builder.AddMarkupContent(447, "<div class=\"modal-header\"><h5 class=\"modal-title\"><label class=\"text-body\">Características Producto</label></h5>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(448, "div");
            builder.AddAttribute(449, "class", "modal-body");
            builder.OpenElement(450, "div");
            builder.AddAttribute(451, "class", "container-fluid");
            builder.AddAttribute(452, "style", "margin: 1em 0");
            builder.AddMarkupContent(453, "<br>\r\n                    <label class=\"text-info text-body\"></label>\r\n                    <br>\r\n                    <br>\r\n                    ");
            // Loading panel wrapping the features grid. While PanelVisibleCaracteristicas is true
            // the grid is blocked and shows Cargando, and the callback writes visibility changes
            // raised by the panel back to that field.
            builder.OpenComponent<DxLoadingPanel>(454);
            builder.AddComponentParameter(455, "IsContentBlocked", true);
            builder.AddComponentParameter(456, "ApplyBackgroundShading", true);
            builder.AddComponentParameter(457, "IndicatorAreaVisible", false);
            builder.AddComponentParameter(458, "Text", "Cargando...");
            builder.AddComponentParameter(459, "Visible", PanelVisibleCaracteristicas);
            builder.AddComponentParameter(460, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => PanelVisibleCaracteristicas = value));
            builder.AddAttribute(461, "ChildContent", (RenderFragment)(contenido =>
            {
                // Grid over caracteristicasProducto. The three value columns take their data by
                // field name, CVALORCARACTERISTICA1 to CVALORCARACTERISTICA3, so those strings
                // must match the row type's properties exactly.
                contenido.OpenComponent<DxGrid>(462);
                contenido.AddComponentParameter(463, "Data", caracteristicasProducto);
                contenido.AddComponentParameter(464, "TextWrapEnabled", false);
                contenido.AddComponentParameter(465, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
                contenido.AddComponentParameter(466, "AllowSelectRowByClick", true);
                contenido.AddComponentParameter(467, "PageSize", 15);
                contenido.AddComponentParameter(468, "CssClass", "mr-0");
                contenido.AddComponentParameter(469, "HighlightRowOnHover", "true");
                contenido.AddAttribute(470, "Columns", (RenderFragment)(columnas =>
                {
                    columnas.OpenComponent<DxGridDataColumn>(471);
                    columnas.AddComponentParameter(472, "FieldName", "CVALORCARACTERISTICA1");
                    columnas.AddComponentParameter(473, "Caption", "Tipo característica 1");
                    columnas.AddComponentParameter(474, "AllowSort", (bool?)false);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(475, "\r\n\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(476);
                    columnas.AddComponentParameter(477, "FieldName", "CVALORCARACTERISTICA2");
                    columnas.AddComponentParameter(478, "Caption", "Tipo característica 2");
                    columnas.AddComponentParameter(479, "AllowSort", (bool?)false);
                    // The second and third feature columns follow caracteristica2 and
                    // caracteristica3, while the first column carries no Visible parameter and
                    // stays shown.
                    columnas.AddComponentParameter(480, "Visible", caracteristica2);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(481, "\r\n\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(482);
                    columnas.AddComponentParameter(483, "FieldName", "CVALORCARACTERISTICA3");
                    columnas.AddComponentParameter(484, "Caption", "Tipo característica 3");
                    columnas.AddComponentParameter(485, "AllowSort", (bool?)false);
                    columnas.AddComponentParameter(486, "Visible", caracteristica3);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(487, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(488);
                    columnas.AddComponentParameter(489, "Caption", "Cantidad");
                    columnas.AddComponentParameter(490, "Width", "130px");
                    columnas.AddComponentParameter(491, "AllowSort", (bool?)false);
                    // The quantity column is keyed by CIDCaracteristica, so each cell's context
                    // Value is that id. The unboxing cast to int in the change handler requires
                    // the property to hold an int.
                    columnas.AddComponentParameter(492, "FieldName", "CIDCaracteristica");
                    columnas.AddAttribute(493, "CellDisplayTemplate", new RenderFragment<GridDataColumnCellDisplayTemplateContext>(context => celda =>
                    {
                        celda.OpenElement(494, "div");
                        celda.AddAttribute(495, "class", "col-6");
                        celda.OpenElement(496, "input");
                        // The value attribute is the constant 0.00, not a binding. A typed
                        // quantity lives only in the browser input and reaches the component
                        // solely through the change argument, and because the constant never
                        // changes between renders, the diff never writes it back over the typed
                        // text.
                        celda.AddAttribute(497, "value", "0.00");
                        celda.AddAttribute(498, "class", "form-control");
                        // onchange fires when the input loses focus or Enter is pressed after an
                        // edit. AgregarCaracteristicas then gets the feature id, the raw change
                        // event holding the typed text, and the row cast to
                        // CaracteristicasProductos.
                        celda.AddAttribute(499, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => AgregarCaracteristicas((int)context.Value, e, (CaracteristicasProductos)context.DataItem)));
                        celda.AddAttribute(500, "width", "100px");
                        celda.CloseElement();
                        celda.CloseElement();
                    }));
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(501, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(502);
                    // existencia feeds the read-only stock column, with sorting off like the rest
                    // of the columns.
                    columnas.AddComponentParameter(503, "FieldName", "existencia");
                    columnas.AddComponentParameter(504, "Caption", "Existencias");
                    columnas.AddComponentParameter(505, "AllowSort", (bool?)false);
                    columnas.CloseComponent();
                }));
                contenido.AddComponentReferenceCapture(506, value => gridCaracteristicas = (DxGrid)value);
                contenido.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(507, "\r\n            ");
            builder.OpenElement(508, "div");
            builder.AddAttribute(509, "class", "modal-footer");
            builder.OpenElement(510, "div");
            builder.AddAttribute(511, "class", "container-fluid");
            builder.OpenElement(512, "div");
            builder.AddAttribute(513, "class", "row");
            builder.OpenElement(514, "div");
            builder.AddAttribute(515, "class", "col-4");
            builder.OpenElement(516, "button");
            builder.AddAttribute(517, "ID", "btnAceptarCaracteristicas");
            builder.AddAttribute(518, "class", "btn btn-primary");
            // AceptarCaracteristicas runs on click while data-bs-dismiss closes the modal at that
            // same click. If a quantity input still has focus, pressing the button blurs it first,
            // so its change event is handled before AceptarCaracteristicas runs.
            builder.AddAttribute(519, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AceptarCaracteristicas));
            builder.AddAttribute(520, "data-bs-dismiss", "modal");
            builder.AddMarkupContent(521, "\r\n                                Aceptar\r\n                            ");
            builder.CloseElement();
            builder.AddMarkupContent(522, "\r\n                            ");
            // Cancelar has no handler and only closes the modal. Quantities already handed to
            // AgregarCaracteristicas through change events are not taken back here.
            builder.AddMarkupContent(523, "<button ID=\"btnCerraModalCaracteristicas\" class=\"btn btn-secondary\" data-bs-dismiss=\"modal\">Cancelar</button>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(524, "\r\n\r\n");

            // Capas, lotes y series
            builder.OpenElement(525, "div");
            // Lots, layers and series modal. Unlike the features modal it keeps Bootstrap's
            // default backdrop and keyboard closing, so a click outside or Escape closes it
            // without running any handler.
            builder.AddAttribute(526, "id", "modalCapas");
            builder.AddAttribute(527, "class", "modal fade");
            builder.AddAttribute(528, "role", "dialog");
            builder.AddAttribute(529, "tabindex", "-1");
            builder.OpenElement(530, "div");
            builder.AddAttribute(531, "class", "modal-dialog modal-dialog-centered modal-xl");
            builder.OpenElement(532, "div");
            builder.AddAttribute(533, "class", "modal-content");
            builder.AddMarkupContent(534, "<div class=\"modal-header\"><h5 class=\"modal-title\"><label class=\"text-body\">Detalle Producto</label></h5>\r\n\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(535, "div");
            builder.AddAttribute(536, "class", "modal-body");
            builder.OpenElement(537, "div");
            builder.AddAttribute(538, "class", "container-fluid");
            builder.AddAttribute(539, "style", "margin: 1em 0;");
            builder.AddMarkupContent(540, "<label class=\"text-info text-body\"></label>\r\n                    ");
            // Same loading-panel arrangement as the features modal, driven by PanelVisibleCapas.
            builder.OpenComponent<DxLoadingPanel>(541);
            builder.AddComponentParameter(542, "IsContentBlocked", true);
            builder.AddComponentParameter(543, "ApplyBackgroundShading", true);
            builder.AddComponentParameter(544, "IndicatorAreaVisible", false);
            builder.AddComponentParameter(545, "Text", "Cargando...");
            builder.AddComponentParameter(546, "Visible", PanelVisibleCapas);
            builder.AddComponentParameter(547, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => PanelVisibleCapas = value));
            builder.AddAttribute(548, "ChildContent", (RenderFragment)(contenido =>
            {
                // Grid over capasProductos with multiple selection and row-click selection
                // enabled, rows highlighted on hover, 15 per page.
                contenido.OpenComponent<DxGrid>(549);
                contenido.AddComponentParameter(550, "Data", capasProductos);
                contenido.AddComponentParameter(551, "TextWrapEnabled", false);
                contenido.AddComponentParameter(552, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
                contenido.AddComponentParameter(553, "AllowSelectRowByClick", true);
                contenido.AddComponentParameter(554, "PageSize", 15);
                contenido.AddComponentParameter(555, "CssClass", "mr-0");
                contenido.AddComponentParameter(556, "SelectionMode", GridSelectionMode.Multiple);
                contenido.AddComponentParameter(557, "HighlightRowOnHover", "true");
                contenido.AddAttribute(558, "Columns", (RenderFragment)(columnas =>
                {
                    columnas.OpenComponent<DxGridSelectionColumn>(559);
                    // The checkbox column is shown only when visibleCapasSeries is true, the same
                    // flag as the serial-number column.
                    columnas.AddComponentParameter(560, "Visible", visibleCapasSeries);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(561, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(562);
                    // Column visibility follows three flags. visibleCapasSeries controls the
                    // serial number. visibleLotes controls lot number, expiry date and manufacture
                    // date. visiblePedimentos controls Aduana, Número Aduana, Fecha pedimento and
                    // Clave SAT.
                    columnas.AddComponentParameter(563, "FieldName", "CNUMEROSERIE");
                    columnas.AddComponentParameter(564, "Caption", "Numero serie");
                    columnas.AddComponentParameter(565, "AllowSort", (bool?)false);
                    columnas.AddComponentParameter(566, "Visible", visibleCapasSeries);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(567, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(568);
                    columnas.AddComponentParameter(569, "FieldName", "CNUMEROLOTE");
                    columnas.AddComponentParameter(570, "Caption", "Número lote");
                    columnas.AddComponentParameter(571, "AllowSort", (bool?)false);
                    columnas.AddComponentParameter(572, "Visible", visibleLotes);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(573, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(574);
                    columnas.AddComponentParameter(575, "FieldName", "CADUANA");
                    columnas.AddComponentParameter(576, "Caption", "Aduana");
                    columnas.AddComponentParameter(577, "AllowSort", (bool?)false);
                    columnas.AddComponentParameter(578, "Visible", visiblePedimentos);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(579, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(580);
                    columnas.AddComponentParameter(581, "FieldName", "CNUMADUANA");
                    columnas.AddComponentParameter(582, "Caption", "Número Aduana");
                    columnas.AddComponentParameter(583, "AllowSort", (bool?)false);
                    columnas.AddComponentParameter(584, "Visible", visiblePedimentos);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(585, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(586);
                    columnas.AddComponentParameter(587, "FieldName", "CFECHACADUCIDAD");
                    columnas.AddComponentParameter(588, "Caption", "Fecha caducidad");
                    columnas.AddComponentParameter(589, "AllowSort", (bool?)false);
                    columnas.AddComponentParameter(590, "Visible", visibleLotes);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(591, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(592);
                    columnas.AddComponentParameter(593, "FieldName", "CFECHAPEDIMENTO");
                    columnas.AddComponentParameter(594, "Caption", "Fecha pedimento");
                    columnas.AddComponentParameter(595, "AllowSort", (bool?)false);
                    columnas.AddComponentParameter(596, "Visible", visiblePedimentos);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(597, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(598);
                    columnas.AddComponentParameter(599, "FieldName", "CCLAVESAT");
                    columnas.AddComponentParameter(600, "Caption", "Clave SAT");
                    columnas.AddComponentParameter(601, "AllowSort", (bool?)false);
                    columnas.AddComponentParameter(602, "Visible", visiblePedimentos);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(603, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(604);
                    columnas.AddComponentParameter(605, "FieldName", "CFECHAFABRICACION");
                    columnas.AddComponentParameter(606, "Caption", "Fecha fabricacion");
                    columnas.AddComponentParameter(607, "AllowSort", (bool?)false);
                    columnas.AddComponentParameter(608, "Visible", visibleLotes);
                    columnas.CloseComponent();
                    columnas.AddMarkupContent(609, "\r\n                                ");
                    columnas.OpenComponent<DxGridDataColumn>(610);
                    columnas.AddComponentParameter(611, "Caption", "Cantidad");
                    columnas.AddComponentParameter(612, "Width", "130px");
                    columnas.AddComponentParameter(613, "AllowSort", (bool?)false);
                    // The quantity column is keyed by CIDCAPA and shown only with visibleCapas. As
                    // in the features modal, the input starts at a constant 0.00, and the typed
                    // amount reaches the component only through its change event.
                    columnas.AddComponentParameter(614, "FieldName", "CIDCAPA");
                    columnas.AddComponentParameter(615, "Visible", visibleCapas);
                    columnas.AddAttribute(616, "CellDisplayTemplate", new RenderFragment<GridDataColumnCellDisplayTemplateContext>(context => celda =>
                    {
                        celda.OpenElement(617, "div");
                        celda.AddAttribute(618, "class", "col-6");
                        celda.OpenElement(619, "input");
                        celda.AddAttribute(620, "value", "0.00");
                        celda.AddAttribute(621, "class", "form-control");
                        // AgregarCapa gets the layer id and the change event but not the row
                        // object. The int cast unboxes the cell value, so CIDCAPA must be an int
                        // on the row type.
                        celda.AddAttribute(622, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => AgregarCapa((int)context.Value, e)));
                        celda.CloseElement();
                        celda.CloseElement();
                    }));
                    columnas.CloseComponent();
                }));
                contenido.AddComponentReferenceCapture(623, value => gridCapas = (DxGrid)value);
                contenido.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(624, "\r\n                ");
            builder.OpenElement(625, "div");
            builder.AddAttribute(626, "class", "modal-footer");
            builder.OpenElement(627, "div");
            builder.AddAttribute(628, "class", "container-fluid");
            builder.OpenElement(629, "div");
            builder.AddAttribute(630, "class", "row");
            builder.OpenElement(631, "div");
            builder.AddAttribute(632, "class", "col text-end");
            builder.OpenElement(633, "button");
            builder.AddAttribute(634, "ID", "btnAceptarCapas");
            // Two Aceptar buttons share this footer. visibleCapasClase goes on the one calling
            // AceptarCapas and visibleCapasSeriesClase on the one calling AceptarSeries, so those
            // two class fields are what tells the buttons apart on screen.
            builder.AddAttribute(635, "class", "btn btn-primary " + visibleCapasClase);
            builder.AddAttribute(636, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AceptarCapas()));
            builder.AddAttribute(637, "data-bs-dismiss", "modal");
            builder.AddContent(638, "Aceptar");
            builder.CloseElement();
            builder.AddMarkupContent(639, "\r\n                                ");
            builder.OpenElement(640, "button");
            builder.AddAttribute(641, "ID", "btnAceptarSeries");
            builder.AddAttribute(642, "class", "btn btn-primary " + visibleCapasSeriesClase);
            // AceptarSeries runs at the click as the modal closes. gridCapas gives the component
            // access to this grid's state, such as the rows picked in the selection column.
            builder.AddAttribute(643, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AceptarSeries()));
            builder.AddAttribute(644, "data-bs-dismiss", "modal");
            builder.AddContent(645, "Aceptar");
            builder.CloseElement();
            builder.AddMarkupContent(646, "\r\n                                ");
            // Cerrar only closes the modal. Layer quantities already passed to AgregarCapa are not
            // reversed here.
            builder.AddMarkupContent(647, "<button ID=\"btnCerrarCapas\" class=\"btn btn-secondary\" data-bs-dismiss=\"modal\">Cerrar</button>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(648, "\r\n\r\n");

            // Descuento global
            builder.OpenElement(649, "div");
            // Global discount modal. The inline display none keeps it hidden until Bootstrap shows
            // it.
            builder.AddAttribute(650, "id", "divAplicarDescGlobalModal");
            builder.AddAttribute(651, "class", "modal fade");
            builder.AddAttribute(652, "tabindex", "-1");
            builder.AddAttribute(653, "role", "dialog");
            builder.AddAttribute(654, "style", "display: none;");
            builder.OpenElement(655, "div");
            builder.AddAttribute(656, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(657, "role", "document");
            builder.OpenElement(658, "div");
            builder.AddAttribute(659, "class", "modal-content");
            builder.AddMarkupContent(660, "<div class=\"modal-header\"><h4 class=\"modal-title\">% Descuento Global</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(661, "div");
            builder.AddAttribute(662, "class", "modal-body");
            builder.OpenElement(663, "div");
            builder.AddAttribute(664, "class", "container");
            builder.OpenElement(665, "div");
            builder.AddAttribute(666, "class", "row align-items-center");
            builder.OpenElement(667, "div");
            builder.AddAttribute(668, "class", "col-12");
            builder.OpenElement(669, "input");
            builder.AddAttribute(670, "ID", "txtAplicarPorcDescGlobal");
            builder.AddAttribute(671, "type", "text");
            builder.AddAttribute(672, "class", "form-control text-end CapturaImportePago ValidarFormato FormatoPorcentaje");
            // MaxLength is rendered as an HTML attribute, and HTML attribute names ignore case, so
            // the browser limits the entry to five characters.
            builder.AddAttribute(673, "MaxLength", "5");
            // DescuentoGlobal is bound on change with the current culture, so the text is parsed
            // only when the box loses focus or Enter is pressed, not on each keystroke.
            builder.AddAttribute(674, "value", BindConverter.FormatValue(DescuentoGlobal));
            builder.AddAttribute(675, "onchange", EventCallback.Factory.CreateBinder(this, value => DescuentoGlobal = value, DescuentoGlobal));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(676, "\r\n            ");
            builder.OpenElement(677, "div");
            builder.AddAttribute(678, "class", "modal-footer");
            builder.AddMarkupContent(679, "<label class=\"lblMensajeError text-body\"></label>\r\n\r\n                ");
            builder.OpenElement(680, "button");
            builder.AddAttribute(681, "Text", "Aceptar");
            builder.AddAttribute(682, "class", "btn btn-primary");
            builder.AddAttribute(683, "data-role", "AceptarModal");
            builder.AddAttribute(684, "data-bs-dismiss", "modal");
            // By the time aceptarDescuentoGlobal runs, DescuentoGlobal already holds the typed
            // text, because pressing the button blurs the box and its change event is handled
            // first.
            builder.AddAttribute(685, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => aceptarDescuentoGlobal()));
            builder.AddContent(686, "Aceptar");
            builder.CloseElement();
            builder.AddMarkupContent(687, "\r\n                ");
            builder.AddMarkupContent(688, "<button Text=\"Cancelar\" class=\"btn btn-secondary\" data-bs-dismiss=\"modal\" data-role=\"CerrarModal\">Cerrar</button>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(689, "\r\n\r\n");

            // Descuento por producto
            builder.OpenElement(690, "div");
            // Per-line discount modal, laid out like the global one but bound to
            // DescuentoProducto.
            builder.AddAttribute(691, "id", "divAplicarDescProductoModal");
            builder.AddAttribute(692, "class", "modal fade");
            builder.AddAttribute(693, "tabindex", "-1");
            builder.AddAttribute(694, "role", "dialog");
            builder.AddAttribute(695, "style", "display: none;");
            builder.OpenElement(696, "div");
            builder.AddAttribute(697, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(698, "role", "document");
            builder.OpenElement(699, "div");
            builder.AddAttribute(700, "class", "modal-content");
            builder.AddMarkupContent(701, "<div class=\"modal-header\"><h4 class=\"modal-title\">% Descuento Producto</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(702, "div");
            builder.AddAttribute(703, "class", "modal-body");
            builder.OpenElement(704, "div");
            builder.AddAttribute(705, "class", "container");
            builder.OpenElement(706, "div");
            builder.AddAttribute(707, "class", "row align-items-center");
            builder.OpenElement(708, "div");
            builder.AddAttribute(709, "class", "col-12");
            builder.OpenElement(710, "input");
            builder.AddAttribute(711, "type", "text");
            builder.AddAttribute(712, "class", "form-control text-end CapturaImportePago ValidarFormato FormatoPorcentaje");
            builder.AddAttribute(713, "MaxLength", "5");
            builder.AddAttribute(714, "value", BindConverter.FormatValue(DescuentoProducto));
            builder.AddAttribute(715, "onchange", EventCallback.Factory.CreateBinder(this, value => DescuentoProducto = value, DescuentoProducto));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(716, "\r\n            ");
            builder.OpenElement(717, "div");
            builder.AddAttribute(718, "class", "modal-footer");
            builder.AddMarkupContent(719, "<label class=\"lblMensajeError text-body\"></label>\r\n\r\n                ");
            builder.OpenElement(720, "button");
            builder.AddAttribute(721, "Text", "Aceptar");
            builder.AddAttribute(722, "class", "btn btn-primary");
            builder.AddAttribute(723, "data-bs-dismiss", "modal");
            // The same blur-before-click order holds here, so aceptarDescuentoProducto runs after
            // DescuentoProducto has taken the typed text.
            builder.AddAttribute(724, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => aceptarDescuentoProducto()));
            builder.AddAttribute(725, "data-role", "AceptarModal");
            builder.AddContent(726, "Aceptar");
            builder.CloseElement();
            builder.AddMarkupContent(727, "\r\n                ");
            builder.AddMarkupContent(728, "<button Text=\"Cancelar\" class=\"btn btn-secondary\" data-bs-dismiss=\"modal\" data-role=\"CerrarModal\">Cerrar</button>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(729, "\r\n\r\n");

            // Observaciones del movimiento
            builder.OpenElement(730, "div");
            // Line-notes modal. The browser caps the note at 255 characters through MaxLength.
            builder.AddAttribute(731, "id", "divObservacionesDetalleModal");
            builder.AddAttribute(732, "class", "modal fade");
            builder.AddAttribute(733, "tabindex", "-1");
            builder.AddAttribute(734, "role", "dialog");
            builder.AddAttribute(735, "style", "display: none;");
            builder.OpenElement(736, "div");
            builder.AddAttribute(737, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(738, "role", "document");
            builder.OpenElement(739, "div");
            builder.AddAttribute(740, "class", "modal-content");
            builder.AddMarkupContent(741, "<div class=\"modal-header\"><h4 runat=\"server\" class=\"modal-title\">Observaciones Producto</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(742, "div");
            builder.AddAttribute(743, "class", "modal-body");
            builder.OpenElement(744, "div");
            builder.AddAttribute(745, "class", "container");
            builder.OpenElement(746, "div");
            builder.AddAttribute(747, "class", "row align-items-center");
            builder.OpenElement(748, "div");
            builder.AddAttribute(749, "class", "col-12");
            builder.OpenElement(750, "input");
            builder.AddAttribute(751, "class", "form-control ");
            builder.AddAttribute(752, "MaxLength", "255");
            builder.AddAttribute(753, "Rows", "4");
            builder.AddAttribute(754, "TextMode", "MultiLine");
            builder.AddAttribute(755, "TabIndex", "12");
            // ObservacionDetalleMovto is stored on change, meaning when the box loses focus, not
            // while typing.
            builder.AddAttribute(756, "value", BindConverter.FormatValue(ObservacionDetalleMovto));
            builder.AddAttribute(757, "onchange", EventCallback.Factory.CreateBinder(this, value => ObservacionDetalleMovto = value, ObservacionDetalleMovto));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(758, "\r\n            ");
            builder.OpenElement(759, "div");
            builder.AddAttribute(760, "class", "modal-footer");
            builder.OpenElement(761, "button");
            builder.AddAttribute(762, "Text", "Aceptar");
            builder.AddAttribute(763, "class", "btn btn-primary");
            // actualizaObservacionesMovto runs after the note's change event has been handled, for
            // the same blur-before-click reason as in the discount modals.
            builder.AddAttribute(764, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => actualizaObservacionesMovto()));
            builder.AddAttribute(765, "data-bs-dismiss", "modal");
            builder.AddAttribute(766, "data-role", "AceptarModal");
            builder.AddContent(767, "Aceptar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(768, "\r\n");

            // Observaciones de la venta
            builder.OpenElement(769, "div");
            // Sale-notes modal bound to ObservacionVenta, with the same 255-character limit.
            builder.AddAttribute(770, "id", "divObservacionesVentaModal");
            builder.AddAttribute(771, "class", "modal fade");
            builder.AddAttribute(772, "tabindex", "-1");
            builder.AddAttribute(773, "role", "dialog");
            builder.AddAttribute(774, "style", "display: none;");
            builder.OpenElement(775, "div");
            builder.AddAttribute(776, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(777, "role", "document");
            builder.OpenElement(778, "div");
            builder.AddAttribute(779, "class", "modal-content");
            builder.AddMarkupContent(780, "<div class=\"modal-header\"><h4 runat=\"server\" class=\"modal-title\">Observaciones Producto</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(781, "div");
            builder.AddAttribute(782, "class", "modal-body");
            builder.OpenElement(783, "div");
            builder.AddAttribute(784, "class", "container");
            builder.OpenElement(785, "div");
            builder.AddAttribute(786, "class", "row align-items-center");
            builder.OpenElement(787, "div");
            builder.AddAttribute(788, "class", "col-12");
            builder.OpenElement(789, "input");
            builder.AddAttribute(790, "class", "form-control ");
            builder.AddAttribute(791, "MaxLength", "255");
            builder.AddAttribute(792, "Rows", "4");
            builder.AddAttribute(793, "TextMode", "MultiLine");
            builder.AddAttribute(794, "TabIndex", "12");
            // The note is stored when the input's change event fires, and that alone puts it into
            // ObservacionVenta.
            builder.AddAttribute(795, "value", BindConverter.FormatValue(ObservacionVenta));
            builder.AddAttribute(796, "onchange", EventCallback.Factory.CreateBinder(this, value => ObservacionVenta = value, ObservacionVenta));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(797, "\r\n            ");
            // This Aceptar button is raw markup with no handler and only closes the modal.
            // Pressing it blurs the input, which commits the change, so the note is stored even
            // though the button runs no server code.
            builder.AddMarkupContent(798, "<div class=\"modal-footer\"><button Text=\"Aceptar\" class=\"btn btn-primary\" data-bs-dismiss=\"modal\" data-role=\"AceptarModal\">Aceptar</button></div>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(799, "\r\n");

            // Referencia de la venta
            builder.OpenElement(800, "div");
            // Reference modal, built like the sale-notes modal but bound to ReferenciaVenta.
            builder.AddAttribute(801, "id", "divReferenciaVentaModal");
            builder.AddAttribute(802, "class", "modal fade");
            builder.AddAttribute(803, "tabindex", "-1");
            builder.AddAttribute(804, "role", "dialog");
            builder.AddAttribute(805, "style", "display: none;");
            builder.OpenElement(806, "div");
            builder.AddAttribute(807, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(808, "role", "document");
            builder.OpenElement(809, "div");
            builder.AddAttribute(810, "class", "modal-content");
            builder.AddMarkupContent(811, "<div class=\"modal-header\"><h4 runat=\"server\" class=\"modal-title\">Observaciones Producto</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(812, "div");
            builder.AddAttribute(813, "class", "modal-body");
            builder.OpenElement(814, "div");
            builder.AddAttribute(815, "class", "container");
            builder.OpenElement(816, "div");
            builder.AddAttribute(817, "class", "row align-items-center");
            builder.OpenElement(818, "div");
            builder.AddAttribute(819, "class", "col-12");
            builder.OpenElement(820, "input");
            builder.AddAttribute(821, "class", "form-control ");
            builder.AddAttribute(822, "MaxLength", "255");
            builder.AddAttribute(823, "Rows", "4");
            builder.AddAttribute(824, "TextMode", "MultiLine");
            builder.AddAttribute(825, "TabIndex", "12");
            // ReferenciaVenta is stored on change, and nothing else in this modal touches it.
            builder.AddAttribute(826, "value", BindConverter.FormatValue(ReferenciaVenta));
            builder.AddAttribute(827, "onchange", EventCallback.Factory.CreateBinder(this, value => ReferenciaVenta = value, ReferenciaVenta));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(828, "\r\n            ");
            // As with the sale notes, Aceptar only closes the modal. The reference was already
            // stored when pressing it blurred the input.
            builder.AddMarkupContent(829, "<div class=\"modal-footer\"><button Text=\"Aceptar\" class=\"btn btn-primary\" data-bs-dismiss=\"modal\" data-role=\"AceptarModal\">Aceptar</button></div>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(830, "\r\n");

            // Selección de producto
            builder.OpenElement(831, "div");
            builder.AddAttribute(832, "class", "modal fade");
            // Product-choice modal with a static backdrop and keyboard closing off. It can be left
            // only through its close button or by picking a product.
            builder.AddAttribute(833, "id", "divModalProductos");
            builder.AddAttribute(834, "data-bs-backdrop", "static");
            builder.AddAttribute(835, "data-bs-keyboard", "false");
            builder.AddAttribute(836, "tabindex", "-1");
            builder.AddAttribute(837, "aria-labelledby", "staticBackdropLabel");
            builder.AddAttribute(838, "aria-hidden", "true");
            builder.OpenElement(839, "div");
            builder.AddAttribute(840, "class", "modal-dialog modal-dialog-scrollable");
            builder.OpenElement(841, "div");
            builder.AddAttribute(842, "class", "modal-content");
            builder.AddMarkupContent(843, "<div class=\"modal-header\"><h1 class=\"modal-title fs-5\" id=\"staticBackdropLabel\">Seleccione un producto</h1>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(844, "div");
            builder.AddAttribute(845, "class", "modal-body");
            builder.OpenComponent<DxGrid>(846);
            // Virtual scrolling draws only the rows in view, so a long productos list stays light
            // to render. Focused-row tracking and click selection are on.
            builder.AddComponentParameter(847, "Data", productos);
            builder.AddComponentParameter(848, "FocusedRowEnabled", true);
            builder.AddComponentParameter(849, "TextWrapEnabled", false);
            builder.AddComponentParameter(850, "AllowSelectRowByClick", true);
            builder.AddComponentParameter(851, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
            builder.AddComponentParameter(852, "VirtualScrollingEnabled", true);
            builder.AddComponentParameter(853, "PageSize", 7);
            builder.AddAttribute(854, "Columns", (RenderFragment)(columnas =>
            {
                columnas.OpenComponent<DxGridDataColumn>(855);
                columnas.AddComponentParameter(856, "Caption", "Producto");
                columnas.AddComponentParameter(857, "AllowSort", (bool?)false);
                // The cell template builds one clickable line per product showing CNOMBREPRODUCTO
                // followed by CCODIGOPRODUCTO.
                columnas.AddAttribute(858, "CellDisplayTemplate", new RenderFragment<GridDataColumnCellDisplayTemplateContext>(context => celda =>
                {
                    // The data item is cast to admProductos, so productos must hold that type, or
                    // rendering the cell throws.
                    var producto = (admProductos)context.DataItem;
                    celda.OpenElement(859, "div");
                    celda.AddAttribute(860, "class", "col-6");
                    celda.OpenElement(861, "span");
                    celda.AddAttribute(862, "class", "p-1 d-block text-left");
                    // data-bs-dismiss on the span closes the modal in the browser at the same
                    // click that sends the row to AgregarProducto, so choosing a product takes one
                    // click.
                    celda.AddAttribute(863, "data-bs-dismiss", "modal");
                    celda.AddAttribute(864, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AgregarProducto((admProductos)context.DataItem)));
                    celda.AddContent(865, producto.CNOMBREPRODUCTO);
                    celda.AddContent(866, " ");
                    celda.AddContent(867, producto.CCODIGOPRODUCTO);
                    celda.CloseElement();
                    celda.CloseElement();
                }));
                columnas.CloseComponent();
            }));
            // gridProductos holds this grid once it has been rendered and is null before that.
            builder.AddComponentReferenceCapture(868, value => gridProductos = (DxGrid)value);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(869, "\r\n");

            // Teclas rápidas
            builder.AddMarkupContent(870, "<div id=\"divModalTeclasRapidas\" class=\"modal fade\" tabindex=\"-1\" role=\"dialog\" style=\"display: none;\" data-focus=\"false\"><div class=\"modal-dialog modal-dialog-centered modal-lg\"><div class=\"modal-content\"><div class=\"modal-header\"><h4 class=\"modal-title\">Teclas Rápidas</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            <div class=\"modal-body\"><div class=\"container\"><div class=\"row\"><div class=\"col-lg-6\"><div class=\"card\"><div class=\"card-body\"><h6 class=\"card-title\">Acciones Generales</h6>\r\n\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-8\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Actualizar tipo cambio</button></div>\r\n                                        <div class=\"col-4\"><kbd>ALT + T</kbd></div></div>\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-8\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Buscar producto</button></div>\r\n                                        <div class=\"col-4\"><kbd>ALT + B</kbd></div></div>\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Retiros de Efectivo</button></div>\r\n                                        <div class=\"col-3\"><kbd>F10</kbd></div></div>\r\n\r\n                                    <div class=\"row mt-2 align-items-center d-none\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Atajos</button></div>\r\n                                        <div class=\"col-3\"><kbd>F1</kbd></div></div>\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Lista de precios</button></div>\r\n                                        <div class=\"col-3\"><kbd>F1</kbd></div></div></div></div></div>\r\n\r\n                        <div class=\"col-lg-6\"><div class=\"card\"><div class=\"card-body\"><h6 class=\"card-title\">Acciones</h6>\r\n\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Cancelar Venta</button></div>\r\n                                        <div class=\"col-3\"><kbd>F2</kbd></div></div>\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Aplicar Pago</button></div>\r\n                                        <div class=\"col-3\"><kbd title=\"Sobre una forma de pago\">Enter</kbd></div></div>                               \r\n\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Descuento venta</button></div>\r\n                                        <div class=\"col-3\"><kbd>F3</kbd></div></div>\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Descuento Producto</button></div>\r\n                                        <div class=\"col-3\"><kbd>F4</kbd></div></div>\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Observaciones</button></div>\r\n                                        <div class=\"col-3\"><kbd>F5</kbd></div></div>\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Observaciones Producto</button></div>\r\n                                        <div class=\"col-3\"><kbd>F6</kbd></div></div>\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Referencia Venta</button></div>\r\n                                        <div class=\"col-3\"><kbd>F7</kbd></div></div>\r\n\r\n                                    <div class=\"row mt-2 align-items-center d-none\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Eliminar Producto</button></div>\r\n                                        <div class=\"col-3\"><kbd title=\"Sobre un producto\">Supr</kbd></div></div>\r\n\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Poner Venta En Espera</button></div>\r\n                                        <div class=\"col-3\"><kbd>F9</kbd></div></div>\r\n                                    <div class=\"row mt-2 align-items-center\"><div class=\"col-9\"><button type=\"button\" class=\"btn btn-outline-primary btn-sm btn-block\">Modal conceptos</button></div>\r\n                                        <div class=\"col-3\"><kbd title=\"Conceptos de pago y venta\">F12</kbd></div></div></div></div></div></div></div></div>\r\n            <div class=\"modal-footer\"><button type=\"button\" class=\"btn btn-secondary\" data-bs-dismiss=\"modal\" data-role=\"CerrarModal\">Cerrar</button></div></div></div></div>\r\n");

            // Conceptos
            builder.OpenElement(871, "div");
            // Concepts modal. The sale-concept picker is always rendered and is read-only whenever
            // ventaAbierta is false; the payment-concept picker is added only with
            // visibleConcepto.
            builder.AddAttribute(872, "id", "divModalConceptos");
            builder.AddAttribute(873, "class", "modal fade");
            builder.AddAttribute(874, "tabindex", "-1");
            builder.AddAttribute(875, "role", "dialog");
            builder.AddAttribute(876, "style", "display: none;");
            builder.OpenElement(877, "div");
            builder.AddAttribute(878, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(879, "role", "document");
            builder.OpenElement(880, "div");
            builder.AddAttribute(881, "class", "modal-content");
            builder.AddMarkupContent(882, "<div class=\"modal-header\"><h4 class=\"modal-title\">Conceptos</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(883, "div");
            builder.AddAttribute(884, "class", "modal-body");
            builder.OpenElement(885, "div");
            builder.AddAttribute(886, "class", "container");
            builder.OpenElement(887, "div");
            builder.AddAttribute(888, "class", "row align-items-center");
            builder.OpenElement(889, "div");
            builder.AddAttribute(890, "class", "col-5");
            builder.AddMarkupContent(891, "<label class=\"text-left text-body\">Concepto de venta</label>\r\n                            ");
            builder.OpenComponent<DxComboBox<ConceptoDocumentoDto, ConceptoDocumentoDto>>(892);
            builder.AddComponentParameter(893, "InputId", "cmbConceptos");
            // Conceptos supplies the sale concepts, and conceptoVenta holds the chosen one through
            // the binding below.
            builder.AddComponentParameter(894, "Data", Conceptos);
            builder.AddComponentParameter(895, "ReadOnly", !ventaAbierta);
            // Locked while a sale is loaded, like the header pickers. abrirConcepto receives the picked
            // concept directly, while ValueChanged stores it in conceptoVenta.
            builder.AddComponentParameter(896, "SelectedItemChanged", EventCallback.Factory.Create<ConceptoDocumentoDto>(this, c => abrirConcepto(c)));
            builder.AddComponentParameter(897, "TextFieldName", "CNOMBRECONCEPTO");
            builder.AddComponentParameter(898, "CssClass", "col-3");
            builder.AddComponentParameter(899, "DropDownWidthMode", DropDownWidthMode.ContentOrEditorWidth);
            builder.AddComponentParameter(900, "DropDownCssClass", "my-dropdown");
            builder.AddComponentParameter(901, "Value", conceptoVenta);
            builder.AddComponentParameter(902, "ValueChanged", EventCallback.Factory.Create<ConceptoDocumentoDto>(this, value => conceptoVenta = value));
            builder.AddComponentParameter(903, "ValueExpression", (Expression<Func<ConceptoDocumentoDto>>)(() => conceptoVenta));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            // Rendered under the same visibleConcepto flag as the payment panel's picker, and
            // bound to conceptoPago as well.
            if (visibleConcepto)
            {
                builder.OpenElement(904, "div");
                builder.AddAttribute(905, "class", "row align-items-center");
                builder.OpenElement(906, "div");
                builder.AddAttribute(907, "class", "col-5");
                builder.AddMarkupContent(908, "<label class=\"text-left text-body\">Concepto de pago</label>\r\n                                ");
                builder.OpenComponent<DxComboBox<ConceptoDocumentoDto, ConceptoDocumentoDto>>(909);
                builder.AddComponentParameter(910, "Data", ConceptosPagos);
                builder.AddComponentParameter(911, "TextFieldName", "CNOMBRECONCEPTO");
                builder.AddComponentParameter(912, "ListRenderMode", ListRenderMode.Virtual);
                builder.AddComponentParameter(913, "CssClass", "col-6");
                builder.AddComponentParameter(914, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
                builder.AddComponentParameter(915, "DropDownCssClass", "my-dropdown");
                builder.AddComponentParameter(916, "Value", conceptoPago);
                builder.AddComponentParameter(917, "ValueChanged", EventCallback.Factory.Create<ConceptoDocumentoDto>(this, value => conceptoPago = value));
                builder.AddComponentParameter(918, "ValueExpression", (Expression<Func<ConceptoDocumentoDto>>)(() => conceptoPago));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(919, "\r\n            ");
            builder.OpenElement(920, "div");
            builder.AddAttribute(921, "class", "modal-footer");
            builder.AddMarkupContent(922, "<label class=\"lblMensajeError text-body\"></label>\r\n\r\n                ");
            builder.OpenElement(923, "button");
            builder.AddAttribute(924, "Text", "Aceptar");
            builder.AddAttribute(925, "class", "btn btn-primary");
            builder.AddAttribute(926, "data-role", "AceptarModal");
            builder.AddAttribute(927, "data-bs-dismiss", "modal");
            // Aceptar calls abrirConcepto with conceptoVenta. Choosing an item already called
            // abrirConcepto through SelectedItemChanged, so a pick followed by Aceptar calls it
            // twice with the same concept, and abrirConcepto has to cope with being called again.
            builder.AddAttribute(928, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => abrirConcepto(conceptoVenta)));
            builder.AddContent(929, "Aceptar");
            builder.CloseElement();
            builder.AddMarkupContent(930, "\r\n                ");
            builder.AddMarkupContent(931, "<button Text=\"Cancelar\" class=\"btn btn-secondary\" data-bs-dismiss=\"modal\" data-role=\"CerrarModal\">Cerrar</button>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(932, "\r\n");

            // Retiros y depósitos
            builder.OpenElement(933, "div");
            // Cash drop and deposit modal. The Retiro and Depósito radios share the name options,
            // so the browser keeps only one of them checked. A radio raises change only when it
            // becomes checked, calling RetiroSelected or AperturaSelected.
            builder.AddAttribute(934, "id", "divModalRetiros");
            builder.AddAttribute(935, "class", "modal fade");
            builder.AddAttribute(936, "tabindex", "-1");
            builder.AddAttribute(937, "role", "dialog");
            builder.AddAttribute(938, "style", "display: none;");
            builder.OpenElement(939, "div");
            builder.AddAttribute(940, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(941, "role", "document");
            builder.OpenElement(942, "div");
            builder.AddAttribute(943, "class", "modal-content");
            builder.AddMarkupContent(944, "<div class=\"modal-header\"><h5 class=\"modal-title\">Retiros y depósitos</h5>\r\n                <button class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(945, "div");
            builder.AddAttribute(946, "class", "ModalContenido");
            builder.OpenElement(947, "div");
            builder.AddAttribute(948, "class", "container-fluid ModalControles");
            builder.AddAttribute(949, "style", "margin: 1em 0");
            builder.OpenElement(950, "div");
            builder.AddAttribute(951, "class", "row align-items-center");
            builder.OpenElement(952, "div");
            builder.AddAttribute(953, "class", "col-12");
            builder.OpenElement(954, "div");
            // visibleAperturaTurno is appended to the type caption row, the radio row and the
            // concept picker wrapper, so those three share its class text, while the amount row is
            // not affected by it.
            builder.AddAttribute(955, "class", "row " + visibleAperturaTurno);
            builder.AddMarkupContent(956, "<div class=\"col\"><label>Tipo Skim</label></div>");
            builder.CloseElement();
            builder.AddMarkupContent(957, "\r\n\r\n                            ");
            builder.OpenElement(958, "div");
            builder.AddAttribute(959, "class", "row " + visibleAperturaTurno);
            builder.OpenElement(960, "div");
            builder.AddAttribute(961, "class", "col-6");
            builder.OpenElement(962, "label");
            builder.AddAttribute(963, "class", "btn btn-outline-primary btn-block");
            builder.OpenElement(964, "input");
            builder.AddAttribute(965, "type", "radio");
            builder.AddAttribute(966, "name", "options");
            builder.AddAttribute(967, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => RetiroSelected()));
            builder.CloseElement();
            builder.AddMarkupContent(968, "\r\n                                        Retiro\r\n                                    ");
            builder.CloseElement();
            builder.AddMarkupContent(969, "\r\n                                    &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;\r\n                                ");
            builder.CloseElement();
            builder.AddMarkupContent(970, "\r\n                                ");
            builder.OpenElement(971, "div");
            builder.AddAttribute(972, "class", "col-6");
            builder.OpenElement(973, "label");
            // visibleDeposito adds class text only to the Depósito radio's label, not to the
            // Retiro one.
            builder.AddAttribute(974, "class", "btn btn-outline-primary btn-block " + visibleDeposito + " ");
            builder.OpenElement(975, "input");
            builder.AddAttribute(976, "type", "radio");
            builder.AddAttribute(977, "name", "options");
            builder.AddAttribute(978, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, () => AperturaSelected()));
            builder.CloseElement();
            builder.AddMarkupContent(979, "\r\n                                        Depósito\r\n                                    ");
            builder.CloseElement();
            builder.AddMarkupContent(980, "\r\n                                    &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;\r\n                                ");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(981, "\r\n\r\n\r\n                            ");
            builder.OpenElement(982, "div");
            builder.AddAttribute(983, "class", "row align-items-center mt-0 mb-0 pt-3 pb-0");
            builder.OpenElement(984, "div");
            builder.AddAttribute(985, "class", visibleAperturaTurno);
            builder.OpenElement(986, "div");
            builder.AddAttribute(987, "class", "col-12");
            builder.AddMarkupContent(988, "<label>Concepto: </label>\r\n                                        ");
            // Drop concept picker over conceptosSkims, captioned by ConceptoSkim and bound to
            // conceptoSkimSeleccionado. No handler runs on selection.
            builder.OpenComponent<DxComboBox<idsConceptosSkim, idsConceptosSkim>>(989);
            builder.AddComponentParameter(990, "Data", conceptosSkims);
            builder.AddComponentParameter(991, "TextFieldName", "ConceptoSkim");
            builder.AddComponentParameter(992, "CssClass", "form-control");
            builder.AddComponentParameter(993, "DropDownWidthMode", DropDownWidthMode.ContentOrEditorWidth);
            builder.AddComponentParameter(994, "DropDownCssClass", "my-dropdown");
            builder.AddComponentParameter(995, "Value", conceptoSkimSeleccionado);
            builder.AddComponentParameter(996, "ValueChanged", EventCallback.Factory.Create<idsConceptosSkim>(this, value => conceptoSkimSeleccionado = value));
            builder.AddComponentParameter(997, "ValueExpression", (Expression<Func<idsConceptosSkim>>)(() => conceptoSkimSeleccionado));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(998, "\r\n                            ");
            builder.OpenElement(999, "div");
            builder.AddAttribute(1000, "class", "row align-items-center mt-0 mb-0 pt-3 pb-0");
            builder.AddMarkupContent(1001, "<div class=\"col-4\"><label class=\"col-2\">Importe: </label></div>\r\n                                ");
            builder.OpenElement(1002, "div");
            builder.AddAttribute(1003, "class", "col-8");
            builder.OpenElement(1004, "div");
            builder.AddAttribute(1005, "class", "input-group");
            builder.OpenElement(1006, "div");
            builder.AddAttribute(1007, "class", "input-group-prepend");
            builder.OpenComponent<DxComboBox<MonedaDto, MonedaDto>>(1008);
            builder.AddComponentParameter(1009, "Data", monedas);
            builder.AddComponentParameter(1010, "TextFieldName", "CNOMBREMONEDA");
            builder.AddComponentParameter(1011, "CssClass", "form-control");
            builder.AddComponentParameter(1012, "DropDownCssClass", "my-dropdown");
            // MonedaSkimSelectedIndexChanged gets each picked currency, while the binder stores it
            // in monedaSkim, the currency named in the heading of the drop exchange-rate modal.
            builder.AddComponentParameter(1013, "SelectedItemChanged", EventCallback.Factory.Create<MonedaDto>(this, m => MonedaSkimSelectedIndexChanged(m)));
            builder.AddComponentParameter(1014, "Value", monedaSkim);
            builder.AddComponentParameter(1015, "ValueChanged", EventCallback.Factory.Create<MonedaDto>(this, value => monedaSkim = value));
            builder.AddComponentParameter(1016, "ValueExpression", (Expression<Func<MonedaDto>>)(() => monedaSkim));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(1017, "\r\n                                        ");
            builder.OpenElement(1018, "input");
            builder.AddAttribute(1019, "Style", "text-align: right;");
            builder.AddAttribute(1020, "class", "form-control pt-0 pb-0");
            // importeCaja is bound on change using the current culture. Its decimal separator
            // therefore follows that culture, unlike the payment fields, which use the invariant
            // culture.
            builder.AddAttribute(1021, "value", BindConverter.FormatValue(importeCaja));
            builder.AddAttribute(1022, "onchange", EventCallback.Factory.CreateBinder(this, value => importeCaja = value, importeCaja));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1023, "\r\n\r\n                            ");
            builder.OpenElement(1024, "div");
            builder.AddAttribute(1025, "class", "row");
            builder.OpenElement(1026, "div");
            builder.AddAttribute(1027, "class", "col");
            builder.OpenElement(1028, "label");
            // mensajeSkim is shown as plain text under the amount. Setting it and re-rendering is
            // how a message appears in this modal.
            builder.AddContent(1029, mensajeSkim);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1030, "\r\n                ");
            builder.OpenElement(1031, "div");
            builder.AddAttribute(1032, "class", "modal-footer");
            builder.OpenElement(1033, "button");
            builder.AddAttribute(1034, "class", "btn btn-primary " + visibleRetiro);
            // The drop button passes 1 to AceptarRetiroDeposito, and the deposit button below
            // passes 2; visibleRetiro and visibleApertura add class text to each button.
            builder.AddAttribute(1035, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AceptarRetiroDeposito(1)));
            builder.AddAttribute(1036, "data-role", "AceptarModal");
            builder.AddAttribute(1037, "data-bs-dismiss", "modal");
            builder.AddContent(1038, "Aceptar retiro");
            builder.CloseElement();
            builder.AddMarkupContent(1039, "\r\n                    ");
            builder.OpenElement(1040, "button");
            builder.AddAttribute(1041, "class", "btn btn-primary " + visibleApertura);
            builder.AddAttribute(1042, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AceptarRetiroDeposito(2)));
            builder.AddAttribute(1043, "data-role", "AceptarModal");
            builder.AddAttribute(1044, "data-bs-dismiss", "modal");
            builder.AddMarkupContent(1045, "Aceptar depósito");
            builder.CloseElement();
            builder.AddMarkupContent(1046, "\r\n                    ");
            builder.OpenElement(1047, "button");
            builder.AddAttribute(1048, "class", "btn btn-danger");
            builder.AddAttribute(1049, "data-bs-dismiss", "modal");
            // Only this Cerrar button calls CancelarRetiroDeposito. Closing through the header X,
            // a backdrop click or Escape closes the modal without it.
            builder.AddAttribute(1050, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CancelarRetiroDeposito()));
            builder.AddAttribute(1051, "data-role", "CerrarModal");
            builder.AddContent(1052, "Cerrar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1053, "\r\n");

            // Lista de precios
            builder.OpenElement(1054, "div");
            // Price-list modal. A select raises change as soon as an option is picked, so
            // listaSeleccionada is updated before Aceptar, whose raw-markup button only closes the
            // modal.
            builder.AddAttribute(1055, "id", "divListaPrecios");
            builder.AddAttribute(1056, "class", "modal fade");
            builder.AddAttribute(1057, "tabindex", "-1");
            builder.AddAttribute(1058, "role", "dialog");
            builder.AddAttribute(1059, "style", "display: none;");
            builder.OpenElement(1060, "div");
            builder.AddAttribute(1061, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(1062, "role", "document");
            builder.OpenElement(1063, "div");
            builder.AddAttribute(1064, "class", "modal-content");
            builder.AddMarkupContent(1065, "<div class=\"modal-header\"><h4 runat=\"server\" class=\"modal-title\">Lista de precios</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(1066, "div");
            builder.AddAttribute(1067, "class", "modal-body");
            builder.OpenElement(1068, "div");
            builder.AddAttribute(1069, "class", "container");
            builder.OpenElement(1070, "div");
            builder.AddAttribute(1071, "class", "row align-items-center");
            builder.OpenElement(1072, "div");
            builder.AddAttribute(1073, "class", "col-12");
            builder.OpenElement(1074, "select");
            builder.AddAttribute(1075, "class", "form-control form-select");
            // Bound on change. The option value texts are parsed by the binder into the type of
            // listaSeleccionada.
            builder.AddAttribute(1076, "value", BindConverter.FormatValue(listaSeleccionada));
            builder.AddAttribute(1077, "onchange", EventCallback.Factory.CreateBinder(this, value => listaSeleccionada = value, listaSeleccionada));
            builder.SetUpdatesAttributeName("value");
            // The ten options are fixed, with values 1 through 10 matching their captions.
            builder.OpenElement(1078, "option");
            builder.AddAttribute(1079, "value", "1");
            builder.AddContent(1080, "1");
            builder.CloseElement();
            builder.AddMarkupContent(1081, "\r\n                                ");
            builder.OpenElement(1082, "option");
            builder.AddAttribute(1083, "value", "2");
            builder.AddContent(1084, "2");
            builder.CloseElement();
            builder.AddMarkupContent(1085, "\r\n                                ");
            builder.OpenElement(1086, "option");
            builder.AddAttribute(1087, "value", "3");
            builder.AddContent(1088, "3");
            builder.CloseElement();
            builder.AddMarkupContent(1089, "\r\n                                ");
            builder.OpenElement(1090, "option");
            builder.AddAttribute(1091, "value", "4");
            builder.AddContent(1092, "4");
            builder.CloseElement();
            builder.AddMarkupContent(1093, "\r\n                                ");
            builder.OpenElement(1094, "option");
            builder.AddAttribute(1095, "value", "5");
            builder.AddContent(1096, "5");
            builder.CloseElement();
            builder.AddMarkupContent(1097, "\r\n                                ");
            builder.OpenElement(1098, "option");
            builder.AddAttribute(1099, "value", "6");
            builder.AddContent(1100, "6");
            builder.CloseElement();
            builder.AddMarkupContent(1101, "\r\n                                ");
            builder.OpenElement(1102, "option");
            builder.AddAttribute(1103, "value", "7");
            builder.AddContent(1104, "7");
            builder.CloseElement();
            builder.AddMarkupContent(1105, "\r\n                                ");
            builder.OpenElement(1106, "option");
            builder.AddAttribute(1107, "value", "8");
            builder.AddContent(1108, "8");
            builder.CloseElement();
            builder.AddMarkupContent(1109, "\r\n                                ");
            builder.OpenElement(1110, "option");
            builder.AddAttribute(1111, "value", "9");
            builder.AddContent(1112, "9");
            builder.CloseElement();
            builder.AddMarkupContent(1113, "\r\n                                ");
            builder.OpenElement(1114, "option");
            builder.AddAttribute(1115, "value", "10");
            builder.AddContent(1116, "10");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1117, "\r\n            ");
            builder.AddMarkupContent(1118, "<div class=\"modal-footer\"><button Text=\"Aceptar\" class=\"btn btn-primary\" data-bs-dismiss=\"modal\" data-role=\"AceptarModal\">Aceptar</button></div>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1119, "\r\n");

            // Tipo de cambio de la venta
            builder.OpenElement(1120, "div");
            builder.AddAttribute(1121, "id", "divTiposDeCambio");
            builder.AddAttribute(1122, "class", "modal fade");
            builder.AddAttribute(1123, "tabindex", "-1");
            builder.AddAttribute(1124, "role", "dialog");
            builder.AddAttribute(1125, "style", "display: none;");
            builder.OpenElement(1126, "div");
            builder.AddAttribute(1127, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(1128, "role", "document");
            builder.OpenElement(1129, "div");
            builder.AddAttribute(1130, "class", "modal-content");
            builder.OpenElement(1131, "div");
            builder.AddAttribute(1132, "class", "modal-header");
            builder.OpenElement(1133, "h4");
            builder.AddAttribute(1134, "runat", "server");
            builder.AddAttribute(1135, "class", "modal-title");
            builder.AddContent(1136, "Agregue el tipo de cambio para la moneda: ");
            // monedaVenta is dereferenced on every render, even while this modal is hidden, so it
            // must be non-null from the first render onward.
            builder.AddContent(1137, monedaVenta.CNOMBREMONEDA);
            builder.CloseElement();
            builder.AddMarkupContent(1138, "\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
            builder.CloseElement();
            builder.AddMarkupContent(1139, "\r\n            ");
            builder.OpenElement(1140, "div");
            builder.AddAttribute(1141, "class", "modal-body");
            builder.OpenElement(1142, "div");
            builder.AddAttribute(1143, "class", "container");
            builder.OpenElement(1144, "div");
            builder.AddAttribute(1145, "class", "row align-items-center");
            builder.OpenElement(1146, "div");
            builder.AddAttribute(1147, "class", "col-12");
            builder.OpenElement(1148, "input");
            builder.AddAttribute(1149, "class", "form-control ");
            builder.AddAttribute(1150, "MaxLength", "255");
            builder.AddAttribute(1151, "Rows", "4");
            builder.AddAttribute(1152, "TextMode", "MultiLine");
            builder.AddAttribute(1153, "TabIndex", "12");
            // tipoCambio is shared by this modal and the update-rate modal. A value typed in one
            // shows up in the other. Only the Aceptar button decides what is done with it; here it
            // goes to AgregarTipoCambio.
            builder.AddAttribute(1154, "value", BindConverter.FormatValue(tipoCambio));
            builder.AddAttribute(1155, "onchange", EventCallback.Factory.CreateBinder(this, value => tipoCambio = value, tipoCambio));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1156, "\r\n            ");
            builder.OpenElement(1157, "div");
            builder.AddAttribute(1158, "class", "modal-footer");
            builder.OpenElement(1159, "button");
            builder.AddAttribute(1160, "Text", "Aceptar");
            builder.AddAttribute(1161, "class", "btn btn-primary");
            builder.AddAttribute(1162, "data-bs-dismiss", "modal");
            builder.AddAttribute(1163, "data-role", "AceptarModal");
            // AgregarTipoCambio is passed as a method group taking the click's MouseEventArgs. The
            // rate was already stored, because the click blurs the input and its change is handled
            // first.
            builder.AddAttribute(1164, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AgregarTipoCambio));
            builder.AddContent(1165, "Aceptar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1166, "\r\n");

            // Tipo de cambio de retiros y depósitos
            builder.OpenElement(1167, "div");
            builder.AddAttribute(1168, "id", "divTiposDeCambioSkim");
            builder.AddAttribute(1169, "class", "modal fade");
            builder.AddAttribute(1170, "tabindex", "-1");
            builder.AddAttribute(1171, "role", "dialog");
            builder.AddAttribute(1172, "style", "display: none;");
            builder.OpenElement(1173, "div");
            builder.AddAttribute(1174, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(1175, "role", "document");
            builder.OpenElement(1176, "div");
            builder.AddAttribute(1177, "class", "modal-content");
            builder.OpenElement(1178, "div");
            builder.AddAttribute(1179, "class", "modal-header");
            builder.OpenElement(1180, "h4");
            builder.AddAttribute(1181, "runat", "server");
            builder.AddAttribute(1182, "class", "modal-title");
            builder.AddContent(1183, "Agregue el tipo de cambio para la moneda: ");
            // monedaSkim is read in this heading on every render, so it must be non-null even
            // while the modal is hidden.
            builder.AddContent(1184, monedaSkim.CNOMBREMONEDA);
            builder.CloseElement();
            builder.AddMarkupContent(1185, "\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
            builder.CloseElement();
            builder.AddMarkupContent(1186, "\r\n            ");
            builder.OpenElement(1187, "div");
            builder.AddAttribute(1188, "class", "modal-body");
            builder.OpenElement(1189, "div");
            builder.AddAttribute(1190, "class", "container");
            builder.OpenElement(1191, "div");
            builder.AddAttribute(1192, "class", "row align-items-center");
            builder.OpenElement(1193, "div");
            builder.AddAttribute(1194, "class", "col-12");
            builder.OpenElement(1195, "input");
            builder.AddAttribute(1196, "class", "form-control ");
            builder.AddAttribute(1197, "MaxLength", "255");
            builder.AddAttribute(1198, "Rows", "4");
            builder.AddAttribute(1199, "TextMode", "MultiLine");
            builder.AddAttribute(1200, "TabIndex", "12");
            // The drop's own rate, tipoCambioSkim. The button below sends it to
            // AgregarTipoCambioSkim.
            builder.AddAttribute(1201, "value", BindConverter.FormatValue(tipoCambioSkim));
            builder.AddAttribute(1202, "onchange", EventCallback.Factory.CreateBinder(this, value => tipoCambioSkim = value, tipoCambioSkim));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1203, "\r\n            ");
            builder.OpenElement(1204, "div");
            builder.AddAttribute(1205, "class", "modal-footer");
            builder.OpenElement(1206, "button");
            builder.AddAttribute(1207, "Text", "Aceptar");
            builder.AddAttribute(1208, "class", "btn btn-primary");
            builder.AddAttribute(1209, "data-bs-dismiss", "modal");
            builder.AddAttribute(1210, "data-role", "AceptarModal");
            // AgregarTipoCambioSkim runs after the rate input's change event has stored
            // tipoCambioSkim.
            builder.AddAttribute(1211, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AgregarTipoCambioSkim));
            builder.AddContent(1212, "Aceptar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1213, "\r\n");

            // Actualizar tipo de cambio
            builder.OpenElement(1214, "div");
            builder.AddAttribute(1215, "id", "divActualizarTipoCambio");
            builder.AddAttribute(1216, "class", "modal fade");
            builder.AddAttribute(1217, "tabindex", "-1");
            builder.AddAttribute(1218, "role", "dialog");
            builder.AddAttribute(1219, "style", "display: none;");
            builder.OpenElement(1220, "div");
            builder.AddAttribute(1221, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(1222, "role", "document");
            builder.OpenElement(1223, "div");
            builder.AddAttribute(1224, "class", "modal-content");
            builder.OpenElement(1225, "div");
            builder.AddAttribute(1226, "class", "modal-header");
            builder.OpenElement(1227, "h4");
            builder.AddAttribute(1228, "runat", "server");
            builder.AddAttribute(1229, "class", "modal-title");
            builder.AddContent(1230, "Agregue el tipo de cambio para la moneda: ");
            // Same heading on monedaVenta as the sale exchange-rate modal, with the same non-null
            // requirement.
            builder.AddContent(1231, monedaVenta.CNOMBREMONEDA);
            builder.CloseElement();
            builder.AddMarkupContent(1232, "\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>");
            builder.CloseElement();
            builder.AddMarkupContent(1233, "\r\n            ");
            builder.OpenElement(1234, "div");
            builder.AddAttribute(1235, "class", "modal-body");
            builder.OpenElement(1236, "div");
            builder.AddAttribute(1237, "class", "container");
            builder.OpenElement(1238, "div");
            builder.AddAttribute(1239, "class", "row align-items-center");
            builder.OpenElement(1240, "div");
            builder.AddAttribute(1241, "class", "col-12");
            builder.OpenElement(1242, "input");
            builder.AddAttribute(1243, "class", "form-control ");
            builder.AddAttribute(1244, "MaxLength", "255");
            builder.AddAttribute(1245, "Rows", "4");
            builder.AddAttribute(1246, "TextMode", "MultiLine");
            builder.AddAttribute(1247, "TabIndex", "12");
            // The second binding of tipoCambio. This modal's button passes it to
            // ActualizarTipoCambio, so whatever was left in the field from the sale rate modal
            // shows here first.
            builder.AddAttribute(1248, "value", BindConverter.FormatValue(tipoCambio));
            builder.AddAttribute(1249, "onchange", EventCallback.Factory.CreateBinder(this, value => tipoCambio = value, tipoCambio));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1250, "\r\n            ");
            builder.OpenElement(1251, "div");
            builder.AddAttribute(1252, "class", "modal-footer");
            builder.OpenElement(1253, "button");
            builder.AddAttribute(1254, "Text", "Aceptar");
            builder.AddAttribute(1255, "class", "btn btn-primary");
            builder.AddAttribute(1256, "data-bs-dismiss", "modal");
            builder.AddAttribute(1257, "data-role", "AceptarModal");
            // ActualizarTipoCambio is passed as a method group taking the click event, and it runs
            // after tipoCambio has taken the typed value.
            builder.AddAttribute(1258, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ActualizarTipoCambio));
            builder.AddContent(1259, "Aceptar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1260, "\r\n");

            // Confirmar cancelación
            builder.OpenElement(1261, "div");
            // Cancel-sale confirmation. The question is fixed text; the extra input is added only
            // with visibleConcepto.
            builder.AddAttribute(1262, "id", "divConfirmarCancelar");
            builder.AddAttribute(1263, "class", "modal fade");
            builder.AddAttribute(1264, "tabindex", "-1");
            builder.AddAttribute(1265, "role", "dialog");
            builder.AddAttribute(1266, "style", "display: none;");
            builder.OpenElement(1267, "div");
            builder.AddAttribute(1268, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(1269, "role", "document");
            builder.OpenElement(1270, "div");
            builder.AddAttribute(1271, "class", "modal-content");
            builder.AddMarkupContent(1272, "<div class=\"modal-header\"><h4 runat=\"server\" class=\"modal-title\">Cancelar Venta</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.OpenElement(1273, "div");
            builder.AddAttribute(1274, "class", "modal-body");
            builder.OpenElement(1275, "div");
            builder.AddAttribute(1276, "class", "container");
            builder.OpenElement(1277, "div");
            builder.AddAttribute(1278, "class", "row align-items-center");
            builder.AddMarkupContent(1279, "<div class=\"row col-12\"><label>¿Esta seguro de cancelar la venta?</label></div>");
            if (visibleConcepto)
            {
                builder.OpenElement(1280, "div");
                builder.AddAttribute(1281, "class", "row col-12");
                builder.AddMarkupContent(1282, "<label>Contraseña de certificado de concepto</label>\r\n                                ");
                builder.OpenElement(1283, "input");
                builder.AddAttribute(1284, "class", "form-control ");
                builder.AddAttribute(1285, "MaxLength", "255");
                builder.AddAttribute(1286, "Rows", "4");
                builder.AddAttribute(1287, "TextMode", "MultiLine");
                builder.AddAttribute(1288, "TabIndex", "12");
                // contrasenaConcepto is stored on change, so the typed text is in the field before
                // the Aceptar click is handled.
                builder.AddAttribute(1289, "value", BindConverter.FormatValue(contrasenaConcepto));
                builder.AddAttribute(1290, "onchange", EventCallback.Factory.CreateBinder(this, value => contrasenaConcepto = value, contrasenaConcepto));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1291, "\r\n            ");
            builder.OpenElement(1292, "div");
            builder.AddAttribute(1293, "class", "modal-footer");
            builder.OpenElement(1294, "button");
            builder.AddAttribute(1295, "class", "btn btn-primary");
            builder.AddAttribute(1296, "data-bs-dismiss", "modal");
            builder.AddAttribute(1297, "data-role", "AceptarModal");
            // CancelarVenta is a method group taking the click event. The modal closes at the
            // click whatever CancelarVenta decides.
            builder.AddAttribute(1298, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CancelarVenta));
            builder.AddContent(1299, "Aceptar");
            builder.CloseElement();
            builder.AddMarkupContent(1300, "\r\n                ");
            // This button has no handler and only closes the modal, leaving the sale as it was.
            builder.AddMarkupContent(1301, "<button class=\"btn btn-danger\" data-bs-dismiss=\"modal\" data-role=\"CerrarModal\">Cancelar</button>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1302, "\r\n");

            // Eliminar producto
            builder.OpenElement(1303, "div");
            // Remove-line confirmation with a fixed question.
            builder.AddAttribute(1304, "id", "divEliminarProducto");
            builder.AddAttribute(1305, "class", "modal fade");
            builder.AddAttribute(1306, "tabindex", "-1");
            builder.AddAttribute(1307, "role", "dialog");
            builder.AddAttribute(1308, "style", "display: none;");
            builder.OpenElement(1309, "div");
            builder.AddAttribute(1310, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(1311, "role", "document");
            builder.OpenElement(1312, "div");
            builder.AddAttribute(1313, "class", "modal-content");
            builder.AddMarkupContent(1314, "<div class=\"modal-header\"><h4 runat=\"server\" class=\"modal-title\">Eliminar producto</h4>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button></div>\r\n            ");
            builder.AddMarkupContent(1315, "<div class=\"modal-body\"><div class=\"container\"><div class=\"row align-items-center\"><div class=\"col-12\"><label>¿Está seguro que desea eliminar el producto?</label></div></div></div></div>\r\n            ");
            builder.OpenElement(1316, "div");
            builder.AddAttribute(1317, "class", "modal-footer");
            builder.OpenElement(1318, "button");
            builder.AddAttribute(1319, "Text", "Aceptar");
            builder.AddAttribute(1320, "class", "btn btn-primary");
            builder.AddAttribute(1321, "data-bs-dismiss", "modal");
            builder.AddAttribute(1322, "data-role", "AceptarModal");
            // EliminarProudcto receives only the click event, so the line to remove has to come
            // from the component's own state.
            builder.AddAttribute(1323, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, EliminarProudcto));
            builder.AddContent(1324, "Aceptar");
            builder.CloseElement();
            builder.AddMarkupContent(1325, "\r\n                ");
            builder.AddMarkupContent(1326, "<button Text=\"Cancelar\" class=\"btn btn-danger\" data-bs-dismiss=\"modal\" data-role=\"CerrarModal\">Cancelar</button>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(1327, "\r\n\r\n");

            // Page stylesheet, emitted as raw markup on every render. It removes number-input spin
            // buttons, hides the header row of the gvDetalleVenta grid, enlarges payment amounts,
            // and keeps the open-sales strip at 0.07 opacity until hovered. Where .btnCarousel is
            // declared twice, the later opacity of .10 overrides the earlier 0 by source order.
            // The two .widget-stats-sm .stats-link rules merge, with the later margin and padding
            // winning.
            builder.AddMarkupContent(1328, "<style>\r\n    input[type=number]::-webkit-inner-spin-button, \r\n    input[type=number]::-webkit-outer-spin-button { \r\n    -webkit-appearance: none;\r\n    -moz-appearance: none;\r\n    appearance: none;\r\n    margin: 0; \r\n    }\r\n    .gvDetalleVenta table.dxbl-grid-table {\r\n    border:none;\r\n    }\r\n\r\n    .gvDetalleVenta  table.dxbl-grid-table .dxbl-grid-header-row {\r\n    display:none;\r\n    }\r\n\r\n    :is([data-bs-theme=\"dark\"] .quickgrid) {\r\n    --tw-text-opacity: 1; /* text-gray-400 */\r\n    color: rgb(156 163 175 / var(--tw-text-opacity)); /* text-gray-400 */\r\n    }\r\n\r\n    :is([data-bs-theme=\"dark\"] tr) {\r\n    --tw-border-opacity: 1; /* dark:border-gray-700 */\r\n    border-color: rgb(55 65 81 / var(--tw-border-opacity)); /* dark:border-gray-700 */\r\n    }\r\n\r\n\r\n    .border {\r\n    padding: 0;\r\n    }\r\n\r\n    tr {\r\n    height: 10px;\r\n    border-width: 1px; /* border */\r\n    --tw-border-opacity: 1; /* border-gray-200 */\r\n    border-color: rgb(229 231 235 / var(--tw-border-opacity));\r\n    }\r\n\r\n    table {\r\n    height: fit-content;\r\n    }\r\n\r\n    :is([data-bs-theme=\"dark\"] thead) {\r\n    background-color: rgb(55 65 81 / var(--tw-bg-opacity)); /* dark:bg-gray-700 */\r\n    color: rgb(255 255 255 / var(--tw-text-opacity)); /* dark:text-white */\r\n    }\r\n\r\n\r\n    .CapturaImportePago {\r\n    font-size: 2.5rem !important;\r\n    font-weight: 300;\r\n    line-height: 1.2 !important;\r\n    height: auto !important;\r\n    text-align: right !important;\r\n    }\r\n\r\n    .RestaImportePago {\r\n    font-size: 2rem !important;\r\n    }\r\n\r\n    .click-area {\r\n    position: absolute;\r\n    top: 0;\r\n    left: 0;\r\n    right: 0;\r\n    bottom: 0;\r\n    cursor: pointer;\r\n    }\r\n\r\n    .btn-outline-dark:focus {\r\n    color: #fff !important;\r\n    background-color: #343a40;\r\n    border-color: #343a40;\r\n    }\r\n\r\n    .btn-outline-gradient-indigo:focus, .btn-outline-gradient-indigo:hover {\r\n    color: #fff !important;\r\n    background: var(--gradientBlue) !important;\r\n    }\r\n\r\n    .btn-outline-gradient-indigo {\r\n    color: #2c9ad9 !important;\r\n    border-color: #2c9ad9 !important;\r\n    }\r\n\r\n    .btnCarousel {\r\n    position: relative;\r\n    z-index: 10;\r\n    opacity: 0;\r\n    transition: opacity .5s;\r\n    }\r\n\r\n    .ContenedorCarousel {\r\n    opacity: .07;\r\n    }\r\n\r\n    .ContenedorCarousel:hover .btnCarousel {\r\n    opacity: .90;\r\n    }\r\n\r\n    .ContenedorCarousel:hover {\r\n    opacity: 1 !important;\r\n    }\r\n\r\n    .btnCarousel {\r\n    opacity: .10;\r\n    }\r\n\r\n    .btnCarousel:focus-within {\r\n    opacity: .90;\r\n    }\r\n\r\n    .widget-stats-sm {\r\n    min-width: 14rem !important;\r\n    max-width: 16rem !important;\r\n    transition: opacity .5s;\r\n    }\r\n\r\n    .widget-stats-sm .stats-icon {\r\n    z-index: 1 !important;\r\n    top: 0 !important;\r\n    font-size: 30px !important;\r\n    height: 35px !important;\r\n    line-height: 40px !important;\r\n    opacity: 0.6 !important;\r\n    }\r\n\r\n    .widget-stats-sm .stats-info {\r\n    z-index: 2 !important;\r\n    font-size: 30px !important;\r\n    line-height: 40px !important;\r\n    }\r\n\r\n    .widget-stats-sm .stats-link {\r\n    margin-top: -25px !important;\r\n    margin-left: -15px !important;\r\n    margin-right: -15px !important;\r\n    z-index: 3 !important;\r\n    position: relative !important;\r\n    }\r\n\r\n    .widget-stats-sm .stats-link {\r\n    padding: 0px 15px !important;\r\n    margin: auto !important;\r\n    }\r\n</style>");
        }
    }
}
