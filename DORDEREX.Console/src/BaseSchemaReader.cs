/*
 * Builds a CatalogDefinition in a fixed order: tables first, creating schemas as they appear, then
 * constraints, indexes and columns, each attached to a table already registered. Subclasses
 * override the virtual ProcessSchema* hooks, which do nothing here, and pass each row to the
 * matching protected helper. Each helper wraps any failure in a plain Exception whose message
 * names the item's key and then the inner message. Explicit disposal and finalization both go
 * through the virtual Dispose(bool).
 */
using System;

namespace DORDEREX.Console
{
    class BaseSchemaReader : IDisposable
    {
        public CatalogDefinition CatalogDefinition { get; set; }
        public string[] ErrorLogs { get; set; }

        /// <summary>
        /// Both arguments are ignored and Execute is not called here, so nothing is read while
        /// constructing.
        /// </summary>
        public BaseSchemaReader(string connectionString, string catalogName)
        {
        }

        #region IDisposable

        /// <summary>
        /// The finalizer passes false, so an override of Dispose(bool) should touch only unmanaged
        /// state in that case.
        /// </summary>
        ~BaseSchemaReader()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit Dispose stops the finalizer from running
            // Dispose(false) a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Each call replaces CatalogDefinition with a new, empty instance. Tables must be
        /// processed first, because the column, constraint and index helpers throw when their
        /// schema or table key is not yet registered.
        /// </summary>
        protected void Execute(string catalogName)
        {
            CatalogDefinition = new CatalogDefinition(catalogName);

            ProcessSchemaTables();

            ProcessSchemaConstraints();

            ProcessSchemaIndexes();

            ProcessSchemaColumns();
        }

        /// <summary>
        /// The base does nothing; overrides receive true from Dispose() and false from the
        /// finalizer.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion IDisposable

        #region Configure CatalogDefinition

        /// <summary>
        /// The base hook adds no columns; overrides supply the rows and call ProcessSchemaColumn
        /// for each.
        /// </summary>
        protected virtual void ProcessSchemaColumns()
        {
        }

        /// <summary>
        /// The "not found" exceptions are thrown inside the try, so they are caught and rewrapped.
        /// For example, a missing table gives "Add Column Failed: &lt;column key&gt;, Table
        /// Definition Not Found: &lt;table key&gt;". Only e.Message is kept from the inner
        /// exception.
        /// </summary>
        protected void ProcessSchemaColumn(ColumnSchema cs)
        {
            string schemaKey = SchemaDefinition.GetSchemaKey(cs.CatalogName, cs.SchemaName);

            try
            {
                SchemaDefinition sd;
                if (CatalogDefinition.SchemaDefinitions.TryGetValue(schemaKey, out sd))
                {
                    string tableKey = TableDefinition.GetTableKey(cs.CatalogName, cs.SchemaName, cs.TableName);

                    TableDefinition td;
                    if (sd.TableDefinitions.TryGetValue(tableKey, out td))
                    {
                        td.AddColumn(cs);
                    }
                    else
                    {
                        throw new Exception(string.Format("Table Definition Not Found: {0}", tableKey));
                    }
                }
                else
                {
                    throw new Exception(string.Format("Schema Definition Not Found: {0}", schemaKey));
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Add Column Failed: {0}, {1}",
                    ColumnDefinition.GetColumnKey(cs.CatalogName, cs.SchemaName, cs.TableName, cs.OrdinalPosition, cs.ColumnName), e.Message));
            }
        }

        protected virtual void ProcessSchemaConstraints()
        {
        }

