/*
 * Manages the open sale on the index page. It adds product lines, discounts, notes and payments to
 * the stored document through the SDK services, then rebuilds the page's figures from what was
 * stored. Several editing methods end by calling CargarVenta, which clears the page fields and
 * reads the document and its movements back. It recomputes the discount, tax, retention and
 * subtotal totals and syncs the local sales record. generaDocumento serves two paths: with a null
 * concept it creates the sale document and sets idDocumento; with a payment concept it creates a
 * payment and settles the sale against it. Amounts live in string fields that are parsed back with
 * decimal.Parse or double.Parse, so a non-numeric entry makes the next parse throw.
 */
using DevExpress.Data;
using iVenta.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Exceptions;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Helpers;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.ValueObjects;
using IdeaSys.Contpaqi.Comercial.Sql.Models;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json;
using System.Security.Cryptography;

namespace iVenta.Pages
{
    public partial class Index : IVentaComponentBase
    {

        /// <summary>
        /// Rebuilds the page from the stored document: it resets the displayed figures, unlocks the
        /// document, copies its movements into MovimientosVenta and recomputes the totals. When
        /// documentoGenerado is true, it also creates a new local sales record and stores its id in
        /// ventaActual. agregarMovimiento passes true only right after generaDocumento has created
        /// the document.
        /// </summary>
        private void CargarVenta(int idDocumento, bool documentoGenerado = false)
        {
            try
            {
                // The reset runs first, so an exception further down leaves zeros and hidden
                // sections rather than figures from the previously loaded document.
                MovimientosVenta.Clear();
                capasProductos.Clear();
                caracteristicasProducto.Clear();
                totalVenta = "0";
                claveMoneda = "MXN";
                CantidadTotal = "0";
                // An empty string shows the sale panel, and d-none is the CSS class that hides a
                // section. The discount and tax sections are shown again below only when their
                // totals exceed zero.
                visibleVenta = "";
                visibleDescuento = "d-none";
                visibleImpuestos = "d-none";
                visibleUnidades = "d-none";
                DescuentoGlobal = "0";
                DescuentoProducto = "0";
                mensaje = "";
                cantidadPago = "0";
                cambioVenta = "0";
                tImpuesto = 0;
                tRetencion = 0;
                totalCapturado = "0";
                codigoProducto = "";

                //OBTENEMOS EL DOCUMENTO DE ACUERDO AL ID ENVIADO
                DocumentoDto documento = documentosDTO.BuscarPorId(idDocumento);
                //DESBLOQUEAMOS EL DOCUMENTO
                documentosSDKService.DesbloquearDocumento(idDocumento);
                //OBTENGO LAS PARTIDAS O MOVIMIENTOS DEL DOCUMENTO
                List<MovimientoDto> Movimientos = movimientosDTO.TraerPorDocumentoId(documento.CIDDOCUMENTO);
                // The local sales record is looked up by the ventaActual value held at the start
                // of the call. When it exists, its warehouse becomes almacenVenta; otherwise the
                // warehouse of the first movement is used.
                idsVentas venta = ventasDTO.obtenerVenta(ventaActual);
                almacenVenta = Almacenes.Where(a=> a.CIDALMACEN == (venta != null ? venta.IdAlmacen : Movimientos.FirstOrDefault().CIDALMACEN)).FirstOrDefault();

                // desc and sub accumulate in double, while tImpuesto and tRetencion are decimal
                // page fields that also accumulate in the loop below after being zeroed above.
                double desc = 0;
                double sub = 0;

                // ESTABLECEMOS LA OBSERVACION
                ObservacionVenta = documento.COBSERVACIONES;

                //OBTENER DATOS, MARCAMOS EL TOTAL
                totalVenta = documento.CTOTAL.ToString();
                // The currency key comes from monedaVenta, the page's selected currency, not from
                // the document's CIDMONEDA. tipoCambio defaults to 1 and is looked up only for a
                // document whose currency id is not 1.
                claveMoneda = monedaVenta.CCLAVESAT;
                tipoCambio = "1";
                if (documento.CIDMONEDA != 1)
                {
                    //BUSCAMOS EL TC
                    admTiposCambio tc = tiposCambioDTO.obtenerTipoCambioVenta(documento.CIDMONEDA, documento.CFECHA);
                    // The rate string is taken only when a rate record exists for the document's
                    // currency and date and its currency id is not negative. idTipoCambio is set
                    // whenever a record was found. With no record, tipoCambio stays 1.
                    if (tc != null)
                        if (tc.CIDMONEDA >= 0)
                            tipoCambio = tc.CIMPORTE.ToString();

                    if (tc != null)
                        idTipoCambio = tc.CIDTIPOCAMBIO;
                }


                // Declared outside the loop and assigned only when unidades has entries, so with
                // an empty unit list every product gets an empty unit key.
                string abreviaturaUnidadSAT = "";

                // Each movement becomes a Movimiento for the grid and feeds four running totals:
                // the five discount amounts into desc, three tax amounts into tImpuesto, two
                // retentions into tRetencion, and price times units into sub. Example: 3 units at
                // 10 plus 2 units at 5 gives sub = 40. The grid row shows CNETO as its price,
                // while the subtotal uses CPRECIO.
                foreach (MovimientoDto mov in Movimientos)
                {
                    //obtenemos el producto de la partida que esta actualmente
                    admProductos prod = productosVenta.BuscarPorId(mov.CIDPRODUCTO);

                    // The unit is matched on the product's base unit. An abbreviation of (N) is
                    // stored as an empty ClaveUnidad.
                    if (unidades.Any()) abreviaturaUnidadSAT = unidades.Where(u => u.CIDUNIDAD == prod.CIDUNIDADBASE).FirstOrDefault().CABREVIATURA;

                    //ESTABLECEMOS ELE PRODUCTO
                    Producto prod1 = new Producto()
                    {
                        Nombre = prod.CNOMBREPRODUCTO,
                        Codigo = prod.CCODIGOPRODUCTO,
                        Tipo = (TipoProducto)prod.CTIPOPRODUCTO,
                        IdClasificacionProducto = prod.CIDVALORCLASIFICACION1,
                        ClaveUnidad = abreviaturaUnidadSAT == "(N)" ? "" : abreviaturaUnidadSAT
                    };

                    //ESTABLECEMOS LOS DESCUENTOS
                    DescuentosMovimiento descuentosNet = new DescuentosMovimiento()
                    {
                        Descuento1 = new Descuento() { Tasa = (decimal)mov.CPORCENTAJEDESCUENTO1, Importe = (decimal)mov.CDESCUENTO1 },
                        Descuento2 = new Descuento() { Tasa = (decimal)mov.CPORCENTAJEDESCUENTO2, Importe = (decimal)mov.CDESCUENTO2 },
                        Descuento3 = new Descuento() { Tasa = (decimal)mov.CPORCENTAJEDESCUENTO3, Importe = (decimal)mov.CDESCUENTO3 },
                        Descuento4 = new Descuento() { Tasa = (decimal)mov.CPORCENTAJEDESCUENTO4, Importe = (decimal)mov.CDESCUENTO4 },
                        Descuento5 = new Descuento() { Tasa = (decimal)mov.CPORCENTAJEDESCUENTO5, Importe = (decimal)mov.CDESCUENTO5 }
                    };
                     
                    //ESTABLECEMOS LOS IMPUESTOS
                    ImpuestosMovimiento impuestos = new ImpuestosMovimiento()
                    {
                        Impuesto1 = new Impuesto() { Importe = (decimal)mov.CIMPUESTO1, Tasa = (decimal)mov.CPORCENTAJEIMPUESTO1 },
                        Impuesto2 = new Impuesto() { Importe = (decimal)mov.CIMPUESTO2, Tasa = (decimal)mov.CPORCENTAJEIMPUESTO2 },
                        Impuesto3 = new Impuesto() { Importe = (decimal)mov.CIMPUESTO3, Tasa = (decimal)mov.CPORCENTAJEIMPUESTO3 },
                    };

                    // ESTABLECEMOS LAS RETENCIONES
                     RetencionesMovimiento retenciones = new RetencionesMovimiento()
                     {
                         Retencion1 = new Retencion() { Tasa = (decimal)mov.CPORCENTAJERETENCION1, Importe = (decimal)mov.CRETENCION1 },
                         Retencion2 = new Retencion() { Tasa = (decimal)mov.CPORCENTAJERETENCION2, Importe = (decimal)mov.CRETENCION2 },
                     };

                    //GUARDAMOS LOS IMPORTES DE DESCUENTOS
                    desc += mov.CDESCUENTO1 + mov.CDESCUENTO2 + mov.CDESCUENTO3 + mov.CDESCUENTO4 + mov.CDESCUENTO5;

                    //GUARDAMOS LOS IMPORTES DE IMPUESTOS
                    tImpuesto = tImpuesto + Convert.ToDecimal(mov.CIMPUESTO1 + mov.CIMPUESTO2 + mov.CIMPUESTO3);

                    //GUARDAMOS LOS IMPORTES DE RETENCIONES
                    tRetencion = tRetencion + Convert.ToDecimal(mov.CRETENCION1 + mov.CRETENCION2);

                    //ESTABLECEMOS EL SUBTOTAL
                    sub += (mov.CPRECIO * mov.CUNIDADES);

                    //PARTIDAS
                    MovimientosVenta.Add(new Movimiento()
                    {
                        Id = mov.CIDMOVIMIENTO,
                        Producto = prod1,
                        Observaciones = mov.COBSERVAMOV,
                        Precio = (decimal)mov.CNETO,
                        Descuentos = descuentosNet,
                        Total = (decimal)mov.CTOTAL,
                        Impuestos = impuestos,
                        Retenciones = retenciones,
                        //CANTIDAD
                        Unidades = mov.CUNIDADES

                    });
                }


                // The line count and unit sum are kept as strings for display and are parsed back
                // as decimals when the sales record is updated below.
                ventaAbierta = false;
                cantidadMovimientos = MovimientosVenta.Count.ToString();
                // Units are summed across all lines; for example, 1.5 and 2 give 3.50 with N2
                // formatting, which uses the current culture's separators.
                cantidadVenta = MovimientosVenta.Sum(e => e.Unidades).ToString("N2");

                // The discount section is revealed only when some line carries a discount amount;
                // otherwise it keeps d-none from the reset.
                if (desc > 0)
                {
                    totalDescuento = desc.ToString("N2");
                    visibleDescuento = "";
                }

                if (tImpuesto > 0)
                {
                    totalImpuestos = tImpuesto.ToString("N2");
                    visibleImpuestos = "";
                }

                // Because sub is price times units, this subtotal comes before discounts, taxes
                // and retentions.
                subTotal = sub.ToString("N2");
                if (string.IsNullOrEmpty(subTotal)) subTotal = "0";


                // Stores the id in the page field so later edits, such as
                // aceptarDescuentoProducto, reload the same document.
                this.idDocumento = idDocumento;

                // Opens a sales record with status ABIERTO, modality C and payment form 01, tied
                // to the current till, client, user, warehouse and concept; its returned id
                // replaces ventaActual. Usuario.Id must hold an integer, and totalVenta, set from
                // the document total above, must parse as a decimal.
                if (documentoGenerado)
                {
                    //primero generamos la venta actual y al ultimo guardamos la venta
                    ventaActual = ventasService.AgregarVenta(new idsVentas()
                    {
                        CIDDOCUMENTO = idDocumento,
                        Estatus = "ABIERTO",
                        IdAlmacen = almacenVenta.CIDALMACEN,
                        IdCaja = cajaActual.IdCaja,
                        IdCliente = clienteVenta.CIDCLIENTEPROVEEDOR,
                        IdVendedor = int.Parse(Usuario.Id),
                        FechaHoraImpresion = DateTime.Now,
                        ImporteTotal = decimal.Parse(totalVenta),
                        ModalidadPago = "C",
                        ClaveMoneda = monedaVenta.CCLAVESAT,
                        Concepto = conceptoVenta.CIDDOCUMENTODE,
                        FormaPago = "01"
                        
                    });
                    concepto = conceptoVenta.CIDDOCUMENTODE;
                }

                // venta was looked up before any new record was created, so this update runs only
                // when ventaActual pointed to an existing sales record at the start of the call.
                // It then writes subtotal, units, line count, total, taxes and retentions to the
                // record now held in ventaActual.
                if (venta != null)
                {
                    ventasService.ActualizarVenta(ventaActual, decimal.Parse(subTotal), decimal.Parse(cantidadVenta), decimal.Parse(cantidadMovimientos), decimal.Parse(totalVenta), tImpuesto, tRetencion, "C", "ABIERTO", "01");
                }
            }
            catch (Exception ex)
            {
                // Errors become a danger toast shown for 3000 ms and are not rethrown, so callers
                // carry on after a failed load.
                Toast.ShowToast("Mensaje", $"{ex.Message}", EToastType.danger, true, 3000);
            }
        }



