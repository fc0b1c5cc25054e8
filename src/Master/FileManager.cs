/*
 * Manages a per-record local folder for attached files. InitPath must run first to set FilePath,
 * because AddFile does nothing until it is set. AddFile lets the user pick one file and can pass
 * it to CopyFiles. CopyFiles creates the folder when needed and copies each file in under its own
 * name, asking before overwriting an existing file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using SeasonWorkshopCore.General;

namespace rental.Master
{
    public class FileManager
    {
        public string FilePath { get; private set; }
        public string PathName { get; private set; }

        public FileManager()
        {
            FilePath = "";
        }

        /// <summary>
        /// 初始化，如果路徑不存在則自動建一個。
        /// </summary>
        /// <param name="pCode"></param>
        /// <param name="pAutoID"></param>
        public void InitPath(string pCode, long pAutoID)
        {
            string _FilePath = Common.GetRegisterValue("Path", "flat-image", "");
            if (!string.IsNullOrEmpty(_FilePath))
                FilePath = _FilePath;
            else
                FilePath = Common.GetAppPath("files");
            PathName = string.Format("{0}_{1}", pCode, pAutoID);
            FilePath = Path.Combine(FilePath, string.Format("{0}_{1}", pCode, pAutoID));
        }

        /// <summary>
        /// 加入檔案（目前只有一個檔案）
        /// </summary>
        /// <param name="pFile"></param>
        /// <param name="pCopy"></param>
        /// <returns></returns>
        public string AddFile(string pFile, bool pCopy)
        {
            string result = "";
            if (string.IsNullOrEmpty(FilePath))
                return "";

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "All Files (*.*)|*.*";
            openFileDialog.CheckFileExists = true;
            openFileDialog.Multiselect = false;
            openFileDialog.FileName = pFile;
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                result = openFileDialog.FileName;
                if (pCopy)
                {
                    CopyFiles(new string[] { openFileDialog.FileName });
                }
            }
            return result;
        }

        /// <summary>
        /// 顯示檔案。
        /// </summary>
        /// <param name="pFile"></param>
        public static void OpenFile(string pFile)
        {
            if (File.Exists(pFile))
                System.Diagnostics.Process.Start(pFile);
        }

        /// <summary>
        /// 複製檔案。
        /// </summary>
        /// <param name="pFileList"></param>
        /// <param name="pCopiedEvent"></param>
        public void CopyFiles(string[] pFileList, Action<string> pCopiedEvent = null)
        {
            int _Count;
            //檢查目錄.
            try
            {
                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }
            }
            catch (Exception ex)
            {
                Common.ShowMessage(string.Format("發生錯誤！{0}", ex.Message), SeasonWorkshopCore.General.Message.MessageType.Error);
                return;
            }

            _Count = 0;
            foreach (string _SourceFileName in pFileList)
            {
                FileInfo _FileInfo = new FileInfo(_SourceFileName);
                string _FileName = Path.Combine(FilePath, _FileInfo.Name);

                try
                {
                    bool _Copy = true;

                    if (File.Exists(_FileName))
                    {
                        if (Common.ShowMessage(string.Format("檔案已存在︰{0}\r\n\r\n是否確定儲存？", _FileName), SeasonWorkshopCore.General.Message.MessageType.YesNo) == DialogResult.OK)
                        {
                            _Copy = true;
                        }
                        else
                        {
                            _Copy = false;
                        }
                    }

                    if (_Copy)
                    {
                        if (_FileInfo.Exists)
                        {
                            _FileInfo.CopyTo(_FileName, true);
                            if (pCopiedEvent != null)
                                pCopiedEvent(_FileName);
                            _Count++;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Common.ShowMessage(string.Format("發生錯誤！{0}\r\n{1}", _FileName, ex.Message), SeasonWorkshopCore.General.Message.MessageType.Error);
                }
            }
        }
    }
}
