/*
 * Blazor page at /conceptosSkim for maintaining skim concepts. It loads concepts and types through
 * the two read repositories, and the selected grid row decides in CargarDatos whether the form
 * offers add or modify/delete. Each action raises the loading flag, awaits a short delay, calls
 * conceptoSkimService, clears the selection and reloads the grid. Any exception becomes a danger
 * toast.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using iVenta.Models;
using IdeaSys.Contpaqi.Comercial.Sql;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using iVenta.CONTPAQi.Interfaces;

namespace iVenta.Pages
{
    [Route("/conceptosSkim")]
    public partial class ConceptosSkim : IVentaComponentBase
    {
        public Main Main { get; set; } = new Main();
        [Inject]
        private IJSRuntime js { get; set; }
        [Inject] 
        private IConceptosSkimService<idsConceptosSkim> conceptoSkimService { get; set; }
        [Inject]
        private IUsuariosVentaRepository<IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos.CAC10000Dto> userAccountServiceDto { get; set; }
        [Inject]
        private ITipoSkimVentaRepository<idsTipoSkim> tiposSkimDto { get; set; }
        [Inject]
        private IConceptosSkimVentaRepository<idsConceptosSkim> conceptosSkimDto { get; set; }
        private List<idsConceptosSkim> conceptosSkim { get; set; } = new List<idsConceptosSkim>();
        private List<idsTipoSkim> tiposSkim { get; set; } = new List<idsTipoSkim>();
        /// <summary>
        /// Current grid selection. CargarDatos treats null, or an Id not above 0, as add mode and
        /// anything else as modify/delete mode.
        /// </summary>
        private idsConceptosSkim conceptoSkimSeleccionado = new idsConceptosSkim();
        private idsTipoSkim tipoSkimSeleccionado = new idsTipoSkim();
        private string mensaje = "";
        private string nombreConcepto = "";
        /// <summary>
        /// CSS classes for the add, modify and delete controls; CargarDatos puts "d-none" on the
        /// group that does not apply to the current mode.
        /// </summary>
        private string visibleAgregar = "";
        private string visibleModificar = "d-none";
        private string visibleBaja = "d-none";
        /// <summary>
        /// Raised before each slow step and cleared by OnAfterRenderAsync once a render has
        /// happened with it set.
        /// </summary>
        bool visibleLoadingPanel = false;

        protected override void OnInitialized()
        {
            visibleLoadingPanel = true;

            // Both lists load synchronously before the first render; the repositories return empty
            // lists on error.
            conceptosSkim = conceptosSkimDto.ObtenerConceptosSkim();
            tiposSkim = tiposSkimDto.ObtenerTiposSkim();
            CargarDatos();
            
            base.OnInitialized();
        }

        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            // Acts only while the flag is set, so the StateHasChanged here causes one extra render
            // that hides the panel, not a render loop.
            if (visibleLoadingPanel)
            {
                visibleLoadingPanel = false;
                StateHasChanged();
            }
            return base.OnAfterRenderAsync(firstRender);
        }

        private void CargarDatos()
        {
            // E.g. a selected concept with Id 5 and IdTipoSkim 2 fills the name, picks type 2 from
            // tiposSkim (null if absent) and shows modify/delete. Null or Id 0 clears the name and
            // shows add.
            if (conceptoSkimSeleccionado != null && conceptoSkimSeleccionado.IdConceptoSkim > 0)
            {
                nombreConcepto = conceptoSkimSeleccionado.ConceptoSkim;
                tipoSkimSeleccionado = tiposSkim.Where(t => t.IdTipoSkim == conceptoSkimSeleccionado.IdTipoSkim).FirstOrDefault();
                visibleAgregar = "d-none";
                visibleModificar = "";
                visibleBaja = "";
            }
            else
            {
                // The type selection is left as it was, so the previous type stays chosen for the
                // next add.
                nombreConcepto = "";
                visibleAgregar = "";
                visibleModificar = "d-none";
                visibleBaja = "d-none";
            }
        }

        IGrid gridConceptosSkim;
        private async Task AgregarConcepto()
        {
            try
            {
                // Calls the JavaScript function Validar with the container id; nothing is saved
                // unless it returns true.
                bool validacion = await js.InvokeAsync<bool>("Validar", new[] { "contenedor" });
                visibleLoadingPanel = true;
                // The await yields so the component can render with the loading panel before the
                // synchronous save runs.
                await Task.Delay(300);
                
                if (validacion)
                {
                    // The parsed Usuario.Id is both creator and last changer; int.Parse throws on
                    // a non-numeric id, and the catch turns that into a toast.
                    conceptoSkimService.AgregarConceptoSkim(new idsConceptosSkim
                    {
                        ConceptoSkim = nombreConcepto,
                        FechaHoraAlta = DateTime.Now,
                        IdTipoSkim = tipoSkimSeleccionado.IdTipoSkim,
                        IdUsuarioAlta = int.Parse(Usuario.Id),
                        FechaHoraCambio = DateTime.Now,
                        IdUsuarioCambio = int.Parse(Usuario.Id)
                    });
                    // Clearing the selection and reloading puts the form back in add mode with the
                    // new row in the grid.
                    conceptoSkimSeleccionado = null;
                    conceptosSkim = conceptosSkimDto.ObtenerConceptosSkim();
                    CargarDatos();
                }
            }
            catch (Exception EX)
            {
                await Toast.ShowToast("Mensaje", EX.Message, iVenta.Models.EToastType.danger, true, 3000);
                return;
            }
        }
        private async Task ModificarConcepto()
        {
            try
            {
                bool validacion = await js.InvokeAsync<bool>("Validar", new[] { "contenedor" });
                visibleLoadingPanel = true;
                await Task.Delay(300);

                if (validacion)
                {
                    // Concepts with an Id of 3 or below are refused with a message instead of
                    // being changed.
                    if (conceptoSkimSeleccionado.IdConceptoSkim > 3)
                    {
                        conceptoSkimService.modificarConceptoSkim(conceptoSkimSeleccionado.IdConceptoSkim, nombreConcepto, int.Parse(Usuario.Id),
                                                                    tipoSkimSeleccionado.IdTipoSkim);
                        conceptoSkimSeleccionado = null;
                        conceptosSkim = conceptosSkimDto.ObtenerConceptosSkim();
                        CargarDatos();
                    }
                    else
                        mensaje = "No se puede modificar este concepto de skim";
                }
            }
            catch (Exception EX)
            {
                await Toast.ShowToast("Mensaje", EX.Message, iVenta.Models.EToastType.danger, true, 3000);
                return;
            }
        }
        private async Task BajaConcepto()
        {
            try
            {
                // Unlike add and modify, no JavaScript validation runs before the delete.
                visibleLoadingPanel = true;
                await Task.Delay(300);
                // Same Id limit as modify; rows above 3 are soft-deleted and vanish from the
                // reloaded list.
                if (conceptoSkimSeleccionado.IdConceptoSkim > 3)
                {
                    conceptoSkimService.bajaConceptoSkim(conceptoSkimSeleccionado.IdConceptoSkim, int.Parse(Usuario.Id));
                    conceptoSkimSeleccionado = null;
                    conceptosSkim = conceptosSkimDto.ObtenerConceptosSkim();
                    CargarDatos();
                }
                else
                    mensaje = "No se puede eliminar este concepto de skim";
            }
            catch (Exception EX)
            {
                await Toast.ShowToast("Mensaje", EX.Message, iVenta.Models.EToastType.danger, true, 3000);
                return;
            }
        }

        private async Task ConceptosSelectedIndexChanged()
        {
            visibleLoadingPanel = true;
            await Task.Delay(300);
            // The grid's selected item is cast to the entity; with no selection it is null, and
            // CargarDatos switches to add mode.
            conceptoSkimSeleccionado = (idsConceptosSkim)gridConceptosSkim.SelectedDataItem;
            CargarDatos();
        }

        private async Task NuevoConcepto()
        {
            visibleLoadingPanel = true;
            await Task.Delay(300);
            conceptoSkimSeleccionado = null;
            CargarDatos();
        }
    }
}
