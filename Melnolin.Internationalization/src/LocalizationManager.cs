/*
 * Process-wide entry point for string lookups. The single instance forwards each key to a
 * ResourceLocalizationManager. Any exception becomes null, the exception message, or a rethrow,
 * according to the failure mode.
 */
using System;
using System.Globalization;
using System.Threading;

namespace Melnolin.Internationalization
{
    public sealed class LocalizationManager : ILocalizationManager
    {
        #region Fields
        /// <summary>
        /// ExecutionAndPublication makes the factory run only once, even when several threads read
        /// Instance first.
        /// </summary>
        private static readonly Lazy<LocalizationManager> LazyLocalizationManagerInstance = new(LocalizationManagerFactory, LazyThreadSafetyMode.ExecutionAndPublication);

        #endregion

        #region Properties

        public ILocalizationProvider LocalizationProvider { get; } = new ResourceLocalizationManager();

        public static LocalizationManager Instance => LazyLocalizationManagerInstance.Value;

        /// <summary>
        /// With the default ReturnString, a failed lookup displays the exception message, such as
        /// Invalid Key, instead of throwing.
        /// </summary>
        public LookupFailureMode LookupFailureMode { get; set; } = LookupFailureMode.ReturnString;
        #endregion

        #region Constructors

        private LocalizationManager()
        {
        }

        #endregion

        #region Methods
        private static LocalizationManager LocalizationManagerFactory() => new();
        #endregion

        /// <summary>
        /// Uses the current LookupFailureMode property; the overload below lets a caller override
        /// it for a single call.
        /// </summary>
        public string? GetString(string key, CultureInfo culture) => GetString( key,  culture,  LookupFailureMode);

        public string? GetString(string key, CultureInfo culture, LookupFailureMode lookupFailureMode)
        {
            try
            {
                return LocalizationProvider.GetString(key, culture);
            }
            catch (Exception exception)
            {
                switch (lookupFailureMode)
                {
                    case LookupFailureMode.ReturnNull:
                        return null;
                    case LookupFailureMode.ReturnString:
                        return exception.Message;
                    case LookupFailureMode.ThrowError:
                    default:
                        // A bare throw keeps the original stack trace; undefined enum values also
                        // fall through to this rethrow.
                        throw;
                }
            }
        }
    }
}
