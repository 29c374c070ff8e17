using System;

namespace Fenrivia.Graphics3D.CommandProcessor
{
    /// <summary>
    /// Thrown by <see cref="CommandParse"/> when an argument of a command cannot be parsed or a
    /// keyword is missing; the message names the argument position.
    /// </summary>
    [Serializable]
    public class CommandErrorException : Exception
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        /// <param name="message">What could not be parsed</param>
        public CommandErrorException(string message)
            : base(message)
        {
        }
    }
}
