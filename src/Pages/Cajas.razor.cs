/*
 * Blazor page at /cajas for creating, editing and deactivating cash registers (cajas) tied to a
 * user. On start it loads concept lists, active clients, users and warehouses, picks the first
 * user and loads that user's cajas. All form values live in fields, and CargarDatosCaja either
 * copies cajaActual into them or resets them to defaults. Each add, modify or deactivate call goes
 * through the service, then clears cajaActual, reloads the list and resets the form. Handlers
 * raise visibleLoadingPanel, and OnAfterRenderAsync lowers it after the next render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using BootstrapBlazor.Components;
using System.Linq;
using DevExpress.Blazor;
using System.Security.Cryptography;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos; 
using iVenta.CONTPAQi.Interfaces;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa; 
using IdeaSys.Contpaqi.Comercial.Sql.Models;
using iVenta.CONTPAQi.SDK.Documentos;
using Microsoft.JSInterop;

namespace iVenta.Pages
{

    [Route("/cajas")]
    public partial class Cajas : IVentaComponentBase
    {
        /// <summary>
        /// Used only to call the client-side "Validar" function on the "contenedor" element before
        /// saving.
        /// </summary>
        [Inject] private IJSRuntime js { get; set; }
        [Inject] iVenta.CONTPAQi.SDK.Documentos.DocumentoService documentosSDKService { get; set; }
        [Inject] IAlmacenVentaRepository<AlmacenDto> almacenesVenta { get; set; }
        List<AlmacenDto> Almacenes = new List<AlmacenDto>();
        AlmacenDto almacenActual { get; set; } = new AlmacenDto();

        [Inject] ICajaVentaRepository<idsCajas> cajasVentaRepository { get; set; }
        [Inject] ICajasVentaService<idsCajas> cajasVentasService { get; set; }

        [Inject] IUsuariosVentaRepository<CAC10000Dto> userAccountServiceDto { get; set; }
        List<CAC10000Dto> users { get; set; } = new List<CAC10000Dto>();
        CAC10000Dto usuarioCaja { get; set; } = new CAC10000Dto();

        [Inject] IClienteVentaRepository<ClienteProveedorDto> clientesDto { get; set; }
        List<ClienteProveedorDto> clientes { get; set; } = new List<ClienteProveedorDto>();
        ClienteProveedorDto clienteSeleccionado = new ClienteProveedorDto();

        [Inject] IConceptoDocumentoVentaRepository<ConceptoDocumentoDto> conceptosDTO { get; set; }
        List<ConceptoDocumentoDto> conceptosFactura { get; set; } = new List<ConceptoDocumentoDto>();
        List<ConceptoDocumentoDto> conceptosPagos { get; set; } = new List<ConceptoDocumentoDto>();
        List<idsCajas> CajasUsuario { get; set; } = new List<idsCajas>();
        /// <summary>
        /// Null or an IdCaja of 0 means the form is in new-caja mode, which is what CargarDatosCaja
        /// checks.
        /// </summary>
        idsCajas cajaActual = new idsCajas();

        ConceptoDocumentoDto conceptoF = new ConceptoDocumentoDto();
        ConceptoDocumentoDto conceptoP = new ConceptoDocumentoDto();
        int tipoCaja = 0;
        int tipoPago = 0;
        string nombreCaja = "";
        string encabezado = "";
        string piePagina = "";
        int estatus = 1;
        string serieContado = "";
        string seriePago = "";
        string importeMax = "1000";
        string ultimoFolioContadoNT = "0";
        /// <summary>
        /// CSS class strings where "d-none" hides an element; add and modify/deactivate are shown
        /// in opposite states.
        /// </summary>
        string visibleAgregar = "";
        string visibleModificar = "d-none";
        string visibleBaja = "d-none";
        string ultimoFolioPago = "0";
        bool visibleLoadingPanel = false;




        protected override async Task OnInitializedAsync()
        {
            visibleLoadingPanel = true;

            // The await hands control back so the page renders once with the loading panel before
            // the synchronous loads run.
            await Task.Delay(300);

            // Invoice concepts combine document models 3, 4 and 5, while payment concepts come
            // from model 9 alone.
            conceptosFactura.AddRange(conceptosDTO.TraerPorDocumentoModeloId(3));
            conceptosFactura.AddRange(conceptosDTO.TraerPorDocumentoModeloId(4));
            conceptosFactura.AddRange(conceptosDTO.TraerPorDocumentoModeloId(5));

            conceptosPagos = conceptosDTO.TraerPorDocumentoModeloId(9);

            clientes = clientesDto.TraerClientesPorEstatus();

            users = userAccountServiceDto.TraerTodo();
            // With no users, usuarioCaja keeps its default-constructed DTO, and the caja lookup
            // below uses that DTO's IDUSUARIO.
            if (users.Any())
                usuarioCaja = users.FirstOrDefault();

            // cajaActual is not set from this list, so the page opens in new-caja mode.
            CajasUsuario = cajasVentaRepository.ObtenerCajasUsuario(usuarioCaja.IDUSUARIO);
            Almacenes = almacenesVenta.TraerTodo();

            if (Almacenes.Any())
            {
                // Drops entries with CIDALMACEN of 0 or less and the one whose trimmed code is
                // "999"; almacenActual becomes null if nothing is left.
                Almacenes = Almacenes.Where(a => a.CIDALMACEN > 0 && !a.CCODIGOALMACEN.Trim().Equals("999")).ToList();
                almacenActual = Almacenes.FirstOrDefault();
            }

            CargarDatosCaja();
            await base.OnInitializedAsync();
        }

        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            // The StateHasChanged call causes another render, but the flag is already false by
            // then, so the loop stops after one extra pass.
            if (visibleLoadingPanel == true)
            {
                visibleLoadingPanel = false;
                StateHasChanged();
            }

            return base.OnAfterRenderAsync(firstRender);
        }

        void CargarDatosCaja()
        {
            if (cajaActual != null && cajaActual.IdCaja > 0)
            {
                nombreCaja = cajaActual.Nombre;
                // Any IdUsuarioBaja above 0 marks the caja as deactivated (estatus 0); otherwise
                // it is active (1).
                estatus = cajaActual.IdUsuarioBaja > 0 ? 0 : 1;
                serieContado = cajaActual.Serie;
                seriePago = cajaActual.SeriePago;
                importeMax = cajaActual.ImporteMaximoEfectivo.ToString();
                encabezado = cajaActual.Encabezado;
                piePagina = cajaActual.PiePagina;
                // These lookups return null when the stored default id is not in the loaded lists.
                conceptoF = conceptosFactura.Where(cf => cf.CIDCONCEPTODOCUMENTO == cajaActual.ConceptoDefault).FirstOrDefault();
                conceptoP = conceptosPagos.Where(cop => cop.CIDCONCEPTODOCUMENTO == cajaActual.ConceptoPagoDefault).FirstOrDefault();
                clienteSeleccionado = clientes.Where(c => c.CIDCLIENTEPROVEEDOR == cajaActual.IdClienteDefault).FirstOrDefault();
                visibleAgregar = "d-none";
                visibleModificar = "";
                visibleBaja = "";
            }
            else
            {
                encabezado = "";
                piePagina = "";
                tipoCaja = 0;
                tipoPago = 0;
                nombreCaja = "";
                estatus = 1;
                serieContado = "";
                seriePago = "";
                importeMax = "1000";
                visibleAgregar = "";
                visibleModificar = "d-none";
                visibleBaja = "d-none";

            }
        }

        async Task AgregarCaja()
        {
            try
            {
                visibleLoadingPanel = true;

                await Task.Delay(500);

                // If client validation fails, nothing is saved and no message is shown.
                bool validacion = await js.InvokeAsync<bool>("Validar","contenedor");

                if (validacion)
                {
                    cajasVentasService.AgregarCaja(usuarioCaja.IDUSUARIO, nombreCaja, Convert.ToDouble(importeMax),
                        clienteSeleccionado.CIDCLIENTEPROVEEDOR, conceptoF.CIDCONCEPTODOCUMENTO, serieContado, 0, conceptoP.CIDCONCEPTODOCUMENTO,
                        seriePago, 0, (Convert.ToInt32(Usuario.Id)), encabezado, piePagina);
                    // Clearing cajaActual before CargarDatosCaja resets the form to new-caja mode
                    // after the list reloads.
                    cajaActual = null;
                    CajasUsuario = cajasVentaRepository.ObtenerCajasUsuario(usuarioCaja.IDUSUARIO);
                    Toast.ShowToast("Mensaje", "Se agrego la caja con éxito", Models.EToastType.success, true, 3000);
                    CargarDatosCaja();
                }
            }
            catch (Exception Ex)
            {
                Toast.ShowToast("Mensaje", Ex.Message, Models.EToastType.danger, true, 3000);
            }
        }

        async Task ModificarCaja()
        {
            try
            {
                // Validation runs here before the loading flag is set, the reverse of the order in
                // AgregarCaja.
                bool validacion = await js.InvokeAsync<bool>("Validar", "contenedor");

                visibleLoadingPanel = true;
                await Task.Delay(500);

                if (validacion)
                {
                    // Updates the caja by cajaActual.IdCaja and passes the same argument layout as
                    // AgregarCaja.
                    cajasVentasService.ModificarCaja(cajaActual.IdCaja, nombreCaja, Convert.ToDouble(importeMax),
                    clienteSeleccionado.CIDCLIENTEPROVEEDOR, conceptoF.CIDCONCEPTODOCUMENTO, serieContado, 0, conceptoP.CIDCONCEPTODOCUMENTO,
                    seriePago, 0, (Convert.ToInt32(Usuario.Id)), encabezado, piePagina);
                    cajaActual = null;
                    CajasUsuario = cajasVentaRepository.ObtenerCajasUsuario(usuarioCaja.IDUSUARIO);
                    Toast.ShowToast("Mensaje", "Se modifico la caja con exito", Models.EToastType.success, true, 3000);
                    CargarDatosCaja();
                }
            }
            catch (Exception Ex)
            {
                Toast.ShowToast("Mensaje", Ex.Message, Models.EToastType.danger, true, 3000);
            }
        }

        async Task BajaCaja()
        {
            try
            {
                visibleLoadingPanel = true;
                await Task.Delay(500);

                // Deactivates with no client validation and no success toast; only failures are
                // reported.
                cajasVentasService.BajaCaja(cajaActual.IdCaja, (Convert.ToInt32(Usuario.Id)));
                cajaActual = null;
                CajasUsuario = cajasVentaRepository.ObtenerCajasUsuario(usuarioCaja.IDUSUARIO);
                CargarDatosCaja();
            }
            catch (Exception Ex)
            {
                Toast.ShowToast("Mensaje", Ex.Message, Models.EToastType.danger, true, 3000);
            }
        }

        async Task UsuarioSelectedIndexChanged(CAC10000Dto u)
        {
            try
            {
                visibleLoadingPanel = true;

                await Task.Delay(500);

                // Loads the chosen user's cajas and selects the first one; an empty list gives
                // null, and the form resets to new mode.
                CajasUsuario = cajasVentaRepository.ObtenerCajasUsuario(u.IDUSUARIO);
                cajaActual = CajasUsuario.FirstOrDefault();
                CargarDatosCaja();
            }
            catch (Exception Ex)
            {
                Toast.ShowToast("Mensaje", Ex.Message, Models.EToastType.danger, true, 3000);
            }

        }

        async Task CajasSelectedIndexChanged(idsCajas c)
        {

            // Unlike the other handlers this one has no try/catch, so an exception from
            // CargarDatosCaja is not turned into a toast.
            visibleLoadingPanel = true;

            await Task.Delay(500);

            cajaActual = c;
            CargarDatosCaja();
        }

        async Task NuevaCaja()
        {
            visibleLoadingPanel = true;
            await Task.Delay(500);

            // Setting cajaActual to null makes CargarDatosCaja clear the form and show only the
            // add action.
            cajaActual = null;
            CargarDatosCaja();
        }



    }


}
