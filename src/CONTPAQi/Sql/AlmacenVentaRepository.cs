/*
 * Adapts the SDK warehouse SQL repository to the sales-layer warehouse interface, passing every
 * lookup straight through.
 */
using Microsoft.Extensions.Logging;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;

namespace iVenta.CONTPAQi.SQL;

public class AlmacenVentaRepository<T> : iVenta.CONTPAQi.Interfaces.IAlmacenVentaRepository<T> where T : class, new()
{
    private IAlmacenSqlRepository<T> _almacenRepository;
    public AlmacenVentaRepository(IAlmacenSqlRepository<T> almacenRepository, ILogger<AlmacenVentaRepository<T>> logger)
    {
        _almacenRepository = almacenRepository;
    }

    /// <summary>
    /// The interface calls this BuscaPorCodigo while the SDK call is BuscarPorCodigo; only the name
    /// differs, and the code is passed as given.
    /// </summary>
    public T BuscaPorCodigo(string codigoAlmacen)
    {
        return _almacenRepository.BuscarPorCodigo(codigoAlmacen);
    }

    public T BuscaPorId(int idAlmacen)
    {
        return _almacenRepository.BuscarPorId(idAlmacen);
    }

    public List<T> TraerTodo()
    {
        return _almacenRepository.TraerTodo();
    }
}
