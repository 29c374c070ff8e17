/*
 * An exception for import failures that keeps a context string and a details string alongside its
 * message.
 */
using System;

namespace Support
{
    internal class ImportException : Exception
    {
        private string context;
        private string details;

        public ImportException(string message, string context, string details)
            : base(message)
        {
            this.context = context;
            this.details = details;
        }
    }
}
