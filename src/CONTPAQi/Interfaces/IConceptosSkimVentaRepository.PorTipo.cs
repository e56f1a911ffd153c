/*
 * Lists skim concepts of model type T filtered by a numeric skim type.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public partial interface IConceptosSkimVentaRepository<T> where T : class, new()
    {
        public List<T> ObtenerConceptosSkim(int tipoSkim);
    }
}
