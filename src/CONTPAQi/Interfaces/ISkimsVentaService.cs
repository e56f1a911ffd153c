/*
 * Stores a new idsSkims record, returning an integer result.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface ISkimsVentaService<T> where T : class, new()
    {
        public int AgregarSkim(idsSkims skim);
    }
}
