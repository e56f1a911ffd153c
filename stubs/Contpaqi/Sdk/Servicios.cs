// Stand-in for CONTPAQi's SDK engine (a host program that is not rebuilt): the session, document, movement and agent
// services the program calls, doing the plain work it relies on against the SQLite databases of the data stand-in.
// Amounts of a movement: net = units x price, each discount = net x its rate, tax = (net - discounts) x the product's
// rate, total = net - discounts + taxes - retentions; a document's amounts are the sums of its movements.
using System.Globalization;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.DatosAbstractos;
using IdeaSys.Contpaqi.Comercial.Sdk.Excepciones;
using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

namespace IdeaSys.Contpaqi.Comercial.Sdk.Extras.Interfaces
{
    public interface IComercialSdkSesionService
    {
        bool IsSdkInicializado { get; }
        bool CanCerrarEmpresa { get; }
        bool CanTerminarSesion { get; }
        void IniciarSesionSdk();
        void IniciarSesionSdk(string usuario, string contrasena);
        void IniciarSesionSdk(string usuario, string contrasena, string usuarioContabilidad, string contrasenaContabilidad);
        void TerminarSesionSdk();
        void AbrirEmpresa(string ruta);
        void CerrarEmpresa();
    }

    public interface IDocumentoService
    {
        int Crear(Documento documento);
        int Crear(Dictionary<string, string> datos);
        int CrearCargoAbono(Documento documento);
        void Actualizar(int idDocumento, Dictionary<string, string> datos);
        void DesbloquearDocumento(int idDocumento);
        tLlaveDoc BuscarSiguienteSerieYFolio(string codigoConcepto, string serie);
        void SaldarDocumento(tLlaveDoc documentoAPagar, tLlaveDoc documentoPago, DateTime fecha, double importe, int monedaId);
        void CancelarAdministrativamente(int idDocumento);
        void Cancelar(int idDocumento, string contrasena);
    }

    public interface IMovimientoService
    {
        int Crear(int idDocumento, Movimiento movimiento);
        void CrearSeriesCapas(int idMovimiento, tSeriesCapas seriesCapas);
        void CrearCaracteristicas(int idMovimiento, int idMovimientoCaracteristica, tCaracteristicas caracteristicas);
        void Actualizar(int idMovimiento, Dictionary<string, string> datos);
        void Eliminar(int idDocumento, int idMovimiento);
    }

    public interface IAgenteService
    {
        int Crear(Agente agente);
        int Crear(Dictionary<string, string> datos);
        void Actualizar(int idAgente, Dictionary<string, string> datos);
        void Actualizar(string codigoAgente, Dictionary<string, string> datos);
    }

    /// <summary>The SDK session of one user: who logged in and which company is open.</summary>
    public sealed class ComercialSdkSesion(DatabaseConnectionService conexion) : IComercialSdkSesionService
    {
        private string usuario;
        private string contrasena;
        private string empresa;

        public bool IsSdkInicializado => usuario != null;
        public bool CanCerrarEmpresa => empresa != null;
        public bool CanTerminarSesion => IsSdkInicializado && empresa == null;

        public void IniciarSesionSdk() => IniciarSesionSdk("SUPERVISOR", "");

        public void IniciarSesionSdk(string usuario, string contrasena)
        {
            if (!File.Exists(conexion.RutaArchivo(Sql.DemoData.BaseGeneral)))
                throw new ContpaqiSdkInvalidOperationException("No se encontro la instalacion de CONTPAQi Comercial");
            using var general = new ContpaqiComercialGeneralDbContext(conexion);
            if (!general.CAC10000.Any(u => u.CLAVE == usuario && u.PASSWORD == contrasena))
                throw new InvalidOperationException("Usuario o contraseña incorrectos");
            this.usuario = usuario;
            this.contrasena = contrasena;
        }

