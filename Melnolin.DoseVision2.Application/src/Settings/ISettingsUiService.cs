/*
 * Opens the settings UI at a chosen section, or at General when none is given.
 */
namespace Melnolin.DoseVision2.Application.Settings
{
    using System.Threading.Tasks;

    using Melnolin.DoseVision2.Application.Services;

    public interface ISettingsUiService
    {
        Task ShowSettingsUi(SettingsUiSection section = SettingsUiSection.General);
    }
}
