/*
 * Runs two checks on a Project passed as the worker argument. The first is that its DatabaseTypeFK
 * resolves to a database type whose SchemaReader names a DatabaseEngine member; the second is that
 * its connection string opens a SQL Server connection. Progress goes to 33, then 66, and to 100 on
 * success. Any exception fails the test with the innermost message, and the finally block returns
 * the TestResult in e.Result.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using DORDEREX.Data.BusinessObjects;
using DORDEREX.Data.Models;

namespace DORDEREX.Console
{
    public class TestDatabaseSettings : BaseSettingsTest
    {
        public TestDatabaseSettings()
            : base()
        {
            MaximumOnDoWorkSteps = 2;
            TestName = "Database Settings Test";
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            ReportProgress(0, GetTestStarted());

            this.TestResult = new TestResult();

            Project project = (Project)e.Argument;

            try
            {
                ReportProgress(GetPercentProgress(1), "Getting Database Type...");

                if (CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                DatabaseEngine databaseType;

                using (DatabaseTypeBusinessObject dtbo = new DatabaseTypeBusinessObject())
                {
                    DatabaseType dtmModel = dtbo.GetDatabaseType(project.DatabaseTypeFK);

                    if (dtmModel == null)
                        throw new Exception("Get DatabaseTypeBusinessObject.DatabaseType() Failed");

                    // Enum.Parse throws when SchemaReader names no engine, and the catch turns
                    // that into a failed test.
                    databaseType = (DatabaseEngine)Enum.Parse(typeof(DatabaseEngine), dtmModel.SchemaReader, true);

                    ReportProgress(GetPercentProgress(1), new UserState("Passed", true));
                }

                ReportProgress(GetPercentProgress(2), "Testing Connection String...");

                if (CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Opening is the whole test: a bad connection string or unreachable server throws,
                // and the using block disposes the connection even then.
                using (SqlConnection sqlConnection = new SqlConnection(project.ConnectionString))
                {
                    sqlConnection.Open();
                    sqlConnection.Close();
                }
                
                ReportProgress(GetPercentProgress(2), new UserState("Passed", true));

                this.TestPassed();
            }
            catch (Exception error)
            {
                // Walks to the innermost exception so the summary carries the root cause rather
                // than a wrapper's message.
                for (; error.InnerException != null; error = error.InnerException)
                { }

                this.TestFailed(error.Message);
            }
            finally
            {
                this.TestResult.ProcessCompleted = DateTime.Now;

                e.Result = this.TestResult;

                if (this.TestResult.Status == TestStatus.Passed)
                    ReportProgress(100, GetTestCompleted());
            }
        }
    }
}
