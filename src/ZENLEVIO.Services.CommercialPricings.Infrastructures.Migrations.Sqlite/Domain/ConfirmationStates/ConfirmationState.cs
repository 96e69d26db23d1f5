/*
 * Subclasses the domain ConfirmationState so EF Core maps it for migration. Id is supplied by the
 * caller, and both tracking-history collections are hidden from the model, so only scalar columns
 * remain. Each override only forwards to the base property, so domain logic still applies.
 */
using ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationTrackingHistories;
using System.Collections.Generic;
using DomainModel = ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationStates;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain.ConfirmationStates;

public class ConfirmationState : DomainModel.ConfirmationState
{
    /// <summary>
    /// DatabaseGeneratedOption.None makes EF Core insert the Id as given rather than asking SQLite
    /// for one, so source keys are kept; a repeated Id breaks the primary key.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None)]
    public override long Id { get => base.Id; set => base.Id = value; }

    /// <summary>
    /// NotMapped on these navigation collections stops EF Core from building relationships or
    /// foreign keys from them.
    /// </summary>
    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override ICollection<ConfirmationTrackingHistory> ConfirmationTrackingHistoryNewStateNavigations { get => base.ConfirmationTrackingHistoryNewStateNavigations; set => base.ConfirmationTrackingHistoryNewStateNavigations = value; }

    [System.ComponentModel.DataAnnotations.Schema.NotMapped]
    public override ICollection<ConfirmationTrackingHistory> ConfirmationTrackingHistoryPrevStateNavigations { get => base.ConfirmationTrackingHistoryPrevStateNavigations; set => base.ConfirmationTrackingHistoryPrevStateNavigations = value; }
}
