/*
 * Settings that Translate passes through ConverterParameter to tell ResourceStringValueConverter
 * where the key comes from and whether to flatten arguments.
 */
using System.Diagnostics.CodeAnalysis;

namespace Melnolin.Internationalization;

[ExcludeFromCodeCoverage]
internal class ResourceStringParameters
{
    #region Properties

    public string? Key { get; init; }

    public bool UseKeyBinding { get; init; }

    public bool ExpandArguments { get; init; }

    #endregion
}
