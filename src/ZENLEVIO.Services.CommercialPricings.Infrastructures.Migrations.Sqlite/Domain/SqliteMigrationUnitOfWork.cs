/*
 * Exposes SqliteMigrationDbContext through ISqliteMigrationUnitOfWork. Insert, delete and
 * insert-or-update for any EntityBase type go to the EFCore.BulkExtensions methods, sync or async,
 * and CommitAsync saves tracked changes. Bulk calls write straight to the database and skip the
 * change tracker, so they need no CommitAsync. CommitAsync only saves entities that were added or
 * attached to the context.
 */
using EFCore.BulkExtensions;
using ZENLEVIO.Services.CommercialPricings.Application.Domain;
using ZENLEVIO.Services.CommercialPricings.Domain;
using ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Database;
using ZENLEVIO.Services.Common.Entities;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace ZENLEVIO.Services.CommercialPricings.Infrastructures.Migrations.Sqlite.Domain
{
    public class SqliteMigrationUnitOfWork : ISqliteMigrationUnitOfWork
    {
        /// <summary>
        /// One context serves every call on this instance, so bulk work and tracked changes share
        /// its connection.
        /// </summary>
        private readonly SqliteMigrationDbContext _context;

        public SqliteMigrationUnitOfWork(SqliteMigrationDbContext context) => _context = context;

        public void BulkDelete<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase
            => _context.BulkDelete(entities);

        public async Task BulkDeleteAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase
            => await _context.BulkDeleteAsync(entities);

        public void BulkInsert<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase
            => _context.BulkInsert(entities);

        public async Task BulkInsertAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase
             => await _context.BulkInsertAsync(entities);

        /// <summary>
        /// Insert-or-update matches existing rows by primary key, so entities with supplied Ids
        /// update those rows and the rest are inserted.
        /// </summary>
        public void BulkInsertOrUpdate<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase
             => _context.BulkInsertOrUpdate(entities);

        public async Task BulkInsertOrUpdateAsync<TEntity>(IEnumerable<TEntity> entities) where TEntity : EntityBase
             => await _context.BulkInsertOrUpdateAsync(entities);

        /// <summary>
        /// Returns the number of state entries SaveChanges wrote, which is 0 when nothing is
        /// tracked.
        /// </summary>
        public async Task<int> CommitAsync(CancellationToken cancellationToken = default)
            => await _context.SaveChangesAsync(cancellationToken);
    }
}
