/*
 * Two subclasses of ValueAssignationException that separate failures about the assignment target
 * from failures about the supplied argument. Each one only forwards a message, with or without an
 * inner exception, so catching the base type covers both.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    internal class ValueAssignationTargetException : ValueAssignationException
    {
        public ValueAssignationTargetException(string message)
            : base(message)
        {
        }

        public ValueAssignationTargetException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    internal class ValueAssignationArgumentException : ValueAssignationException
    {
        public ValueAssignationArgumentException(string message)
            : base(message)
        {
        }

        public ValueAssignationArgumentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
