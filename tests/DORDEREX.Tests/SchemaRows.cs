/*
 * Lets tests build a catalog from hand-written rows: chainable helpers collect table, constraint,
 * index and column rows, and Read sends them through the base reader. Every row carries the
 * catalog "Db", and every row except tables added with another schema carries "dbo". Catalog
 * definitions are therefore reached with keys such as "Db.dbo" and "Db.dbo.Person". The assembly
 * attribute here turns off parallel runs for the whole test assembly. The tests share one SQLite
 * file, Console.Out and fixed output paths, so running them at the same time would let them
 * interfere.
 */
using System.Collections.Generic;
using DORDEREX.Console;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DORDEREX.Tests
{
    /// <summary>
    /// Feeds rows built by a test through BaseSchemaReader's Process* rules, in the order that
    /// Execute takes them.
    /// </summary>
    internal class SchemaRows : BaseSchemaReader
    {
        /// <summary>
        /// Rows are kept in the order the helpers add them, and each Process override replays its
        /// list in that order.
        /// </summary>
        public List<TableSchema> Tables = new List<TableSchema>();
        public List<ConstraintSchema> Constraints = new List<ConstraintSchema>();
        public List<IndexSchema> Indexes = new List<IndexSchema>();
        public List<ColumnSchema> Columns = new List<ColumnSchema>();

        /// <summary>
        /// The catalog name "Db" matches the CatalogName that every helper puts on its rows.
        /// </summary>
        public SchemaRows()
            : base(null, "Db")
        {
        }

        /// <summary>
        /// The schema and table type can be changed per table; column, constraint and index rows
        /// always use "dbo".
        /// </summary>
        public SchemaRows Table(string name, string schema = "dbo", TableType type = TableType.BaseTable)
        {
            this.Tables.Add(new TableSchema { CatalogName = "Db", SchemaName = schema, TableName = name, TableType = type });
            return this;
        }

        public SchemaRows Column(string table, int ordinal, string name, ColumnType type, bool nullable, int size = 0)
        {
            // Nullability is written as the strings "YES" and "NO", and size defaults to 0 for
            // types that take no length.
            this.Columns.Add(new ColumnSchema { CatalogName = "Db", SchemaName = "dbo", TableName = table, OrdinalPosition = ordinal, ColumnName = name, ColumnType = type, IsNullable = nullable ? "YES" : "NO", CharacterMaximumLength = size });
            return this;
        }

        public SchemaRows Constraint(string table, string name, ConstraintType type, int ordinal, string column)
        {
            this.Constraints.Add(new ConstraintSchema { ConstraintCatalogName = "Db", ConstraintSchemaName = "dbo", ConstraintTableName = table, ConstraintName = name, ConstraintType = type, TableOrdinalPosition = ordinal, TableColumnName = column });
            return this;
        }

        public SchemaRows Index(string table, string name, int ordinal, string column)
        {
            this.Indexes.Add(new IndexSchema { CatalogName = "Db", SchemaName = "dbo", TableName = table, IndexName = name, OrdinalPosition = ordinal, ColumnName = column });
            return this;
        }

        /// <summary>
        /// Runs the base Execute for catalog "Db" and returns the catalog definition it filled.
        /// </summary>
        public CatalogDefinition Read()
        {
            this.Execute("Db");
            return this.CatalogDefinition;
        }

        /// <summary>
        /// Each override forwards every row in its list to the matching single-row Process method.
        /// Execute decides the order in which the four lists are read.
        /// </summary>
        protected override void ProcessSchemaTables() { this.Tables.ForEach(this.ProcessSchemaTable); }

        protected override void ProcessSchemaConstraints() { this.Constraints.ForEach(this.ProcessSchemaConstraint); }

        protected override void ProcessSchemaIndexes() { this.Indexes.ForEach(this.ProcessSchemaIndex); }

        protected override void ProcessSchemaColumns() { this.Columns.ForEach(this.ProcessSchemaColumn); }
    }
}
