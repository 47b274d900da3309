/*
 * Reads the connected SQL Server database's columns, constraints, indexes and tables and turns
 * each result row into a ColumnSchema, ConstraintSchema, IndexSchema or TableSchema. Each of these
 * objects is handed to the matching ProcessSchema method one row at a time. Each override runs one
 * query or schema-collection lookup on the shared _sqlConnection and reads fields by position. It
 * maps NULLs through the BaseSchema converters imported with using static. The connection is
 * opened in the constructor and stays open until Dispose closes it and clears the field, so every
 * override needs an undisposed instance. Type text is parsed into enums by member name, so a type
 * value with no matching member throws while reading.
 */
using System.Data;
using System.Data.SqlClient;
using static DORDEREX.Console.BaseSchema;


namespace DORDEREX.Console
{
    /// <summary>
    /// Reading happens entirely during construction; afterwards the instance still owns an open
    /// connection and must be disposed to release it.
    /// </summary>
    internal class SchemaReaderSqlServer : BaseSchemaReader
    {
        /// <summary>
        /// Set in the constructor and null after Dispose; every Process override dereferences it,
        /// so calling one after disposal throws NullReferenceException.
        /// </summary>
        protected SqlConnection _sqlConnection;

        /// <summary>
        /// Opens the connection and reads the whole schema inside the constructor, so a bad
        /// connection string throws here.
        /// </summary>
        public SchemaReaderSqlServer(string connectionString, string catalogName)
            : base(connectionString, catalogName)
        {
            // Constructing SqlConnection parses the connection string but does not contact the
            // server; a malformed string throws here, an unreachable server at Open.
            _sqlConnection = new SqlConnection(connectionString);

            // The connection must be open before Execute, because every Process step reuses it.
            _sqlConnection.Open();

            // Open sits outside the try, so only failures while reading the schema reach the
            // cleanup below.
            try
            {
                // Receives the same catalog name that was passed to the base constructor.
                Execute(catalogName);
            }
            catch
            {
                // The caller gets no instance to dispose, so the open connection is closed here.
                this.Dispose();
                // A bare throw rethrows the original exception with its stack trace intact, after
                // the connection has been released.
                throw;
            }
        }

        /// <summary>
        /// Only the managed connection is released; on the finalizer path, with disposing false,
        /// the SqlConnection is left alone because it may already have been finalized.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The connection is set to null so a second Dispose does nothing.
            if (disposing && _sqlConnection != null)
            {
                // With pooling on, Close returns the physical connection to the pool; Dispose then
                // releases the SqlConnection object itself.
                _sqlConnection.Close();
                _sqlConnection.Dispose();
                _sqlConnection = null;
            }
        }

