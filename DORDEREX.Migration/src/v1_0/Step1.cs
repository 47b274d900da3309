/*
 * Version 1 migration that creates the DatabaseType and Project tables and seeds one DatabaseType
 * row.
 */
using FluentMigrator;
using System;

namespace DORDEREX.Migration.v1_0
{
    [Migration(1)]
    public class Step1 : AutoReversingMigration
    {
        #region Public Methods

        public override void Up()
        {
            // WithColumnPK makes DatabaseTypePK an identity integer primary key.
            Create.Table("DatabaseType").WithColumnPK("DatabaseType")
                                        .WithColumn("Description").AsString(100).Nullable()
                                        .WithColumn("SchemaReader").AsString(25).Nullable()
                                        .WithColumn("Inactive").AsBoolean().Nullable()
                                        .WithColumnsAddedUpdated();

            // Project must be created after DatabaseType because WithColumnFK adds a non-nullable
            // DatabaseTypeFK column that references DatabaseType.DatabaseTypePK, with the index
            // IX_DatabaseTypeFK and the constraint FK_Project_DatabaseType.
            Create.Table("Project").WithColumnPK("Project")
                                    .WithColumn("Description").AsString(100).Nullable()
                                    .WithColumn("DestinationFolder").AsString(250).Nullable()
                                    .WithColumnFK("Project", "DatabaseType")
                                    .WithColumn("DatabaseName").AsString(100).Nullable()
                                    .WithColumn("ConnectionString").AsString(500).Nullable()
                                    .WithColumn("Namespace").AsString(250).Nullable()
                                    .WithColumnsAddedUpdated();

            // DatabaseTypePK is left out because the identity column assigns it. Inactive and
            // UpdatedOn stay null.
            Insert.IntoTable("DatabaseType").Row(new
            {
                Description = "SQL Server",
                SchemaReader = "SqlServer",
                AddedOn = DateTime.Now
            });
        }

        #endregion Public Methods
    }
}