        /// <summary>
        /// Adds the scanned product to the sale, creating the document first when none exists, then
        /// reloads through CargarVenta. codigoProducto may take the form CODE*QTY: ABC*3 looks for
        /// code ABC in the grid and adds 3 units, and a code without a star adds 1 unit.
        /// </summary>
        private void agregarMovimiento(admProductos prod, Producto p)
        {
            try
            {
                double cantidad = 1;
                bool documentoGenerado = false;
                // A quantity part that is not a number makes double.Parse throw, which ends in the
                // toast below.
                if (codigoProducto.Split('*').Count() > 1)
                    cantidad = double.Parse(codigoProducto.Split('*')[1]);

                decimal descu = (decimal)clienteVenta.CDESCUENTOMOVTO;


                //OBTENEMOS EL PRECIO DEL PRODUCTO, DEPENDE DE LA LISTA ACTUAL
                decimal precioProducto = 0;
                // listaSeleccionada picks one of the product's ten price lists; any value outside
                // 1 to 10 leaves the price at 0.
                switch (listaSeleccionada)
                {
                    case 1:
                        precioProducto = (decimal)prod.CPRECIO1; break;
                    case 2:
                        precioProducto = (decimal)prod.CPRECIO2; break;
                    case 3:
                        precioProducto = (decimal)prod.CPRECIO3; break;
                    case 4:
                        precioProducto = (decimal)prod.CPRECIO4; break;
                    case 5:
                        precioProducto = (decimal)prod.CPRECIO5; break;
                    case 6:
                        precioProducto = (decimal)prod.CPRECIO6; break;
                    case 7:
                        precioProducto = (decimal)prod.CPRECIO7; break;
                    case 8:
                        precioProducto = (decimal)prod.CPRECIO8; break;
                    case 9:
                        precioProducto = (decimal)prod.CPRECIO9; break;
                    case 10:
                        precioProducto = (decimal)prod.CPRECIO10; break;
                }

                // One combined rate goes into Descuento1: DescuentoGlobal plus the client's
                // per-movement discount, so 5 plus 10 gives 15.
                DescuentosMovimiento descu2 = new DescuentosMovimiento()
                {
                    Descuento1 = new Descuento() { Tasa = decimal.Parse(DescuentoGlobal) + descu },

                };
                // The warehouse comes from almacenVenta, which the last CargarVenta set.
                Almacen alm = new Almacen()
                {
                    Codigo = almacenVenta.CCODIGOALMACEN,
                    Id = almacenVenta.CIDALMACEN
                };

                visibleVenta = "";

                //si el documento es igual a 0 generamos uno nuevo
                int idMov = 0;
                // generaDocumento(null) creates the sale document and sets idDocumento, and
                // documentoGenerado then tells CargarVenta to open a local sales record. If
                // creation fails, generaDocumento shows its own toast and idDocumento stays 0.
                if (idDocumento == 0)
                {
                    generaDocumento(null);
                    documentoGenerado = true;
                }
                //buscamos que no exista en la lista
                Movimiento mov = MovimientosVenta.Where(m => m.Producto.Codigo == codigoProducto.Split('*')[0]).FirstOrDefault();

                //SI EXISTE SE AGREGA A LA CANTIDAD
                if (mov != null)
                {
                    // When the code is already in the grid, the existing line only has its units
                    // raised, so 2 existing units plus 3 scanned gives CUNIDADES 5. Price,
                    // discount and currency conversion are not reapplied in this branch.
                    Dictionary<string, string> parametrosUpdateMov = new Dictionary<string, string>();
                    parametrosUpdateMov.Add("CUNIDADES", (cantidad + mov.Unidades).ToString());
                    movimientosSDKService.Actualizar(mov.Id, parametrosUpdateMov);
                }
                else
                {

                    //si la moneda actual es diferente a la empresa, tendremos que convertir el precio
                    if (monedaVenta.CIDMONEDA != 1)
                        precioProducto = Math.Round(precioProducto / decimal.Parse(tipoCambio), decimalesEmpresa, MidpointRounding.AwayFromZero);

                    // For a sale whose currency id is not 1, the list price was divided by
                    // tipoCambio and rounded to decimalesEmpresa places with midpoints away from
                    // zero, so 200 at a rate of 20 gives 10. The new movement carries that price,
                    // the quantity, the combined discount and the warehouse.
                    Movimiento movimiento = new Movimiento()
                    {
                        Producto = p,
                        Precio = precioProducto,
                        Unidades = cantidad,
                        Descuentos = descu2,
                        Almacen = alm
                    };

                    idMov = movimientosSDKService.CrearMovimiento(idDocumento, movimiento);
                }



                if (descu2.Descuento1.Tasa > 0) visibleDescuento = "";

                // Reloads so the grid and totals reflect the stored document. documentoGenerado is
                // passed so that a sales record is opened only for a document created in this
                // call.
                CargarVenta(idDocumento, documentoGenerado);

            }
            catch (Exception ex)
            {
                Toast.ShowToast("Mensaje", $"{ex.Message}", EToastType.danger, true, 3000);
            }
        }

