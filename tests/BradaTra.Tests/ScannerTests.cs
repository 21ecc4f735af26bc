/*
 * Tests ScannerService.Scan against a WIA scanner whose page is the file named by the
 * WIA_SCANNER_IMAGE environment variable. The first test scans a PNG page and encodes it to JPEG,
 * and the second expects each scanner failure to surface with its own exception and message.
 */
using BradaTra.Service;
using BradaTra.ViewModel;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace BradaTra.Tests
{
    // One class, so the tests that set WIA_SCANNER_IMAGE never run in parallel
    public class ScannerTests
    {
        [Fact]
        public void ScanSavesThePageAsJpeg()
        {
            string page = Path.GetTempFileName();
            string jpeg = Path.GetTempFileName();
            // The page is saved as PNG, so the JPEG check below fails if the converter only copies
            // the scanned bytes unchanged.
            using (Bitmap bitmap = new Bitmap(120, 80))
                bitmap.Save(page, ImageFormat.Png);
            Environment.SetEnvironmentVariable("WIA_SCANNER_IMAGE", page);

            WIA.ImageFile file = new ScannerService().Scan();
            new ScannerImageConverter().EncodeFile(file, jpeg);

            using (Image saved = Image.FromFile(jpeg))
            {
                Assert.Equal(ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
                Assert.Equal(new Size(120, 80), saved.Size);
            }
            File.Delete(page);
            File.Delete(jpeg);
        }

        [Fact]
        public void ScanErrorsNameTheCause()
        {
            // Unsetting the variable makes the scanner report that no device was found.
            Environment.SetEnvironmentVariable("WIA_SCANNER_IMAGE", null);
            Assert.Equal("Error retrieving a list of scannners",
                Assert.Throws<ScannerNotFoundException>(() => new ScannerService().Scan()).Message);

            // A new GUID file name in the temp folder names a file that does not exist, so the
            // scanner reports itself offline.
            Environment.SetEnvironmentVariable("WIA_SCANNER_IMAGE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png"));
            Assert.Equal("The device is offline. Make sure the device is powered on and connected to the PC.",
                Assert.Throws<ScannerException>(() => new ScannerService().Scan()).Message);
        }
    }
}
