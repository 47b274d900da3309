using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace DORDEREX.Data.Models
{
    public class dorderexEntities : DbContext
    {
        /// <summary>
        /// Uses the connection string named dorderexEntities in the config file.
        /// </summary>
        public dorderexEntities()
            : base("name=dorderexEntities")
        {
        }

        /// <summary>
        /// Throwing here stops the model being built by code-first; the mapping must come from the
        /// configured model.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        public DbSet<DatabaseType> DatabaseTypes { get; set; }
        public DbSet<Project> Projects { get; set; }
    }
}
