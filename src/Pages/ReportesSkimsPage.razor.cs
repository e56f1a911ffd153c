/*
 * Renders a skim report page by building its render tree by hand: a blocking loading panel, a row
 * of filters (date range, till, seller, skim type), a query button and a paged results grid.
 * OnInitialized loads the sellers and selects the first. It then loads that seller's tills and the
 * skim types, selects the first of each, and fills the grid once for the default range. Choosing
 * another seller reloads the till list through UsuarioSelectedIndexChanged, and Consultar
 * re-queries with whatever the filter fields hold at that moment. Every repository call returns
 * its list directly, and the loading-panel flag is shared by OnInitialized, OnAfterRenderAsync and
 * Consultar.
 */
using DevExpress.Blazor;
using iVenta.CONTPAQi.Interfaces;
using iVenta.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace iVenta.Pages
{
    /// <summary>
    /// The attribute registers this component with the router under this path, just as a page
    /// directive would.
    /// </summary>
    [Route("/RptSkims")]
    public class ReporteSkims : ComponentBase
    {
        /// <summary>
        /// Repositories supply the sellers, the tills for a user id, the skim types and the skim
        /// rows for a filter, each as a plain List returned without awaiting.
        /// </summary>
        [Inject] IUsuariosVentaRepository<CAC10000Dto> userAccountServiceDto { get; set; }
        [Inject] ICajaVentaRepository<idsCajas> cajasDTO { get; set; }
        [Inject] ITipoSkimVentaRepository<idsTipoSkim> tiposSkimDTO { get; set; }
        [Inject] ISkimsVentaRepository<idsSkims> skimsDTO { get; set; }

        /// <summary>
        /// Both bounds are read from DateTime.Now when the component is constructed, so a page
        /// created at 10:00 starts with the range from 10:00 yesterday to 10:00 today, times of day
        /// included as they are passed on.
        /// </summary>
        DateTime fechaDel = DateTime.Now.AddDays(-1);
        DateTime fechaAl = DateTime.Now;

        private List<idsCajas> CajasUsuario { get; set; }= new();
        /// <summary>
        /// Starts as an empty instance rather than null, so reading IdCaja in OnInitialized and
        /// Consultar does not throw when no till was found.
        /// </summary>
        idsCajas cajaActual =  new idsCajas();

        List<CAC10000Dto> users { get; set; } = new();
        /// <summary>
        /// When TraerTodo returns no users, this blank instance stays selected and its IDUSUARIO is
        /// the id passed to ObtenerCajasUsuario.
        /// </summary>
        CAC10000Dto usuarioCaja = new();

        List<idsSkims> skims { get; set; } = new(); 

        List<idsTipoSkim> tiposSkim { get; set; } = new List<idsTipoSkim>();
        idsTipoSkim tipoSkimSeleccionado = new idsTipoSkim();

        IGrid gridSkims;
        /// <summary>
        /// Drives the panel's Visible parameter; OnInitialized sets it so that the first render
        /// goes out with the panel shown.
        /// </summary>
        bool visibleLoadingPanel = false;

        /// <summary>
        /// Sequence numbers are constants per call site so the renderer's diff can match frames
        /// between renders; any new frame needs a number not used elsewhere in this method, placed
        /// in source order.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxLoadingPanel>(0);
            builder.AddAttribute(1, "CssClass", "w-100");
            builder.AddAttribute(2, "PositionTarget", "#app");
            builder.AddAttribute(3, "IsContentBlocked", true);
            builder.AddAttribute(4, "ApplyBackgroundShading", true);
            builder.AddAttribute(5, "Text", "Procesando...");
            builder.AddAttribute(6, "Visible", visibleLoadingPanel);
            // Lets the panel write its visibility back into the flag, completing a two-way
            // binding.
            builder.AddAttribute(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, v => visibleLoadingPanel = v));
            builder.CloseComponent();

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "container");
            builder.AddMarkupContent(10, "<h1 class=\"page-header\">Reporte de Skims</h1>");

            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "row align-items-center");

            // Fecha inicial
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col-lg-3 col-md-6");
            builder.AddMarkupContent(15, "<span>Del:</span>");
            builder.OpenComponent<DxDateEdit<DateTime>>(16);
            builder.AddAttribute(17, "Date", fechaDel);
            builder.AddAttribute(18, "DateChanged", EventCallback.Factory.Create<DateTime>(this, v => fechaDel = v));
            // Date, DateChanged and DateExpression together form the same binding a bind directive
            // would generate; the expression identifies the bound field for validation.
            builder.AddAttribute(19, "DateExpression", (Expression<Func<DateTime>>)(() => fechaDel));
            builder.CloseComponent();
            builder.CloseElement();

            // Fecha final
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col-lg-3 col-md-6");
            builder.AddMarkupContent(22, "<span>Al:</span>");
            builder.OpenComponent<DxDateEdit<DateTime>>(23);
            builder.AddAttribute(24, "Date", fechaAl);
            builder.AddAttribute(25, "DateChanged", EventCallback.Factory.Create<DateTime>(this, v => fechaAl = v));
            builder.AddAttribute(26, "DateExpression", (Expression<Func<DateTime>>)(() => fechaAl));
            builder.CloseComponent();
            builder.CloseElement();

            // Caja
            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "col-lg-2 col-md-6");
            builder.AddMarkupContent(29, "<span>Caja:</span>");
            builder.OpenComponent<DxComboBox<idsCajas, idsCajas>>(30);
            builder.AddAttribute(31, "id", "cmbCajas");
            // The list reference is read on each render, so when UsuarioSelectedIndexChanged
            // assigns a new list the next render hands it to the combo box.
            builder.AddAttribute(32, "Data", CajasUsuario);
            builder.AddAttribute(33, "TextFieldName", "Nombre");
            builder.AddAttribute(34, "ListRenderMode", ListRenderMode.Virtual);
            builder.AddAttribute(35, "CssClass", "form-control form-control-sm");
            builder.AddAttribute(36, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
            builder.AddAttribute(37, "DropDownCssClass", "my-dropdown");
            builder.AddAttribute(38, "Value", cajaActual);
            builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<idsCajas>(this, v => cajaActual = v));
            builder.AddAttribute(40, "ValueExpression", (Expression<Func<idsCajas>>)(() => cajaActual));
            builder.CloseComponent();
            builder.CloseElement();

            // Vendedor
            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "col-lg-2 col-md-6");
            builder.AddMarkupContent(43, "<span>Vendedor:</span>");
            builder.OpenComponent<DxComboBox<CAC10000Dto, CAC10000Dto>>(44);
            builder.AddAttribute(45, "Data", users);
            builder.AddAttribute(46, "TextFieldName", "NOMBRE");
            builder.AddAttribute(47, "ListRenderMode", ListRenderMode.Virtual);
            builder.AddAttribute(48, "CssClass", "form-control form-control-sm");
            builder.AddAttribute(49, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
            builder.AddAttribute(50, "DropDownCssClass", "my-dropdown obligatorio");
            // Selecting a seller calls UsuarioSelectedIndexChanged to reload the tills, while
            // ValueChanged on the next lines stores the selection in usuarioCaja.
            builder.AddAttribute(51, "SelectedItemChanged", EventCallback.Factory.Create<CAC10000Dto>(this, c => UsuarioSelectedIndexChanged(c)));
            builder.AddAttribute(52, "Value", usuarioCaja);
            builder.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<CAC10000Dto>(this, v => usuarioCaja = v));
            builder.AddAttribute(54, "ValueExpression", (Expression<Func<CAC10000Dto>>)(() => usuarioCaja));
            builder.CloseComponent();
            builder.CloseElement();

            // Tipo de skim
            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "col-lg-2 col-md-6");
            builder.AddMarkupContent(57, "<span>Tipo skim:</span>");
            builder.OpenComponent<DxComboBox<idsTipoSkim, idsTipoSkim>>(58);
            builder.AddAttribute(59, "Data", tiposSkim);
            builder.AddAttribute(60, "TextFieldName", "TipoSkim");
            builder.AddAttribute(61, "ListRenderMode", ListRenderMode.Virtual);
            builder.AddAttribute(62, "CssClass", "form-control form-control-sm");
            builder.AddAttribute(63, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
            builder.AddAttribute(64, "DropDownCssClass", "my-dropdown obligatorio");
            builder.AddAttribute(65, "Value", tipoSkimSeleccionado);
            builder.AddAttribute(66, "ValueChanged", EventCallback.Factory.Create<idsTipoSkim>(this, v => tipoSkimSeleccionado = v));
            builder.AddAttribute(67, "ValueExpression", (Expression<Func<idsTipoSkim>>)(() => tipoSkimSeleccionado));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            // Botón de consulta
            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "row mt-3 text-wrap text-break");
            builder.AddAttribute(70, "style", "line-height: 40px;");
            builder.OpenElement(71, "div");
            builder.AddAttribute(72, "class", "col-12");
            builder.OpenElement(73, "button");
            builder.AddAttribute(74, "class", "btn btn-primary");
            // The callback is created with this component as receiver, so Blazor re-renders it at
            // the handler's first await and again when the task completes; that is what shows and
            // then hides the panel during Consultar.
            builder.AddAttribute(75, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Consultar));
            builder.AddContent(76, "Consultar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(77, "<div class=\"Mensaje\"><label class=\"lblMensajeError\"></label></div>");

            // Resultados
            builder.OpenComponent<DxGrid>(78);
            builder.AddAttribute(79, "Data", skims);
            builder.AddAttribute(80, "AllowSelectRowByClick", true);
            builder.AddAttribute(81, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
            builder.AddAttribute(82, "PageSize", 15);
            builder.AddAttribute(83, "CssClass", "grid-size");
            builder.AddAttribute(84, "FocusedRowEnabled", true);
            // The fragment gets its own builder, so its sequence numbers start again at 0, and
            // each loop pass reuses the same three numbers for one column.
            builder.AddAttribute(85, "Columns", (RenderFragment)(columnas =>
            {
                var definiciones = new[]
                {
                    ("NombreCaja", "Caja"),
                    ("Fecha", "Fecha"),
                    ("ConceptoSkim", "Concepto de skim"),
                    ("Importe", "Importe"),
                    ("ClaveMoneda", "Clave de la moneda"),
                    ("ValorTipoCambio", "Valor de tipo de cambio")
                };
                // Emits one DxGridDataColumn per tuple, six in all, in array order; the first item
                // is the bound field name and the second the header text.
                foreach (var (campo, titulo) in definiciones)
                {
                    columnas.OpenComponent<DxGridDataColumn>(0);
                    columnas.AddAttribute(1, "FieldName", campo);
                    columnas.AddAttribute(2, "Caption", titulo);
                    columnas.CloseComponent();
                }
            }));
            // Assigns the grid instance to gridSkims once the grid has been rendered.
            builder.AddComponentReferenceCapture(86, r => gridSkims = (IGrid)r);
            builder.CloseComponent();

            builder.CloseElement();

            // Caps the height of elements with the grid-size class, which the grid receives
            // through its CssClass.
            builder.AddMarkupContent(87, "<style>\r\n    .grid-size {\r\n    max-height: 300px;\r\n    }\r\n</style>");
        }

        /// <summary>
        /// The order matters: the seller must be chosen before its tills can be loaded, and the
        /// till and skim type must be chosen before the skim query reads IdCaja and IdTipoSkim. For
        /// example, if TraerTodo returns sellers A and B, A is selected, A's tills are loaded, and
        /// the first till and the first skim type feed the initial query.
        /// </summary>
        protected override void OnInitialized()
        {
            users = userAccountServiceDto.TraerTodo();
            visibleLoadingPanel = true;

            if (users.Count > 0)
                usuarioCaja = users.FirstOrDefault();

            CajasUsuario = cajasDTO.ObtenerCajasUsuario(usuarioCaja.IDUSUARIO);
            if (CajasUsuario.Count > 0)
                cajaActual = CajasUsuario.FirstOrDefault();

            tiposSkim = tiposSkimDTO.ObtenerTiposSkim();
            if (tiposSkim.Count > 0)
                tipoSkimSeleccionado = tiposSkim.FirstOrDefault();

            // The initial query uses the default range held in fechaDel and fechaAl, so the grid
            // has data on its first render.
            skims = skimsDTO.ObtenerSkims(fechaDel, fechaAl, cajaActual.IdCaja, tipoSkimSeleccionado.IdTipoSkim);
            base.OnInitialized();
        }


        /// <summary>
        /// Runs after every render. When the first render went out with the loading panel shown,
        /// the flag is cleared and one more render hides it. Consultar clears its own panel.
        /// </summary>
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender && visibleLoadingPanel)
            {
                visibleLoadingPanel = false;
                StateHasChanged();
            }
            return base.OnAfterRenderAsync(firstRender);
        }
        /// <summary>
        /// Reads the five filter fields as they stand when the button is clicked; the grid shows
        /// the new list after the re-render that follows completion.
        /// </summary>
        async Task Consultar()
        {
            visibleLoadingPanel = true;
            // The await returns control to the renderer, so a render with the panel flag set
            // happens before the synchronous ObtenerSkims call; the flag is cleared once it returns.
            await Task.Delay(500);
            skims = skimsDTO.ObtenerSkims(fechaDel, fechaAl, cajaActual.IdCaja, tipoSkimSeleccionado.IdTipoSkim);
            visibleLoadingPanel = false;
        }

        private void UsuarioSelectedIndexChanged(CAC10000Dto c)
        {
            // The till list is replaced and its first till selected; a user without tills leaves a blank till.
            CajasUsuario = cajasDTO.ObtenerCajasUsuario(c.IDUSUARIO);
            cajaActual = CajasUsuario.FirstOrDefault() ?? new idsCajas();
        }
    }
}
