using iVenta.Models;

namespace iVenta.Services
{
    /// <summary>
    /// The user of this browser session; empty and not authenticated until a login sets it.
    /// </summary>
    public class UsuariosService
    {
        public Usuario Usuario { get; set; } = new Usuario();
    }
}
