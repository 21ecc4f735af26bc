using System;

namespace BradaTra.Service
{
    /// <summary>
    /// Throws new exception if the scanner can't scan the image
    /// </summary>
    public class ScannerException : Exception
    {
        /// <summary>
        /// Tests compare the message exactly, so it is passed on unchanged.
        /// </summary>
        public ScannerException(string message)
            : base(message)
        { }
    }

}
