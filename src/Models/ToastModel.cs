/*
 * Describes a toast notification. Message and Title carry Required for data-annotation validation,
 * and the rest default to type none and auto-hide after 3000 ms.
 */
using System.ComponentModel.DataAnnotations;

namespace iVenta.Models;
public class ToastModel
{
    [Required]
    public string Message { get; set; }

    [Required]
    public string Title { get; set; }

    public EToastType Type { get; set; } = EToastType.none;
    public string Class { get; set; } = "";
    /// <summary>
    /// Maps the type to an icon class; none and success share one icon, and an unlisted value
    /// yields an empty string.
    /// </summary>
    public string IconClass => Type switch
    {
        EToastType.none  => "bi-check2-circle",
        EToastType.success => "bi-check2-circle",
        EToastType.warning => "bi-exclamation-triangle",
        EToastType.danger  => "bi-bug",
        EToastType.info    => "bi-info-circle",
        EToastType.secondary => "bi-question-circle-fill",
        _ => ""
    };
    public bool AutoHide { get; set; } = true;
    public int DurationMs { get; set; } = 3000;
}