        /// <summary>
        /// Divides one movement's stored net price and price by tipoCambio, rounds both to
        /// decimalesEmpresa places with midpoints away from zero, and writes them back; 150 at a
        /// rate of 20 gives 7.5. There is no catch here, so parse or SDK errors reach the caller,
        /// and the page is not reloaded.
        /// </summary>
        private void convertirPrecioAMonedaCliente(int idMovimiento)
        {
            MovimientoDto msdk = movimientosDTO.BuscarPorId(idMovimiento);

            Dictionary<string, string> parametrosUpdateMov = new Dictionary<string, string>();
            parametrosUpdateMov.Add("CNETO",  (Math.Round(msdk.CNETO / double.Parse(tipoCambio), decimalesEmpresa, MidpointRounding.AwayFromZero)).ToString());
            parametrosUpdateMov.Add("CPRECIO", (Math.Round(msdk.CPRECIO / double.Parse(tipoCambio), decimalesEmpresa, MidpointRounding.AwayFromZero)).ToString());
            movimientosSDKService.Actualizar(idMovimiento, parametrosUpdateMov);
        }

        /// <summary>
        /// Adds a product that carries layer data. It uses the same price-list, discount and
        /// currency rules as agregarMovimiento, creates the document if needed, creates the
        /// movement, then attaches capasProductos for the given quantity. Unlike agregarMovimiento,
        /// it never merges into an existing line and never calls CargarVenta. The capasProductos
        /// parameter hides the page field of the same name inside this method.
        /// </summary>
        private void agregarMovimientoCapas(admProductos prod, Producto p, string observacion, CapasProductos capasProductos, double cantidad = 1)
        {
            try
            {
               
                decimal descu = (decimal)clienteVenta.CDESCUENTOMOVTO;

                //OBTENEMOS EL PRECIO DEL PRODUCTO, DEPENDE DE LA LISTA ACTUAL
                decimal precioProducto = 0;
                // Same price-list choice as agregarMovimiento: a value outside 1 to 10 gives a
                // price of 0.
                switch (listaSeleccionada)
                {
                    case 1:
                        precioProducto = (decimal)prod.CPRECIO1; break;
                    case 2:
                        precioProducto = (decimal)prod.CPRECIO2; break;
                    case 3:
                        precioProducto = (decimal)prod.CPRECIO3; break;
                    case 4:
                        precioProducto = (decimal)prod.CPRECIO4; break;
                    case 5:
                        precioProducto = (decimal)prod.CPRECIO5; break;
                    case 6:
                        precioProducto = (decimal)prod.CPRECIO6; break;
                    case 7:
                        precioProducto = (decimal)prod.CPRECIO7; break;
                    case 8:
                        precioProducto = (decimal)prod.CPRECIO8; break;
                    case 9:
                        precioProducto = (decimal)prod.CPRECIO9; break;
                    case 10:
                        precioProducto = (decimal)prod.CPRECIO10; break;
                }

                // The combined rate is again DescuentoGlobal plus the client's per-movement
                // discount, placed in the first discount slot.
                DescuentosMovimiento descu2 = new DescuentosMovimiento()
                {
                    Descuento1 = new Descuento() { Tasa = decimal.Parse(DescuentoGlobal) + descu },

                };
                Almacen alm = new Almacen()
                {
                    Codigo = almacenVenta.CCODIGOALMACEN,
                    Id = almacenVenta.CIDALMACEN
                };

                
                //si la moneda actual es diferente a la empresa, tendremos que convertir el precio
                if (monedaVenta.CIDMONEDA != 1)
                    precioProducto = Math.Round(precioProducto / decimal.Parse(tipoCambio), decimalesEmpresa, MidpointRounding.AwayFromZero);

                // The price has already been converted with the tipoCambio held on the page,
                // before any document is created in this call.
                Movimiento movimiento = new Movimiento()
                                        {
                                            Producto = p,
                                            Precio = precioProducto,
                                            Unidades = cantidad,
                                            Descuentos = descu2,
                                            Almacen = alm,
                                            Observaciones = observacion
                                        };

                    
                    // Clears the scanned code before the SDK calls, so the field is empty even if
                    // they fail.
                    codigoProducto = "";
                visibleVenta = "";
                    

                    //si el documento es igual a 0 generamos uno nuevo
                    if (idDocumento == 0)
                    {
                        // On success this sets idDocumento. No local sales record is opened on
                        // this path, because CargarVenta is not called with documentoGenerado.
                        generaDocumento(null);
                    }

                    //CREAMOS EL MOVIMIENTO
                    int idMov = movimientosSDKService.CrearMovimiento(idDocumento, movimiento);

                    //CREAMOS LAS CAPAS DEL MOVIMIENTO
                    if (idMov > 0)
                        movimientosSDKService.CrearMovimientoCapas(idMov, capasProductos, cantidad);


                    // Layers are attached only for a positive movement id. ultimoProducto records
                    // the code just added and is set only if no exception occurred earlier.
                    ultimoProducto = p.Codigo;

            }
            catch (Exception ex)
            {
                Toast.ShowToast("Mensaje", $"{ex.Message}", EToastType.danger, true, 3000);
            }
        }
        /// <summary>
        /// Follows the same flow as agregarMovimientoCapas but attaches characteristic values
        /// through CrearMovimientoCaracteristicas, which receives the new movement id as both of
        /// its first two arguments. Like the layer variant, it always creates a new line and leaves
        /// refreshing the page to the caller.
        /// </summary>
        private void agregarMovimientoCaracteristicas(admProductos prod, Producto p, string observacion, CaracteristicasProductos caracteristicasProductos, double cantidad = 1)
        {
            try
            {
                decimal descu = (decimal)clienteVenta.CDESCUENTOMOVTO;

                //OBTENEMOS EL PRECIO DEL PRODUCTO, DEPENDE DE LA LISTA ACTUAL
                decimal precioProducto = 0;
                // Price-list selection identical to the other add methods.
                switch (listaSeleccionada)
                {
                    case 1:
                        precioProducto = (decimal)prod.CPRECIO1; break;
                    case 2:
                        precioProducto = (decimal)prod.CPRECIO2; break;
                    case 3:
                        precioProducto = (decimal)prod.CPRECIO3; break;
                    case 4:
                        precioProducto = (decimal)prod.CPRECIO4; break;
                    case 5:
                        precioProducto = (decimal)prod.CPRECIO5; break;
                    case 6:
                        precioProducto = (decimal)prod.CPRECIO6; break;
                    case 7:
                        precioProducto = (decimal)prod.CPRECIO7; break;
                    case 8:
                        precioProducto = (decimal)prod.CPRECIO8; break;
                    case 9:
                        precioProducto = (decimal)prod.CPRECIO9; break;
                    case 10:
                        precioProducto = (decimal)prod.CPRECIO10; break;
                }

                DescuentosMovimiento descu2 = new DescuentosMovimiento()
                {
                    Descuento1 = new Descuento() { Tasa = decimal.Parse(DescuentoGlobal) + descu },

                };
                Almacen alm = new Almacen()
                {
                    Codigo = almacenVenta.CCODIGOALMACEN,
                    Id = almacenVenta.CIDALMACEN
                };


                //si la moneda actual es diferente a la empresa, tendremos que convertir el precio
                if (monedaVenta.CIDMONEDA != 1)
                    precioProducto = Math.Round(precioProducto / decimal.Parse(tipoCambio), decimalesEmpresa, MidpointRounding.AwayFromZero);

                Movimiento movimiento = new Movimiento()
                {
                    Producto = p,
                    Precio = precioProducto,
                    Unidades = cantidad,
                    Descuentos = descu2,
                    Almacen = alm,
                    Observaciones = observacion
                };


                // Code and visibility are reset before the document and movement are created.
                codigoProducto = "";
                visibleVenta = "";


                //si el documento es igual a 0 generamos uno nuevo
                if (idDocumento == 0)
                {
                    generaDocumento(null);
                }

                //CREAMOS EL MOVIMIENTO
                int idMov = movimientosSDKService.CrearMovimiento(idDocumento, movimiento);

                //CREAMOS LAS CARACTERISTICAS DEL MOVIMIENTO
                if (idMov > 0)
                    movimientosSDKService.CrearMovimientoCaracteristicas(idMov, idMov, caracteristicasProductos, cantidad);


                // Records the product code only after both SDK calls returned without throwing.
                ultimoProducto = p.Codigo;

            }
            catch (Exception ex)
            {
                Toast.ShowToast("Mensaje", $"{ex.Message}", EToastType.danger, true, 3000);
            }
        }


