/*
 * Runs one configured project: it reads a database's catalog through SchemaReaderSqlServer and
 * writes one metadata class file per base table through MetaDataWriter. Execute walks schemas and
 * then tables in name order, placing each schema's files in a folder under DestinationFolder.
 * ValidateProjectSetting checks the required settings; Execute does not call it. Progress and
 * errors go to an EventLogger created for the project key.
 */
using DORDEREX.Data;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace DORDEREX.Console
{
    public class DORDEREXProject
    {
        #region Constructors

        /// <summary>
        /// The same key is passed to EventLogger, and GetProjectDescription uses it when
        /// Description is blank.
        /// </summary>
        public DORDEREXProject(int pk)
        {
            ProjectPK = pk;
            _eventLogger = new EventLogger(pk);
        }

        #endregion Constructors

        #region Public Properties

        public int ProjectPK { get; protected set; }

        public string Description { get; set; }

        public string DestinationFolder { get; set; }

        public string DatabaseType { get; set; }

        public string DatabaseName { get; set; }

        public string ConnectionString { get; set; }

        public string Namespace { get; set; }

        /// <summary>
        /// These five word settings are space-separated strings. Execute splits each one on single
        /// spaces into a list for MetaDataWriter, so they must be non-null when Execute runs, and
        /// ValidateProjectSetting does not check them.
        /// </summary>
        public string LowercaseWords { get; set; }

        public string RemoveWordsAny { get; set; }

        public string RemoveWordsIfFirst { get; set; }

        public string RemoveWordsIfLast { get; set; }

        public string UppercaseWords { get; set; }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns true only when every table file was written. Any exception inside the try block
        /// is caught, logged together with its inner exceptions, and turned into false. Files
        /// written before a failure stay on disk.
        /// </summary>
        public bool Execute()
        {
            _eventLogger.LogMessage(String.Format("Processing {0}...", GetProjectDescription()), true);

            DateTime startTime = DateTime.Now;
            bool returnStatus = false;
            try
            {
                // Parsing ignores case and acts as a check: an unknown DatabaseType throws, which
                // ends the run in the catch block.
                DatabaseEngine databaseEngine = (DatabaseEngine)Enum.Parse(typeof(DatabaseEngine), DatabaseType, true);
                using (var schemaReader = new SchemaReaderSqlServer(ConnectionString, DatabaseName))
                {
                    foreach (SchemaDefinition sd in schemaReader.CatalogDefinition.SchemaDefinitions.Values.OrderBy(x => x.SchemaName))
                    {
                        string destinationFolder = GetDestinationFolder(sd.SchemaName);
                        Directory.CreateDirectory(destinationFolder);

                        // Only base tables are written, and a table named VersionInfo is skipped;
                        // that name is matched exactly and case-sensitively.
                        foreach (TableDefinition td in sd.TableDefinitions.Values.Where(x => x.Type == TableType.BaseTable).Where(x => x.TableName != "VersionInfo").OrderBy(x => x.TableName))
                        {
                            // For table Order this yields class OrderMetadata in the file
                            // OrderMeta.cs inside the schema's folder.
                            string className = GetClassName(td.TableName);
                            string classFileName = GetClassFileName(destinationFolder, td.TableName);

                            // The writer is disposed after each table, before the next file is
                            // opened.
                            using (var metadataWriter = new MetaDataWriter(classFileName, false) { ClassName = className, Namespace = Namespace })
                            {
                                metadataWriter.LowercaseWords = this.LowercaseWords.Split(' ').ToList();
                                metadataWriter.RemoveWordsAny = this.RemoveWordsAny.Split(' ').ToList();
                                metadataWriter.RemoveWordsIfFirst = this.RemoveWordsIfFirst.Split(' ').ToList();
                                metadataWriter.RemoveWordsIfLast = this.RemoveWordsIfLast.Split(' ').ToList();
                                metadataWriter.UppercaseWords = this.UppercaseWords.Split(' ').ToList();
                                metadataWriter.Write(td);
                            }
                        }
                    }
                }

                _eventLogger.LogMessage(String.Format("Total Process: {0} Seconds", DateTime.Now.Subtract(startTime).TotalSeconds), false);
                // The text returned by GetMessageFromQueue is passed to LogEvent in a single call.
                _eventLogger.LogEvent(_eventLogger.GetMessageFromQueue());
                returnStatus = true;
            }
            catch (Exception exception)
            {
                // Walks the inner-exception chain, logging each exception's details in turn. The
                // first pass always runs because the caught exception is not null.
                do
                {
                    _eventLogger.LogMessage(String.Format("{0}Error: {1}", Environment.NewLine, GetErrorDetails(exception)), false);
                    exception = exception.InnerException;
                } while (exception != null);
                _eventLogger.LogEvent(_eventLogger.GetMessageFromQueue());
            }

            return returnStatus;
        }

        /// <summary>
        /// Each missing or whitespace-only value adds a ", Name" piece, and Substring(2) strips the
        /// leading separator. For example, missing Description and Namespace give "Invalid
        /// Settings: Description, Namespace."
        /// </summary>
        public bool ValidateProjectSetting()
        {
            string processStatus = String.Format("Validating {0}...", GetProjectDescription());

            var sbMessage = new StringBuilder();
            if (String.IsNullOrWhiteSpace(Description))
            {
                sbMessage.Append(", Description");
            }
            if (String.IsNullOrWhiteSpace(DestinationFolder))
            {
                sbMessage.Append(", DestinationFolder");
            }
            if (String.IsNullOrWhiteSpace(DatabaseType))
            {
                sbMessage.Append(", DatabaseType");
            }
            if (String.IsNullOrWhiteSpace(DatabaseName))
            {
                sbMessage.Append(", DatabaseName");
            }
            if (String.IsNullOrWhiteSpace(ConnectionString))
            {
                sbMessage.Append(", ConnectionString");
            }
            if (String.IsNullOrWhiteSpace(Namespace))
            {
                sbMessage.Append(", Namespace");
            }
            if (sbMessage.Length == 0)
            {
                _eventLogger.LogEvent(processStatus + "Success!");
                return true;
            }

            processStatus += "Error!";
            processStatus += Environment.NewLine + String.Format("Invalid Settings: {0}.", sbMessage.ToString().Substring(2));

            _eventLogger.LogEvent(processStatus);

            return false;
        }

        #endregion Public Methods

        #region Private Methods

        private string GetClassFileName(string destinationFolder, string tableName)
        {
            return Path.Combine(destinationFolder, String.Format("{0}Meta.cs", tableName));
        }

        private string GetClassName(string tableName)
        {
            return String.Format("{0}Metadata", tableName);
        }

        private string GetDestinationFolder(string schemaName)
        {
            // Files for dbo go straight into DestinationFolder, because combining with an empty
            // string returns the first path unchanged. Other schemas get a subfolder named after
            // the schema; the dbo name is matched case-sensitively.
            if (schemaName == "dbo")
            {
                return Path.Combine(this.DestinationFolder, String.Empty);
            }
            else
            {
                return Path.Combine(this.DestinationFolder, schemaName);
            }
        }

        /// <summary>
        /// Writes a leading blank line, then one labelled line per exception property, then the
        /// stack trace.
        /// </summary>
        private static string GetErrorDetails(Exception e)
        {
            StringBuilder message = new StringBuilder();
            message.AppendLine();
            message.AppendLine(String.Format("Data: {0}", e.Data));
            message.AppendLine(String.Format("HelpLink: {0}", e.HelpLink));
            message.AppendLine(String.Format("InnerException: {0}", e.InnerException));
            message.AppendLine(String.Format("Message: {0}", e.Message));
            message.AppendLine(String.Format("Source: {0}", e.Source));
            message.AppendLine(String.Format("TargetSite: {0}", e.TargetSite));
            message.AppendLine("StackTrace:");
            message.AppendLine(e.StackTrace);

            return message.ToString();
        }

        private string GetProjectDescription()
        {
            if (!String.IsNullOrWhiteSpace(Description))
                return Description;
            else
                return String.Format("ProjectPK: {0}", ProjectPK);
        }

        #endregion Private Methods

        #region Private Fields

        private readonly EventLogger _eventLogger;

        #endregion Private Fields
    }
}
