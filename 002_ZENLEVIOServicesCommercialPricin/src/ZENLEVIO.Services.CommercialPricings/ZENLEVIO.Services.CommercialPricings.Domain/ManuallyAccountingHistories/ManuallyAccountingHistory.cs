using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.ManuallyAccountingHistories;

public class ManuallyAccountingHistory : EntityBase
{
    
}
