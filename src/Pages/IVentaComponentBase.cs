using iVenta.Models;
using iVenta.Services;
using iVenta.Shared;
using Microsoft.AspNetCore.Components;

namespace iVenta.Pages
{
    /// <summary>
    /// Base of the screens: the user, the toasts and the page scripts of the Main that the layout cascades.
    /// </summary>
    public class IVentaComponentBase : ComponentBase
    {
        [CascadingParameter]
        protected Main Compartido { get; set; }

        protected Usuario Usuario => Compartido?.Usuario;

        protected Toast Toast => Compartido?.Toast;

        protected JSService JSService => Compartido?.JSService;
    }
}
