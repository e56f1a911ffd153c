/*
 * Write contract for exchange rates: add an admTiposCambio record, or overwrite the rate of an
 * existing one by id.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface ITiposCambioService<T> where T : class, new()
    {
        public int AgregarTipoCambio(admTiposCambio tc);
        public void ActualizarTipoCambio(int idTipoCambio, double tipoCambio);
    }
}
