/*
 * Plain class holding the installed and latest software Version, both init-only.
 */
namespace Melnolin.DoseVision2.Application.Services.EventArgs;

public class SoftwareUpdateAvailableEventArgs
{
    public Version InstalledSoftwareVersion { get; init; }

    public Version LatestSoftwareVersion { get; init; }
}
