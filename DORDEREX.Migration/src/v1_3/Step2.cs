/*
 * Version 2 migration that adds five nullable string columns to the Project table created in
 * version 1. Reversing it drops those columns.
 */
using FluentMigrator;
using System;

namespace DORDEREX.Migration.v1_3
{
    [Migration(2)]
    public class Step2 : AutoReversingMigration
    {
        #region Public Methods

        public override void Up()
        {
            // AsString() with no length uses the provider's default string type.
            Alter.Table("Project").AddColumn("LowercaseWords").AsString().Nullable()
                                  .AddColumn("RemoveWordsAny").AsString().Nullable()
                                  .AddColumn("RemoveWordsIfFirst").AsString().Nullable()
                                  .AddColumn("RemoveWordsIfLast").AsString().Nullable()
                                  .AddColumn("UppercaseWords").AsString().Nullable();
        }

        #endregion Public Methods
    }
}
