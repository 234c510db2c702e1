/*
 * Tests string lookup through the LocalizationManager singleton, using keys of the form
 * assembly:dictionary:name resolved from the test assembly's resources.
 */
using System.Globalization;
using Melnolin.Internationalization;

namespace Melnolin.Tests.Internationalization;

public class LocalizationManagerTests
{
    private const string Dictionary = "Melnolin.Tests:Internationalization.Strings";

    [Theory]
    [InlineData("en", "Return nothing")]
    [InlineData("de-DE", "Nichts zurückgeben")]
    public void GetStringLooksUpTheKeyInTheCulture(string culture, string expected)
    {
        var key = ResourceStringKey.Create("Melnolin.Tests", "Internationalization.Strings", LookupFailureMode.ReturnNull);

        Assert.Equal(expected, LocalizationManager.Instance.GetString(key, CultureInfo.GetCultureInfo(culture)));
    }

    /// <summary>
    /// By default a failed lookup returns a reason text instead of throwing. A blank key, a key
    /// with only two parts, an unknown assembly, an unknown dictionary and an unknown name each
    /// return their own text.
    /// </summary>
    [Theory]
    [InlineData(" ", "Localisation key has not been specified")]
    [InlineData("Melnolin.Tests:Strings", "Invalid Key")]
    [InlineData("No.Such.Assembly:Strings:Name", "INVALID ASSEMBLY NAME")]
    [InlineData("Melnolin.Tests:NoSuchDictionary:Name", "Missing manifest resource")]
    [InlineData(Dictionary + ":NoSuchName", "Key not found.")]
    public void FailedLookupsReturnTheirReasonByDefault(string key, string expected) =>
        Assert.Equal(expected, LocalizationManager.Instance.GetString(key, CultureInfo.InvariantCulture));

    [Fact]
    public void FailureModesReturnNullOrThrow()
    {
        var key = Dictionary + ":NoSuchName";

        // The same missing name gives null with ReturnNull and a ResourceLocalizationException
        // with ThrowError.
        Assert.Null(LocalizationManager.Instance.GetString(key, CultureInfo.InvariantCulture, LookupFailureMode.ReturnNull));
        Assert.Throws<ResourceLocalizationException>(() => LocalizationManager.Instance.GetString(key, CultureInfo.InvariantCulture, LookupFailureMode.ThrowError));
    }
}