        /// <summary>
        /// This works like ProcessSchemaColumn, but the schema and table are found through the
        /// Constraint* fields rather than plain catalog, schema and table names.
        /// </summary>
        protected void ProcessSchemaConstraint(ConstraintSchema cs)
        {
            string schemaKey = SchemaDefinition.GetSchemaKey(cs.ConstraintCatalogName, cs.ConstraintSchemaName);

            try
            {
                SchemaDefinition sd;
                if (CatalogDefinition.SchemaDefinitions.TryGetValue(schemaKey, out sd))
                {
                    string tableKey = TableDefinition.GetTableKey(cs.ConstraintCatalogName, cs.ConstraintSchemaName, cs.ConstraintTableName);

                    TableDefinition td;
                    if (sd.TableDefinitions.TryGetValue(tableKey, out td))
                    {
                        td.AddConstraint(cs);
                    }
                    else
                    {
                        throw new Exception(string.Format("Table Definition Not Found: {0}", tableKey));
                    }
                }
                else
                {
                    throw new Exception(string.Format("Schema Definition Not Found: {0}", schemaKey));
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Add Constraint Failed: {0}, {1}",
                    ConstraintDefinition.GetConstraintKey(cs.ConstraintCatalogName, cs.ConstraintSchemaName, cs.ConstraintTableName, cs.ConstraintName), e.Message));
            }
        }

        /// <summary>
        /// The base hook adds no indexes; overrides call ProcessSchemaIndex once per index row.
        /// </summary>
        protected virtual void ProcessSchemaIndexes()
        {
        }

        /// <summary>
        /// A missing schema, a missing table, or a failure in AddIndex all end as "Add Index
        /// Failed: &lt;index key&gt;, &lt;inner message&gt;".
        /// </summary>
        protected void ProcessSchemaIndex(IndexSchema ixs)
        {
            string schemaKey = SchemaDefinition.GetSchemaKey(ixs.CatalogName, ixs.SchemaName);

            try
            {
                SchemaDefinition sd;
                if (CatalogDefinition.SchemaDefinitions.TryGetValue(schemaKey, out sd))
                {
                    string tableKey = TableDefinition.GetTableKey(ixs.CatalogName, ixs.SchemaName, ixs.TableName);

                    TableDefinition td;
                    if (sd.TableDefinitions.TryGetValue(tableKey, out td))
                    {
                        td.AddIndex(ixs);
                    }
                    else
                    {
                        throw new Exception(string.Format("Table Definition Not Found: {0}", tableKey));
                    }
                }
                else
                {
                    throw new Exception(string.Format("Schema Definition Not Found: {0}", schemaKey));
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Add Index Failed: {0}, {1}",
                    IndexDefinition.GetIndexKey(ixs.CatalogName, ixs.SchemaName, ixs.TableName, ixs.IndexName), e.Message));
            }
        }

        /// <summary>
        /// Overrides enumerate table rows here. This hook runs first in Execute and is the only
        /// path shown that creates schema definitions.
        /// </summary>
        protected virtual void ProcessSchemaTables()
        {
        }

        /// <summary>
        /// Unlike the other helpers, a missing schema is created here instead of being treated as
        /// an error. AddSchema and AddTable failures are wrapped separately, so the message shows
        /// which step failed.
        /// </summary>
        protected void ProcessSchemaTable(TableSchema ts)
        {
            string schemaKey = SchemaDefinition.GetSchemaKey(ts.CatalogName, ts.SchemaName);

            SchemaDefinition sd;
            if (CatalogDefinition.SchemaDefinitions.TryGetValue(schemaKey, out sd) == false)
            {
                try
                {
                    sd = CatalogDefinition.AddSchema(ts.CatalogName, ts.SchemaName);
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Add Schema Failed: {0}, {1}",
                        SchemaDefinition.GetSchemaKey(ts.CatalogName, ts.SchemaName), e.Message));
                }
            }

            try
            {
                // Any rejection from AddTable is reported under the table's key.
                sd.AddTable(ts);
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Add Table Failed: {0}, {1}",
                    TableDefinition.GetTableKey(ts.CatalogName, ts.SchemaName, ts.TableName), e.Message));
            }
        }

        #endregion Configure CatalogDefinition
    }
}
