/*
 * Entity Framework Core context over a caller-chosen SQLite file, exposing products and
 * composition details and creating the schema when built.
 */
namespace MileRo.Data
{
    using Microsoft.EntityFrameworkCore;
    using MileRo.Data.Models;

    public class DatabaseContext : DbContext
    {
        private readonly string _databasePath;

        public DbSet<Models.Product> Products { get; set; }
        public DbSet<Models.ProductDetails> ProductDetails { get; set; }

        public DatabaseContext(string databasePath)
        {
            this._databasePath = databasePath;
            // Runs after the path is stored, because creating the database calls OnConfiguring,
            // which reads it.
            Database.EnsureCreated();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseSqlite("Filename=" + _databasePath);
        }
    }
}
