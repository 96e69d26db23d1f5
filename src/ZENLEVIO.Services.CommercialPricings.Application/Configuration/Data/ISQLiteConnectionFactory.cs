/*
 * Single-method contract that supplies a System.Data IDbConnection to its callers.
 */
using System.Data;

namespace ZENLEVIO.Services.CommercialPricings.Application.Configuration.Data;

public interface ISQLiteConnectionFactory
{
	IDbConnection GetOpenConnection();
}
