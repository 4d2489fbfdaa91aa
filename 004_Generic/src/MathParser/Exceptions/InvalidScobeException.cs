using System;

namespace MathParser.Exceptions
{
    /// <summary>
    /// Исключение, если количество открывающих и закрывающих скобок разное
    /// </summary>
    public class InvalidScobeException : Exception
    {
        /// <summary>
        /// Исключение, если количество открывающих и закрывающих скобок разное
        /// </summary>
        /// <param name="err">Сообщение к исключению</param>
        public InvalidScobeException(string err)
        {
            message = err;
        }

        /// <summary>
        /// Message is overridden because the constructor never passes err to the base Exception.
        /// </summary>
        readonly string message;

        /// <summary>
        /// Сообщение к исключению
        /// </summary>
        public override string Message
        {
            get
            {
                return message;
            }
        }
    }
}
