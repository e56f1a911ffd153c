/*
 * Renders a lamp-themed not-found page. It has a container of four star divs, a nested lamp
 * drawing, and an error section holding a Spanish title and text, with the shared button group
 * below. Most of the page is assembled as raw markup strings through Div. Only the section, its
 * content div and the navigation div are opened through the builder so the NotFoundBotones
 * component can be placed inside them.
 */
using System.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace iVenta.Shared.Error
{
    public class NotFoundLamp : NotFoundBase
    {
        private const string Scope = "b-ahray3pqbg";
        private static readonly string[] StarClasses = { "starsec", "starthird", "starfourth", "starfifth" };

        /// <summary>
        /// Content is inserted without encoding, so nested calls build trees. For example,
        /// Div("in-cover", Div("bulb")) yields a bulb div inside an in-cover div, and both carry
        /// Scope.
        /// </summary>
        private static string Div(string cssClass, string content = "") => $"<div class=\"{cssClass}\" {Scope}>{content}</div>";

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // This is rebuilt on every render. It joins the four star divs with a newline and
            // indent.
            string stars = string.Join("\r\n    ", StarClasses.Select(star => Div(star)));
            builder.AddMarkupContent(0, $"<div {Scope}>{stars}</div>\r\n\r\n\r\n\r\n");

            string lamp = Div("cable") + "\r\n        " +
                          Div("cover") + "\r\n        " +
                          Div("in-cover", Div("bulb")) + "\r\n        " +
                          Div("light");
            builder.AddMarkupContent(1, Div("lamp__wrap", Div("lamp", lamp)) + "\r\n\r\n");

            builder.OpenElement(2, "section");
            builder.AddAttribute(3, "class", "error");
            builder.AddAttribute(4, Scope);
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "error__content");
            builder.AddAttribute(7, Scope);
            string message =
                $"<h1 class=\"message__title\" {Scope}>Pagina No Encontrada</h1>\r\n            " +
                $"<p class=\"message__text\" {Scope}>Lo sentimos, la página que estabas buscando no se encuentra aquí. Es posible que el enlace que siguió esté roto o ya no exista. Inténtelo de nuevo o o puede regresar a la pagina anterior.</p>";
            // The class string applies two classes, error__message and message, to the wrapper.
            builder.AddMarkupContent(8, Div("error__message message", message) + "\r\n        ");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "error__nav e-nav");
            builder.AddAttribute(11, Scope);
            builder.OpenComponent<NotFoundBotones>(12);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
