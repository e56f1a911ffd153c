/*
 * Write contract for cash registers: add one, modify one, and retire one on behalf of a user. Each
 * register carries a maximum amount, a default client, a sale concept with its serie and folio, a
 * payment concept with its own serie and folio, and ticket header and footer text.
 */
namespace iVenta.CONTPAQi.Interfaces
{
    public interface ICajasVentaService<T> where T : class, new()
    {
        public void AgregarCaja(int idUsuario, string nombre, double importeMax, int idClienteDefault, int conceptoDefault, string serie, double folio,
            int conceptoPagoDefault, string seriePago, double folioPago,
            int idUsuarioAlta, string encabezado, string piePagina);

        public void ModificarCaja(int idCaja, string nombre, double importeMax, int idClienteDefault, int conceptoDefault, string serie, double folio,
            int conceptoPagoDefault, string seriePago, double folioPago,
            int idUsuarioCambio, string encabezado, string piePagina);

        public void BajaCaja(int idCaja, int idUsuarioBaja);

    }
}
