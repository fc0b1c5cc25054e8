/*
 * Edits one row of the Exchange table and hosts the static listing and edit windows around it.
 * OnShowListing fills a grid and wires the add, change and delete buttons. OnAdd and OnEdit open
 * ShowEditForm, which builds a fresh ExchangeEdit and calls LoadData with the chosen row or null.
 * OnSaveData then runs IsValid and SaveData and sets the dialog result to OK only when both
 * succeed, which makes the caller reload the grid. LoadData must run before SaveData, since
 * SaveData chooses between insert and update from the row LoadData stored.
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
    /// 匯率管理: exchange rates (Exchange: date, currency from the Currency listing, rate, remark),
    /// with the static listing and edit windows built around the edit control (same pattern as
    /// ExpiryEdit).
    /// </summary>
    public class ExchangeEdit : UserControl
    {
        private DateTimePicker aDate;
        private ComboBox aCurrency;
        private memdb.controls.numberinput aRate;
        private TextBox aRemark;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set only by LoadData. Null makes SaveData insert a new row; otherwise this row's
        /// _auto_id is the row SaveData updates.
        /// </summary>
        public DataRow CurrentDataRow = null;

        public ExchangeEdit()
        {
            InitializeComponent();
            // The currency choices are read once per instance, ordered by lst_index and then by
            // _auto_id for equal indexes. The enum's integer value is written into the query text.
            DataTable _Table = Common.DBController.Fill(string.Format("select _auto_id, lst_name from Listings where lst_type = {0} order by lst_index, _auto_id",
                (int)ListingType.Currency));
            aCurrency.DataSource = new DataView(_Table);
            // With _auto_id as the value member, SelectedValue is the Listings id that LoadData
            // sets and SaveData stores in exr_currency_auto_id.
            aCurrency.ValueMember = "_auto_id";
            aCurrency.DisplayMember = "lst_name";
        }

        public void LoadData(DataRow pDataRow)
        {
            CurrentDataRow = pDataRow;
            if (pDataRow != null)
            {
                aDate.Value = Convert.ToDateTime(memdb.main.GetValue(pDataRow, "exr_date", DateTime.Today)).Date;
                aCurrency.SelectedValue = Convert.ToInt64(memdb.main.GetValue(pDataRow, "exr_currency_auto_id", -1));
                aRate.SetValue(memdb.main.GetValue(pDataRow, "exr_rate", 0).ToString(), "0.######");
                aRemark.Text = memdb.main.GetValue(pDataRow, "exr_remark", "").ToString();
            }
            else
            {
                // A new rate starts on the date from the database's GetSystemDateTime rather than
                // the local clock, with a rate of 1 and an empty remark.
                aDate.Value = Common.DBController.GetSystemDateTime().Date;
                aRate.SetValue("1", "0.######");
                aRemark.Text = "";
            }
        }

        /// <summary>
        /// Checks stop at the first failure, each with its own message. A currency must be
        /// selected, and the rate must be above zero, so 0 and negative rates are both refused.
        /// </summary>
        public bool IsValid()
        {
            if (aCurrency.SelectedValue == null)
            {
                Common.ShowMessage("請選擇貨幣！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                return false;
            }
            if (aRate.GetValue() <= 0)
            {
                Common.ShowMessage("請輸入匯率！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                return false;
            }
            return true;
        }

        public bool SaveData()
        {
            long _AutoID = -1;
            // -1 marks a new record; any other value is the existing row's _auto_id and selects
            // the UPDATE below.
            if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
            string _Sql;
            if (_AutoID == -1)
            {
                _Sql = @"INSERT INTO [Exchange]
                               ([exr_date]
                               ,[exr_currency_auto_id]
                               ,[exr_rate]
                               ,[exr_remark])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4)";
            }
            else
            {
                _Sql = @"UPDATE [Exchange]
                            SET [exr_date] = @1
                               ,[exr_currency_auto_id] = @2
                               ,[exr_rate] = @3
                               ,[exr_remark] = @4
                            WHERE _auto_id = @0";
            }
            CommandInfo _Cmd = new CommandInfo(_Sql, SeasonWorkshopCore.Database.CommandType.Text, _AutoID == -1);
            // @0 is bound in both cases, but only the UPDATE uses it; for an insert it holds -1.
            _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
            _Cmd.AddParameter("@1", DbType.DateTime, aDate.Value.Date);
            _Cmd.AddParameter("@2", DbType.Int64, Common.GetComboID(aCurrency, -1));
            _Cmd.AddParameter("@3", DbType.Decimal, aRate.GetValue());
            _Cmd.AddParameter("@4", DbType.String, aRemark.Text);
            // Execute's result is returned as is, and OnSaveData keeps the dialog open when it is
            // false.
            return Common.DBController.Execute(_Cmd);
        }

        #region Button Events

        /// <summary>
        /// Shows the modal listing window titled pCaption. The ReloadDataRequest handler holds the
        /// query, so each ReloadData call from OnAdd, OnEdit and OnDelete reruns it on the same
        /// grid. The left join keeps a rate whose currency row is gone, with an empty currency
        /// name, and newest dates come first.
        /// </summary>
        public static void OnShowListing(string pCaption)
        {
            grid _Grid = new grid();
            _Grid.ReloadDataRequest += (sender2, e2) =>
            {
                DataTable _Table = Common.DBController.Fill(@"select Exchange.*, Currency.lst_name as currency_name
                                                                from Exchange
                                                                left join Listings Currency on Currency._auto_id = Exchange.exr_currency_auto_id
                                                                order by exr_date desc, currency_name");
                _Grid.SetDataTable(new DataView(_Table));
            };
            _Grid.ReloadData();

            _Grid.StartAddColumn();
            _Grid.AddColumn("日期", "exr_date", 120, typeof(DateTime), DataGridViewContentAlignment.MiddleLeft, Common.DateFormat);
            _Grid.AddColumn("貨幣", "currency_name", 120, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.AddColumn("匯率", "exr_rate", 120, typeof(decimal), DataGridViewContentAlignment.MiddleRight, "0.######");
            _Grid.AddColumn("備註", "exr_remark", -1, null, DataGridViewContentAlignment.MiddleLeft);
            _Grid.EndAddColumn();

            using (editform _ListForm = new editform())
            {
                _ListForm.ButtonPanelDockStyle = DockStyle.Top;
                _ListForm.Width = 900;
                _ListForm.Height = 600;
                _ListForm.Text = pCaption;
                // Each change button gets the CheckUserKey result for its own key, so adding,
                // changing and deleting are granted separately.
                _ListForm.AddButton("加入", "add", Keys.F2, true, OnAdd, null, Common.CheckUserKey("exchange-add"));
                _ListForm.AddButton("更改", "edit", Keys.F3, true, OnEdit, null, Common.CheckUserKey("exchange-edit"));
                _ListForm.AddButton("刪除", "delete", Keys.F4, true, OnDelete, null, Common.CheckUserKey("exchange-delete"));
                _ListForm.AddButton("說明", "help", Keys.F1);
                _ListForm.AddButton("關閉", "cancel", Keys.F12, true, (sender2, e2) => { _ListForm.Close(); });
                _ListForm.AddLabel(_ListForm.Text);
                _ListForm.RefreshButton();
                // The button handlers read this grid back through e.ContentControl and do nothing
                // when it is not a grid.
                _ListForm.AddContent(_Grid);
                _ListForm.ShowDialog();
            }
        }

        /// <summary>
        /// The grid reloads only when the edit dialog ends with OK, that is, after a successful
        /// save.
        /// </summary>
        public static void OnAdd(object sender, ButtonClickArgs e)
        {
            grid _Grid = e.ContentControl as grid;
            if (_Grid != null && ShowEditForm(null))
                _Grid.ReloadData();
        }

        /// <summary>
        /// Edits the grid's selected row. With no row selected nothing opens, and the grid reloads
        /// only after a save.
        /// </summary>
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
                DataRow _DataRow = _Grid.GetDataRow();
                if (_DataRow != null)
                {
                    // Common.DeleteRecord gets the table name and the row's id, and the grid
                    // reloads only when it returns true.
                    if (Common.DeleteRecord("Exchange", Convert.ToInt64(_DataRow["_auto_id"])))
                        _Grid.ReloadData();
                }
            }
        }

        /// <summary>
        /// Returns true only when OnSaveData set the dialog result to OK. Closing through the
        /// cancel button or the window leaves it false. The title separates adding (null row) from
        /// changing.
        /// </summary>
        public static bool ShowEditForm(DataRow pDataRow)
        {
            bool _Result = false;
            ExchangeEdit _Edit = new ExchangeEdit();
            _Edit.LoadData(pDataRow);
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                _EditForm.Text = pDataRow == null ? "新增匯率" : "修改匯率";
                _EditForm.AddButton("說明", "help", Keys.F1);
                _EditForm.AddButton("儲存", "save", Keys.F4, false, OnSaveData);
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender2, e2) => { _EditForm.Close(); });
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                if (_EditForm.ShowDialog() == DialogResult.OK)
                    _Result = true;
            }
            return _Result;
        }

        /// <summary>
        /// The &amp;&amp; chain validates before it saves, and if either step fails the dialog
        /// stays open.
        /// </summary>
        public static void OnSaveData(object sender, ButtonClickArgs e)
        {
            ExchangeEdit _Edit = e.ContentControl as ExchangeEdit;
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

        /// <summary>
        /// The four fields are placed 34 pixels apart, at tops 15, 49, 83 and 117, with tab order 0
        /// to 3. Sizes set after the AddField calls replace the 341 width AddField gives, so the
        /// date, currency and rate boxes end up 160 wide and the remark box 80 high.
        /// </summary>
        private void InitializeComponent()
        {
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.aCurrency = new System.Windows.Forms.ComboBox();
            this.aRate = new memdb.controls.numberinput();
            this.aRemark = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            AddField("日期:", this.aDate, 15, 0);
            AddField("貨幣:", this.aCurrency, 49, 1);
            AddField("匯率:", this.aRate, 83, 2);
            AddField("備註:", this.aRemark, 117, 3);
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Width = 160;
            this.aCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCurrency.Width = 160;
            this.aRate.AllowDecimal = true;
            this.aRate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aRate.Width = 160;
            this.aRemark.Multiline = true;
            this.aRemark.Height = 80;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Name = "ExchangeEdit";
            this.Size = new System.Drawing.Size(500, 215);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void AddField(string pCaption, Control pControl, int pTop, int pTabIndex)
        {
            Label _Label = new Label();
            _Label.AutoSize = true;
            // The label sits 4 pixels below the control's top so that its text lines up with the
            // control's text.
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
