/*
 * Session user data; every string starts empty and IsAuthenticated false, so a fresh instance is
 * unauthenticated.
 */
namespace iVenta.Models;
public class Usuario
{
    public bool IsAuthenticated { get; set; }
    public string Id { get; set; } = "";
    public string UserName { get; set; } = "";
    public string Password { get; set; } = "";
    public string Role { get; set; } = "";
    public string NombreEmpresa { get; set; } = "";
    public string ConceptoDocumento { get; set; } = "";
}
