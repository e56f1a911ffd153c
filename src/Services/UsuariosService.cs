using iVenta.Models;

namespace iVenta.Services
{
    /// <summary>
    /// The user of this browser session; empty and not authenticated until a login fills it. It stays the same
    /// object for the whole session, so whoever holds it sees the login and the logout.
    /// </summary>
    public class UsuariosService
    {
        public Usuario Usuario { get; } = new Usuario();
    }
}
