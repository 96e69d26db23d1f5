/*
 * Holds the message and kind of a notification for binding. It also exposes the kind as three
 * boolean flags, so a view can bind each flag on its own.
 */
using ZENLEVIO.Services.CommercialPricings.MigrationApp.Core;
using Prism.Commands;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.ViewModels
{
    public class NotificationDialogViewModel : ViewModelBase
    {
        #region Private Members

        private string _message;
        private NotificationType _notificationType;

        #endregion

        #region Public Properties

        public string Message
        {
            get { return _message; }
            set { SetProperty(ref _message, value); }
        }

        public NotificationType NotificationType
        {
            get { return _notificationType; }
            set
            {
                // SetProperty returns true only when the value changed, and the three derived
                // flags are then re-announced. They have no backing fields, so they would not
                // notify otherwise.
                if (SetProperty(ref _notificationType, value))
                {
                    RaisePropertyChanged(nameof(IsError));
                    RaisePropertyChanged(nameof(IsWarning));
                    RaisePropertyChanged(nameof(IsInformation));
                }
            }
        }

        public bool IsError
        {
            get { return NotificationType == NotificationType.Error; }
        }

        public bool IsWarning
        {
            get { return NotificationType == NotificationType.Warning; }
        }

        public bool IsInformation
        {
            get { return NotificationType == NotificationType.Information; }
        }

        #endregion
    }
}
