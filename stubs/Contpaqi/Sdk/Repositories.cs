// Stand-in for the read-only repositories of CONTPAQi's SDK library: interfaces with the members the program calls,
// and implementations that query the SQLite databases of the data stand-in and hand back T. T is either the stored
// class itself or a class whose members are copied by name from it.
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.AdminPAQ;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using Microsoft.EntityFrameworkCore;

namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories
{
    public interface IAgenteSdkRepository<T> where T : class, new()
    {
        T BuscarPorCodigo(string codigo);
        T BuscarPorId(int id);
        List<T> TraerPorTipo(TipoAgente tipo);
        List<T> TraerTodo();
    }

    public interface IAgenteSqlRepository<T> : IAgenteSdkRepository<T> where T : class, new() { }

    public interface IAlmacenSqlRepository<T> where T : class, new()
    {
        T BuscarPorCodigo(string codigo);
        T BuscarPorId(int id);
        List<T> TraerTodo();
    }

    public interface IClienteProveedorSqlRepository<T> where T : class, new()
    {
        T BuscarPorCodigo(string codigo);
        T BuscarPorId(int id);
        List<T> TraerClientes();
        List<T> TraerClientesPorEstatus();
        List<T> TraerPorTipo(TipoCliente tipo);
        List<T> TraerProveedores();
    }

    public interface IConceptoDocumentoSqlRepository<T> where T : class, new()
    {
        T BuscarPorCodigo(string codigo);
        T BuscarPorId(int id);
        List<T> TraerPorDocumentoModeloId(int idDocumentoModelo);
        List<T> TraerTodo();
    }

    public interface IDocumentoModeloSqlRepository<T> where T : class, new()
    {
        List<T> TraerTodo();
    }

    public interface IDocumentoSqlRepository<T> where T : class, new()
    {
        T BuscarPorId(int id);
        T BuscarPorLlave(string codigoConcepto, string serie, double folio);
        List<T> TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(DateTime fechaInicio, DateTime fechaFin, string codigoConcepto, string codigoClienteProveedor);
        List<T> TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(DateTime fechaInicio, DateTime fechaFin, string codigoConcepto, IEnumerable<string> codigosClienteProveedor);
        List<T> TraerTodo();
    }

    public interface IEmpresaRepository<T> where T : class, new()
    {
        T BuscarPorNombre(string nombre);
        List<T> TraerTodo();
    }

    public interface IMonedaSqlRepository<T> where T : class, new()
    {
        T BuscarPorId(int id);
        T BuscarPorNombre(string nombre);
        List<T> TraerTodo();
    }

    public interface IMovimientoSqlRepository<T> where T : class, new()
    {
        T BuscarPorId(int id);
        List<T> TraerPorDocumentoId(int idDocumento);
        List<T> TraerTodo();
    }

    public interface IProductoSqlRepository<T> where T : class, new()
    {
        T BuscarPorCodigo(string codigo);
        T BuscarPorId(int id);
        List<T> TraerPorTipo(TipoProducto tipo);
        List<T> TraerTodo();
        List<T> TraerPorEstatus();
        List<T> BuscarPorCoincidencia(string texto);
    }

    public interface IProductoCapasRepository<T> where T : class, new()
    {
        List<T> BuscarPorIdProductoYIdAlmacen(int idProducto, int idAlmacen);
    }

    public interface IProductoCaracteristicasRepository<T> where T : class, new()
    {
        List<T> BuscarValoresCaracteristicasPorIdProductoYIdAlmacen(int idProducto, int idAlmacen);
    }

    public interface IUnidadMedidaSqlRepository<T> where T : class, new()
    {
        T BuscarPorId(int id);
        T BuscarPorNombre(string nombre);
        List<T> TraerTodo();
    }

    public interface ICAC10000Repository<T> where T : class, new()
    {
        T BuscarPorClave(string clave);
        T BuscarPorId(int id);
        List<T> TraerPorTipoSistema(TipoSistema tipoSistema);
        List<T> TraerTodo();
    }

    /// <summary>Queries the rows of <typeparamref name="TFila"/> and copies them into T by member name.</summary>
    public abstract class RepositorioSql<TFila, T>(DbContext context) where TFila : class where T : class, new()
    {
        protected IQueryable<TFila> Filas => context.Set<TFila>().AsNoTracking();

        protected DbContext Context => context;

        protected static T Uno(TFila fila) => fila is null ? null : fila as T ?? Copiar(fila);

        protected static List<T> Lista(IEnumerable<TFila> filas) => filas.Select(Uno).ToList();

        private static T Copiar(TFila fila)
        {
            var destino = new T();
            foreach (var propiedad in typeof(T).GetProperties().Where(p => p.CanWrite))
            {
                var origen = typeof(TFila).GetProperty(propiedad.Name);
                if (origen != null)
                    propiedad.SetValue(destino, Convert.ChangeType(origen.GetValue(fila), propiedad.PropertyType));
            }
            return destino;
        }
    }

    public sealed class AgenteRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<admAgentes, T>(context), IAgenteSqlRepository<T> where T : class, new()
    {
        public T BuscarPorCodigo(string codigo) => Uno(Filas.FirstOrDefault(a => a.CCODIGOAGENTE == codigo));
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(a => a.CIDAGENTE == id));
        public List<T> TraerPorTipo(TipoAgente tipo) => Lista(Filas.Where(a => a.CTIPOAGENTE == (int)tipo));
        public List<T> TraerTodo() => Lista(Filas);
    }

    public sealed class AlmacenRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<AlmacenDto, T>(context), IAlmacenSqlRepository<T> where T : class, new()
    {
        public T BuscarPorCodigo(string codigo) => Uno(Filas.FirstOrDefault(a => a.CCODIGOALMACEN == codigo));
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(a => a.CIDALMACEN == id));
        public List<T> TraerTodo() => Lista(Filas);
    }

    public sealed class ClienteProveedorRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<ClienteProveedorDto, T>(context), IClienteProveedorSqlRepository<T> where T : class, new()
    {
        public T BuscarPorCodigo(string codigo) => Uno(Filas.FirstOrDefault(c => c.CCODIGOCLIENTE == codigo));
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(c => c.CIDCLIENTEPROVEEDOR == id));
        public List<T> TraerClientes() => Lista(Filas.Where(c => c.CTIPOCLIENTE != (int)TipoCliente.Proveedor));
        public List<T> TraerClientesPorEstatus() => Lista(Filas.Where(c => c.CTIPOCLIENTE != (int)TipoCliente.Proveedor && c.CESTATUS == 1));
        public List<T> TraerPorTipo(TipoCliente tipo) => Lista(Filas.Where(c => c.CTIPOCLIENTE == (int)tipo));
        public List<T> TraerProveedores() => Lista(Filas.Where(c => c.CTIPOCLIENTE != (int)TipoCliente.Cliente));
    }

    public sealed class ConceptoDocumentoRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<ConceptoDocumentoDto, T>(context), IConceptoDocumentoSqlRepository<T> where T : class, new()
    {
        public T BuscarPorCodigo(string codigo) => Uno(Filas.FirstOrDefault(c => c.CCODIGOCONCEPTO == codigo));
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(c => c.CIDCONCEPTODOCUMENTO == id));
        public List<T> TraerPorDocumentoModeloId(int idDocumentoModelo) => Lista(Filas.Where(c => c.CIDDOCUMENTODE == idDocumentoModelo));
        public List<T> TraerTodo() => Lista(Filas);
    }

    public sealed class DocumentoRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<admDocumentos, T>(context), IDocumentoSqlRepository<T> where T : class, new()
    {
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(d => d.CIDDOCUMENTO == id));

        public T BuscarPorLlave(string codigoConcepto, string serie, double folio) =>
            Uno(DelConcepto(codigoConcepto).FirstOrDefault(d => d.CSERIEDOCUMENTO == serie && d.CFOLIO == folio));

        public List<T> TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(DateTime fechaInicio, DateTime fechaFin, string codigoConcepto, string codigoClienteProveedor) =>
            TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(fechaInicio, fechaFin, codigoConcepto, new[] { codigoClienteProveedor });

        public List<T> TraerPorRangoFechaYCodigoConceptoYCodigoClienteProveedor(DateTime fechaInicio, DateTime fechaFin, string codigoConcepto, IEnumerable<string> codigosClienteProveedor)
        {
            var clientes = Context.Set<ClienteProveedorDto>().Where(c => codigosClienteProveedor.Contains(c.CCODIGOCLIENTE)).Select(c => c.CIDCLIENTEPROVEEDOR);
            return Lista(DelConcepto(codigoConcepto).Where(d => d.CFECHA.Date >= fechaInicio.Date && d.CFECHA.Date <= fechaFin.Date && clientes.Contains(d.CIDCLIENTEPROVEEDOR)));
        }

        public List<T> TraerTodo() => Lista(Filas);

        private IQueryable<admDocumentos> DelConcepto(string codigoConcepto) =>
            Filas.Join(Context.Set<ConceptoDocumentoDto>().Where(c => c.CCODIGOCONCEPTO == codigoConcepto), d => d.CIDCONCEPTODOCUMENTO, c => c.CIDCONCEPTODOCUMENTO, (d, c) => d);
    }

    public sealed class EmpresaRepository<T>(ContpaqiComercialGeneralDbContext context) : RepositorioSql<EmpresaDto, T>(context), IEmpresaRepository<T> where T : class, new()
    {
        public T BuscarPorNombre(string nombre) => Uno(Filas.FirstOrDefault(e => e.CNOMBREEMPRESA == nombre));
        public List<T> TraerTodo() => Lista(Filas);
    }

    public sealed class MonedaRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<MonedaDto, T>(context), IMonedaSqlRepository<T> where T : class, new()
    {
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(m => m.CIDMONEDA == id));
        public T BuscarPorNombre(string nombre) => Uno(Filas.FirstOrDefault(m => m.CNOMBREMONEDA == nombre));
        public List<T> TraerTodo() => Lista(Filas);
    }

    public sealed class MovimientoRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<admMovimientos, T>(context), IMovimientoSqlRepository<T> where T : class, new()
    {
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(m => m.CIDMOVIMIENTO == id));
        public List<T> TraerPorDocumentoId(int idDocumento) => Lista(Filas.Where(m => m.CIDDOCUMENTO == idDocumento).OrderBy(m => m.CNUMEROMOVIMIENTO));
        public List<T> TraerTodo() => Lista(Filas);
    }

    public sealed class ProductoRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<admProductos, T>(context), IProductoSqlRepository<T> where T : class, new()
    {
        public T BuscarPorCodigo(string codigo) => Uno(Filas.FirstOrDefault(p => p.CCODIGOPRODUCTO == codigo));
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(p => p.CIDPRODUCTO == id));
        public List<T> TraerPorTipo(TipoProducto tipo) => Lista(Filas.Where(p => p.CTIPOPRODUCTO == (int)tipo));
        public List<T> TraerTodo() => Lista(Filas);
        public List<T> TraerPorEstatus() => Lista(Filas.Where(p => p.CSTATUSPRODUCTO == 1));
        public List<T> BuscarPorCoincidencia(string texto) =>
            Lista(Filas.Where(p => p.CSTATUSPRODUCTO == 1 && (p.CCODIGOPRODUCTO.Contains(texto) || p.CNOMBREPRODUCTO.Contains(texto))));
    }

    public sealed class ProductoCapasRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<CapasProductos, T>(context), IProductoCapasRepository<T> where T : class, new()
    {
        public List<T> BuscarPorIdProductoYIdAlmacen(int idProducto, int idAlmacen) =>
            Lista(Filas.Where(c => c.CIDPRODUCTO == idProducto && c.CIDALMACEN == idAlmacen && c.CEXISTENCIA > 0));
    }

    public sealed class ProductoCaracteristicasRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<CaracteristicasProductos, T>(context), IProductoCaracteristicasRepository<T> where T : class, new()
    {
        public List<T> BuscarValoresCaracteristicasPorIdProductoYIdAlmacen(int idProducto, int idAlmacen) =>
            Lista(Filas.Where(c => c.CIDPRODUCTO == idProducto && c.CIDALMACEN == idAlmacen));
    }

    public sealed class UnidadMedidaRepository<T>(ContpaqiComercialEmpresaDbContext context) : RepositorioSql<UnidadMedidaDto, T>(context), IUnidadMedidaSqlRepository<T> where T : class, new()
    {
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(u => u.CIDUNIDAD == id));
        public T BuscarPorNombre(string nombre) => Uno(Filas.FirstOrDefault(u => u.CNOMBREUNIDAD == nombre));
        public List<T> TraerTodo() => Lista(Filas);
    }

    public sealed class CAC10000Repository<T>(ContpaqiComercialGeneralDbContext context) : RepositorioSql<CAC10000, T>(context), ICAC10000Repository<T> where T : class, new()
    {
        public T BuscarPorClave(string clave) => Uno(Filas.FirstOrDefault(u => u.CLAVE == clave));
        public T BuscarPorId(int id) => Uno(Filas.FirstOrDefault(u => u.IDUSUARIO == id));
        public List<T> TraerPorTipoSistema(TipoSistema tipoSistema) => Lista(Filas.Where(u => u.TIPOSISTEMA == (int)tipoSistema));
        public List<T> TraerTodo() => Lista(Filas);
    }
}
