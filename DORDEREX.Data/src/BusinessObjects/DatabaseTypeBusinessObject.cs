/*
 * Reads database type rows through the inherited _db context, either as key-ordered lists or as
 * one row by key. The lists are returned as deferred queries, so they run only when enumerated and
 * need the context to still be open then.
 */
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
            // Keeps rows whose Inactive is false or null, so a type with no flag set counts as
            // active.
            return _db.DatabaseTypes.Where(dt => dt.Inactive != true).OrderBy(dt => dt.DatabaseTypePK);
        }

        public IEnumerable<DatabaseType> GetAllDatabaseTypes()
        {
            return _db.DatabaseTypes.OrderBy(dt => dt.DatabaseTypePK);
        }

        public DatabaseType GetDatabaseType(int? DatabaseTypePK)
        {
            // Returns null when no row has the given key.
            return _db.DatabaseTypes.Where(dt => dt.DatabaseTypePK == DatabaseTypePK).FirstOrDefault();
        }
        #endregion
    }
}
