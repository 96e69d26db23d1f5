/*
 * Log entry holding an event type code, a short message, full text and its timestamp.
 */
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.Logs;

public class Log : EntityBase
{
    public long Id { get; set; }
    public int EventType { get; set; }
    public string? FullText { get; set; }
    public DateTime LogTimestamp { get; set; }
    public string? Message { get; set; }
}
