/*
 * Adds a Jet-file check to the general data source provider contract.
 */
using ZENLEVIO.Services.CommercialPricings.Application.DataSource;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.DataSource;

public interface IAccessDataSourceProvider : IDataSourceProvider
{
    bool IsJet();
}
