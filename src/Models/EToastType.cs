/*
 * Names the visual kinds a toast notification can take, plus none.
 */
namespace iVenta.Models
{
    public enum EToastType
    {
        none,
        success,
        warning,
        danger,
        info,
        secondary
    }
}
