/*
 * Answers the account-information count query by picking one of two injected services from the
 * request's DbContextType and awaiting its CountAsync. The count is wrapped in an
 * AccountInformationCountDto inside the response. Any exception from either service is caught and
 * returned as the response's Error text instead of propagating, so callers check HasError rather
 * than catching.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using ZENLEVIO.Services.CommercialPricings.Application.Domain.AccountInformations;
using ZENLEVIO.Services.CommercialPricings.Application.SeedWork;

namespace ZENLEVIO.Services.CommercialPricings.Application.AccountInformationCounts.GetAccountInformationCount;

public class GetAccountInformationCountQueryHandler : IRequestHandler<GetAccountInformationCountQuery, GetAccountInformationCountResponse>
{
	private readonly ISqliteAccountInformationService _sqliteAccountInformationService;
	private readonly IAccessAccountInformationService _accessAccountInformationService;


	public GetAccountInformationCountQueryHandler(ISqliteAccountInformationService sqliteAccountInformationService
		, IAccessAccountInformationService accessAccountInformationService)
	{
		_sqliteAccountInformationService = sqliteAccountInformationService;
		_accessAccountInformationService = accessAccountInformationService;
	}

	public async Task<GetAccountInformationCountResponse> Handle(GetAccountInformationCountQuery request, CancellationToken cancellationToken)
	{
		try
		{
			// Starts at 0, so a ContextType matching neither case returns a count of 0 with no
			// error.
			var count = 0;

			switch (request.ContextType)
			{
				case DbContextType.Sqlite:
					count = await  _sqliteAccountInformationService.CountAsync(cancellationToken);
					break;
				case DbContextType.Access:
					count = await _accessAccountInformationService.CountAsync(cancellationToken);
					break;
			}

			return new GetAccountInformationCountResponse()
			{
				ResultingValue = new AccountInformationCountDto()
				{
					Count = count
				}
			};
		}
		catch (Exception ex)
		{
			// Only the message is kept; ResultingValue stays null, so HasError must be checked
			// before reading Count.
			return new GetAccountInformationCountResponse()
			{
				Error = ex.Message
			};
		}
	}
}
