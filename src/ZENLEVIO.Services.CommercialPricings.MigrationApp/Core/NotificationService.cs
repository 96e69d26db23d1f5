/*
 * Shows a modal notification window on the WPF UI thread, so code on any thread can report a
 * message to the user. Only the error variant is public. The shared Instance holds no state, and
 * each call builds a new window whose content view is bound to a view model that carries the
 * message and its type.
 */
using System.Collections.Concurrent;
using System.Windows;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Views;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Core
{
    public enum NotificationType
    {
        Error,
        Warning,
        Information
    }

    public class NotificationService
    {
        public static NotificationService Instance { get; } = new NotificationService();

        public void ShowError(string message) => Show(message, NotificationType.Error);

        private static void Show(string message, NotificationType notificationType)
        {
            // Dispatcher.Invoke is synchronous and ShowDialog returns only when the window closes,
            // so the caller stays blocked until the user dismisses the dialog. The title is the
            // enum name, for example "Error".
            System.Windows.Application.Current.Dispatcher.Invoke(() => new Window
            {
                Content = new NotificationDialogView
                {
                    DataContext = new NotificationDialogViewModel { Message = message, NotificationType = notificationType }
                },
                Title = notificationType.ToString(),
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterScreen
            }.ShowDialog());
        }
    }
}
