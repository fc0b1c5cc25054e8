/*
 * Edits one Naming row and provides the windows that list, pick, add, edit and delete rows of one
 * NamingType. The control's fields are a code, a Chinese name, an English name and, for origins
 * only, a country/area combo. BuildGrid makes a grid plus reload, add, edit and delete actions
 * that share one closure over that grid. The listing window and the selection window both wrap
 * that grid. Add and edit open ShowEditForm, which runs LoadData, then IsValid and SaveData on
 * save. The grid reloads only when a save or delete succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using memdb.controls;
using SeasonWorkshopCore.Database;

namespace rental.Master
{
    /// <summary>
    /// Edit control for one Naming row (產地 origin or 倉庫 warehouse, by NamingType), with the
    /// static listing, selection and edit windows built around it.
    /// </summary>
    public class NamingEdit : UserControl
    {
        private TextBox aCode;
        private TextBox aName;
        private TextBox aOtherName;
        /// <summary>
        /// Bound in the constructor to the CountryArea listings, with a leading blank row whose
        /// _auto_id is -1, so -1 means no country/area.
        /// </summary>
        private ComboBox aGroup;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label aGroupCaption;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by LoadData; SaveData inserts when this is null or its _auto_id is -1, and updates
        /// otherwise.
        /// </summary>
        public DataRow CurrentDataRow = null;
        /// <summary>
        /// Written to nam_type only on insert, because the UPDATE leaves nam_type untouched, so an
        /// entry keeps the type it was created with.
        /// </summary>
        public NamingType Type = NamingType.Origin;

        public NamingEdit(NamingType pType)
        {
            InitializeComponent();
            Type = pType;
            // Only origins belong to a country/area (Listings CountryArea, kept in nam_group_auto_id).
            aGroup.Visible = aGroupCaption.Visible = pType == NamingType.Origin;
            // Rows come in lst_index order, with ties broken by _auto_id.
            DataTable _Table = Common.DBController.Fill(string.Format("select _auto_id, lst_name from Listings where lst_type = {0} order by lst_index, _auto_id",
                (int)ListingType.CountryArea));
            // The blank first row is stored as a long -1, the same type LoadData assigns to
            // SelectedValue, so "no group" has a selectable item.
            DataRow _Empty = _Table.NewRow();
            _Empty["_auto_id"] = -1L;
            _Empty["lst_name"] = "";
            _Table.Rows.InsertAt(_Empty, 0);
            aGroup.DataSource = new DataView(_Table);
            aGroup.ValueMember = "_auto_id";
            aGroup.DisplayMember = "lst_name";
        }

        public void LoadData(DataRow pDataRow)
        {
            // Kept for SaveData; a null row clears every box and selects the blank group.
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                aCode.Text = memdb.main.GetValue(pDataRow, "nam_code", "").ToString();
                aName.Text = pDataRow["nam_name"].ToString();
                aOtherName.Text = memdb.main.GetValue(pDataRow, "nam_othername", "").ToString();
                // Converting to Int64 keeps SelectedValue the same type as the bound _auto_id
                // values; a default of -1 selects the blank entry.
                aGroup.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "nam_group_auto_id", -1));
            }
            else
            {
                aCode.Text = "";
                aName.Text = "";
                aOtherName.Text = "";
                aGroup.SelectedValue = -1L;
            }
        }

        public bool IsValid()
        {
            // Either name is enough: this fails only when both names are blank after trimming, and
            // the code may be empty.
            if (string.IsNullOrEmpty(aName.Text.Trim()) && string.IsNullOrEmpty(aOtherName.Text.Trim()))
            {
                Common.ShowMessage("請輸入名稱！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                return false;
            }
            return true;
        }

        public bool SaveData()
        {
            // A loaded row with _auto_id -1 is treated the same as no row and inserted.
            long _AutoID = -1;
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            string _Sql;
            if (_AutoID == -1)
            {
                _Sql = @"INSERT INTO [Naming]
                               ([nam_code]
                               ,[nam_name]
                               ,[nam_othername]
                               ,[nam_type]
                               ,[nam_group_auto_id])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5)";
            }
            else
            {
                _Sql = @"UPDATE [Naming]
                            SET [nam_code] = @1
                               ,[nam_name] = @2
                               ,[nam_othername] = @3
                               ,[nam_group_auto_id] = @5
                            WHERE _auto_id = @0";
            }
            CommandInfo _Cmd = new CommandInfo(_Sql, SeasonWorkshopCore.Database.CommandType.Text, _AutoID == -1);
            // Every parameter is added for both statements, so the INSERT ignores @0 and the
            // UPDATE ignores @4.
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.String, aCode.Text.Trim());
            _Cmd.AddParameter("@2", DbType.String, aName.Text.Trim());
            _Cmd.AddParameter("@3", DbType.String, aOtherName.Text.Trim());
            _Cmd.AddParameter("@4", DbType.Int32, (int)Type);
            // Non-origin types always store -1, whatever the hidden combo holds; for origins, -1
            // is the value passed as GetComboID's fallback.
            _Cmd.AddParameter("@5", DbType.Int64, Type == NamingType.Origin ? Common.GetComboID(aGroup, -1) : -1L);
            return Common.DBController.Execute(_Cmd);
        }

        /// <summary>
        /// Modal editor; a null row adds an entry. Returns true after a save.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow, NamingType pType)
        {
            bool _Result = false;
            NamingEdit _Edit = new NamingEdit(pType);
            _Edit.LoadData(pDataRow);
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                // The title reads 新增 (add) for a null row or 修改 (edit) for a loaded row, followed
                // by the type caption.
                _EditForm.Text = string.Format("{0}{1}資料", pDataRow == null ? "新增" : "修改", Common.GetNamingCaption(pType));
                _EditForm.AddButton("說明", "help", Keys.F1);
                // Invalid input or a failed write leaves the dialog open; only a successful save
                // sets DialogResult OK, which ends ShowDialog.
                _EditForm.AddButton("儲存", "save", Keys.F4, false, (sender, e) =>
                {
                    NamingEdit _SaveEdit = e.ContentControl as NamingEdit;
                    if (_SaveEdit != null && _SaveEdit.IsValid() && _SaveEdit.SaveData())
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                });
                // Closing this way leaves the result other than OK, so the method returns false
                // and callers skip reloading.
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) => { _EditForm.Close(); });
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                if (_EditForm.ShowDialog() == DialogResult.OK)
                {
                    _Result = true;
                }
            }
            return _Result;
        }

        /// <summary>
        /// Deleting is blocked while a shipment or a goods line uses the entry.
        /// </summary>
        public static string[] GetExistCheckSql(long pAutoID)
        {
            List<string> _Result = new List<string>();
            // The same id is counted against the origin and factory columns of ShippingTran and
            // the factory column of ShippingTranDetails.
            _Result.Add(string.Format("select count(*) from ShippingTran where tran_org_auto_id = {0}", pAutoID));
            _Result.Add(string.Format("select count(*) from ShippingTran where tran_factory_auto_id = {0}", pAutoID));
            _Result.Add(string.Format("select count(*) from ShippingTranDetails where trand_factory_auto_id = {0}", pAutoID));
            return _Result.ToArray();
        }

        /// <summary>
        /// The grid of one type's entries, with the reload action and add/edit/delete actions
        /// shared by the listing and the selection window.
        /// </summary>
        private static GridControl BuildGrid(NamingType pType, out Action pReload, out Action pAdd, out Action pEdit, out Action pDelete)
        {
            GridControl _Grid = Common.GetNewGridControl(Common.GetFont(12f), true);
            GridView _GridView = _Grid.MainView as GridView;
            Action _ReloadData = new Action(() =>
            {
                // The focused row's data-source index is remembered across the refill so focus
                // returns to the same position. After an add or delete, that position may hold a
                // neighbouring row.
                int _Index = _GridView.GetDataSourceRowIndex(_GridView.FocusedRowHandle);
                DataTable _Table = Common.DBController.Fill(string.Format(@"select Naming.*, CountryArea.lst_name as group_name
                                                            from [Naming]
                                                            left join Listings CountryArea on CountryArea._auto_id = Naming.nam_group_auto_id
                                                            where nam_type = {0}
                                                            order by nam_code, nam_name", (int)pType));
                _Grid.DataSource = new DataView(_Table);
                // Restoring focus is best effort; any exception from a stale index is ignored so a
                // reload still completes.
                try
                {
                    _GridView.FocusedRowHandle = _GridView.GetRowHandle(_Index);
                }
                catch (Exception)
                {
                }
            });
            // The grid is filled once here, before any window shows it; every later reload through
            // the out actions refills this same grid.
            _ReloadData.Invoke();
            _Grid.BeginUpdate();
            Common.AddNewColumn(_GridView, "編號", "nam_code", 100, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "中文名稱", "nam_name", 220, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            Common.AddNewColumn(_GridView, "英文名稱", "nam_othername", 220, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            // The country/area column appears only for origins, matching the combo that is visible
            // only for them.
            if (pType == NamingType.Origin) Common.AddNewColumn(_GridView, "國家地域", "group_name", 150, DevExpress.Utils.FormatType.None, "", DevExpress.Utils.HorzAlignment.Near, false, false);
            _Grid.EndUpdate();

            pReload = _ReloadData;
            pAdd = new Action(() =>
            {
                // A reload happens only when the editor reports a successful save.
                if (ShowEditForm(null, pType)) _ReloadData.Invoke();
            });
            pEdit = new Action(() =>
            {
                // With no row focused, GetDataRow returns null and nothing opens.
                DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                if (_SelectedDataRow != null && ShowEditForm(_SelectedDataRow, pType)) _ReloadData.Invoke();
            });
            pDelete = new Action(() =>
            {
                DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                if (_SelectedDataRow != null)
                {
                    long _AutoID = Convert.ToInt64(_SelectedDataRow["_auto_id"]);
                    // The grid reloads only when Common.DeleteRecord returns true; it receives the
                    // usage counts from GetExistCheckSql.
                    if (Common.DeleteRecord("Naming", _AutoID, GetExistCheckSql(_AutoID))) _ReloadData.Invoke();
                }
            });
            return _Grid;
        }

        private static string GetKey(NamingType pType, string pAction)
        {
            // For example, NamingType.Origin with "edit" gives naming-origin-edit.
            return "naming-" + pType.ToString().ToLower() + "-" + pAction;
        }

        /// <summary>
        /// Non-modal listing of one type's entries, one window per type.
        /// </summary>
        public static void OnShowListing(string pCaption, NamingType pType)
        {
            // The window key is naming_ plus the enum name, for example naming_Origin; the grid
            // and buttons are built only when ShowForm returns an editform.
            editform _ListForm = Common.ShowForm("naming_" + pType.ToString(), new editform()) as editform;
            if (_ListForm != null)
            {
                Action _Reload, _Add, _Edit, _Delete;
                GridControl _Grid = BuildGrid(pType, out _Reload, out _Add, out _Edit, out _Delete);
                GridView _GridView = _Grid.MainView as GridView;
                _GridView.DoubleClick += new EventHandler((sender2, e2) =>
                {
                    // The double-click repeats the edit-key check because the _Edit action itself
                    // checks no permission.
                    if (!Common.CheckUserKey(GetKey(pType, "edit"))) return;
                    _Edit.Invoke();
                });
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 800;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                _ListForm.AddLabel(Common.GetNamingCaption(pType), false);
                _ListForm.AddButton("加入", "add", Keys.F2, true, (sender2, e2) => { _Add.Invoke(); }, null, Common.CheckUserKey(GetKey(pType, "add")));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, (sender2, e2) => { _Edit.Invoke(); }, null, Common.CheckUserKey(GetKey(pType, "edit")));
                _ListForm.AddButton("刪除", "delete", Keys.F5, true, (sender2, e2) => { _Delete.Invoke(); }, null, Common.CheckUserKey(GetKey(pType, "delete")));
                _ListForm.AddButton("說明", "help", Keys.F1, true);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => { _ListForm.Close(); });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.FormBorderStyle = FormBorderStyle.Sizable;
                // The window is non-modal, so the method returns at once; the grid and its actions
                // live on through the button and event closures.
                _ListForm.Show();
            }
        }

        /// <summary>
        /// Modal picker of one entry of the type; null when closed without choosing.
        /// </summary>
        public static DataRow OnShowSelectionListing(string pCaption, NamingType pType)
        {
            // _SelectAction captures this variable and it is read after ShowDialog returns;
            // closing without choosing leaves it null.
            DataRow _Result = null;
            Action _Reload, _Add, _Edit, _Delete;
            GridControl _Grid = BuildGrid(pType, out _Reload, out _Add, out _Edit, out _Delete);
            GridView _GridView = _Grid.MainView as GridView;
            Action _SelectAction = new Action(() =>
            {
                DataRow _SelectedDataRow = _GridView.GetDataRow(_GridView.FocusedRowHandle);
                if (_SelectedDataRow != null)
                {
                    _Result = _SelectedDataRow;
                    // FindForm reaches the hosting editform, and setting its DialogResult ends the
                    // modal loop.
                    _Grid.FindForm().DialogResult = DialogResult.OK;
                }
            });
            // Here a double-click selects rather than edits, and it checks no permission key.
            _GridView.DoubleClick += new EventHandler((sender2, e2) => { _SelectAction.Invoke(); });
            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 800;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                _ListForm.AddLabel(Common.GetNamingCaption(pType), false);
                // Select is passed true as the last argument, while add, edit and delete pass the
                // result of the user's key checks.
                _ListForm.AddButton("選擇", "edit", Keys.F2, true, (sender2, e2) => { _SelectAction.Invoke(); }, null, true);
                _ListForm.AddButton("新增", "add", Keys.F3, true, (sender2, e2) => { _Add.Invoke(); }, null, Common.CheckUserKey(GetKey(pType, "add")));
                _ListForm.AddButton("更改", "edit", Keys.F4, true, (sender2, e2) => { _Edit.Invoke(); }, null, Common.CheckUserKey(GetKey(pType, "edit")));
                _ListForm.AddButton("刪除", "delete", Keys.F5, true, (sender2, e2) => { _Delete.Invoke(); }, null, Common.CheckUserKey(GetKey(pType, "delete")));
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => { _ListForm.Close(); });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid, false);
                _ListForm.FormBorderStyle = FormBorderStyle.Sizable;
                // The dialog result is not used; only whether _Result was set matters.
                _ListForm.ShowDialog();
            }
            return _Result;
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
        /// Four label and input pairs are stacked 34 pixels apart; MaxLength caps the code at 50
        /// characters and each name at 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.aCode = new System.Windows.Forms.TextBox();
            this.aName = new System.Windows.Forms.TextBox();
            this.aOtherName = new System.Windows.Forms.TextBox();
            this.aGroup = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.aGroupCaption = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 15);
            this.label1.Name = "label1";
            this.label1.Text = "編號:";
            // 
            // aCode
            // 
            this.aCode.Location = new System.Drawing.Point(130, 11);
            this.aCode.MaxLength = 50;
            this.aCode.Name = "aCode";
            this.aCode.Size = new System.Drawing.Size(139, 28);
            this.aCode.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 49);
            this.label2.Name = "label2";
            this.label2.Text = "中文名稱:";
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(130, 45);
            this.aName.MaxLength = 100;
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(341, 28);
            this.aName.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 83);
            this.label3.Name = "label3";
            this.label3.Text = "英文名稱:";
            // 
            // aOtherName
            // 
            this.aOtherName.Location = new System.Drawing.Point(130, 79);
            this.aOtherName.MaxLength = 100;
            this.aOtherName.Name = "aOtherName";
            this.aOtherName.Size = new System.Drawing.Size(341, 28);
            this.aOtherName.TabIndex = 2;
            // 
            // aGroupCaption
            // 
            this.aGroupCaption.AutoSize = true;
            this.aGroupCaption.Location = new System.Drawing.Point(23, 117);
            this.aGroupCaption.Name = "aGroupCaption";
            this.aGroupCaption.Text = "國家地域:";
            // 
            // aGroup
            // 
            this.aGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aGroup.Location = new System.Drawing.Point(130, 113);
            this.aGroup.Name = "aGroup";
            this.aGroup.Size = new System.Drawing.Size(200, 28);
            this.aGroup.TabIndex = 3;
            // 
            // NamingEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aGroup);
            this.Controls.Add(this.aGroupCaption);
            this.Controls.Add(this.aOtherName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aCode);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "NamingEdit";
            this.Size = new System.Drawing.Size(500, 160);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
