/*
 * Runs a test on a BackgroundWorker thread. A subclass sets MaximumOnDoWorkSteps and TestName,
 * overrides OnDoWork, and reports each step through the ReportProgress overloads, which also
 * record the last percentage. GetTestStarted must run first because it creates the TestResult that
 * the cancel, complete, pass and fail members write to.
 */
using System;
using System.ComponentModel;


namespace DORDEREX.Console
{
    public class BaseSettingsTest : BackgroundWorker
    {
        public int MaximumOnDoWorkSteps { get; protected set; }

        public int PercentageCompleted { get; protected set; }

        public string TestName { get; set; }

        public TestResult TestResult { get; protected set; }

        public BaseSettingsTest()
            : base()
        {
            MaximumOnDoWorkSteps = 1;
            PercentageCompleted = 0;

            // Both flags must be true, or base ReportProgress and CancelAsync throw
            // InvalidOperationException.
            this.WorkerReportsProgress = true;
            this.WorkerSupportsCancellation = true;
        }

        public void Cancel(object sender, EventArgs e)
        {
            // CancelAsync only sets CancellationPending; OnDoWork must poll it and stop itself.
            this.CancelAsync();

            TestResult.Status = TestStatus.Cancelled;

            ReportProgress(0, GetTestCancelled());
        }

        public int GetPercentProgress(int stepNo)
        {
            // Divides by MaximumOnDoWorkSteps + 1 so the last step stays below 100: with 2 steps,
            // step 1 gives 33 and step 2 gives 66; with the default of 1, step 1 gives 50.
            return Convert.ToInt32(Math.Truncate((Convert.ToDouble(stepNo) / Convert.ToDouble(MaximumOnDoWorkSteps + 1)) * 100));
        }

        public string GetTestCancelled()
        {
            if (this.TestResult.ProcessCompleted == null)
                this.TestResult.ProcessCompleted = DateTime.Now;

            return string.Format("{0} Cancelled at {1}", this.TestName, this.TestResult.ProcessCompleted.Value.ToLongTimeString());
        }

        public string GetTestCompleted()
        {
            if (this.TestResult.ProcessCompleted == null)
                this.TestResult.ProcessCompleted = DateTime.Now;


            return string.Format("{0} Completed at {1}", this.TestName, this.TestResult.ProcessCompleted.Value.ToLongTimeString());
        }

        public string GetTestStarted()
        {
            if (this.TestResult == null)
                this.TestResult = new TestResult();

            return string.Format("{0} Started at {1}", this.TestName, this.TestResult.ProcessStarted.ToLongTimeString());
        }

        /// <summary>
        /// These overloads hide the base methods rather than override them, so PercentageCompleted
        /// updates only when they are called through this type.
        /// </summary>
        public void ReportProgress(int percentProgress)
        {
            this.PercentageCompleted = percentProgress;

            base.ReportProgress(percentProgress);
        }

        public void ReportProgress(int percentProgress, string userState)
        {
            this.PercentageCompleted = percentProgress;

            base.ReportProgress(percentProgress, userState);
        }

        public void ReportProgress(int percentProgress, UserState userState)
        {
            this.PercentageCompleted = percentProgress;

            base.ReportProgress(percentProgress, userState);
        }

        public void TestFailed(string trSummary)
        {
            // Reports at the last recorded percentage, so a failure does not move the progress
            // value.
            ReportProgress(PercentageCompleted, new UserState("Failed", true));

            this.TestResult.Status = TestStatus.Failed;
            this.TestResult.Summary = trSummary;
        }

        public void TestPassed()
        {
            this.TestResult.Status = TestStatus.Passed;
        }
    }
}
