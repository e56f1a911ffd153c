using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces
{
    /// <summary>
    /// Creates, modifies and removes skim concepts; modify and remove record the acting user.
    /// </summary>
    public partial interface IConceptosSkimService<T> where T : class, new()
    {
    }
}
