using Android.Graphics;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;

namespace TelsaRel.Entity
{
    /// <summary>
    /// Shared helpers: the app's folders, logging, JSON files, dates and pictures.
    /// </summary>
    public static class Common
    {
        public static void Log(string msg)
        {
            System.Diagnostics.Debug.WriteLine(msg);
        }

        /// <summary>
        /// The personal folder of the app, as on Android; off Android that is the user's home.
        /// </summary>
        public static string GetAppPath()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        }

        public static string GetAppDBPath()
        {
            return GetFolder("DB");
        }

        public static string GetAppDataPath()
        {
            return GetFolder("Data");
        }

        public static string GetAppTransferPath()
        {
            return GetFolder("Transfer");
        }

        /// <summary>
        /// A sub folder of the app path, made when missing.
        /// </summary>
        private static string GetFolder(string name)
        {
            var path = Path.Combine(GetAppPath(), name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Pads month and day to two digits, so "1403/1/5" becomes "1403/01/05" and dates compare
        /// as strings.
        /// </summary>
        public static string GetDate10DigitFormat(string date)
        {
            var parts = date.Split('/');
            return parts[0] + "/" + parts[1].PadLeft(2, '0') + "/" + parts[2].PadLeft(2, '0');
        }

        /// <summary>
        /// Writes the value as one line of JSON; appending puts a second array right after the
        /// first, as "[..][..]".
        /// </summary>
        public static void CreateJSONFile(object value, string fileName, bool appendIfExists)
        {
            var json = JsonConvert.SerializeObject(value);
            if (appendIfExists && File.Exists(fileName))
                File.AppendAllText(fileName, json);
            else
                File.WriteAllText(fileName, json);
        }

        public static Bitmap GetImageBitmapFromUrl(string url)
        {
            Bitmap imageBitmap = null;

            using (var webClient = new WebClient())
            {
                var imageBytes = webClient.DownloadData(url);
                if (imageBytes != null && imageBytes.Length > 0)
                {
                    imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
                }
            }

            return imageBitmap;
        }
    }
}
