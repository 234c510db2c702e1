/*
 * Holds the user's consent flags, interface language and dose unit; only the dose unit notifies
 * listeners when it changes.
 */
using System;
using Melnolin.DoseVision2.Application.Models.Enums;
using Melnolin.DoseVision2.Application.Services.EventArgs;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application.Settings
{
    /// <summary>
    /// The user's preferences, saved as JSON by the application settings service.
    /// </summary>
    public class UserApplicationSettings : IUserApplicationSettings
    {
        private DoseUnitBase _doseUnitBase;

        /// <summary>
        /// The out-of-box experience shows until the terms are agreed to; there is no separate flag
        /// for it.
        /// </summary>
        public bool ShouldShowOutOfBoxExperience() => !AgreedToTermsAndConditions;

        public bool CollectCrashData { get; set; }

        public bool CollectAnalyticData { get; set; }

        public bool AgreedToTermsAndConditions { get; set; }

        public Language UiLanguage { get; set; }

        public DoseUnitBase DoseUnitBase
        {
            get => _doseUnitBase;
            set
            {
                // Assigning the current unit again raises nothing; the field is set before
                // handlers run, so they read the new value.
                if (_doseUnitBase == value) return;
                _doseUnitBase = value;
                DoseUnitBaseChanged?.Invoke(this, new DoseUnitBaseChangedEventArgs(value));
            }
        }

        public event EventHandler<DoseUnitBaseChangedEventArgs>? DoseUnitBaseChanged;
    }
}