        /// <summary>
        /// In this stub the accounting user and password are ignored and only the Comercial user is
        /// checked, while the CONTPAQi SDK also uses them to open a CONTPAQi Contabilidad session.
        /// </summary>
        public void IniciarSesionSdk(string usuario, string contrasena, string usuarioContabilidad, string contrasenaContabilidad) => IniciarSesionSdk(usuario, contrasena);

        public void TerminarSesionSdk()
        {
            if (!CanTerminarSesion)
                throw new InvalidOperationException("No se puede terminar la sesion");
            usuario = contrasena = null;
        }

        public void AbrirEmpresa(string ruta)
        {
            if (!IsSdkInicializado)
                throw new InvalidOperationException("No se ha iniciado sesion");
            using var general = new ContpaqiComercialGeneralDbContext(conexion);
            if (empresa != null || !general.Empresas.Any(e => e.CRUTADATOS == ruta))
                throw new InvalidOperationException($"No se puede abrir la empresa {ruta}");
            empresa = new DirectoryInfo(ruta).Name;
            conexion.AsegurarEmpresa(empresa);
        }

        public void CerrarEmpresa()
        {
            if (!CanCerrarEmpresa)
                throw new InvalidOperationException("No hay empresa abierta");
            empresa = null;
        }

        internal bool EsContrasena(string valor) => IsSdkInicializado && valor == contrasena;

        /// <summary>The open company's database.</summary>
        internal ContpaqiComercialEmpresaDbContext Empresa() =>
            empresa != null ? new ContpaqiComercialEmpresaDbContext(conexion, empresa) : throw new InvalidOperationException("No hay empresa abierta");

        /// <summary>Writes each value into the member of the row with the same name.</summary>
        internal static void Asignar(object fila, Dictionary<string, string> datos)
        {
            foreach (var (campo, valor) in datos)
            {
                var propiedad = fila.GetType().GetProperty(campo) ?? throw new InvalidOperationException($"El campo {campo} no existe");
                propiedad.SetValue(fila, propiedad.PropertyType == typeof(DateTime) && DateTime.TryParseExact(valor, "MM/dd/yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out var fecha)
                    ? fecha
                    : Convert.ChangeType(valor, propiedad.PropertyType, CultureInfo.CurrentCulture));
            }
        }

        /// <summary>Computes each movement's amounts and the document's totals from them.</summary>
        internal static void Recalcular(ContpaqiComercialEmpresaDbContext db, int idDocumento)
        {
            db.SaveChanges();
            var documento = db.admDocumentos.Find(idDocumento);
            var movimientos = db.admMovimientos.Where(m => m.CIDDOCUMENTO == idDocumento).ToList();
            foreach (var m in movimientos)
            {
                m.CNETO = Math.Round(m.CUNIDADES * m.CPRECIO, 2);
                m.CDESCUENTO1 = Porcentaje(m.CNETO, m.CPORCENTAJEDESCUENTO1);
                m.CDESCUENTO2 = Porcentaje(m.CNETO, m.CPORCENTAJEDESCUENTO2);
                m.CDESCUENTO3 = Porcentaje(m.CNETO, m.CPORCENTAJEDESCUENTO3);
                m.CDESCUENTO4 = Porcentaje(m.CNETO, m.CPORCENTAJEDESCUENTO4);
                m.CDESCUENTO5 = Porcentaje(m.CNETO, m.CPORCENTAJEDESCUENTO5);
                double baseImpuestos = m.CNETO - m.CDESCUENTO1 - m.CDESCUENTO2 - m.CDESCUENTO3 - m.CDESCUENTO4 - m.CDESCUENTO5;
                m.CIMPUESTO1 = Porcentaje(baseImpuestos, m.CPORCENTAJEIMPUESTO1);
                m.CIMPUESTO2 = Porcentaje(baseImpuestos, m.CPORCENTAJEIMPUESTO2);
                m.CIMPUESTO3 = Porcentaje(baseImpuestos, m.CPORCENTAJEIMPUESTO3);
                m.CRETENCION1 = Porcentaje(baseImpuestos, m.CPORCENTAJERETENCION1);
                m.CRETENCION2 = Porcentaje(baseImpuestos, m.CPORCENTAJERETENCION2);
                m.CTOTAL = Math.Round(baseImpuestos + m.CIMPUESTO1 + m.CIMPUESTO2 + m.CIMPUESTO3 - m.CRETENCION1 - m.CRETENCION2, 2);
            }
            documento.CNETO = movimientos.Sum(m => m.CNETO);
            documento.CDESCUENTOMOV = movimientos.Sum(m => m.CDESCUENTO1 + m.CDESCUENTO2 + m.CDESCUENTO3 + m.CDESCUENTO4 + m.CDESCUENTO5);
            documento.CIMPUESTO1 = movimientos.Sum(m => m.CIMPUESTO1);
            documento.CIMPUESTO2 = movimientos.Sum(m => m.CIMPUESTO2);
            documento.CIMPUESTO3 = movimientos.Sum(m => m.CIMPUESTO3);
            documento.CRETENCION1 = movimientos.Sum(m => m.CRETENCION1);
            documento.CRETENCION2 = movimientos.Sum(m => m.CRETENCION2);
            documento.CTOTAL = Math.Round(movimientos.Sum(m => m.CTOTAL), 2);
            documento.CPENDIENTE = documento.CTOTAL;
            db.SaveChanges();
        }

        private static double Porcentaje(double importe, double tasa) => Math.Round(importe * tasa / 100, 2);
    }

