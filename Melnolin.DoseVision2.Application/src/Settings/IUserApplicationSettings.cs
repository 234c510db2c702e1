/*
 * Holds per-user preferences, all readable and writable: crash and analytic data consent, terms
 * acceptance, UI language and dose unit base.
 */
namespace Melnolin.DoseVision2.Application.Settings
{
    using System;

    using Melnolin.DoseVision2.Application.Models.Enums;
    using Melnolin.DoseVision2.Application.Services.EventArgs;
    using Melnolin.DoseVision2.Devices.Enums;

    public interface IUserApplicationSettings
    {
        bool ShouldShowOutOfBoxExperience();

        bool CollectCrashData { get; set; }

        bool CollectAnalyticData { get; set; }

        bool AgreedToTermsAndConditions { get; set; }

        Language UiLanguage { get; set; }

        DoseUnitBase DoseUnitBase { get; set; }

        /// <summary>
        /// Only DoseUnitBase has a change event here, so changes to the other settings raise
        /// nothing through this interface.
        /// </summary>
        event EventHandler<DoseUnitBaseChangedEventArgs> DoseUnitBaseChanged;
    }
}
