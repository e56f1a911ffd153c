/*
 * Event handlers for the sale page: picking a client, cash box, concept, price list or currency
 * sets the defaults the sale uses, and cash withdrawals and deposits (skims) are recorded against
 * the box's open shift. After each skim the box's cash is checked against a ceiling, and the skim
 * modal is reopened while a shift is missing or cash is over the limit. Exchange rates are looked
 * up per currency, and a modal asks for one when today's rate is absent; the matching save methods
 * store what was typed. Sales are cancelled through the document SDK service and then locally, and
 * sale and skim receipts are printed straight to the configured printer. All methods share the
 * component's fields, such as cajaActual, the visibility strings ("d-none" hides a block, "" shows
 * it), mensajeSkim and the rate strings.
 */
using DevExpress.Blazor;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Constants;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Services;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using iVenta.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.IdentityModel.Tokens;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Threading.Tasks;
using Toolbelt.Blazor.HotKeys2;


namespace iVenta.Pages
{
    public partial class Index : IVentaComponentBase, IAsyncDisposable
    {
        private async Task ClienteSelectedIndexChanged(ClienteProveedorDto c)
        {
            try
            {

                // Works only when a different client is picked, so choosing the current client
                // again keeps the currency, price list, open sales and promotions already loaded;
                // a null clienteVenta throws here and ends as a toast.
                if (c.CIDCLIENTEPROVEEDOR != clienteVenta.CIDCLIENTEPROVEEDOR)
                {
                    visibleLoadingPanel = true;
                    // The currency becomes the one whose id equals the client's, or null if the
                    // list has no match, in which case the rate lookup below is skipped.
                    if (monedas.Any())
                        monedaVenta = monedas.Where(m => m.CIDMONEDA == c.CIDMONEDA).FirstOrDefault();

                    listaSeleccionada = c.CLISTAPRECIOCLIENTE;
                    // Currency 1 needs no rate, as in the skim currency handler; any other
                    // currency needs today's rate, and a missing rate or one with a non-positive
                    // id opens the rate modal so the user can enter it.
                    if (monedaVenta is not null && monedaVenta.CIDMONEDA != 1)
                    {
                        var tc = tiposCambioDTO.obtenerTipoCambioHoy(monedaVenta.CIDMONEDA);
                        if (tc is null || tc.CIDTIPOCAMBIO <= 0)
                            AbrirModal("divTiposDeCambio");
                        else
                            tipoCambio = tc.CIMPORTE.ToString();

                    }

                    // Reloads the open sales for this box and client and the promotions valid now
                    // for the client's six classification values, so both lists follow the newly
                    // chosen client.
                    ventasAbiertas = ventasDTO.obtenerVentasAbiertas(cajaActual.IdCaja, c.CIDCLIENTEPROVEEDOR);
                    promos = promocionesDTO.ObtenerPromociones(DateTime.Now, c.CIDVALORCLASIFCLIENTE1, c.CIDVALORCLASIFCLIENTE2,c.CIDVALORCLASIFCLIENTE3,c.CIDVALORCLASIFCLIENTE4, c.CIDVALORCLASIFCLIENTE5, c.CIDVALORCLASIFCLIENTE6);
                    
                }

            }
            catch (Exception Ex)
            {
                Toast.ShowToast("Mensaje", Ex.Message, EToastType.danger, true, 3000);
            }
        }

        public async ValueTask DisposeAsync()
        {
            // The hotkeys context exists only once it has been created, so disposal must tolerate
            // null.
            if (_hotKeysContext is not null)
            {
                await _hotKeysContext.DisposeAsync();
            }
        }

        private async Task abrirConcepto(ConceptoDocumentoDto c)
        {

            try
            {
                // A non-positive id means no real concept was chosen, so nothing is stored.
                if (c.CIDCONCEPTODOCUMENTO > 0)
                {
                    // Stored as code and document type joined by a comma, e.g. code "V1" with type
                    // 4 gives "V1,4".
                    Usuario.ConceptoDocumento = c.CCODIGOCONCEPTO + "," + c.CIDDOCUMENTODE.ToString();
                    // The concept section is shown only for document type 4 and hidden for every
                    // other type.
                    visibleConcepto = c.CIDDOCUMENTODE == 4 ? true : false;
                }
                else
                {
                    await Toast.ShowToast("Error", "Seleccione un concepto", EToastType.danger, true, 3000);
                }
            }
            catch (Exception ex)
            {
                
                await Toast.ShowToast("Error", ex.Message, EToastType.danger, true, 3000);
            }
           

        }

