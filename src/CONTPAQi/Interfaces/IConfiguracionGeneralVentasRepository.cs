/*
 * Reads the general configuration of model type T associated with one user id.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IConfiguracionGeneralVentasRepository<T> where T : class, new()
    {
        public T ObtenerConfiguracionGeneral(int idUsuario);
    }
}
