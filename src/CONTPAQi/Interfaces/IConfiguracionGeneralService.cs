/*
 * Write contract for the general configuration record: add a new idsConfiguracionGeneral or modify
 * an existing one.
 */
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces
{
    public interface IConfiguracionGeneralService<T> where T : class, new()
    {
        public void AgregarConfiguracionGeneral(idsConfiguracionGeneral config);
        public void ModificarConfiguracionGeneral(idsConfiguracionGeneral config);
    }
}
