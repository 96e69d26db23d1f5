using System.Collections.Generic;
using System.Threading.Tasks;
using ZENLEVIO.Services.CommercialPricings.Domain;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Application.Domain;

public interface ISqliteMigrationUnitOfWork : IUnitOfWork<int>
{
    void BulkInsert<EntityBase> (IEnumerable<EntityBase> entities) where EntityBase : ZENLEVIO.Services.Common.Entities.EntityBase;

    Task BulkInsertAsync<EntityBase>(IEnumerable<EntityBase> entities) where EntityBase : ZENLEVIO.Services.Common.Entities.EntityBase;
    
    void BulkDelete<EntityBase>(IEnumerable<EntityBase> entities) where EntityBase : ZENLEVIO.Services.Common.Entities.EntityBase;

    Task BulkDeleteAsync<EntityBase>(IEnumerable<EntityBase> entities) where EntityBase : ZENLEVIO.Services.Common.Entities.EntityBase;

    
    void BulkInsertOrUpdate<EntityBase>(IEnumerable<EntityBase> entities) where EntityBase : ZENLEVIO.Services.Common.Entities.EntityBase;

    Task BulkInsertOrUpdateAsync<EntityBase>(IEnumerable<EntityBase> entities) where EntityBase : ZENLEVIO.Services.Common.Entities.EntityBase;

}
