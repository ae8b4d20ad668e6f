/*
 * Moves files between the device and a remote server with WebClient, using an address, user name
 * and password read from the CRM config. Every remote path is the base address followed by the
 * customer code, the database name and the bare file name, so local folders never reach the
 * server. Send starts one upload in the background. ReceiveAsync starts one download per listed
 * file and runs the completion callback once all have finished without error. Receive downloads
 * the same list one file at a time, blocking. Both progress handlers write the latest percentage
 * into the optional ProgressBar.
 */
using Android.Widget;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using TelsaRel.Entity;

namespace TelsaRel.Biz
{
    public class OnlineTransfer
    {
        string _ftpUrl;
        string _uName;
        string _pCode;
        ProgressBar _progressBar;
        int _appCustomerCode;
        string _dbName;

        List<string> _fileNameList;
        Func<bool> _doDownloadCompleted;
        int _downloadCounter;
        bool _downloadFailed;

        /// <summary>
        /// Download progress and completion both rely on the list and callback given here.
        /// </summary>
        public OnlineTransfer(List<string> fileNameList, Func<bool> doDownloadCompleted, ProgressBar progressBar)
        {
            Initial(fileNameList, doDownloadCompleted, progressBar);
        }

        public OnlineTransfer()
        {
            Initial(null, null, null);
        }

        private void Initial(List<string> fileNameList, Func<bool> doDownloadCompleted, ProgressBar progressBar)
        {
            // The user code and database name are read once, so later changes to AppConfig do not
            // reach this instance.
            _appCustomerCode = AppConfig.Instance.AppUser.Code;
            _dbName = AppConfig.Instance.DBName;
            _progressBar = progressBar;

            _fileNameList = fileNameList;
            _doDownloadCompleted = doDownloadCompleted;

            // Each value costs a blocking call to the CRM service, and a failed call leaves an
            // empty string.
            _ftpUrl = CRMApi.GetConfigValue("PublishURL");
            _uName = CRMApi.GetConfigValue("PublishUserName");
            _pCode = CRMApi.GetConfigValue("PublishPass");
        }

        /// <summary>
        /// Starts the upload and returns at once. Errors are not observed, and the file must stay
        /// in place until the upload ends; the client is released when it does.
        /// </summary>
        public void Send(string fileName)
        {
            string targetFileName = Path.GetFileName(fileName);


            WebClient wc = new WebClient();
            wc.UploadProgressChanged += WebClient_UploadProgressChanged;
            wc.UploadFileCompleted += (sender, e) => wc.Dispose();
            wc.Credentials = new NetworkCredential(_uName, _pCode);
            string uri = _ftpUrl + "/" + _appCustomerCode.ToString() + "/" + _dbName + "/" + targetFileName;
            wc.UploadFileAsync(new Uri(uri), fileName);
        }

        private void WebClient_UploadProgressChanged(object sender, UploadProgressChangedEventArgs e)
        {
            if (_progressBar != null)
            {
                // The bar shows the percentage from the most recent event.
                _progressBar.Progress = e.ProgressPercentage;
            }
        }
        public void Send(string fileName, string targetPath)
        {
            Send(fileName);
        }



        public void ReceiveAsync(string receivePath)
        {
            Common.Log("OnlineTransfer ReceiveAsync start ...");
            // Resetting the counter and flag before any download starts lets each call count its
            // own completions from zero.
            _downloadCounter = 0;
            _downloadFailed = false;

            // The list comes only from the three-argument constructor. With the parameterless
            // constructor it is null, and this loop throws.
            foreach (string _fileName in _fileNameList)
            {
                WebClient wc = new WebClient();
                wc.DownloadProgressChanged += WebClient_DownloadProgressChanged;
                wc.DownloadFileCompleted += WebClient_DownloadFileCompleted;
                wc.Credentials = new NetworkCredential(_uName, _pCode);

                string shortFileName = Path.GetFileName(_fileName);

                string uri = _ftpUrl + "/" + _appCustomerCode.ToString() + "/" + _dbName + "/" + shortFileName;
                string fileName = Path.Combine(receivePath, shortFileName);
                // Each file gets its own WebClient and the downloads run concurrently. The method
                // returns before any of them finishes, so the log line below only means that all
                // were started.
                wc.DownloadFileAsync(new Uri(uri), fileName);
            }

            Common.Log("OnlineTransfer ReceiveAsync finished .");
        }

        /// <summary>
        /// The callback fires only when the completed count equals the list size and no download
        /// failed; a failure is logged, and ReceiveAsync may be called again.
        /// </summary>
        private void WebClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            ((WebClient)sender).Dispose();
            // Failed downloads are counted too. For example, with 3 files where the second fails,
            // the counter still reaches 3, but the flag stops the callback.
            _downloadCounter++;
            if (e.Error != null)
            {
                _downloadFailed = true;
                Common.Log("OnlineTransfer download failed : " + e.Error.Message);
            }

            if (_fileNameList != null && _downloadCounter == _fileNameList.Count && !_downloadFailed)
            {
                // The bool the callback returns is not used.
                _doDownloadCompleted?.Invoke();                 
            }
        }

        public void Receive(string receivePath)
        {
            foreach (string _fileName in _fileNameList)
            {
                using WebClient wc = new WebClient();
                wc.DownloadProgressChanged += WebClient_DownloadProgressChanged;
                wc.Credentials = new NetworkCredential(_uName, _pCode);

                string shortFileName = Path.GetFileName(_fileName);

                string uri = _ftpUrl + "/" + _appCustomerCode.ToString() + "/" + _dbName + "/" + shortFileName;
                string fileName = Path.Combine(receivePath, shortFileName);
                // The download blocks until the file is written. An exception ends the loop, so
                // earlier files stay on disk and later ones are not fetched. The using declaration
                // disposes the client at the end of each pass.
                wc.DownloadFile(new Uri(uri), fileName);
            }
        }

        private void WebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (_progressBar != null)
            {
                // While ReceiveAsync runs several downloads, their events share this bar, so it
                // shows whichever file reported last.
                _progressBar.Progress = e.ProgressPercentage;
            }
        }
        

    }
}
