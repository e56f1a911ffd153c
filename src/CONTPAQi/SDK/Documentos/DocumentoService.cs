/*
 * Wraps the SDK document service for creating, updating, unlocking, settling and cancelling
 * documents. CrearDocumento stamps today's date and an origin text, asks the SDK for the next
 * serie and folio of the document's concept, writes both onto the document and only then creates
 * it. SaldarDocumento builds concept, serie and folio keys for the document being paid and for the
 * payment, and applies an amount between them. CancelarDocumento picks administrative or regular
 * cancellation from the concept number.
 */
using iVenta.CONTPAQi.Interfaces;
using iVenta.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Repositories;
using IdeaSys.Contpaqi.Comercial.Sdk.DatosAbstractos;
using IdeaSys.Contpaqi.Comercial.Sdk.Extras.Extensions;
using IdeaSys.Contpaqi.Comercial.Sdk.Extras.Interfaces;
using System.Collections.Generic;

namespace iVenta.CONTPAQi.SDK.Documentos
{
    public sealed class DocumentoService
    {
        private readonly IDocumentoService _DocumentoService;

        public DocumentoService(IDocumentoService documentoService) => _DocumentoService = documentoService;

        public void ActualizarPorIdDocumento(int idDocumento, Dictionary<string, string> datosDocumento)
        {
            _DocumentoService.Actualizar(idDocumento, datosDocumento);
        }

        public int Crear(Dictionary<string, string> datosDocumento)
        {
            return _DocumentoService.Crear(datosDocumento);
        }

        public void DesbloquearDocumento(int idDocumento)
        {
            _DocumentoService.DesbloquearDocumento(idDocumento);
        }

        /// <summary>
        /// The serie argument only feeds the SDK lookup; the document takes the serie the SDK
        /// returns, not the argument itself.
        /// </summary>
        public int CrearDocumento(Documento documento, string serie)
        {
            documento.DatosExtra.Add("CFECHA", DateTime.Today.ToSdkFecha());
            documento.DatosExtra.Add("CTEXTOEXTRA1", "Documento creado desde IVenta");

            var ultimoFolio = obtenerUltimoFolio(documento.Concepto.Codigo, serie);

            documento.Serie = ultimoFolio.aSerie;
            // The cast to int drops any fractional part of the folio, so 125.0 becomes 125.
            documento.Folio = (int)ultimoFolio.aFolio;

            return _DocumentoService.Crear(documento);
        }

        public tLlaveDoc obtenerUltimoFolio(string codigoConcepto, string serie)
        {
            return _DocumentoService.BuscarSiguienteSerieYFolio(codigoConcepto, serie);
        }

        public int CrearDocumentoCargarAbono(Documento documento)
        {
            return _DocumentoService.CrearCargoAbono(documento);
        }

        /// <summary>
        /// The concept codes come from the caller, not from the DTOs, and are paired with each
        /// DTO's folio and serie to form the two keys; monedaId defaults to 1.
        /// </summary>
        public void SaldarDocumento(DocumentoDto documentoAPagar, DocumentoDto documentoPago, string codigoConceptoAPagar, string codigoConceptoPago, DateTime fecha, double importe, int monedaId = 1)
        {
            tLlaveDoc llaveOrigen = new()
            {
                aCodConcepto = codigoConceptoAPagar,
                aFolio = documentoAPagar.CFOLIO,
                aSerie = documentoAPagar.CSERIEDOCUMENTO
            };
            tLlaveDoc llaveDestino = new()
            {
                aCodConcepto = codigoConceptoPago,
                aFolio = documentoPago.CFOLIO,
                aSerie = documentoPago.CSERIEDOCUMENTO
            };
            _DocumentoService.SaldarDocumento(llaveOrigen, llaveDestino, fecha, importe, monedaId);
        }

        public void CancelarDocumento(int idDocumento, int conceptoVenta, string contrasena = "")
        {
            // Concept number 3 is cancelled administratively with no password; any other value
            // uses regular cancellation with the given password, empty by default.
            if (conceptoVenta == 3)
                _DocumentoService.CancelarAdministrativamente(idDocumento);
            else
                _DocumentoService.Cancelar(idDocumento, contrasena);
        }
    }
}