    public sealed class ComercialSdkDocumentos(ComercialSdkSesion sesion, IMovimientoService movimientos) : IDocumentoService
    {
        public int Crear(Documento documento)
        {
            using var db = sesion.Empresa();
            var concepto = db.admConceptos.FirstOrDefault(c => c.CCODIGOCONCEPTO == documento.Concepto.Codigo) ?? throw new InvalidOperationException($"El concepto {documento.Concepto.Codigo} no existe");
            var cliente = db.admClientes.FirstOrDefault(c => c.CCODIGOCLIENTE == documento.Cliente.Codigo) ?? throw new InvalidOperationException($"El cliente {documento.Cliente.Codigo} no existe");
            if (db.admDocumentos.Any(d => d.CIDCONCEPTODOCUMENTO == concepto.CIDCONCEPTODOCUMENTO && d.CSERIEDOCUMENTO == documento.Serie && d.CFOLIO == documento.Folio))
                throw new InvalidOperationException($"El folio {documento.Serie}{documento.Folio} ya existe");
            var fila = new admDocumentos
            {
                CIDCONCEPTODOCUMENTO = concepto.CIDCONCEPTODOCUMENTO, CIDDOCUMENTODE = concepto.CIDDOCUMENTODE, CSERIEDOCUMENTO = documento.Serie ?? "",
                CFOLIO = documento.Folio, CFECHA = documento.Fecha.Date, CIDCLIENTEPROVEEDOR = cliente.CIDCLIENTEPROVEEDOR, CRAZONSOCIAL = cliente.CRAZONSOCIAL,
                CRFC = cliente.CRFC, CIDMONEDA = documento.Moneda?.Id ?? 1, CTIPOCAMBIO = (double)(documento.TipoCambio == 0 ? 1 : documento.TipoCambio),
                COBSERVACIONES = documento.Observaciones, CREFERENCIA = documento.Referencia, CFORMAPAGO = documento.FormaPago.ToString().TrimStart('_'), CMETODOPAG = documento.MetodoPago.ToString(),
                CTOTAL = (double)documento.Total, CPENDIENTE = (double)documento.Total,
            };
            ComercialSdkSesion.Asignar(fila, documento.DatosExtra);
            db.admDocumentos.Add(fila);
            db.SaveChanges();
            foreach (var movimiento in documento.Movimientos ?? [])
                movimientos.Crear(fila.CIDDOCUMENTO, movimiento);
            return fila.CIDDOCUMENTO;
        }