        /// <summary>
        /// INFORMATION_SCHEMA.COLUMNS covers views as well as tables, so view columns are also
        /// passed to ProcessSchemaColumn.
        /// </summary>
        protected override void ProcessSchemaColumns()
        {
            // The command is disposed when reading ends, while the connection stays open for the
            // other steps.
            using (SqlCommand sqlCommand = this._sqlConnection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.Text;
                // Rows come ordered by table and ordinal position, so each table's columns reach
                // ProcessSchemaColumn in declaration order. IsIdentity is cast to BIT because
                // COLUMNPROPERTY returns an int, or NULL when the object is not found.
                sqlCommand.CommandText = @"
                    SELECT
                         c.TABLE_CATALOG AS CatalogName
                        ,c.TABLE_SCHEMA AS SchemaName
                        ,c.TABLE_NAME AS TableName
                        ,c.COLUMN_NAME AS ColumnName
                        ,c.ORDINAL_POSITION AS OrdinalPosition
                        ,c.COLUMN_DEFAULT AS ColumnDefault
                        ,c.IS_NULLABLE AS IsNullable
                        ,c.DATA_TYPE AS ColumnType
                        ,c.CHARACTER_MAXIMUM_LENGTH AS CharacterMaximumLength
                        ,c.CHARACTER_OCTET_LENGTH AS CharacterOctetLength
                        ,c.NUMERIC_PRECISION AS NumericPrecision
                        ,c.NUMERIC_PRECISION_RADIX AS NumericPrecisionRadix
                        ,c.NUMERIC_SCALE AS NumericScale
                        ,CAST(COLUMNPROPERTY(OBJECT_ID(QUOTENAME(c.TABLE_SCHEMA) + '.' + QUOTENAME(c.TABLE_NAME)), c.COLUMN_NAME, 'ISIDENTITY') AS BIT) AS IsIdentity
                    FROM
                        INFORMATION_SCHEMA.COLUMNS c
                    ORDER BY
                         c.TABLE_CATALOG
                        ,c.TABLE_SCHEMA
                        ,c.TABLE_NAME
                        ,c.ORDINAL_POSITION
                    ";

                // Unless MARS is enabled, only one open reader is allowed per connection, so
                // ProcessSchemaColumn must not run commands on this connection while the loop is
                // running.
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    // An empty result skips the loop. A DATA_TYPE with no matching ColumnType
                    // member throws ArgumentException, which aborts the whole read and disposes
                    // the connection through the constructor's catch. For nvarchar(max),
                    // CHARACTER_MAXIMUM_LENGTH is -1 and stays -1, because only NULL becomes 0.
                    // NUMERIC_PRECISION and NUMERIC_PRECISION_RADIX are tinyint and smallint, so
                    // they fit byte and short.
                    while (sqlDataReader.Read())
                    {
                        // Indexes here must match the SELECT column order; reordering the query
                        // without updating these breaks the mapping. NULL lengths and precisions
                        // become 0.
                        ColumnSchema columnSchema = new ColumnSchema
                        {
                            CatalogName = ConvertToString(sqlDataReader[0]),
                            SchemaName = ConvertToString(sqlDataReader[1]),
                            TableName = ConvertToString(sqlDataReader[2]),
                            ColumnName = ConvertToString(sqlDataReader[3]),
                            OrdinalPosition = ConvertToInt32(sqlDataReader[4]),
                            ColumnDefault = ConvertToString(sqlDataReader[5]),
                            IsNullable = ConvertToString(sqlDataReader[6]),
                            ColumnType = ConvertToColumnType(sqlDataReader[7]),
                            CharacterMaximumLength = ConvertToInt32(sqlDataReader[8]),
                            CharacterOctetLength = ConvertToInt32(sqlDataReader[9]),
                            NumericPrecision = ConvertToByte(sqlDataReader[10]),
                            NumericPrecisionRadix = ConvertToInt16(sqlDataReader[11]),
                            NumericScale = ConvertToInt32(sqlDataReader[12]),
                            IsIdentity = ConvertToBoolean(sqlDataReader[13])
                        };

                        // Called once per row; a table with five columns triggers five calls, for
                        // ordinals 1 through 5 in that order.
                        ProcessSchemaColumn(columnSchema);
                    }
                }
            }
        }

        /// <summary>
        /// Produces one row per key column of each constraint, so a two-column primary key gives
        /// two rows with TableOrdinalPosition 1 and 2. CHECK constraints have no KEY_COLUMN_USAGE
        /// rows, so the inner join drops them.
        /// </summary>
        protected override void ProcessSchemaConstraints()
        {
            using (SqlCommand sqlCommand = this._sqlConnection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.Text;
                // The second KEY_COLUMN_USAGE join goes through the referenced unique constraint,
                // so foreign keys carry the columns they point to, each key column paired with the
                // referenced column of the same ordinal position; other constraint types get
                // NULLs there. Ordering puts primary keys before foreign keys before unique
                // constraints within each table.
                sqlCommand.CommandText = @"
                    SELECT
                         tc.CONSTRAINT_CATALOG AS ConstraintCatalogName
                        ,tc.CONSTRAINT_SCHEMA AS ConstraintSchemaName
                        ,tc.CONSTRAINT_NAME AS ConstraintName
                        ,tc.TABLE_NAME AS ConstraintTableName
                        ,tc.CONSTRAINT_TYPE AS ConstraintType
                        ,kcu.TABLE_CATALOG AS TableCatalogName
                        ,kcu.TABLE_SCHEMA AS TableSchemaName
                        ,kcu.TABLE_NAME AS TableTableName
                        ,kcu.ORDINAL_POSITION AS TableOrdinalPosition
                        ,kcu.COLUMN_NAME AS TableColumnName
                        ,fkcu.TABLE_CATALOG AS ForeignKeyCatalogName
                        ,fkcu.TABLE_SCHEMA AS ForeignKeySchemaName
                        ,fkcu.TABLE_NAME AS ForeignKeyTableName
                        ,fkcu.ORDINAL_POSITION AS ForeignKeyOrdinalPosition
                        ,fkcu.COLUMN_NAME AS ForeignKeyColumnName
                    FROM
                        INFORMATION_SCHEMA.TABLE_CONSTRAINTS AS tc
                        INNER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS kcu
                            ON tc.CONSTRAINT_CATALOG = kcu.CONSTRAINT_CATALOG
                                AND tc.CONSTRAINT_SCHEMA = kcu.CONSTRAINT_SCHEMA
                                AND tc.CONSTRAINT_NAME = kcu.CONSTRAINT_NAME
                        LEFT OUTER JOIN INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS AS rc
                            ON tc.CONSTRAINT_CATALOG = rc.CONSTRAINT_CATALOG
                                AND tc.CONSTRAINT_SCHEMA = rc.CONSTRAINT_SCHEMA
                                AND tc.CONSTRAINT_NAME = rc.CONSTRAINT_NAME
                        LEFT OUTER JOIN INFORMATION_SCHEMA.KEY_COLUMN_USAGE AS fkcu
                            ON rc.UNIQUE_CONSTRAINT_CATALOG = fkcu.CONSTRAINT_CATALOG
                                AND rc.UNIQUE_CONSTRAINT_SCHEMA = fkcu.CONSTRAINT_SCHEMA
                                AND rc.UNIQUE_CONSTRAINT_NAME = fkcu.CONSTRAINT_NAME
                                AND kcu.ORDINAL_POSITION = fkcu.ORDINAL_POSITION
                    ORDER BY
                         tc.CONSTRAINT_CATALOG
                        ,tc.CONSTRAINT_SCHEMA
                        ,tc.TABLE_NAME
                        ,CASE tc.CONSTRAINT_TYPE
                            WHEN 'PRIMARY KEY' THEN 1
                            WHEN 'FOREIGN KEY' THEN 2
                            WHEN 'UNIQUE' THEN 3
                            ELSE 9
                        END
                        ,tc.CONSTRAINT_NAME
                        ,kcu.ORDINAL_POSITION
                    ";

                // The same single-open-reader rule applies here, so ProcessSchemaConstraint runs
                // while this reader holds the connection.
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    // CONSTRAINT_TYPE text such as FOREIGN KEY has its space removed and must then
                    // match a ConstraintType member name, ignoring case; otherwise the read
                    // throws.
                    while (sqlDataReader.Read())
                    {
                        // Fields for a non-foreign-key constraint map NULL foreign key parts to
                        // empty strings and a zero ordinal.
                        ConstraintSchema constraintSchema = new ConstraintSchema
                        {
                            ConstraintCatalogName = ConvertToString(sqlDataReader[0]),
                            ConstraintSchemaName = ConvertToString(sqlDataReader[1]),
                            ConstraintName = ConvertToString(sqlDataReader[2]),
                            ConstraintTableName = ConvertToString(sqlDataReader[3]),
                            ConstraintType = ConvertToConstraintType(sqlDataReader[4]),
                            TableCatalogName = ConvertToString(sqlDataReader[5]),
                            TableSchemaName = ConvertToString(sqlDataReader[6]),
                            TableTableName = ConvertToString(sqlDataReader[7]),
                            TableOrdinalPosition = ConvertToInt32(sqlDataReader[8]),
                            TableColumnName = ConvertToString(sqlDataReader[9]),
                            ForeignKeyCatalogName = ConvertToString(sqlDataReader[10]),
                            ForeignKeySchemaName = ConvertToString(sqlDataReader[11]),
                            ForeignKeyTableName = ConvertToString(sqlDataReader[12]),
                            ForeignKeyOrdinalPosition = ConvertToInt32(sqlDataReader[13]),
                            ForeignKeyColumnName = ConvertToString(sqlDataReader[14])
                        };

                        // Rows for one constraint arrive together in key order. A two-column
                        // foreign key therefore gives two calls: the first pairs key column 1 with
                        // referenced column 1, the second pairs column 2 with column 2.
                        ProcessSchemaConstraint(constraintSchema);
                    }
                }
            }
        }

        /// <summary>
        /// INFORMATION_SCHEMA has no index views, so this reads sys.indexes and related catalog
        /// views instead. A heap has a sys.indexes row but no sys.index_columns rows, so the inner
        /// join leaves heaps out.
        /// </summary>
        protected override void ProcessSchemaIndexes()
        {
            using (SqlCommand sqlCommand = this._sqlConnection.CreateCommand())
            {
                sqlCommand.CommandType = CommandType.Text;
                // Only user tables (type 'U') are read. Each row is one column of one index, so an
                // index spanning three columns yields three rows. Included columns have
                // key_ordinal 0, so they sort first within their index.
                sqlCommand.CommandText = @"
                    SELECT
                        DB_NAME() AS CatalogName
                       ,SCHEMA_NAME(o.schema_id) AS SchemaName
                       ,o.name AS TableName
                       ,i.name AS IndexName
                       ,i.type_desc AS IndexType
                       ,i.is_unique_constraint AS IsConstraint
                       ,i.is_primary_key AS IsPrimaryKey
                       ,i.is_unique AS IsUnique
                       ,ac.name AS ColumnName
                       ,ic.key_ordinal AS OrdinalPosition
                       ,ic.is_descending_key AS IsDescending
                       ,ic.is_included_column AS IsIncluded
                    FROM
                        sys.indexes i
                        JOIN sys.objects o
                            ON i.object_id = o.object_id
                        JOIN sys.index_columns ic
                            ON i.object_id = ic.object_id
                               AND i.index_id = ic.index_id
                        JOIN sys.all_columns ac
                            ON i.object_id = ac.object_id
                               AND ic.column_id = ac.column_id
                    WHERE
                        o.type = 'U'
                    ORDER BY
                        DB_NAME()
                       ,SCHEMA_NAME(o.schema_id)
                       ,o.name
                       ,i.name
                       ,ic.key_ordinal
                    ";

                // type_desc values such as NONCLUSTERED or CLUSTERED COLUMNSTORE must match an
                // IndexType member after spaces are removed, ignoring case; any other index kind
                // throws.
                using (SqlDataReader sqlDataReader = sqlCommand.ExecuteReader())
                {
                    // The flag columns are bit, so ConvertToBoolean receives bools. Included
                    // columns carry key_ordinal 0, so their OrdinalPosition is 0 rather than a key
                    // position.
                    while (sqlDataReader.Read())
                    {
                        // Reader indexes follow the SELECT column order above.
                        IndexSchema indexSchema = new IndexSchema
                        {
                            CatalogName = ConvertToString(sqlDataReader[0]),
                            SchemaName = ConvertToString(sqlDataReader[1]),
                            TableName = ConvertToString(sqlDataReader[2]),
                            IndexName = ConvertToString(sqlDataReader[3]),
                            IndexType = ConvertToIndexType(sqlDataReader[4]),
                            IsConstraint = ConvertToBoolean(sqlDataReader[5]),
                            IsPrimaryKey = ConvertToBoolean(sqlDataReader[6]),
                            IsUnique = ConvertToBoolean(sqlDataReader[7]),
                            ColumnName = ConvertToString(sqlDataReader[8]),
                            OrdinalPosition = ConvertToInt32(sqlDataReader[9]),
                            IsDescending = ConvertToBoolean(sqlDataReader[10]),
                            IsIncluded = ConvertToBoolean(sqlDataReader[11])
                        };

                        // An index with two key columns and one included column gives three calls:
                        // the included column first with OrdinalPosition 0, then keys 1 and 2.
                        // Several included columns all share 0, so the query does not fix their
                        // order relative to each other.
                        ProcessSchemaIndex(indexSchema);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the ADO.NET Tables schema collection instead of a query. With no restrictions
        /// passed, it lists every base table and view in the connected database, with TABLE_TYPE
        /// text such as BASE TABLE or VIEW.
        /// </summary>
        protected override void ProcessSchemaTables()
        {
            // Relies on the "Tables" schema collection returning catalog, schema, name and type in
            // its first four columns.
            using (DataTable dataTable = _sqlConnection.GetSchema("Tables"))
            {
                TableSchema tableSchema;

                // GetSchema fills the DataTable completely before the loop starts, so, unlike the
                // reader-based steps, ProcessSchemaTable runs while no reader is open on the
                // connection.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    tableSchema = new TableSchema
                    {
                        CatalogName = ConvertToString(dataRow[0]),
                        SchemaName = ConvertToString(dataRow[1]),
                        TableName = ConvertToString(dataRow[2]),
                        TableType = ConvertToTableType(dataRow[3])
                    };

                    // One call per table or view, in the order GetSchema returned them, since no
                    // sort is applied here.
                    ProcessSchemaTable(tableSchema);
                }
            }
        }
    }
}
