/*
 * Wraps the SDK client-and-supplier SQL repository behind the sales client interface. Each method
 * forwards its arguments and returns the SDK result untouched, so filtering by status, by type or
 * by supplier role happens entirely in that repository.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using Microsoft.Extensions.Logging;

namespace iVenta.CONTPAQi.SQL;

public sealed class ClientesRepository<T> : iVenta.CONTPAQi.Interfaces.IClienteVentaRepository<T> where T : class, new()
{
    private IClienteProveedorSqlRepository<T> _clientesRepository;
    public ClientesRepository(IClienteProveedorSqlRepository<T> clientesRepository, ILogger<ClientesRepository<T>> logger )
    {
        _clientesRepository = clientesRepository;
    }

    public T BuscarPorCodigo(string codigoCliente)
    {
        return _clientesRepository.BuscarPorCodigo(codigoCliente);
    }

    public T BuscarPorId(int idCliente)
    {
        return _clientesRepository.BuscarPorId(idCliente);
    }

    public List<T> TraerClientes()
    {
        return _clientesRepository.TraerClientes();
    }

    public List<T> TraerClientesPorEstatus()
    {
        return _clientesRepository.TraerClientesPorEstatus();
    }

    /// <summary>
    /// The TipoCliente value is handed over unchanged; which records match each value is decided by
    /// the SDK repository.
    /// </summary>
    public List<T> TraerPorTipo(TipoCliente tipoCliente)
    {
        return _clientesRepository.TraerPorTipo(tipoCliente);
    }

    public List<T> TraerProveedores()
    {
        return _clientesRepository.TraerProveedores();
    }
}
