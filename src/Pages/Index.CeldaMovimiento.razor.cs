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
		/// Values are powers of two so they can be combined with bitwise OR. For example, Unidades
		/// | Lotes = 17. Any new member must take the next free bit, 32.
		/// </summary>
		Unidades = 1,
		Caracteristicas = 2,
		Series = 4,
		Pedimentos = 8,
		Lotes = 16,
	}

	/// <summary>
	/// Builds the product cell of a sale line. DataItem is cast to Movimiento on every access, so
	/// binding the grid to another item type throws InvalidCastException. Sequence numbers 85–135
	/// must stay constant and unique per position, because Blazor's diffing matches elements by
	/// them.
	/// </summary>
	private RenderFragment CeldaMovimientoVenta(GridDataColumnCellDisplayTemplateContext context)
	{
		RenderFragment fragment = builder3 =>
		{
			builder3.OpenElement(85, "div");
			builder3.AddAttribute(86, "class", "row");
			builder3.OpenElement(87, "div");
			builder3.AddAttribute(88, "class", "col-5");
			builder3.OpenElement(89, "div");
			builder3.AddAttribute(90, "class", "row");
			builder3.OpenElement(91, "label");
			builder3.AddAttribute(92, "class", "text-muted small");
			builder3.AddContent(93, ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.Codigo);
			builder3.CloseElement();
			builder3.CloseElement();
			builder3.AddMarkupContent(94, " \r\n                                    ");
			builder3.OpenElement(95, "div");
			builder3.AddAttribute(96, "class", "row");
			builder3.OpenElement(97, "label");
			builder3.AddAttribute(98, "class", "text-body fw-bold");
			builder3.AddContent(99, ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.Nombre);
			builder3.CloseElement();
			builder3.CloseElement();
			builder3.AddMarkupContent(100, "                            \r\n                                    ");
			builder3.OpenElement(101, "div");
			builder3.AddAttribute(102, "class", "row");
			// The package badge depends only on the product type, not on the concept or
			// promotions.
			if (((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.Tipo == IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Enums.TipoProducto.Paquete)
			{
				builder3.AddMarkupContent(103, "<div class=\"col-3\"><label class=\"alert alert-primary m-0 p-1 small\">Paquete</label></div>");
			}
			// True when any of discount formulas 1–4 equals its listed id, or formula 5 equals
			// 161.
			var flag = !(conceptoVenta.CIDFORMULAPORCDESCUENTO1 != 121 && conceptoVenta.CIDFORMULAPORCDESCUENTO2 != 131 && conceptoVenta.CIDFORMULAPORCDESCUENTO3 != 141 && conceptoVenta.CIDFORMULAPORCDESCUENTO4 != 151) || conceptoVenta.CIDFORMULAPORCDESCUENTO5 == 161;
			// A promotion passes when one of its classifications is the product's and the units lie
			// within its minimum and maximum volumes (each counts only when positive).
			// Of the promotions that pass the filter, the one with the highest
			// CPORCENTAJEDESCUENTO is taken. It is null when none pass. Only its presence is used
			// below.
			var admPromociones = promos.Where((admPromociones p) => !(p.CIDVALORCLASIFPRODUCTO1 != ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO2 != ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO3 != ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO4 != ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO5 != ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.IdClasificacionProducto && p.CIDVALORCLASIFPRODUCTO6 != ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.IdClasificacionProducto) && (!(p.CVOLUMENMINIMO > 0.0) || p.CVOLUMENMINIMO <= ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Unidades) && (!(p.CVOLUMENMAXIMO > 0.0) || p.CVOLUMENMAXIMO >= ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Unidades)).OrderByDescending((admPromociones p) => p.CPORCENTAJEDESCUENTO)
				.FirstOrDefault();
			// The promotion badge needs both a matching promotion and the concept flag.
			if (admPromociones != null && flag)
			{
				builder3.AddMarkupContent(104, "<div class=\"col-3\"><label class=\"alert alert-success m-0 p-1 small\">Promocion</label></div>");
			}
			// This row is closed even when it holds no badge, so an empty row is still rendered.
			builder3.CloseElement();
			builder3.AddMarkupContent(105, "\r\n                                    ");
			builder3.OpenElement(106, "div");
			builder3.AddAttribute(107, "class", "row");
			// When Descuentos is null, the lifted comparison yields false, so no discount label is
			// drawn.
			if (((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Descuentos?.Descuento1.Tasa > 0m)
			{
				builder3.OpenElement(108, "div");
				builder3.AddAttribute(109, "class", "col-4");
				builder3.OpenElement(110, "label");
				builder3.AddAttribute(111, "class", "text-success");
				builder3.AddContent(112, "Descuento: %");
				builder3.AddContent(113, ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Descuentos?.Descuento1.Tasa);
				builder3.CloseElement();
				builder3.CloseElement();
			}
			// A null or empty Observaciones skips the notes column.
			if (((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Observaciones?.Length > 0)
			{
				builder3.OpenElement(114, "div");
				builder3.AddAttribute(115, "class", "col-7 pe-3");
				builder3.OpenElement(116, "label");
				builder3.AddAttribute(117, "class", "text-muted small");
				builder3.AddContent(118, ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Observaciones);
				builder3.CloseElement();
				builder3.CloseElement();
			}
			builder3.CloseElement();
			// Closes the col-5 column opened above.
			builder3.CloseElement();
			builder3.AddMarkupContent(119, "\r\n                                ");
			builder3.OpenElement(120, "div");
			builder3.AddAttribute(121, "class", "col-3");
			builder3.OpenElement(122, "label");
			builder3.AddAttribute(123, "class", "text-body");
			// F2 has no group separator, while the price and total use N2. Both follow the current
			// culture.
			builder3.AddContent(124, ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Unidades.ToString("F2"));
			builder3.AddContent(125, " ");
			builder3.AddContent(126, ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Producto.ClaveUnidad);
			builder3.AddContent(127, " X $");
			builder3.AddContent(128, ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Precio.ToString("N2"));
			builder3.CloseElement();
			builder3.CloseElement();
			builder3.AddMarkupContent(129, "\r\n                                ");
			builder3.OpenElement(130, "div");
			builder3.AddAttribute(131, "class", "col-4 text-end");
			builder3.OpenElement(132, "label");
			builder3.AddAttribute(133, "class", "text-body");
			builder3.AddContent(134, "$ ");
			builder3.AddContent(135, ((IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Movimiento)context.DataItem).Total.ToString("N2"));
			builder3.CloseElement();
			builder3.CloseElement();
			// Closes the outer row.
			builder3.CloseElement();
		};
		return fragment;
	}
}
