namespace BradaTra.Service
{
    /// <summary>
    /// Throws new exception if no scanner is found
    /// </summary>
    public class ScannerNotFoundException : ScannerException
    {
        /// <summary>
        /// The message is fixed; Scan throws this for one specific COM error code.
        /// </summary>
        public ScannerNotFoundException()
            : base("Error retrieving a list of scannners")
        { }
    }

}
