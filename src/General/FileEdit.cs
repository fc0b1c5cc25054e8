/*
 * Holds one attached file for a record and commits a pending change when SaveFile is called.
 * Browsing or clearing marks the control dirty and keeps the file shown before the change in
 * OriginalFile. Master.FileUpload.UseFileServer picks the path: SaveFile either uploads the chosen
 * file to the server or copies it into FileManager's folder and deletes the replaced file.
 * SaveFile sets FileManager's path again from its own arguments before copying.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace rental.General
{
	public partial class FileEdit : UserControl
	{
		public Master.FileManager FileManager = new Master.FileManager();

		public FileEdit()
		{
			InitializeComponent();
		}

		public void Init(string pCode, long pAutoID)
		{
			FileManager.InitPath(pCode, pAutoID);
		}

		public string SourceFile = "";

		public string FileName
		{
			get { return aFile.Text; }
			set { aFile.Text = value; }
		}

		public bool IsDirty = false;
		/// <summary>
		/// Set only while empty, so it keeps the file shown before the first browse or clear since
		/// the last save.
		/// </summary>
		private string OriginalFile = "";

		/// <summary>
		/// Returns true when nothing is pending or the change was committed. Only then are IsDirty
		/// and OriginalFile reset, so a failed or declined save stays pending and can be retried.
		/// </summary>
		public bool SaveFile(string pCode, long pAutoID)
		{
			bool vResult = false;

			if (IsDirty)
			{
				try
				{
					if (Master.FileUpload.UseFileServer)
					{
						if (!string.IsNullOrEmpty(FileName))
						{
							FileManager.InitPath(pCode, pAutoID);

							FileInfo vFI = new FileInfo(FileName);
							// The server key joins the code and the id, so code "R" and id 12 give
							// "R_12".
							string vCode = string.Format("{0}_{1}", pCode, pAutoID);
							bool vUpdload = true;
							// Declining the overwrite leaves vResult false without a message, so
							// the change stays pending.
							if (Master.FileUpload.IsFileExist(vCode, vFI.Name))
							{
								if (Common.ShowMessage(string.Format("檔案 [{0}] 已存在！是否覆寫檔案？", vFI.Name), SeasonWorkshopCore.General.Message.MessageType.YesNo) != DialogResult.OK)
								{
									vUpdload = false;
								}
							}

							if (vUpdload)
							{
								string vStatus = Master.FileUpload.UploadFile(vCode, vFI.FullName);
								// The upload reports success only as the string "1".
								vResult = (vStatus == "1");
								if (!vResult) Common.ShowMessage(string.Format("上載檔案「{0}」發生錯誤！", vFI.FullName), SeasonWorkshopCore.General.Message.MessageType.Error);
							}
						}
						// A cleared file has nothing to upload.
						else vResult = true;
					}
					else
					{
						if (!string.IsNullOrEmpty(FileName))
						{
							FileManager.InitPath(pCode, pAutoID);
							FileManager.CopyFiles(new string[] { FileName }, delegate(string _File) { });
						}

						if (!string.IsNullOrEmpty(OriginalFile))
						{
							// The comparison is with the copy's path and ignores case, so a file of
							// the same name does not delete the file just copied over it.
							if (string.Compare(OriginalFile, Path.Combine(FileManager.FilePath, Path.GetFileName(FileName)), true) != 0)
							{
								File.Delete(OriginalFile);
							}
						}
						vResult = true;
					}
				}
				catch (Exception ex)
				{
					Common.ShowMessage(string.Format("發生錯誤！\r\n{0}", ex.Message), SeasonWorkshopCore.General.Message.MessageType.Error);
				}
			}
			else
			{
				vResult = true;
			}

			if (vResult) { IsDirty = false; OriginalFile = ""; }

			return vResult;
		}
		#region [ Private Methods ]
		private void aBrowse_Click(object sender, EventArgs e)
		{
			if (Master.FileUpload.UseFileServer)
			{
				OpenFileDialog vDialog = new OpenFileDialog();
				vDialog.Filter = "All Files (*.*)|*.*";
				vDialog.CheckFileExists = true;
				vDialog.Multiselect = false;
				vDialog.FileName = "";
				if (vDialog.ShowDialog() == DialogResult.OK)
				{
					if (string.IsNullOrEmpty(OriginalFile)) OriginalFile = FileName;
					SourceFile = vDialog.FileName;
					FileName = vDialog.FileName;
					IsDirty = true;
				}
			}
			else
			{
				string vFile = FileManager.AddFile("", false);

				if (!string.IsNullOrEmpty(vFile))
				{
					if (string.IsNullOrEmpty(OriginalFile)) OriginalFile = FileName;
					SourceFile = vFile;
					FileName = vFile;
					IsDirty = true;
				}
			}
		}

		private void aOpen_Click(object sender, EventArgs e)
		{
			// Does nothing while no file is shown.
			if (!string.IsNullOrEmpty(FileName))
			{
				if (Master.FileUpload.UseFileServer)
				{
					// While dirty, FileName is the path picked in the dialog, so it goes to
					// FileManager; an unchanged name goes to Common.OpenFile.
					if (IsDirty)
					{
						Master.FileManager.OpenFile(FileName);
					}
					else
					{
						Common.OpenFile(FileName, false);
					}
				}
				else
				{
					Master.FileManager.OpenFile(FileName);
				}
			}
		}

		private void aDelete_Click(object sender, EventArgs e)
		{
			// Clearing sets IsDirty even when already empty. SaveFile then succeeds with nothing
			// to upload, or in local mode deletes OriginalFile.
			IsDirty = true;
			if (string.IsNullOrEmpty(OriginalFile)) OriginalFile = FileName;
			FileName = "";
		}
		#endregion
	}
}
