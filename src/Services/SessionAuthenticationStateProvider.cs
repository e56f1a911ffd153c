/*
 * Supplies the session's authentication state. On the first request it reads the user saved in
 * protected sessionStorage, copies it into the one Usuario object shared through UsuariosService,
 * and turns that object into a ClaimsPrincipal. UpdateAuthenticationState logs the user in or out:
 * it fills or clears that object, writes or deletes the stored copy, and notifies the listening
 * components. Because the fields are copied instead of replacing the object, every holder of the
 * shared Usuario sees the change.
 */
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
        /// <summary>
        /// Set before the storage read. Calls that arrive during or after the read get the current
        /// state without reading again, and a read that throws is not retried.
        /// </summary>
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
                        Asignar(guardado.Value);
                }
                catch (Exception)
                {
                    // An unreadable stored value (for example protected with other keys) counts as no session.
                }
            }
            // Built from the shared user rather than the stored value, so it also reflects a login
            // or logout made in this session.
            return Estado(_usuariosService.Usuario);
        }

        /// <summary>
        /// Logs the user in, or out when usuario is null.
        /// </summary>
        public async Task UpdateAuthenticationState(Usuario usuario)
        {
            if (usuario != null)
            {
                // Set before saving, so the stored copy carries the flag and a reload restores a
                // logged-in state; Estado treats a user without it as anonymous.
                usuario.IsAuthenticated = true;
                Asignar(usuario);
                await _storage.SetAsync(Clave, usuario);
            }
            else
            {
                Asignar(new Usuario());
                await _storage.DeleteAsync(Clave);
            }
            // Marks the storage as read, so a later GetAuthenticationStateAsync does not load the
            // stored value over the state just assigned.
            _leido = true;
            NotifyAuthenticationStateChanged(Task.FromResult(Estado(_usuariosService.Usuario)));
        }

        /// <summary>
        /// Copies only these seven members. Any member of Usuario not listed here survives neither
        /// a login nor a reload.
        /// </summary>
        private void Asignar(Usuario usuario)
        {
            var actual = _usuariosService.Usuario;
            actual.IsAuthenticated = usuario.IsAuthenticated;
            actual.Id = usuario.Id;
            actual.UserName = usuario.UserName;
            actual.Password = usuario.Password;
            actual.Role = usuario.Role;
            actual.NombreEmpresa = usuario.NombreEmpresa;
            actual.ConceptoDocumento = usuario.ConceptoDocumento;
        }

        private static AuthenticationState Estado(Usuario usuario)
        {
            // A non-empty authentication type makes the identity authenticated. A null Role
            // becomes an empty role claim, but UserName must not be null, because the Claim
            // constructor throws on a null value.
            var identidad = usuario?.IsAuthenticated ?? false
                ? new ClaimsIdentity([new Claim(ClaimTypes.Name, usuario.UserName), new Claim(ClaimTypes.Role, usuario.Role ?? "")], "iVenta")
                : new ClaimsIdentity();
            return new AuthenticationState(new ClaimsPrincipal(identidad));
        }
    }
}
