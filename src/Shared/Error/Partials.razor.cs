/*
 * Holds the base for internal-error views, which carries the string parameters MensajeError and
 * PilaError. It also holds one view that draws the code 500 from grid cells containing bug divs
 * and shows both strings underneath. The digit markup is built once per type from 4-wide, 6-high
 * patterns. The two strings are added with AddContent, so they are rendered as encoded text and
 * not as markup.
 */
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
namespace iVenta.Shared.Error
{
    public class InternalErrorBase : ComponentBase 
    {
        [Parameter] public string MensajeError { get; set; }
        [Parameter] public string PilaError { get; set; }
    }
    public class InternalErrorBUGs : InternalErrorBase
    {
        private const string Scope = "b-qyd4v9rx5y";
        /// <summary>
        /// Each pattern is 24 characters read row by row, four per row. Here the rows are "####",
        /// "#...", "###.", "...#", "#..#" and ".##.". A '#' makes a filled cell containing a bug
        /// div, and any other character makes an empty cell.
        /// </summary>
        private const string FivePattern = "####" + "#..." + "###." + "...#" + "#..#" + ".##.";
        private const string ZeroPattern = ".##." + "#..#" + "#.##" + "##.#" + "#..#" + ".##.";
        /// <summary>
        /// This is built once, when the type is initialised. The second zero reuses the same
        /// pattern string, so the two zeros produce identical markup.
        /// </summary>
        private static readonly string ErrorCodeMarkup =
            $"<button class=\"error-code\" {Scope}>" +
            BuildDigit("five", FivePattern) + "\r\n    " +
            BuildDigit("zero", ZeroPattern) + "\r\n    " +
            BuildDigit("zero", ZeroPattern) + "</button>\r\n\r\n";

        private static string BuildDigit(string name, string pattern)
        {
            var markup = new StringBuilder($"<div class=\"number {name}\" {Scope}>");
            for (int i = 0; i < pattern.Length; i++)
            {
                // A blank line is added before every fourth cell, at i = 4, 8, 12, 16 and 20, to
                // separate the rows in the output. This changes only whitespace, not the
                // structure.
                if (i > 0) markup.Append(i % 4 == 0 ? "\r\n\r\n        " : "\r\n        ");
                markup.Append(pattern[i] == '#'
                    ? $"<div class=\"cell filled\" {Scope}><div class=\"bug\" {Scope}></div></div>"
                    : $"<div class=\"cell empty\" {Scope}></div>");
            }
            markup.Append("</div>");
            return markup.ToString();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, ErrorCodeMarkup);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "row detalle-error w-100 text-center text-wrap text-break");
            builder.AddAttribute(3, Scope);
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-12");
            builder.AddAttribute(6, Scope);
            builder.OpenElement(7, "h3");
            builder.AddAttribute(8, Scope);
            builder.AddContent(9, MensajeError);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(10, "\r\n    ");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "col-12 overflow-y-auto px-5");
            builder.AddAttribute(13, Scope);
            builder.OpenElement(14, "label");
            builder.AddAttribute(15, "class", "text-start");
            builder.AddAttribute(16, Scope);
            builder.AddContent(17, PilaError);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
