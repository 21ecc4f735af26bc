/*
 * Acquires one image through the WIA common dialog and turns COM failures from that call into
 * ScannerException instances with readable messages. Scan either returns the dialog's image file
 * or throws. One error code gives a ScannerNotFoundException, and every other COMException becomes
 * a plain ScannerException.
 */
using System.Runtime.InteropServices;
using WIA;

namespace BradaTra.Service
{
    /// <summary>
    /// Gets images from the scanner
    /// </summary>
    public class ScannerService
    {
        /// <summary>
        /// Opens the scanner ui dialog and scans the file
        /// </summary>
        /// <returns> Returns the scanned image </returns>
        /// <exception cref="ScannerNotFoundException">  </exception>
        /// <exception cref="ScannerException">  </exception>
        public WIA.ImageFile Scan()
        {
            try
            {
                WIA.CommonDialog commonDialog = new WIA.CommonDialogClass();
                // ScanViewModel checks this result for null before converting it.
                return commonDialog.ShowAcquireImage(WIA.WiaDeviceType.ScannerDeviceType, WIA.WiaImageIntent.ColorIntent, WIA.WiaImageBias.MaximizeQuality, FormatID.wiaFormatJPEG, false, true, false);
            }
            catch (COMException cx)
            {
                // Casting to uint lets the later checks compare against literals above
                // int.MaxValue, which the signed ErrorCode could never equal.
                uint errorCode = (uint)cx.ErrorCode;
                if (cx.ErrorCode == -2145320939)
                {
                    throw new ScannerNotFoundException();
                }
                if (errorCode == 2149646342)
                {
                    throw new ScannerException("The scanner is busy or isn't ready");

                }
                if (errorCode == 2149646436)
                {
                    throw new ScannerException("The scanning process has been cancelled.");

                }
                if (errorCode == 2149646348)
                {
                    throw new ScannerException("There is an incorrect setting on the WIA device.");

                }
                if (errorCode == 2149646341)
                {
                    throw new ScannerException("The device is offline. Make sure the device is powered on and connected to the PC.");

                }
                if (errorCode == 2149646337)
                {
                    throw new ScannerException("An unknown error has occurred with the WIA device.");
                }
                // Codes not matched above get the same generic message as the last explicit check,
                // so callers never see the raw COMException from this call.
                throw new ScannerException("An unknown error has occurred with the WIA device.");
            }

        }
    }
}
