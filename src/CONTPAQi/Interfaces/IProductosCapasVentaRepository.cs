/*
 * Lists layers of model type T for the given id within a warehouse id.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IProductosCapasVentaRepository<T> where T : class, new()
    {
        List<T> BuscarCapasPorIdProductoYIdAlmacen(int idCapa, int idAlmacen);
    }
}
