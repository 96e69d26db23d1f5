/*
 * Wraps the Access database context so callers can swap its connection string, test whether the
 * database opens, and check whether it is a Jet-provider file. The connection string set through
 * SetConnectionString is the one IsJet later reads, so set it before calling IsJet.
 */
using ZENLEVIO.Services.CommercialPricings.Application.DataSource;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.Database;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Access.DataSource;

public class AccessDataSourceProvider : IAccessDataSourceProvider
{
    private readonly AccessDbContext _dbContext;
    private readonly ILogger<AccessDataSourceProvider> _logger;
    private readonly IConfiguration _configuration;

    public AccessDataSourceProvider(AccessDbContext accessDbContext, IConfiguration configuration, ILogger<AccessDataSourceProvider> logger)
    {
        _dbContext = accessDbContext;
        _configuration = configuration;
        _logger = logger;
    }

    public void SetConnectionString(string connectionString)
    {
        _dbContext.Database.SetConnectionString(connectionString);
    }

    public string GetConnectionString()
    {
        return _dbContext.Database.GetConnectionString()!;
    }

    public bool CanConnect()
    {
        try
        {
            // Opening explicitly makes a failure to open throw, so the exception is logged below,
            // while the final CanConnect call supplies the actual result. Any exception on this
            // path yields false.
            _dbContext.Database.OpenConnection();
            _dbContext.Database.CloseConnection();
            return _dbContext.Database.CanConnect();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Access db kann nicht geöffnet werden");
            return false;
        }
    }

    public bool IsJet()
    {
        var format = ".adp,.adn,.accdb,.laccdb,.accdw,.accdc,.accda,.accdr,.accdt,.mdb,.mda,.mdw,.mdf,.mde,.accde,.mam,.mad,.maq,.mar,.mat,.maf".Split(',').ToList();
        // The whole connection string is treated as a file path. For example, a string ending in
        // "prices.MDB" gives ".MDB".
        var mdbFileExtension = new FileInfo(GetConnectionString()).Extension;
        // Both checks must pass: the provider must be Jet, and the extension must be in the list,
        // compared ignoring case. So ".MDB" matches ".mdb".
        return _dbContext.Database.IsJet() && format.Contains(mdbFileExtension, StringComparer.CurrentCultureIgnoreCase);
    }
}
