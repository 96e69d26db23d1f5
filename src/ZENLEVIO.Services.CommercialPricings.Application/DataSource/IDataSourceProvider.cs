/*
 * Gets and sets a connection string, plus a boolean connectivity check.
 */
namespace ZENLEVIO.Services.CommercialPricings.Application.DataSource;

public interface IDataSourceProvider
{
	string GetConnectionString();

	void SetConnectionString(string connectionString);
	
	bool CanConnect();
}
