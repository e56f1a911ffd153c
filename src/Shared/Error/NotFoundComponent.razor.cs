/*
 * Shows one not-found variant inside MainLayout. OnInitializedAsync gets the types returned by
 * FindSubClassesOf for NotFoundBase, shuffles them and keeps the first one. RenderErrorContent
 * then hands that type to a DynamicComponent nested in two styled divs. The layout body is passed
 * as a RenderFragment delegate, which is why its sequence numbers continue from 3.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using iVenta.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.DependencyInjection;

namespace iVenta.Shared.Error
{
    public class NotFoundComponent:ComponentBase
	{
        private const string Scope = "b-63knkf72ya";
        [Inject] private NavigationManager navManager { get; set; }
        [Parameter] public RenderFragment ChildContent { get; set; }
        private Type selectedType;
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<LayoutView>(0);
            builder.AddComponentParameter(1, nameof(LayoutView.Layout), typeof(MainLayout));
            builder.AddComponentParameter(2, nameof(LayoutView.ChildContent), (RenderFragment)RenderErrorContent);
            builder.CloseComponent();
        }
        private void RenderErrorContent(RenderTreeBuilder builder)
        {
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "main-error-content");
            builder.AddAttribute(5, Scope);
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "error-content");
            builder.AddAttribute(8, Scope);
            builder.OpenComponent<DynamicComponent>(9);
            builder.AddComponentParameter(10, nameof(DynamicComponent.Type), selectedType);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
        }
        protected override async Task OnInitializedAsync()
        {
            // First() throws InvalidOperationException if the list is empty. There is no await
            // before selectedType is set, so it is assigned before the first render reads it.
            var types = typeof(NotFoundBase).FindSubClassesOf().ToList();
            types.Shuffle();
            selectedType = types.First();
            await base.OnInitializedAsync();
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Asks for one extra render right after the first. Later renders do not repeat it.
            if(firstRender) StateHasChanged();
            await  base.OnAfterRenderAsync(firstRender);
        }
    }
}
