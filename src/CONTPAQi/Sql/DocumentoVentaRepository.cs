/*
 * Sales-document queries that forward to the SDK document SQL repository. Documents can be fetched
 * by id, or by the key of concept code, series and folio. They can also be listed by a date range
 * plus concept and one or many client or supplier codes, or listed in full. No argument is checked
 * or altered here.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;

namespace iVenta.CONTPAQi.SQL;

public class DocumentoVentaRepository<T> : iVenta.CONTPAQi.Interfaces.IDocumentoVentaRepository<T> where T : class, new()
{
    private IDocumentoSqlRepository<T> _documentoRepository;
    public DocumentoVentaRepository(IDocumentoSqlRepository<T> documentoRepository, ILogger<DocumentoVentaRepository<T>> logger)
    {
        _documentoRepository = documentoRepository;
    }

    public T BuscarPorId(int idDocumento)
    {
        return _documentoRepository.BuscarPorId(idDocumento);
    }

    /// <summary>
    /// Folio is a double to match the SDK signature; concept code, series and folio together
    /// identify one document.
    /// </summary>
    public T BuscarPorLlave(string codigoConcepto, string serie, double folio)
    {
        return _documentoRepository.BuscarPorLlave(codigoConcepto, serie, folio);
    }

    public List<T> TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(DateTime fechaInicio, DateTime fechaFin, string codigoConcepto, string codigoClienteProveedor)
    {
        return _documentoRepository.TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(fechaInicio, fechaFin, codigoConcepto, codigoClienteProveedor);
    }
    
    /// <summary>
    /// Overload for several client or supplier codes in one call; the collection is passed through
    /// without being enumerated here.
    /// </summary>
    public List<T> TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(DateTime fechaInicio, DateTime fechaFin, string codigoConcepto, IEnumerable<string> codigosClienteProveedor)
    {
        return _documentoRepository.TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(fechaInicio, fechaFin, codigoConcepto, codigosClienteProveedor);
    }

    public List<T> TraerTodo()
    {
        return _documentoRepository.TraerTodo();
    }
}
