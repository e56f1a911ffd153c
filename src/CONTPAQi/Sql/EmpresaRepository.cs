/*
 * Forwards company lookups by name, and the full company listing, to the SDK company repository.
 * Unlike the other wrappers here, that repository is the non-SQL IEmpresaRepository interface.
 */
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;

namespace iVenta.CONTPAQi.SQL;

public class EmpresaRepository<T> : iVenta.CONTPAQi.Interfaces.IEmpresaVentaRepository<T> where T : class, new()
{
    private IEmpresaRepository<T> _empresaRepository;
    public EmpresaRepository(IEmpresaRepository<T> empresaRepository, ILogger<EmpresaRepository<T>> logger)
    {
        _empresaRepository = empresaRepository;
    }
    /// <summary>
    /// The name is passed as given; any matching rules come from the SDK.
    /// </summary>
    public T BuscarPorNombre(string nombreEmpresa)
    {
        return _empresaRepository.BuscarPorNombre(nombreEmpresa);
    }

    public List<T> TraerTodo()
    {
        return _empresaRepository.TraerTodo();
    }
}