        public int Crear(Dictionary<string, string> datos)
        {
            using var db = sesion.Empresa();
            var fila = new admDocumentos { CFECHA = DateTime.Today, CIDMONEDA = 1, CTIPOCAMBIO = 1 };
            ComercialSdkSesion.Asignar(fila, datos);
            fila.CIDDOCUMENTODE = db.admConceptos.Find(fila.CIDCONCEPTODOCUMENTO)?.CIDDOCUMENTODE ?? throw new InvalidOperationException("El concepto no existe");
            db.admDocumentos.Add(fila);
            db.SaveChanges();
            return fila.CIDDOCUMENTO;
        }

        public int CrearCargoAbono(Documento documento) => Crear(documento);

        public void Actualizar(int idDocumento, Dictionary<string, string> datos)
        {
            using var db = sesion.Empresa();
            ComercialSdkSesion.Asignar(Buscar(db, idDocumento), datos);
            db.SaveChanges();
        }

        /// <summary>
        /// In this stub no lock state is kept, so this only checks that the document exists and
        /// changes nothing, while the CONTPAQi SDK's unlock call releases the lock held on the
        /// document.
        /// </summary>
        public void DesbloquearDocumento(int idDocumento)
        {
            using var db = sesion.Empresa();
            Buscar(db, idDocumento);
        }

        public tLlaveDoc BuscarSiguienteSerieYFolio(string codigoConcepto, string serie)
        {
            using var db = sesion.Empresa();
            var concepto = db.admConceptos.FirstOrDefault(c => c.CCODIGOCONCEPTO == codigoConcepto) ?? throw new InvalidOperationException($"El concepto {codigoConcepto} no existe");
            serie ??= "";
            double ultimo = db.admDocumentos.Where(d => d.CIDCONCEPTODOCUMENTO == concepto.CIDCONCEPTODOCUMENTO && d.CSERIEDOCUMENTO == serie).Max(d => (double?)d.CFOLIO) ?? 0;
            return new tLlaveDoc { aCodConcepto = codigoConcepto, aSerie = serie, aFolio = ultimo + 1 };
        }

        public void SaldarDocumento(tLlaveDoc documentoAPagar, tLlaveDoc documentoPago, DateTime fecha, double importe, int monedaId)
        {
            using var db = sesion.Empresa();
            var cargo = PorLlave(db, documentoAPagar);
            var abono = PorLlave(db, documentoPago);
            double aplicado = Math.Min(importe, Math.Min(cargo.CPENDIENTE, abono.CPENDIENTE));
            if (cargo.CCANCELADO == 1 || abono.CCANCELADO == 1 || aplicado <= 0)
                throw new InvalidOperationException("No hay saldo que aplicar");
            cargo.CPENDIENTE = Math.Round(cargo.CPENDIENTE - aplicado, 2);
            abono.CPENDIENTE = Math.Round(abono.CPENDIENTE - aplicado, 2);
            db.SaveChanges();
        }

        public void CancelarAdministrativamente(int idDocumento)
        {
            using var db = sesion.Empresa();
            var documento = Buscar(db, idDocumento);
            documento.CCANCELADO = 1;
            documento.CPENDIENTE = 0;
            db.SaveChanges();
        }

        public void Cancelar(int idDocumento, string contrasena)
        {
            if (!sesion.EsContrasena(contrasena))
                throw new InvalidOperationException("La contraseña para cancelar no es valida");
            CancelarAdministrativamente(idDocumento);
        }

        private static admDocumentos Buscar(ContpaqiComercialEmpresaDbContext db, int idDocumento) =>
            db.admDocumentos.Find(idDocumento) ?? throw new InvalidOperationException($"El documento {idDocumento} no existe");

