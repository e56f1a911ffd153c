/*
 * Stores values in browser storage in encrypted form. Each value is serialized to JSON, protected
 * with an IDataProtector chosen by a purpose string, and written or read through JavaScript calls
 * named after the store, such as storeName + ".setItem". Reads reverse that path and turn a
 * missing entry into an unsuccessful result. Protectors are cached per purpose and shared by all
 * calls on the instance. Subclasses supply the store name through the private protected
 * constructor.
 */
using System;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.DataProtection;
using Microsoft.JSInterop;

namespace iVenta.Services
{
    public abstract class ProtectedBrowserStorage
    {
        private readonly string _storeName;
        private readonly IJSRuntime _jsRuntime;
        private readonly IDataProtectionProvider _dataProtectionProvider;
        /// <summary>
        /// Holds one protector per purpose, compared ordinally. Under a race GetOrAdd may call
        /// CreateProtector more than once, but only one result is kept.
        /// </summary>
        private readonly ConcurrentDictionary<string, IDataProtector> _cachedDataProtectorsByPurpose = new(StringComparer.Ordinal);

        private protected ProtectedBrowserStorage(string storeName, IJSRuntime jsRuntime, IDataProtectionProvider dataProtectionProvider)
        {
            // Refuses construction when the .NET process itself runs inside a browser.
            if (OperatingSystem.IsBrowser())
            {
                throw new PlatformNotSupportedException($"{GetType()} cannot be used when running in a browser.");
            }

            ArgumentException.ThrowIfNullOrEmpty(storeName);

            _storeName = storeName;
            _jsRuntime = jsRuntime ?? throw new ArgumentNullException(nameof(jsRuntime));
            _dataProtectionProvider = dataProtectionProvider ?? throw new ArgumentNullException(nameof(dataProtectionProvider));
        }

        /// <summary>
        /// The default purpose ties the payload to the concrete type, the store and the key, so a
        /// value copied under another key fails to unprotect.
        /// </summary>
        public ValueTask SetAsync(string key, object value)
            => SetAsync(CreatePurposeFromKey(key), key, value);

        public ValueTask SetAsync(string purpose, string key, object value)
        {
            ArgumentException.ThrowIfNullOrEmpty(purpose);
            ArgumentException.ThrowIfNullOrEmpty(key);

            var protectedJson = Protect(purpose, value);
            return SetProtectedJsonAsync(key, protectedJson);
        }

        public ValueTask<ProtectedBrowserStorageResult<TValue>> GetAsync<TValue>(string key)
            => GetAsync<TValue>(CreatePurposeFromKey(key), key);

        public async ValueTask<ProtectedBrowserStorageResult<TValue>> GetAsync<TValue>(string purpose, string key)
        {
            var protectedJson = await GetProtectedJsonAsync(key);
            // A missing entry comes back from getItem as null and yields Success false with a
            // default Value. An entry that fails to unprotect or deserialize throws instead.
            return protectedJson is null
                ? new(success: false, default)
                : new(success: true, Unprotect<TValue>(purpose, protectedJson));
        }

        public ValueTask DeleteAsync(string key)
        {
            return _jsRuntime.InvokeVoidAsync(_storeName + ".removeItem", key);
        }

        private string Protect(string purpose, object value)
        {
            var originalJson = JsonSerializer.Serialize(value, JsonSerializerOptionsProvider.Options);
            var dataProtector = GetOrCreateCachedProtector(purpose);
            return dataProtector.Protect(originalJson);
        }

        private TValue Unprotect<TValue>(string purpose, string protectedJson)
        {
            var dataProtector = GetOrCreateCachedProtector(purpose);
            var originalJson = dataProtector.Unprotect(protectedJson);
            return JsonSerializer.Deserialize<TValue>(originalJson, JsonSerializerOptionsProvider.Options);
        }

        private ValueTask SetProtectedJsonAsync(string key, string protectedJson)
            => _jsRuntime.InvokeVoidAsync(_storeName + ".setItem", key, protectedJson);

        private ValueTask<string> GetProtectedJsonAsync(string key)
            => _jsRuntime.InvokeAsync<string>(_storeName + ".getItem", key);

        private IDataProtector GetOrCreateCachedProtector(string purpose) => _cachedDataProtectorsByPurpose.GetOrAdd(
            purpose, _dataProtectionProvider.CreateProtector);

        /// <summary>
        /// Example: a subclass Demo.Store with store name "sessionStorage" and key "cart" gives
        /// "Demo.Store:sessionStorage:cart".
        /// </summary>
        private string CreatePurposeFromKey(string key) => $"{GetType().FullName}:{_storeName}:{key}";
    }

    /// <summary>
    /// Success separates an absent entry from a stored value that happens to equal default(TValue).
    /// </summary>
    public readonly struct ProtectedBrowserStorageResult<TValue>
    {
        public bool Success { get; }
        public TValue Value { get; }

        internal ProtectedBrowserStorageResult(bool success, TValue value)
        {
            Success = success;
            Value = value;
        }
    }
}
