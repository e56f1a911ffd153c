/*
 * Lists document models through the SDK document-model SQL repository; it offers only the full
 * listing, with no lookup by id or code.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

public sealed class DocumentoModeloVentaRepository<T> : iVenta.CONTPAQi.Interfaces.IDocumentoModeloVentaRepository<T> where T : class, new()
{
    private IDocumentoModeloSqlRepository<T> _documentoModeloRepository;
    public DocumentoModeloVentaRepository(IDocumentoModeloSqlRepository<T> documentoModeloRepository, ILogger<DocumentoModeloVentaRepository<T>> logger)
    {
        _documentoModeloRepository = documentoModeloRepository;
    }
    /// <summary>
    /// Returns the list reference received from the SDK, with no filtering.
    /// </summary>
    public List<T> TraerTodo()
    {
        return _documentoModeloRepository.TraerTodo();
    }
}