        private async Task cajaSelectedIndexChanged(idsCajas c)
        {

            try
            {
                visibleLoadingPanel = true;
                // Awaiting here lets Blazor render the loading panel before the lookups below run.
                await Task.Delay(500);

                // Concept, payment concept and client fall back to the box's defaults; if the
                // default concept is missing, reading its document type throws and the user sees a
                // toast.
                conceptoVenta = Conceptos.Where(co => co.CIDCONCEPTODOCUMENTO == c.ConceptoDefault).FirstOrDefault();
                visibleConcepto = conceptoVenta.CIDDOCUMENTODE == 4 ? true : false;
                conceptoPago = ConceptosPagos.Where(cop => cop.CIDCONCEPTODOCUMENTO == c.ConceptoPagoDefault).FirstOrDefault();
                clienteVenta = Clientes.Where(cli => cli.CIDCLIENTEPROVEEDOR == c.IdClienteDefault).FirstOrDefault();
                var turno = turnosDTO.obtenerTurnosAbiertos(c.IdCaja);
                // A box with no open shift must be opened first: the opening section is hidden,
                // the deposit mode is prepared, and the skim modal is shown.
                if (turno == null)
                {
                    visibleAperturaTurno = "d-none";
                    AperturaSelected();
                    AbrirModal("divModalRetiros");
                }
                

            }
            catch (Exception Ex)
            {
                await Toast.ShowToast("Mensaje", Ex.Message, EToastType.danger, true, 3000);
            }

        }

