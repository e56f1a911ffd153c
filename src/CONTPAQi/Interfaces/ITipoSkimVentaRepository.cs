/*
 * Declares the read call for skim types; the page matches a concept's IdTipoSkim against the
 * result.
 */
using System.Collections.Generic;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace iVenta.CONTPAQi.Interfaces;
public partial interface ITipoSkimVentaRepository<T>
{
    public List<T> ObtenerTiposSkim();
}
