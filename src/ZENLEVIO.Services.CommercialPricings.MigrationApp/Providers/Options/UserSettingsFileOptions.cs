/*
 * Settings that describe the user settings of the source and the destination install: product and
 * executable names, an executable path, company and version for each side, and the settings file
 * name.
 */
using System.Diagnostics.CodeAnalysis;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers.Options
{
    [SuppressMessage("Style", "IDE0290:Use primary constructor", Justification = "<Pending>")]
    public class UserSettingsFileOptions
    {
        public string ProductName { get; set; }
        public string ExecutableName { get; set; }
        public string SourceExecutablePath { get; set; }
        public string DestinationExecutablePath { get; set; }
        public string SourceCompany { get; set; }
        public string DestinationCompany { get; set; }
        public string SourceVersion { get; set; }
        public string DestinationVersion { get; set; }
        public string FileName { get; set; }
    }
}
