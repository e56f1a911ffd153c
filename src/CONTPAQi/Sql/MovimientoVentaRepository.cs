/*
 * Gives the sales layer document movements by forwarding to the SDK movement SQL repository. It
 * returns one movement by id, all movements of a document, or every movement.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

public class MovimientoVentaRepository<T> : iVenta.CONTPAQi.Interfaces.IMovimientoVentaRepository<T> where T : class, new()
{
    private IMovimientoSqlRepository<T> _movimientoRepository;
    
    public MovimientoVentaRepository(IMovimientoSqlRepository<T> movimientoRepository, ILogger<MovimientoVentaRepository<T>> logger)
    {
        _movimientoRepository = movimientoRepository;
    }

    public T BuscarPorId(int idMovimiento)
    {
        return _movimientoRepository.BuscarPorId(idMovimiento);
    }

    /// <summary>
    /// Returns the movements whose document id matches; nothing here checks that the document
    /// exists.
    /// </summary>
    public List<T> TraerPorDocumentoId(int idDocumento)
    {
        return _movimientoRepository.TraerPorDocumentoId(idDocumento);
    }

    public List<T> TraerTodo()
    {
        return _movimientoRepository.TraerTodo();
    }
}