        /// <summary>
        /// Records a skim, where tipo 1 is a withdrawal and 2 a deposit, matching the IdTipoSkim
        /// values summed below. Amounts come from the importeCaja and tipoCambioSkim strings, and a
        /// parse failure ends in a toast. Withdrawals are checked against the cash on hand; a shift
        /// is created when none is open; and after saving, the cash ceiling is checked again and
        /// the skim receipt is printed.
        /// </summary>
        private void AceptarRetiroDeposito(int tipo)
        {
            try
            {
                visibleLoadingPanel = true;
                var idSkim = 0;
                //validar skim
                mensajeSkim = "";
                var turnoAbierto = turnosDTO.obtenerTurnosAbiertos(cajaActual.IdCaja);
                var skimsRetiro = 0.0M;
                var skimsDeposito = 0.0M;
                var ventasCobradas = 0.0M;
                // Parsed with the current culture, so the text must follow its decimal separator.
                var tipoDeCambio = decimal.Parse(tipoCambioSkim);
                if (turnoAbierto != null)
                {
                    
                    // Cash on hand is built from paid sales of the open shift plus deposits minus
                    // withdrawals; without a shift all three stay 0.
                    ventasCobradas = ventasDTO.obtenerVentasPagadas(cajaActual.IdCaja, turnoAbierto.IdTurno).Sum(v => v.ImporteTotal);
                    var skimsParaCorte = skimsDTO.ObtenerSkimsParaCorteCaja(cajaActual.IdCaja, turnoAbierto.IdTurno);
                    if (skimsParaCorte.Count > 0)
                    {
                        // Each skim is turned into local currency and rounded to the company's
                        // decimals before summing, e.g. 10.005 at 2 decimals becomes 10.01 (away
                        // from zero), so the totals match the rounded amounts stored per movement.
                        skimsRetiro = Convert.ToDecimal(skimsParaCorte.Where(sk => sk.IdTipoSkim == 1).Sum(s => Math.Round(s.Importe * s.ValorTipoCambio, decimalesEmpresa, MidpointRounding.AwayFromZero)));
                        skimsDeposito = Convert.ToDecimal(skimsParaCorte.Where(sk => sk.IdTipoSkim == 2).Sum(s =>Math.Round(s.Importe *s.ValorTipoCambio, decimalesEmpresa, MidpointRounding.AwayFromZero)));
                    }
                    // Only withdrawals are checked for enough cash; deposits are always accepted.
                    if (tipo == 1)
                    {
                        // Example: sales 1000, deposits 200, withdrawals 300 and a request of 50
                        // at rate 18 (900) gives 0, which is allowed; a request of 60 gives -180
                        // and is rejected with the modal reopened and nothing saved.
                        var retiroPendiente = -skimsRetiro + skimsDeposito + ventasCobradas - (decimal.Parse(importeCaja) * tipoDeCambio);
                        if (retiroPendiente < 0)
                        {
                            mensajeSkim = "La caja no cuenta con suficiente efectivo";
                            AbrirModal("divModalRetiros");
                            return;
                        }
                    }
                }
                // si no hay turno abierto se crea el turno antes del skim
                if (turnoAbierto == null)
                {
                    // creamos el turno
                    var turno = new idsTurnos()
                    {
                        FechaHoraAperturaCaja = DateTime.Now,
                        IdCaja = cajaActual.IdCaja,
                        IdUsuarioAperturaCaja = int.Parse(Usuario.Id),
                        IdVendedor = int.Parse(Usuario.Id)
                    };
                    // The new shift's id returned here ties the skim below to the shift just
                    // opened.
                    var idAperturaTurno = turnosService.AgregarTurno(turno);
                    //creamos el skim
                    var skim = new idsSkims()
                    {
                        Baja = false,
                        ClaveMoneda = monedaSkim.CCLAVESAT,
                        Fecha = DateTime.Now,
                        FechaHoraAlta = DateTime.Now,
                        IdCaja = cajaActual.IdCaja,
                        IdConceptoSkim = conceptoSkimSeleccionado.IdConceptoSkim,
                        IdTipoSkim = tipo,
                        IdUsuarioAlta = int.Parse(Usuario.Id),
                        Importe = decimal.Parse(importeCaja),
                        ValorTipoCambio = decimal.Parse(tipoCambioSkim),
                        FechaHoraCambio = DateTime.Now,
                        IdTurno = idAperturaTurno
                    };
                    idSkim = skimsService.AgregarSkim(skim);
                    // Clearing "d-none" shows the opening section again once the shift is open.
                    visibleAperturaTurno = "";
                }
                else
                {
                    var skim = new idsSkims()
                    {
                        Baja = false,
                        ClaveMoneda = monedaSkim.CCLAVESAT,
                        Fecha = DateTime.Now,
                        FechaHoraAlta = DateTime.Now,
                        IdCaja = cajaActual.IdCaja,
                        IdConceptoSkim = conceptoSkimSeleccionado.IdConceptoSkim,
                        IdTipoSkim = tipo,
                        IdUsuarioAlta = int.Parse(Usuario.Id),
                        Importe = decimal.Parse(importeCaja),
                        ValorTipoCambio = decimal.Parse(tipoCambioSkim),
                        FechaHoraCambio = DateTime.Now,
                        IdTurno = turnoAbierto.IdTurno
                    };
                    idSkim = skimsService.AgregarSkim(skim);

                }
                // Re-read so the shift created above, if any, is the one used for the totals.
                turnoAbierto = turnosDTO.obtenerTurnosAbiertos(cajaActual.IdCaja);
                // The totals are recomputed with the skim just saved, while ventasCobradas keeps
                // its earlier value, which is 0 when the shift was only now created.
                var skimsTrasGuardar = skimsDTO.ObtenerSkimsParaCorteCaja(cajaActual.IdCaja, turnoAbierto.IdTurno);
                if (skimsTrasGuardar.Count > 0)
                {
                    skimsRetiro = Convert.ToDecimal(skimsTrasGuardar.Where(sk => sk.IdTipoSkim == 1).Sum(s =>Math.Round( s.Importe * s.ValorTipoCambio, decimalesEmpresa, MidpointRounding.AwayFromZero)));
                    skimsDeposito = Convert.ToDecimal(skimsTrasGuardar.Where(sk => sk.IdTipoSkim == 2).Sum(s => Math.Round(s.Importe * s.ValorTipoCambio, decimalesEmpresa, MidpointRounding.AwayFromZero)));
                }
                var ventasParaSkim = -skimsRetiro + skimsDeposito + ventasCobradas;
                // Above the box's cash maximum, a withdrawal is required: the deposit section is
                // hidden and the modal reopened, e.g. sales 5000 with a maximum of 3000 forces a
                // withdrawal.
                if (ventasParaSkim > Convert.ToDecimal(cajaActual.ImporteMaximoEfectivo))
                {
                    mensajeSkim = "Se requiere retiro";
                    visibleDeposito = "d-none";
                    AbrirModal("divModalRetiros");
                }
                // The receipt is printed only after the save and the checks, so it shows the saved
                // skim read back by its id.
                ImpresionDirecta(idSkim);
                
            }
            catch (Exception Ex)
            {
                Toast.ShowToast("Mensaje", Ex.Message, EToastType.danger, true, 3000);
            }
        }

