using BradaTra.Scanned_Image;
using BradaTra.Service;
using BradaTra.ViewModel;
using System;
using System.Windows;

namespace BradaTra
{
    /// <summary>
    /// Scans pages, lists the scans and uploads the last one
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly ScanViewModel _scanViewModel = new ScanViewModel();

        /// <summary>
        /// Opens the window with the list of scans
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
            ScanList.ItemsSource = ScannedImage.ImageList();
        }

        /// <summary>
        /// Scans a page to the next numbered file, shows it and adds it to the list of scans
        /// </summary>
        private void Scan_Click(object sender, RoutedEventArgs e)
        {
            // The number is taken before scanning, so a failed scan still uses one up and the next
            // file gets the following number.
            ScannerImageConverter.counter++;
            string imagePath = @"C:\Scannned Files\" + ScannerImageConverter.counter + ".jpg";
            // Cleared first so the check below reflects only this scan, not an image left from the
            // previous one.
            _scanViewModel.ScannedImage = null;
            _scanViewModel.Scan(imagePath);
            ScannedImageView.Source = _scanViewModel.ScannedImage;
            if (_scanViewModel.ScannedImage != null)
            {
                // Only a scan that produced an image becomes the file the upload sends.
                ScannerImageConverter.imagePath = imagePath;
                ScannedImage.imageList.Add(new ScannedImage { id = ScannerImageConverter.counter, filePath = imagePath });
            }
        }

        /// <summary>
        /// Uploads the last scanned file to the address in the text box
        /// </summary>
        private async void Upload_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                await new ApiService().UploadFile(AddressBox.Text, ScannerImageConverter.imagePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error");
            }
        }
    }
}
