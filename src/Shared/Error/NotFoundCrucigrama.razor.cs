/*
 * Shows a word-search grid next to a Spanish not-found message, a search box and the shared button
 * group. The grid markup is built only once for the type, from Letters, Words and
 * HighlightClasses, and the same string is reused on every render. After the first render a
 * JavaScript module is imported, and the reference is disposed as soon as the block ends.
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
    public class NotFoundCrucigrama : NotFoundBase
    {
        private const string Scope = "b-bhqlybwtuz";
        /// <summary>
        /// These are the 64 grid letters, one li each. Words marks the ranges at indices 12, 26, 33
        /// and 49, which spell "404", "page", "not" and "found".
        /// </summary>
        private const string Letters = "kvnzixmetaxl404yywvboqdypapagevjanotscewvxepcfhqefoundswqvosmvfu";
        private const string FontStyle =
            "<style " + Scope + ">@import url('https://fonts.googleapis.com/css?family=Source+Sans+Pro:400,300');\r\n\r\n\r\n" +
            "    .error-content {\r\n        font-family: 'Source Sans Pro', sans-serif;\r\n    }\r\n\r\n" +
            "    #search input[type='text'] {\r\n        font-family: 'Source Sans Pro', sans-serif;\r\n    }\r\n\r\n" +
            "    #search .input-search {\r\n        font-family: 'Source Sans Pro', sans-serif;\r\n    }\r\n</style>\r\n\r\n";
        /// <summary>
        /// Each entry is a zero-based Start index into Letters plus a Length. The lengths sum to
        /// 15, the number of HighlightClasses. A larger total would make BuildWordSearch index past
        /// the array.
        /// </summary>
        private static readonly (int Start, int Length)[] Words = { (12, 3), (26, 4), (33, 3), (49, 5) };
        private static readonly string[] HighlightClasses =
        {
            "one", "two", "three", "four", "five", "six", "seven", "eight",
            "nine", "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen"
        };
        /// <summary>
        /// Static fields are initialised in textual order. This field must stay below Words and
        /// HighlightClasses, otherwise BuildWordSearch would see them as null.
        /// </summary>
        private static readonly string WordSearchMarkup = BuildWordSearch();

        [Inject] private IJSRuntime JSRuntime { get; set; }

        private static string BuildWordSearch()
        {
            var markup = new StringBuilder($"<div id=\"wordsearch\" {Scope}><ul {Scope}>");
            int highlighted = 0;
            for (int i = 0; i < Letters.Length; i++)
            {
                if (i > 0) markup.Append("\r\n            ");
                // A letter is highlighted if it falls in any range. The counter then hands out
                // classes in grid order: i=12 gets "one", i=26 gets "four" and i=49 gets "eleven".
                bool inWord = Words.Any(word => i >= word.Start && i < word.Start + word.Length);
                string cssClass = inWord ? $" class=\"{HighlightClasses[highlighted++]}\"" : string.Empty;
                markup.Append($"<li{cssClass} {Scope}>{Letters[i]}</li>");
            }
            markup.Append("</ul></div>\r\n\r\n    ");
            return markup.ToString();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The style block carries the Scope attribute like the rest of the markup, and it
            // loads the font from Google Fonts.
            builder.AddMarkupContent(0, FontStyle);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "id", "wrap");
            builder.AddAttribute(3, Scope);
            builder.AddMarkupContent(4, WordSearchMarkup);
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "id", "main-content");
            builder.AddAttribute(7, Scope);
            builder.AddMarkupContent(8, $"<h1 {Scope}>No pudimos encontrar lo que estabas buscando.</h1>\r\n\r\n        ");
            builder.AddMarkupContent(9, $"<p {Scope}>\r\n            Lamentablemente no se pudo encontrar la página que estaba buscando. \r\n            Es posible que no esté disponible temporalmente, que se haya movido o que ya no exista.\r\n        </p>\r\n\r\n        ");
            builder.AddMarkupContent(10, $"<p {Scope}>\r\n            Verifique la URL que ingresó para ver si hay errores e inténtelo nuevamente. \r\n            Alternativamente, busque lo que falta o eche un vistazo al resto de nuestro sitio.\r\n        </p>\r\n\r\n        ");
            builder.AddMarkupContent(11, $"<div id=\"search\" {Scope}><form {Scope}><input type=\"text\" placeholder=\"Buscar\" {Scope}></form></div>\r\n\r\n        ");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "id", "navigation");
            builder.AddAttribute(14, "class", "text-center");
            builder.AddAttribute(15, Scope);
            builder.OpenComponent<NotFoundBotones>(16);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Importing the module is the only call made. The reference is released at the end
                // of this block.
                await using IJSObjectReference jsModule = await this.JSRuntime.InvokeAsync<IJSObjectReference>("import", $"./js/NotFoundCrucigrama.js");
            }
            await base.OnAfterRenderAsync(firstRender);
        }
    }
}
