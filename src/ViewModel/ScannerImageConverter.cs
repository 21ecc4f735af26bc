using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media.Imaging;
using WIA;
using BitmapDecoder = System.Windows.Media.Imaging.BitmapDecoder;
using System.Runtime.InteropServices;

namespace BradaTra.ViewModel
{
    /// <summary>
    /// Converts the scanned file from WIA.ImageFile to BitmapImage
    /// </summary>
    public class ScannerImageConverter
    {
        public static string imagePath = null;
        public static int counter { get; set; }
        /// <summary>
        /// Saves the scanned image as a BitmapImage and the replaces older scanned images
        /// </summary>
        /// <param name="imageFile"> The image which has been scanned </param>
        /// <returns> Returns a BitmapSource </returns>
        public BitmapSource ConvertScannedImage(ImageFile imageFile, string filePath)
        {
            if (imageFile == null) return null;            
            // GetTempFileName creates an empty file. It is deleted because WIA's SaveFile will not
            // write over an existing file.
            string tempFile = System.IO.Path.GetTempFileName();
            System.IO.File.Delete(tempFile);
            imageFile.SaveFile(tempFile);

            if (!System.IO.Directory.Exists(@"C:\Scannned Files"))
            {
                System.IO.Directory.CreateDirectory(@"C:\Scannned Files");
            }

            // Deleting first means no stale image is left behind if EncodeFile writes nothing,
            // which happens when FileData or its bytes are null.
            if (System.IO.File.Exists(filePath))
            {
                System.IO.File.Delete(filePath);

            }
            EncodeFile(imageFile, filePath);

            BitmapFrame bitFrame;
            // The preview is read from the temp copy in the scanner's own format, not from the
            // JPEG written to filePath.
            using (FileStream stream = File.OpenRead(tempFile))
            {
                // OnLoad decodes the whole image now, so the stream can be closed and the temp
                // file deleted below.
                bitFrame = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                stream.Close();
            }
            File.Delete(tempFile);
            return bitFrame;
        }

        /// <summary>
        /// Encodes the scanned bitmap image to jpeg image
        /// </summary>
        /// <param name="imageFile"> The image which has been scanned </param>
        /// <param name="filePath"> The path where the encoded jpeg bitmap image is to be saved </param>
        public void EncodeFile(ImageFile imageFile, string filePath)
        {
            WIA.Vector vector = imageFile.FileData;
            if (vector != null)
            {
                byte[] bytes = vector.BinaryData as byte[];
                if (bytes != null)
                {
                    // The Bitmap is disposed before the stream. GDI+ needs the stream to stay open
                    // for the whole life of the Bitmap.
                    using (MemoryStream memoryStream = new MemoryStream(bytes))
                    {
                        using (Bitmap bitmap = new Bitmap(memoryStream))
                        {

                            ImageCodecInfo[] imageDecoders = ImageCodecInfo.GetImageDecoders();

                            ImageCodecInfo imageCodecInfo = GetJpegCodec(imageDecoders);
                            System.Drawing.Imaging.Encoder myEncoder = System.Drawing.Imaging.Encoder.Quality;
                            EncoderParameters myEncoderParams = new EncoderParameters(1);
                            // JPEG quality on a 0 to 100 scale; the array has room for exactly
                            // this one parameter.
                            EncoderParameter myJpgEncoder = new EncoderParameter(myEncoder, 80L);
                            myEncoderParams.Param[0] = myJpgEncoder;
                            bitmap.Save(filePath, imageCodecInfo, myEncoderParams);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the specified image decoder
        /// </summary>
        /// <param name="codecs">The Image decoders</param>
        /// <returns></returns>
        private ImageCodecInfo GetJpegCodec(ImageCodecInfo[] codecs)
        {
            // Returns the first codec whose FormatID matches JPEG, or null if none does.
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid)
                {
                    return codec;
                }
            }
            return null;
        }


        /// <summary>
        /// Saves the scanned image in memory as a BitmapImage
        /// </summary>
        /// <param name="imageFile"> The image file to be stored in memory </param>
        /// <returns> Returns a BitmapSource </returns>
        public BitmapSource InMemoryConvertScannedImage(WIA.ImageFile imageFile)
        {
            if (imageFile == null) return null;
            WIA.Vector vector = imageFile.FileData;
            if (vector != null)
            {
                byte[] bytes = vector.BinaryData as byte[];
                if (bytes != null)
                {

                    // The stream is not disposed. BitmapFrame.Create uses the default cache option
                    // here and may read from the stream after this method returns.
                    var memoryStream = new MemoryStream(bytes);
                    return BitmapFrame.Create(memoryStream);
                }
            }
            return null;
        }

    }
}
