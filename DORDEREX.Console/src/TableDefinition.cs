/*
 * Holds one table's columns, constraints and indexes, each in a sorted list keyed by a dotted path
 * that starts with the table key. Columns arrive one per row and must be unique. Constraint and
 * index rows are grouped: the first row for a given name creates the definition, and later rows
 * add details to it. Every Add method first checks the row's catalog, schema and table against
 * this table, ignoring case, so rows for other tables throw.
 */
using System;
using System.Collections.Generic;

namespace DORDEREX.Console
{
    /// <summary>
    /// Collects the columns, constraints and indexes of one table or view. Type is what lets
    /// DORDEREXProject.Execute skip non-base tables.
    /// </summary>
    internal class TableDefinition : BaseDefinition
    {
        #region Constructors

        /// <summary>
        /// Catalog and schema names come from the owning schema; only the table name and type come
        /// from the row.
        /// </summary>
        public TableDefinition(SchemaDefinition sd, TableSchema ts)
        {
            this.Schema = sd;

            this.CatalogName = sd.Catalog.CatalogName;
            this.ColumnDefinitions = new SortedList<string, ColumnDefinition>();
            this.ConstraintDefinitions = new SortedList<string, ConstraintDefinition>();
            this.IndexDefinitions = new SortedList<string, IndexDefinition>();
            this.SchemaName = sd.SchemaName;
            this.TableName = ts.TableName;
            this.Type = ts.TableType;
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// Keys such as "Sales.dbo.Order.2.Amount" compare as strings, so iterating Values follows
        /// key text rather than numeric position: column 10 comes before column 2.
        /// </summary>
        public SortedList<string, ColumnDefinition> ColumnDefinitions { get; protected set; }

        public SortedList<string, ConstraintDefinition> ConstraintDefinitions { get; protected set; }

        public SortedList<string, IndexDefinition> IndexDefinitions { get; protected set; }

        public SchemaDefinition Schema { get; protected set; }

        public TableType Type { get; protected set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// A second column row with the same position and name throws instead of overwriting the
        /// first.
        /// </summary>
        public ColumnDefinition AddColumn(ColumnSchema cs)
        {
            this.ValidateCatalogName(cs.CatalogName);
            this.ValidateSchemaName(cs.SchemaName);
            this.ValidateTableName(cs.TableName);

            string columnKey = BaseDefinition.GetColumnKey(cs.CatalogName, cs.SchemaName, cs.TableName, cs.OrdinalPosition, cs.ColumnName);
            ColumnDefinition columnDefinition;
            if (this.ColumnDefinitions.TryGetValue(columnKey, out columnDefinition))
            {
                throw new Exception(String.Format("Duplicate Column: {0}", columnKey));
            }
            else
            {
                columnDefinition = new ColumnDefinition(this, cs);
                this.ColumnDefinitions.Add(columnKey, columnDefinition);

                return columnDefinition;
            }
        }

        /// <summary>
        /// Constraint keys stop at the constraint name, so all rows of a multi-column constraint
        /// share one definition. The same object is returned for each of those rows.
        /// </summary>
        public ConstraintDefinition AddConstraint(ConstraintSchema cs)
        {
            this.ValidateCatalogName(cs.ConstraintCatalogName);
            this.ValidateSchemaName(cs.ConstraintSchemaName);
            this.ValidateTableName(cs.ConstraintTableName);

            string constraintKey = BaseDefinition.GetConstraintKey(cs.ConstraintCatalogName, cs.ConstraintSchemaName, cs.ConstraintTableName, cs.ConstraintName);
            ConstraintDefinition constraintDefinition;
            if (this.ConstraintDefinitions.TryGetValue(constraintKey, out constraintDefinition))
            {
                constraintDefinition.AddConstraintDetail(cs);
            }
            else
            {
                constraintDefinition = new ConstraintDefinition(this, cs);
                this.ConstraintDefinitions.Add(constraintKey, constraintDefinition);
            }

            return constraintDefinition;
        }

        /// <summary>
        /// Works like AddConstraint: rows that share an index name merge into one IndexDefinition,
        /// whose AddIndexDetail throws on a repeated ordinal and column.
        /// </summary>
        public IndexDefinition AddIndex(IndexSchema ixs)
        {
            this.ValidateCatalogName(ixs.CatalogName);
            this.ValidateSchemaName(ixs.SchemaName);
            this.ValidateTableName(ixs.TableName);

            string indexKey = BaseDefinition.GetIndexKey(ixs.CatalogName, ixs.SchemaName, ixs.TableName, ixs.IndexName);
            IndexDefinition indexDefinition;
            if (this.IndexDefinitions.TryGetValue(indexKey, out indexDefinition))
            {
                indexDefinition.AddIndexDetail(ixs);
            }
            else
            {
                indexDefinition = new IndexDefinition(this, ixs);
                this.IndexDefinitions.Add(indexKey, indexDefinition);
            }

            return indexDefinition;
        }

        #endregion Public Methods
    }
}
