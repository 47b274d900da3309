/*
 * Describes one column of a table, built from a schema row, and turns its SQL type into the text
 * of a type-builder call for generated source. The constructor copies the row's names, sizes and
 * type. It derives the nullable flag from the row's text and the primary-key flag from the owning
 * table's constraints, so the table must already hold those constraints. GetTypeMSSQL then reads
 * only Type, Size, Precision and Scale to pick the fragment.
 */
using System;
using System.Linq;

namespace DORDEREX.Console
{
    /// <summary>
    /// Built from one column row. IsPrimaryKey is fixed at construction.
    /// </summary>
    internal class ColumnDefinition : BaseDefinition
    {
        #region Constructors

        public ColumnDefinition(TableDefinition td, ColumnSchema cs)
        {
            // Set before anything else because GetColumnIsPrimaryKey reads this.Table; assigning
            // it later would make that call fail on a null table.
            this.Table = td;

            this.CatalogName = cs.CatalogName;
            this.SchemaName = cs.SchemaName;
            this.TableName = cs.TableName;
            this.ColumnName = cs.ColumnName;
            this.DefaultValue = cs.ColumnDefault;
            this.IsIdentity = cs.IsIdentity;
            this.IsNullable = ColumnDefinition.GetColumnIsNullable(cs);
            // Reads the table's constraints as they stand now, so primary-key constraints must be
            // added to the table before its columns; otherwise the column is marked not primary
            // key.
            this.IsPrimaryKey = this.GetColumnIsPrimaryKey();
            this.OrdinalPosition = cs.OrdinalPosition;
            // Precision and Scale are read only for Decimal and Numeric columns; every other type
            // ignores them.
            this.Precision = cs.NumericPrecision;
            this.Scale = cs.NumericScale;
            // Size is kept as read; a value of -1 is treated specially by GetTypeMSSQL for
            // nVarchar, VarBinary and VarChar.
            this.Size = cs.CharacterMaximumLength;
            this.Type = cs.ColumnType;
        }

        #endregion Constructors

        #region Public Properties

        public string ColumnName { get; protected set; }

        public string DefaultValue { get; protected set; }

        public bool IsIdentity { get; protected set; }

        public bool IsNullable { get; protected set; }

        public bool IsPrimaryKey { get; protected set; }

        public int OrdinalPosition { get; protected set; }

        public int Precision { get; protected set; }

        public int Scale { get; protected set; }

        public int Size { get; protected set; }

        public TableDefinition Table { get; protected set; }

