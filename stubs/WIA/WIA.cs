// Stand-in for Windows Image Acquisition (WIA) 2.0, the Windows COM library that drives a scanner,
// with only the members that BradaTra calls. Its scanner: the page on the glass is the image file
// named by the environment variable WIA_SCANNER_IMAGE, and a scan hands back that file's bytes.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WIA
{
    public enum WiaDeviceType { ScannerDeviceType }

    public enum WiaImageIntent { ColorIntent }

    public enum WiaImageBias { MaximizeQuality }

    public static class FormatID
    {
        public const string wiaFormatJPEG = "JPEG";
    }

    public interface CommonDialog
    {
        ImageFile ShowAcquireImage(WiaDeviceType deviceType, WiaImageIntent intent, WiaImageBias bias, string formatID, bool alwaysSelectDevice, bool useCommonUI, bool cancelError);
    }

    public class CommonDialogClass : CommonDialog
    {
        /// <summary>
        /// Scans the page named by WIA_SCANNER_IMAGE; fails as WIA does when there is no scanner or it is offline
        /// </summary>
        public ImageFile ShowAcquireImage(WiaDeviceType deviceType, WiaImageIntent intent, WiaImageBias bias, string formatID, bool alwaysSelectDevice, bool useCommonUI, bool cancelError)
        {
            // All arguments are ignored and no dialog is shown, unlike WIA, which shows its
            // acquire dialog when useCommonUI is true.
            string page = Environment.GetEnvironmentVariable("WIA_SCANNER_IMAGE");
            if (string.IsNullOrEmpty(page))
                throw new COMException("No scanner device was found", unchecked((int)0x80210015));
            if (!File.Exists(page))
                throw new COMException("The scanner is offline", unchecked((int)0x80210005));
            return new ImageFile(File.ReadAllBytes(page));
        }
    }

    public class Vector
    {
        public object BinaryData { get; set; }
    }

    public class ImageFile
    {
        public ImageFile(byte[] data)
        {
            FileData = new Vector { BinaryData = data };
        }

        public Vector FileData { get; }

        public void SaveFile(string path)
        {
            File.WriteAllBytes(path, (byte[])FileData.BinaryData);
        }
    }
}
