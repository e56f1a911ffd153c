/*
 * Shows cash-register shifts filtered by a date range, a register and a seller. On initialization
 * it loads all users, preselects the first, loads that user's registers, preselects the first of
 * those and queries shifts for the default range. Picking another seller reloads the register list
 * and resets the register choice. The Consultar button re-runs the shift query with the current
 * selections. The date editors and combo boxes write straight into the fields the query reads, and
 * the grid shows whatever list turnos holds at render time.
 */
using DevExpress.Blazor;
using iVenta.CONTPAQi.Interfaces;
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
    [Route("/RptTurnos")]
    public class ReporteTurnos: ComponentBase
    {
        #region Propiedades
        [Inject]
        private IUsuariosVentaRepository<CAC10000Dto> userAccountServiceDto { get; set; }
        [Inject]
        private ICajaVentaRepository<idsCajas> cajasDTO { get; set; }
        [Inject]
        private ITurnosVentasRepository<idsTurnos> turnosDTO { get; set; }
        /// <summary>
        /// The default range covers the 24 hours before the component was created. For example, an
        /// instance created at 10:00 spans yesterday 10:00 to today 10:00. Both ends are fixed when
        /// the instance is constructed, not when a query runs.
        /// </summary>
        DateTime fechaDel = DateTime.Now.AddDays(-1);
        DateTime fechaAl = DateTime.Now;
        private List<idsCajas> CajasUsuario { get; set; } = new List<idsCajas>();
        /// <summary>
        /// Starts as an empty instance rather than null, so reading IdCaja works before any
        /// register has been loaded or chosen.
        /// </summary>
        idsCajas cajaActual = new idsCajas();
        List<CAC10000Dto> users { get; set; } = new List<CAC10000Dto>(); 
        /// <summary>
        /// Empty instance until users load, so IDUSUARIO can be read even when there are no users.
        /// </summary>
        CAC10000Dto usuarioCaja { get; set; } = new CAC10000Dto();
        List<idsTurnos> turnos { get; set; } = new List<idsTurnos>();
        /// <summary>
        /// Set true before a query and cleared by OnAfterRenderAsync, so the loading panel appears
        /// for a single render cycle.
        /// </summary>
        bool visibleLoadingPanel = false;
        #endregion

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxLoadingPanel>(0);
            builder.AddComponentParameter(1, "CssClass", "w-100");
            builder.AddComponentParameter(2, "PositionTarget", "#app");
            builder.AddComponentParameter(3, "IsContentBlocked", true);
            builder.AddComponentParameter(4, "ApplyBackgroundShading", true);
            builder.AddComponentParameter(5, "Text", "Procesando...");
            builder.AddComponentParameter(6, "Visible", visibleLoadingPanel);
            // Writes back if the panel changes its own visibility, keeping the flag and the panel
            // in step.
            builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => visibleLoadingPanel = value));
            builder.CloseComponent();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "container");
            builder.AddMarkupContent(11, "<h1 class=\"page-header\">Reporte de Turnos</h1>\r\n");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "row align-items-center");

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "col-lg-3 col-md-6");
            builder.AddMarkupContent(16, "<span>Del:</span>\r\n");
            builder.OpenComponent<DxDateEdit<DateTime>>(17);
            builder.AddComponentParameter(18, "Date", fechaDel);
            builder.AddComponentParameter(19, "DateChanged", EventCallback.Factory.Create<DateTime>(this, value => fechaDel = value));
            // The expression names the bound field for the editor, just as a two-way bind would;
            // the Al editor below mirrors this.
            builder.AddComponentParameter(20, "DateExpression", (Expression<Func<DateTime>>)(() => fechaDel));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "col-lg-3 col-md-6");
            builder.AddMarkupContent(24, "<span>Al:</span>\r\n");
            builder.OpenComponent<DxDateEdit<DateTime>>(25);
            builder.AddComponentParameter(26, "Date", fechaAl);
            builder.AddComponentParameter(27, "DateChanged", EventCallback.Factory.Create<DateTime>(this, value => fechaAl = value));
            builder.AddComponentParameter(28, "DateExpression", (Expression<Func<DateTime>>)(() => fechaAl));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "col-lg-3 col-md-7");
            builder.AddMarkupContent(32, "<span>Caja:</span>\r\n");
            builder.OpenComponent<DxComboBox<idsCajas, idsCajas>>(33);
            builder.AddAttribute(34, "id", "cmbCajas");
            // Bound to the list object itself, so when UsuarioSelectedIndexChanged assigns a new
            // list, the combo receives it on the next render.
            builder.AddComponentParameter(35, "Data", CajasUsuario);
            builder.AddComponentParameter(36, "TextFieldName", "Nombre");
            builder.AddComponentParameter(37, "ListRenderMode", ListRenderMode.Virtual);
            builder.AddComponentParameter(38, "CssClass", "form-control form-control-sm");
            builder.AddComponentParameter(39, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
            builder.AddComponentParameter(40, "DropDownCssClass", "my-dropdown");
            builder.AddComponentParameter(41, "Value", cajaActual);
            builder.AddComponentParameter(42, "ValueChanged", EventCallback.Factory.Create<idsCajas>(this, value => cajaActual = value));
            builder.AddComponentParameter(43, "ValueExpression", (Expression<Func<idsCajas>>)(() => cajaActual));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "col-lg-3 col-md-7");
            builder.AddMarkupContent(47, "<span>Vendedor:</span>\r\n");
            builder.OpenComponent<DxComboBox<CAC10000Dto, CAC10000Dto>>(48);
            builder.AddComponentParameter(49, "Data", users);
            builder.AddComponentParameter(50, "TextFieldName", "NOMBRE");
            builder.AddComponentParameter(51, "ListRenderMode", ListRenderMode.Virtual);
            builder.AddComponentParameter(52, "CssClass", "form-control form-control-sm");
            builder.AddComponentParameter(53, "DropDownWidthMode", DropDownWidthMode.ContentWidth);
            builder.AddComponentParameter(54, "DropDownCssClass", "my-dropdown obligatorio");
            // Both callbacks are wired: SelectedItemChanged reloads that seller's registers, and
            // ValueChanged stores the seller that Consultar reads.
            builder.AddComponentParameter(55, "SelectedItemChanged", EventCallback.Factory.Create<CAC10000Dto>(this, c => UsuarioSelectedIndexChanged(c)));
            builder.AddComponentParameter(56, "Value", usuarioCaja);
            builder.AddComponentParameter(57, "ValueChanged", EventCallback.Factory.Create<CAC10000Dto>(this, value => usuarioCaja = value));
            builder.AddComponentParameter(58, "ValueExpression", (Expression<Func<CAC10000Dto>>)(() => usuarioCaja));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "row mt-3 text-wrap text-break");
            builder.AddAttribute(62, "style", "line-height: 40px;");
            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "col-12");
            builder.OpenElement(65, "button");
            builder.AddAttribute(66, "class", "btn btn-primary");
            builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Consultar));
            builder.AddContent(68, "Consultar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(70, "<div class=\"Mensaje\"><label class=\"lblMensajeError\"></label></div>\r\n");

            builder.OpenComponent<DxGrid>(71);
            // The grid reads turnos on each render. The FieldName strings below must match
            // idsTurnos property names, because columns bind by name. Rows are paged 15 at a time.
            builder.AddComponentParameter(72, "Data", turnos);
            builder.AddComponentParameter(73, "AllowSelectRowByClick", true);
            builder.AddComponentParameter(74, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
            builder.AddComponentParameter(75, "PageSize", 15);
            builder.AddComponentParameter(76, "CssClass", "grid-size");
            builder.AddComponentParameter(77, "FocusedRowEnabled", true);
            builder.AddComponentParameter(78, "Columns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<DxGridDataColumn>(79);
                columns.AddComponentParameter(80, "FieldName", "NombreCaja");
                columns.AddComponentParameter(81, "Caption", "Caja");
                columns.CloseComponent();

                columns.OpenComponent<DxGridDataColumn>(83);
                columns.AddComponentParameter(84, "FieldName", "FechaHoraAperturaCaja");
                columns.AddComponentParameter(85, "Caption", "Fecha de apertura");
                columns.CloseComponent();

                columns.OpenComponent<DxGridDataColumn>(87);
                columns.AddComponentParameter(88, "FieldName", "FechaHoraCierreCaja");
                columns.AddComponentParameter(89, "Caption", "Fecha de cierre");
                columns.CloseComponent();
            }));
            // Keeps a reference to the rendered grid in gridTurnos, cast to DxGrid.
            builder.AddComponentReferenceCapture(90, value => gridTurnos = (DxGrid)value);
            builder.CloseComponent();

            builder.CloseElement();

            // Caps the grid's height at 300px through the grid-size class set above.
            builder.AddMarkupContent(92, "<style>\r\n    .grid-size {\r\n    max-height: 300px;\r\n    }\r\n</style>");
        }

        /// <summary>
        /// Runs synchronously before the first render, so every lookup finishes before anything
        /// appears. With no users, usuarioCaja keeps its empty default and its default IDUSUARIO is
        /// passed on. With no registers, cajaActual likewise keeps its empty default. Raising the
        /// flag here makes the first render show the panel.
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
            turnos = turnosDTO.obtenerTurnos(cajaActual.IdCaja, usuarioCaja.IDUSUARIO, fechaDel, fechaAl);

            base.OnInitialized();
        }
        /// <summary>
        /// After any render with the flag raised, it clears the flag and re-renders, which hides
        /// the panel. When the flag is already down it does nothing extra, so this doesn't loop.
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

        DevExpress.Blazor.IGrid gridTurnos;
        /// <summary>
        /// Raises the panel, re-runs the query with the current dates, register and seller, and
        /// replaces turnos. The click callback re-renders, which shows the new rows, and
        /// OnAfterRenderAsync then lowers the panel.
        /// </summary>
        void Consultar()
        {
            visibleLoadingPanel = true;
            turnos = turnosDTO.obtenerTurnos(cajaActual.IdCaja, usuarioCaja.IDUSUARIO, fechaDel, fechaAl);
        }
        /// <summary>
        /// Falls back to a new empty register when the seller has none, so cajaActual is never null
        /// and Consultar can read IdCaja. The grid keeps its old rows until Consultar runs.
        /// </summary>
        void UsuarioSelectedIndexChanged(CAC10000Dto c)
        {
            CajasUsuario = cajasDTO.ObtenerCajasUsuario(c.IDUSUARIO);
            cajaActual = CajasUsuario.FirstOrDefault() ?? new idsCajas();
        }
    }
}
