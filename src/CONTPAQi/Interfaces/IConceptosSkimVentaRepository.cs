/*
 * Declares the read call for skim concepts; the page reloads its grid through it after each write.
 */
using System.Collections.Generic;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces;
public partial interface IConceptosSkimVentaRepository<T>
{
    public List<T> ObtenerConceptosSkim();
}
