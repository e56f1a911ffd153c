/*
 * Declares the write operations on skim concepts, generic over the entity type. The page uses it
 * with idsConceptosSkim, and the edit and delete calls carry the id of the user making the change.
 */
using System.Collections.Generic;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Comun;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using iVenta.CONTPAQi.Sql;
using iVenta.Models;

namespace iVenta.CONTPAQi.Interfaces;

public partial interface IConceptosSkimService<T>
{
    public List<T> ListarConceptosSkim();
    public void AgregarConceptoSkim(T conceptoSkim);
    public void modificarConceptoSkim(int idConceptoSkim, string ConceptoSkim, int idUsuarioCambio, 
                                                int idTipoSkim);
    public int modificarEstatusConceptoSkim(int idConceptoSkim);
    public void bajaConceptoSkim(int idConceptoSkim, int idUsuarioCambio);
}