        private static admDocumentos PorLlave(ContpaqiComercialEmpresaDbContext db, tLlaveDoc llave)
        {
            var concepto = db.admConceptos.FirstOrDefault(c => c.CCODIGOCONCEPTO == llave.aCodConcepto);
            return db.admDocumentos.FirstOrDefault(d => d.CIDCONCEPTODOCUMENTO == concepto.CIDCONCEPTODOCUMENTO && d.CSERIEDOCUMENTO == (llave.aSerie ?? "") && d.CFOLIO == llave.aFolio)
                ?? throw new InvalidOperationException($"El documento {llave.aCodConcepto} {llave.aSerie}{llave.aFolio} no existe");
        }
    }

    public sealed class ComercialSdkMovimientos(ComercialSdkSesion sesion) : IMovimientoService
    {
        public int Crear(int idDocumento, Movimiento movimiento)
        {
            using var db = sesion.Empresa();
            if (db.admDocumentos.Find(idDocumento) is not { CCANCELADO: 0 })
                throw new InvalidOperationException($"El documento {idDocumento} no existe o esta cancelado");
            var producto = db.admProductos.FirstOrDefault(p => p.CCODIGOPRODUCTO == movimiento.Producto.Codigo) ?? throw new InvalidOperationException($"El producto {movimiento.Producto.Codigo} no existe");
            var almacen = db.admAlmacenes.FirstOrDefault(a => a.CCODIGOALMACEN == movimiento.Almacen.Codigo) ?? throw new InvalidOperationException($"El almacen {movimiento.Almacen?.Codigo} no existe");
            var descuentos = movimiento.Descuentos;
            var fila = new admMovimientos
            {
                CIDDOCUMENTO = idDocumento, CNUMEROMOVIMIENTO = db.admMovimientos.Count(m => m.CIDDOCUMENTO == idDocumento) + 1, CIDPRODUCTO = producto.CIDPRODUCTO,
                CIDALMACEN = almacen.CIDALMACEN, CUNIDADES = movimiento.Unidades, CPRECIO = (double)movimiento.Precio, CPORCENTAJEIMPUESTO1 = producto.CIMPUESTO1,
                CPORCENTAJEDESCUENTO1 = (double)(descuentos?.Descuento1?.Tasa ?? 0), CPORCENTAJEDESCUENTO2 = (double)(descuentos?.Descuento2?.Tasa ?? 0),
                CPORCENTAJEDESCUENTO3 = (double)(descuentos?.Descuento3?.Tasa ?? 0), CPORCENTAJEDESCUENTO4 = (double)(descuentos?.Descuento4?.Tasa ?? 0),
                CPORCENTAJEDESCUENTO5 = (double)(descuentos?.Descuento5?.Tasa ?? 0), COBSERVAMOV = movimiento.Observaciones,
            };
            db.admMovimientos.Add(fila);
            ComercialSdkSesion.Recalcular(db, idDocumento);
            return fila.CIDMOVIMIENTO;
        }

        public void CrearSeriesCapas(int idMovimiento, tSeriesCapas seriesCapas)
        {
            using var db = sesion.Empresa();
            var movimiento = Buscar(db, idMovimiento);
            var capa = db.admCapasProducto.FirstOrDefault(c => c.CIDPRODUCTO == movimiento.CIDPRODUCTO && c.CIDALMACEN == movimiento.CIDALMACEN
                && (string.IsNullOrEmpty(seriesCapas.aSeries) ? c.CNUMEROLOTE == seriesCapas.aNumeroLote : c.CNUMEROSERIE == seriesCapas.aSeries));
            if (capa == null || capa.CEXISTENCIA < seriesCapas.aUnidades)
                throw new InvalidOperationException("No hay existencia de la serie o lote");
            capa.CEXISTENCIA -= seriesCapas.aUnidades;
            db.SaveChanges();
        }

