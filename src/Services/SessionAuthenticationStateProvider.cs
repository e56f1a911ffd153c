using System.Security.Claims;
using iVenta.Models;
using Microsoft.AspNetCore.Components.Authorization;

namespace iVenta.Services
{
    /// <summary>
    /// The logged-in user, kept in the browser tab's session storage so that a reload keeps the session.
    /// </summary>
    public class SessionAuthenticationStateProvider : AuthenticationStateProvider
    {
        private const string Clave = "usuario";
        private readonly ProtectedSessionStorage _storage;
        private readonly UsuariosService _usuariosService;
        private bool _leido;

        public SessionAuthenticationStateProvider(ProtectedSessionStorage storage, UsuariosService usuariosService)
        {
            _storage = storage;
            _usuariosService = usuariosService;
        }

        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            if (!_leido)
            {
                _leido = true;
                try
                {
                    var guardado = await _storage.GetAsync<Usuario>(Clave);
                    if (guardado.Success && guardado.Value != null)
                        _usuariosService.Usuario = guardado.Value;
                }
                catch (Exception)
                {
                    // An unreadable stored value (for example protected with other keys) counts as no session.
                }
            }
            return Estado(_usuariosService.Usuario);
        }

        /// <summary>
        /// Logs the user in, or out when usuario is null.
        /// </summary>
        public async Task UpdateAuthenticationState(Usuario usuario)
        {
            if (usuario != null)
            {
                usuario.IsAuthenticated = true;
                _usuariosService.Usuario = usuario;
                await _storage.SetAsync(Clave, usuario);
            }
            else
            {
                _usuariosService.Usuario = new Usuario();
                await _storage.DeleteAsync(Clave);
            }
            _leido = true;
            NotifyAuthenticationStateChanged(Task.FromResult(Estado(_usuariosService.Usuario)));
        }

        private static AuthenticationState Estado(Usuario usuario)
        {
            var identidad = usuario?.IsAuthenticated ?? false
                ? new ClaimsIdentity([new Claim(ClaimTypes.Name, usuario.UserName), new Claim(ClaimTypes.Role, usuario.Role ?? "")], "iVenta")
                : new ClaimsIdentity();
            return new AuthenticationState(new ClaimsPrincipal(identidad));
        }
    }
}
