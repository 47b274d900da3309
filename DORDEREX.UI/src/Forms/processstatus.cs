using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DORDEREX.Console;

namespace DORDEREX.UI.Forms
{
    /// <summary>
    /// Shows the progress of a settings test: each state on a new line, appended states on the
    /// current one, then the outcome. Its button cancels the test while it runs and closes the
    /// dialog afterwards.
    /// </summary>
    public partial class ProcessStatus : XtraForm
    {
        private bool IsRunning = true;

        #region Constructors
        public ProcessStatus()
        {
            InitializeComponent();
        }
        #endregion

        #region Public Events
        public event EventHandler Cancel;
        #endregion

        #region Public Methods
        public void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            prgStatus.Value = Math.Max(prgStatus.Minimum, Math.Min(prgStatus.Maximum, e.ProgressPercentage));

            UserState userState = e.UserState as UserState;
            if (userState != null && userState.Append)
                txtStatus.AppendText(" " + userState.Message);
            else if (e.UserState != null)
                AppendLine(userState != null ? userState.Message : e.UserState.ToString());
        }

        public void RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            IsRunning = false;
            cmdCancel.Text = "Close";

            // Result throws after a cancelled run, so it is read only otherwise.
            if (e.Cancelled)
            {
                AppendLine("Cancelled");
                return;
            }

            TestResult testResult = (TestResult)e.Result;
            if (testResult.Status == TestStatus.Passed)
                AppendLine("Passed");
            else if (testResult.Status == TestStatus.Failed)
                AppendLine(String.Format("Failed: {0}", testResult.Summary));
            else
                AppendLine(testResult.Status.ToString());
        }
        #endregion

        #region Private Methods
        private void AppendLine(string text)
        {
            if (txtStatus.TextLength > 0)
                txtStatus.AppendText(Environment.NewLine);
            txtStatus.AppendText(text);
        }
        #endregion

        #region Control Events
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            if (IsRunning)
            {
                Cancel?.Invoke(this, EventArgs.Empty);
            }
            else
            {
                Close();
            }
        }
        #endregion
    }
}
