using DORDEREX.Data.Models;
using System.Collections.Generic;
using System.Linq;

namespace DORDEREX.Data.BusinessObjects
{
    public class DatabaseTypeBusinessObject : BaseBusinessObject
    {
        #region Constructors
        public DatabaseTypeBusinessObject()
        {
        }

        public DatabaseTypeBusinessObject(dorderexEntities context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods
        public IEnumerable<DatabaseType> GetActiveDatabaseTypes()
        {
            // Inactive is nullable, so "!= true" keeps rows where it is false or null; null counts
            // as active.
            var ie = _db.DatabaseTypes.Where(dt => dt.Inactive != true).OrderBy(dt => dt.DatabaseTypePK);
            return ie;
        }

        public IEnumerable<DatabaseType> GetAllDatabaseTypes()
        {
            var ie = _db.DatabaseTypes.OrderBy(dt => dt.DatabaseTypePK);
            return ie;
        }

        public DatabaseType GetDatabaseType(int? DatabaseTypePK)
        {
            // Returns null when no row matches or when DatabaseTypePK is null.
            var x = _db.DatabaseTypes.Where(dt => dt.DatabaseTypePK == DatabaseTypePK).FirstOrDefault();
            return x;
        }
        #endregion
    }
}
