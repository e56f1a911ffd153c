/*
 * Renders child content inside an error boundary, logs exceptions handed to ProcessError, and
 * navigates with a full page reload after recovering the boundary. At initialization it shuffles
 * the subclasses of InternalErrorBase and keeps the first one as selectedType.
 */
using iVenta.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using System.Collections.Concurrent;

namespace iVenta.Shared.Error
{
    public partial class ErrorComponent
    {
        [Inject]
        private NavigationManager navManager { get; set; }
        [Inject]
        private ILogger<ErrorComponent> Logger { get; set; }
        [Parameter]
        public RenderFragment? ChildContent { get; set; }

        private ErrorBoundary _errorBoundary;
        private Type selectedType;

        protected override void OnParametersSet()
        {
            // Clears any caught error when parameters change so that the child content renders
            // again; the null check covers the time before the boundary is set.
            _errorBoundary?.Recover();
        }

        public void ProcessError(Exception ex)
        {
            Logger.LogError("Error:ProcessError - Type: {Type} Message: {Message} \r\n Stack: {Stack}",
                ex.GetType(), ex.Message, ex.ToString());
        }

        protected override Task OnInitializedAsync()
        {
            var types = typeof(InternalErrorBase).FindSubClassesOf().ToList();  // Hacemos ToList y luego mezclamos los elementos.
            types.Shuffle();

            selectedType = types.First();

            return base.OnInitializedAsync();
        }

        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                StateHasChanged();
            }

            return base.OnAfterRenderAsync(firstRender);
        }

        private void Navigate(string Page = "")
        {
            _errorBoundary?.Recover();

            // "Recargar" means reload the current page: its base-relative path, such as
            // "ventas/1", becomes "/ventas/1".
            if (Page == "Recargar")
                Page = navManager.ToBaseRelativePath(navManager.Uri);

            // Forcing a load bypasses client-side routing; an empty Page goes to the root.
            navManager.NavigateTo($"/{Page}", true);
        }
    }
}
