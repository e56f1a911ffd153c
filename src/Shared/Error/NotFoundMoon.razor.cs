/*
 * Renders an astronaut-and-moon not-found page. BuildSky emits the moon, three craters and five
 * stars. The middle shows the 404 text with the shared buttons, and BuildAstronaut emits the
 * body-part divs plus two canvases with ids cord and visor. After the first render a JavaScript
 * module is imported, and drawVisor and then animate are called on it. By that point the rendered
 * markup, including both canvases, is in the DOM.
 */
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace iVenta.Shared.Error
{
    public class NotFoundMoon : NotFoundBase
    {
        private const string Scope = "b-mr6kotvd5f";
        /// <summary>
        /// Each entry becomes a div with class "astronaut__" plus the entry, for example
        /// "arm-left1" becomes "astronaut__arm-left1". The order here is the order of the output.
        /// </summary>
        private static readonly string[] AstronautParts =
        {
            "backpack", "body", "body__chest",
            "arm-left1", "arm-left2", "arm-right1", "arm-right2",
            "arm-thumb-left", "arm-thumb-right",
            "leg-left", "leg-right", "foot-left", "foot-right",
            "wrist-left", "wrist-right"
        };

        [Inject] private IJSRuntime JSRuntime { get; set; }

        private static string Div(string cssClass, string content = "") => $"<div class=\"{cssClass}\" {Scope}>{content}</div>";

        private static string BuildSky()
        {
            var markup = new StringBuilder(Div("moon"));
            // Runs for i = 1..3 and produces classes such as "moon__crater moon__crater2". The
            // star loop further down does the same for star1 through star5.
            for (int i = 1; i <= 3; i++) markup.Append("\r\n").Append(Div($"moon__crater moon__crater{i}"));
            markup.Append("\r\n");
            for (int i = 1; i <= 5; i++) markup.Append("\r\n").Append(Div($"star star{i}"));
            markup.Append("\r\n\r\n");
            return markup.ToString();
        }

        private static string BuildAstronaut()
        {
            // The list has the 15 part divs, and then the cord and head divs are appended. That
            // gives 17 children in the astronaut div.
            var parts = AstronautParts.Select(part => Div("astronaut__" + part)).ToList();
            parts.Add(Div("astronaut__cord", $"<canvas id=\"cord\" height=\"500px\" width=\"500px\" {Scope}></canvas>"));
            parts.Add(Div("astronaut__head",
                $"<canvas id=\"visor\" width=\"60px\" height=\"60px\" {Scope}></canvas>\r\n        " +
                Div("astronaut__head-visor-flare1") + "\r\n        " +
                Div("astronaut__head-visor-flare2")));
            return Div("astronaut", string.Join("\r\n    ", parts));
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sky and astronaut markup are rebuilt on each render rather than cached.
            builder.AddMarkupContent(0, BuildSky());
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "error");
            builder.AddAttribute(3, Scope);
            builder.AddMarkupContent(4, Div("error__title", "404") + "\r\n    ");
            builder.AddMarkupContent(5, Div("error__subtitle", "Hmmm...") + "\r\n    ");
            builder.AddMarkupContent(6, Div("error__description", "Parece que no hay nada aqui.") + "\r\n    ");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "mt-5");
            builder.AddAttribute(9, Scope);
            builder.OpenComponent<NotFoundBotones>(10);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n\r\n");
            builder.AddMarkupContent(12, BuildAstronaut());
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Both calls are awaited in order before the module reference is disposed at the
                // end of the block.
                await using IJSObjectReference jsModule = await this.JSRuntime.InvokeAsync<IJSObjectReference>("import", $"./js/NotFoundMoon.js");
                await jsModule.InvokeVoidAsync("drawVisor");
                await jsModule.InvokeVoidAsync("animate");
            }
            await base.OnAfterRenderAsync(firstRender);
        }
    }
}
