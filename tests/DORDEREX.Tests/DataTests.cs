/*
 * Tests for the SQLite store: creating and migrating the database, saving, finding, listing and
 * deleting projects through ProjectBusinessObject, and filtering database types. NewDatabase and
 * SaveProject are shared with the generation and UI tests, which also need a fresh migrated
 * database and stored projects. All these tests share one database file, and the assembly
 * attribute placed with SchemaRows turns off parallel runs. Scalar reads single values straight
 * from that file with raw SQL, checking what the business objects stored without going through
 * them.
 */
using System;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using DORDEREX.Common;
using DORDEREX.Data.BusinessObjects;
using DORDEREX.Data.Models;
using DORDEREX.Migration;
using Xunit;

namespace DORDEREX.Tests
{
    public class DataTests
    {
        /// <summary>
        /// The file every test recreates and every connection in these tests opens.
        /// </summary>
        internal static readonly string DatabaseFile = Path.Combine(AssemblyInfoHelper.CommonDataPath, "dorderex.tests.sdf");

        /// <summary>
        /// A new, migrated test database, as the UI makes it at its start.
        /// </summary>
        internal static void NewDatabase()
        {
            // The DataDirectory setting is pointed at the folder that holds DatabaseFile before
            // the database is created.
            AppDomain.CurrentDomain.SetData("DataDirectory", AssemblyInfoHelper.CommonDataPath);
            // Pooled connections from an earlier test can keep the file open; clearing them first
            // lets File.Delete remove it. File.Delete does nothing when the file does not exist.
            SQLiteConnection.ClearAllPools();
            File.Delete(DatabaseFile);
            DbManager.CreateDatabase("dorderexConnectionString");
            DbManager.MigrateUp("dorderexConnectionString");
        }

        /// <summary>
        /// Saves a project with every required setting filled and returns it with its key set.
        /// DatabaseTypeFK 1 is the single "SQL Server" row the migration seeds, as
        /// DbManager_CreatesAndMigratesOnce_AndCompactKeepsTheRows checks.
        /// </summary>
        internal static Project SaveProject(string description, string folder = "/tmp", string connectionString = "Data Source=127.0.0.1,1;Initial Catalog=Shop")
        {
            var project = ProjectBusinessObject.NewProject();
            project.Description = description;
            project.DestinationFolder = folder;
            project.DatabaseTypeFK = 1;
            project.DatabaseName = "Shop";
            project.ConnectionString = connectionString;
            project.Namespace = "Shop.Domain";
            using (var pbo = new ProjectBusinessObject())
                pbo.SaveProject(project);
            return project;
        }

        /// <summary>
        /// Opens its own connection per call. SQLite returns integer results as Int64, so counts
        /// are compared with values such as 2L.
        /// </summary>
        private static object Scalar(string sql)
        {
            using (var connection = new SQLiteConnection("Data Source=" + DatabaseFile))
            using (var command = new SQLiteCommand(sql, connection))
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        [Fact]
        public void DbManager_CreatesAndMigratesOnce_AndCompactKeepsTheRows()
        {
            NewDatabase();
            // Creating and migrating a second time must leave things as they were: still two
            // VersionInfo rows and one database type.
            DbManager.CreateDatabase("dorderexConnectionString");
            DbManager.MigrateUp("dorderexConnectionString");
            SaveProject("Kept");

            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM VersionInfo"));
            Assert.Equal("SQL Server|SqlServer", Scalar("SELECT Description || '|' || SchemaReader FROM DatabaseType"));
            Assert.Equal(1L, Scalar("SELECT COUNT(*) FROM DatabaseType"));
            // COUNT(column) counts only non-null values, and SaveProject never sets
            // UppercaseWords, so the count is zero.
            Assert.Equal(0L, Scalar("SELECT COUNT(UppercaseWords) FROM Project"));

            // Pools are cleared again before compacting, so no open connection holds the file.
            // Afterwards no ".tmp" copy may remain and the saved row must survive.
            SQLiteConnection.ClearAllPools();
            DbManager.CompactDatabase("dorderexConnectionString");
            Assert.False(File.Exists(DatabaseFile + ".tmp"));
            Assert.Equal("Kept", Scalar("SELECT Description FROM Project"));
        }

        [Fact]
        public void ProjectBusinessObject_SavesFindsListsAndDeletesProjects()
        {
            NewDatabase();
            // The padded description is expected to come back trimmed, with a key and an AddedOn
            // time set by the save.
            var project = SaveProject("  Shop  ");
            Assert.NotEqual(0, project.ProjectPK);
            Assert.Equal("Shop", project.Description);
            Assert.NotNull(project.AddedOn);

            // Saving the same object again updates the stored row, which sets UpdatedOn, instead
            // of inserting a second project.
            project.DatabaseName = "Shop2";
            using (var pbo = new ProjectBusinessObject())
                pbo.SaveProject(project);
            SaveProject("Another");

            using (var pbo = new ProjectBusinessObject())
            {
                var stored = pbo.GetProject(project.ProjectPK);
                Assert.Equal("Shop2", stored.DatabaseName);
                Assert.NotNull(stored.UpdatedOn);
                // A project can also be found by its description.
                Assert.Equal(project.ProjectPK, pbo.GetProject("Shop").ProjectPK);
                // GetAllProjects is expected to list projects in the order they were saved.
                Assert.Equal(new[] { "Shop", "Another" }, pbo.GetAllProjects().Select(x => x.Description));

                // The status list shows the type's description, not its key, next to the project's
                // current values.
                var status = ProjectBusinessObject.GetProjectStatusList(pbo.GetAllProjects()).First();
                Assert.Equal("SQL Server", status.DatabaseType);
                Assert.Equal("Shop2", status.DatabaseName);

                pbo.DeleteProject(project.ProjectPK);
                Assert.Null(pbo.GetProject(project.ProjectPK));
                Assert.Single(pbo.GetAllProjects());
            }
        }

        [Fact]
        public void DatabaseTypeBusinessObject_LeavesOutInactiveTypes()
        {
            NewDatabase();
            using (var db = new dorderexEntities())
            {
                db.DatabaseTypes.Add(new DatabaseType { Description = "Old", SchemaReader = "SqlServerCe", Inactive = true });
                db.SaveChanges();
                // The business object is given the open context, so it sees the inactive row saved
                // just above.
                var dtbo = new DatabaseTypeBusinessObject(db);
                Assert.Equal(new[] { "SQL Server", "Old" }, dtbo.GetAllDatabaseTypes().Select(x => x.Description));
                Assert.Equal(new[] { "SQL Server" }, dtbo.GetActiveDatabaseTypes().Select(x => x.Description));
                Assert.Equal("SqlServer", dtbo.GetDatabaseType(1).SchemaReader);
                // A null key finds no type and returns null.
                Assert.Null(dtbo.GetDatabaseType(null));
            }
        }
    }
}
