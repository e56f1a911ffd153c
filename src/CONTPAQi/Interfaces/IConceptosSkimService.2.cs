using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces
{
    /// <summary>
    /// Creates, modifies and removes skim concepts; modify and remove record the acting user.
    /// </summary>
    public interface IConceptosSkimService<T> where T : class, new()
    {
        public void AgregarConceptoSkim(idsConceptosSkim cSkim);
        public void modificarConceptoSkim(int idConceptoSkim, string conceptoSkim, int idUsuarioCambio, int idTipoSkim);
        public void bajaConceptoSkim(int idConceptoSkim, int idUsuarioCambio);
    }
}
