/*
 * Renders a button group with three links (home, reload and back), followed by whatever
 * ChildContent the caller supplies. The first two links are built by AddNavigationLink, and their
 * click handlers call Navigate, which always forces a full page load through NavigationManager.
 * The back link is static markup that runs history.back() in the browser. Each AddNavigationLink
 * call uses six sequence numbers, from sequence to sequence+5. That is why the calls start at 5
 * and 12, and why the markup after them takes 11 and 18.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
namespace iVenta.Shared.Error
{
    public class NotFoundBotones: ComponentBase
    {
        /// <summary>
        /// Added as a bare attribute on every element, including the raw-markup anchor, so that the
        /// component's isolated CSS rules match.
        /// </summary>
        private const string Scope = "b-aup1002w9p";
        [Parameter]
        public RenderFragment ChildContent { get; set; }
        [Inject] private NavigationManager navManager { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "btn-group");
            builder.AddAttribute(2, "role", "group");
            builder.AddAttribute(3, "aria-label", "Basic example");
            builder.AddAttribute(4, Scope);
            AddNavigationLink(builder, 5, "btn btn-primary", "", "Inicio");
            builder.AddMarkupContent(11, "\r\n    ");
            AddNavigationLink(builder, 12, "btn btn-secondary", "Recargar", "Recargar");
            builder.AddMarkupContent(18, "\r\n    ");
            builder.AddMarkupContent(19, $"<a href=\"javascript:history.back();\" class=\"btn btn-primary\" {Scope}>Regresar</a>");
            builder.CloseElement();
            builder.AddMarkupContent(20, "\r\n\r\n");
            builder.AddContent(21, ChildContent);
        }
        private void AddNavigationLink(RenderTreeBuilder builder, int sequence, string cssClass, string page, string text)
        {
            builder.OpenElement(sequence, "a");
            builder.AddAttribute(sequence + 1, "href", "javascript:;");
            builder.AddAttribute(sequence + 2, "class", cssClass);
            // The lambda captures page, so each link keeps its own target. The second link passes
            // "Recargar", which Navigate treats as the reload case.
            builder.AddAttribute(sequence + 3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Navigate(page)));
            builder.AddAttribute(sequence + 4, Scope);
            builder.AddContent(sequence + 5, text);
            builder.CloseElement();
        }
        private void Navigate(string Page = "")
        {
            if (Page == "Recargar") Page = this.navManager.ToBaseRelativePath(navManager.Uri);
            this.navManager.NavigateTo($"/{Page}", true);
        }
    }
}
