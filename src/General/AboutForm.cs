/*
 * Fills a fixed-size about dialog with the product name from the running file's info, the version
 * and the server and database that Common reports. The single OK button both accepts and cancels
 * the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// 關於我們: product name, version and the database in use.
    /// </summary>
    public class AboutForm : Form
    {
        private Label aProduct;
        private Label aVersion;
        private Label aDatabase;
        private Button aOk;

        public AboutForm()
        {
            InitializeComponent();
            aProduct.Text = Common.GetCurrentFileInfo().ProductName;
            aVersion.Text = "版本: " + Common.GetVersion();
            SeasonWorkshopCore.Database.DatabaseInfo _DB = Common.GetDatabaseInfo();
            aDatabase.Text = string.Format("資料庫: {0} {1}", _DB.Server, _DB.Database);
        }

        private void InitializeComponent()
        {
            this.aProduct = new System.Windows.Forms.Label();
            this.aVersion = new System.Windows.Forms.Label();
            this.aDatabase = new System.Windows.Forms.Label();
            this.aOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // aProduct
            // 
            this.aProduct.Font = new System.Drawing.Font("Microsoft JhengHei UI", 16F, System.Drawing.FontStyle.Bold);
            this.aProduct.Location = new System.Drawing.Point(20, 20);
            this.aProduct.Name = "aProduct";
            this.aProduct.Size = new System.Drawing.Size(380, 36);
            this.aProduct.Text = "-";
            // 
            // aVersion
            // 
            this.aVersion.Location = new System.Drawing.Point(20, 66);
            this.aVersion.Name = "aVersion";
            this.aVersion.Size = new System.Drawing.Size(380, 26);
            this.aVersion.Text = "-";
            // 
            // aDatabase
            // 
            this.aDatabase.AutoEllipsis = true;
            this.aDatabase.Location = new System.Drawing.Point(20, 96);
            this.aDatabase.Name = "aDatabase";
            this.aDatabase.Size = new System.Drawing.Size(380, 26);
            this.aDatabase.Text = "-";
            // 
            // aOk
            // 
            this.aOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.aOk.Location = new System.Drawing.Point(300, 136);
            this.aOk.Name = "aOk";
            this.aOk.Size = new System.Drawing.Size(100, 34);
            this.aOk.TabIndex = 0;
            this.aOk.Text = "確定";
            // 
            // AboutForm
            // 
            this.AcceptButton = this.aOk;
            this.CancelButton = this.aOk;
            this.ClientSize = new System.Drawing.Size(420, 185);
            this.Controls.Add(this.aOk);
            this.Controls.Add(this.aDatabase);
            this.Controls.Add(this.aVersion);
            this.Controls.Add(this.aProduct);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "關於我們";
            this.ResumeLayout(false);
        }
    }
}
