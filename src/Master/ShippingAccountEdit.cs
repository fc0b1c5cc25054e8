/*
 * Keeps the ShippingAccount table editable through a modal listing and a modal edit dialog.
 * OnShowListing builds a grid whose ReloadDataRequest handler queries the table and adds it as the
 * content of an editform. The add, edit and delete buttons go to static handlers, which find the
 * grid again through ButtonClickArgs.ContentControl. The add and edit handlers open ShowEditForm,
 * whose save button runs OnSaveData: IsValid, then SaveData, then a DialogResult of OK, which ends
 * the dialog and makes ShowEditForm return true so the handler reloads the grid. No shared event
 * is involved; only the grid that started the change reloads.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using memdb.controls;
using SeasonWorkshopCore.Database;

namespace rental.Master
{
    /// <summary>
    /// 戶口管理: the bank accounts (ShippingAccount: name, bank, account number, remark), with the
    /// static listing and edit windows built around the edit control (same pattern as ExpiryEdit).
    /// </summary>
    public class ShippingAccountEdit : UserControl
    {
        private TextBox aName;
        private TextBox aBank;
        private TextBox aAccountNo;
        private TextBox aRemark;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The row being edited, or null for a new account; SaveData uses its _auto_id to choose
        /// UPDATE over INSERT.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public ShippingAccountEdit()
        {
            InitializeComponent();
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            // A null row empties all four fields. Otherwise the name is read directly and the
            // other three through GetValue with an empty fallback.
            aName.Text = pDataRow == null ? "" : pDataRow["sha_name"].ToString();
            aBank.Text = pDataRow == null ? "" : memdb.main.GetValue(pDataRow, "sha_bank", "").ToString();
            aAccountNo.Text = pDataRow == null ? "" : memdb.main.GetValue(pDataRow, "sha_account_no", "").ToString();
            aRemark.Text = pDataRow == null ? "" : memdb.main.GetValue(pDataRow, "sha_remark", "").ToString();
        }

        public bool IsValid()
        {
            // The name is trimmed first, so a name of only spaces is rejected as well.
            if (string.IsNullOrEmpty(aName.Text.Trim()))
            {
                Common.ShowMessage("請輸入名稱！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                return false;
            }
            return true;
        }

        public bool SaveData()
        {
            long _AutoID = -1;
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            string _Sql;
            if (_AutoID == -1)
            {
                _Sql = @"INSERT INTO [ShippingAccount]
                               ([sha_name]
                               ,[sha_bank]
                               ,[sha_account_no]
                               ,[sha_remark])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4)";
            }
            else
            {
                _Sql = @"UPDATE [ShippingAccount]
                            SET [sha_name] = @1
                               ,[sha_bank] = @2
                               ,[sha_account_no] = @3
                               ,[sha_remark] = @4
                            WHERE _auto_id = @0";
            }
            // The third argument is true only for the INSERT. @0 is always added, but only the
            // UPDATE uses it.
            CommandInfo _Cmd = new CommandInfo(_Sql, SeasonWorkshopCore.Database.CommandType.Text, _AutoID == -1);
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            // Name, bank and account number are stored trimmed; the remark is stored as typed.
            _Cmd.AddParameter("@1", DbType.String, aName.Text.Trim());
            _Cmd.AddParameter("@2", DbType.String, aBank.Text.Trim());
            _Cmd.AddParameter("@3", DbType.String, aAccountNo.Text.Trim());
            _Cmd.AddParameter("@4", DbType.String, aRemark.Text);
            return Common.DBController.Execute(_Cmd);
        }

        #region Button Events

        public static void OnShowListing(string pCaption)
        {
            grid _Grid = new grid();
            // The query lives in this handler, sorted by name, and the result replaces the grid's
            // data.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable _Table = Common.DBController.Fill("select * from ShippingAccount order by sha_name");
                _Grid.SetDataTable(new DataView(_Table));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("名稱", "sha_name", 200, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("銀行", "sha_bank", 200, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("戶口號碼", "sha_account_no", 200, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("備註", "sha_remark", -1, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.EndAddColumn();

            // ShowDialog blocks until the window closes, and the using block then disposes the
            // window, so a new listing is built on every call.
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                // OnAdd, OnEdit and OnDelete cast e.ContentControl back to grid, which is the
                // control added with AddContent below.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("shippingacc-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("shippingacc-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("shippingacc-delete"));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => { _ListForm.Close(); });
                _ListForm.AddLabel(_ListForm.Text);
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid);
                _ListForm.ShowDialog();
            }
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            // The grid reloads only when ShowEditForm returns true, which needs a successful save.
            if (_Grid != null && ShowEditForm(null))
                _Grid.ReloadData();
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow _DataRow = _Grid.GetDataRow();
                if (_DataRow != null && ShowEditForm(_DataRow))
                    _Grid.ReloadData();
            }
        }

        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                // Nothing happens when no row is selected.
                DataRow _DataRow = _Grid.GetDataRow();
                if (_DataRow != null)
                {
                    // No table of this program points at an account, so there is nothing to check.
                    if (Common.DeleteRecord("ShippingAccount", Convert.ToInt64(_DataRow["_auto_id"])))
                        _Grid.ReloadData();
                }
            }
        }

        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool _Result = false;
            ShippingAccountEdit _Edit = new ShippingAccountEdit();
            _Edit.LoadData(pDataRow);
            // The editor is built and loaded before the dialog. The dialog result, not the editor,
            // tells the caller whether anything was saved.
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = pDataRow == null ? "新增戶口" : "修改戶口";
                _EditForm.AddButton("說明", "help", Keys.F1);
                _EditForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => { _EditForm.Close(); });
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                // OnSaveData sets DialogResult to OK, which ends a modal form. Closing through the
                // close button gives Cancel, so the method then returns false.
                if (_EditForm.ShowDialog() == DialogResult.OK)
                    _Result = true;
            }
            return _Result;
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            ShippingAccountEdit _Edit = e.ContentControl as ShippingAccountEdit;
            // The && chain stops at the first failure, so a failed check or save leaves the dialog
            // open with the entered values.
            if (_Edit != null && _Edit.IsValid() && _Edit.SaveData())
            {
                e.MainForm.DialogResult = DialogResult.OK;
            }
        }

        #endregion

        /// <summary>
        /// Disposes the designer container only when called with disposing true, then always
        /// disposes the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each AddField call places one row 34 pixels below the previous one, with tab indexes 0
        /// to 3 in the same order. The remark's Multiline setting and 80 pixel height come after
        /// AddField, replacing the 28 pixel height it gives every field.
        /// </summary>
        private void InitializeComponent()
        {
            this.aName = new System.Windows.Forms.TextBox();
            this.aBank = new System.Windows.Forms.TextBox();
            this.aAccountNo = new System.Windows.Forms.TextBox();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            AddField("名稱:", this.aName, 15, 0);
            AddField("銀行:", this.aBank, 49, 1);
            AddField("戶口號碼:", this.aAccountNo, 83, 2);
            AddField("備註:", this.aRemark, 117, 3);
            this.aRemark.Multiline = true;
            this.aRemark.Height = 80;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Name = "ShippingAccountEdit";
            this.Size = new System.Drawing.Size(500, 215);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The label goes at x 23, four pixels lower than its field so the two texts line up, and
        /// the field goes at x 130 with a width of 341. For pTop 49 the label goes to (23, 53) and
        /// the bank box to (130, 49).
        /// </summary>
        private void AddField(string pCaption, Control pControl, int pTop, int pTabIndex)
        {
            Label _Label = new Label();
            _Label.AutoSize = true;
            _Label.Location = new Point(23, pTop + 4);
            _Label.Text = pCaption;
            pControl.Location = new Point(130, pTop);
            pControl.Size = new Size(341, 28);
            pControl.TabIndex = pTabIndex;
            this.Controls.Add(pControl);
            this.Controls.Add(_Label);
        }
    }
}
