/*
 * Runs one scan and keeps its results as the scanned WIA file and a displayable BitmapSource. Scan
 * gets the image from ScannerService and hands it, with the target path, to ScannerImageConverter.
 * Any failure is reported in a message box instead of being thrown.
 */
using BradaTra.Service;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media.Imaging;
using WIA;

namespace BradaTra.ViewModel
{
    /// <summary>
    /// Represents data about scanned image 
    /// </summary>
    public class ScanViewModel
    {
        private BitmapSource _scannedImage;
        public BitmapSource ScannedImage
        {
            get
            {
                return _scannedImage;
            }
            set
            {
                _scannedImage = value;
            }
        }
        private ImageFile _file;
        public ImageFile File
        {
            get
            {
                return _file;
            }
            set
            {
                _file = value;
            }
        }

        /// <summary>
        /// Initiates the scanning process
        /// </summary>
        public void Scan(string filePath)
        {
            ScannerService scannerService = new ScannerService();

            try
            {
                // Writes the backing field directly. If Scan throws, this assignment does not
                // happen, so _file and ScannedImage keep their values from the previous scan.
                _file = scannerService.Scan();
                if (_file != null)
                {
                    ScannerImageConverter imageConverter = new ScannerImageConverter();
                    ScannedImage = imageConverter.ConvertScannedImage(_file, filePath);
                }
                else
                    ScannedImage = null;
            }
            catch (ScannerException e)
            {
                // ScannerException is caught first so scanner faults get their own title. Any
                // other exception falls through to the general handler below.
                MessageBox.Show(e.Message, "Unable to Scan Image");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error");
            }
        }
    }

}
