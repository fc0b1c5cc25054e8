/*
 * Provides the editor and listing screens for expiry-status records, which hold a name, text and
 * background colours, a day count and a remark. OnShowListing opens a modal list whose grid
 * reloads from the Expiry table; its add, edit and row-click paths call ShowEditForm, which hosts
 * a fresh ExpiryEdit in a dialog. That dialog's save button runs OnSaveData, which calls IsValid
 * and then SaveData and marks the dialog OK only when the write succeeds, so the caller reloads
 * the grid only after a real save. LoadData must run before the dialog is shown for an edit; with
 * no row loaded, SaveData inserts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using memdb.controls;
using rental.General;
using SeasonWorkshopCore.Database;

namespace rental.Master
{
    public class ExpiryEdit : UserControl
    {
        private bool _Loading = false;
        /// <summary>
        /// The row being edited. When it is null, SaveData inserts a new record, and when it is
        /// set, SaveData updates the record with that row's _auto_id.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public ExpiryEdit()
        {
            InitializeComponent();

            // These defaults match ClearData, so a new record starts with white text on a
            // royal-blue background.
            aForeColor.Color = Color.White;
            aBackColor.Color = Color.RoyalBlue;
        }

        /// <summary>
        /// Fills the inputs from a row, or resets them when given null. Colours are stored as ARGB
        /// integers, so Color.FromArgb reverses the ToArgb used in SaveData. The day count is cast
        /// to an integer and shown without decimals.
        /// </summary>
        public void LoadData(DataRow pDataRow)
        {
            _Loading = true;
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                aName.Text = pDataRow["exy_name"].ToString();
                aRemark.Text = pDataRow["exy_remark"].ToString();
                aDays.Text = Convert.ToInt32(pDataRow["exy_days"]).ToString("f0");
                aForeColor.Color = Color.FromArgb(Convert.ToInt32(pDataRow["exy_forecolor"]));
                aBackColor.Color = Color.FromArgb(Convert.ToInt32(pDataRow["exy_backcolor"]));
            }
            else
            {
                ClearData();
            }
            _Loading = false;
        }

        public void ClearData()
        {
            CurrentDataRow = null;
            aName.Text = "";
            aRemark.Text = "";
            aDays.Text = "0";
            aForeColor.Color = Color.White;
            aBackColor.Color = Color.RoyalBlue;
        }

        /// <summary>
        /// Only the name is checked, and only for being null or empty, so a name made of spaces
        /// passes.
        /// </summary>
        public bool IsValid()
        {
            bool result = true;
            if (string.IsNullOrEmpty(aName.Text))
            {
                Common.ShowMessage("請輸入名稱！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                result = false;
            }
            return result;
        }

        public bool SaveData()
        {
            long _AutoID = -1;
            string _SQLQuery = "";
            if (CurrentDataRow != null)
                _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);

            if (_AutoID == -1) //新增
            {
                _SQLQuery = @"INSERT INTO [Expiry]
                               ([exy_name]
                               ,[exy_forecolor]
                               ,[exy_backcolor]
                               ,[exy_type]
                               ,[exy_days]
                               ,[exy_remark]
                               ,[exy_enabled])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7)";
            }
            else //更改
            {
                _SQLQuery = @"update [Expiry]
                            set [exy_name] = @1
                               ,[exy_forecolor] = @2
                               ,[exy_backcolor] = @3
                               ,[exy_days] = @5
                               ,[exy_remark] = @6
                               ,[exy_enabled] = @7
                            where _auto_id = @0";
            }

            CommandInfo _CmdInfo = new CommandInfo(_SQLQuery, SeasonWorkshopCore.Database.CommandType.Text, _AutoID == -1);

            _CmdInfo.AddParameter("@0", DbType.Int64, _AutoID);
            _CmdInfo.AddParameter("@1", DbType.String, aName.Text);
            _CmdInfo.AddParameter("@2", DbType.Int32, aForeColor.Color.ToArgb());
            _CmdInfo.AddParameter("@3", DbType.Int32, aBackColor.Color.ToArgb());
            _CmdInfo.AddParameter("@4", DbType.Int32, ExpiryType.eUser);
            // Math.Round rounds midpoints to even by default, so a day count of 2.5 is saved as 2
            // and 3.5 as 4.
            _CmdInfo.AddParameter("@5", DbType.Int32, Math.Round(aDays.GetValue(), 0));
            _CmdInfo.AddParameter("@6", DbType.String, aRemark.Text);
            _CmdInfo.AddParameter("@7", DbType.Int32, 1);

            return Common.DBController.Execute(_CmdInfo);
        }

        #region Button Events

        /// <summary>
        /// The reload handler is attached before the first ReloadData, so the initial load goes
        /// through the same query. Each reload fills a new table, so adding the computed column
        /// again does not collide with an earlier one.
        /// </summary>
        public static void OnShowListing(object sender, ButtonClickArgs e)
        {
            grid _Grid = new grid();
            _Grid.ReloadDataRequest += (sender2, e2) =>
                {
                    string _SQLQuery = @"select * from Expiry order by exy_type, exy_days, exy_name";

                    DataTable _Table = Common.DBController.Fill(_SQLQuery);
                    DataView _View = new DataView(_Table);

                    //加一欄.
                    _Table.Columns.Add("type", typeof(string));
                    // The computed column is blank for user-created rows and shows the
                    // system-record label for every other exy_type.
                    _Table.Columns["type"].Expression = string.Format("iif(exy_type = {0},'','系統記錄')", ExpiryType.eUser);

                    _Grid.SetDataTable(_View);
                };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("名稱", "exy_name", 200, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("到期日數", "exy_days", 80, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("系統記錄", "type", 80, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("備註", "exy_remark", -1, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.EndAddColumn();

            // A row click is a second route to editing, so it repeats the edit permission check
            // that the edit button receives.
            _Grid.DataRowClicked += (sender2, e2) =>
                {
                    if (!Common.CheckUserKey("expiry-edit"))
                        return;
                    DataRow _DataRow = _Grid.GetDataRow();
                    if (_DataRow != null)
                    {
                        if (ShowEditForm(_DataRow))
                            _Grid.ReloadData();
                    }
                };

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 1000;
                _ListForm.Height = 600;
                _ListForm.Text = "過期狀態資料";

                // Each of these buttons is passed the result of its own permission key check.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("expiry-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("expiry-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("expiry-delete"));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => { _ListForm.Close(); });
                _ListForm.AddLabel(_ListForm.Text);
                _ListForm.RefreshButton();
                _ListForm.AddContent(_Grid);
                _ListForm.ShowDialog();
            }
        }

        public static void OnEdit(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                DataRow _DataRow = _Grid.GetDataRow();
                if (_DataRow != null)
                {
                    bool _Result = ShowEditForm(_DataRow);
                    if (_Result)
                        _Grid.ReloadData();
                }
            }
        }

        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null)
            {
                bool _Result = ShowEditForm(null);
                if (_Result)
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
                    // Only user-created rows can be deleted. Rows of any other type stop here with
                    // an error message.
                    if (Convert.ToInt32(_DataRow["exy_type"]) != ExpiryType.eUser)
                    {
                        Common.ShowMessage("這是系統記錄，不能刪除。", SeasonWorkshopCore.General.Message.MessageType.Error);
                        return;
                    }

                    // The row is deleted only when the confirmation returns OK, and the grid
                    // reloads only if the delete statement reports success.
                    if (Common.ShowMessage("是否確定刪除記錄？", SeasonWorkshopCore.General.Message.MessageType.YesNo) == DialogResult.OK)
                    {
                        long _AutoID = Convert.ToInt64(_DataRow["_auto_id"]);
                        if (Common.DBController.ExecuteQuery(string.Format("delete from [Expiry] where _auto_id = {0}", _AutoID)))
                        {
                            _Grid.ReloadData();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when OnSaveData has set the dialog result to OK. Closing the dialog
        /// any other way returns false.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool _Result = false;
            ExpiryEdit _ExpiryEdit = new ExpiryEdit();
            // For a new record LoadData is skipped, so the constructor defaults stand and
            // CurrentDataRow stays null, which makes SaveData insert.
            if (pDataRow != null)
                _ExpiryEdit.LoadData(pDataRow);

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Bottom;
                if (pDataRow != null)
                    _ListForm.Text = "修改過期狀態";
                else
                    _ListForm.Text = "新增過期狀態";

                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => { _ListForm.Close(); });
                _ListForm.RefreshButton();
                _ListForm.AddContent(_ExpiryEdit, true);

                if (_ListForm.ShowDialog() == DialogResult.OK)
                {
                    _Result = true;
                }
            }
            return _Result;
        }

        /// <summary>
        /// Setting the main form's DialogResult closes the modal dialog. If validation or the save
        /// fails, the dialog stays open with the user's input intact.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            ExpiryEdit _ExpiryEdit = e.ContentControl as ExpiryEdit;
            if (_ExpiryEdit != null)
            {
                if (_ExpiryEdit.IsValid())
                {
                    if (_ExpiryEdit.SaveData())
                    {
                        e.MainForm.DialogResult = DialogResult.OK;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// A preset replaces both colours at once.
        /// </summary>
        private void aPresetColorControl_ColorClicked(object sender, General.PresetColorControl.ColorClickedArgs e)
        {
            aForeColor.Color = e.ForeColor;
            aBackColor.Color = e.BackColor;
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The tab order runs name, text colour, background colour, presets, days and then remark.
        /// </summary>
        private void InitializeComponent()
        {
            this.aBackColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.aForeColor = new DevExpress.XtraEditors.ColorPickEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.aPresetColorControl = new rental.General.PresetColorControl();
            this.aName = new System.Windows.Forms.TextBox();
            this.aCodeCaption = new System.Windows.Forms.Label();
            this.aDays = new memdb.controls.numberinput();
            this.label2 = new System.Windows.Forms.Label();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.aBackColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aForeColor.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // aBackColor
            // 
            this.aBackColor.EditValue = System.Drawing.Color.Empty;
            this.aBackColor.Location = new System.Drawing.Point(101, 82);
            this.aBackColor.Name = "aBackColor";
            this.aBackColor.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aBackColor.Properties.Appearance.Options.UseFont = true;
            this.aBackColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aBackColor.Size = new System.Drawing.Size(202, 26);
            this.aBackColor.TabIndex = 2;
            // 
            // aForeColor
            // 
            this.aForeColor.EditValue = System.Drawing.Color.Empty;
            this.aForeColor.Location = new System.Drawing.Point(101, 50);
            this.aForeColor.Name = "aForeColor";
            this.aForeColor.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aForeColor.Properties.Appearance.Options.UseFont = true;
            this.aForeColor.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aForeColor.Size = new System.Drawing.Size(202, 26);
            this.aForeColor.TabIndex = 1;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 84);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 20);
            this.label5.TabIndex = 53;
            this.label5.Text = "背景顏色:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 52);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 20);
            this.label1.TabIndex = 54;
            this.label1.Text = "文字顏色:";
            // 
            // aPresetColorControl
            // 
            this.aPresetColorControl.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.aPresetColorControl.Location = new System.Drawing.Point(101, 116);
            this.aPresetColorControl.Margin = new System.Windows.Forms.Padding(5);
            this.aPresetColorControl.Name = "aPresetColorControl";
            this.aPresetColorControl.Size = new System.Drawing.Size(382, 42);
            this.aPresetColorControl.TabIndex = 3;
            this.aPresetColorControl.ColorClicked += new System.EventHandler<rental.General.PresetColorControl.ColorClickedArgs>(this.aPresetColorControl_ColorClicked);
            // 
            // aName
            // 
            this.aName.Location = new System.Drawing.Point(101, 15);
            this.aName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aName.Name = "aName";
            this.aName.Size = new System.Drawing.Size(202, 28);
            this.aName.TabIndex = 0;
            // 
            // aCodeCaption
            // 
            this.aCodeCaption.AutoSize = true;
            this.aCodeCaption.Location = new System.Drawing.Point(16, 18);
            this.aCodeCaption.Name = "aCodeCaption";
            this.aCodeCaption.Size = new System.Drawing.Size(45, 20);
            this.aCodeCaption.TabIndex = 57;
            this.aCodeCaption.Text = "名稱:";
            // 
            // aDays
            // 
            this.aDays.Location = new System.Drawing.Point(101, 163);
            this.aDays.Name = "aDays";
            this.aDays.Size = new System.Drawing.Size(92, 28);
            this.aDays.TabIndex = 4;
            this.aDays.Text = "0";
            this.aDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 166);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 20);
            this.label2.TabIndex = 59;
            this.label2.Text = "到期日數:";
            // 
            // aRemark
            // 
            this.aRemark.Location = new System.Drawing.Point(101, 203);
            this.aRemark.Multiline = true;
            this.aRemark.Name = "aRemark";
            this.aRemark.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aRemark.Size = new System.Drawing.Size(315, 75);
            this.aRemark.TabIndex = 5;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(16, 206);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(45, 20);
            this.label29.TabIndex = 61;
            this.label29.Text = "備註:";
            // 
            // ExpiryEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aRemark);
            this.Controls.Add(this.label29);
            this.Controls.Add(this.aDays);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.aName);
            this.Controls.Add(this.aCodeCaption);
            this.Controls.Add(this.aBackColor);
            this.Controls.Add(this.aForeColor);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aPresetColorControl);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "ExpiryEdit";
            this.Size = new System.Drawing.Size(503, 304);
            ((System.ComponentModel.ISupportInitialize)(this.aBackColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aForeColor.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ColorPickEdit aBackColor;
        private DevExpress.XtraEditors.ColorPickEdit aForeColor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private rental.General.PresetColorControl aPresetColorControl;
        private System.Windows.Forms.TextBox aName;
        private System.Windows.Forms.Label aCodeCaption;
        private memdb.controls.numberinput aDays;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aRemark;
        private System.Windows.Forms.Label label29;

        #endregion
    }
}
