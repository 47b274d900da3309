/*
 * Represents one schema within a catalog and owns that schema's tables, keyed by
 * catalog.schema.table, e.g. "Sales.dbo.Order".
 */
using System;
using System.Collections.Generic;

namespace DORDEREX.Console
{
    internal class SchemaDefinition : BaseDefinition
    {
        #region Constructors

        /// <summary>
        /// The catalog name is taken from the owning catalog rather than from a row, so every table
        /// added here must carry that catalog name.
        /// </summary>
        public SchemaDefinition(CatalogDefinition cd, string schemaName)
        {
            this.Catalog = cd;

            this.CatalogName = cd.CatalogName;
            this.SchemaName = schemaName;
            this.TableDefinitions = new SortedList<string, TableDefinition>();
        }

        #endregion Constructors

        #region Public Properties

        public CatalogDefinition Catalog { get; protected set; }

        public SortedList<string, TableDefinition> TableDefinitions { get; protected set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Only catalog and schema are checked, because the table name defines the new entry. A
        /// table already present under the same key throws. The returned table is where its
        /// columns, constraints and indexes are then added.
        /// </summary>
        public TableDefinition AddTable(TableSchema ts)
        {
            this.ValidateCatalogName(ts.CatalogName);
            this.ValidateSchemaName(ts.SchemaName);

            string tableKey = BaseDefinition.GetTableKey(ts.CatalogName, ts.SchemaName, ts.TableName);
            TableDefinition tableDefinition;
            if (this.TableDefinitions.TryGetValue(tableKey, out tableDefinition))
            {
                throw new Exception(String.Format("Duplicate Table: {0}", tableKey));
            }
            else
            {
                tableDefinition = new TableDefinition(this, ts);
                this.TableDefinitions.Add(tableKey, tableDefinition);

                return tableDefinition;
            }
        }

        #endregion Public Methods
    }
}