        /// <summary>
        /// Switches the skim modal to withdrawal mode: loads concept type 1, preselects the first
        /// concept when any exist, hides the opening section and shows the withdrawal section.
        /// </summary>
        private void RetiroSelected()
        {
            try
            {
                visibleApertura = "d-none";
                conceptosSkims = conceptosSkimsDTO.ObtenerConceptosSkim(1);
                if (conceptosSkims.Count > 0)
                {
                    conceptoSkimSeleccionado = conceptosSkims.FirstOrDefault();
                }
                visibleRetiro = "";
            }
            catch (Exception ex)
            {
                Toast.ShowToast("Mensaje", ex.Message, EToastType.danger, true, 3000);
            }


        }

        /// <summary>
        /// Mirror of RetiroSelected for deposits and shift openings: concept type 2, and the
        /// opening section is shown while the withdrawal section is hidden.
        /// </summary>
        private void AperturaSelected()
        {
            try
            {
                visibleApertura = "";
                conceptosSkims = conceptosSkimsDTO.ObtenerConceptosSkim(2);
                if (conceptosSkims.Count > 0)
                {
                    conceptoSkimSeleccionado = conceptosSkims.FirstOrDefault();
                }
                visibleRetiro = "d-none";
            }
            catch (Exception ex)
            {
                Toast.ShowToast("Mensaje", ex.Message, EToastType.danger, true, 3000);

            }

        }

        /// <summary>
        /// Runs when the skim modal is dismissed, and reopens it while the box has no open shift or
        /// its cash is over the maximum, so the user cannot leave either state by cancelling.
        /// </summary>
        private async Task CancelarRetiroDeposito()
        {
            try
            {
                visibleLoadingPanel = true;
                await Task.Delay(500);
                //validar skim
                var turnoAbierto = turnosDTO.obtenerTurnosAbiertos(cajaActual.IdCaja);
                if (turnoAbierto is null)
                {
                    mensajeSkim = "Debe abrir el turno de la caja";
                    AbrirModal("divModalRetiros");
                }
                else
                {
                    var skimsRetiro = 0.0M;
                    var skimsDeposito = 0.0M;
                    var tipoDeCambio = decimal.Parse(tipoCambioSkim);
                    var skims = skimsDTO.ObtenerSkimsParaCorteCaja(cajaActual.IdCaja, turnoAbierto.IdTurno);
                    var montoVentasParaSkim = ventasDTO.obtenerVentasPagadas(cajaActual.IdCaja, turnoAbierto.IdTurno).Sum(v => v.ImporteTotal);

                    if (skims.Count > 0)
                    {
                        skimsRetiro = Convert.ToDecimal(skims.Where(sk => sk.IdTipoSkim == 1).Sum(s => Math.Round(s.Importe * s.ValorTipoCambio, decimalesEmpresa, MidpointRounding.AwayFromZero)));
                        skimsDeposito = Convert.ToDecimal(skims.Where(sk => sk.IdTipoSkim == 2).Sum(s => Math.Round(s.Importe * s.ValorTipoCambio, decimalesEmpresa, MidpointRounding.AwayFromZero)));
                    }
                    // Same cash formula as AceptarRetiroDeposito without a pending amount;
                    // exceeding ImporteMaximoEfectivo hides deposits so only a withdrawal can be
                    // made.
                    var totalVentasParaSkim = -skimsRetiro + skimsDeposito + montoVentasParaSkim;
                    if (totalVentasParaSkim > Convert.ToDecimal(cajaActual.ImporteMaximoEfectivo))
                    {
                        mensajeSkim = "Se requiere retiro";
                        visibleDeposito = "d-none";
                        AbrirModal("divModalRetiros");
                    }
                }

            }
            catch (Exception Ex)
            {
                await Toast.ShowToast("Mensaje", Ex.Message, EToastType.warning, true, 3000);

            }
        }

