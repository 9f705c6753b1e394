/*
 * Declares a local-store contract for products with optional lists of include names. It covers
 * filtered reads, lookup of one item, existence checks, inserts, and deletion by expression, id or
 * range. Update and DeleteRange are synchronous, while the other members return tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MileRo.Data.Models;

namespace MileRo.Data
{
    public interface IProductLocalBdRepository<T> where T : class
    {
        Task<List<T>> GetAll(
                Expression<Func<T, bool>> expression = null,
                List<string> includes = null);
        Task<T> GetProductInfoAsync(
        Expression<Func<T, bool>> expression,
        List<string> includes = null);

        Task Insert(T entity);
        Task InsertRange(IEnumerable<T> entities);

        Task Delete(Expression<Func<T, bool>> expression = null);

        Task Delete(int id);

        void DeleteRange(IEnumerable<T> entities);

        void Update(T entity);

        Task<bool> IsExist(Expression<Func<T, bool>> expression);

    }
}
