/*
 * Declares the fixed value sets the console code switches on. MetaDataWriter maps each ColumnType
 * to a property type name and chooses string-only attributes from it.
 */
namespace DORDEREX.Console
{
    internal enum ColumnType { BigInt, Binary, Bit, Char, Date, DateTime, DateTime2, DateTimeOffset, Decimal, DoublePrecision, Float, Image, Int, Money, nChar, nText, Numeric, nVarchar, Real, SmallDateTime, SmallInt, SmallMoney, Text, Time, Timestamp, TinyInt, UniqueIdentifier, VarBinary, VarChar, Xml }

    internal enum ConstraintType { ForeignKey, PrimaryKey, Unique }

    internal enum DatabaseEngine { SqlServer, SqlServerCe }

    internal enum IndexType { Clustered, NonClustered }

    internal enum TableType { BaseTable, View }
}
