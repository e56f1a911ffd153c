using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

/// <summary>
/// Pass-through to the SDK repository that holds both customers and suppliers. This is why
/// TraerProveedores lives here, next to the customer queries.
/// </summary>
public sealed class ClientesRepository<T> : iVenta.CONTPAQi.Interfaces.IClienteVentaRepository<T> where T : class, new()
{
    private IClienteProveedorSqlRepository<T> _clientesRepository;
    public ClientesRepository(IClienteProveedorSqlRepository<T> clientesRepository, ILogger<ClientesRepository<T>> logger )
    {
        _clientesRepository = clientesRepository;
    }

    public T BuscarPorCodigo(string codigoCliente)
    {
        T t = _clientesRepository.BuscarPorCodigo(codigoCliente);
        return t;
    }

    public T BuscarPorId(int idCliente)
    {
        T t = _clientesRepository.BuscarPorId(idCliente);
        return t;
    }

    public List<T> TraerClientes()
    {
        List<T> t = _clientesRepository.TraerClientes();
        return t;
    }

    public List<T> TraerClientesPorEstatus()
    {
        List<T> t = _clientesRepository.TraerClientesPorEstatus();
        return t;
    }

    /// <summary>
    /// Filtering by customer type is done by the SDK.
    /// </summary>
    public List<T> TraerPorTipo(TipoCliente tipoCliente)
    {
        List<T> t = _clientesRepository.TraerPorTipo(tipoCliente);
        return t;
    }

    public List<T> TraerProveedores()
    {
        List<T> t = _clientesRepository.TraerProveedores();
        return t;
    }
}
