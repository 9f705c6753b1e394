/*
 * Declares the contract GenericLocalDbRepository implements: predicate-filtered reads, single and
 * bulk inserts, update, delete by predicate or instance, and delete-all. UpdateAsync returns void,
 * so it cannot be awaited.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace MileRo.Data.DataBase.LocalBase
{
    public interface IGenericLocalDbRepository<T> where T : class
    {
        Task<List<T>> GetAsync(Expression<Func<T, bool>> predicate = null);
        Task InsertAsync(T entity);
        Task InsertRangeAsync(IEnumerable<T> entity);
        void UpdateAsync(T entity);
        Task DeleteAsync(Expression<Func<T, bool>> predicate = null);
        Task DeleteAsync(T entity);
        Task DelelteAllAsync();
    }
}
