/*
 * Prism pub/sub events, delivered through the event aggregator, that announce a finished migration
 * step, the end of the whole migration, and progress. Each event carries its payload type.
 */
using Prism.Events;
using ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents.Payloads;

namespace ZENLEVIO.Services.CommercialPricings.MigrationApp.PubSubEvents
{
    public class MigrationStepCompletedEvent : PubSubEvent<MigrationStepCompletedPayload> { }
    public class MigrationCompletedEvent : PubSubEvent<MigrationCompletedPayload> { }
    public class MigrationProgressEvent : PubSubEvent<MigrationProgressPayload> { }
}
