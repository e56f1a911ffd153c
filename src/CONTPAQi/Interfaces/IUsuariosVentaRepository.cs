/*
 * Read contract for users of model type T: by key, by id, by system type, or all of them.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface IUsuariosVentaRepository<T> where T : class, new()
    {
        T BuscarPorClave(string ClaveUsuario);
        T BuscarPorId(int IdUsuario);
        List<T> TraerPorTipoSistema(TipoSistema TipoSistema);
        List<T> TraerTodo();
    }
}
