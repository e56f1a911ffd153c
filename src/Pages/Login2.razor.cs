namespace iVenta.Pages
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using System.Net.Http;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Components.Authorization;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.Web.Virtualization;
    using Microsoft.JSInterop;
    using DevExpress.Blazor;
    using System.Data;
    using IdeaSys.Contpaqi.Comercial.Sdk.Enumeradores;
    using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
    using iVenta.Models;
    using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
    using IdeaSys.Contpaqi.Comercial.Sdk.Excepciones;
    using iVenta.Services;
    using System.Linq;
    using Microsoft.Extensions.Configuration;
    using BootstrapBlazor.Components;
    using System.Reflection.Metadata.Ecma335;
    using Microsoft.Extensions.Logging;
    using System.Text.Json;

    [Microsoft.AspNetCore.Components.RouteAttribute("/login")]
    public partial class Login2 : Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Sequence numbers are fixed literals that Blazor uses to diff renders. The loop body
        /// reuses numbers 22 to 30 for every user, so they must stay constant and must not be
        /// computed.
        /// </summary>
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            builder.OpenComponent<iVenta.Shared.TituloPagina>(0);
            builder.AddComponentParameter(1, "Subtitle", "Login");
            builder.CloseComponent();
            builder.AddMarkupContent(2, "\r\n\r\n");
            builder.OpenComponent<iVenta.Shared.TopMenu>(3);
            builder.AddComponentParameter(4, "Login", true);
            builder.CloseComponent();
            builder.AddMarkupContent(5, "\r\n");
            builder.OpenComponent<DevExpress.Blazor.DxLoadingPanel>(6);
            builder.AddComponentParameter(7, "IsContentBlocked", true);
            builder.AddComponentParameter(8, "Text", textoPanelLogin);
            builder.AddComponentParameter(9, "CssClass", "w-100");
            builder.AddComponentParameter(10, "PositionTarget", "#app");
            builder.AddComponentParameter(11, "ApplyBackgroundShading", true);
            builder.AddComponentParameter(12, "Visible", panelVisibleLogin);
            builder.AddComponentParameter(13, "VisibleChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, value => panelVisibleLogin = value, panelVisibleLogin)));
            builder.CloseComponent();
            builder.AddMarkupContent(14, "\r\n");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "style", "height: 100%;display: flex;flex-direction: column;");
            // The bare attribute marks the element for the component's scoped stylesheet. Any
            // element that the scoped styles must reach needs it.
            builder.AddAttribute(17, "b-yvk8o8r8km");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "row justify-content-center p-3 m-0");
            builder.AddAttribute(20, "style", "overflow: auto;min-height: 0;max-height:400px;row-gap: 1rem;");
            builder.AddAttribute(21, "b-yvk8o8r8km");
            // Each iteration captures its own "u", so every button's handler passes the user it
            // was rendered for, not the last one in the list.
            foreach (var u in users)
            {
                builder.OpenElement(22, "div");
                builder.AddAttribute(23, "class", "col-auto align-items-center");
                builder.AddAttribute(24, "b-yvk8o8r8km");
                builder.OpenElement(25, "button");
                builder.AddAttribute(26, "type", "button");
                builder.AddAttribute(27, "class", "btn btn-sm btn-info py-3 fs-3 rounded-4");
                builder.AddAttribute(28, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, (e) => autoFocus(u.CLAVE, u.NIVEL.ToString(), u.IDUSUARIO)));
                builder.AddAttribute(29, "b-yvk8o8r8km");
                builder.AddContent(30, u.CLAVE);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.AddMarkupContent(31, "\r\n    ");
            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "align-items-center justify-content-center p-3 mx-auto col-5");
            builder.AddAttribute(34, "b-yvk8o8r8km");
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "form-floating");
            builder.AddAttribute(37, "b-yvk8o8r8km");
            builder.OpenElement(38, "input");
            builder.AddAttribute(39, "id", "txtTecladoVirtual");
            builder.AddAttribute(40, "onkeypress", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, Enter));
            // This is a plain HTML attribute run by the browser's script, not a Blazor event. The
            // named function must exist in page script.
            builder.AddAttribute(41, "onfocus", "obtenerTemaTeclado()");
            builder.AddAttribute(42, "type", "password");
            // The initial classes include "d-none", so the password box stays hidden until
            // autoFocus swaps in classes without it. The label below follows the same rule through
            // clasesLabel.
            builder.AddAttribute(43, "class", clasesTeclado);
            builder.AddAttribute(44, "data-kioskboard-type", KeyboardType.All.ToString());
            builder.AddAttribute(45, "data-kioskboard-placement", KeyboardPlacement.Bottom.ToString());
            builder.AddAttribute(46, "data-kioskboard-specialcharacters", "true");
            builder.AddAttribute(47, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(Password));
            // The binding updates on every keystroke (oninput, not onchange), so Password already
            // holds the full text when the Enter key handler runs. SetUpdatesAttributeName tells
            // the renderer this event owns the "value" attribute.
            builder.AddAttribute(48, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => Password = value, Password));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(49, "b-yvk8o8r8km");
            // tecladoVirt is only valid after the input has rendered once. autoFocus relies on it
            // after the delay.
            builder.AddElementReferenceCapture(50, (value) => {
                tecladoVirt = value;
            });
            builder.CloseElement();
            builder.AddMarkupContent(51, "\r\n            ");
            builder.OpenElement(52, "label");
            builder.AddAttribute(53, "for", "txtTecladoVirtual");
            builder.AddAttribute(54, "class", clasesLabel);
            builder.AddAttribute(55, "b-yvk8o8r8km");
            builder.AddMarkupContent(56, "Introduzca contraseña para: ");
            builder.AddContent(57, Usuario.UserName);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(58, "\r\n    ");
            builder.AddMarkupContent(59, "<div class=\"align-items-end flex-grow-1 pb-5 row justify-content-center\" style=\"height:100px;\" b-yvk8o8r8km><div class=\"logo-principal\" b-yvk8o8r8km></div></div>");
            builder.CloseElement();
            builder.AddMarkupContent(60, "\r\n");
            builder.OpenElement(61, "div");
            builder.AddAttribute(62, "class", "modal fade");
            builder.AddAttribute(63, "id", "divModalEmpresas");
            builder.AddAttribute(64, "data-bs-backdrop", "static");
            builder.AddAttribute(65, "data-bs-keyboard", "false");
            builder.AddAttribute(66, "tabindex", "-1");
            builder.AddAttribute(67, "aria-labelledby", "staticBackdropLabel");
            builder.AddAttribute(68, "aria-hidden", "true");
            builder.AddAttribute(69, "b-yvk8o8r8km");
            builder.OpenElement(70, "div");
            builder.AddAttribute(71, "class", "modal-dialog modal-dialog-scrollable");
            builder.AddAttribute(72, "b-yvk8o8r8km");
            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "modal-content");
            builder.AddAttribute(75, "b-yvk8o8r8km");
            builder.AddMarkupContent(76, "<div class=\"modal-header\" b-yvk8o8r8km><h1 class=\"modal-title fs-5\" id=\"staticBackdropLabel\" b-yvk8o8r8km>Seleccione una empresa</h1>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\" b-yvk8o8r8km></button></div>\r\n            ");
            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "modal-body");
            builder.AddAttribute(79, "b-yvk8o8r8km");
            builder.AddMarkupContent(80, "<label for=\"cmbEmpresa\" b-yvk8o8r8km>Empresa:</label>\r\n                ");
            builder.OpenComponent<DevExpress.Blazor.DxComboBox<EmpresaDto, EmpresaDto>>(81);
            builder.AddComponentParameter(82, "Data", Empresas);
            builder.AddComponentParameter(83, "InputId", "cmbEmpresa");
            builder.AddComponentParameter(84, "TextFieldName", "CNOMBREEMPRESA");
            // Picking a company in the combo opens it through the SDK right away. Aceptar only
            // continues with what is already open.
            builder.AddComponentParameter(85, "SelectedItemChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos.EmpresaDto>(this, (EmpresaDto emp) => abrirEmpresa(emp)));
            builder.AddComponentParameter(86, "CssClass", "col-6");
            builder.AddComponentParameter(87, "DropDownWidthMode", DevExpress.Blazor.DropDownWidthMode.ContentOrEditorWidth);
            builder.AddComponentParameter(88, "DropDownCssClass", "my-dropdown");
            builder.AddComponentParameter(89, "Value", nombreEmpresa);
            builder.AddComponentParameter(90, "ValueChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos.EmpresaDto>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, value => nombreEmpresa = value, nombreEmpresa)));
            builder.AddComponentParameter(91, "ValueExpression", (System.Linq.Expressions.Expression<Func<EmpresaDto>>)(() => nombreEmpresa));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(92, "\r\n            ");
            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "modal-footer");
            builder.AddAttribute(95, "b-yvk8o8r8km");
            builder.OpenElement(96, "button");
            // visibleEmpresa is "d-none" from Auth until abrirEmpresa finishes every step, so
            // Aceptar only appears once a company is open and its database connection has been
            // switched. The button also closes the modal through data-bs-dismiss.
            builder.AddAttribute(97, "class", "btn btn-primary " + visibleEmpresa);
            builder.AddAttribute(98, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, abrirConcepto));
            builder.AddAttribute(99, "data-bs-dismiss", "modal");
            builder.AddAttribute(100, "b-yvk8o8r8km");
            builder.AddContent(101, "Aceptar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(102, "\r\n\r\n");
            builder.OpenElement(103, "div");
            builder.AddAttribute(104, "id", "divModalLicencia");
            builder.AddAttribute(105, "class", "modal fade");
            builder.AddAttribute(106, "tabindex", "-1");
            builder.AddAttribute(107, "role", "dialog");
            builder.AddAttribute(108, "b-yvk8o8r8km");
            builder.OpenElement(109, "div");
            builder.AddAttribute(110, "class", "modal-dialog modal-dialog-centered");
            builder.AddAttribute(111, "role", "document");
            builder.AddAttribute(112, "b-yvk8o8r8km");
            builder.OpenElement(113, "div");
            builder.AddAttribute(114, "class", "modal-content");
            builder.AddAttribute(115, "b-yvk8o8r8km");
            builder.AddMarkupContent(116, "<div class=\"modal-title p-3\" b-yvk8o8r8km><h5 b-yvk8o8r8km><label b-yvk8o8r8km>Registrar Licencia</label></h5></div>\r\n            ");
            builder.OpenElement(117, "div");
            builder.AddAttribute(118, "class", "modal-body");
            builder.AddAttribute(119, "b-yvk8o8r8km");
            builder.OpenElement(120, "div");
            builder.AddAttribute(121, "class", "row mb-0 align-items-center");
            builder.AddAttribute(122, "id", "Contenido");
            builder.AddAttribute(123, "b-yvk8o8r8km");
            builder.AddMarkupContent(124, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>*Licencia 1:</label></div></div></div>\r\n                    ");
            builder.OpenElement(125, "div");
            builder.AddAttribute(126, "class", "col-md-9 pl-md-0");
            builder.AddAttribute(127, "b-yvk8o8r8km");
            builder.OpenElement(128, "input");
            builder.AddAttribute(129, "type", "text");
            builder.AddAttribute(130, "class", "form-control form-control-sm obligatorio");
            // License fields bind on change, so their values update when the input loses focus
            // rather than on every keystroke.
            builder.AddAttribute(131, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(Licencia1));
            builder.AddAttribute(132, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => Licencia1 = value, Licencia1));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(133, "b-yvk8o8r8km");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(134, "\r\n\r\n                    ");
            builder.AddMarkupContent(135, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>*Licencia 2:</label></div></div></div>\r\n                    ");
            builder.OpenElement(136, "div");
            builder.AddAttribute(137, "class", "col-md-9 pl-md-0");
            builder.AddAttribute(138, "b-yvk8o8r8km");
            builder.OpenElement(139, "input");
            builder.AddAttribute(140, "type", "text");
            builder.AddAttribute(141, "class", "form-control form-control-sm obligatorio");
            builder.AddAttribute(142, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(Licencia2));
            builder.AddAttribute(143, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => Licencia2 = value, Licencia2));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(144, "b-yvk8o8r8km");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(145, "\r\n                    ");
            builder.AddMarkupContent(146, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>Razón Social:</label></div></div></div>\r\n                    ");
            builder.OpenElement(147, "div");
            builder.AddAttribute(148, "class", "col-md-9 pl-md-0");
            builder.AddAttribute(149, "b-yvk8o8r8km");
            builder.OpenElement(150, "input");
            builder.AddAttribute(151, "type", "text");
            builder.AddAttribute(152, "class", "form-control form-control-sm");
            builder.AddAttribute(153, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(razonSocial));
            builder.AddAttribute(154, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => razonSocial = value, razonSocial));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(155, "b-yvk8o8r8km");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(156, "\r\n\r\n                    ");
            builder.AddMarkupContent(157, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>Correo:</label></div></div></div>\r\n                    ");
            builder.OpenElement(158, "div");
            builder.AddAttribute(159, "class", "col-md-9 pl-md-0");
            // "ValidaSolicitar" wraps only the Correo field, so requesting a license validates
            // just the email. "Contenido" wraps every field and is what registering validates.
            builder.AddAttribute(160, "id", "ValidaSolicitar");
            builder.AddAttribute(161, "b-yvk8o8r8km");
            builder.OpenElement(162, "input");
            builder.AddAttribute(163, "type", "text");
            builder.AddAttribute(164, "class", "form-control form-control-sm obligatorio");
            builder.AddAttribute(165, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(Correo));
            builder.AddAttribute(166, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => Correo = value, Correo));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(167, "b-yvk8o8r8km");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(168, "\r\n                    ");
            builder.AddMarkupContent(169, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>Contacto:</label></div></div></div>\r\n                    ");
            builder.OpenElement(170, "div");
            builder.AddAttribute(171, "class", "col-md-9 pl-md-0");
            builder.AddAttribute(172, "b-yvk8o8r8km");
            builder.OpenElement(173, "input");
            builder.AddAttribute(174, "type", "text");
            builder.AddAttribute(175, "class", "form-control form-control-sm");
            builder.AddAttribute(176, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(Contacto));
            builder.AddAttribute(177, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => Contacto = value, Contacto));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(178, "b-yvk8o8r8km");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(179, "\r\n\r\n                    ");
            builder.AddMarkupContent(180, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>Teléfono:</label></div></div></div>\r\n                    ");
            builder.OpenElement(181, "div");
            builder.AddAttribute(182, "class", "col-md-9 pl-md-0");
            builder.AddAttribute(183, "b-yvk8o8r8km");
            builder.OpenElement(184, "input");
            builder.AddAttribute(185, "type", "tel");
            builder.AddAttribute(186, "class", "form-control form-control-sm");
            builder.AddAttribute(187, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(Telefono));
            builder.AddAttribute(188, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, value => Telefono = value, Telefono));
            builder.SetUpdatesAttributeName("value");
            builder.AddAttribute(189, "b-yvk8o8r8km");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(190, "\r\n            ");
            builder.OpenElement(191, "div");
            builder.AddAttribute(192, "class", "modal-footer");
            builder.AddAttribute(193, "b-yvk8o8r8km");
            builder.AddMarkupContent(194, "<label class=\"col-form-label\" b-yvk8o8r8km>* Campos obligatorios</label>\r\n                ");
            builder.OpenElement(195, "button");
            builder.AddAttribute(196, "class", "btn btn-primary");
            // Both footer buttons share this flag, so neither can start a second request while one
            // is running.
            builder.AddAttribute(197, "disabled", botonDeshabilitado);
            builder.AddAttribute(198, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, SolicitarLicencia));
            builder.AddAttribute(199, "b-yvk8o8r8km");
            builder.AddContent(200, "Solicitar licencia");
            builder.CloseElement();
            builder.AddMarkupContent(201, "\r\n                ");
            builder.OpenElement(202, "button");
            builder.AddAttribute(203, "class", "btn btn-primary");
            builder.AddAttribute(204, "disabled", botonDeshabilitado);
            builder.AddAttribute(205, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, registrarLicencia));
            builder.AddAttribute(206, "b-yvk8o8r8km");
            builder.AddContent(207, "Aceptar");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

    /// <summary>
    /// Main starts as a fresh instance. OnInitialized fills in its JSService before anything else
    /// uses it.
    /// </summary>
    [Microsoft.AspNetCore.Components.Parameter]public Main Main { get; set; } = new Main();
    protected override void OnInitialized()
    {

        panelVisibleLogin = true;
        users = userAccountServiceDto.TraerTodo();
        textoPanelLogin = "Obteniendo empresas comercial";
        // Companies whose CIDEMPRESA is zero or negative are left out of the selector.
        Empresas = empresaSQLService.TraerTodo().Where(e => e.CIDEMPRESA > 0).ToList();
        textoPanelLogin = "Inicializando servicios";
        // JSService is created here because OnAfterRender and Auth call it. It must exist before
        // the first render completes.
        Main.JSService = new JSService(js);
        base.OnInitialized();
    }

    protected override async void OnAfterRender(bool firstRender)
    {
        // The license check runs only once, on the first render. A failed check opens the license
        // dialog, and a toast is shown only when the result carries a message.
        if (firstRender)
        {
            var res = await LogicaNegocios.Licenciamiento.ValidaLicencia();

            if (!res.Exito)
            {
                Main.JSService.abrirModal("divModalLicencia");

                if (!string.IsNullOrEmpty(res.Mensaje))
                    await Main.Toast.ShowToast("Mensaje", res.Mensaje, EToastType.warning, true);
            }
        }


        // The flag check keeps this from looping. StateHasChanged causes another render and
        // another OnAfterRender call, but by then the flag is false, so the panel is hidden
        // exactly once after it was shown.
        if (panelVisibleLogin)
        {
            panelVisibleLogin = false;
            StateHasChanged();
        }
        await base.OnAfterRenderAsync(firstRender);
    }

    private async Task Auth()
    {
        try
        {
            panelVisibleLogin = true;
            // IniciarConParametros below is synchronous, so this yield is what lets the loading
            // panel render before the SDK call blocks the handler.
            await Task.Delay(300);
            Main.JSService.ocultarTeclado();
            // Both user name and password are trimmed before the SDK sees them. A password that
            // really starts or ends with spaces is therefore sent without them.
            sesionSDKService.IniciarConParametros((Usuario.UserName).Trim(), Password.Trim());
            
            // The company dialog opens only if the SDK login did not throw. Aceptar is hidden
            // until a company opens.
            Main.JSService.abrirModal("divModalEmpresas");
            visibleEmpresa = "d-none";
        }
        catch (ContpaqiSdkInvalidOperationException ContpaqiEx)
        {
            await Main.Toast.ShowToast("Error", ContpaqiEx.Message, EToastType.danger, true);
            Logger.LogError("No se encontro la instalacion de contpaqi comercial", Usuario.UserName);
        }
        catch (Exception ex)
        {
            await Main.Toast.ShowToast("Error", "Credenciales invalidas, favor de verificar su contraseña", EToastType.danger, true);
            Logger.LogError("Credenciales Inválidas, Intento inicio sesión - Usuario: {Usuario}", Usuario.UserName);
        }
    }
    private async void abrirEmpresa(EmpresaDto emp)
    {
        try
        {
            // Any company already open is closed first, so choosing a second company in the same
            // dialog does not stack two open companies.
            empresaSDKService.Cerrar();
            empresaSDKService.Abrir(emp.CRUTADATOS);
            Usuario.Password = Password;
            Usuario.NombreEmpresa = emp.CRUTADATOS;
            // DirectoryInfo.Name takes the last path segment as the database name. For example, a
            // data path of C:\Empresas\adDemo gives "adDemo".
            string empresaDB = new DirectoryInfo(emp.CRUTADATOS).Name;
            DatabaseConnectionService.CambiarConexionComercialEmpresa(empresaDB);
            visibleEmpresa = "";
        }
        catch (Exception ex)
        {
            await Main.Toast.ShowToast("Error", ex.Message, EToastType.danger, true);
            Logger.LogError("Ocurrio un error al abrir la empresa", Usuario.UserName);
            // On failure, both the company and the SDK session are ended, so the user has to
            // authenticate again before choosing another company.
            empresaSDKService.Cerrar();
            sesionSDKService.Terminar();
        }
    }

    private async Task abrirConcepto()
    {
        try
        {
            panelVisibleLogin = true;
            textoPanelLogin = "Inicializando";
            // The cast requires the registered AuthenticationStateProvider to be
            // SessionAuthenticationStateProvider. If it is not, the InvalidCastException lands in
            // the catch below and the SDK session is ended.
            var customAuthStateProvider = (SessionAuthenticationStateProvider)authStateProvider;
            await customAuthStateProvider.UpdateAuthenticationState(Usuario);
            // forceLoad is false, so navigation stays in the same circuit and keeps the
            // authentication state just set along with the open SDK company.
            navManager.NavigateTo("/", false);
        }
        catch (Exception ex)
        {
            await Main.Toast.ShowToast("Error", ex.Message, EToastType.danger, true);
            Logger.LogError("Ocurrio un error al cargar el concepto", Usuario.UserName);
            empresaSDKService.Cerrar();
            sesionSDKService.Terminar();
        }
    }

    private async void autoFocus(string nombre, string nivel, int id)
    {
        Usuario.UserName = nombre;
        Usuario.Role = nivel;
        Usuario.Id = id.ToString();

        clasesTeclado = "virtualkeyboard form-control col-1";
        // Setting an empty class list drops "d-none" from the label. Password is cleared so the
        // previous user's text is never sent with the newly chosen user.
        clasesLabel = "";
        Password = "";

        // The handler is async void, so the render that drops "d-none" happens at this first
        // await. The delay lets that render reach the browser before focusing, because an element
        // hidden with display:none cannot take focus.
        await Task.Delay(200);
        await tecladoVirt.FocusAsync();
    }

    private async void Enter(KeyboardEventArgs ke)
    {
        // Code names the physical key, so both the main Enter and the numeric keypad Enter are
        // accepted. Any other key only edits the text.
        if (ke.Code == "Enter" || ke.Code == "NumpadEnter")
        {

            panelVisibleLogin = true;
            await Auth();
            // This runs after Auth whether or not it succeeded, because Auth handles its own
            // failures.
            panelVisibleLogin = false;
        }
    }
    private void UpdateText(ChangeEventArgs e)
    {
        Password = e.Value.ToString();
    }
    [Microsoft.AspNetCore.Components.Inject] private IdeaSys.Contpaqi.Comercial.Sql.Contexts.DatabaseConnectionService DatabaseConnectionService { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private ILogger<Login> Logger { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private NavigationManager navManager { get; set;}
    [Microsoft.AspNetCore.Components.Inject] private AuthenticationStateProvider authStateProvider { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private Microsoft.JSInterop.IJSRuntime js { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private iVenta.CONTPAQi.Interfaces.IEmpresaVentaRepository<EmpresaDto> empresaSQLService { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private iVenta.CONTPAQi.SDK.Sesion.EmpresaService empresaSDKService { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private iVenta.CONTPAQi.SDK.Sesion.SesionService sesionSDKService { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private iVenta.CONTPAQi.Interfaces.IUsuariosVentaRepository<CAC10000Dto> userAccountServiceDto { get; set; }

    private ElementReference tecladoVirt;
    public string Password { get; set; } = "";
    private List<CAC10000Dto> users = new List<CAC10000Dto>();
    private List<EmpresaDto> Empresas = new List<EmpresaDto>();
    private EmpresaDto nombreEmpresa = new EmpresaDto();
    /// <summary>
    /// Usuario collects the chosen user's name, role and id in autoFocus, then the password and
    /// company path in abrirEmpresa. It is handed whole to the authentication provider.
    /// </summary>
    private Usuario Usuario = new Usuario();
    /// <summary>
    /// The leading "d-none" keeps the password box hidden until a user button is pressed.
    /// </summary>
    private string clasesTeclado = "d-none form-control virtualkeyboard";
    private string clasesLabel = "d-none";
    /// <summary>
    /// "d-none" hides the company dialog's Aceptar button, and an empty string shows it.
    /// </summary>
    private string visibleEmpresa = "d-none";
    private bool panelVisibleLogin = false;
    private string textoPanelLogin = "";
    private KeyboardOption Option = new KeyboardOption();

    private string Licencia1 = "";
    private string Licencia2 = "";
    private string razonSocial = "";
    private string Correo = "";
    private string Contacto = "";
    private string Telefono = "";
    private bool botonDeshabilitado = false;
    private string ObligatorioCorreo = "";
    /// <summary>
    /// Both buttons are disabled and the loading panel is shown before the script validation runs.
    /// Each branch below that finishes a request turns them back on.
    /// </summary>
    private async Task registrarLicencia()
    {
        botonDeshabilitado = true;
        ObligatorioCorreo = "";
        panelVisibleLogin = true;

        // The container id passed here must match the id rendered on the license form body.
        var validacion = await js.InvokeAsync<bool>("Validar", "Contenido");

        if (validacion == true)
        {
            var respuesta = await LogicaNegocios.Licenciamiento.RegistrarLicencia(Licencia1, Licencia2, razonSocial, Correo, Contacto, Telefono);

            if (respuesta.Exito)
            {
                botonDeshabilitado = false;
                panelVisibleLogin = false;
                // On success, the dialog closes and the login screen below becomes usable.
                await js.InvokeVoidAsync("CerrarModal", "divModalLicencia");
            }
            else
            {
                if (!string.IsNullOrEmpty(respuesta.Mensaje))
                {
                    botonDeshabilitado = false;
                    panelVisibleLogin = false;
                    await Main.Toast.ShowToast("Mensaje", respuesta.Mensaje, EToastType.warning, true);
                }
            }
        }
        else
        {
            botonDeshabilitado = false;
            panelVisibleLogin = false;
        }
    }

    /// <summary>
    /// Only the email is needed to request a license, so only its container is validated. The fixed
    /// second argument goes along with it.
    /// </summary>
    private async Task SolicitarLicencia()
    {
        botonDeshabilitado = true;
        ObligatorioCorreo = "obligatorio";
        panelVisibleLogin = true;
        var validacion = await js.InvokeAsync<bool>("Validar", "ValidaSolicitar");

        if (validacion == true)
        {
            var respuesta = await LogicaNegocios.Licenciamiento.SolicitarLicencia(Correo, "iVenta");

            // On success, the returned keys fill Licencia1 and Licencia2, so the user can then
            // confirm them with Aceptar.
            if (respuesta.Respuesta.Exito)
            {
                Licencia1 = respuesta.Licencia1;
                Licencia2 = respuesta.Licencia2;
                botonDeshabilitado = false;
                panelVisibleLogin = false;
            }
            else
            {
                if (!string.IsNullOrEmpty(respuesta.Respuesta.Mensaje))
                {
                    botonDeshabilitado = false;
                    panelVisibleLogin = false;
                    await Main.Toast.ShowToast("Mensaje", respuesta.Respuesta.Mensaje, EToastType.warning, true);
                }
            }
        }
        else
        {
            botonDeshabilitado = false;
            panelVisibleLogin = false;
        }
    }
    }
}
