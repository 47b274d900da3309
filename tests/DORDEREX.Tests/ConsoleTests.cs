/*
 * Tests for the console side of the program. They cover metadata-class generation from table
 * definitions built with SchemaRows, the merging and rejection rules those definitions keep, and
 * the messages project validation prints to Console. They also cover the usage and pause output of
 * the console executable, run as a child process. WriteMetadata is the shared generator helper: it
 * configures a MetaDataWriter with fixed word rules, writes one table to a temporary file and
 * hands back the text, so each test compares strings, not files. Before comparing, line endings
 * are normalised to \n so the expectations hold whichever line ending the output uses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DORDEREX.Console;
using Xunit;

namespace DORDEREX.Tests
{
    public class ConsoleTests
    {
        /// <summary>
        /// Builds the generated text for one table and removes the temporary file before returning
        /// it. Every word rule is fixed except the lowercase list, which is the space-separated
        /// words argument. With the default empty string, Split gives a list holding one empty
        /// entry, not an empty list.
        /// </summary>
        private static string WriteMetadata(TableDefinition table, string words = "")
        {
            string path = Path.GetTempFileName();
            using (var writer = new MetaDataWriter(path, false) { ClassName = table.TableName + "Metadata", Namespace = "Demo.Domain" })
            {
                writer.LowercaseWords = words.Split(' ').ToList();
                writer.RemoveWordsAny = new[] { "Home" }.ToList();
                writer.RemoveWordsIfFirst = new[] { "tbl" }.ToList();
                writer.RemoveWordsIfLast = new[] { "FK" }.ToList();
                writer.UppercaseWords = new[] { "ID" }.ToList();
                writer.Write(table);
            }
            // The file is read back only after the using block has disposed the writer, so all of
            // the writer's output is in place.
            string text = File.ReadAllText(path);
            File.Delete(path);
            return text;
        }

        [Fact]
        public void MetaDataWriter_WritesTheMetadataClassOfATable()
        {
            // Each of the six columns exercises one branch of the expected text. The key column
            // gets only [HiddenInput]. A non-null string gets [Required] and its length. A
            // nullable column named EmailAddress gets [EmailAddress]. A length of -1 gives
            // MultilineText and no StringLength. A nullable date becomes DateTime?, and a
            // timestamp is hidden and marked [Timestamp].
            var catalog = new SchemaRows().Table("Person")
                .Constraint("Person", "PK_Person", ConstraintType.PrimaryKey, 1, "PersonID")
                .Column("Person", 1, "PersonID", ColumnType.Int, false)
                .Column("Person", 2, "FirstName", ColumnType.nVarchar, false, 50)
                .Column("Person", 3, "EmailAddress", ColumnType.VarChar, true, 100)
                .Column("Person", 4, "Notes", ColumnType.nVarchar, true, -1)
                .Column("Person", 5, "BirthDate", ColumnType.Date, true)
                .Column("Person", 6, "RowVersion", ColumnType.Timestamp, false)
                .Read();

            // Within each property, the attributes in this text appear in alphabetical order, for
            // example DataType before DisplayName and HiddenInput before Timestamp. A nullable
            // String keeps its plain type; only the value type DateTime gets a "?".
            string expected = @"using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Web.Mvc;

namespace Demo.Domain
{
    [MetadataType(typeof(PersonMetadata))]
    public partial class Person
    {
        class PersonMetadata
        {
            [HiddenInput]
            public Int32 PersonID { get; set; }

            [DisplayName(""First Name"")]
            [Required]
            [StringLength(50)]
            public String FirstName { get; set; }

            [DisplayName(""Email Address"")]
            [EmailAddress]
            [StringLength(100)]
            public String EmailAddress { get; set; }

            [DataType(DataType.MultilineText)]
            [DisplayName(""Notes"")]
            public String Notes { get; set; }

            [DisplayName(""Birth Date"")]
            public DateTime? BirthDate { get; set; }

            [HiddenInput]
            [Timestamp]
            public Byte[] RowVersion { get; set; }
        }
    }
}
";
            // Catalog keys take the form catalog.schema and catalog.schema.table, built from the
            // "Db" catalog and "dbo" schema that SchemaRows puts on every row.
            Assert.Equal(expected.Replace("\r\n", "\n"), WriteMetadata(catalog.SchemaDefinitions["Db.dbo"].TableDefinitions["Db.dbo.Person"]).Replace("\r\n", "\n"));
        }

        [Fact]
        public void MetaDataWriter_DisplayNamesFollowTheWordRules()
        {
            // Every column is a non-null Int, so display names are the only thing under test here.
            var rows = new SchemaRows().Table("T");
            // Worked cases for the word rules. "HomePhoneHomeFax" loses both "Home" words and
            // becomes "Phone Fax". A lone "tbl" is dropped as a first word, leaving an empty name.
            // "tblCustomerID" becomes "Customer ID", keeping "ID" whole. "AccountFK" loses its
            // last word "FK". "OrderOfItem" becomes "Order of Item".
            string[] names = { "ValidFrom", "PaidDate", "HomePhoneHomeFax", "tbl", "tblCustomerID", "AccountFK", "OrderOfItem" };
            for (int i = 0; i < names.Length; i++)
                rows.Column("T", i + 1, names[i], ColumnType.Int, false);
            // The lowercase list here is just "of", and the test expects it to match "Of" inside
            // the column name.
            string text = WriteMetadata(rows.Read().SchemaDefinitions["Db.dbo"].TableDefinitions["Db.dbo.T"], "of");

            Assert.Contains("[DisplayName(\"Valid From\")]", text);
            Assert.Contains("[DisplayName(\"Paid Date\")]", text);
            Assert.Contains("[DisplayName(\"Phone Fax\")]", text);
            Assert.Contains("[DisplayName(\"\")]", text);
            Assert.Contains("[DisplayName(\"Customer ID\")]", text);
            Assert.Contains("[DisplayName(\"Account\")]", text);
            Assert.Contains("[DisplayName(\"Order of Item\")]", text);
        }

        [Fact]
        public void MetaDataWriter_PropertyTypesFollowTheColumnTypes()
        {
            // One column is added for each ColumnType value, with an ordinal equal to the enum
            // value plus one, all non-null and of size 10.
            var rows = new SchemaRows().Table("T");
            var types = Enum.GetValues(typeof(ColumnType)).Cast<ColumnType>().ToList();
            foreach (var type in types)
                rows.Column("T", (int)type + 1, type.ToString(), type, false, 10);
            // The two extra columns compare nullability across kinds of type: a nullable VarBinary
            // stays Byte[], while a nullable Int becomes Int32?.
            rows.Column("T", 100, "NullableVarBinary", ColumnType.VarBinary, true).Column("T", 101, "NullableInt", ColumnType.Int, true);
            string text = WriteMetadata(rows.Read().SchemaDefinitions["Db.dbo"].TableDefinitions["Db.dbo.T"]);

            // No property may come out with "???" as its type, whatever ColumnType it came from.
            Assert.DoesNotContain("???", text);
            Assert.Contains("public Byte[] Binary ", text);
            Assert.Contains("public Byte[] VarBinary ", text);
            Assert.Contains("public Int64 BigInt ", text);
            Assert.Contains("public Boolean Bit ", text);
            Assert.Contains("public TimeSpan Time ", text);
            Assert.Contains("public Guid UniqueIdentifier ", text);
            Assert.Contains("public String nVarchar ", text);
            // Image columns map to the fully qualified System.Drawing.Image, so the generated file
            // needs no extra using for it.
            Assert.Contains("public System.Drawing.Image Image ", text);
            Assert.Contains("public Byte[] NullableVarBinary ", text);
            Assert.Contains("public Int32? NullableInt ", text);
        }

        [Fact]
        public void Definitions_MergeMultiRowConstraintsAndIndexesAndRejectRepeatedRows()
        {
            // Both the key and the index span two columns, given as two rows with the same name
            // and ordinals 1 and 2.
            var catalog = new SchemaRows().Table("Line")
                .Constraint("Line", "PK_Line", ConstraintType.PrimaryKey, 1, "OrderID")
                .Constraint("Line", "PK_Line", ConstraintType.PrimaryKey, 2, "LineNo")
                .Index("Line", "IX_Line", 1, "OrderID").Index("Line", "IX_Line", 2, "LineNo")
                .Column("Line", 1, "OrderID", ColumnType.Int, false).Column("Line", 2, "LineNo", ColumnType.Int, false).Column("Line", 3, "Qty", ColumnType.Int, false)
                .Read();
            var table = catalog.SchemaDefinitions["Db.dbo"].TableDefinitions["Db.dbo.Line"];
            // Each name yields a single definition, and the second row is added to it as a detail
            // instead of creating a second constraint or index.
            Assert.Equal(2, table.ConstraintDefinitions.Single().Value.ConstraintDetails.Count);
            Assert.Equal(2, table.IndexDefinitions.Single().Value.IndexDetails.Count);
            // Constraints are processed before columns, so OrderID and LineNo already see the
            // two-column key when they are added, and Qty does not.
            Assert.Equal(new[] { true, true, false }, table.ColumnDefinitions.Values.Select(x => x.IsPrimaryKey));

            // Repeated rows and a column for an unknown table raise a plain Exception, and the
            // test checks only part of its message.
            Assert.Contains("Duplicate Table", Assert.Throws<Exception>(() => new SchemaRows().Table("A").Table("A").Read()).Message);
            Assert.Contains("Duplicate Column", Assert.Throws<Exception>(() => new SchemaRows().Table("A").Column("A", 1, "X", ColumnType.Int, false).Column("A", 1, "X", ColumnType.Int, false).Read()).Message);
            // A constraint detail counts as a repeat when it has the same constraint name and the
            // same ordinal.
            Assert.Contains("Duplicate Constraint Detail", Assert.Throws<Exception>(() => new SchemaRows().Table("A")
                .Constraint("A", "PK_A", ConstraintType.PrimaryKey, 1, "X").Constraint("A", "PK_A", ConstraintType.PrimaryKey, 1, "X").Read()).Message);
            // The column names table B, which was never added, so it has no definition to join.
            Assert.Contains("Table Definition Not Found", Assert.Throws<Exception>(() => new SchemaRows().Table("A").Column("B", 1, "X", ColumnType.Int, false).Read()).Message);
        }

        [Fact]
        public void Definitions_RejectRowsOfAnotherCatalogSchemaOrTable_AndTakeTheKeyFlagFromEarlierConstraints()
        {
            // The table starts empty, and rows are then added one at a time to see how each Add
            // method checks them.
            var table = new SchemaRows().Table("A").Read().SchemaDefinitions["Db.dbo"].TableDefinitions["Db.dbo.A"];
            // Rows whose catalog, schema or table differs from the table's own are refused; the
            // index case shows that the table name is checked as well.
            Assert.Throws<Exception>(() => table.AddColumn(new ColumnSchema { CatalogName = "Other", SchemaName = "dbo", TableName = "A", ColumnName = "X" }));
            Assert.Throws<Exception>(() => table.AddColumn(new ColumnSchema { CatalogName = "Db", SchemaName = "sales", TableName = "A", ColumnName = "X" }));
            Assert.Throws<Exception>(() => table.AddIndex(new IndexSchema { CatalogName = "Db", SchemaName = "dbo", TableName = "B", IndexName = "IX" }));

            // The key flag is fixed when a column is added: "before" comes in ahead of PK_A and
            // stays false, while "after" comes in once PK_A is known.
            var before = table.AddColumn(new ColumnSchema { CatalogName = "Db", SchemaName = "dbo", TableName = "A", OrdinalPosition = 1, ColumnName = "AID", IsNullable = "NO" });
            table.AddConstraint(new ConstraintSchema { ConstraintCatalogName = "Db", ConstraintSchemaName = "dbo", ConstraintTableName = "A", ConstraintName = "PK_A", ConstraintType = ConstraintType.PrimaryKey, TableOrdinalPosition = 1, TableColumnName = "AID" });
            // This row repeats the column name, but it differs by ordinal and by the case of its
            // table name ("a"), and it is still accepted.
            var after = table.AddColumn(new ColumnSchema { CatalogName = "Db", SchemaName = "dbo", TableName = "a", OrdinalPosition = 2, ColumnName = "AID", IsNullable = "NO" });
            Assert.False(before.IsPrimaryKey);
            Assert.True(after.IsPrimaryKey);
        }

        [Fact]
        public void ValidateProjectSetting_NamesTheMissingSettings()
        {
            // Run captures everything the validations write to Console.
            string output = GenerationTests.Run(() =>
            {
                // Project 7 has every setting except DatabaseName and Namespace, so the first
                // validation fails naming just those two.
                var project = new DORDEREXProject(7) { Description = "Shop", DestinationFolder = "/tmp", DatabaseType = "SqlServer", ConnectionString = "x" };
                Assert.False(project.ValidateProjectSetting());
                project.DatabaseName = "Shop";
                project.Namespace = "Shop.Domain";
                Assert.True(project.ValidateProjectSetting());
                // With no description at all, the message falls back to "ProjectPK: 8", and all
                // six settings are listed in a fixed order.
                Assert.False(new DORDEREXProject(8).ValidateProjectSetting());
            });

            // Each validation writes its "Validating …" line, an optional "Invalid Settings" line,
            // and then an empty line.
            Assert.Equal("Validating Shop...Error!\nInvalid Settings: DatabaseName, Namespace.\n\n"
                + "Validating Shop...Success!\n\n"
                + "Validating ProjectPK: 8...Error!\nInvalid Settings: Description, DestinationFolder, DatabaseType, DatabaseName, ConnectionString, Namespace.\n\n",
                output.Replace("\r\n", "\n"));
        }

        /// <summary>
        /// Runs dorderex.console.exe under mono from the test's base directory and returns its
        /// standard output. Standard error is not redirected.
        /// </summary>
        internal static string RunConsole(string arguments)
        {
            var startInfo = new ProcessStartInfo("mono", "dorderex.console.exe " + arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory
            };
            using (var process = Process.Start(startInfo))
            {
                // Standard input is closed straight away, so a "press any key" prompt meets end of
                // input instead of waiting for a keystroke.
                process.StandardInput.Close();
                // The output is read to the end before WaitForExit, so the child cannot block on a
                // full output pipe while the test waits for it to exit.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void Console_PrintsUsageAndRunsNothingWithoutAProject()
        {
            // --help prints the usage text and nothing else, with no pause prompt.
            string help = RunConsole("--help");
            Assert.StartsWith("DORDEREX 1.3.0.0", help);
            Assert.Contains("Copyright (C) ", help);
            Assert.Contains("-p, --project", help);
            Assert.Contains("--pause", help);
            Assert.DoesNotContain("Press any key", help);

            // --pause without a project still prints the usage and runs no validation, then ends
            // with the pause prompt.
            string paused = RunConsole("--pause");
            Assert.Contains("-p, --project", paused);
            Assert.DoesNotContain("Validating", paused);
            Assert.EndsWith("Press any key to continue . . .", paused);
        }
    }
}
