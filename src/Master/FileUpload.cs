/*
 * Transfers files to and from an HTTP file server through three query-string endpoints placed
 * after a base address read from the registry. Upload returns the server's reply text, download
 * writes to a local path, and the existence check expects the reply "1". Every call catches its
 * own errors, shows a message, and returns an empty or false result instead of throwing.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SeasonWorkshopCore.General;
using System.Net;
using rental.Master;

namespace rental.Master
{
    public static class FileUpload
    {
        public static string UploadUrl = "upload.php?key={0}";
        public static string GetFileUrl = "getfile.php?key={0}&filename={1}";
        public static string IsFileUrl = "isfile.php?key={0}&filename={1}";
        public static bool UseWaitForm = true;

        /// <summary>
        /// A "/" is always inserted before the endpoint, so the default base address produces a
        /// path with a double slash, such as "fileupload//upload.php?key=K".
        /// </summary>
        public static string BaseUrl
        {
            get
            {
                return Common.GetRegisterValue("Server", "fileserver", "http://localhost/fileupload/");
            }
        }

        /// <summary>
        /// 檢查是否使用 File Sever。
        /// </summary>
        public static bool UseFileServer
        {
            // This is fixed to true and does not depend on any setting.
            get 
            {
                return true;    //always
            }
        }

        /// <summary>
        /// Upload File
        /// </summary>
        /// <param name="pKey"></param>
        /// <param name="pFile"></param>
        /// <returns></returns>
        public static string UploadFile(string pKey, string pFile)
        {
            string _Result = "";
            using (WaitForm _WaitForm = WaitForm.ShowMessage(string.Format("上載檔案 [{0}]", pFile), "上載檔案"))
            {
                MyWebClient _WebClient = new MyWebClient();
                _WebClient.Headers.Add("Content-Type", "binary/octet-stream");
                try
                {
                    byte[] _Bytes = _WebClient.UploadFile(BaseUrl + "/" + string.Format(UploadUrl, pKey), "POST", pFile);
                    _Result = Encoding.UTF8.GetString(_Bytes, 0, _Bytes.Length);
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("發生錯誤︰" + ex.Message, SeasonWorkshopCore.General.Message.MessageType.Error);
                }
            }
            return _Result;
        }

        /// <summary>
        /// Download File
        /// </summary>
        /// <param name="pKey"></param>
        /// <param name="pFileName"></param>
        /// <param name="pSaveFile"></param>
        /// <returns></returns>
        public static bool DownloadFile(string pKey, string pFileName, string pSaveFile)
        {
            bool _Result = false;
            using (WaitForm _WaitForm = WaitForm.ShowMessage(string.Format("下載檔案 [{0}]", pFileName), "下載檔案"))
            {
                MyWebClient _WebClient = new MyWebClient();
                try
                {
                    if (File.Exists(pSaveFile))
                        File.Delete(pSaveFile);
                    _WebClient.DownloadFile(BaseUrl + "/" + string.Format(GetFileUrl, pKey, pFileName), pSaveFile);
                    _Result = true;
                }
                catch (Exception ex)
                {
                    Common.ShowMessage("發生錯誤︰" + ex.Message, SeasonWorkshopCore.General.Message.MessageType.Error);
                }
            }
            return _Result;
        }

        /// <summary>
        /// 檢查檔案是否存在
        /// </summary>
        /// <param name="pKey"></param>
        /// <param name="pFileName"></param>
        /// <returns></returns>
        public static bool IsFileExist(string pKey, string pFileName)
        {
            bool _Result = false;
            MyWebClient _WebClient = new MyWebClient();
            try
            {
                string _Result2 = _WebClient.DownloadString(BaseUrl + "/" + string.Format(IsFileUrl, pKey, pFileName));
                if (_Result2 == "1") _Result = true;
            }
            catch (Exception ex)
            {
                Common.ShowMessage("發生錯誤︰" + ex.Message, SeasonWorkshopCore.General.Message.MessageType.Error);
            }

            return _Result;
        }

        /// <summary>
        /// Every request this client creates gets a 20-minute timeout (1,200,000 ms), so large
        /// transfers are not cut off by the shorter default timeout.
        /// </summary>
        private class MyWebClient : WebClient
        {
            protected override WebRequest GetWebRequest(Uri uri)
            {
                WebRequest _WebRequest = base.GetWebRequest(uri);
                _WebRequest.Timeout = 1200000;  // milliseconds
                return _WebRequest;
            }
        }
    }
}
