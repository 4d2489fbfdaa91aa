namespace MathParser.Exceptions
{
    using System;

    /// <summary>
    /// Exception that is thrown when a stack is empty
    /// </summary>
    public class StackEmptyException : Exception
    {
        // Storage for the message text
        private readonly string message;

        /// <summary>
        /// Initialises a new instance of the StackEmptyException
        /// class
        /// </summary>
        public StackEmptyException(string err)
        {
            // The text is kept in a field because Message is overridden; the base exception's own
            // message is not set.
            message = err;
        }

        /// <summary>
        /// Gets the exception message
        /// </summary>
        public override string Message
        {
            get { return message; }
        }
    }
}
