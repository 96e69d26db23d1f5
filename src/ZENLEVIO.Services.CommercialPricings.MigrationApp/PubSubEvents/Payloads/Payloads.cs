/*
 * Payloads carried by the migration events: a shared base with a name and an error message, an
 * empty completion marker, progress figures, and step results with a count.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents.Payloads
{
    public abstract class PayloadBase
    {
        public string Name { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Any non-empty ErrorMessage means an error. Both null and "" mean success.
        /// </summary>
        public bool HasError => !string.IsNullOrEmpty(ErrorMessage);
    }

    public class MigrationCompletedPayload
    {
    }

    [SuppressMessage("Style", "IDE0290:Use primary constructor", Justification = "<Pending>")]
    public class MigrationProgressPayload : PayloadBase
    {
        public int Count { get; set; }
        public int Remaining { get; set; }
        public decimal Percentage { get; set; }
        /// <summary>
        /// Percentage is a fraction: 0.456 formats as about "46 %", with spacing and the symbol set
        /// by the current culture.
        /// </summary>
        public string PercentageText => Percentage.ToString("P0");
        public string Message { get; set; }
        public bool IsProgressIndeterminate { get; set; }

        /// <summary>
        /// Scales the fraction to 0–100 for progress display: 0.45678 becomes 45.678, which rounds
        /// to 45.68.
        /// </summary>
        public double ConvertPercentageToDouble() => Math.Round(Convert.ToDouble(Percentage * 100), 2);
    }

    public class MigrationStepCompletedPayload : PayloadBase
    {
        public int Count { get; set; }
        public bool IsUserSettingStep { get; set; }
    }
}
