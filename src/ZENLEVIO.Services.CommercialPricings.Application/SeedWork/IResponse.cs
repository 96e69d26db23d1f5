/*
 * Result-or-error envelope: the shown implementations derive HasError from Error alone.
 */
namespace ZENLEVIO.Services.CommercialPricings.Application.SeedWork;

public interface IResponse<TResultingValue>
{
	TResultingValue ResultingValue { get; set; }
	string Error { get; set; }
	bool HasError { get; }
}