        private void ListaPreciosSelectedIndexChanged(ChangeEventArgs e)
        {

            // The selected value must be integer text; this handler has no try/catch, so a parse
            // error is not turned into a toast.
            listaSeleccionada = int.Parse(e.Value.ToString());
        }

        private async Task MonedaSelectedIndexChanged(MonedaDto m)
        {
            try
            {
                // The SAT currency key and the rate are updated only for currencies other than 1.
                if (m.CIDMONEDA != 1)
                {
                    var tc = tiposCambioDTO.obtenerTipoCambioHoy(m.CIDMONEDA);
                    claveMoneda = m.CCLAVESAT;
                    // The modal opens when no rate exists or the returned record has a
                    // non-positive currency id; otherwise the rate is kept as text for later
                    // parsing.
                    if (tc is null || tc.CIDMONEDA <= 0)
                        AbrirModal("divTiposDeCambio");
                    else
                        tipoCambio = tc.CIMPORTE.ToString();

                }

            }
            catch (Exception Ex)
            {

                await Toast.ShowToast("Mensaje", Ex.Message, EToastType.danger, true, 3000);
            }
        }

        private async Task MonedaSkimSelectedIndexChanged(MonedaDto m)
        {
            try
            {
                // Like MonedaSelectedIndexChanged, but it fills tipoCambioSkim and opens the
                // skim's own rate modal.
                if (m.CIDMONEDA != 1)
                {
                    var tc = tiposCambioDTO.obtenerTipoCambioHoy(m.CIDMONEDA);
                    if (tc is null || tc.CIDMONEDA <= 0)
                        AbrirModal("divTiposDeCambioSkim");
                    else
                        tipoCambioSkim = tc.CIMPORTE.ToString();

                }
                // Pesos are counted at a rate of 1.
                else
                    tipoCambioSkim = "1";

            }
            catch (Exception Ex)
            {

                await Toast.ShowToast("Mensaje", Ex.Message, EToastType.danger, true, 3000);
            }
        }

        /// <summary>
        /// Saves today's rate (date only, no time) for the sale currency from the tipoCambio text,
        /// parsed with the current culture; monedaVenta must be set, or the resulting error is
        /// shown as a toast.
        /// </summary>
        private void AgregarTipoCambio()
        {

            try
            {
                var tc = new admTiposCambio()
                {
                    CFECHA = DateTime.Now.Date,
                    CIDMONEDA = monedaVenta.CIDMONEDA,
                    CIMPORTE = Convert.ToDouble(tipoCambio)
                };
                tiposCambioService.AgregarTipoCambio(tc);
            }
            catch (Exception e)
            {
                Toast.ShowToast("Mensaje", e.Message, EToastType.danger, true, 3000);

            }
        }

        /// <summary>
        /// Skim counterpart of AgregarTipoCambio, using monedaSkim and tipoCambioSkim.
        /// </summary>
        private void AgregarTipoCambioSkim()
        {

            try
            {
                var tc = new admTiposCambio()
                {
                    CFECHA = DateTime.Now.Date,
                    CIDMONEDA = monedaSkim.CIDMONEDA,
                    CIMPORTE = Convert.ToDouble(tipoCambioSkim)
                };
                tiposCambioService.AgregarTipoCambio(tc);
            }
            catch (Exception e)
            {
                Toast.ShowToast("Mensaje", e.Message, EToastType.danger, true, 3000);

            }
        }

        private void ActualizarTipoCambio()
        {


            try
            {
                // Overwrites the rate record idTipoCambio with the value typed in tipoCambio.
                tiposCambioService.ActualizarTipoCambio(idTipoCambio, Convert.ToDouble(tipoCambio));
            }
            catch (Exception e)
            {
                Toast.ShowToast("Mensaje", e.Message, EToastType.danger, true, 3000);

            }
        }

