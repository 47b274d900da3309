namespace DORDEREX.Console
{
    /// <summary>
    /// Sends information back to the UI about the results of the Process for the User To See
    /// </summary>
    public class UserState
    {
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="UserState"/> is append.
        /// </summary>
        /// <value><c>true</c> if append; otherwise, <c>false</c>.</value>
        public bool Append { get; set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        /// <value>The message.</value>
        public string Message { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserState"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public UserState(string message)
        {
            Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserState"/> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="append">if set to <c>true</c> [append].</param>
        public UserState(string message, bool append)
        {
            // When true, the message is meant to be added to the current progress line instead of
            // starting a new one.
            Append = append;
            Message = message;
        }
    }
}
