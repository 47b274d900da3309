/*
 * Creates, compacts and migrates a file-based SQL Server Compact database that is named by a
 * connection string in the application configuration. Each method looks up that entry and, where
 * it needs the file on disk, swaps the |DataDirectory| token for
 * AssemblyInfoHelper.CommonDataPath. The methods are static and share no state.
 */
using FluentMigrator.Runner;
using DORDEREX.Common;
using Microsoft.Extensions.DependencyInjection;
using System.Configuration;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;

namespace DORDEREX.Migration
{
    public class DbManager
    {
        #region Public Methods

        /// <summary>
        /// Compacts into a sibling temp file, then puts it in place of the original. For example,
        /// with |DataDirectory|\App.sdf the compacted copy is written to App.sdf.tmp, App.sdf is
        /// deleted, and App.sdf.tmp is renamed to App.sdf.
        /// </summary>
        public static void CompactDatabase(string connectionName)
        {
            var connectionStringSettings = ConfigurationManager.ConnectionStrings[connectionName];
            var sqlBuilder = new SqlConnectionStringBuilder { ConnectionString = connectionStringSettings.ConnectionString };
            var fileName = sqlBuilder.DataSource.Replace("|DataDirectory|", AssemblyInfoHelper.CommonDataPath);
            // Every ".sdf" in the whole string is replaced, so the target connection string points
            // at the .tmp path built on the next line.
            var tempConnectionString = connectionStringSettings.ConnectionString.Replace(".sdf", ".sdf.tmp");
            var tempFileName = fileName + ".tmp";

            // A temp file left from an earlier run is removed, so compaction writes a new file.
            if (File.Exists(tempFileName))
                File.Delete(tempFileName);

            using (var engine = new SqlCeEngine(connectionStringSettings.ConnectionString))
            {
                engine.Compact(tempConnectionString);
            }

            // The original is deleted only after Compact returns; if compaction throws, the
            // original stays as it was.
            File.Delete(fileName);
            File.Move(tempFileName, fileName);
        }

        /// <summary>
        /// Returns without doing anything when the file already exists, so repeated calls are
        /// harmless.
        /// </summary>
        public static void CreateDatabase(string connectionName)
        {
            var connectionStringSettings = ConfigurationManager.ConnectionStrings[connectionName];
            var sqlBuilder = new SqlConnectionStringBuilder { ConnectionString = connectionStringSettings.ConnectionString };

            var dataSource = sqlBuilder.DataSource.Replace("|DataDirectory|", AssemblyInfoHelper.CommonDataPath);

            if (File.Exists(dataSource))
                return;

            using (var engine = new SqlCeEngine(connectionStringSettings.ConnectionString))
            {
                engine.CreateDatabase();
            }
        }

        /// <summary>
        /// Applies every migration in this assembly that the target database has not yet recorded,
        /// in ascending version order, so Step1 runs before Step2.
        /// </summary>
        public static void MigrateUp(string connectionName)
        {
            var connectionStringSettings = ConfigurationManager.ConnectionStrings[connectionName];

            using (var serviceProvider = new ServiceCollection().AddFluentMigratorCore()
                .ConfigureRunner(rb => rb.AddSQLite().WithGlobalConnectionString(connectionStringSettings.ConnectionString).ScanIn(Assembly.GetExecutingAssembly()).For.Migrations())
                .BuildServiceProvider(false))
            using (var scope = serviceProvider.CreateScope())
                scope.ServiceProvider.GetRequiredService<IMigrationRunner>().MigrateUp();
        }

        #endregion Public Methods
    }
}
