/*
 * Generic repository for one entity type over a shared context. Reads run untracked and can
 * eagerly load navigation properties named as strings; inserts, deletes and updates only mark
 * entities in the context, which writes them when saved.
 */
namespace MileRo.Data
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Microsoft.EntityFrameworkCore;
    public class ProductLocalBdRepository<T> : IProductLocalBdRepository<T>
        where T : class
    {
        private readonly DatabaseContext _context;
        private readonly DbSet<T> _db;

        public ProductLocalBdRepository(DatabaseContext context)
        {
            this._context = context;
            this._db = _context.Set<T>();
        }

        // SELECT
        public async Task<T> GetProductInfoAsync(Expression<Func<T, bool>> expression, List<string> includes = null)
        {
            IQueryable<T> query = this._db;
            // Each name, such as "ProductDetails" for a product, adds a navigation to load.
            if (includes != null) {
                foreach (var include in includes)
                {
                    query = query.Include(include);
                }
            }
            // AnyAsync checks for a match, then FirstOrDefaultAsync fetches it, two queries; no
            // match returns null. Edits to the untracked result are lost unless passed to Update.
            return await query.AsNoTracking().AnyAsync(expression) ?
              await query.AsNoTracking().FirstOrDefaultAsync(expression)
              : null;
        }
        public async Task<List<T>> GetAll(Expression<Func<T, bool>> expression = null, List<string> includes = null)
        {
                IQueryable<T> query = this._db;
                if (includes != null)
                {
                    foreach (var include in includes)
                    {
                        query = query.Include(include);
                    }
                }
                if (expression != null)
                {
                    query = query.Where(expression);
                }
                // A null expression returns every row.
                return await query.AsNoTracking().ToListAsync();
        }

        // INSERT
        public async Task Insert(T entity)
        {
            try
            {
                // Only marks the entity Added; the row is written on save.
                await this._db.AddAsync(entity);
            }
            catch (Exception e)
            {
                // The new message names class and method, then the original message.
                throw new Exception($"Class : ProductLocalBdRepository - Fct : Insert - { e.Message }");
            }
        }
        public async Task InsertRange(IEnumerable<T> entities)
        {
            try
            {
                await this._db.AddRangeAsync(entities);
            }
            catch (Exception e)
            {
                throw new Exception($"Class : ProductLocalBdRepository - Fct : InsertRange - { e.Message }");
            }
        }

        // DELETE
        public async Task Delete(Expression<Func<T, bool>> expression)
        {
            // The untracked copy is detached, attached and removed, leaving it marked Deleted; no
            // match does nothing.
            T entity = await this._db.AsNoTracking().FirstOrDefaultAsync(expression ?? (x => true));
            if (entity != null)
            {
                this._context.Entry(entity).State = EntityState.Detached;
                this._db.Attach(entity);
                this._db.Remove(entity);
            }
        }
        public async Task Delete(int id)
        {
            // FindAsync searches by primary key, checking tracked entities before querying.
            T entity = await this._db.FindAsync(id);
            if (entity != null)
            {
                this._db.Remove(entity);
            }
        }
        public void DeleteRange(IEnumerable<T> entities)
        {
            this._db.RemoveRange(entities);
        }

        // UPDATE
        public  void Update(T entity)
        {
            this._db.Attach(entity);
            // Marking the whole entity Modified makes the save write every column.
            this._context.Entry(entity).State = EntityState.Modified;
        }

        // ISEXIST
        public async Task<bool> IsExist(Expression<Func<T, bool>> expression) {
            // Returns true when at least one row matches.
            return await this._db.AnyAsync(expression);
        }
    }
}
