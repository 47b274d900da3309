// STAND-IN: not SQL Server Compact. A small replacement for its engine (a Windows-only product)
// with only what DbManager calls; the database is an SQLite file, kept through System.Data.SQLite.
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Creates and compacts the database file that a connection string names. |DataDirectory|
    /// is expanded to the folder that the program set as its DataDirectory.
    /// </summary>
    public sealed class SqlCeEngine : IDisposable
    {
        #region Constructors

        public SqlCeEngine(string connectionString)
        {
            this.LocalConnectionString = connectionString;
        }

        #endregion Constructors

        #region Public Properties

        public string LocalConnectionString { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Writes a compacted copy of the database to the file that the destination connection
        /// string names; the source stays as it is.
        /// </summary>
        public void Compact(string destinationConnectionString)
        {
            using (SQLiteConnection connection = new SQLiteConnection(this.LocalConnectionString))
            using (SQLiteCommand command = new SQLiteCommand("VACUUM INTO @fileName", connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@fileName", GetFileName(destinationConnectionString));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Creates an empty database file.
        /// </summary>
        public void CreateDatabase()
        {
            SQLiteConnection.CreateFile(GetFileName(this.LocalConnectionString));
        }

        public void Dispose()
        {
        }

        #endregion Public Methods

        #region Private Methods

        private static string GetFileName(string connectionString)
        {
            string dataSource = new SQLiteConnectionStringBuilder(connectionString).DataSource;
            return dataSource.Replace("|DataDirectory|", (string)AppDomain.CurrentDomain.GetData("DataDirectory"));
        }

        #endregion Private Methods
    }
}
