/*
 * Builds the application's main menu window. The constructor first composes the window caption
 * from the product name, login user, database mode and version. It then registers buttons whose
 * handlers open the shipping, company, product, report and setup screens, passing each the result
 * of a Common.CheckUserKey permission check. Every close, whether from the Escape exit button or
 * from the window itself, goes through a confirmation handler that cancels it unless the user
 * answers OK.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using memdb.controls;
using memdb.forms;
using memdb;
using System.Drawing;
using SeasonWorkshop.Property;
using memdb.controls.gem;
using SeasonWorkshop.Report;
using SeasonWorkshop;
using SeasonWorkshopCore;
using System.Drawing.Printing;
using SeasonWorkshopDrawing.Info;
using SeasonWorkshop.Document;
using SeasonWorkshopCore.Data;
using SeasonWorkshop.objects.control;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;


namespace rental
{
    public class MainMenu : memdb.controls.menuform
    {
        Form _EventForm = null;

        private System.ComponentModel.IContainer components = null;

        public MainMenu()
            : base()
        {
            this.InitializeComponent();
            // The caption is built in order as product name, then the optional user name, then the
            // Server or Database label, then "v" and the version, for example "Product - User -
            // Server - v" plus the version text.
            this.Text = Common.GetCurrentFileInfo().ProductName;

            SeasonWorkshopCore.Database.DatabaseInfo _DB = Common.GetDatabaseInfo();

            // Title is replaced only when the licence carries a non-empty company name, otherwise
            // the base form's value stays.
            if (!String.IsNullOrEmpty(SeasonWorkshop.lic.Licence.Company)) this.Title = SeasonWorkshop.lic.Licence.Company;

            if (Common.LoginUser != null) this.Text += " - " + Common.LoginUser.Name;
            // The database type is compared with the enum member's name as text. Any other value,
            // including an unrecognised one, gets the Database label.
            if (_DB.Type == SeasonWorkshopCore.Database.DatabaseType.ServerDatabase.ToString()) this.Text += " - Server"; else this.Text += " - Database";
            this.Text += " - v" + Common.GetVersion();


            // Every feature button passes its Common.CheckUserKey result as the flag after the
            // handler, so what the user sees depends on their permission keys.
            this.AddButton("物流管理", "card", Keys.F2, 1, delegate (object sender, ButtonClickArgs e)
            {
                Master.ShippingTranEdit.OnShowListing("主頁", false);
            }, null, Common.CheckUserKey("setup-shipping-menu"), "");
            this.AddButton("公司資料", "setup", Keys.F3, 1, delegate (object sender, ButtonClickArgs e)
            {
                // The result is cast with "as", so the text and Show call run only when a menuform
                // comes back.
                menuform _Menu = Common.ShowForm("menu_company", new rental.Menu.CompanyMenuForm()) as menuform;
                if (_Menu != null)
                {
                    _Menu.Text = "公司資料";
                    _Menu.Show();
                }
            }, null, Common.CheckUserKey("setup-company"), "");
            this.AddButton("貨品資料", "setup", Keys.F4, 1, delegate (object sender, ButtonClickArgs e)
            {
                Master.ProductEdit.OnShowListing("貨品資料");
            }, null, Common.CheckUserKey("setup-product"), "");
            this.AddButton("客戶每月損益報表", "print", Keys.None, 1, delegate (object sender, ButtonClickArgs e)
            {
                Report.Shipping.ProfitLossGridReport.OnShowForm("客戶每月損益報表");
            }, null, Common.CheckUserKey("report-customer"), "");

            this.AddButton("公司應收應付報表", "print", Keys.None, 1, delegate (object sender, ButtonClickArgs e)
            {
                Report.Shipping.PaymentGridReport.OnShowForm("公司應收應付報表");
            }, null, Common.CheckUserKey("report-company"), "");

            this.AddButtonSpace(1);
            this.AddButton("系統設定", "master", Keys.F9, 1, delegate (object sender, ButtonClickArgs e)
            {
                new rental.Menu.SystemSetupForm().ShowForm(this, "系統設定", "4");
            }, null, Common.CheckUserKey("setup"), "");
            // The exit button passes true instead of a permission check. Its Close call raises
            // FormClosing, so it still asks for confirmation.
            this.AddButton("退出", "cancel", Keys.Escape, 2, delegate (object sender, ButtonClickArgs e)
            {
                this.Close();
            }, null, true, "");

            this.RefreshButton();
        }

        private void MainMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any answer other than OK, including dismissing the message box, cancels the close
            // and keeps the menu open.
            if (Common.ShowMessage("是否確定離開？", SeasonWorkshopCore.General.Message.MessageType.Question) != DialogResult.OK)
            {
                e.Cancel = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(675, 371);
            this.Name = "MainMenu";
            this.Text = "MainMenu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainMenu_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
