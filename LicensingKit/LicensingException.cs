using System;

namespace TELTATRO.LicensingKit
{
    /// <summary>
    /// Exception type for licensing failures; carries only a message.
    /// </summary>
    public class LicensingException : Exception
    {
        /// <summary>
        /// Creates a new instance of this class
        /// </summary>
        /// <param name="msg">The exception message</param>
        public LicensingException(String msg) : base(msg) { }
    }
}
