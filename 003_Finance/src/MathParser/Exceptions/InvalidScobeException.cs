/*
 * Exception whose Message is exactly the text passed to its constructor, replacing the base
 * class's default message.
 */
using System;

namespace MathParser.Exceptions
{
    public class InvalidScobeException : Exception
    {
        readonly string message;

        public InvalidScobeException(string err)
        {
            this.message = err;
        }
        public override string Message
        {
            get
            {
                return message;
            }
        }
    }
}
