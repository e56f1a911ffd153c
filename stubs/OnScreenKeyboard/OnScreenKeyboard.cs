// Stand-in for BootstrapBlazor's on-screen keyboard (not served here): opens KioskBoard, which the host page loads,
// on the fields that carry ClassName, with the options the program sets (wwwroot/teclado.js).
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace BootstrapBlazor.OnScreenKeyboard { internal static class Marker { } }

namespace BootstrapBlazor.Components
{
    public enum KeyboardKeysType { Alpha }

    public enum KeyboardTheme { light, dark }

    public enum KeyboardType { all, All }

    public enum KeyboardPlacement { bottom, Bottom }

    public class KeyboardOption
    {
        public KeyboardKeysType KeyboardKeysType { get; set; }
        public string keysFontSize { get; set; }
        public string keysIconSize { get; set; }
        public string keysFontWeight { get; set; }
        public KeyboardTheme Theme { get; set; }
    }

    public class OnScreenKeyboard : ComponentBase
    {
        [Inject] private IJSRuntime JS { get; set; }
        [Parameter] public string ClassName { get; set; }
        [Parameter] public KeyboardKeysType KeyboardKeys { get; set; }
        [Parameter] public KeyboardOption Option { get; set; }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // This stub ignores firstRender, so it imports the script and starts the keyboard
            // after every render; BootstrapBlazor's component sets the keyboard up on the first
            // render only.
            var modulo = await JS.InvokeAsync<IJSObjectReference>("import", "./_content/Stubs/teclado.js");
            await modulo.InvokeVoidAsync("iniciar", ClassName, new
            {
                theme = (Option?.Theme ?? KeyboardTheme.light).ToString(),
                keysFontSize = Option?.keysFontSize,
                keysIconSize = Option?.keysIconSize,
                keysFontWeight = Option?.keysFontWeight,
            });
        }
    }
}
