/*
 * Lists promotions of model type T valid on a date, filtered by six customer classification ids.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IPromocionesVentaRepository<T> where T : class, new()
    {
        List<T> ObtenerPromociones(DateTime fecha, int idClasificacionCliente1, int idClasificacionCliente2, int idClasificacionCliente3, int idClasificacionCliente4, int idClasificacionCliente5, int idClasificacionCliente6);
    }
}
