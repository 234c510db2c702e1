/*
 * Resolves keys of the form assembly:dictionary:name against resources in assemblies already
 * loaded into the app domain. It builds a new ResourceManager on each call and reports every
 * failure as an exception rather than a null result.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
namespace Melnolin.Internationalization;

public sealed class ResourceLocalizationManager : ILocalizationProvider
{
    private static Assembly? FindAssemblyInCurrentAppDomainByName(string assemblyName)
    {
        // Compares the simple assembly name and takes the first match; assemblies not yet loaded
        // are not found.
        return AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(x => x.GetName().Name == assemblyName);
    }
    public string? GetString(string key, CultureInfo culture)
    {
        if (string.IsNullOrWhiteSpace(key)) throw new MissingResourceLocalizationKeyException();

        // Empty pieces are dropped and spaces trimmed, so App::Strings:Name still gives three
        // parts, while a name that itself holds a colon gives four and is rejected.
        var splitKey = key.Split(":", StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (splitKey.Length != 3)
        {
            throw new ResourceLocalizationException("Invalid Key");
        }

        var assembly = FindAssemblyInCurrentAppDomainByName(splitKey[0]);

        if (assembly == null)
        {
            throw new ResourceLocalizationException("INVALID ASSEMBLY NAME");
        }

        // For App:Strings:Color_Red the base name is App.Strings, looked up inside the assembly
        // named App, and Color_Red is the resource name.
        var resourceManager = new ResourceManager($"{splitKey[0]}.{splitKey[1]}", assembly);

        try
        {
            var result = resourceManager.GetString(splitKey[2], culture);
            if (result == null)
            {
                throw new ResourceLocalizationException($"Key not found.");
            }

            return result;
        }
        catch (MissingManifestResourceException mmre)
        {
            throw new ResourceLocalizationException("Missing manifest resource", mmre);
        }
    }
}
