/*
 * Write contract for shifts: open one from an idsTurnos record, or close one against a
 * cash-register cut and a user.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface ITurnosService<T> where T : class, new()
    {
        public int AgregarTurno(idsTurnos turno);
        public void CerrarTurno(int idTurno, int idCorteDeCaja, int idUsuario);
    }
}
