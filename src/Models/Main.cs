/*
 * Shared UI state: Usuario and Toast start as new instances, while JSService stays null until
 * assigned.
 */
using iVenta.Services;
using iVenta.Shared;

namespace iVenta.Models;

public class Main
{
    public JSService JSService { get; set; }
    public Usuario Usuario { get; set; } = new Usuario();
    public Toast Toast { get; set; } = new Toast();
    public string Version { get; set; } = "";
}