        public void CrearCaracteristicas(int idMovimiento, int idMovimientoCaracteristica, tCaracteristicas caracteristicas)
        {
            using var db = sesion.Empresa();
            var movimiento = Buscar(db, idMovimiento);
            var valor = db.admCaracteristicasValores.FirstOrDefault(c => c.CIDPRODUCTO == movimiento.CIDPRODUCTO && c.CIDALMACEN == movimiento.CIDALMACEN
                && c.CVALORCARACTERISTICA1 == caracteristicas.aValorCaracteristica1 && (caracteristicas.aValorCaracteristica2 == "" || c.CVALORCARACTERISTICA2 == caracteristicas.aValorCaracteristica2)
                && (caracteristicas.aValorCaracteristica3 == "" || c.CVALORCARACTERISTICA3 == caracteristicas.aValorCaracteristica3));
            if (valor == null || valor.existencia < caracteristicas.aUnidades)
                throw new InvalidOperationException("No hay existencia de esas caracteristicas");
            valor.existencia -= caracteristicas.aUnidades;
            db.SaveChanges();
        }

        public void Actualizar(int idMovimiento, Dictionary<string, string> datos)
        {
            using var db = sesion.Empresa();
            var movimiento = Buscar(db, idMovimiento);
            ComercialSdkSesion.Asignar(movimiento, datos);
            ComercialSdkSesion.Recalcular(db, movimiento.CIDDOCUMENTO);
        }

        public void Eliminar(int idDocumento, int idMovimiento)
        {
            using var db = sesion.Empresa();
            var movimiento = Buscar(db, idMovimiento);
            if (movimiento.CIDDOCUMENTO != idDocumento)
                throw new InvalidOperationException($"El movimiento {idMovimiento} no es del documento {idDocumento}");
            db.admMovimientos.Remove(movimiento);
            ComercialSdkSesion.Recalcular(db, idDocumento);
        }

        private static admMovimientos Buscar(ContpaqiComercialEmpresaDbContext db, int idMovimiento) =>
            db.admMovimientos.Find(idMovimiento) ?? throw new InvalidOperationException($"El movimiento {idMovimiento} no existe");
    }

    public sealed class ComercialSdkAgentes(ComercialSdkSesion sesion) : IAgenteService
    {
        public int Crear(Agente agente)
        {
            var datos = new Dictionary<string, string>(agente.DatosExtra)
            {
                ["CCODIGOAGENTE"] = agente.Codigo, ["CNOMBREAGENTE"] = agente.Nombre, ["CTIPOAGENTE"] = ((int)agente.Tipo).ToString(),
            };
            return Crear(datos);
        }

        public int Crear(Dictionary<string, string> datos)
        {
            using var db = sesion.Empresa();
            var fila = new admAgentes { CFECHAALTAAGENTE = DateTime.Today };
            ComercialSdkSesion.Asignar(fila, datos);
            if (string.IsNullOrEmpty(fila.CCODIGOAGENTE) || db.admAgentes.Any(a => a.CCODIGOAGENTE == fila.CCODIGOAGENTE))
                throw new InvalidOperationException($"El codigo de agente '{fila.CCODIGOAGENTE}' no es valido o ya existe");
            db.admAgentes.Add(fila);
            db.SaveChanges();
            return fila.CIDAGENTE;
        }

        public void Actualizar(int idAgente, Dictionary<string, string> datos)
        {
            using var db = sesion.Empresa();
            ComercialSdkSesion.Asignar(db.admAgentes.Find(idAgente) ?? throw new InvalidOperationException($"El agente {idAgente} no existe"), datos);
            db.SaveChanges();
        }

        public void Actualizar(string codigoAgente, Dictionary<string, string> datos)
        {
            using var db = sesion.Empresa();
            ComercialSdkSesion.Asignar(db.admAgentes.FirstOrDefault(a => a.CCODIGOAGENTE == codigoAgente) ?? throw new InvalidOperationException($"El agente {codigoAgente} no existe"), datos);
            db.SaveChanges();
        }
    }
}
