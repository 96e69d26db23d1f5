/*
 * Unit of work over int keys that adds three bulk operations, insert, delete and insert-or-update,
 * each offered as a synchronous method and a Task-returning counterpart. Every method takes a
 * sequence of entities and limits the type parameter to EntityBase subclasses.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ZENLEVIO.Services.CommercialPricings.Domain;
using ZENLEVIO.Services.Common.Entities;

namespace ZENLEVIO.Services.CommercialPricings.Application.Domain;

public interface ISqliteMigrationUnitOfWork : IUnitOfWork<int>
{
    void BulkInsert<TEntity> (IEnumerable<TEntity> entities) where TEntity : EntityBase;

    Task BulkInsertAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase;
    
    void BulkDelete<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase;

    Task BulkDeleteAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase;

    
    void BulkInsertOrUpdate<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase;

    Task BulkInsertOrUpdateAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase;

}
