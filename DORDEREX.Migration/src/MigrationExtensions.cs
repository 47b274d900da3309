using FluentMigrator.Builders.Alter.Column;
using FluentMigrator.Builders.Alter.Table;
using FluentMigrator.Builders.Create.Table;
using System;

namespace DORDEREX.Migration
{
    /// <summary>
    /// Naming helpers that give every key column a fixed suffix, so keys and relations follow one
    /// pattern across all tables.
    /// </summary>
    static class MigrationExtensions
    {
        #region Public Methods

        /// <summary>
        /// Creates a foreign key column (along with an index) for a table.  (For non-optional relationships)
        /// </summary>
        /// <param name="primaryTableName">
        /// The referenced table; its key column is the primary table name + "PK".
        /// </param>
        /// <param name="foreignColumnName">
        /// The name of the foreign key column that is created (+ "FK"); defaults to the primary table name.
        /// </param>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithColumnFK(
            this ICreateTableWithColumnSyntax tableWithColumnSyntax, string foreignTableName, string primaryTableName,
            string foreignColumnName = "", string primaryTableSchema = "dbo")
        {
            // A blank or whitespace name falls back to the primary table name; with "Project" and
            // "DatabaseType" this gives column DatabaseTypeFK, constraint FK_Project_DatabaseType,
            // index IX_DatabaseTypeFK, pointing at dbo.DatabaseType.DatabaseTypePK.
            if (string.IsNullOrWhiteSpace(foreignColumnName))
                foreignColumnName = primaryTableName;

            string columnName = $"{foreignColumnName}FK";
            // The constraint name joins the owning table and the column name, so two keys to the
            // same table in one table need different foreignColumnName values to avoid a clash.
            string constraintName = $"FK_{foreignTableName}_{foreignColumnName}";
            string primaryColumnName = $"{primaryTableName}PK";
            string indexName = $"IX_{columnName}";
            return tableWithColumnSyntax.WithColumn(columnName).AsInt32().NotNullable()
                                        .Indexed(indexName).ForeignKey(constraintName, primaryTableSchema, primaryTableName, primaryColumnName);
        }

        /// <summary>
        /// Creates a foreign key column (along with an index) for a table.  (For optional relationships)
        /// </summary>
        /// <param name="primaryTableName">
        /// The referenced table; its key column is the primary table name + "PK".
        /// </param>
        /// <param name="foreignColumnName">
        /// The name of the foreign key column that is created (+ "FK"); defaults to the primary table name.
        /// </param>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithColumnFKOptional(
            this ICreateTableWithColumnSyntax tableWithColumnSyntax, string foreignTableName, string primaryTableName,
            string foreignColumnName = "", string primaryTableSchema = "dbo")
        {
            // Matches WithColumnFK except that the column allows null, so rows may have no related
            // record.
            if (string.IsNullOrWhiteSpace(foreignColumnName))
                foreignColumnName = primaryTableName;

            string columnName = $"{foreignColumnName}FK";
            string constraintName = $"FK_{foreignTableName}_{foreignColumnName}";
            string primaryColumnName = $"{primaryTableName}PK";
            string indexName = $"IX_{columnName}";
            return tableWithColumnSyntax.WithColumn(columnName).AsInt32().Nullable()
                                        .Indexed(indexName).ForeignKey(constraintName, primaryTableSchema, primaryTableName, primaryColumnName);
        }

        /// <summary>
        /// The suffix is added here, so the caller passes the bare name; "Project" becomes
        /// ProjectPK, an identity integer key.
        /// </summary>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithColumnPK(this ICreateTableWithColumnSyntax tableWithColumnSyntax, string columnName)
        {
            columnName = $"{columnName}PK";
            return tableWithColumnSyntax.WithColumn(columnName).AsInt32().NotNullable().PrimaryKey().Identity();
        }

        /// <summary>
        /// Both timestamps allow null, so inserts must set AddedOn themselves.
        /// </summary>
        public static ICreateTableColumnOptionOrWithColumnSyntax WithColumnsAddedUpdated(this ICreateTableWithColumnSyntax tableWithColumnSyntax)
        {
            return tableWithColumnSyntax.WithColumn("AddedOn").AsDateTime().Nullable()
                                        .WithColumn("UpdatedOn").AsDateTime().Nullable();
        }

        #endregion Public Methods
    }
}
