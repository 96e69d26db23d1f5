/*
 * Confirmation file type that adds no members to the EntityBase it derives from.
 */
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ConfirmationFiles;

public class ConfirmationFile : EntityBase
{
}
