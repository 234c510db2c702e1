/*
 * Shows an IDialog; the returned Task carries no value of its own.
 */
namespace Melnolin.DoseVision2.Application.UserInterface
{
    using System.Threading.Tasks;

    public interface IShell
    {
        Task ShowDialogAsync(IDialog dialog);
    }
}
