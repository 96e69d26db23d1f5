// Stand-in for the NuGet package EFCore.BulkExtensions, which this registry does not serve.
// Only the calls the project makes (BulkInsert, BulkInsertOrUpdate, BulkDelete and their Async forms),
// done through EF Core itself: insert-or-update and delete find each row by its primary key.
using Microsoft.EntityFrameworkCore;

namespace EFCore.BulkExtensions;

public static class DbContextBulkExtensions
{
    public static void BulkInsert<T>(this DbContext context, IEnumerable<T> entities) where T : class
        => BulkInsertAsync(context, entities).GetAwaiter().GetResult();

    public static void BulkInsertOrUpdate<T>(this DbContext context, IEnumerable<T> entities) where T : class
        => BulkInsertOrUpdateAsync(context, entities).GetAwaiter().GetResult();

    public static void BulkDelete<T>(this DbContext context, IEnumerable<T> entities) where T : class
        => BulkDeleteAsync(context, entities).GetAwaiter().GetResult();

    public static async Task BulkInsertAsync<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        context.Set<T>().AddRange(entities);
        await SaveAndClearAsync(context);
    }

    public static async Task BulkInsertOrUpdateAsync<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        foreach (var entity in entities)
        {
            var existing = await FindByKeyAsync(context, entity);
            if (existing is null)
                context.Add(entity);
            else
                context.Entry(existing).CurrentValues.SetValues(entity);
        }
        await SaveAndClearAsync(context);
    }

    public static async Task BulkDeleteAsync<T>(this DbContext context, IEnumerable<T> entities) where T : class
    {
        foreach (var entity in entities)
        {
            var existing = await FindByKeyAsync(context, entity);
            if (existing is not null)
                context.Remove(existing);
        }
        await SaveAndClearAsync(context);
    }

    private static ValueTask<T?> FindByKeyAsync<T>(DbContext context, T entity) where T : class
    {
        var key = context.Model.FindEntityType(typeof(T))!.FindPrimaryKey()!;
        var values = key.Properties.Select(p => p.PropertyInfo!.GetValue(entity)).ToArray();
        return context.Set<T>().FindAsync(values);
    }

    /// <summary>
    /// This stub saves every pending change in the context, not just the given rows, then clears
    /// all its tracking, unlike EFCore.BulkExtensions, which writes the given rows with its own
    /// bulk SQL.
    /// </summary>
    private static async Task SaveAndClearAsync(DbContext context)
    {
        try
        {
            await context.SaveChangesAsync();
        }
        finally
        {
            context.ChangeTracker.Clear();
        }
    }
}
