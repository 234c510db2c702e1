/*
 * Carries an optional, init-only filter string for a file picker request.
 */
namespace Melnolin.DoseVision2.Application.FilePicker;

public class FilePickerOptions
{
    public string? Filter { get; init; }
}
