/*
 * Currency access for the sales layer, delegating lookups by id, by name and the full listing to
 * the SDK currency SQL repository.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

public class MonedasVentaRepository<T> : iVenta.CONTPAQi.Interfaces.IMonedasVentaRepository<T> where T : class, new()
{
    private IMonedaSqlRepository<T> _monedaRepository;
    public MonedasVentaRepository(IMonedaSqlRepository<T> monedaRepository, ILogger<MonedasVentaRepository<T>> logger)
    {
        _monedaRepository = monedaRepository;
    }

    public T BuscarPorId(int idMoneda)
    {
        return _monedaRepository.BuscarPorId(idMoneda);
    }

    /// <summary>
    /// Currencies can be found by name as well as id; the name reaches the SDK without trimming or
    /// case changes.
    /// </summary>
    public T BuscarPorNombre(string nombreMoneda)
    {
        return _monedaRepository.BuscarPorNombre(nombreMoneda);
    }

    public List<T> TraerTodo()
    {
        return _monedaRepository.TraerTodo();
    }
}
