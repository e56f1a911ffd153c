/*
 * Reads the company parameters as a single object of model type T.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface IParametrosVentaRepository<T> where T : class, new()
    {
        public T ObtenerParametrosEmpresa();
    }
}
