/*
 * Shows toast notifications by adding ToastModel entries to the toasts list and moving each
 * entry's CSS class through timed steps, re-rendering through InvokeAsync after each change. The
 * public ShowToast builds the model and awaits the fade-in. When autohide is set, it then awaits
 * dismissal, so its task spans the whole display time.
 */
using iVenta.Models;

namespace iVenta.Shared
{
    public partial class Toast
    {
        public List<ToastModel> toasts { get; set; } = new();

        public async Task ShowToast(string title, string message, EToastType type = EToastType.none, bool autohide = true, int durationMs = 3000)
        {
            // A null or empty title or message shows nothing.
            if (string.IsNullOrEmpty(title) || string.IsNullOrEmpty(message))
                return;

            var newToast = new ToastModel
            {
                Title = title,
                Message = message,
                AutoHide = autohide,
                DurationMs = durationMs,
                Type = type
            };

            await ShowToast(newToast);

            // Without autohide the toast stays in the list, because nothing here removes it.
            if (autohide == true)
                await DismissToast(newToast);
        }

        private async Task ShowToast(ToastModel newToast)
        {
            // The none type adds no color classes; any other type name becomes the bg- and
            // text-bg- suffix.
            var ClassTypeToast = newToast.Type == EToastType.none ? "" : $"bg-{newToast.Type} text-bg-{newToast.Type} border-0";
            newToast.Class = $"fade showing {ClassTypeToast}";

            await InvokeAsync(() =>
            {
                toasts.Add(newToast);
                StateHasChanged();
            });

            // After 300 ms the class switches from showing to show, which lets the fade-in
            // transition run.
            await Task.Delay(300).ContinueWith(a =>
            {
                InvokeAsync(() =>
                {
                    newToast.Class = $"fade show {ClassTypeToast}";
                    StateHasChanged();
                });
            });
        }

        private async Task DismissToast(ToastModel newToast)
        {
            var ClassTypeToast = newToast.Type == EToastType.none ? "" : $"bg-{newToast.Type} text-bg-{newToast.Type} border-0";

            // With the default 3000 ms, hiding starts after 3000 ms, hide follows 950 ms later,
            // and removal comes 100 ms after that, about 4050 ms in all after the fade-in.
            await Task.Delay(newToast.DurationMs).ContinueWith(a => 
            {
                InvokeAsync(() =>
                {
                    newToast.Class = $"fade show hiding {ClassTypeToast}";
                    StateHasChanged();
                });
            });

            await Task.Delay(950).ContinueWith(a => 
            {
                InvokeAsync(() =>
                {
                    newToast.Class = $"fade hide {ClassTypeToast}";
                    StateHasChanged();
                });
            });

            await Task.Delay(100).ContinueWith(a => 
            {
                InvokeAsync(() =>
                {
                    toasts.Remove(newToast);
                    StateHasChanged();
                });
            });
        }
    }
}
