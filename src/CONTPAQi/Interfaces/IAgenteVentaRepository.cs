/*
 * Read-only lookup contract for sales agents of model type T: by code, by id, by agent type, or
 * all.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface IAgenteVentaRepository<T> where T : class, new()
    {
        T BuscarPorCodigo(string Codigo);
        T BuscarPorId(int IdAgente);
        List<T> TraerPorTipo(TipoAgente TipoAgente);
        List<T> TraerTodo();
    }
}