        private void CancelarVenta()
        {
            try
            {

                // An id of 0 means no document has been created yet, so there is nothing to
                // cancel.
                if (idDocumento != 0)
                {
                    // Concept 3 is cancelled without a password; any other concept passes
                    // contrasenaConcepto.
                    if (concepto == 3)
                    {
                        documentosSDKService.CancelarDocumento(idDocumento, concepto,"");
                    }
                    else
                    {
                        documentosSDKService.CancelarDocumento(idDocumento, concepto, contrasenaConcepto);
                    }
                    // Runs after the SDK cancellation, so if that call throws, the local sale is
                    // not cancelled or cleared and the error is shown as a toast.
                    ventasService.CancelarVenta(ventaActual);
                    LimpiarVenta();

                }
            }
            catch (Exception e)
            {
                Toast.ShowToast("Mensaje", e.Message, EToastType.danger, true, 3000);
            }
        }

        /// <summary>
        /// Prints the current sale ticket on configuracionGeneral.Impresora; Print raises
        /// PrintPage, and since HasMorePages is never set, a single page is printed before the
        /// document is disposed.
        /// </summary>
        private void ImpresionDirecta()
        {
            visibleLoadingPanel = true;
            using PrintDocument pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = configuracionGeneral.Impresora;
            pd.PrintPage += (sender, e) => PrintPage(sender, e);
            pd.Print();
        }

        /// <summary>
        /// Same as the sale printer, but the handler draws the receipt of the given skim id.
        /// </summary>
        private void ImpresionDirecta(int idSkim)
        {
            visibleLoadingPanel = true;
            using PrintDocument pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = configuracionGeneral.Impresora;
            pd.PrintPage += (sender, e) => PrintPageSkim(sender, e,idSkim);
            pd.Print();
        }

