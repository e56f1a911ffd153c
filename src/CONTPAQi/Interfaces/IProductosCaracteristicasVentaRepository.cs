/*
 * Lists characteristic values of model type T for the given product and warehouse ids.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IProductosCaracteristicasVentaRepository<T> where T : class, new()
    {
        List<T> BuscarValoresCaracteristicasPorIdCaracteristica(int idProducto, int idAlmacen);
    }
}
