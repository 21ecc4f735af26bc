/*
 * Holds an id and file path for each scanned image, with one static observable list shared by
 * every caller through ImageList.
 */
using System.Collections.ObjectModel;

namespace BradaTra.Scanned_Image
{
    class ScannedImage
    {
        public static ObservableCollection<ScannedImage> imageList = new ObservableCollection<Scanned_Image.ScannedImage>();

        public int id { set; get; }
        public string filePath { set; get; }

        public static ObservableCollection<ScannedImage> ImageList()
        {
            return imageList;
        }
    }
}
