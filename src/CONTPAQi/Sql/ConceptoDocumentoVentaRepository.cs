/*
 * Gives the sales layer access to document concepts by delegating to the SDK concept SQL
 * repository. It offers lookups by code and by id, a listing by owning document model, and a full
 * listing.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

public sealed class ConceptoDocumentoVentaRepository<T> : iVenta.CONTPAQi.Interfaces.IConceptoDocumentoVentaRepository<T> where T : class, new()
{
    private IConceptoDocumentoSqlRepository<T> _conceptoDocumentoRepository;
    public ConceptoDocumentoVentaRepository(IConceptoDocumentoSqlRepository<T> conceptoDocumentoRepository, ILogger<ConceptoDocumentoVentaRepository<T>> logger)
    {
        _conceptoDocumentoRepository = conceptoDocumentoRepository;
    }

    public T BuscarPorCodigo(string codigoConcepto)
    {
        return _conceptoDocumentoRepository.BuscarPorCodigo(codigoConcepto);
    }

    public T BuscarPorId(int idConcepto)
    {
        return _conceptoDocumentoRepository.BuscarPorId(idConcepto);
    }

    /// <summary>
    /// Returns the concepts the SDK links to this document model id; the id is not checked here, so
    /// zero or unknown ids yield whatever the SDK returns.
    /// </summary>
    public List<T> TraerPorDocumentoModeloId(int idDocumentoModelo)
    {
        return _conceptoDocumentoRepository.TraerPorDocumentoModeloId(idDocumentoModelo);
    }

    public List<T> TraerTodo()
    {
        return _conceptoDocumentoRepository.TraerTodo();
    }
}
