/*
 * Root exception type for value assignment failures. Its three constructors pass the message and
 * inner exception straight to Exception.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ValueAssignationException : Exception
    {
        public ValueAssignationException()
        {
        }

        public ValueAssignationException(string message)
            : base(message)
        {
        }

        public ValueAssignationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
