// Stand-in for the DevExpress Blazor types the program uses (not served here): enums, the grid interface and the
// context of a cell template. Only the members the program passes and calls.
using Microsoft.AspNetCore.Components;

namespace DevExpress.Data { internal static class Marker { } }

namespace DevExpress.Blazor
{
    public enum GridColumnResizeMode { NextColumn }

    public enum GridSelectionMode { Single, Multiple }

    public enum GridFilterMenuButtonDisplayMode { Always }

    public enum DropDownWidthMode { ContentWidth, ContentOrEditorWidth, EditorWidth }

    public enum ListRenderMode { Virtual }

    public interface IGrid
    {
        object SelectedDataItem { get; }
        IReadOnlyList<object> SelectedDataItems { get; }
        int GetFocusedRowIndex();
        object GetFocusedDataItem();
        void ClearSelection();
    }

    public class GridDataColumnCellDisplayTemplateContext(object dataItem, object value)
    {
        public object DataItem { get; } = dataItem;
        public object Value { get; } = value;
    }

    /// <summary>Reads a member of a row by name, as the columns and the combo box name them.</summary>
    internal static class Campo
    {
        public static object Valor(object fila, string nombre) =>
            fila == null || string.IsNullOrEmpty(nombre) ? null : fila.GetType().GetProperty(nombre)?.GetValue(fila);
    }
}
