/*
 * Sections the settings UI can open at; General is zero and is the default for ISettingsUiService.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    public enum SettingsUiSection
    {
        General, 
        Exposure, 
        About
    }
}
