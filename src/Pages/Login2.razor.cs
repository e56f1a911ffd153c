#pragma warning disable 1591

namespace iVenta.Pages
{
    #line default
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    #nullable restore
    #line 1 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using System.Net.Http;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 2 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using Microsoft.AspNetCore.Authorization;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 3 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using Microsoft.AspNetCore.Components.Authorization;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 4 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using Microsoft.AspNetCore.Components.Forms;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 5 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using Microsoft.AspNetCore.Components.Routing;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 6 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using Microsoft.AspNetCore.Components.Web;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 7 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using Microsoft.AspNetCore.Components.Web.Virtualization;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 8 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using Microsoft.JSInterop;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 9 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 10 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 11 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using DevExpress.Blazor;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 12 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using System.Data;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 13 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using IdeaSys.Contpaqi.Comercial.Sdk.Enumeradores;

#line default
#line hidden
    #nullable disable
    #nullable restore
    #line 14 "C:\Prilaria\EFactura2\iVentaBlazor2\_Imports.razor"
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos;

#line default
#line hidden
    #nullable disable
    using iVenta.Models;
    using IdeaSys.Contpaqi.Comercial.Sql.Contexts;
    using IdeaSys.Contpaqi.Comercial.Sdk.Excepciones;
    using iVenta.Services;
    using Microsoft.AspNetCore.Components.Authorization;
    using System.Linq;
    using Microsoft.Extensions.Configuration;
    using BootstrapBlazor.Components;
    using System.Reflection.Metadata.Ecma335;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.Extensions.Logging;
    #nullable restore
    #line 2 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
using System.Text.Json;

#line default
#line hidden
    #nullable disable
    [Microsoft.AspNetCore.Components.RouteAttribute("/login")]
    public partial class Login2 : Microsoft.AspNetCore.Components.ComponentBase
    {
        #pragma warning disable 1998
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<iVenta.Shared.TituloPagina>(0);
            __builder.AddComponentParameter(1, "Subtitle", "Login");
            __builder.CloseComponent();
            __builder.AddMarkupContent(2, "\r\n\r\n");
            __builder.OpenComponent<iVenta.Shared.TopMenu>(3);
            __builder.AddComponentParameter(4, "Login", 
#nullable restore
#line 7 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                true

#line default
#line hidden
#nullable disable
            );
            __builder.CloseComponent();
            __builder.AddMarkupContent(5, "\r\n");
            __builder.OpenComponent<DevExpress.Blazor.DxLoadingPanel>(6);
            __builder.AddComponentParameter(7, "IsContentBlocked", 
#nullable restore
#line 11 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                         true

#line default
#line hidden
#nullable disable
            );
            __builder.AddComponentParameter(8, "Text", 
#nullable restore
#line 11 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                             textoPanelLogin

#line default
#line hidden
#nullable disable
            );
            __builder.AddComponentParameter(9, "CssClass", "w-100");
            __builder.AddComponentParameter(10, "PositionTarget", "#app");
            __builder.AddComponentParameter(11, "ApplyBackgroundShading", 
#nullable restore
#line 11 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                     true

#line default
#line hidden
#nullable disable
            );
            __builder.AddComponentParameter(12, "Visible", 
#nullable restore
#line 11 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                        panelVisibleLogin

#line default
#line hidden
#nullable disable
            );
            __builder.AddComponentParameter(13, "VisibleChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => panelVisibleLogin = __value, panelVisibleLogin)));
            __builder.CloseComponent();
            __builder.AddMarkupContent(14, "\r\n");
            __builder.OpenElement(15, "div");
            __builder.AddAttribute(16, "style", "height: 100%;display: flex;flex-direction: column;");
            __builder.AddAttribute(17, "b-yvk8o8r8km");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "row justify-content-center p-3 m-0");
            __builder.AddAttribute(20, "style", "overflow: auto;min-height: 0;max-height:400px;row-gap: 1rem;");
            __builder.AddAttribute(21, "b-yvk8o8r8km");
#nullable restore
#line 14 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
         foreach (var u in users)
        {

#line default
#line hidden
#nullable disable
                __builder.OpenElement(22, "div");
                __builder.AddAttribute(23, "class", "col-auto align-items-center");
                __builder.AddAttribute(24, "b-yvk8o8r8km");
                __builder.OpenElement(25, "button");
                __builder.AddAttribute(26, "type", "button");
                __builder.AddAttribute(27, "class", "btn btn-sm btn-info py-3 fs-3 rounded-4");
                __builder.AddAttribute(28, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 18 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                (e) => autoFocus(u.CLAVE, u.NIVEL.ToString(), u.IDUSUARIO)

#line default
#line hidden
#nullable disable
                ));
                __builder.AddAttribute(29, "b-yvk8o8r8km");
                __builder.AddContent(30, 
#nullable restore
#line 18 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                            u.CLAVE

#line default
#line hidden
#nullable disable
                );
                __builder.CloseElement();
                __builder.CloseElement();
#nullable restore
#line 20 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
        }

#line default
#line hidden
#nullable disable
            __builder.CloseElement();
            __builder.AddMarkupContent(31, "\r\n    ");
            __builder.OpenElement(32, "div");
            __builder.AddAttribute(33, "class", "align-items-center justify-content-center p-3 mx-auto col-5");
            __builder.AddAttribute(34, "b-yvk8o8r8km");
            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "form-floating");
            __builder.AddAttribute(37, "b-yvk8o8r8km");
            __builder.OpenElement(38, "input");
            __builder.AddAttribute(39, "id", "txtTecladoVirtual");
            __builder.AddAttribute(40, "onkeypress", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.KeyboardEventArgs>(this, 
#nullable restore
#line 25 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                     Enter

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(41, "onfocus", "obtenerTemaTeclado()");
            __builder.AddAttribute(42, "type", "password");
            __builder.AddAttribute(43, "class", 
#nullable restore
#line 25 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                              clasesTeclado

#line default
#line hidden
#nullable disable
            );
            __builder.AddAttribute(44, "data-kioskboard-type", 
#nullable restore
#line 25 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                                      KeyboardType.All.ToString()

#line default
#line hidden
#nullable disable
            );
            __builder.AddAttribute(45, "data-kioskboard-placement", 
#nullable restore
#line 26 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                               KeyboardPlacement.Bottom.ToString()

#line default
#line hidden
#nullable disable
            );
            __builder.AddAttribute(46, "data-kioskboard-specialcharacters", "true");
            __builder.AddAttribute(47, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 25 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                                                      Password

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(48, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Password = __value, 
#nullable restore
#line 25 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                                                                                Password

#line default
#line hidden
#nullable disable
            ));
            __builder.SetUpdatesAttributeName("value");
            __builder.AddAttribute(49, "b-yvk8o8r8km");
            __builder.AddElementReferenceCapture(50, (__value) => {
#nullable restore
#line 25 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                               tecladoVirt = __value;

#line default
#line hidden
#nullable disable
            }
            );
            __builder.CloseElement();
            __builder.AddMarkupContent(51, "\r\n            ");
            __builder.OpenElement(52, "label");
            __builder.AddAttribute(53, "for", "txtTecladoVirtual");
            __builder.AddAttribute(54, "class", 
#nullable restore
#line 34 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                              clasesLabel

#line default
#line hidden
#nullable disable
            );
            __builder.AddAttribute(55, "b-yvk8o8r8km");
            __builder.AddMarkupContent(56, "Introduzca contraseña para: ");
            __builder.AddContent(57, 
#nullable restore
#line 34 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                               Usuario.UserName

#line default
#line hidden
#nullable disable
            );
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(58, "\r\n    ");
            __builder.AddMarkupContent(59, "<div class=\"align-items-end flex-grow-1 pb-5 row justify-content-center\" style=\"height:100px;\" b-yvk8o8r8km><div class=\"logo-principal\" b-yvk8o8r8km></div></div>");
            __builder.CloseElement();
            __builder.AddMarkupContent(60, "\r\n");
            __builder.OpenElement(61, "div");
            __builder.AddAttribute(62, "class", "modal fade");
            __builder.AddAttribute(63, "id", "divModalEmpresas");
            __builder.AddAttribute(64, "data-bs-backdrop", "static");
            __builder.AddAttribute(65, "data-bs-keyboard", "false");
            __builder.AddAttribute(66, "tabindex", "-1");
            __builder.AddAttribute(67, "aria-labelledby", "staticBackdropLabel");
            __builder.AddAttribute(68, "aria-hidden", "true");
            __builder.AddAttribute(69, "b-yvk8o8r8km");
            __builder.OpenElement(70, "div");
            __builder.AddAttribute(71, "class", "modal-dialog modal-dialog-scrollable");
            __builder.AddAttribute(72, "b-yvk8o8r8km");
            __builder.OpenElement(73, "div");
            __builder.AddAttribute(74, "class", "modal-content");
            __builder.AddAttribute(75, "b-yvk8o8r8km");
            __builder.AddMarkupContent(76, "<div class=\"modal-header\" b-yvk8o8r8km><h1 class=\"modal-title fs-5\" id=\"staticBackdropLabel\" b-yvk8o8r8km>Seleccione una empresa</h1>\r\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\" b-yvk8o8r8km></button></div>\r\n            ");
            __builder.OpenElement(77, "div");
            __builder.AddAttribute(78, "class", "modal-body");
            __builder.AddAttribute(79, "b-yvk8o8r8km");
            __builder.AddMarkupContent(80, "<label for=\"cmbEmpresa\" b-yvk8o8r8km>Empresa:</label>\r\n                ");
            __Blazor.iVenta.Pages.Login2.TypeInference.CreateDxComboBox_0(__builder, 81, 82, 
#nullable restore
#line 54 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                       Empresas

#line default
#line hidden
#nullable disable
            , 83, "cmbEmpresa", 84, "CNOMBREEMPRESA", 85, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos.EmpresaDto>(this, 
#nullable restore
#line 58 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                   (EmpresaDto emp) => abrirEmpresa(emp)

#line default
#line hidden
#nullable disable
            ), 86, "col-6", 87, DevExpress.Blazor.DropDownWidthMode.ContentOrEditorWidth, 88, "my-dropdown", 89, 
#nullable restore
#line 61 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
         nombreEmpresa

#line default
#line hidden
#nullable disable
            , 90, Microsoft.AspNetCore.Components.EventCallback.Factory.Create<IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Dtos.EmpresaDto>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => nombreEmpresa = __value, nombreEmpresa)), 91, 
#nullable restore
#line 61 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                   () => nombreEmpresa

#line default
#line hidden
#nullable disable
            );
            __builder.CloseElement();
            __builder.AddMarkupContent(92, "\r\n            ");
            __builder.OpenElement(93, "div");
            __builder.AddAttribute(94, "class", "modal-footer");
            __builder.AddAttribute(95, "b-yvk8o8r8km");
            __builder.OpenElement(96, "button");
            __builder.AddAttribute(97, "class", "btn btn-primary " + 
#nullable restore
#line 63 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                             visibleEmpresa

#line default
#line hidden
#nullable disable
            );
            __builder.AddAttribute(98, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 63 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                     abrirConcepto

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(99, "data-bs-dismiss", "modal");
            __builder.AddAttribute(100, "b-yvk8o8r8km");
            __builder.AddContent(101, "Aceptar");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(102, "\r\n\r\n");
            __builder.OpenElement(103, "div");
            __builder.AddAttribute(104, "id", "divModalLicencia");
            __builder.AddAttribute(105, "class", "modal fade");
            __builder.AddAttribute(106, "tabindex", "-1");
            __builder.AddAttribute(107, "role", "dialog");
            __builder.AddAttribute(108, "b-yvk8o8r8km");
            __builder.OpenElement(109, "div");
            __builder.AddAttribute(110, "class", "modal-dialog modal-dialog-centered");
            __builder.AddAttribute(111, "role", "document");
            __builder.AddAttribute(112, "b-yvk8o8r8km");
            __builder.OpenElement(113, "div");
            __builder.AddAttribute(114, "class", "modal-content");
            __builder.AddAttribute(115, "b-yvk8o8r8km");
            __builder.AddMarkupContent(116, "<div class=\"modal-title p-3\" b-yvk8o8r8km><h5 b-yvk8o8r8km><label b-yvk8o8r8km>Registrar Licencia</label></h5></div>\r\n            ");
            __builder.OpenElement(117, "div");
            __builder.AddAttribute(118, "class", "modal-body");
            __builder.AddAttribute(119, "b-yvk8o8r8km");
            __builder.OpenElement(120, "div");
            __builder.AddAttribute(121, "class", "row mb-0 align-items-center");
            __builder.AddAttribute(122, "id", "Contenido");
            __builder.AddAttribute(123, "b-yvk8o8r8km");
            __builder.AddMarkupContent(124, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>*Licencia 1:</label></div></div></div>\r\n                    ");
            __builder.OpenElement(125, "div");
            __builder.AddAttribute(126, "class", "col-md-9 pl-md-0");
            __builder.AddAttribute(127, "b-yvk8o8r8km");
            __builder.OpenElement(128, "input");
            __builder.AddAttribute(129, "type", "text");
            __builder.AddAttribute(130, "class", "form-control form-control-sm obligatorio");
            __builder.AddAttribute(131, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 104 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                           Licencia1

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(132, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Licencia1 = __value, 
#nullable restore
#line 104 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                                        Licencia1

#line default
#line hidden
#nullable disable
            ));
            __builder.SetUpdatesAttributeName("value");
            __builder.AddAttribute(133, "b-yvk8o8r8km");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(134, "\r\n\r\n                    ");
            __builder.AddMarkupContent(135, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>*Licencia 2:</label></div></div></div>\r\n                    ");
            __builder.OpenElement(136, "div");
            __builder.AddAttribute(137, "class", "col-md-9 pl-md-0");
            __builder.AddAttribute(138, "b-yvk8o8r8km");
            __builder.OpenElement(139, "input");
            __builder.AddAttribute(140, "type", "text");
            __builder.AddAttribute(141, "class", "form-control form-control-sm obligatorio");
            __builder.AddAttribute(142, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 113 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                           Licencia2

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(143, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Licencia2 = __value, 
#nullable restore
#line 113 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                                        Licencia2

#line default
#line hidden
#nullable disable
            ));
            __builder.SetUpdatesAttributeName("value");
            __builder.AddAttribute(144, "b-yvk8o8r8km");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(145, "\r\n                    ");
            __builder.AddMarkupContent(146, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>Razón Social:</label></div></div></div>\r\n                    ");
            __builder.OpenElement(147, "div");
            __builder.AddAttribute(148, "class", "col-md-9 pl-md-0");
            __builder.AddAttribute(149, "b-yvk8o8r8km");
            __builder.OpenElement(150, "input");
            __builder.AddAttribute(151, "type", "text");
            __builder.AddAttribute(152, "class", "form-control form-control-sm");
            __builder.AddAttribute(153, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 122 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                           razonSocial

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(154, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => razonSocial = __value, 
#nullable restore
#line 122 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                                        razonSocial

#line default
#line hidden
#nullable disable
            ));
            __builder.SetUpdatesAttributeName("value");
            __builder.AddAttribute(155, "b-yvk8o8r8km");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(156, "\r\n\r\n                    ");
            __builder.AddMarkupContent(157, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>Correo:</label></div></div></div>\r\n                    ");
            __builder.OpenElement(158, "div");
            __builder.AddAttribute(159, "class", "col-md-9 pl-md-0");
            __builder.AddAttribute(160, "id", "ValidaSolicitar");
            __builder.AddAttribute(161, "b-yvk8o8r8km");
            __builder.OpenElement(162, "input");
            __builder.AddAttribute(163, "type", "text");
            __builder.AddAttribute(164, "class", "form-control form-control-sm obligatorio");
            __builder.AddAttribute(165, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 131 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                           Correo

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(166, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Correo = __value, 
#nullable restore
#line 131 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                              Correo

#line default
#line hidden
#nullable disable
            ));
            __builder.SetUpdatesAttributeName("value");
            __builder.AddAttribute(167, "b-yvk8o8r8km");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(168, "\r\n                    ");
            __builder.AddMarkupContent(169, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>Contacto:</label></div></div></div>\r\n                    ");
            __builder.OpenElement(170, "div");
            __builder.AddAttribute(171, "class", "col-md-9 pl-md-0");
            __builder.AddAttribute(172, "b-yvk8o8r8km");
            __builder.OpenElement(173, "input");
            __builder.AddAttribute(174, "type", "text");
            __builder.AddAttribute(175, "class", "form-control form-control-sm");
            __builder.AddAttribute(176, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 140 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                           Contacto

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(177, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Contacto = __value, 
#nullable restore
#line 140 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                                      Contacto

#line default
#line hidden
#nullable disable
            ));
            __builder.SetUpdatesAttributeName("value");
            __builder.AddAttribute(178, "b-yvk8o8r8km");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(179, "\r\n\r\n                    ");
            __builder.AddMarkupContent(180, "<div class=\"col-md-3\" b-yvk8o8r8km><div class=\"row align-items-center\" b-yvk8o8r8km><div class=\"col\" b-yvk8o8r8km><label class=\"col-form-label\" b-yvk8o8r8km>Teléfono:</label></div></div></div>\r\n                    ");
            __builder.OpenElement(181, "div");
            __builder.AddAttribute(182, "class", "col-md-9 pl-md-0");
            __builder.AddAttribute(183, "b-yvk8o8r8km");
            __builder.OpenElement(184, "input");
            __builder.AddAttribute(185, "type", "tel");
            __builder.AddAttribute(186, "class", "form-control form-control-sm");
            __builder.AddAttribute(187, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(
#nullable restore
#line 149 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                           Telefono

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(188, "onchange", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Telefono = __value, 
#nullable restore
#line 149 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                                                       Telefono

#line default
#line hidden
#nullable disable
            ));
            __builder.SetUpdatesAttributeName("value");
            __builder.AddAttribute(189, "b-yvk8o8r8km");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(190, "\r\n            ");
            __builder.OpenElement(191, "div");
            __builder.AddAttribute(192, "class", "modal-footer");
            __builder.AddAttribute(193, "b-yvk8o8r8km");
            __builder.AddMarkupContent(194, "<label class=\"col-form-label\" b-yvk8o8r8km>* Campos obligatorios</label>\r\n                ");
            __builder.OpenElement(195, "button");
            __builder.AddAttribute(196, "class", "btn btn-primary");
            __builder.AddAttribute(197, "disabled", 
#nullable restore
#line 155 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                 botonDeshabilitado

#line default
#line hidden
#nullable disable
            );
            __builder.AddAttribute(198, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 155 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                        SolicitarLicencia

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(199, "b-yvk8o8r8km");
            __builder.AddContent(200, "Solicitar licencia");
            __builder.CloseElement();
            __builder.AddMarkupContent(201, "\r\n                ");
            __builder.OpenElement(202, "button");
            __builder.AddAttribute(203, "class", "btn btn-primary");
            __builder.AddAttribute(204, "disabled", 
#nullable restore
#line 156 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                 botonDeshabilitado

#line default
#line hidden
#nullable disable
            );
            __builder.AddAttribute(205, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, 
#nullable restore
#line 156 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
                                                                                                                        registrarLicencia

#line default
#line hidden
#nullable disable
            ));
            __builder.AddAttribute(206, "b-yvk8o8r8km");
            __builder.AddContent(207, "Aceptar");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
        #pragma warning restore 1998
#nullable restore
#line 162 "C:\Prilaria\EFactura2\iVentaBlazor2\Pages\Login2.razor"
      
    [Microsoft.AspNetCore.Components.Parameter]public Main Main { get; set; } = new Main();
    protected override void OnInitialized()
    {

        panelVisibleLogin = true;
        users = userAccountServiceDto.TraerTodo();
        textoPanelLogin = "Obteniendo empresas comercial";
        Empresas = empresaSQLService.TraerTodo().Where(e => e.CIDEMPRESA > 0).ToList();
        textoPanelLogin = "Inicializando servicios";
        Main.JSService = new JSService(js);
        base.OnInitialized();
    }

    protected override async void OnAfterRender(bool firstRender)
    {
        if (firstRender)
        {
            var res = await LogicaNegocios.Licenciamiento.ValidaLicencia();

            if (!res.Exito)
            {
                Main.JSService.abrirModal("divModalLicencia");

                if (!string.IsNullOrEmpty(res.Mensaje))
                    await Main.Toast.ShowToast("Mensaje", res.Mensaje, EToastType.warning, true);
            }
        }


        if (panelVisibleLogin)
        {
            panelVisibleLogin = false;
            StateHasChanged();
        }
        await base.OnAfterRenderAsync(firstRender);
    }

    private async Task Auth()
    {
        try
        {
            panelVisibleLogin = true;
            await Task.Delay(300);
            Main.JSService.ocultarTeclado();
            sesionSDKService.IniciarConParametros((Usuario.UserName).Trim(), Password.Trim());
            
            Main.JSService.abrirModal("divModalEmpresas");
            visibleEmpresa = "d-none";
        }
        catch (ContpaqiSdkInvalidOperationException ContpaqiEx)
        {
            await Main.Toast.ShowToast("Error", ContpaqiEx.Message, EToastType.danger, true);
            Logger.LogError("No se encontro la instalacion de contpaqi comercial", Usuario.UserName);
        }
        catch (Exception ex)
        {
            await Main.Toast.ShowToast("Error", "Credenciales invalidas, favor de verificar su contraseña", EToastType.danger, true);
            Logger.LogError("Credenciales Inválidas, Intento inicio sesión - Usuario: {Usuario}", Usuario.UserName);
        }
    }
    private async void abrirEmpresa(EmpresaDto emp)
    {
        try
        {
            empresaSDKService.Cerrar();
            empresaSDKService.Abrir(emp.CRUTADATOS);
            Usuario.Password = Password;
            Usuario.NombreEmpresa = emp.CRUTADATOS;
            string empresaDB = new DirectoryInfo(emp.CRUTADATOS).Name;
            DatabaseConnectionService.CambiarConexionComercialEmpresa(empresaDB);
            visibleEmpresa = "";
        }
        catch (Exception ex)
        {
            await Main.Toast.ShowToast("Error", ex.Message, EToastType.danger, true);
            Logger.LogError("Ocurrio un error al abrir la empresa", Usuario.UserName);
            empresaSDKService.Cerrar();
            sesionSDKService.Terminar();
        }
    }

    private async Task abrirConcepto()
    {
        try
        {
            panelVisibleLogin = true;
            textoPanelLogin = "Inicializando";
            var customAuthStateProvider = (SessionAuthenticationStateProvider)authStateProvider;
            await customAuthStateProvider.UpdateAuthenticationState(Usuario);
            navManager.NavigateTo("/", false);
        }
        catch (Exception ex)
        {
            await Main.Toast.ShowToast("Error", ex.Message, EToastType.danger, true);
            Logger.LogError("Ocurrio un error al cargar el concepto", Usuario.UserName);
            empresaSDKService.Cerrar();
            sesionSDKService.Terminar();
        }
    }

    private async void autoFocus(string nombre, string nivel, int id)
    {
        Usuario.UserName = nombre;
        Usuario.Role = nivel;
        Usuario.Id = id.ToString();

        clasesTeclado = "virtualkeyboard form-control col-1";
        clasesLabel = "";
        Password = "";

        await Task.Delay(200);
        await tecladoVirt.FocusAsync();
    }

    private async void Enter(KeyboardEventArgs ke)
    {
        if (ke.Code == "Enter" || ke.Code == "NumpadEnter")
        {

            panelVisibleLogin = true;
            await Auth();
            panelVisibleLogin = false;
        }
    }
    private void UpdateText(ChangeEventArgs e)
    {
        Password = e.Value.ToString();
    }
    [Microsoft.AspNetCore.Components.Inject] private IdeaSys.Contpaqi.Comercial.Sql.Contexts.DatabaseConnectionService DatabaseConnectionService { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private ILogger<Login> Logger { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private NavigationManager navManager { get; set;}
    [Microsoft.AspNetCore.Components.Inject] private AuthenticationStateProvider authStateProvider { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private Microsoft.JSInterop.IJSRuntime js { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private iVenta.CONTPAQi.Interfaces.IEmpresaVentaRepository<EmpresaDto> empresaSQLService { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private iVenta.CONTPAQi.SDK.Sesion.EmpresaService empresaSDKService { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private iVenta.CONTPAQi.SDK.Sesion.SesionService sesionSDKService { get; set; }
    [Microsoft.AspNetCore.Components.Inject] private iVenta.CONTPAQi.Interfaces.IUsuariosVentaRepository<CAC10000Dto> userAccountServiceDto { get; set; }

    private ElementReference tecladoVirt;
    public string Password { get; set; } = "";
    private List<CAC10000Dto> users = new List<CAC10000Dto>();
    private List<EmpresaDto> Empresas = new List<EmpresaDto>();
    private EmpresaDto nombreEmpresa = new EmpresaDto();
    private Usuario Usuario = new Usuario();
    private string clasesTeclado = "d-none form-control virtualkeyboard";
    private string clasesLabel = "d-none";
    private string visibleEmpresa = "d-none";
    private bool panelVisibleLogin = false;
    private string textoPanelLogin = "";
    private KeyboardOption Option = new KeyboardOption();

    private string Licencia1 = "";
    private string Licencia2 = "";
    private string razonSocial = "";
    private string Correo = "";
    private string Contacto = "";
    private string Telefono = "";
    private bool botonDeshabilitado = false;
    private string ObligatorioCorreo = "";
    private async Task registrarLicencia()
    {
        botonDeshabilitado = true;
        ObligatorioCorreo = "";
        panelVisibleLogin = true;

        var validacion = await js.InvokeAsync<bool>("Validar", "Contenido");

        if (validacion == true)
        {
            var respuesta = await LogicaNegocios.Licenciamiento.RegistrarLicencia(Licencia1, Licencia2, razonSocial, Correo, Contacto, Telefono);

            if (respuesta.Exito)
            {
                botonDeshabilitado = false;
                panelVisibleLogin = false;
                await js.InvokeVoidAsync("CerrarModal", "divModalLicencia");
            }
            else
            {
                if (!string.IsNullOrEmpty(respuesta.Mensaje))
                {
                    botonDeshabilitado = false;
                    panelVisibleLogin = false;
                    await Main.Toast.ShowToast("Mensaje", respuesta.Mensaje, EToastType.warning, true);
                }
            }
        }
        else
        {
            botonDeshabilitado = false;
            panelVisibleLogin = false;
        }
    }

    private async Task SolicitarLicencia()
    {
        botonDeshabilitado = true;
        ObligatorioCorreo = "obligatorio";
        panelVisibleLogin = true;
        var validacion = await js.InvokeAsync<bool>("Validar", "ValidaSolicitar");

        if (validacion == true)
        {
            var respuesta = await LogicaNegocios.Licenciamiento.SolicitarLicencia(Correo, "iVenta");

            if (respuesta.Respuesta.Exito)
            {
                Licencia1 = respuesta.Licencia1;
                Licencia2 = respuesta.Licencia2;
                botonDeshabilitado = false;
                panelVisibleLogin = false;
            }
            else
            {
                if (!string.IsNullOrEmpty(respuesta.Respuesta.Mensaje))
                {
                    botonDeshabilitado = false;
                    panelVisibleLogin = false;
                    await Main.Toast.ShowToast("Mensaje", respuesta.Respuesta.Mensaje, EToastType.warning, true);
                }
            }
        }
        else
        {
            botonDeshabilitado = false;
            panelVisibleLogin = false;
        }
    }
#line default
#line hidden
#nullable disable
    }
}
namespace __Blazor.iVenta.Pages.Login2
{
    #line hidden
    internal static class TypeInference
    {
        public static void CreateDxComboBox_0<TValue, TItem>(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder, int seq, int __seq0, global::System.Collections.Generic.IEnumerable<TItem> __arg0, int __seq1, global::System.Object __arg1, int __seq2, global::System.Object __arg2, int __seq3, global::Microsoft.AspNetCore.Components.EventCallback<TItem> __arg3, int __seq4, global::System.Object __arg4, int __seq5, global::DevExpress.Blazor.DropDownWidthMode __arg5, int __seq6, global::System.String __arg6, int __seq7, TValue __arg7, int __seq8, global::Microsoft.AspNetCore.Components.EventCallback<TValue> __arg8, int __seq9, global::System.Linq.Expressions.Expression<global::System.Func<TValue>> __arg9)
        {
        __builder.OpenComponent<global::DevExpress.Blazor.DxComboBox<TValue, TItem>>(seq);
        __builder.AddComponentParameter(__seq0, "Data", __arg0);
        __builder.AddComponentParameter(__seq1, "InputId", __arg1);
        __builder.AddComponentParameter(__seq2, "TextFieldName", __arg2);
        __builder.AddComponentParameter(__seq3, "SelectedItemChanged",  __arg3 );
        __builder.AddComponentParameter(__seq4, "CssClass", __arg4);
        __builder.AddComponentParameter(__seq5, "DropDownWidthMode", __arg5);
        __builder.AddComponentParameter(__seq6, "DropDownCssClass", __arg6);
        __builder.AddComponentParameter(__seq7, "Value", __arg7);
        __builder.AddComponentParameter(__seq8, "ValueChanged",  __arg8 );
        __builder.AddComponentParameter(__seq9, "ValueExpression", __arg9);
        __builder.CloseComponent();
        
        }
    }
}
#pragma warning restore 1591
