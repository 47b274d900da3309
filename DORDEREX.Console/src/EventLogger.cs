using System;
using System.Text;

namespace DORDEREX.Console
{
    /// <summary>
    /// Responsible for providing logging capabilities to the DORDEREX console application
    /// </summary>
    internal class EventLogger
    {
        /// <summary>
        /// Gets or sets the project primary key.
        /// </summary>
        /// <value>The project PK.</value>
        public int ProjectPK { get; protected set; }

        /// <summary>
        /// Collects every LogMessage call so GetMessageFromQueue can return the full text later.
        /// </summary>
        private readonly StringBuilder _messageQueue = new StringBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="EventLogger"/> class.
        /// </summary>
        public EventLogger() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventLogger"/> class.
        /// </summary>
        /// <param name="projectPK">The Project primary key.</param>
        public EventLogger(int projectPK)
        {
            ProjectPK = projectPK;
        }

        /// <summary>
        /// Retrieves the message queue.
        /// </summary>
        /// <returns>System.String.</returns>
        public string GetMessageFromQueue()
        {
            return _messageQueue.ToString();
        }

        /// <summary>
        /// Logs the event.
        /// </summary>
        /// <param name="message">The message.</param>
        public void LogEvent(string message)
        {
            // Event lines only reach the console while no message has been queued; after the first
            // LogMessage they are dropped.
            if (_messageQueue.Length == 0)
                WriteToConsole(message + Environment.NewLine);
        }

        /// <summary>
        /// Logs the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="clearQueue">if set to <c>true</c> [clear queue].</param>
        public void LogMessage(string message, bool clearQueue = false)
        {
            // Clearing first makes this message the start of a new queue.
            if (clearQueue) _messageQueue.Clear();
            _messageQueue.AppendLine(message);
            WriteToConsole(message);
        }

        /// <summary>
        /// Writes my info to the window
        /// </summary>
        private static void WriteToConsole(string message)
        {
            System.Console.WriteLine(message);
        }
    }
}
