/*
 * Bridges Blazor components and browser JavaScript through IJSRuntime. The instance methods call
 * global script functions by name, and script calls back into SetBrowserDimensions to record the
 * window size and raise Resize.
 */
using Microsoft.JSInterop;
using System;
using System.Threading.Tasks;

namespace iVenta.Services
{
    public class JSService : IDisposable
    {
        private IJSRuntime JS = null;
        public JSService(IJSRuntime js)
        {
            JS = js;
        }

        private int browserWidth;
        private int browserHeight;

        public event EventHandler<int> Resize;

        /// <summary>
        /// Callable from JavaScript through a .NET object reference. It stores both dimensions but
        /// passes only the width to Resize subscribers.
        /// </summary>
        [JSInvokable]
        public void SetBrowserDimensions(int jsBrowserWidth, int jsBrowserHeight)
        {
            browserWidth = jsBrowserWidth;
            browserHeight = jsBrowserHeight;
            Resize?.Invoke(this, jsBrowserWidth);
        }
        public async Task<string> obtenerTemaPreferido()
        {
            return await JS.InvokeAsync<string>("getPreferredTheme");
        }
        public async void ocultarTeclado()
        {
            await JS.InvokeVoidAsync("ocultarTeclado");
        }

        public async void abrirModal(string idModal)
        {
            await JS.InvokeVoidAsync("AbrirModal", idModal);
        }

        /// <summary>
        /// InitModals runs only after InitApp has finished.
        /// </summary>
        public async void InitApp()
        {
            await JS.InvokeVoidAsync("InitApp");
            await JS.InvokeVoidAsync("InitModals");
        }


        public void Dispose()
        {

            GC.SuppressFinalize(this);
        }
    }
}
