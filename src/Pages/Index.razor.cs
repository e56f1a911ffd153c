/*
 * Partial page component routed at the site root that holds a hot-key context and a
 * rendered-element reference.
 */
using System;
using Toolbelt.Blazor.HotKeys2;
using Microsoft.AspNetCore.Components;
using iVenta.Shared;

namespace iVenta.Pages
{
    [Route("/")]
    public partial class Index : IVentaComponentBase, IAsyncDisposable
    {
        private HotKeysContext _hotKeysContext;
        /// <summary>
        /// An ElementReference is only valid after the component has rendered at least once.
        /// </summary>
        private ElementReference tecladoVirt;
    }
}
