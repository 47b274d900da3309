/*
 * Checks that a project's destination folder exists, then creates and deletes a probe file in it.
 * Before each of the three steps it reports progress and checks for cancellation. Any exception
 * goes to TestFailed with the innermost message. The finally block stamps the completion time and
 * returns TestResult as e.Result.
 */
using System;
using System.ComponentModel;
using System.IO;
using DORDEREX.Data.Models;

namespace DORDEREX.Console
{
    /// <summary>
    /// Represents the "Settings" Test processing
    /// </summary>
    public class TestProjectSettings : BaseSettingsTest
    {
        public TestProjectSettings()
        {
            // This matches the three checks in OnDoWork, which pass step numbers 1 to 3 to
            // GetPercentProgress.
            MaximumOnDoWorkSteps = 3;
            TestName = "Project Settings Test";
        }

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            ReportProgress(0, GetTestStarted());
            TestResult = new TestResult();
            // The cast runs before the try, so a non-Project argument throws out of OnDoWork
            // without setting e.Result.
            var project = (Project)e.Argument;
            try
            {
                // Lets also test our ability to read and write to the Destination Folder
                var testFile = Path.Combine(project.DestinationFolder, "_DORDEREX.CONSOLE_Test_.TXT");

                // Connect
                ReportProgress(GetPercentProgress(1), "Testing Local Folder...");
                if (CancellationPending)
                {
                    // Returning still runs the finally block, so the caller gets a TestResult
                    // whose status is still Running.
                    e.Cancel = true;
                    return;
                }
                if (Directory.Exists(project.DestinationFolder))
                {
                    ReportProgress(GetPercentProgress(1), new UserState("Passed", true));
                }
                else
                {
                    throw new Exception(String.Format("Folder Does Not Exist: {0}", project.DestinationFolder));
                }

                // Write Access
                ReportProgress(GetPercentProgress(2), "Testing Write Access...");
                if (CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                try
                {
                    // The using block closes the handle before the delete step, which could fail
                    // on a file that is still open.
                    using (File.Create(testFile))
                    {
                        ReportProgress(GetPercentProgress(2), new UserState("Passed", true));
                    }
                }
                catch (Exception)
                {
                    throw;
                }

                // Delete Access
                ReportProgress(GetPercentProgress(3), "Testing Delete Access...");
                if (CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                try
                {
                    File.Delete(testFile);
                    ReportProgress(GetPercentProgress(3), new UserState("Passed", true));
                }
                catch (Exception)
                {
                    throw;
                }

                TestPassed();
            }
            catch (Exception ex)
            {
                while (ex.InnerException != null) ex = ex.InnerException;
                // The loop above unwraps nested exceptions, so the reported message comes from the
                // innermost one.
                TestFailed(ex.Message);
            }
            finally
            {
                TestResult.ProcessCompleted = DateTime.Now;
                e.Result = TestResult;
                // A failed or cancelled run gets no 100% report, so its progress stays at its last
                // step.
                if (TestResult.Status == TestStatus.Passed) ReportProgress(100, GetTestCompleted());
            }
        }
    }
}
