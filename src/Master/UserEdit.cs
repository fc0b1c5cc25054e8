/*
 * Edits one row of the [User] table and the permission keys stored for it in UserSecurity.
 * OnShowListing opens a grid of users whose add and edit buttons go through ShowEditForm, which
 * builds a UserEdit, loads a row (or null for a new user) with LoadData and hosts it in an
 * editform. That form's save button calls OnSaveData, which runs IsValid and then SaveData, and
 * sets the OK result that makes the grid reload. CurrentDataRow, set by LoadData, is the state
 * IsValid and SaveData share to choose between a new user and an update. The checked list is
 * filled once in the constructor, so LoadData only sets the check marks.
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
    /// 員工管理: the users in [User] (login, name, password) and their permission keys in
    /// UserSecurity(uss_usr_auto_id, uss_key), the keys Common.CheckUserKey checks. The admin
    /// login passes every key without rows.
    /// </summary>
    public class UserEdit : UserControl
    {
        private TextBox aLogin;
        private TextBox aName;
        private TextBox aPassword;
        private CheckedListBox aKeyList;
        private Button aSelectAll;
        private Button aSelectNone;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Null means a new user; otherwise its _auto_id picks the row to update and is left out of
        /// the duplicate-login check.
        /// </summary>
        public DataRow CurrentDataRow = null;

        /// <summary>
        /// One permission key and its caption.
        /// </summary>
        public class KeyItem
        {
            public string Key = "";
            public string Caption = "";

            /// <summary>
            /// The CheckedListBox shows items through ToString, so a row reads like "物流 - 加入
            /// (shipping-add)".
            /// </summary>
            public override string ToString()
            {
                return string.Format("{0} ({1})", Caption, Key);
            }
        }

        /// <summary>
        /// Every key the program checks, with a caption; keys checked this session that are not
        /// in the list (Common.CheckedKeyList) are added at the end with the key as caption.
        /// </summary>
        public static List<KeyItem> GetKeyList()
        {
            // The order of the _Add calls below is the order the keys appear in the checked list.
            List<KeyItem> _Result = new List<KeyItem>();
            Action<string, string> _Add = (pKey, pCaption) =>
            {
                _Result.Add(new KeyItem() { Key = pKey, Caption = pCaption });
            };
            _Add("setup-shipping-menu", "物流管理");
            _Add("shipping-add", "物流 - 加入");
            _Add("shipping-edit", "物流 - 更改");
            _Add("shipping-delete", "物流 - 刪除");
            _Add("shipping-copy", "物流 - 複製");
            _Add("shipping-export", "物流 - 匯出");
            _Add("shipping-batchupdate", "物流 - 群組更新");
            _Add("shipping-operate", "物流 - 操作");
            _Add("shipping-notice", "物流 - 通知");
            _Add("shipping-license", "物流 - License");
            _Add("shipping-payment", "物流 - 應付/應收");
            _Add("shipping-invoice", "物流 - 發票");
            _Add("shipping-design", "物流 - 設計");
            _Add("setup-company", "公司資料");
            // Each company type except All yields three keys; a member named Xyz gives
            // company-xyz-add, company-xyz-edit and company-xyz-delete.
            foreach (CompanyType _Type in Enum.GetValues(typeof(CompanyType)))
            {
                if (_Type == CompanyType.All) continue;
                string _Caption = Common.GetCompanyCaption(_Type);
                string _Key = "company-" + _Type.ToString().ToLower();
                _Add(_Key + "-add", _Caption + " - 加入");
                _Add(_Key + "-edit", _Caption + " - 更改");
                _Add(_Key + "-delete", _Caption + " - 刪除");
            }
            _Add("company-edit", "公司資料 - 雙擊更改");
            _Add("company-design", "公司資料 - 設計");
            _Add("report-statement", "列印群組發票");
            _Add("setup-product", "貨品資料");
            _Add("product-add", "貨品資料 - 加入");
            _Add("product-edit", "貨品資料 - 更改");
            _Add("product-delete", "貨品資料 - 刪除");
            _Add("report-customer", "客戶每月損益報表");
            _Add("report-company", "公司應收應付報表");
            _Add("setup", "系統設定");
            _Add("setup-shippingacc", "戶口管理");
            _Add("shippingacc-add", "戶口管理 - 加入");
            _Add("shippingacc-edit", "戶口管理 - 更改");
            _Add("shippingacc-delete", "戶口管理 - 刪除");
            _Add("setup-exchange", "匯率管理");
            _Add("exchange-add", "匯率管理 - 加入");
            _Add("exchange-edit", "匯率管理 - 更改");
            _Add("exchange-delete", "匯率管理 - 刪除");
            _Add("setup-other", "其他設定");
            _Add("setup-choose", "選擇設定");
            // Unlike the company loop, no naming type is skipped; each yields four keys,
            // setup-<name> plus naming-<name>-add, -edit and -delete, all captioned with 資料
            // appended.
            foreach (NamingType _Type in Enum.GetValues(typeof(NamingType)))
            {
                string _Caption = Common.GetNamingCaption(_Type) + "資料";
                string _Key = _Type.ToString().ToLower();
                _Add("setup-" + _Key, _Caption);
                _Add("naming-" + _Key + "-add", _Caption + " - 加入");
                _Add("naming-" + _Key + "-edit", _Caption + " - 更改");
                _Add("naming-" + _Key + "-delete", _Caption + " - 刪除");
            }
            _Add("setup-exp", "費用項目設定");
            _Add("account-add", "費用項目設定 - 加入");
            _Add("account-edit", "費用項目設定 - 更改");
            _Add("account-delete", "費用項目設定 - 刪除");
            _Add("setup-expiry", "過期狀態設定");
            _Add("expiry-add", "過期狀態設定 - 加入");
            _Add("expiry-edit", "過期狀態設定 - 更改");
            _Add("expiry-delete", "過期狀態設定 - 刪除");
            _Add("setup-user", "員工管理");
            // The keys listed so far are taken before the loop, so a session key is appended only
            // when the static list lacks it, captioned with the key itself.
            List<string> _KnownList = _Result.ConvertAll(_Item => _Item.Key);
            foreach (string _Key in Common.CheckedKeyList.Keys)
            {
                if (!_KnownList.Contains(_Key)) _Add(_Key, _Key);
            }
            return _Result;
        }

        public UserEdit()
        {
            InitializeComponent();
            // Every item starts unchecked; LoadData sets the marks. Because session keys are
            // appended, two controls built at different times can list different keys.
            foreach (KeyItem _Item in GetKeyList())
            {
                aKeyList.Items.Add(_Item, false);
            }
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            // For a new user this stays empty, so the loop at the end unchecks every item.
            List<string> _Keys = new List<string>();
            if (pDataRow != null)
            {
                aLogin.Text = pDataRow["usr_login"].ToString();
                aName.Text = pDataRow["usr_name"].ToString();
                aPassword.Text = memdb.main.GetValue(pDataRow, "usr_password", "").ToString();
                // The id is converted to Int64 before it is formatted into the query, so only a
                // number reaches the SQL text.
                DataTable _Table = Common.DBController.Fill(string.Format("select uss_key from UserSecurity where uss_usr_auto_id = {0}",
                    Convert.ToInt64(pDataRow["_auto_id"])));
                foreach (DataRow _Row in _Table.Rows) _Keys.Add(_Row["uss_key"].ToString());
            }
            else
            {
                aLogin.Text = "";
                aName.Text = "";
                aPassword.Text = "";
            }
            // Only keys present in the list can be shown checked; a stored key missing from the
            // list is not shown, and SaveData rewrites the rows from the checked items, so such a
            // key is gone after a save.
            for (int i = 0; i < aKeyList.Items.Count; i++)
            {
                aKeyList.SetItemChecked(i, _Keys.Contains(((KeyItem)aKeyList.Items[i]).Key));
            }
        }

        /// <summary>
        /// The checks run in order (login, name, then uniqueness); the first failure shows its
        /// message and returns false, and the password is not checked.
        /// </summary>
        public bool IsValid()
        {
            if (string.IsNullOrEmpty(aLogin.Text.Trim()))
            {
                Common.ShowMessage("請輸入登入名稱！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                return false;
            }
            if (string.IsNullOrEmpty(aName.Text.Trim()))
            {
                Common.ShowMessage("請輸入名稱！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                return false;
            }
            // -1 marks a new user, the same marker SaveData uses.
            long _AutoID = CurrentDataRow == null ? -1 : Convert.ToInt64(CurrentDataRow["_auto_id"]);
            foreach (DataRow _Row in Common.DBController.Fill("select _auto_id, usr_login from [User]").Rows)
            {
                // The match ignores case and uses the trimmed input, so "Admin" collides with a
                // stored "admin"; skipping the edited row lets a user keep their own login.
                if (Convert.ToInt64(_Row["_auto_id"]) != _AutoID && string.Compare(_Row["usr_login"].ToString(), aLogin.Text.Trim(), true) == 0)
                {
                    Common.ShowMessage("登入名稱已存在！", SeasonWorkshopCore.General.Message.MessageType.Error);
                    return false;
                }
            }
            return true;
        }

        public bool SaveData()
        {
            long _AutoID = -1;
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            string _Sql;
            // -1 means no row was loaded, so the user is inserted; otherwise the loaded row is
            // updated by its _auto_id.
            if (_AutoID == -1)
            {
                _Sql = @"INSERT INTO [User]
                               ([usr_login]
                               ,[usr_name]
                               ,[usr_password])
                         VALUES
                               (@1
                               ,@2
                               ,@3)";
            }
            else
            {
                _Sql = @"UPDATE [User]
                            SET [usr_login] = @1
                               ,[usr_name] = @2
                               ,[usr_password] = @3
                            WHERE _auto_id = @0";
            }
            // The third argument is true only for the insert, and only then is ResultAutoID read
            // below.
            CommandInfo _Cmd = new CommandInfo(_Sql, SeasonWorkshopCore.Database.CommandType.Text, _AutoID == -1);
            // @0 is added in both cases, though the insert text never refers to it.
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.String, aLogin.Text.Trim());
            _Cmd.AddParameter("@2", DbType.String, aName.Text.Trim());
            // The password is stored as typed, so unlike login and name its spaces are kept.
            _Cmd.AddParameter("@3", DbType.String, aPassword.Text);
            bool _Result = Common.DBController.Execute(_Cmd);
            // When the user row fails, the key rows are left untouched and false is returned.
            if (_Result)
            {
                // A new user's id is needed before any key row can refer to it.
                if (_AutoID == -1) _AutoID = _Cmd.ResultAutoID;
                // The key rows are replaced as a whole.
                _Result = Common.DBController.ExecuteQuery(string.Format("delete from UserSecurity where uss_usr_auto_id = {0}", _AutoID));
                // Execute is written before && so every checked key is still inserted after one
                // fails; a single failure still makes the method return false.
                foreach (KeyItem _Item in aKeyList.CheckedItems)
                {
                    CommandInfo _KeyCmd = new CommandInfo("insert into UserSecurity (uss_usr_auto_id, uss_key) values (@1, @2)", SeasonWorkshopCore.Database.CommandType.Text, false);
                    _KeyCmd.AddParameter("@1", DbType.Int64, _AutoID);
                    _KeyCmd.AddParameter("@2", DbType.String, _Item.Key);
                    _Result = Common.DBController.Execute(_KeyCmd) && _Result;
                }
                // The signed-in user's own keys take effect at once.
                if (Common.LoginUser != null && Common.LoginUser.ID == _AutoID) Common.RefreshUserSecurity();
            }
            return _Result;
        }

        #region Button Events

        /// <summary>
        /// Shows the user grid in a modal form; it does not return until that form closes.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            grid _Grid = new grid();
            // This handler is the only place the grid gets its data; ReloadData here and after
            // each add, edit or delete re-runs the query.
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable _Table = Common.DBController.Fill("select * from [User] order by usr_login");
                _Grid.SetDataTable(new DataView(_Table));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("登入名稱", "usr_login", 200, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("名稱", "usr_name", -1, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.EndAddColumn();

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 800;
                _ListForm.Height = 600;
                _ListForm.Text = "員工管理";
                // Add, edit and delete each pass Common.CheckUserKey("setup-user") as their last
                // argument, so all three hang on the one key.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("setup-user"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("setup-user"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("setup-user"));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => { _ListForm.Close(); });
                _ListForm.AddLabel(_ListForm.Text);
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// e.ContentControl is the grid added with AddContent; the grid reloads only when
        /// ShowEditForm reports a save.
        /// </summary>
        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && ShowEditForm(null))
                _Grid.ReloadData();
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                // GetDataRow gives null when no row is selected, and then nothing happens.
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
                DataRow _DataRow = _Grid.GetDataRow();
                if (_DataRow != null)
                {
                    long _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                    // The admin login and the signed-in user cannot remove themselves.
                    if (string.Compare(_DataRow["usr_login"].ToString(), "admin", true) == 0
                        || (Common.LoginUser != null && Common.LoginUser.ID == _AutoID))
                    {
                        Common.ShowMessage("不能刪除此用戶！", SeasonWorkshopCore.General.Message.MessageType.Error);
                        return;
                    }
                    // The key rows are removed only after Common.DeleteRecord reports success, so
                    // a failed delete keeps them; the result of that second delete is not checked.
                    if (Common.DeleteRecord("User", _AutoID))
                    {
                        Common.DBController.ExecuteQuery(string.Format("delete from UserSecurity where uss_usr_auto_id = {0}", _AutoID));
                        _Grid.ReloadData();
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the dialog ends with OK, which OnSaveData sets after a save
        /// succeeds; closing with 關閉 leaves it false.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool _Result = false;
            UserEdit _Edit = new UserEdit();
            _Edit.LoadData(pDataRow);
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = pDataRow == null ? "新增員工" : "修改員工";
                _EditForm.AddButton("說明", "help", Keys.F1);
                // OnSaveData finds this UserEdit as e.ContentControl because it is the control
                // passed to AddContent.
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
            UserEdit _Edit = e.ContentControl as UserEdit;
            // The && chain means SaveData runs only after IsValid passes, and a failed save leaves
            // the form open so the input can be corrected.
            if (_Edit != null && _Edit.IsValid() && _Edit.SaveData())
            {
                // This OK is the result ShowEditForm checks when ShowDialog returns.
                e.MainForm.DialogResult = DialogResult.OK;
            }
        }

        #endregion

        private void aSelectAll_Click(object sender, EventArgs e)
        {
            // Checks every item, including the session keys appended by GetKeyList.
            for (int i = 0; i < aKeyList.Items.Count; i++) aKeyList.SetItemChecked(i, true);
        }

        private void aSelectNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < aKeyList.Items.Count; i++) aKeyList.SetItemChecked(i, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AddField places the four fields 34 pixels apart (tops 15, 49, 83, 117); the key list is
        /// then resized to 420 by 330, and the two select buttons sit at x 23 below the 權限 label.
        /// </summary>
        private void InitializeComponent()
        {
            this.aLogin = new System.Windows.Forms.TextBox();
            this.aName = new System.Windows.Forms.TextBox();
            this.aPassword = new System.Windows.Forms.TextBox();
            this.aKeyList = new System.Windows.Forms.CheckedListBox();
            this.aSelectAll = new System.Windows.Forms.Button();
            this.aSelectNone = new System.Windows.Forms.Button();
            this.SuspendLayout();
            AddField("登入名稱:", this.aLogin, 15, 0);
            AddField("名稱:", this.aName, 49, 1);
            AddField("密碼:", this.aPassword, 83, 2);
            this.aPassword.UseSystemPasswordChar = true;
            AddField("權限:", this.aKeyList, 117, 3);
            this.aKeyList.CheckOnClick = true;
            this.aKeyList.Size = new System.Drawing.Size(420, 330);
            // 
            // aSelectAll
            // 
            this.aSelectAll.Location = new System.Drawing.Point(23, 150);
            this.aSelectAll.Name = "aSelectAll";
            this.aSelectAll.Size = new System.Drawing.Size(90, 32);
            this.aSelectAll.TabIndex = 4;
            this.aSelectAll.Text = "全選";
            this.aSelectAll.Click += new System.EventHandler(this.aSelectAll_Click);
            // 
            // aSelectNone
            // 
            this.aSelectNone.Location = new System.Drawing.Point(23, 188);
            this.aSelectNone.Name = "aSelectNone";
            this.aSelectNone.Size = new System.Drawing.Size(90, 32);
            this.aSelectNone.TabIndex = 5;
            this.aSelectNone.Text = "全不選";
            this.aSelectNone.Click += new System.EventHandler(this.aSelectNone_Click);
            this.Controls.Add(this.aSelectAll);
            this.Controls.Add(this.aSelectNone);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Name = "UserEdit";
            this.Size = new System.Drawing.Size(580, 460);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Places the caption at x 23 and the control at x 130 on the same top, sets a 341 by 28
        /// size, and adds both to Controls.
        /// </summary>
        private void AddField(string pCaption, Control pControl, int pTop, int pTabIndex)
        {
            Label _Label = new Label();
            _Label.AutoSize = true;
            // The label is moved 4 pixels down so its text lines up with the text inside the
            // control.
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
