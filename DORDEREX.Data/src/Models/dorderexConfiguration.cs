using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.SQLite;
using System.Data.SQLite.EF6;

namespace DORDEREX.Data.Models
{
    /// <summary>
    /// Registers the SQLite provider that the model's SSDL names. Found by EF because it lies in
    /// the assembly of dorderexEntities. The provider's connection returns no provider factory, so
    /// a resolver names it.
    /// </summary>
    public class dorderexConfiguration : DbConfiguration
    {
        public dorderexConfiguration()
        {
            this.SetProviderFactory("System.Data.SQLite", SQLiteFactory.Instance);
            this.SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            this.SetProviderServices("System.Data.SQLite.EF6", (DbProviderServices)SQLiteProviderFactory.Instance.GetService(typeof(DbProviderServices)));
            this.SetProviderFactoryResolver(new ProviderFactoryResolver());
        }

        private class ProviderFactoryResolver : IDbProviderFactoryResolver
        {
            public DbProviderFactory ResolveProviderFactory(DbConnection connection)
            {
                return connection is SQLiteConnection ? SQLiteProviderFactory.Instance : DbProviderFactories.GetFactory(connection);
            }
        }
    }
}
