/*
 * Edits the charge items of one account type: a small form with a name and an English name, plus
 * static handlers that build the listing and edit windows around it. OnShowListing fills a grid
 * with the Account rows of one acc_type and passes that type as the Args of its add, edit and
 * delete buttons. OnAdd and OnEdit open ShowEditForm, which sets Type and calls LoadData before
 * showing the dialog. Its save button runs OnSaveData, and the listing reloads only when that
 * dialog ends with OK. LoadData decides whether SaveData inserts or updates, so it must run before
 * SaveData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using memdb.controls;
using SeasonWorkshopCore.Database;

namespace rental.Master
{
    /// <summary>
    /// 費用項目設定: the charge items of one AccountType (Account: acc_name, acc_othername,
    /// acc_type) that shipment payments point at (ShippingTranPayment.tranp_acc_auto_id), with the
    /// static listing and edit windows built around the edit control.
    /// </summary>
    public class AccountEdit : UserControl
    {
        /// <summary>
        /// The account group, item and type a menu button passes along with its click.
        /// </summary>
        public class AccountTypeArgs : EventArgs
        {
            public long GroupAutoID = -1;
            public long ItemAutoID = -1;
            public AccountType Type = AccountType.Expense;

            public AccountTypeArgs(long pGroupAutoID, long pItemAutoID, AccountType pType)
            {
                GroupAutoID = pGroupAutoID;
                ItemAutoID = pItemAutoID;
                Type = pType;
            }
        }

        private TextBox aName;
        private TextBox aOtherName;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// When this is null, SaveData inserts a new row; otherwise the row's _auto_id picks the
        /// Account row to update.
        /// </summary>
        public DataRow CurrentDataRow = null;
        public AccountType Type = AccountType.Expense;

        public AccountEdit()
        {
            InitializeComponent();
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            // A null row clears both boxes for a new item; acc_othername is read through GetValue
            // with an empty default, while acc_name is read directly.
            aName.Text = pDataRow == null ? "" : pDataRow["acc_name"].ToString();
            aOtherName.Text = pDataRow == null ? "" : memdb.main.GetValue(pDataRow, "acc_othername", "").ToString();
        }

        public bool IsValid()
        {
            // The name is trimmed, so a name of only spaces counts as empty; SaveData writes the
            // same trimmed text.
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
            // -1 stands for no existing row, which selects the INSERT below.
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            string _Sql;
            if (_AutoID == -1)
            {
                _Sql = @"INSERT INTO [Account]
                               ([acc_name]
                               ,[acc_othername]
                               ,[acc_type])
                         VALUES
                               (@1
                               ,@2
                               ,@3)";
            }
            else
            {
                _Sql = @"UPDATE [Account]
                            SET [acc_name] = @1
                               ,[acc_othername] = @2
                            WHERE _auto_id = @0";
            }
            // The third argument is true only for the insert, the same flag that Helper's inserts
            // set before they read ResultAutoID.
            CommandInfo _Cmd = new CommandInfo(_Sql, SeasonWorkshopCore.Database.CommandType.Text, _AutoID == -1);
            // All four parameters are added to both statements: the INSERT leaves @0 unused and
            // the UPDATE leaves @3 unused.
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.String, aName.Text.Trim());
            _Cmd.AddParameter("@2", DbType.String, aOtherName.Text.Trim());
            _Cmd.AddParameter("@3", DbType.Int32, (int)Type);
            return Common.DBController.Execute(_Cmd);
        }

        #region Button Events

        /// <summary>
        /// The items of one type. pModal shows the listing as a dialog; otherwise it is a
        /// single-instance window.
        /// </summary>
        public static void OnShowListing(string pCaption, AccountType pType, bool pModal)
        {
            editform _ListForm = new editform();
            if (!pModal)
            {
                // The key includes the type, so each account type gets its own listing window; a
                // null result ends the method before anything is built.
                _ListForm = Common.ShowForm("account_" + pType.ToString(), _ListForm) as editform;
                if (_ListForm == null) return;
            }

            grid _Grid = new grid();
            // Add, edit and delete rerun this query through ReloadData after they succeed. The
            // enum's integer value is formatted into the filter, so each type lists only its own
            // items.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable _Table = Common.DBController.Fill(string.Format("select * from Account where acc_type = {0} order by acc_name", (int)pType));
                _Grid.SetDataTable(new DataView(_Table));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("名稱", "acc_name", 250, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("英文名稱", "acc_othername", -1, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.EndAddColumn();

            _ListForm.ButtonPanelDockStyle = DockStyle.Top;
            _ListForm.Width = 800;
            _ListForm.Height = 600;
            _ListForm.Text = pCaption;
            // pType travels as the button's Args, and OnAdd and OnEdit cast it back. The last
            // argument comes from the user's right for each action.
            _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, pType, Common.CheckUserKey("account-add"));
            _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, pType, Common.CheckUserKey("account-edit"));
            _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, pType, Common.CheckUserKey("account-delete"));
            _ListForm.AddButton("說明", "help", Keys.F1);
            _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => { _ListForm.Close(); });
            _ListForm.AddLabel(_ListForm.Text);
            _ListForm.RefreshButton();
            _ListForm.AddContent(_Grid);
            // The dialog form is disposed here once it closes; a modeless window is left open
            // after Show.
            if (pModal)
            {
                _ListForm.ShowDialog();
                _ListForm.Dispose();
            }
            else
            {
                _ListForm.Show();
            }
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            // The grid reloads only when the dialog ended with OK, that is, after a successful
            // save.
            if (_Grid != null && ShowEditForm(null, (AccountType)e.Args))
                _Grid.ReloadData();
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow _DataRow = _Grid.GetDataRow();
                // When no row is selected, GetDataRow returns null and nothing happens.
                if (_DataRow != null && ShowEditForm(_DataRow, (AccountType)e.Args))
                    _Grid.ReloadData();
            }
        }

        public static void OnDelete(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow _DataRow = _Grid.GetDataRow();
                if (_DataRow != null)
                {
                    long _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                    // DeleteRecord receives the count queries from GetExistCheckSql, and the grid
                    // reloads only when it reports a deletion.
                    if (Common.DeleteRecord("Account", _AutoID, GetExistCheckSql(_AutoID)))
                        _Grid.ReloadData();
                }
            }
        }

        /// <summary>
        /// Deleting is blocked while a shipment's payment line uses the item.
        /// </summary>
        public static string[] GetExistCheckSql(long pAutoID)
        {
            List<string> _Result = new List<string>();
            // pAutoID is a long, so the formatted SQL can hold only digits and a sign.
            _Result.Add(string.Format("select count(*) from ShippingTranPayment where tranp_acc_auto_id = {0}", pAutoID));
            return _Result.ToArray();
        }

        public static bool ShowEditForm(DataRow pDataRow, AccountType pType)
        {
            bool _Result = false;
            AccountEdit _Edit = new AccountEdit();
            _Edit.Type = pType;
            _Edit.LoadData(pDataRow);
            // The using block disposes the form and the edit control it holds once the dialog
            // closes.
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = pDataRow == null ? "新增費用項目" : "修改費用項目";
                _EditForm.AddButton("說明", "help", Keys.F1);
                // Save does not close the form itself. OnSaveData sets DialogResult to OK, which
                // ends the modal dialog; a failed check or save leaves it open.
                _EditForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => { _EditForm.Close(); });
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                if (_EditForm.ShowDialog() == DialogResult.OK)
                    _Result = true;
            }
            return _Result;
        }

        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            AccountEdit _Edit = e.ContentControl as AccountEdit;
            // Short-circuiting runs SaveData only after IsValid passes, and IsValid has already
            // shown its own message on failure.
            if (_Edit != null && _Edit.IsValid() && _Edit.SaveData())
            {
                e.MainForm.DialogResult = DialogResult.OK;
            }
        }

        #endregion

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
            this.aName = new System.Windows.Forms.TextBox();
            this.aOtherName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            AddField("名稱:", this.aName, 15, 0);
            AddField("英文名稱:", this.aOtherName, 49, 1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Name = "AccountEdit";
            this.Size = new System.Drawing.Size(500, 95);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Each label sits at x 23 and 4 px below its box, which sits at x 130 and is 341 px wide.
        /// For example, the name box at top 15 gets its label at y 19, and the English name box at
        /// 49 gets its label at 53.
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
