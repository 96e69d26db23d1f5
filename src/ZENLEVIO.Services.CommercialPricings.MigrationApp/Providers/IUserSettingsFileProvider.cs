/*
 * Contract for storing and reading the paths of the source and target user settings files, and for
 * checking whether each file exists.
 */
namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Providers
{
    public interface IUserSettingsFileProvider
    {
        void UpdateSourceUserSettingsFile(string filePath);
        void UpdateTargetUserSettingsFile(string filePath);
        string GetSourceUserSettingsFile();
        string GetTargetUserSettingsFile();
        bool IsSourceFileExists();
        bool IsTargetFileExists();
    }
}
