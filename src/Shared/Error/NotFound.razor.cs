/*
 * Empty component base class; NotFoundComponent passes this type to FindSubClassesOf when choosing
 * which page variant to show.
 */
using Microsoft.AspNetCore.Components;

namespace iVenta.Shared.Error
{
    public class NotFoundBase:ComponentBase
    {
    }
}
