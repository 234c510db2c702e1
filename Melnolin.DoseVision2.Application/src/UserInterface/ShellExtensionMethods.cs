/*
 * Adds typed helpers over IShell.ShowDialogAsync. One reads the dialog's result once the shell's
 * show call completes. The others create a dialog of a given type, let a callback configure it,
 * and then show it.
 */
using System;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.UserInterface
{
    public static class ShellExtensionMethods
    {
        public static async Task<TResult> ShowDialogAsync<TResult>(this IShell shell, IDialog dialog)
        {
            await shell.ShowDialogAsync(dialog);
            // A missing or differently typed result yields default(TResult), for example 0 for
            // int, instead of throwing.
            return dialog.Result is TResult result ? result : default!;
        }

        public static async Task ShowDialogAsync<TDialog>(this IShell shell, Action<TDialog>? callback = default) where TDialog : class, IDialog, new()
        {
            var contentDialog = new TDialog();
            callback?.Invoke(contentDialog);
            await shell.ShowDialogAsync(contentDialog);
        }

        public static async Task<TResult> ShowDialogAsync<TDialog, TResult>(this IShell shell, Action<TDialog>? callback = default) where TDialog : class, IDialog, new()
        {
            var contentDialog = new TDialog();
            callback?.Invoke(contentDialog);
            return await shell.ShowDialogAsync<TResult>(contentDialog);
        }
    }
}
