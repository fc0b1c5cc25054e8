using System;
using System.Windows.Forms;
using memdb.controls;

namespace rental.Menu
{
    /// <summary>
    /// Sub-menu of the main menu's 公司資料: one button per company type, each opening that type's
    /// company listing.
    /// </summary>
    public class CompanyMenuForm : menuform
    {
        private System.ComponentModel.IContainer components = null;

        public CompanyMenuForm()
            : base()
        {
            InitializeComponent();

            Keys[] _KeyList = new Keys[] { Keys.F1, Keys.F2, Keys.F3, Keys.F4, Keys.F5, Keys.F6, Keys.F7, Keys.F8 };
            int _Index = 0;
            foreach (CompanyType _Type in Enum.GetValues(typeof(CompanyType)))
            {
                // All is a filter value only and has no listing of its own.
                if (_Type == CompanyType.All) continue;

                // Copied into locals so that each button's handler keeps its own type and caption.
                CompanyType _ButtonType = _Type;
                string _Caption = Common.GetCompanyCaption(_ButtonType);
                Keys _Key = _Index < _KeyList.Length ? _KeyList[_Index] : Keys.None;
                _Index++;

                // The menu itself is gated by setup-company; the listing gates add, edit and delete
                // per type with the company-<type>-add/edit/delete keys.
                this.AddButton(_Caption, "setup", _Key, 1, (sender, e) =>
                {
                    rental.Master.CompanyEdit.OnShowListing(_Caption, _ButtonType);
                }, null, true);
            }

            this.AddButton("退出", "cancel", Keys.F12, 1, (sender, e) =>
            {
                this.Close();
            }, null, true);

            this.RefreshButton();
        }

        protected override void Dispose(bool disposing)
        {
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
            this.Name = "CompanyMenuForm";
            this.Text = "公司資料";
            this.ResumeLayout(false);
        }
    }
}