        /// <summary>
        /// Draws the sale ticket as fixed-width text lines: header and serie/folio come from the
        /// stored sale, item rows from the in-memory MovimientosVenta, and the totals from the
        /// subTotal and totalVenta fields.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs pe)
        {
            using System.Drawing.Font printFont = new System.Drawing.Font(configuracionGeneral.Fuente, configuracionGeneral.TamanoFuente);
            using System.Drawing.Font printFontBold = new Font(configuracionGeneral.Fuente , configuracionGeneral.TamanoFuente, System.Drawing.FontStyle.Bold);
            var ventaImpresion = ventasDTO.obtenerVentaParaImpresion(ventaActual);

            var x = 10;
            var y = 10;
            const int salto = 15;
            // Width is in characters: 48 for "80mm" paper and 32 for any other size.
            int anchoPapel = configuracionGeneral.TamanoPapel == "80mm" ? 48 : 32;


            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea(Centrar(ParametrosEmpresa.CNOMBREEMPRESA, anchoPapel), true, ref x, ref y, salto, ref pe, printFont, printFontBold);
            if (!string.IsNullOrEmpty(cajaActual.Encabezado)) EscribirLinea(cajaActual.Encabezado, true, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("Dirección:", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("RFC: " + ParametrosEmpresa.CRFCEMPRESA, false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("Fecha: " + DateTime.Now.ToString("G"), false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("Cajero: " + Usuario.UserName, false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea(new string('-', anchoPapel), false, ref x, ref y, salto, ref pe, printFont, printFontBold);

            EscribirLinea("Serie: " + ventaImpresion.Serie, false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("Folio: " + ventaImpresion.Folio.ToString(), false, ref x, ref y, salto, ref pe, printFont, printFontBold);

            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea(new string('-', anchoPapel), true, ref x, ref y, salto, ref pe, printFont, printFontBold);

            // Columns are 60%, 15% and the rest of the width, truncated: 48 gives 28, 7 and 13; 32
            // gives 19, 4 and 9. Padding counts characters, so the columns line up only with a
            // fixed-width font.
            int anchoProducto = (int)(anchoPapel * 0.6);
            int anchoCantidad = (int)(anchoPapel * 0.15);
            int anchoPrecio = anchoPapel - anchoProducto - anchoCantidad;


            string encabezado = "Producto".PadRight(anchoProducto) + "Cant".PadLeft(anchoCantidad) + "Precio".PadLeft(anchoPrecio);
            EscribirLinea(encabezado, true, ref x, ref y, salto, ref pe, printFont, printFontBold);

            EscribirLinea(new string('-', anchoPapel), true, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);

            foreach (var item in MovimientosVenta)
            {
                // Long names are cut to one less than the column plus an ellipsis, e.g. a
                // 30-character name on 80mm paper keeps 27 characters, so the total is 28.
                string nombreCorto =
                    item.Producto.Nombre.Length <= anchoProducto
                    ? item.Producto.Nombre
                    : item.Producto.Nombre.Substring(0, anchoProducto - 1) + "…";

                string linea =
                    nombreCorto.PadRight(anchoProducto) +
                    item.Unidades.ToString().PadLeft(anchoCantidad) +
                    item.Precio.ToString("N2").PadLeft(anchoPrecio);

                EscribirLinea(linea, false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            }

           
            EscribirLinea(new string('-', anchoPapel), false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);


            // The label is right-aligned in anchoPapel minus 10 characters (38 on 80mm), leaving
            // about 10 for the amount before the currency key.
            EscribirLinea("SubTotal:".PadLeft(anchoPapel - 10) + subTotal + $" {ventaImpresion.ClaveMoneda}", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("Total:".PadLeft(anchoPapel - 10) + totalVenta + $" {ventaImpresion.ClaveMoneda}", true, ref x, ref y, salto, ref pe, printFont, printFontBold);

            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea("", false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea(new string('-', anchoPapel), false, ref x, ref y, salto, ref pe, printFont, printFontBold);
            if (!string.IsNullOrEmpty(cajaActual.PiePagina)) EscribirLinea(cajaActual.PiePagina, true, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea(Centrar("Gracias por tu compra", anchoPapel), true, ref x, ref y, salto, ref pe, printFont, printFontBold);
            EscribirLinea(Centrar("No hay devoluciones.", anchoPapel), true, ref x, ref y, salto, ref pe, printFont, printFontBold);
        }

        /// <summary>
        /// Only pads on the left, so the text sits centred with nothing after it; text as wide as
        /// or wider than the line is cut to the width. Example: "Gracias por tu compra" (21
        /// characters) in 32 gets (32-21)/2 = 5 spaces. A null text throws.
        /// </summary>
        string Centrar(string texto, int ancho)
        {
            if (texto.Length >= ancho)
                return texto.Substring(0, ancho);

            int espacios = (ancho - texto.Length) / 2;
            return new string(' ', espacios) + texto;
        }


        /// <summary>
        /// Draws the skim receipt directly with DrawString, starting at (10,10). Company data is
        /// read again from parametrosDTO, and the amount is printed in the skim's own currency
        /// without conversion.
        /// </summary>
        private void PrintPageSkim(object sender, PrintPageEventArgs pe, int idSkim)
        {
            using System.Drawing.Font printFont = new System.Drawing.Font(configuracionGeneral.Fuente, configuracionGeneral.TamanoFuente);
            using System.Drawing.Font printFontBold = new System.Drawing.Font(configuracionGeneral.Fuente, configuracionGeneral.TamanoFuente, System.Drawing.FontStyle.Bold);
            var skimActual = skimsDTO.ObtenerSkimParaImpresion(idSkim);

            int x = 10, y = 10;
            int anchoPapel = configuracionGeneral.TamanoPapel == "80mm" ? 364 : 270;

            var datosEmpresa = parametrosDTO.ObtenerParametrosEmpresa();
            // Imprimir información
            var lineas = new List<string>
            {

                "         " + datosEmpresa.CNOMBREEMPRESA,
                "Dirección: ",
                "RFC: "+datosEmpresa.CRFCEMPRESA,
                "Fecha: " + DateTime.Now.ToString("G"),
                "Cajero: " + Usuario.UserName,
                "Docto: " + skimActual.ConceptoSkim,
                new string('-', 32),
                "Total:                $"+skimActual.Importe.ToString()+" "+skimActual.ClaveMoneda
            };

            foreach (var linea in lineas)
            {
                // Lines starting with "**" would be drawn bold with the asterisks removed and a
                // 20-unit step; none of the lines built above start that way, so each is drawn in
                // the regular font 15 units below the previous one.
                if (linea.StartsWith("**"))
                {
                    pe.Graphics.DrawString(linea.Replace("*", ""), printFontBold, Brushes.Black, x, y);
                    y += 20;
                }
                else
                {
                    pe.Graphics.DrawString(linea, printFont, Brushes.Black, x, y);
                    y += 15;
                }
            }
        }


    }
}
