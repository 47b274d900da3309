/*
 * Turns raw column values into typed values, treating DBNull as false, zero or an empty string,
 * and turns text into ColumnType, ConstraintType, IndexType or TableType members by dropping
 * spaces and matching without regard to case. The four schema classes inherit these static helpers
 * and otherwise only carry settable properties.
 */
using System;


namespace DORDEREX.Console
{
    internal class BaseSchema
    {
        /// <summary>
        /// DBNull gives false; any other value goes to Convert.ToBoolean, which also yields false
        /// for a plain null and throws for text other than "true" or "false".
        /// </summary>
        public static bool ConvertToBoolean(object o)
        {
            return (Convert.IsDBNull(o)) ? false : Convert.ToBoolean(o);
        }

        /// <summary>
        /// DBNull gives 0; values outside 0 to 255 make Convert.ToByte throw an OverflowException
        /// rather than wrap.
        /// </summary>
        public static byte ConvertToByte(object o)
        {
            return (Convert.IsDBNull(o)) ? Convert.ToByte(0) : Convert.ToByte(o);
        }

        /// <summary>
        /// Spaces are removed before a case-insensitive parse, so "primary key" would match a
        /// member named PrimaryKey; text naming no member makes Enum.Parse throw, and a null o
        /// throws on ToString. This enum parser and the three like it below have no DBNull branch:
        /// DBNull becomes an empty string, which Enum.Parse rejects.
        /// </summary>
        public static ColumnType ConvertToColumnType(object o)
        {
            return (ColumnType)Enum.Parse(typeof(ColumnType), o.ToString().Replace(" ", ""), true);
        }

        public static ConstraintType ConvertToConstraintType(object o)
        {
            return (ConstraintType)Enum.Parse(typeof(ConstraintType), o.ToString().Replace(" ", ""), true);
        }

        public static IndexType ConvertToIndexType(object o)
        {
            return (IndexType)Enum.Parse(typeof(IndexType), o.ToString().Replace(" ", ""), true);
        }

        public static short ConvertToInt16(object o)
        {
            return (Convert.IsDBNull(o)) ? Convert.ToInt16(0) : Convert.ToInt16(o);
        }

        public static int ConvertToInt32(object o)
        {
            return (Convert.IsDBNull(o)) ? Convert.ToInt32(0) : Convert.ToInt32(o);
        }

        /// <summary>
        /// DBNull and a plain null both come back as string.Empty.
        /// </summary>
        public static string ConvertToString(object o)
        {
            return (Convert.IsDBNull(o)) ? string.Empty : Convert.ToString(o);
        }

        public static TableType ConvertToTableType(object o)
        {
            return (TableType)Enum.Parse(typeof(TableType), o.ToString().Replace(" ", ""), true);
        }
    }

    internal class ColumnSchema : BaseSchema
    {
        public string CatalogName { get; set; }
        public string SchemaName { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public int OrdinalPosition { get; set; }
        public string ColumnDefault { get; set; }
        public string IsNullable { get; set; }
        public ColumnType ColumnType { get; set; }
        public int CharacterMaximumLength { get; set; }
        public int CharacterOctetLength { get; set; }
        public byte NumericPrecision { get; set; }
        public short NumericPrecisionRadix { get; set; }
        public int NumericScale { get; set; }
        public bool IsIdentity { get; set; }
    }

    /// <summary>
    /// Pairs a constraint with one table column in the Table* properties and, in the ForeignKey*
    /// properties, a second column with its own ordinal position.
    /// </summary>
    internal class ConstraintSchema : BaseSchema
    {
        public string ConstraintCatalogName { get; set; }
        public string ConstraintSchemaName { get; set; }
        public string ConstraintTableName { get; set; }
        public string ConstraintName { get; set; }
        public ConstraintType ConstraintType { get; set; }
        public string TableCatalogName { get; set; }
        public string TableSchemaName { get; set; }
        public string TableTableName { get; set; }
        public int TableOrdinalPosition { get; set; }
        public string TableColumnName { get; set; }
        public string ForeignKeyCatalogName { get; set; }
        public string ForeignKeySchemaName { get; set; }
        public string ForeignKeyTableName { get; set; }
        public int ForeignKeyOrdinalPosition { get; set; }
        public string ForeignKeyColumnName { get; set; }
    }

    /// <summary>
    /// Each instance carries both index-level flags (IsPrimaryKey, IsUnique, IsConstraint) and a
    /// single column's details (ColumnName, OrdinalPosition, IsDescending, IsIncluded).
    /// </summary>
    internal class IndexSchema : BaseSchema
    {
        public string CatalogName { get; set; }
        public string SchemaName { get; set; }
        public string TableName { get; set; }
        public string IndexName { get; set; }
        public IndexType IndexType { get; set; }
        public bool IsConstraint { get; set; }
        public bool IsPrimaryKey { get; set; }
        public bool IsUnique { get; set; }
        public string ColumnName { get; set; }
        public int OrdinalPosition { get; set; }
        public bool IsDescending { get; set; }
        public bool IsIncluded { get; set; }
    }

    internal class TableSchema : BaseSchema
    {
        public string CatalogName { get; set; }
        public string SchemaName { get; set; }
        public string TableName { get; set; }
        public TableType TableType { get; set; }
    }
}
