using System.Text.Json;

namespace iVenta.Services
{
    /// <summary>
    /// JSON settings of the values kept in browser storage.
    /// </summary>
    internal static class JsonSerializerOptionsProvider
    {
        public static readonly JsonSerializerOptions Options = new(JsonSerializerDefaults.Web);
    }
}
