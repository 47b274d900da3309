/*
 * Holds the catalog, schema and table names shared by every node of the schema model. Its static
 * helpers build the dotted string keys under which those nodes are stored in sorted lists. Each
 * key extends the one above it: a column key starts with its table key, which starts with its
 * schema key. The protected checks let a node reject input rows that belong to a different
 * catalog, schema or table before anything is added.
 */
using System;

namespace DORDEREX.Console
{
    internal class BaseDefinition
    {
        #region Public Properties

        public string CatalogName { get; protected set; }

        public string SchemaName { get; protected set; }

        public string TableName { get; protected set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Example: catalog Sales, schema dbo, table Order, ordinal 3 and column Id give
        /// "Sales.dbo.Order.3.Id"; the ordinal comes before the column name so the key carries the
        /// column's position.
        /// </summary>
        public static string GetColumnKey(string catalogName, string schemaName, string tableName, int ordinalPosition, string columnName)
        {
            return String.Format("{0}.{1}.{2}", GetTableKey(catalogName, schemaName, tableName), ordinalPosition, columnName);
        }

        public static string GetConstraintKey(string catalogName, string schemaName, string tableName, string constraintName)
        {
            return String.Format("{0}.{1}", GetTableKey(catalogName, schemaName, tableName), constraintName);
        }

        /// <summary>
        /// Uses the same format as GetColumnKey, so one column at one position yields the same key
        /// text in both the column and the constraint-detail lists.
        /// </summary>
        public static string GetConstraintDetailKey(string catalogName, string schemaName, string tableName, int ordinalPosition, string columnName)
        {
            return String.Format("{0}.{1}.{2}", GetTableKey(catalogName, schemaName, tableName), ordinalPosition, columnName);
        }

        public static string GetIndexKey(string catalogName, string schemaName, string tableName, string indexName)
        {
            return String.Format("{0}.{1}", GetTableKey(catalogName, schemaName, tableName), indexName);
        }

        /// <summary>
        /// Nests under the index key, giving catalog.schema.table.index.ordinal.column.
        /// </summary>
        public static string GetIndexDetailKey(string catalogName, string schemaName, string tableName, string indexName, int ordinalPosition, string columnName)
        {
            return String.Format("{0}.{1}.{2}", GetIndexKey(catalogName, schemaName, tableName, indexName), ordinalPosition, columnName);
        }

        public static string GetSchemaKey(string catalogName, string schemaName)
        {
            return String.Format("{0}.{1}", catalogName, schemaName);
        }

        public static string GetTableKey(string catalogName, string schemaName, string tableName)
        {
            return String.Format("{0}.{1}", GetSchemaKey(catalogName, schemaName), tableName);
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Both sides are upper-cased before comparing, so names that differ only in case pass. The
        /// node's own name must already be set, which is why constructors assign names before
        /// calling any Add method.
        /// </summary>
        protected void ValidateCatalogName(string catalogName)
        {
            if (catalogName.ToUpper() != this.CatalogName.ToUpper())
            {
                throw new Exception(String.Format("Invalid Catalog Name: {0}", catalogName));
            }
        }

        protected void ValidateSchemaName(string schemaName)
        {
            if (schemaName.ToUpper() != this.SchemaName.ToUpper())
            {
                throw new Exception(String.Format("Invalid Schema Name: {0}", schemaName));
            }
        }

        protected void ValidateTableName(string tableName)
        {
            if (tableName.ToUpper() != this.TableName.ToUpper())
            {
                throw new Exception(String.Format("Invalid Table Name: {0}", tableName));
            }
        }

        #endregion Protected Methods
    }
}