        /// <summary>
        /// Either creates the sale document or, given a payment concept, creates a payment and
        /// settles the sale against it. Both paths build the client from clienteVenta and the
        /// currency from monedaVenta, and use the till's series from cajaActual.
        /// </summary>
        private void generaDocumento(ConceptoDocumento documento)
        {
            try
            {
                ClienteProveedor clie = new ClienteProveedor()
                {
                    Codigo = clienteVenta.CCODIGOCLIENTE,
                    Id = clienteVenta.CIDCLIENTEPROVEEDOR,
                    RazonSocial = clienteVenta.CRAZONSOCIAL,
                    Tipo = (TipoCliente)clienteVenta.CTIPOCLIENTE,
                    Rfc = clienteVenta.CRFC
                };

                Moneda mon = new Moneda()
                {
                    Id = monedaVenta.CIDMONEDA,
                    Nombre = monedaVenta.CNOMBREMONEDA
                };

                Documento docu = null;
                // Both payment strings are parsed before the path is chosen, so non-numeric text
                // in either one stops even the sale path with a toast.
                decimal cantidadPagoEfectivo = decimal.Parse(cantidadPago);
                decimal cantidadPagoTar = decimal.Parse(cantidadPagoTarjeta);


                //SI EL DOCUMENTO ES NULO ES QUE ESTAMOS TERMINANDO LA VENTA
                if (documento == null)
                {

                    //TRAEMOS EL CONCEPTO ESTABLECIDO
                    documento = new ConceptoDocumento() { Codigo = conceptoVenta.CCODIGOCONCEPTO };

                    // Sale path: the concept comes from conceptoVenta, with cash payment form 01,
                    // the PUE method, the current date, the page observation and reference, and
                    // the current MovimientosVenta.
                    docu = new Documento()
                    {
                        Cliente = clie,
                        Concepto = documento,
                        Fecha = DateTime.Now,
                        FormaPago = CatalogosCfdi.FormaPagoEnum._01,
                        Observaciones = ObservacionVenta,
                        Referencia = ReferenciaVenta,
                        MetodoPago = CatalogosCfdi.MetodoPagoEnum.PUE,
                        Moneda = mon,
                        TipoCambio = decimal.Parse(tipoCambio),
                        Movimientos = MovimientosVenta
                    };

                    // Overwrites idDocumento, which CargarVenta and every later edit use to
                    // address the document.
                    idDocumento = documentosSDKService.CrearDocumento(docu, cajaActual.Serie);
                }
                else
                {
                    // Payment path: cash wins when it is above zero, giving form 01 and the cash
                    // amount; otherwise form 04 and the card amount apply. Cash 0 with card 350
                    // gives form 04 and a total of 350. When the payment id is positive, both
                    // documents are read back and the payment is applied to the sale for
                    // docu.Total on today's date, in the sale currency.
                    docu = new Documento()
                    {
                        Cliente = clie,
                        Concepto = documento,
                        Fecha = DateTime.Now,
                        FormaPago = cantidadPagoEfectivo > 0 ? CatalogosCfdi.FormaPagoEnum._01 : CatalogosCfdi.FormaPagoEnum._04,
                        MetodoPago = CatalogosCfdi.MetodoPagoEnum.PUE,
                        Moneda = mon,
                        TipoCambio = decimal.Parse(tipoCambio),
                        Total = cantidadPagoEfectivo > 0 ? cantidadPagoEfectivo : cantidadPagoTar
                    };

                    //GENERAMOS EL DOCUMENTO DE PAGO
                    int idnuevoPago = documentosSDKService.CrearDocumento(docu, cajaActual.Serie);

                    //si se crea exitosamente el pago, saldamos el documento actual
                    if (idnuevoPago > 0)
                    {

                        //Buscamos el pago que acabamos de generar
                        DocumentoDto pago = documentosDTO.BuscarPorId(idnuevoPago);

                        //BUSCAMOS EL DOCUMENTO ACTUAL
                        DocumentoDto doc = documentosDTO.BuscarPorId(idDocumento);

                        //GENERAMOS EL SALDO DEL DOCUMENTO ACTUAL
                        documentosSDKService.SaldarDocumento(doc, pago, conceptoVenta.CCODIGOCONCEPTO, documento.Codigo, DateTime.Now.Date, (double)docu.Total, monedaVenta.CIDMONEDA);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors end here as a toast; on the sale path idDocumento then keeps its previous
                // value.
                Toast.ShowToast("Mensaje", $"{ex.Message}", EToastType.danger, true, 3000);
            }
        }

        /// <summary>
        /// Writes DescuentoProducto, capped at 100, as the first percentage discount of the
        /// selected grid row, then reloads. It acts only when the grid reports a focused row, and
        /// non-numeric input throws in decimal.Parse and ends in the toast.
        /// </summary>
        private void aceptarDescuentoProducto()
        {
            try
            {
                if (gridVentas.GetFocusedRowIndex() > -1)
                {
                    visibleLoadingPanel = true;

                    if (decimal.Parse(DescuentoProducto) > 100)
                        DescuentoProducto = "100";

                    Movimiento movi = (Movimiento)gridVentas.SelectedDataItem;

                    Dictionary<string, string> parametrosUpdateMov = new Dictionary<string, string>();
                    // Fields are updated by name with string values; an entry of 150 is stored as
                    // 100 after the cap above.
                    parametrosUpdateMov.Add("CPORCENTAJEDESCUENTO1", DescuentoProducto);
                    movimientosSDKService.Actualizar(movi.Id, parametrosUpdateMov);

                    CargarVenta(idDocumento);
                }
            }
            catch (Exception ex)
            {
                Toast.ShowToast("Mensaje", $"{ex.Message}", EToastType.danger, true, 3000);
            }
        }
        /// <summary>
        /// Writes DescuentoGlobal, capped at 100, as the second percentage discount of every line,
        /// then reloads. A focused row must exist even though all lines change. Lines added by the
        /// add methods carry the global rate in their first discount slot instead.
        /// </summary>
        private void aceptarDescuentoGlobal()
        {
            try
            {
                if (gridVentas.GetFocusedRowIndex() > -1)
                {
                    visibleLoadingPanel = true;

                    if (decimal.Parse(DescuentoGlobal) > 100)
                        DescuentoGlobal = "100";

                    // One SDK update runs per line; if one fails, the loop stops, earlier lines
                    // keep the new rate and no reload happens.
                    foreach (Movimiento mov in MovimientosVenta)
                    {
                        movimientosSDKService.Actualizar(mov.Id, new Dictionary<string, string> { { "CPORCENTAJEDESCUENTO2", DescuentoGlobal } });
                    }
                    CargarVenta(idDocumento);
                }
            }
            catch (Exception ex)
            {
                Toast.ShowToast("Mensaje", $"{ex.Message}", EToastType.danger, true, 3000);
            }
        }

        /// <summary>
        /// Stores ObservacionDetalleMovto as the note of the selected row's movement and reloads,
        /// so the grid shows the stored note.
        /// </summary>
        private void actualizaObservacionesMovto()
        {
            try
            {
                if (gridVentas.GetFocusedRowIndex() > -1)
                {
                    Movimiento movi = (Movimiento)gridVentas.SelectedDataItem;

                    Dictionary<string, string> parametrosUpdateMov = new Dictionary<string, string>();
                    parametrosUpdateMov.Add("COBSERVAMOV", ObservacionDetalleMovto);
                    movimientosSDKService.Actualizar(movi.Id, parametrosUpdateMov);

                    CargarVenta(idDocumento);
                }
            }
            catch (Exception ex)
            {
                Toast.ShowToast("Mensaje", $"{ex.Message}", EToastType.danger, true, 3000);
            }
        }

        /// <summary>
        /// Runs the payment path of generaDocumento only when the concept selector is visible and a
        /// payment concept with a positive id is chosen; otherwise it does nothing. generaDocumento
        /// handles its own errors.
        /// </summary>
        private void actualizaDocumento()
        {
            if (visibleConcepto)
            {
                if (conceptoPago.CIDCONCEPTODOCUMENTO > 0)
                {
                    ConceptoDocumento cargo = new ConceptoDocumento() { Codigo = conceptoPago.CCODIGOCONCEPTO };
                    generaDocumento(cargo);
                }
            }
        }

        /// <summary>
        /// Cash and card are exclusive, so entering cash zeroes the card amount. Change is cash
        /// minus total, rounded to the company's sale-price decimals and clamped at 0: 500 paid on
        /// 432.50 gives 67.5, while 400 gives 0. An empty cash field leaves totalCapturado and the
        /// change unchanged.
        /// </summary>
        private void CapturarPagoEfectivo(KeyboardEventArgs e)
        {
            cantidadPagoTarjeta = "0";

            if (!string.IsNullOrEmpty(cantidadPago))
            {
                totalCapturado = cantidadPago;
                cambioVenta = Math.Round(double.Parse(cantidadPago) - double.Parse(totalVenta), (int)ParametrosEmpresa.CDECIMALESPRECIOVENTA, MidpointRounding.AwayFromZero).ToString();

                if (decimal.Parse(cambioVenta) < 0) cambioVenta = "0";
            }
        }
        /// <summary>
        /// Entering a card amount zeroes cash and change. An amount above the sale total is cut to
        /// the total, so 500 on a total of 432.5 sets both totalCapturado and cantidadPagoTarjeta
        /// to 432.5, and card payment never yields change here.
        /// </summary>
        private void CapturarPagoTarjeta(KeyboardEventArgs e)
        {
            cantidadPago = "0";
            cambioVenta = "0";

            if (!string.IsNullOrEmpty(cantidadPagoTarjeta))
            {
                totalCapturado = cantidadPagoTarjeta;

                if (decimal.Parse(totalCapturado) > decimal.Parse(totalVenta))
                {
                    totalCapturado = totalVenta;
                    cantidadPagoTarjeta = totalVenta;
                }
            }
        }

    }
}
