using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Domain.Logs;

public class Log : EntityBase
{
}
