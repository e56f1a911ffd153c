/*
 * Renders a sign-in form and checks the typed user name and password against a stored user
 * account. The two inputs write into the Usuario field through onchange binders. The Login button
 * calls Authenticate, which reads Usuario and looks up the account by user name. On a match it
 * copies the account level into Usuario.Role, hands Usuario to the session authentication state
 * provider and navigates to the root. On a mismatch it refocuses the user field, shows an error
 * toast and logs the attempt.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sql.Models.AdminPAQ;
using iVenta.CONTPAQi.Interfaces;
using iVenta.Services;
using iVenta.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using iVenta.CONTPAQi.SDK.Sesion;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.Pages
{
    [Route("/loginAnterior")]
    public class Login: ComponentBase
    {
        #region Propiedades
        [Inject]
        private ILogger<Login> Logger { get; set; }
        [Inject]
        private NavigationManager navManager { get; set; }
        [Inject]
        private AuthenticationStateProvider authStateProvider { get; set; }
        [Inject]
        private IJSRuntime js { get; set; }
        [CascadingParameter]
        public iVenta.Models.Main Main { get; set; } = new();
        [Inject]
        private SesionService sesionSDKService { get; set; }
        [Inject]
        private CONTPAQi.SDK.Agentes.AgentesRepository<AgenteDto> agenteSDKRepositoryDto { get; set; }
        [Inject]
        private CONTPAQi.SDK.Agentes.AgentesRepository<admAgentes> agenteSDKRepository { get; set; }
        [Inject]
        private CONTPAQi.SQL.AgentesRepository<AgenteDto> agenteSQLRepositoryDto { get; set; }
        [Inject]
        private CONTPAQi.SQL.AgentesRepository<admAgentes> agenteSQLRepository { get; set; }
        [Inject]
        private IUsuariosVentaRepository<CAC10000Dto> userAccountServiceDto { get; set; }
        /// <summary>
        /// Of all the injected repositories, only this one's lookup decides the login: its PASSWORD
        /// is compared and its NIVEL becomes the role.
        /// </summary>
        [Inject]
        private IUsuariosVentaRepository<CAC10000> userAccountService { get; set; }
        private string InputValue { get; set; }
        /// <summary>
        /// Shared between the form and Authenticate. The inputs fill UserName and Password, Role is
        /// set after a successful check, and then the whole object is passed to the authentication
        /// state provider.
        /// </summary>
        private iVenta.Models.Usuario Usuario = new();
        /// <summary>
        /// Filled by the element reference capture while rendering. It isn't usable before the
        /// first render completes, so FocusAsync is only called from OnAfterRenderAsync or later.
        /// </summary>
        ElementReference UserInput;
        #endregion

        /// <summary>
        /// Sequence numbers are fixed literals per call site so the renderer can match frames
        /// between renders. Gaps in the numbering are harmless, but computed or reused numbers
        /// would confuse diffing. Opens and closes must balance: the seven CloseElement calls at
        /// the end close the column div back out to the section.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TituloPagina>(0);
            builder.AddComponentParameter(1, "Subtitle", "Login");
            builder.CloseComponent();

            builder.OpenComponent<TopMenu>(3);
            builder.AddComponentParameter(4, "Login", true);
            builder.CloseComponent();

            builder.AddMarkupContent(5,
                "<div id=\"particles-background\" class=\"vertical-centered-box\"></div>\r\n" +
                "<div id=\"particles-foreground\" class=\"vertical-centered-box\"></div>\r\n");
            builder.AddMarkupContent(6,
                "<div class=\"vertical-centered-box\"><div class=\"content\"><div class=\"loader-circle\"></div>\r\n" +
                "<div class=\"loader-line-mask\"><div class=\"loader-line\"></div></div></div></div>\r\n");

            builder.OpenElement(7, "section");
            builder.AddAttribute(8, "class", "vh-100");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "container ms-lg-5 py-lg-5 py-3 h-100");
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "row align-items-center h-100");
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "col col-xl-9");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "card card-login");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "row g-0");
            builder.AddMarkupContent(25, "<div class=\"col-md-6 col-lg-5 d-none d-md-block col-login-left rounded-start-4\"></div>\r\n");

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "col-md-6 col-lg-7 d-flex flex-column");
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "card-body p-lg-5 p-3 d-flex flex-column ");
            builder.AddMarkupContent(32,
                "<div class=\"d-flex align-items-center mb-3 pb-1\"><a class=\"navbar-brand p-0 me-0 me-lg-2 logo-crm \" href=\"www.ejemplosoft.example\" aria-label=\"CRM\">" +
                "<button class=\"btn btn-sm btn-info py-3 fs-3 rounded-4\">iPOS</button></a>\r\n" +
                "<img class=\"logo-principal w-75 flex-grow-1\" src=\"Img/Logo.png\" alt=\"Ejemplosoft\"></div>\r\n");
            builder.AddMarkupContent(33, "<span class=\"fw-normal fs-4 d-none d-md-block\" style=\"letter-spacing: 1px;\">Ingresa a tu cuenta</span>\r\n");

            builder.OpenElement(34, "form");
            // Stops the browser's own form submission, so pressing Enter or the submit button
            // doesn't reload the page. The login work runs from the button's onclick instead.
            builder.AddEventPreventDefaultAttribute(35, "onsubmit", true);

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "form-floating mb-3 mt-lg-4");
            builder.OpenElement(39, "input");
            builder.AddAttribute(40, "type", "email");
            builder.AddAttribute(41, "class", "form-control");
            builder.AddAttribute(42, "id", "floatingInput");
            builder.AddAttribute(43, "placeholder", "name@example.com");
            // Shows the current UserName, and on change the binder writes the edited text back.
            // SetUpdatesAttributeName marks value as updated by that handler, so re-rendering
            // doesn't clobber what the user typed. The password input below is wired the same way.
            builder.AddAttribute(44, "value", BindConverter.FormatValue(Usuario.UserName));
            builder.AddAttribute(45, "onchange", EventCallback.Factory.CreateBinder(this, value => Usuario.UserName = value, Usuario.UserName));
            builder.SetUpdatesAttributeName("value");
            builder.AddElementReferenceCapture(47, value => UserInput = value);
            builder.CloseElement();
            builder.AddMarkupContent(49, "<label for=\"floatingInput\">Usuario / Correo</label>");
            builder.CloseElement();

            builder.OpenElement(51, "div");
            builder.AddAttribute(52, "class", "form-floating mb-3");
            builder.OpenElement(54, "input");
            builder.AddAttribute(55, "type", "password");
            builder.AddAttribute(56, "class", "form-control");
            builder.AddAttribute(57, "id", "floatingPassword");
            builder.AddAttribute(58, "placeholder", "Contraseña");
            builder.AddAttribute(59, "value", BindConverter.FormatValue(Usuario.Password));
            builder.AddAttribute(60, "onchange", EventCallback.Factory.CreateBinder(this, value => Usuario.Password = value, Usuario.Password));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.AddMarkupContent(63, "<label for=\"floatingPassword\">Contraseña</label>");
            builder.CloseElement();

            builder.OpenElement(65, "div");
            builder.AddAttribute(66, "class", "pt-1 mb-3 d-flex flex-column flex-lg-row justify-content-between align-items-lg-end");
            builder.OpenElement(68, "button");
            builder.AddAttribute(69, "class", "btn btn-info btn-lg btn-block");
            builder.AddAttribute(70, "type", "submit");
            builder.AddAttribute(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Authenticate));
            builder.AddContent(73, "Login");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.AddMarkupContent(75,
                "<div class=\"d-flex  flex-row justify-content-between mt-auto\"><a href=\"#!\" class=\"small text-muted\">Términos y condiciones</a>\r\n" +
                "<a href=\"#!\" class=\"small text-muted\">Politica de privacidad</a></div>");
            builder.CloseElement();

            builder.OpenElement(77, "div");
            builder.AddAttribute(78, "class", "card-footer d-flex");
            builder.OpenElement(80, "span");
            builder.AddAttribute(81, "class", "ms-auto");
            builder.OpenElement(83, "span");
            // The cascaded version text is rendered in its own span, ahead of the fixed footer
            // text.
            builder.AddContent(85, Main.Version);
            builder.CloseElement();
            builder.AddContent(86, "Powered BY Ejemplosoft - Soluciones a tu medida");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs only once, when the captured input reference first becomes valid. It focuses
            // the user field and imports the script module, which runs the module's code. Await
            // using disposes the module reference when the block ends. StateHasChanged then queues
            // one more render.
            if (firstRender)
            {
                await UserInput.FocusAsync();
                await using var module = await js.InvokeAsync<IJSObjectReference>("import", "./js/NutanixLoadingScreen.js");
                StateHasChanged();
            }
            await base.OnAfterRenderAsync(firstRender);
        }
        private async Task Authenticate()
        {
            // Starts the session with fixed parameters before any repository is read. The four
            // agent lists and the Dto lookup that follow don't affect the outcome; only
            // userAccount does.
            sesionSDKService.IniciarConParametros("SUPERVISOR", "");
            List<admAgentes> Agentes = agenteSQLRepository.TraerTodo();
            List<AgenteDto> AgentesDto = agenteSQLRepositoryDto.TraerTodo();
            List<admAgentes> AgentesSDK = agenteSDKRepository.TraerTodo();
            List<AgenteDto> AgentesSDKDto = agenteSDKRepositoryDto.TraerTodo();
            var userAccount = userAccountService.BuscarPorClave(Usuario.UserName);
            var userAccountDto = userAccountServiceDto.BuscarPorClave(Usuario.UserName);
            // Fails when no account matches the key, or when the stored and typed passwords
            // differ. Both sides are converted to UTF-8 bytes, with null read as an empty string.
            // FixedTimeEquals returns false at once for different lengths and otherwise compares
            // every byte. For example, "abc" against "abd" gives three bytes each and compares
            // false.
            if (userAccount is null || !CryptographicOperations.FixedTimeEquals(Encoding.UTF8.GetBytes(userAccount.PASSWORD ?? ""), Encoding.UTF8.GetBytes(Usuario.Password ?? "")))
            {
                // Returns focus to the user field so the user can retype. The log entry carries
                // only the user name, never the password.
                await UserInput.FocusAsync();
                await Main.Toast.ShowToast("Error", "Credenciales Inválidas", iVenta.Models.EToastType.danger, true, 3000);
                Logger.LogError("Credenciales Inválidas, Intento inicio sesión - Usuario: {Usuario}", Usuario.UserName);
                return;
            }
            // The role is whatever string NIVEL converts to; for example, a numeric level 2 gives
            // "2".
            Usuario.Role = userAccount.NIVEL.ToString();
            // A direct cast, so it throws InvalidCastException if the registered provider is a
            // different type.
            var customAuthStateProvider = (iVenta.Services.SessionAuthenticationStateProvider)authStateProvider;
            await customAuthStateProvider.UpdateAuthenticationState(Usuario);
            // Client-side navigation to the root, without forcing a page reload and without
            // replacing the current history entry.
            navManager.NavigateTo("/", false, false);
        }
    }
}
