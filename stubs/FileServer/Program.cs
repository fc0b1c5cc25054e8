// Stand-in for the file server that src/Master/FileUpload.cs talks to (the web scripts upload.php, isfile.php and
// getfile.php under the address in the registry value HKCU\Software\memdb\memfeeaccount\Server\fileserver):
// a small HTTP server on this machine that stores files by key in a folder and hands them back.
//   FileServer.exe [port=8080] [folder=./files] [--register]
// --register writes http://localhost:PORT/ into Server\fileserver, so the program uploads here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Microsoft.Win32;

namespace FileServer
{
    public static class Program
    {
        private static string _Root = "";

        public static int Main(string[] pArgs)
        {
            int _Port = 8080;
            if (pArgs.Length > 0 && (!int.TryParse(pArgs[0], out _Port) || _Port <= 0 || _Port > 65535))
            {
                Console.Error.WriteLine("usage: FileServer.exe [port=8080] [folder=./files] [--register]");
                return 1;
            }
            _Root = Path.GetFullPath(pArgs.Length > 1 ? pArgs[1] : Path.Combine(".", "files"));
            Directory.CreateDirectory(_Root);

            string _BaseUrl = string.Format("http://localhost:{0}/", _Port);
            if (Array.IndexOf(pArgs, "--register") >= 0)
            {
                using (RegistryKey _Key = Registry.CurrentUser.CreateSubKey(@"Software\memdb\memfeeaccount\Server"))
                {
                    _Key.SetValue("fileserver", _BaseUrl);
                }
                Console.WriteLine(@"HKCU\Software\memdb\memfeeaccount\Server fileserver = " + _BaseUrl);
            }

            HttpListener _Listener = new HttpListener();
            _Listener.Prefixes.Add(_BaseUrl);
            _Listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", _Port));
            _Listener.Start();
            Console.WriteLine("File server on {0}, files in {1}", _BaseUrl, _Root);

            while (true)
            {
                HttpListenerContext _Context = _Listener.GetContext();
                ThreadPool.QueueUserWorkItem(_State => Handle(_Context));
            }
        }

        private static void Handle(HttpListenerContext pContext)
        {
            try
            {
                string _RawUrl = pContext.Request.RawUrl ?? "";
                int _Mark = _RawUrl.IndexOf('?');
                string _Path = _Mark >= 0 ? _RawUrl.Substring(0, _Mark) : _RawUrl;
                Dictionary<string, string> _Query = ParseQuery(_Mark >= 0 ? _RawUrl.Substring(_Mark + 1) : "");
                // Any folder before the script name is accepted, "//" included (".../fileupload//upload.php").
                string _Script = _Path.Substring(_Path.LastIndexOf('/') + 1).ToLowerInvariant();
                string _Key = CleanName(GetValue(_Query, "key"));
                Console.WriteLine("{0} {1} {2}", DateTime.Now.ToString("HH:mm:ss"), pContext.Request.HttpMethod, _RawUrl);

                if (_Script == "upload.php")
                {
                    Reply(pContext, 200, Upload(pContext.Request, _Key, GetValue(_Query, "filename")) ? "1" : "0");
                }
                else if (_Script == "isfile.php")
                {
                    Reply(pContext, 200, File.Exists(GetFilePath(_Key, GetValue(_Query, "filename"))) ? "1" : "0");
                }
                else if (_Script == "getfile.php")
                {
                    string _File = GetFilePath(_Key, GetValue(_Query, "filename"));
                    if (!File.Exists(_File))
                    {
                        Reply(pContext, 404, "not found");
                        return;
                    }
                    pContext.Response.StatusCode = 200;
                    pContext.Response.ContentType = "application/octet-stream";
                    using (FileStream _Stream = File.OpenRead(_File))
                    {
                        pContext.Response.ContentLength64 = _Stream.Length;
                        _Stream.CopyTo(pContext.Response.OutputStream);
                    }
                    pContext.Response.Close();
                }
                else
                {
                    Reply(pContext, 404, "not found");
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                try { Reply(pContext, 500, "0"); } catch (Exception) { }
            }
        }

        /// <summary>
        /// Stores the posted file as folder/key/name, replacing an older copy. WebClient.UploadFile
        /// posts multipart/form-data with one part named "file" that carries the file name; a plain
        /// body is taken as the file itself, named by the query's filename.
        /// </summary>
        private static bool Upload(HttpListenerRequest pRequest, string pKey, string pQueryFileName)
        {
            if (pRequest.HttpMethod != "POST" || pKey == "") return false;
            byte[] _Body;
            using (MemoryStream _Stream = new MemoryStream())
            {
                pRequest.InputStream.CopyTo(_Stream);
                _Body = _Stream.ToArray();
            }

            string _FileName = pQueryFileName;
            int _Start = 0, _Length = _Body.Length;
            string _ContentType = pRequest.ContentType ?? "";
            int _BoundaryAt = _ContentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (_ContentType.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) && _BoundaryAt >= 0)
            {
                string _Boundary = _ContentType.Substring(_BoundaryAt + 9).Split(';')[0].Trim().Trim('"');
                if (!FindFilePart(_Body, Encoding.ASCII.GetBytes("--" + _Boundary), ref _FileName, out _Start, out _Length)) return false;
            }

            string _Target = GetFilePath(pKey, _FileName);
            if (_Target == null) return false;
            Directory.CreateDirectory(Path.GetDirectoryName(_Target));
            string _Temp = _Target + ".part";
            using (FileStream _Stream = File.Create(_Temp))
            {
                _Stream.Write(_Body, _Start, _Length);
            }
            if (File.Exists(_Target)) File.Delete(_Target);
            File.Move(_Temp, _Target);
            return true;
        }

