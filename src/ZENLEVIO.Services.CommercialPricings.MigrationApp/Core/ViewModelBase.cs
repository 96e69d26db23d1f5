/*
 * Base class for view models that adds two change-notifying properties through Prism's
 * SetProperty: the language used for XAML formatting and a busy flag.
 */
using Prism.Mvvm;
using System.Threading;
using System.Windows.Markup;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Core
{
    public abstract class ViewModelBase : BindableBase
    {
        /// <summary>
        /// Set from the culture of the thread that creates the view model, and only the two-letter
        /// code is kept, so fr-FR gives "fr" and the region part is dropped.
        /// </summary>
        private XmlLanguage _xmlLanguage = XmlLanguage.GetLanguage(Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName);
        private bool _isBusy;

        public XmlLanguage XmlLanguage
        {
            get { return _xmlLanguage; }
            set { SetProperty(ref _xmlLanguage, value); }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { SetProperty(ref _isBusy, value); }
        }
    }
}
