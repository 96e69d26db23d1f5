/*
 * Singleton that looks up text in the "Strings" resource of this assembly through the
 * WPFLocalizeExtension dictionary, in the dictionary's current culture. A second indexer also
 * fills in format placeholders.
 */
using System;
using System.Reflection;
using WPFLocalizeExtension.Engine;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.Resources
{
    public class LocalizedStrings
    {
        private LocalizedStrings()
        {
        }

        public static LocalizedStrings Instance { get; } = new LocalizedStrings();


        public string this[string key]
        {
            get
            {
                var assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
                // The as cast gives null when the stored value is not a string.
                return LocalizeDictionary.Instance.GetLocalizedObject(assemblyName, "Strings", key, LocalizeDictionary.Instance.Culture) as string;
            }
        }

        public string this[string key, params object[] args]
        {
            get
            {
                string baseMessage = this[key];

                // If the placeholders don't fit args, for example "{1}" with only one argument,
                // the unformatted text is returned instead of an exception being thrown.
                try
                {
                    return string.Format(baseMessage, args);
                }
                catch (Exception)
                {
                    return baseMessage;
                }
            }
        }
    }
}
