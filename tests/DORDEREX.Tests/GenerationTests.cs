/*
 * Integration tests that generate metadata against a stub TDS server serving a sample catalog,
 * drive DORDEREXProjectSet through saved projects, and run the background settings tests. xUnit
 * creates a new instance for each test, so every test gets its own started server and a unique
 * temporary output folder, and Dispose stops the server and removes the folder. Run captures what
 * the code under test prints to Console. RunSettingsTest turns an event-based settings test into a
 * blocking call that returns its TestResult.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using DORDEREX.Console;
using DORDEREX.Data.Models;
using DORDEREX.Stubs.SqlServer;
using Xunit;

namespace DORDEREX.Tests
{
    public class GenerationTests : IDisposable
    {
        /// <summary>
        /// The server is created on port 0, and connection strings read its actual port back
        /// through Port.
        /// </summary>
        private readonly TdsServer _server = new TdsServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample-catalog.xml"), 0).Start();
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "dorderex-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            this._server.Dispose();
            // The folder exists only if a test wrote into it.
            if (Directory.Exists(this._folder))
                Directory.Delete(this._folder, true);
        }

        private string ConnectionString(string database)
        {
            // With pooling off and no connect retries, each open reaches the stub afresh, and a
            // failure is reported at once. This matters once the server has been stopped.
            return String.Format("Data Source=127.0.0.1,{0};Initial Catalog={1};User ID=sa;Password=secret;Pooling=false;ConnectRetryCount=0", this._server.Port, database);
        }

        /// <summary>
        /// Console.Out is restored in the finally block even when the action throws. The captured
        /// text is returned only when the action completes.
        /// </summary>
        internal static string Run(Action action)
        {
            var output = new StringWriter();
            var previous = System.Console.Out;
            System.Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                System.Console.SetOut(previous);
            }
            return output.ToString();
        }

        [Fact]
        public void ProjectSet_WritesAMetadataFilePerBaseTable()
        {
            DataTests.NewDatabase();
            Project project = DataTests.SaveProject("Shop", this._folder, this.ConnectionString("Shop"));
            // Setting RemoveWordsIfLast to "FK" and saving again makes "CustomerFK" display as
            // "Customer".
            project.RemoveWordsIfLast = "FK";
            using (var pbo = new DORDEREX.Data.BusinessObjects.ProjectBusinessObject())
                pbo.SaveProject(project);

            // The project set selects projects by description, here "Shop".
            string output = Run(() => new DORDEREXProjectSet("Shop").Execute());

            Assert.Contains("Validating Shop...Success!", output);
            Assert.Contains("Total Process: ", output);
            // Directory.GetFiles does not recurse, so this lists only the dbo tables. The "sales"
            // table is written to a subfolder named after its schema, and each file name is the
            // table name plus "Meta.cs".
            Assert.Equal(new[] { "CustomerMeta.cs", "OrderMeta.cs" }, Directory.GetFiles(this._folder).Select(Path.GetFileName).OrderBy(x => x));
            Assert.True(File.Exists(Path.Combine(this._folder, "sales", "RegionMeta.cs")));

            string customer = File.ReadAllText(Path.Combine(this._folder, "CustomerMeta.cs"));
            Assert.Contains("namespace Shop.Domain", customer);
            Assert.Contains("[MetadataType(typeof(CustomerMetadata))]", customer);
            // These multi-line expectations are not normalised, so they depend on the generated
            // text using \n line endings and twelve-space indents.
            Assert.Contains("[HiddenInput]\n            public Int32 CustomerID { get; set; }", customer);
            Assert.Contains("[DisplayName(\"Email Address\")]\n            [EmailAddress]\n            [StringLength(100)]\n            public String EmailAddress", customer);
            Assert.Contains("[Phone]", customer);
            Assert.Contains("[DataType(DataType.Password)]", customer);
            Assert.Contains("[DataType(DataType.MultilineText)]\n            [DisplayName(\"Notes\")]\n            public String Notes", customer);
            Assert.Contains("public Decimal? CreditLimit", customer);
            Assert.Contains("[Required]\n            public Boolean IsActive", customer);
            Assert.Contains("[Timestamp]\n            public Byte[] RowVersion", customer);

            string order = File.ReadAllText(Path.Combine(this._folder, "OrderMeta.cs"));
            Assert.Contains("[DisplayName(\"Customer\")]\n            [Required]\n            public Int32 CustomerFK", order);
            Assert.Contains("public Guid? Token", order);

            // A foreign key of two columns pairs each key column with one referenced column.
            string keys = Path.Combine(this._folder, "keys");
            // The same stored project is switched to the "Keys" catalog and saved again as an
            // update. Its output folder sits inside _folder, so Dispose removes it too.
            project.Description = "Keys";
            project.DestinationFolder = keys;
            project.DatabaseName = "Keys";
            project.ConnectionString = this.ConnectionString("Keys");
            using (var pbo = new DORDEREX.Data.BusinessObjects.ProjectBusinessObject())
                pbo.SaveProject(project);
            Assert.Contains("Total Process: ", Run(() => new DORDEREXProjectSet("Keys").Execute()));
            Assert.True(File.Exists(Path.Combine(keys, "BookMeta.cs")));
        }

        [Fact]
        public void ProjectSet_SkipsInvalidProjectsAndReportsConnectionErrors()
        {
            DataTests.NewDatabase();
            // Three projects share the description "Broken": one names an unknown database, one
            // has an empty connection string, and one can reach "Shop".
            DataTests.SaveProject("Broken", this._folder, this.ConnectionString("Nowhere"));
            Project invalid = DataTests.SaveProject("Broken", this._folder, "");
            DataTests.SaveProject("Broken", this._folder, this.ConnectionString("Shop"));

            string output = Run(() => new DORDEREXProjectSet("Broken").Execute());

            // Every "Broken" in the output is rewritten to "ProjectPK: " plus the invalid
            // project's key. The first line containing "Error!" must then name that key.
            Assert.Contains(String.Format("Validating ProjectPK: {0}", invalid.ProjectPK), output.Replace("Broken", "ProjectPK: " + invalid.ProjectPK).Split('\n').First(x => x.Contains("Error!")));
            Assert.Contains("Invalid Settings: ConnectionString.", output);
            Assert.Contains("Cannot open database \"Nowhere\" requested by the login. The login failed.", output);
            Assert.Contains("Total Process: ", output);
            // The valid project's files are still written after the other two have failed.
            Assert.True(File.Exists(Path.Combine(this._folder, "CustomerMeta.cs")));

            // With the server stopped, a further run is expected to print an "Error: " line
            // instead of generating anything.
            this._server.Dispose();
            Assert.Contains("Error: ", Run(() => new DORDEREXProjectSet("Broken").Execute()));
        }

        /// <summary>
        /// Runs a BackgroundWorker-style settings test on the given project and waits for its
        /// completion event. The wait lasts at most 3000 rounds of 10 ms, about 30 seconds. If
        /// completion never arrives, result stays null and the assertion fails.
        /// </summary>
        internal static TestResult RunSettingsTest(BaseSettingsTest test, Project project)
        {
            TestResult result = null;
            var done = new ManualResetEvent(false);
            test.RunWorkerCompleted += (sender, e) => { result = (TestResult)e.Result; done.Set(); };
            test.RunWorkerAsync(project);
            // Completion may be posted to the forms' message loop, so it is pumped while waiting.
            for (int i = 0; i < 3000 && !done.WaitOne(10); i++)
                System.Windows.Forms.Application.DoEvents();
            Assert.NotNull(result);
            return result;
        }

        [Fact]
        public void TestDatabaseSettings_PassesForAKnownDatabaseAndFailsForAnUnknownOne()
        {
            DataTests.NewDatabase();
            // The project is not saved; the database test uses only its type key and connection
            // string.
            var project = new Project { DatabaseTypeFK = 1, ConnectionString = this.ConnectionString("Shop") };
            Assert.Equal(TestStatus.Passed, RunSettingsTest(new TestDatabaseSettings(), project).Status);

            project.ConnectionString = this.ConnectionString("Nowhere");
            TestResult failed = RunSettingsTest(new TestDatabaseSettings(), project);
            Assert.Equal(TestStatus.Failed, failed.Status);
            Assert.StartsWith("Cannot open database \"Nowhere\" requested by the login. The login failed.", failed.Summary);

            // Key 99 has no DatabaseType row, so the test stops with a fixed summary instead of
            // trying to connect.
            project.DatabaseTypeFK = 99;
            Assert.Equal("Get DatabaseTypeBusinessObject.DatabaseType() Failed", RunSettingsTest(new TestDatabaseSettings(), project).Summary);
        }
    }
}
