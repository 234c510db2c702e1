/*
 * Extends the provider contract with the provider that lookups go to and a switchable failure
 * policy.
 */
namespace Melnolin.Internationalization
{
    public interface ILocalizationManager : ILocalizationProvider
    {
        ILocalizationProvider LocalizationProvider { get; }

        LookupFailureMode LookupFailureMode { get; set; }
    }
}
