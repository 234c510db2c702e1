/*
 * Builds and takes apart the colon-separated keys that ResourceLocalizationManager parses, using
 * the same Type_Value naming as EnumDisplayNameBinding for enum entries.
 */
using System;

namespace Melnolin.Internationalization;

public static class ResourceStringKey
{
    private const string KEY_SEPARATOR = ":";
    private const string TYPE_SEPARATOR = "_";

    /// <summary>
    /// Create("App", "Strings", Color.Red) gives App:Strings:Color_Red.
    /// </summary>
    public static string Create<T>(string assembly, string dictionary, T value) where T : Enum
    {
        string name = $"{value.GetType().Name}{TYPE_SEPARATOR}{value}";
        return Combine(assembly, dictionary, name);
    }

    public static string Combine(string assembly, string dictionary, string name)
    {
        return $"{assembly}{KEY_SEPARATOR}{dictionary}{KEY_SEPARATOR}{name}";
    }

    public static string[] Split(string key)
    {
        return key.Split(KEY_SEPARATOR, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    }

    public static (string assembly, string dictionary, string name) Decompose(string key)
    {
        var parts = Split(key);
        // Needs at least three non-empty parts; any parts beyond the third are ignored.
        return (parts[0], parts[1], parts[2]);
    }
}
