/*
 * Exposes the application's identity strings and the installed ReleaseInfo, along with the steps
 * to look up, download and install the latest release. Downloading and checking for updates are
 * async and cancellable, while InstallLatestRelease is synchronous and reports success as a bool;
 * SoftwareUpdateAvailable is raised with SoftwareUpdateAvailableEventArgs.
 */
using System.Threading;
using System.Threading.Tasks;

using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.Services.EventArgs;

namespace Melnolin.DoseVision2.Application.Services
{
    public interface IAppInfoService
    {
        string Name { get; }

        string Manufacturer { get; }

        string Copywrite { get; }

        ReleaseInfo InstalledRelease { get; }

        Task<ReleaseInfo> RetrieveLatestReleaseInfo();

        Task<bool> DownloadLatestRelease(CancellationToken cancellationToken = default);

        bool InstallLatestRelease();

        Task<bool> IsUpdateAvailableAsync(CancellationToken cancellationToken = default);

        event System.EventHandler<SoftwareUpdateAvailableEventArgs> SoftwareUpdateAvailable;
    }
}
