using System;

namespace DORDEREX.Console
{
    /// <summary>
    /// Reporting the Results of a particular processing job
    /// </summary>
    public class TestResult
    {
        /// <summary>
        /// When the test was completed
        /// </summary>
        /// <value>The process completed time.</value>
        public DateTime? ProcessCompleted { get; set; }

        /// <summary>
        /// When the test was started
        /// </summary>
        /// <value>The process started time.</value>
        public DateTime ProcessStarted { get; set; }

        /// <summary>
        /// The current Status of the test
        /// </summary>
        /// <value>The status.</value>
        public TestStatus Status
        {
            get { return status; }
            set
            {
                // Any status change, including setting Running again, stamps the completion time.
                ProcessCompleted = DateTime.Now;
                status = value;
            }
        }

        /// <summary>
        /// The backing field for the Status property
        /// </summary>
        protected TestStatus status = TestStatus.Running;

        /// <summary>
        /// A friendly message summarizing the result
        /// </summary>
        /// <value>The summary.</value>
        public string Summary { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestResult"/> class.
        /// </summary>
        public TestResult()
        {
            // The start time is fixed at construction, so create the result when the test actually
            // begins.
            ProcessStarted = DateTime.Now;
        }
    }
}
