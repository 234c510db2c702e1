/*
 * Contract for resolving a localization key to text for a given culture.
 */
using System.Globalization;
namespace Melnolin.Internationalization;

public interface ILocalizationProvider
{
    #region Methods

    string? GetString(string key, CultureInfo culture);

    #endregion
}
