using System;

namespace Support
{
    internal class DxfException : ApplicationException
    {
        public DxfException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// The inner exception must be an ApplicationException, so other exception types cannot be
        /// wrapped.
        /// </summary>
        public DxfException(string message, ApplicationException innerException)
            : base(message, innerException)
        {
        }
    }
}
