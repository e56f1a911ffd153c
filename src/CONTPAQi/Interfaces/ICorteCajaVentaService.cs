/*
 * Records a cash-register cut from an idsCortesDeCaja record, returning an integer result.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface ICorteCajaVentaService<T> where T : class, new()
    {
       int GenerarCorte(idsCortesDeCaja corteCaja);
    }
}
