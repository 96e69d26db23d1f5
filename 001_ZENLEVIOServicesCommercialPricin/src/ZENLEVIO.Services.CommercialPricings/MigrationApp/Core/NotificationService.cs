using System.Collections.Concurrent;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Core
{
    public enum NotificationType
    {
        Error,
        Warning,
        Information
    }
}
