/*
 * Owns one database context on ProductSQLite.db in the app's local data folder and hands out
 * repositories that all wrap it, so one Save commits what any of them staged.
 */
namespace MileRo.Data
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using MileRo.Data.DataBase.ServerBase;

    public class UnitOfWork : IUnitOfWork, IDisposable
    {
        private readonly DatabaseContext _context;

        private string _databasePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProductSQLite.db");

        public UnitOfWork()
        {
            _context = new DatabaseContext(_databasePath);
        }

        ~UnitOfWork()
        {
            var database = _context.Database;
        }

        /*
         * LOCAL BASE DE DONNEE
         */
        public IProductLocalBdRepository<MileRo.Data.Models.Product> ProductsLocalBdRepository => new ProductLocalBdRepository<Models.Product>(_context);
        /// <summary>
        /// Each read builds a new repository object over the same context.
        /// </summary>
        public IProductLocalBdRepository<MileRo.Data.Models.ProductDetails> ProductDetailsLocalBdRepository => new ProductLocalBdRepository<Models.ProductDetails>(_context);


        /*
         * LOCAL SERVEUR BASE
         */
        public ServerBase.IProductServerRepository ProductsServerReposiroty => new DataBase.ServerBase.ProductRepository();


        /*
        * Save Context
        */
        public void Dispose()
        {
            // Afterwards the context and any repository taken from this object can no longer be
            // used.
            _context.Dispose();
            GC.SuppressFinalize(this);
        }

        public async Task Save()
        {
            // Writes all pending inserts, updates and deletes in one call.
            await _context.SaveChangesAsync();
        }
    }
}
