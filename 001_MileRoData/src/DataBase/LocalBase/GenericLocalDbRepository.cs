/*
 * Wraps one Entity Framework Core entity set from a DatabaseContext and offers reading, inserting,
 * updating and deleting on it. Each write that changes something calls SaveChanges at once, so
 * every call is its own commit. Reads and the lookups before deletes use AsNoTracking, so the
 * entities they return are not tracked by the context.
 */
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace MileRo.Data.DataBase.LocalBase
{
    public class GenericLocalDbRepository<T> : IGenericLocalDbRepository<T> where T : class
    {
        private readonly DatabaseContext _context;
        private readonly DbSet<T> _db;

        public GenericLocalDbRepository(DatabaseContext context)
        {
            _context = context;
            _db = _context.Set<T>();
            
        }

        public async Task DelelteAllAsync()
        {
           // Entities are loaded untracked, and RemoveRange then attaches them as Deleted.
           // SaveChanges is skipped when the table is empty.
           var entities = await _db.AsNoTracking().ToListAsync();
            if (entities.Any())
            {
                _db.RemoveRange(entities);
                 _context.SaveChanges();
            }
        }

        public async Task DeleteAsync(Expression<Func<T, bool>> predicate = null)
        {
            // Only the first match is removed. With no match, nothing is saved.
            var entity = await _db.AsNoTracking().FirstOrDefaultAsync(predicate ?? (x => true));
            if (entity != null)
            {
                _db.Remove(entity);
                 _context.SaveChanges();
            }
        }

        public Task DeleteAsync(T entity)
        {
            _db.Remove(entity);
            _context.SaveChanges();
            return Task.CompletedTask;
        }

        public async Task<List<T>> GetAsync(Expression<Func<T, bool>> predicate = null)
        {
            // Without a predicate the whole set is returned. Results are untracked, so editing
            // them changes nothing until they are passed to UpdateAsync.
            IQueryable<T> query = _db;
            if (predicate != null)
            {
                query = query.Where(predicate);
            }

            return await query.AsNoTracking().ToListAsync();
        }

        public async Task InsertAsync(T entity)
        {
            try
            {
                await _db.AddAsync(entity);
                 _context.SaveChanges();
            }
            catch (Exception ex)
            {
                // Only the message of the caught exception is kept, prefixed with the class and
                // method names. The exception itself is not attached as inner.
                throw new Exception("Class : GenericLocalDbRepository - Fct : InsertAsync - " + ex.Message);
            }
        }

        public async Task InsertRangeAsync(IEnumerable<T> entity)
        {
            try
            {
                await _db.AddRangeAsync(entity);
                 _context.SaveChanges();
            }
            catch (Exception ex)
            {
                throw new Exception("Class : GenericLocalDbRepository - Fct : InsertRangeAsync - " + ex.Message);
            }
        }

        public  void UpdateAsync(T entity)
        {
            // Detaching first lets Update attach this instance as Modified, so every column of the
            // entity is written by the following SaveChanges.
            _context.Entry(entity).State = EntityState.Detached;

            _db.Update(entity);
            _context.SaveChanges();
        }
    }
}
