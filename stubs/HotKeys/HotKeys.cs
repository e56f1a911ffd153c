// Stand-in for Toolbelt.Blazor.HotKeys2 (not served here): a keydown listener on the page (wwwroot/hotkeys.js) that
// calls back the handlers registered for a key combination, unless focus is in one of the excluded kinds of field.
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Toolbelt.Blazor.HotKeys2
{
    public enum Code { F1, F2, F3, F4, F5, F6, F7, F9, F10, F12, T, B, Delete }

    public enum ModCode { None, Shift }

    [Flags]
    public enum Exclude { None = 0, InputText = 1, InputNonText = 2, TextArea = 4 }

    public class HotKeys(IJSRuntime js)
    {
        public HotKeysContext CreateContext() => new(js);
    }

    public sealed class HotKeysContext : IAsyncDisposable
    {
        private readonly IJSRuntime js;
        private readonly List<(ModCode Modificador, Code Tecla, Action Accion, Exclude Excluir)> teclas = new();
        private readonly DotNetObjectReference<HotKeysContext> referencia;
        private readonly Task<IJSObjectReference> escucha;

        internal HotKeysContext(IJSRuntime js)
        {
            this.js = js;
            referencia = DotNetObjectReference.Create(this);
            escucha = Escuchar();
        }

        private async Task<IJSObjectReference> Escuchar()
        {
            var modulo = await js.InvokeAsync<IJSObjectReference>("import", "./_content/Stubs/hotkeys.js");
            return await modulo.InvokeAsync<IJSObjectReference>("escuchar", referencia);
        }

        public HotKeysContext Add(Code code, Action action, string description, Exclude exclude) => Add(ModCode.None, code, action, description, exclude);

        public HotKeysContext Add(ModCode modCode, Code code, Action action, string description, Exclude exclude)
        {
            teclas.Add((modCode, code, action, exclude));
            return this;
        }

        /// <summary>Called by the page for every key pressed: its code, Shift, and the kind of field that has focus.</summary>
        [JSInvokable]
        public async Task TeclaPresionada(string codigo, bool shift, string campo)
        {
            var enCampo = campo switch { "text" => Exclude.InputText, "input" => Exclude.InputNonText, "textarea" => Exclude.TextArea, _ => Exclude.None };
            foreach (var tecla in teclas.Where(t => codigo == Codigo(t.Tecla) && shift == (t.Modificador == ModCode.Shift) && (t.Excluir & enCampo) == 0).ToList())
            {
                // The handler runs as an event of the component that registered it, which then renders again.
                await new EventCallback(tecla.Accion.Target as IHandleEvent, tecla.Accion).InvokeAsync();
            }
        }

        private static string Codigo(Code code) => code.ToString().Length == 1 ? "Key" + code : code.ToString();

        public async ValueTask DisposeAsync()
        {
            teclas.Clear();
            try
            {
                await (await escucha).InvokeVoidAsync("dispose");
            }
            catch (JSDisconnectedException)
            {
            }
            referencia.Dispose();
        }
    }
}
