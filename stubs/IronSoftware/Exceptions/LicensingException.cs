// Stand-in for the maker's shared library (namespace IronSoftware.Exceptions), which is not
// served: the licensing exception, with the constructor the built files call.
using System;

namespace IronSoftware.Exceptions
{
    public class LicensingException : Exception
    {
        public LicensingException(string message) : base(message)
        {
        }
    }
}
