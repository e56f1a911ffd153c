/*
 * Renders one grid cell for a sale movement as a Blazor fragment, and declares a flags enum for
 * stock-control kinds. The cell lays out the product code and name, a package badge, a promotion
 * badge, the first discount rate, observations, units times price, and the line total. The
 * promotion badge reads the component's `conceptoVenta` and `promos` fields, so both must be set
 * before the grid renders.
 */
#region Usings


using System.Drawing.Printing;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Admin;
using IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.ValueObjects;
using iVenta.Models;
using IdeaSys.Contpaqi.Comercial.Sql.Models.Empresa;

using Microsoft.AspNetCore.Components;
using DevExpress.Blazor;
using IdeaSys.Contpaqi.Comercial.Sdk;

#endregion
namespace iVenta.Pages;

public partial class Index : IVentaComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Indicaras cuanles para aplicar en el Grid de existencias
	/// </summary>
	[Flags]
	public enum EControlExistencia
	{
		/// <summary>
		/// Each value is a distinct power of two so kinds can be combined with bitwise OR, e.g.
		/// Series | Lotes = 20.
		/// </summary>
		Unidades = 1,
		Caracteristicas = 2,
		Series = 4,
		Pedimentos = 8,
		Lotes = 16,
	}

	/// <summary>
	/// Each use casts `context.DataItem` to `Movimiento`, so rows of any other type throw
	/// `InvalidCastException`. The sequence numbers 85 to 135 are fixed per source position, which
	/// Blazor's diffing relies on, so they must stay constant and increasing even inside the
	/// conditional branches.
	/// </summary>
	private RenderFragment CeldaMovimientoVenta(GridDataColumnCellDisplayTemplateContext context)
	{
		return builder =>
		{
			// Outer row with three columns: details in col-5, quantity and price in col-3, total
			// in col-4.
			builder.OpenElement(85, "div");
			builder.AddAttribute(86, "class", "row");
			builder.OpenElement(87, "div");
			builder.AddAttribute(88, "class", "col-5");
			builder.OpenElement(89, "div");
			builder.AddAttribute(90, "class", "row");
			builder.OpenElement(91, "label");
			builder.AddAttribute(92, "class", "text-muted small");
			builder.AddContent(93, ((Movimiento)context.DataItem).Producto.Codigo);
			builder.CloseElement();
			builder.CloseElement();
			// Literal whitespace between elements keeps the rendered spacing of the markup.
			builder.AddMarkupContent(94, " \r\n                                    ");
			builder.OpenElement(95, "div");
			builder.AddAttribute(96, "class", "row");
			builder.OpenElement(97, "label");
			builder.AddAttribute(98, "class", "text-body fw-bold");
			builder.AddContent(99, ((Movimiento)context.DataItem).Producto.Nombre);
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(100, "                            \r\n                                    ");
			builder.OpenElement(101, "div");
			builder.AddAttribute(102, "class", "row");
			// The package badge appears only for products whose type is `Paquete`.
			if (((Movimiento)context.DataItem).Producto.Tipo == IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums.TipoProducto.Paquete)
			{
				builder.AddMarkupContent(103, "<div class=\"col-3\"><label class=\"alert alert-primary m-0 p-1 small\">Paquete</label></div>");
			}
			// By De Morgan this is true when slot 1 holds 121, slot 2 holds 131, slot 3 holds 141,
			// slot 4 holds 151, or slot 5 holds 161. Any one match is enough.
			var conceptoConPromociones = !(conceptoVenta.CIDFORMULAPORCDESCUENTO1 != 121 && conceptoVenta.CIDFORMULAPORCDESCUENTO2 != 131 && conceptoVenta.CIDFORMULAPORCDESCUENTO3 != 141 && conceptoVenta.CIDFORMULAPORCDESCUENTO4 != 151) || conceptoVenta.CIDFORMULAPORCDESCUENTO5 == 161;
			// A promotion passes when one of its classifications is the product's and the units lie
			// within its minimum and maximum volumes (each counts only when positive).
			// Of the promotions that pass the filter, the one with the highest
			// CPORCENTAJEDESCUENTO is taken. It is null when none pass. Only its presence is used
			// below.
			var promocion = promos.Where((admPromociones p) => !(p.CIDVALORCLASIFPRODUCTO1 != ((Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO2 != ((Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO3 != ((Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO4 != ((Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO5 != ((Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO6 != ((Movimiento)context.DataItem).Producto.IdClasificacionProducto) && (!(p.CVOLUMENMINIMO > 0.0) || p.CVOLUMENMINIMO <= ((Movimiento)context.DataItem).Unidades) && (!(p.CVOLUMENMAXIMO > 0.0) || p.CVOLUMENMAXIMO >= ((Movimiento)context.DataItem).Unidades)).OrderByDescending((admPromociones p) => p.CPORCENTAJEDESCUENTO)
				.FirstOrDefault();
			// The promotion badge needs both a matching promotion and a concept with promotions.
			if (promocion != null && conceptoConPromociones)
			{
				// The badge is static markup and shows no promotion details.
				builder.AddMarkupContent(104, "<div class=\"col-3\"><label class=\"alert alert-success m-0 p-1 small\">Promocion</label></div>");
			}
			builder.CloseElement();
			builder.AddMarkupContent(105, "\r\n                                    ");
			builder.OpenElement(106, "div");
			builder.AddAttribute(107, "class", "row");
			// If `Descuentos` is null, the null-conditional yields null and the lifted comparison
			// is false, so no label renders. A rate of 10 shows "Descuento: %10".
			if (((Movimiento)context.DataItem).Descuentos?.Descuento1.Tasa > 0m)
			{
				builder.OpenElement(108, "div");
				builder.AddAttribute(109, "class", "col-4");
				builder.OpenElement(110, "label");
				builder.AddAttribute(111, "class", "text-success");
				builder.AddContent(112, "Descuento: %");
				builder.AddContent(113, ((Movimiento)context.DataItem).Descuentos?.Descuento1.Tasa);
				builder.CloseElement();
				builder.CloseElement();
			}
			// Null or empty observations produce no column at all.
			if (((Movimiento)context.DataItem).Observaciones?.Length > 0)
			{
				builder.OpenElement(114, "div");
				builder.AddAttribute(115, "class", "col-7 pe-3");
				builder.OpenElement(116, "label");
				builder.AddAttribute(117, "class", "text-muted small");
				builder.AddContent(118, ((Movimiento)context.DataItem).Observaciones);
				builder.CloseElement();
				builder.CloseElement();
			}
			// Closes the discount/observations row, then the col-5 column.
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(119, "\r\n                                ");
			builder.OpenElement(120, "div");
			builder.AddAttribute(121, "class", "col-3");
			builder.OpenElement(122, "label");
			builder.AddAttribute(123, "class", "text-body");
			// F2 shows two decimals without grouping, so 3 units shows "3.00". N2 adds group
			// separators under the current culture, so a price of 1234.5 shows "1,234.50".
			builder.AddContent(124, ((Movimiento)context.DataItem).Unidades.ToString("F2"));
			builder.AddContent(125, " ");
			builder.AddContent(126, ((Movimiento)context.DataItem).Producto.ClaveUnidad);
			builder.AddContent(127, " X $");
			builder.AddContent(128, ((Movimiento)context.DataItem).Precio.ToString("N2"));
			builder.CloseElement();
			builder.CloseElement();
			builder.AddMarkupContent(129, "\r\n                                ");
			builder.OpenElement(130, "div");
			builder.AddAttribute(131, "class", "col-4 text-end");
			builder.OpenElement(132, "label");
			builder.AddAttribute(133, "class", "text-body");
			builder.AddContent(134, "$ ");
			// The total is formatted like the price, with N2.
			builder.AddContent(135, ((Movimiento)context.DataItem).Total.ToString("N2"));
			builder.CloseElement();
			builder.CloseElement();
			// Closes the outer row opened first in the fragment.
			builder.CloseElement();
		};
	}
}
