/*
 * Carries a picker's outcome: a nullable result flag and chosen file name.
 */
namespace Melnolin.DoseVision2.Application.FilePicker;

public class FilePickerResult
{
    public bool? Result { get; init; }
    public string? FileName { get; init; }
}
