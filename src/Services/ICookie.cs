/*
 * Async contract to store a string cookie with an optional lifetime in days, and to read one back
 * with a default.
 */
namespace iVenta.Services
{
    public interface ICookie
    {
        Task SetValue(string key, string value, int? days = null);
        Task<string> GetValue(string key, string def = "");
    }
}
