/*
 * Adds detail rows for a cash-register cut from the given list of sales, attributed to a user id.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface IDetalleCorteCajaService<T> where T : class, new()
    {
        public void AgregarDetalles(List<idsVentas> ventasDeCaja, int idCorteCaja, int idUsuario);
    }
}
