/*
 * Declares an optional ChildContent parameter; both lifecycle overrides only return the base
 * implementation, so they add no behavior.
 */
using Microsoft.AspNetCore.Components;

namespace iVenta.Shared
{
    public partial class NavMenu
    {
        [Parameter]
        public RenderFragment? ChildContent { get; set; }
        protected override Task OnInitializedAsync()
        {
            return base.OnInitializedAsync();
        }
        protected override Task OnAfterRenderAsync(bool firstRender)
        {
            return base.OnAfterRenderAsync(firstRender);
        }
    }
}