        /// <summary>
        /// Finds the part named "file" (else the first part with a file name) and gives its file
        /// name and where its bytes are in the body.
        /// </summary>
        private static bool FindFilePart(byte[] pBody, byte[] pDelimiter, ref string pFileName, out int pStart, out int pLength)
        {
            pStart = 0;
            pLength = 0;
            bool _Found = false;
            int _At = IndexOf(pBody, pDelimiter, 0);
            while (_At >= 0)
            {
                int _HeaderStart = _At + pDelimiter.Length + 2;
                int _HeaderEnd = IndexOf(pBody, Encoding.ASCII.GetBytes("\r\n\r\n"), _HeaderStart);
                if (_HeaderEnd < 0) break;
                int _Next = IndexOf(pBody, Concat(Encoding.ASCII.GetBytes("\r\n"), pDelimiter), _HeaderEnd + 4);
                if (_Next < 0) break;

                string _Header = Encoding.UTF8.GetString(pBody, _HeaderStart, _HeaderEnd - _HeaderStart);
                string _Name = GetHeaderValue(_Header, "name");
                string _PartFileName = GetHeaderValue(_Header, "filename");
                if (_Name == "file" || (!_Found && _PartFileName != null))
                {
                    _Found = true;
                    pStart = _HeaderEnd + 4;
                    pLength = _Next - pStart;
                    if (!string.IsNullOrEmpty(_PartFileName)) pFileName = _PartFileName;
                    if (_Name == "file") break;
                }
                _At = _Next + 2;
            }
            return _Found;
        }

        private static string GetHeaderValue(string pHeader, string pName)
        {
            string _Mark = " " + pName + "=\"";
            int _At = pHeader.IndexOf(_Mark, StringComparison.OrdinalIgnoreCase);
            if (_At < 0) _At = pHeader.IndexOf(";" + pName + "=\"", StringComparison.OrdinalIgnoreCase);
            if (_At < 0) return null;
            int _Start = _At + _Mark.Length;
            int _End = pHeader.IndexOf('"', _Start);
            return _End < 0 ? null : pHeader.Substring(_Start, _End - _Start);
        }

        private static int IndexOf(byte[] pData, byte[] pPattern, int pStart)
        {
            for (int i = pStart; i <= pData.Length - pPattern.Length; i++)
            {
                int j = 0;
                while (j < pPattern.Length && pData[i + j] == pPattern[j]) j++;
                if (j == pPattern.Length) return i;
            }
            return -1;
        }

        private static byte[] Concat(byte[] pA, byte[] pB)
        {
            byte[] _Result = new byte[pA.Length + pB.Length];
            pA.CopyTo(_Result, 0);
            pB.CopyTo(_Result, pA.Length);
            return _Result;
        }

        /// <summary>
        /// folder/key/name, or null when the key or name is empty.
        /// </summary>
        private static string GetFilePath(string pKey, string pFileName)
        {
            string _Name = pFileName ?? "";
            _Name = CleanName(_Name.Substring(Math.Max(_Name.LastIndexOf('\\'), _Name.LastIndexOf('/')) + 1));
            if (pKey == "" || _Name == "") return null;
            return Path.Combine(Path.Combine(_Root, pKey), _Name);
        }

        /// <summary>
        /// A key or file name as one plain folder or file name: separators and characters not
        /// allowed in names become "_", so nothing is stored outside the folder (a code such as
        /// "A/01" gives "A_01").
        /// </summary>
        private static string CleanName(string pName)
        {
            StringBuilder _Result = new StringBuilder();
            List<char> _Invalid = new List<char>(Path.GetInvalidFileNameChars());
            _Invalid.AddRange(new char[] { '/', '\\', ':', '*', '?', '"', '<', '>', '|' });
            foreach (char _Char in (pName ?? "").Trim())
            {
                _Result.Append(_Invalid.Contains(_Char) || char.IsControl(_Char) ? '_' : _Char);
            }
            string _Text = _Result.ToString();
            return _Text.Trim('.') == "" ? "" : _Text;
        }

        private static Dictionary<string, string> ParseQuery(string pQuery)
        {
            Dictionary<string, string> _Result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string _Item in pQuery.Split('&'))
            {
                if (_Item == "") continue;
                int _Equal = _Item.IndexOf('=');
                string _Name = _Equal >= 0 ? _Item.Substring(0, _Equal) : _Item;
                string _Value = _Equal >= 0 ? _Item.Substring(_Equal + 1) : "";
                // %XX is UTF-8 (as Uri escapes it); "+" stays "+", since the program does not encode it.
                try { _Value = Uri.UnescapeDataString(_Value); } catch (Exception) { }
                _Result[Uri.UnescapeDataString(_Name)] = _Value;
            }
            return _Result;
        }

        private static string GetValue(Dictionary<string, string> pQuery, string pName)
        {
            string _Value;
            return pQuery.TryGetValue(pName, out _Value) ? _Value : "";
        }

        private static void Reply(HttpListenerContext pContext, int pStatus, string pText)
        {
            byte[] _Bytes = new UTF8Encoding(false).GetBytes(pText);
            pContext.Response.StatusCode = pStatus;
            pContext.Response.ContentType = "text/plain; charset=utf-8";
            pContext.Response.ContentLength64 = _Bytes.Length;
            pContext.Response.OutputStream.Write(_Bytes, 0, _Bytes.Length);
            pContext.Response.Close();
        }
    }
}
