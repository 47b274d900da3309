/*
 * Tests that drive the project forms directly, without a user. They open a form and type into its
 * private editors, which they reach by reflection, then click its bar buttons and read the error
 * provider and grids. Results are checked through ProjectBusinessObject against the fresh database
 * from DataTests.NewDatabase. The ProcessStatus test instead wires a settings test's progress and
 * completion events into the status form and reads the text it shows.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DORDEREX.Console;
using DORDEREX.Data.BusinessObjects;
using DORDEREX.UI;
using DORDEREX.UI.Forms;
using Xunit;

namespace DORDEREX.Tests
{
    public class UITests
    {
        /// <summary>
        /// Reads a private instance field declared on the form's own runtime type. Private fields
        /// of base classes are not found this way. An unknown name makes GetField return null, so
        /// the GetValue call then fails.
        /// </summary>
        private static T Field<T>(Form form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void Type(Form form, string editName, string text)
        {
            // Sets the text of the inner TextBoxMaskBox, the native box the editor wraps, so the
            // change reaches the editor as typing would. Single requires exactly one such box.
            Field<TextEdit>(form, editName).Controls.OfType<TextBoxMaskBox>().Single().Text = text;
        }

        [Fact]
        public void ProjectMaintenance_SavesANewProjectOnceItsRequiredFieldsAreFilled()
        {
            DataTests.NewDatabase();
            using (var form = new ProjectMaintenance(null))
            {
                form.Show();
                Type(form, "txtDestinationFolder", "/tmp");
                Type(form, "txtDatabaseName", "Shop");
                Type(form, "txtNamespace", "Shop.Domain");
                // The same word "ID" goes into both word lists, and the test expects it to be kept
                // only in the uppercase list.
                Type(form, "txtUppercaseWords", "ID");
                Type(form, "txtLowercaseWords", "ID");
                // Picking the first entry of the inner combo box selects the first active database
                // type, which is stored as key 1.
                Field<LookUpEdit>(form, "cboDatabaseTypeFK").Controls.OfType<ComboBox>().Single().SelectedIndex = 0;

                // The first save has no description, so the form must report the required-field
                // error and stay open.
                Field<BarButtonItem>(form, "iSave").PerformClick();
                var errors = Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(form, "dxErrorProvider");
                Assert.True(errors.HasErrors);
                Assert.Equal("The Description field is required.", errors.GetError(Field<TextEdit>(form, "txtDescription")));
                Assert.True(form.Visible);

                Type(form, "txtDescription", "Shop");
                // Once the description is filled, the same Save clears the errors and hides the
                // form.
                Field<BarButtonItem>(form, "iSave").PerformClick();
                Assert.False(errors.HasErrors);
                Assert.False(form.Visible);
            }

            using (var pbo = new ProjectBusinessObject())
            {
                var project = pbo.GetProject("Shop");
                Assert.Equal(1, project.DatabaseTypeFK);
                Assert.Equal("ID", project.UppercaseWords);
                Assert.True(String.IsNullOrEmpty(project.LowercaseWords));
            }

            // The project list grid is expected to show the single saved project as one row.
            using (var list = new ProjectList())
                Assert.Equal(1, Field<DataGridView>(list, "grdProjects").Rows.Count);
        }

        [Fact]
        public void ProjectMaintenance_CancelAndCloseClosesWithoutSaving()
        {
            DataTests.NewDatabase();
            using (var form = new ProjectMaintenance(null))
            {
                form.Show();
                Type(form, "txtDescription", "Shop");
                // Cancel hides the form even with a description typed, and nothing is stored.
                Field<BarButtonItem>(form, "iCancel").PerformClick();
                Assert.False(form.Visible);
            }

            using (var pbo = new ProjectBusinessObject())
                Assert.Empty(pbo.GetAllProjects());
        }

        [Fact]
        public void ProcessStatus_ShowsTheStepsAndTheOutcomeOfAProjectSettingsTest()
        {
            string folder = Path.Combine(Path.GetTempPath(), "dorderex-missing-" + Guid.NewGuid().ToString("N"));
            // Runs the project settings test twice: once with the existing temp folder, where all
            // three steps pass, and once with a folder that does not exist, where the first step
            // fails with its path.
            foreach (bool exists in new[] { true, false })
            {
                using (var status = new ProcessStatus())
                using (var test = new TestProjectSettings())
                {
                    test.ProgressChanged += status.ProgressChanged;
                    test.RunWorkerCompleted += status.RunWorkerCompleted;
                    GenerationTests.RunSettingsTest(test, new Data.Models.Project { DestinationFolder = exists ? Path.GetTempPath() : folder });
                    // The message loop is pumped once more after completion, before the status
                    // text box is read.
                    Application.DoEvents();
                    string text = Field<TextBox>(status, "txtStatus").Text.Replace("\r\n", "\n");
                    if (exists)
                        Assert.Contains("Testing Local Folder... Passed\nTesting Write Access... Passed\nTesting Delete Access... Passed\n", text);
                    else
                        Assert.Contains("Testing Local Folder... Failed\nFailed: Folder Does Not Exist: " + folder, text);
                }
            }
        }
    }
}
