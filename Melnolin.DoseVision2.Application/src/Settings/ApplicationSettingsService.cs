/*
 * Keeps the current user settings in memory and persists them as a JSON file in the storage
 * directory through a typed serializer. Loading replaces the in-memory settings with whatever the
 * serializer returns, which may be a default instance, and then raises SettingsLoaded. Saving
 * writes the current settings and raises SettingsSaved only when the write reports success.
 * Resetting writes defaults to the file and then reloads them.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using Melnolin.DoseVision2.Application.Models.Enums;
using Melnolin.DoseVision2.Application.Storage;

namespace Melnolin.DoseVision2.Application.Settings
{
    public class ApplicationSettingsService : IApplicationSettingsService
    {
        public event EventHandler? SettingsLoaded;

        public event EventHandler? SettingsSaved;

        public IUserApplicationSettings UserSettings
        {
            get => _userSettings;
            private set
            {
                _userSettings = value;
            }
        }

        /// <summary>
        /// The settings file path is fixed here, so the storage directory is resolved once; the
        /// storage service in this code creates that directory if it is missing.
        /// </summary>
        public ApplicationSettingsService(IDoseVisionFileStorageService fileSystem)
        {
            var fileSystemStoragePath = fileSystem.GetDirectoryPath();
            var userSettingsPath = Path.Combine(fileSystemStoragePath, USER_SETTINGS_FILE_NAME);
            _userSettingsSerializer = new ApplicationSettingsSerializer<UserApplicationSettings>(userSettingsPath);
        }

        /// <summary>
        /// The work runs synchronously and the token is not used, so the returned task is already
        /// complete.
        /// </summary>
        public Task SaveSettingAsync(CancellationToken cancellationToken = default)
        {
            var hasSaved = SaveUserSettings();
            if (hasSaved) OnSettingsSaved();
            return Task.CompletedTask;
        }

        public Task LoadSettingsAsync(CancellationToken cancellationToken = default)
        {
            UserSettings = _userSettingsSerializer.Deserialize();
            OnSettingsLoaded();
            return Task.CompletedTask;
        }

        /// <summary>
        /// Serialize with no argument writes a new default instance, and the load that follows
        /// reads it back into UserSettings.
        /// </summary>
        public async Task ResetSettingsAsync()
        {
            _userSettingsSerializer.Serialize();
            await LoadSettingsAsync(CancellationToken.None);
        }

        protected virtual void OnSettingsLoaded() => SettingsLoaded?.Invoke(this, EventArgs.Empty);
        protected virtual void OnSettingsSaved() => SettingsSaved?.Invoke(this, EventArgs.Empty);

        private bool SaveUserSettings()
        {
            // If UserSettings is not a UserApplicationSettings, the cast yields null and the
            // serializer writes a default instance instead.
            var userSettings = UserSettings as UserApplicationSettings;
            return _userSettingsSerializer.Serialize(userSettings);
        }

        /// <summary>
        /// Starts as defaults so that UserSettings is usable before the first load.
        /// </summary>
        private IUserApplicationSettings _userSettings = new UserApplicationSettings();
        private readonly ApplicationSettingsSerializer<UserApplicationSettings> _userSettingsSerializer;
        private const string USER_SETTINGS_FILE_NAME = "dosevision.user.settings.json";
    }
}
