/*
 * Shows a settings page where the user picks a printer, a font, a font size and a paper size, then
 * saves them. On initialisation the page loads the current user's idsConfiguracionGeneral record
 * from the repository. The rendered selects are bound directly to that record's properties, so
 * each change edits it in place. Pressing "Modificar" stamps the change time, sends the record to
 * the service, reloads it from the repository and reports the outcome in a toast. A loading panel
 * is shown while work is under way and is hidden again by OnAfterRenderAsync after the next
 * render.
 */
using System;
using System.Threading.Tasks;
using iVenta.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Serilog;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.Blazor;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Class.Models;
using iVenta.CONTPAQi.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.Pages
{
    /// <summary>
    /// Blazor serves this component at the /configuraciongeneral path; the markup is built by hand
    /// in BuildRenderTree instead of from a .razor template.
    /// </summary>
    [Route("/configuraciongeneral")]
    public class ConfiguracionGeneral : IVentaComponentBase
    {
        /// <summary>
        /// The font-size options are strings, and the int binder converts the chosen text into
        /// TamanoFuente, so "14" becomes 14.
        /// </summary>
        private static readonly string[] tamanosFuente = { "10", "12", "14", "16", "18", "20" };
        private static readonly string[] tamanosPapel = { "58mm", "80mm" };

        [Inject]
        private IJSRuntime js { get; set; } = default!;

        [Inject]
        private IConfiguracionGeneralService<idsConfiguracionGeneral> configuracionGService { get; set; } = default!;

        [Inject]
        private IConfiguracionGeneralVentasRepository<idsConfiguracionGeneral> configuracionGDTO { get; set; } = default!;

        /// <summary>
        /// Starts as an empty record so the first render can bind to it before OnInitializedAsync
        /// replaces it with the stored configuration.
        /// </summary>
        idsConfiguracionGeneral configuracionGeneral = new idsConfiguracionGeneral();

        /// <summary>
        /// Installed font families are read once, when the component is created, so fonts added
        /// later appear only on a new page instance.
        /// </summary>
        FontFamily[] fuentes = FontFamily.Families;

        string impresoraSeleccionada = "";
        string mensaje = "";
        bool visibleLoadingPanel = false;

        /// <summary>
        /// Sequence numbers are fixed literals that rise through the method; Blazor uses them to
        /// diff renders, so loop bodies reuse the same numbers for every option.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxLoadingPanel>(0);
            builder.AddComponentParameter(1, "CssClass", "w-100");
            builder.AddComponentParameter(2, "PositionTarget", "#app");
            builder.AddComponentParameter(3, "IsContentBlocked", true);
            builder.AddComponentParameter(4, "ApplyBackgroundShading", true);
            builder.AddComponentParameter(5, "Text", "Procesando...");
            builder.AddComponentParameter(6, "Visible", visibleLoadingPanel);
            // Lets the panel write its own visibility back into the field, so the next render and
            // OnAfterRenderAsync see the same value.
            builder.AddComponentParameter(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => visibleLoadingPanel = value));
            builder.CloseComponent();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "id", "contenedor");
            builder.AddAttribute(11, "class", "container");
            builder.AddMarkupContent(12, "<h1 class=\"page-header\">Configuración general</h1>");

            // Impresora
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "row mb-3 mt-3 align-items-center");
            builder.AddMarkupContent(15, "<div class=\"col-md-2\"><label class=\"col-form-label\">Impresora:</label></div>");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "col-5");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "input-group input-group-sm");
            builder.OpenElement(20, "select");
            builder.AddAttribute(21, "class", "form-select");
            builder.AddAttribute(22, "value", BindConverter.FormatValue(configuracionGeneral.Impresora));
            // Two-way binding: the current printer is written into the select's value, and
            // onchange stores the picked option's text back into the record.
            builder.AddAttribute(23, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => configuracionGeneral.Impresora = value, configuracionGeneral.Impresora));
            // Tells the renderer that the onchange handler updates the value attribute, so diffing
            // does not overwrite what the user just selected.
            builder.SetUpdatesAttributeName("value");
            // Printers are enumerated on every render; each entry's ToString() serves as both the
            // option value and its visible text.
            foreach (object impresora in PrinterSettings.InstalledPrinters)
            {
                builder.OpenElement(24, "option");
                builder.AddAttribute(25, "Value", impresora.ToString());
                builder.AddContent(26, impresora.ToString());
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "row mb-0 pb-0 form-group align-items-center");
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", " pb-0 mb-0");
            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "row mb-0 form-group align-items-center");

            // Fuentes
            builder.AddMarkupContent(34, "<div class=\"col-md-2\"><label class=\"col-form-label\">Fuentes:</label></div>");
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "col-md-4 pl-md-0");
            builder.OpenElement(37, "select");
            builder.AddAttribute(38, "class", "form-select");
            builder.AddAttribute(39, "value", BindConverter.FormatValue(configuracionGeneral.Fuente));
            builder.AddAttribute(40, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => configuracionGeneral.Fuente = value, configuracionGeneral.Fuente));
            builder.SetUpdatesAttributeName("value");
            // Font names fill the list as both value and label, so the stored Fuente is the family
            // name itself.
            foreach (FontFamily fuente in fuentes)
            {
                builder.OpenElement(41, "option");
                builder.AddAttribute(42, "Value", fuente.Name);
                builder.AddContent(43, fuente.Name);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Tamaño fuente
            builder.AddMarkupContent(45, "<div class=\"col-md-2\"><label class=\"col-form-label\">Tamaño fuente:</label></div>");
            builder.OpenElement(46, "div");
            builder.AddAttribute(47, "class", "col-md-4 pl-md-0");
            builder.OpenElement(48, "select");
            builder.AddAttribute(49, "class", "form-select");
            builder.AddAttribute(50, "value", BindConverter.FormatValue(configuracionGeneral.TamanoFuente));
            // The binder parses the selected string into an int before assigning it; the previous
            // value is passed so the current value can be shown.
            builder.AddAttribute(51, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => configuracionGeneral.TamanoFuente = value, configuracionGeneral.TamanoFuente));
            builder.SetUpdatesAttributeName("value");
            foreach (string tamano in tamanosFuente)
            {
                builder.OpenElement(52, "option");
                builder.AddAttribute(53, "Value", tamano);
                builder.AddContent(54, tamano);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Tamaño papel
            builder.AddMarkupContent(76, "<div class=\"col-md-2\"><label class=\"col-form-label\">Tamaño papel:</label></div>");
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "col-md-4 pl-md-0");
            builder.OpenElement(79, "select");
            builder.AddAttribute(80, "class", "form-select");
            builder.AddAttribute(81, "value", BindConverter.FormatValue(configuracionGeneral.TamanoPapel));
            builder.AddAttribute(82, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => configuracionGeneral.TamanoPapel = value, configuracionGeneral.TamanoPapel));
            builder.SetUpdatesAttributeName("value");
            foreach (string papel in tamanosPapel)
            {
                builder.OpenElement(83, "option");
                builder.AddAttribute(84, "Value", papel);
                builder.AddContent(85, papel);
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(91, "div");
            builder.AddAttribute(92, "class", "modal-footer");
            builder.OpenElement(93, "label");
            builder.AddAttribute(94, "class", "col lblMensajeError");
            builder.AddContent(95, mensaje);
            builder.CloseElement();
            builder.OpenElement(97, "button");
            builder.AddAttribute(98, "class", "btn btn-primary");
            // Clicking runs ModificarConfiguracion, which saves and then reloads the record.
            builder.AddAttribute(99, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ModificarConfiguracion));
            builder.AddContent(100, "Modificar");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Order matters here: the panel flag is set first, and the delay yields so the page can
        /// render with the panel showing before the load runs.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            visibleLoadingPanel = true;
            await Task.Delay(300);
            // The user's Id is a string and int.Parse throws if it is not numeric; an exception
            // here is not caught in this method.
            configuracionGeneral = configuracionGDTO.ObtenerConfiguracionGeneral(int.Parse(Usuario.Id));
            CargarDatosConfig();
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// Each time a render finishes with the panel visible, it is switched off and one more
        /// render is requested. The second pass finds the flag false and stops, so this cannot
        /// loop.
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
        /// Copies the printer name from the freshly loaded record into impresoraSeleccionada; the
        /// two load paths call it after fetching the record.
        /// </summary>
        void CargarDatosConfig()
        {
            impresoraSeleccionada = configuracionGeneral.Impresora;
        }

        /// <summary>
        /// Saves the edited record, then re-reads it so the form shows what was actually stored.
        /// Any exception, including a bad user Id, is reported as a danger toast instead of
        /// propagating.
        /// </summary>
        async Task ModificarConfiguracion()
        {
            try
            {
                // Clears the previous message so the label in the footer does not show stale text
                // during this attempt.
                mensaje = "";
                visibleLoadingPanel = true;
                await Task.Delay(300);
                // The change time is stamped with local server time just before the record is
                // handed to the service.
                configuracionGeneral.FechaHoraCambio = DateTime.Now;
                configuracionGService.ModificarConfiguracionGeneral(configuracionGeneral);
                // Replaces the edited instance with the stored one, so values the service did not
                // keep are reset in the form.
                configuracionGeneral = configuracionGDTO.ObtenerConfiguracionGeneral(int.Parse(Usuario.Id));
                CargarDatosConfig();
                await Toast.ShowToast("Mensaje", "Configuracion modificada con éxito", EToastType.success, true, 3000);
            }
            catch (Exception EX)
            {
                // Only the exception's message is shown; the toast closes after 3000 ms, the same
                // as the success toast.
                await Toast.ShowToast("Mensaje", EX.Message, EToastType.danger, true, 3000);
            }
        }
    }
}
