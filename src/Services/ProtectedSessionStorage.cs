using Microsoft.AspNetCore.DataProtection;
using Microsoft.JSInterop;

namespace iVenta.Services
{
    /// <summary>
    /// Protected values in the browser tab's sessionStorage: they survive a reload and end with the tab.
    /// </summary>
    public sealed class ProtectedSessionStorage : ProtectedBrowserStorage
    {
        public ProtectedSessionStorage(IJSRuntime jsRuntime, IDataProtectionProvider dataProtectionProvider)
            : base("sessionStorage", jsRuntime, dataProtectionProvider)
        {
        }
    }
}
