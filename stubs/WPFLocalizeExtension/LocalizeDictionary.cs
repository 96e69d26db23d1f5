// Stand-in for the NuGet package WPFLocalizeExtension (not served here): LocalizeDictionary reads a named
// assembly's embedded resources "*.{dictionary}.resources", with only the members the program calls.
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace WPFLocalizeExtension.Engine;

public class LocalizeDictionary
{
    public static LocalizeDictionary Instance { get; } = new();

    public CultureInfo Culture { get; set; } = CultureInfo.CurrentUICulture;

    public object? GetLocalizedObject(string assemblyName, string dictionary, string key, CultureInfo culture)
    {
        var assembly = Assembly.Load(assemblyName);
        var resourceName = assembly.GetManifestResourceNames().Single(name => name.EndsWith($".{dictionary}.resources"));
        return new ResourceManager(resourceName[..^".resources".Length], assembly).GetObject(key, culture);
    }
}