        public ColumnType Type { get; protected set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns a method-call fragment for the generated source. Example: Decimal with Precision
        /// 18 and Scale 2 gives ".AsDecimal(18,2)". Types with no dedicated builder fall back to
        /// AsCustom with the SQL type name.
        /// </summary>
        public string GetTypeMSSQL()
        {
            // Every case returns or throws, so none falls through; the fragment depends only on
            // Type plus Size or Precision and Scale for sized types.
            switch (this.Type)
            {
                case ColumnType.BigInt:
                    {
                        return ".AsInt64()";
                    }
                case ColumnType.Binary:
                    {
                        // Size is written unchanged here, with no -1 check, unlike the VarBinary
                        // case.
                        return String.Format(".AsBinary({0})", this.Size);
                    }
                case ColumnType.Bit:
                    {
                        return ".AsBoolean()";
                    }
                case ColumnType.Char:
                    {
                        // Char maps to the ANSI fixed-length builder and nChar to the Unicode one;
                        // both write Size unchanged. Example: Size 10 gives
                        // ".AsFixedLengthAnsiString(10)".
                        return String.Format(".AsFixedLengthAnsiString({0})", this.Size);
                    }
                case ColumnType.Date:
                    {
                        return ".AsDate()";
                    }
                case ColumnType.DateTime:
                    {
                        return ".AsDateTime()";
                    }
                case ColumnType.DateTime2:
                    {
                        return ".AsDateTime2()";
                    }
                case ColumnType.DateTimeOffset:
                    {
                        return ".AsDateTimeOffset()";
                    }
                case ColumnType.Decimal:
                    {
                        return String.Format(".AsDecimal({0},{1})", this.Precision, this.Scale);
                    }
                case ColumnType.DoublePrecision:
                    {
                        return ".AsDouble()";
                    }
                case ColumnType.Float:
                    {
                        return ".AsFloat()";
                    }
                case ColumnType.Image:
                    {
                        return ".AsCustom(\"IMAGE\")";
                    }
                case ColumnType.Int:
                    {
                        return ".AsInt32()";
                    }
                case ColumnType.Money:
                    {
                        return ".AsCurrency()";
                    }
                case ColumnType.nChar:
                    {
                        return String.Format(".AsStringFixedLength({0})", this.Size);
                    }
                case ColumnType.nText:
                    {
                        return ".AsCustom(\"NTEXT\")";
                    }
                case ColumnType.nVarchar:
                    {
                        // Example: Size 50 gives ".AsString(50)", while Size -1 gives
                        // ".AsString(Int32.MaxValue)", the constant's name written as text into
                        // the generated source rather than its numeric value.
                        return (this.Size == -1) ? ".AsString(Int32.MaxValue)" : String.Format(".AsString({0})", this.Size);
                    }
                case ColumnType.Numeric:
                    {
                        // Unlike Decimal, Numeric keeps its SQL name through AsCustom. Example:
                        // Precision 10 and Scale 4 give ".AsCustom("NUMERIC(10,4)")".
                        return String.Format(".AsCustom(\"NUMERIC({0},{1})\")", this.Precision, this.Scale);
                    }
                case ColumnType.Real:
                    {
                        return ".AsSingle()";
                    }
                case ColumnType.SmallDateTime:
                    {
                        return ".AsCustom(\"SMALLDATETIME\")";
                    }
                case ColumnType.SmallInt:
                    {
                        return ".AsInt16()";
                    }
                case ColumnType.SmallMoney:
                    {
                        return ".AsCustom(\"SMALLMONEY\")";
                    }
                case ColumnType.Text:
                    {
                        return ".AsCustom(\"TEXT\")";
                    }
                case ColumnType.Time:
                    {
                        return ".AsTime()";
                    }
                case ColumnType.Timestamp:
                    {
                        return ".AsCustom(\"TIMESTAMP\")";
                    }
                case ColumnType.TinyInt:
                    {
                        return ".AsByte()";
                    }
                case ColumnType.UniqueIdentifier:
                    {
                        return ".AsGuid()";
                    }
                case ColumnType.VarBinary:
                    {
                        // Example: Size 16 gives ".AsBinary(16)"; Size -1 gives
                        // ".AsBinary(Int32.MaxValue)".
                        return (this.Size == -1) ? ".AsBinary(Int32.MaxValue)" : String.Format(".AsBinary({0})", this.Size);
                    }
                case ColumnType.VarChar:
                    {
                        // A Size of -1 is mapped to Int32.MaxValue rather than emitted literally.
                        if (this.Size == -1)
                        {
                            return ".AsAnsiString(Int32.MaxValue)";
                        }
                        else
                        {
                            return String.Format(".AsAnsiString({0})", this.Size);
                        }
                    }
                case ColumnType.Xml:
                    {
                        return ".AsXml()";
                    }
                // Any unmapped type throws. Inside DORDEREXProject.Execute that ends the whole
                // run, not just this table.
                default:
                    {
                        throw new Exception(String.Format("Invalid Column Type: {0}", this.Type));
                    }
            }
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// True only for "YES" in any case. Any other value, including null, counts as not
        /// nullable.
        /// </summary>
        protected static bool GetColumnIsNullable(ColumnSchema cs)
        {
            // The third argument turns on case-insensitive comparison, so "yes" and "Yes" also
            // match. A null value compares as unequal, so it gives false.
            return String.Compare(cs.IsNullable, "YES", true) == 0;
        }

        /// <summary>
        /// Matches on column name alone, across every primary-key constraint of the table.
        /// </summary>
        protected bool GetColumnIsPrimaryKey()
        {
            // Only primary-key constraints are searched; a unique or foreign-key constraint naming
            // this column leaves the flag false.
            var constraintDefinitions = from cd in this.Table.ConstraintDefinitions.Values
                                        where cd.Type == ConstraintType.PrimaryKey
                                        select cd;

            foreach (var constraintDefinition in constraintDefinitions)
            {
                foreach (var constraintDetail in constraintDefinition.ConstraintDetails.Values)
                {
                    // The comparison is ordinal and case-sensitive, so a detail naming "ID" does
                    // not mark a column named "Id".
                    if (constraintDetail.TableColumnName == this.ColumnName)
                    {
                        // Returns at the first match; a column listed in several primary-key
                        // constraints gives the same result.
                        return true;
                    }
                }
            }

            // This is also the result when the table holds no primary-key constraints yet, for
            // example when columns are added before constraints.
            return false;
        }

        #endregion Protected Methods
    }
}
