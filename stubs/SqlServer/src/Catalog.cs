// STAND-IN: part of the stand-in SQL Server. Holds the databases that a catalog file describes and
// computes the rows of the statements that DORDEREX sends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace DORDEREX.Stubs.SqlServer
{
    /// <summary>
    /// The kinds of result column that the stand-in sends.
    /// </summary>
    internal enum ColumnKind { NVarChar, Int, SmallInt, TinyInt, Bit }

    /// <summary>
    /// One result set: its columns and its rows.
    /// </summary>
    internal class ResultSet
    {
        public List<KeyValuePair<string, ColumnKind>> Columns = new List<KeyValuePair<string, ColumnKind>>();
        public List<object[]> Rows = new List<object[]>();

        public ResultSet(string columns)
        {
            // "Name:Kind" pairs, e.g. "TABLE_NAME:NVarChar OrdinalPosition:Int".
            foreach (string column in columns.Split(' '))
                this.Columns.Add(new KeyValuePair<string, ColumnKind>(column.Split(':')[0], (ColumnKind)Enum.Parse(typeof(ColumnKind), column.Split(':')[1])));
        }
    }

    /// <summary>
    /// The databases of a catalog file: tables and views by schema, with their columns,
    /// constraints and indexes.
    /// </summary>
    internal class Catalog
    {
        #region Private Fields

        private readonly XElement _root;

        #endregion Private Fields

        #region Constructors

        private Catalog(XElement root)
        {
            this._root = root;
        }

        #endregion Constructors

        #region Public Methods

        public static Catalog Load(string path)
        {
            return new Catalog(XElement.Load(path));
        }

        /// <summary>
        /// The database of that name, ignoring case, or null.
        /// </summary>
        public XElement GetDatabase(string name)
        {
            return this._root.Elements("database").FirstOrDefault(x => String.Equals((string)x.Attribute("name"), name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Answers one of the four statements that DORDEREX sends; any other gives null.
        /// </summary>
        public ResultSet Execute(XElement database, string sql)
        {
            // The statement is chosen only by which of these names its text contains, checked in
            // this order. Its filters, joins and ORDER BY are never run, unlike SQL Server, which
            // executes the statement as written.
            if (sql.Contains("INFORMATION_SCHEMA.TABLES"))
                return GetTables(database);
            if (sql.Contains("INFORMATION_SCHEMA.COLUMNS"))
                return GetColumns(database);
            if (sql.Contains("INFORMATION_SCHEMA.TABLE_CONSTRAINTS"))
                return GetConstraints(database, sql.Contains("kcu.ORDINAL_POSITION = fkcu.ORDINAL_POSITION"));
            if (sql.Contains("sys.indexes"))
                return GetIndexes(database);
            return null;
        }

        #endregion Public Methods

        #region Private Methods

        private static IEnumerable<XElement> GetTableElements(XElement database, bool withViews = true)
        {
            // Tables and views always come sorted by schema, then name, compared ordinally,
            // whatever the statement asks. SQL Server follows the statement's ORDER BY and,
            // without one, promises no order.
            return database.Elements().Where(x => x.Name == "table" || (withViews && x.Name == "view"))
                .OrderBy(x => (string)x.Attribute("schema"), StringComparer.Ordinal).ThenBy(x => (string)x.Attribute("name"), StringComparer.Ordinal);
        }

        private static ResultSet GetTables(XElement database)
        {
            var result = new ResultSet("TABLE_CATALOG:NVarChar TABLE_SCHEMA:NVarChar TABLE_NAME:NVarChar TABLE_TYPE:NVarChar");
            foreach (XElement table in GetTableElements(database))
                result.Rows.Add(new object[] { (string)database.Attribute("name"), (string)table.Attribute("schema"), (string)table.Attribute("name"), table.Name == "table" ? "BASE TABLE" : "VIEW" });
            return result;
        }

        /// <summary>
        /// INFORMATION_SCHEMA.COLUMNS: lengths for character and binary types (-1 for max, octets
        /// doubled for Unicode), precision, radix and scale for numeric types, NULL otherwise.
        /// </summary>
        private static ResultSet GetColumns(XElement database)
        {
            var result = new ResultSet("CatalogName:NVarChar SchemaName:NVarChar TableName:NVarChar ColumnName:NVarChar OrdinalPosition:Int ColumnDefault:NVarChar IsNullable:NVarChar ColumnType:NVarChar "
                + "CharacterMaximumLength:Int CharacterOctetLength:Int NumericPrecision:TinyInt NumericPrecisionRadix:SmallInt NumericScale:Int IsIdentity:Bit");
            var precisions = new Dictionary<string, int[]>
            {
                { "bigint", new[] { 19, 10, 0 } }, { "int", new[] { 10, 10, 0 } }, { "smallint", new[] { 5, 10, 0 } }, { "tinyint", new[] { 3, 10, 0 } },
                { "money", new[] { 19, 10, 4 } }, { "smallmoney", new[] { 10, 10, 4 } }, { "float", new[] { 53, 2, -1 } }, { "real", new[] { 24, 2, -1 } },
                { "decimal", new[] { 18, 10, 0 } }, { "numeric", new[] { 18, 10, 0 } }
            };
            var lengths = new Dictionary<string, int> { { "text", int.MaxValue }, { "ntext", 1073741823 }, { "image", int.MaxValue }, { "xml", -1 } };
            foreach (XElement table in GetTableElements(database))
            {
                int ordinal = 0;
                foreach (XElement column in table.Elements("column"))
                {
                    string type = ((string)column.Attribute("type")).ToLowerInvariant();
                    object length = (int?)column.Attribute("length") ?? (lengths.ContainsKey(type) ? (object)lengths[type] : null);
                    object octets = length == null || (int)length == -1 || !type.StartsWith("n") ? length : (int)length * 2;
                    int[] numeric;
                    precisions.TryGetValue(type, out numeric);
                    result.Rows.Add(new object[] { (string)database.Attribute("name"), (string)table.Attribute("schema"), (string)table.Attribute("name"), (string)column.Attribute("name"), ++ordinal,
                        (string)column.Attribute("default"), (bool?)column.Attribute("nullable") ?? true ? "YES" : "NO", type, length, octets,
                        numeric == null ? null : (object)((int?)column.Attribute("precision") ?? numeric[0]), numeric == null ? null : (object)numeric[1],
                        numeric == null || numeric[2] < 0 ? null : (object)((int?)column.Attribute("scale") ?? numeric[2]), (bool?)column.Attribute("identity") ?? false });
                }
            }
            return result;
        }

        /// <summary>
        /// One row per key column; a foreign key's row is joined to the referenced primary key's
        /// column of the same ordinal position when the statement's joins ask so, else to every one.
        /// </summary>
        private static ResultSet GetConstraints(XElement database, bool byOrdinal)
        {
            var result = new ResultSet("ConstraintCatalogName:NVarChar ConstraintSchemaName:NVarChar ConstraintName:NVarChar ConstraintTableName:NVarChar ConstraintType:NVarChar "
                + "TableCatalogName:NVarChar TableSchemaName:NVarChar TableTableName:NVarChar TableOrdinalPosition:Int TableColumnName:NVarChar "
                + "ForeignKeyCatalogName:NVarChar ForeignKeySchemaName:NVarChar ForeignKeyTableName:NVarChar ForeignKeyOrdinalPosition:Int ForeignKeyColumnName:NVarChar");
            string catalog = (string)database.Attribute("name");
            string[] types = { "primaryKey", "foreignKey", "unique" };
            foreach (XElement table in GetTableElements(database, false))
            {
                string schema = (string)table.Attribute("schema"), name = (string)table.Attribute("name");
                foreach (XElement constraint in table.Elements().Where(x => types.Contains(x.Name.LocalName))
                    .OrderBy(x => Array.IndexOf(types, x.Name.LocalName)).ThenBy(x => (string)x.Attribute("name"), StringComparer.Ordinal))
                {
                    var referenced = new List<object[]> { new object[] { null, null, null, null, null } };
                    if (constraint.Name == "foreignKey")
                    {
                        string[] target = ((string)constraint.Attribute("references")).Split('.');
                        // A foreign key is always matched to the primary key of the table that its
                        // references attribute names as schema.name. SQL Server also lets a
                        // foreign key reference a unique constraint or unique index.
                        XElement key = GetTableElements(database, false).Single(x => (string)x.Attribute("schema") == target[0] && (string)x.Attribute("name") == target[1]).Element("primaryKey");
                        referenced = GetColumnNames(key).Select((x, i) => new object[] { catalog, target[0], target[1], i + 1, x }).ToList();
                    }

                    string[] columns = GetColumnNames(constraint);
                    for (int i = 0; i < columns.Length; i++)
                        foreach (object[] reference in referenced.Where(x => !byOrdinal || x[3] == null || (int)x[3] == i + 1))
                            result.Rows.Add(new object[] { catalog, schema, (string)constraint.Attribute("name"), name, constraint.Name == "primaryKey" ? "PRIMARY KEY" : constraint.Name == "foreignKey" ? "FOREIGN KEY" : "UNIQUE",
                                catalog, schema, name, i + 1, columns[i] }.Concat(reference).ToArray());
                }
            }
            return result;
        }

        private static string[] GetColumnNames(XElement element, string attribute = "columns")
        {
            return ((string)element.Attribute(attribute) ?? String.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
        }

        /// <summary>
        /// sys.indexes of user tables: the indexes that primary keys and unique constraints make,
        /// then the declared ones; included columns come with key ordinal 0.
        /// </summary>
        private static ResultSet GetIndexes(XElement database)
        {
            var result = new ResultSet("CatalogName:NVarChar SchemaName:NVarChar TableName:NVarChar IndexName:NVarChar IndexType:NVarChar IsConstraint:Bit IsPrimaryKey:Bit IsUnique:Bit "
                + "ColumnName:NVarChar OrdinalPosition:TinyInt IsDescending:Bit IsIncluded:Bit");
            foreach (XElement table in GetTableElements(database, false))
            {
                var rows = new List<object[]>();
                foreach (XElement index in table.Elements().Where(x => x.Name == "primaryKey" || x.Name == "unique" || x.Name == "index"))
                {
                    // Without a clustered attribute, only a primary key counts as clustered, and
                    // nothing checks whether the table already has a clustered index. SQL Server
                    // makes a primary key nonclustered by default when the table already has a
                    // clustered index, and allows only one per table.
                    bool clustered = (bool?)index.Attribute("clustered") ?? index.Name == "primaryKey";
                    bool unique = index.Name != "index" || ((bool?)index.Attribute("unique") ?? false);
                    string[] columns = GetColumnNames(index);
                    var keys = columns.Select((x, i) => new { Name = x.Split(' ')[0], Ordinal = i + 1, Descending = x.EndsWith(" DESC", StringComparison.OrdinalIgnoreCase), Included = false });
                    var included = GetColumnNames(index, "include").Select(x => new { Name = x, Ordinal = 0, Descending = false, Included = true });
                    foreach (var column in included.Concat(keys))
                        rows.Add(new object[] { (string)database.Attribute("name"), (string)table.Attribute("schema"), (string)table.Attribute("name"), (string)index.Attribute("name"),
                            clustered ? "CLUSTERED" : "NONCLUSTERED", index.Name == "unique", index.Name == "primaryKey", unique, column.Name, column.Ordinal, column.Descending, column.Included });
                }
                result.Rows.AddRange(rows.OrderBy(x => (string)x[3], StringComparer.Ordinal).ThenBy(x => (int)x[9]));
            }
            return result;
        }

        #endregion Private Methods
    }
}
