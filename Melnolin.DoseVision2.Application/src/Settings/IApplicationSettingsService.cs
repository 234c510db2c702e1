namespace Melnolin.DoseVision2.Application.Settings
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Provides methods for managing application settings, and saving and loading them both.
    /// </summary>
    /// <remarks>
    /// This service is a singleton.
    /// </remarks>
    public interface IApplicationSettingsService
    {
        /// <summary>
        /// The live settings instance; saving it and loading into it both act on this object.
        /// </summary>
        IUserApplicationSettings UserSettings { get; }

        /// <summary>
        /// Saves all settings.
        /// </summary>
        /// <returns>Task resoving once all settings are saved.</returns>
        Task SaveSettingAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Loads settings.
        /// </summary>
        /// <returns>Task resolving once current settings instances are updated.</returns>
        Task LoadSettingsAsync(CancellationToken cancellationToken = default);

        /// <summary>
        /// Resets every setting to its default.
        /// </summary>
        Task ResetSettingsAsync();

        /// <summary>
        /// SettingsLoaded and SettingsSaved are raised after the operation finishes.
        /// </summary>
        event EventHandler SettingsLoaded;

        event EventHandler SettingsSaved;
    }
}
