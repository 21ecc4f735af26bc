using RestSharp;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Web;
using System.Windows;

namespace BradaTra.Service
{
    /// <summary>
    /// Contains methods that consume APIs
    /// </summary>
    public class ApiService
    {
        [DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(out int description, int reservedValue);

        /// <summary>
        /// Uploads a file to the specified URL
        /// </summary>
        /// <param name="uri"> The URL within which the file is to be uploaded </param>
        /// <param name="uploadFilePath"> The path of the file to be uploaded </param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task UploadFile(string uri, string uploadFilePath)
        {
            var endpoint = uri.Split('?')[0];
            string queryString = uri.Contains("?") ? uri.Substring(uri.IndexOf('?') + 1) : "";
            // RemoveEmptyEntries skips stray separators such as "a=1&&b=2"; with no '?' there are
            // no parameters.
            string[] keyValuePairs = queryString.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
            Debug.WriteLine(endpoint);
            Debug.WriteLine(queryString);
            Debug.WriteLine(keyValuePairs);
            IRestResponse response;
            try
            {
                RestClient client = new RestClient(endpoint);
                client.Timeout = -1;
                RestRequest request = new RestRequest(Method.POST);
                request.AddFile("file", uploadFilePath, null);
                foreach (var keyValue in keyValuePairs)
                {
                    // The limit of 2 keeps any later '=' in the value, so "k=a=b" gives k="a=b"; a
                    // key with no '=' gets an empty value.
                    string[] parameter = keyValue.Split(new[] { '=' }, 2);

                    request.AddParameter(HttpUtility.UrlDecode(parameter[0]), parameter.Length > 1 ? HttpUtility.UrlDecode(parameter[1]) : "");
                }
                response = await client.ExecuteAsync(request);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The success or failure box appears only when a response came back; exceptions from
            // the request propagate to the caller instead.
            if (response.IsSuccessful)
                MessageBox.Show("Successfully uploaded file", "File Uploaded", MessageBoxButton.OK, MessageBoxImage.Information);
            else
                MessageBox.Show("Please try again", "File not Uploaded", MessageBoxButton.OK, MessageBoxImage.Error);
        }
        /// <summary>
        /// Checks if the user has an internet connection
        /// </summary>
        /// <returns> True if the user is connected to the internet else false </returns>
        private bool IsInternetAvailable()
        {
            int des;
            // The flags returned in des are not used; only the boolean result matters.
            return InternetGetConnectedState(out des, 0);
        }
        
    }
}
