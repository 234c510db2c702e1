/*
 * Asks a question in a dialog and returns a nullable bool; the second overload adds nullable size
 * limits, and both overloads default the captions to null.
 */
namespace Melnolin.DoseVision2.Application.UserInterface
{
    public interface IDialogService
    {
        bool? ShowQuestionDialog(string question, string title, string okCaption = null, string cancelCaption = null);

        bool? ShowQuestionDialog(string question, string title, double? maxWidth, double? maxHeight, string okCaption = null, string cancelCaption = null);
    }
}
