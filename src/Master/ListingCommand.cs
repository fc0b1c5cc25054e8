/*
 * A combo box bound to the Listings rows of one type, with buttons that add, change and delete
 * rows through a modal editor. The host sets Type, Caption, ShowAmount and the check statements,
 * then calls LoadData. LoadData refills the combo, restores the previous selection and raises
 * OnSelectedValueChange once, while the _Loading flag keeps the combo's own change events quiet
 * during the refill. The add and change buttons open ShowEditForm around the nested
 * ListingItemEdit and call LoadData after a save. The delete button runs IsInUse first and deletes
 * an unused row only after the user confirms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using memdb.controls;
using SeasonWorkshopCore.Database;

namespace rental.Master
{
    /// <summary>
    /// A combo over the Listings rows of one ListingType, with buttons to add, edit and delete an
    /// entry. Each entry has a name, an English name, an order and a text/background colour pair;
    /// with ShowAmount it also has an amount (lst_amount, e.g. a fee %). An entry is deleted only
    /// when neither CheckSql nor any statement of CheckSqlList ({0} = the entry's _auto_id) finds
    /// a row that uses it.
    /// </summary>
    public class ListingCommand : UserControl
    {
        private ComboBox aCombo;
        private Button aAdd;
        private Button aEdit;
        private Button aDelete;
        private ToolTip aToolTip;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// True only while LoadData rebinds, so aCombo_SelectedValueChanged does not pass on the
        /// changes that the rebinding causes.
        /// </summary>
        private bool _Loading = false;
        /// <summary>
        /// The last table read by LoadData, which the combo shows through a DataView.
        /// </summary>
        private DataTable _Table = null;

        public event EventHandler OnSelectedValueChange;

        public string Caption { get; set; } = "";

        /// <summary>
        /// Used by LoadData for its query and its default check list, and passed to SaveData, so it
        /// must be set before the first LoadData.
        /// </summary>
        public ListingType Type { get; set; } = ListingType.Area;

        /// <summary>
        /// One "find rows using the entry" statement, {0} = the entry's _auto_id.
        /// </summary>
        public string CheckSql { get; set; } = "";

        /// <summary>
        /// More statements like CheckSql. Left null (no list in the form's resources), it is taken
        /// from GetCheckSqlList(Type) when the data loads.
        /// </summary>
        [Browsable(false)]
        public List<string> CheckSqlList { get; set; } = null;

        public bool ShowAmount { get; set; } = false;

        [Browsable(false)]
        public object SelectedValue
        {
            get { return aCombo.SelectedValue; }
            set
            {
                // A null value clears the selection; anything else is converted to Int64 before it
                // is matched against the _auto_id values.
                if (value == null) aCombo.SelectedIndex = -1;
                else aCombo.SelectedValue = Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// The selected Listings row, or null.
        /// </summary>
        public DataRow GetSelectedDataRow()
        {
            // The combo's items are DataRowView objects because LoadData binds a DataView.
            DataRowView _RowView = aCombo.SelectedItem as DataRowView;
            return _RowView != null ? _RowView.Row : null;
        }

        public ListingCommand()
        {
            InitializeComponent();
        }

        public void LoadData()
        {
            // The list is filled only while it is null. A list set by the host, even an empty one,
            // is kept, and a later change of Type does not refresh it.
            if (CheckSqlList == null) CheckSqlList = GetCheckSqlList(Type);
            // The current id is kept across the rebind and put back through SelectedValue; with no
            // id, the combo is left with no selection.
            object _Selected = aCombo.SelectedValue;
            _Loading = true;
            _Table = Common.DBController.Fill(string.Format("select * from Listings where lst_type = {0} order by lst_index, _auto_id",
                (int)Type));
            aCombo.DataSource = new DataView(_Table);
            aCombo.ValueMember = "_auto_id";
            aCombo.DisplayMember = "lst_name";
            if (_Selected != null) SelectedValue = _Selected;
            else aCombo.SelectedIndex = -1;
            _Loading = false;
            // Raised on every load, whether or not the selection changed.
            if (OnSelectedValueChange != null) OnSelectedValueChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// The statements that find rows using an entry of the given listing type ({0} = its
        /// _auto_id). Types without a user in this program get an empty list.
        /// </summary>
        public static List<string> GetCheckSqlList(ListingType pType)
        {
            // Each statement names a table and column that store an id of this type's rows.
            // Currency has two because rates in Exchange also point at currencies, and UnitCount
            // and UnitWeight also check the detail rows. A type not listed gets an empty list, so
            // only CheckSql can block its deletes.
            List<string> _Result = new List<string>();
            switch (pType)
            {
                case ListingType.LadingStatus:
                    _Result.Add("select _auto_id from ShippingTran where tran_lading_status = {0}");
                    break;
                case ListingType.LadingDocStatus:
                    _Result.Add("select _auto_id from ShippingTran where tran_lading_status_auto_id = {0}");
                    break;
                case ListingType.HandOverMethod:
                    _Result.Add("select _auto_id from ShippingTran where tran_car_type_auto_id = {0}");
                    break;
                case ListingType.UnitCount:
                    _Result.Add("select _auto_id from ShippingTran where tran_unit_auto_id = {0}");
                    _Result.Add("select _auto_id from ShippingTranDetails where trand_unit_auto_id = {0}");
                    break;
                case ListingType.UnitWeight:
                    _Result.Add("select _auto_id from ShippingTran where tran_weight_auto_id = {0}");
                    _Result.Add("select _auto_id from ShippingTranDetails where trand_weight_auto_id = {0}");
                    break;
                case ListingType.ReleaseStock:
                    _Result.Add("select _auto_id from ShippingTran where tran_out_stock_status_auto_id = {0}");
                    break;
                case ListingType.LadingKGUnit:
                    _Result.Add("select _auto_id from ShippingTran where tran_lading_kg_auto_id = {0}");
                    break;
                case ListingType.TankSize:
                    _Result.Add("select _auto_id from ShippingTran where tran_tank_size_auto_id = {0}");
                    break;
                case ListingType.Currency:
                    _Result.Add("select _auto_id from ShippingTran where tran_currency_auto_id = {0}");
                    _Result.Add("select _auto_id from Exchange where exr_currency_auto_id = {0}");
                    break;
                case ListingType.CreditLimit:
                    _Result.Add("select _auto_id from Company where comp_creditlimit_auto_id = {0}");
                    break;
                case ListingType.CountryArea:
                    _Result.Add("select _auto_id from Naming where nam_group_auto_id = {0}");
                    break;
                case ListingType.ProductGroup:
                    _Result.Add("select _auto_id from Product where pro_group_auto_id = {0}");
                    break;
            }
            return _Result;
        }

        /// <summary>
        /// CheckSql runs first, then the list, each after string.Format puts the id into {0}. An
        /// empty statement is skipped, and the first statement that returns any row ends the search
        /// with true. Because string.Format is used, a statement may hold no braces other than {0}.
        /// </summary>
        private bool IsInUse(long pAutoID)
        {
            List<string> _SqlList = new List<string>();
            if (!string.IsNullOrEmpty(CheckSql)) _SqlList.Add(CheckSql);
            if (CheckSqlList != null) _SqlList.AddRange(CheckSqlList);
            foreach (string _Sql in _SqlList)
            {
                if (string.IsNullOrEmpty(_Sql)) continue;
                if (Common.DBController.Fill(string.Format(_Sql, pAutoID)).Rows.Count > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The new row's id comes back through ShowEditForm. LoadData has to run before the id is
        /// selected, or the combo would not yet hold the new row.
        /// </summary>
        private void aAdd_Click(object sender, EventArgs e)
        {
            long _NewAutoID = -1;
            if (ShowEditForm(null, ref _NewAutoID))
            {
                LoadData();
                SelectedValue = _NewAutoID;
            }
        }

        private void aEdit_Click(object sender, EventArgs e)
        {
            DataRow _Row = GetSelectedDataRow();
            if (_Row == null) return;
            long _AutoID = Convert.ToInt64(_Row["_auto_id"]);
            // A change keeps the same id, so LoadData's restore of the selection keeps this row
            // selected.
            if (ShowEditForm(_Row, ref _AutoID))
            {
                LoadData();
            }
        }

        private void aDelete_Click(object sender, EventArgs e)
        {
            DataRow _Row = GetSelectedDataRow();
            if (_Row == null) return;
            long _AutoID = Convert.ToInt64(_Row["_auto_id"]);
            // The use check comes before the question, so a row in use is refused without asking.
            if (IsInUse(_AutoID))
            {
                Common.ShowMessage("資料正在使用中，不能刪除！", SeasonWorkshopCore.General.Message.MessageType.Error);
                return;
            }
            if (Common.ShowMessage("是否確定刪除記錄？", SeasonWorkshopCore.General.Message.MessageType.Question) == DialogResult.OK)
            {
                if (Common.DBController.ExecuteQuery(string.Format("delete from [Listings] where _auto_id = {0}", _AutoID)))
                {
                    // The selection is cleared first so that LoadData does not try to restore the
                    // deleted id.
                    aCombo.SelectedIndex = -1;
                    LoadData();
                }
            }
        }

        /// <summary>
        /// The modal editor of one entry; a null row adds one. Returns true after a save, with the
        /// entry's id in pAutoID.
        /// </summary>
        private bool ShowEditForm(DataRow pDataRow, ref long pAutoID)
        {
            // Holds the caller's value and is replaced only by a successful save, so closing
            // without saving returns pAutoID unchanged.
            bool _Result = false;
            long _SavedAutoID = pAutoID;
            ListingItemEdit _Edit = new ListingItemEdit(ShowAmount);
            _Edit.LoadData(pDataRow);
            using (editform _EditForm = new editform())
            {
                _EditForm.ButtonPanelDockStyle = DockStyle.Bottom;
                // The title is the caption without its trailing colons plus the action. For
                // example, Caption "地區:" gives "地區 - 新增", and an empty caption uses 選擇設定.
                _EditForm.Text = string.Format("{0} - {1}", string.IsNullOrEmpty(Caption) ? "選擇設定" : Caption.TrimEnd(':'), pDataRow == null ? "新增" : "更改");
                // A failed check or save keeps the dialog open. A successful save records the id
                // and sets DialogResult to OK, which ends the modal dialog.
                _EditForm.AddButton("儲存", "save", Keys.F4, false, (sender, e) =>
                {
                    if (_Edit.IsValid())
                    {
                        long _AutoID = -1;
                        if (_Edit.SaveData(Type, ref _AutoID))
                        {
                            _SavedAutoID = _AutoID;
                            e.MainForm.DialogResult = DialogResult.OK;
                        }
                    }
                });
                _EditForm.AddButton("關閉", "cancel", Keys.F12, false, (sender, e) =>
                {
                    _EditForm.Close();
                });
                _EditForm.RefreshButton();
                _EditForm.AddContent(_Edit, true);
                // The form that holds this control owns the dialog.
                if (_EditForm.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    _Result = true;
                }
            }
            // Written back after the dialog closes, whether or not a save happened.
            pAutoID = _SavedAutoID;
            return _Result;
        }

        private void aCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if (_Loading) return;
            if (OnSelectedValueChange != null) OnSelectedValueChange(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each entry is drawn in its own colours.
        /// </summary>
        private void aCombo_DrawItem(object sender, DrawItemEventArgs e)
        {
            // A negative index is drawn with the background only, which is how the closed box
            // looks with nothing selected.
            if (e.Index < 0)
            {
                e.DrawBackground();
                return;
            }
            DataRowView _RowView = aCombo.Items[e.Index] as DataRowView;
            Color _ForeColor = e.ForeColor;
            Color _BackColor = e.BackColor;
            // Only rows that are not highlighted get their own colours; a highlighted row keeps
            // the colours passed in the event.
            if (_RowView != null && (e.State & DrawItemState.Selected) == 0)
            {
                int _Fore = Convert.ToInt32(memdb.main.GetValue(_RowView.Row, "lst_forecolor", 0));
                int _Back = Convert.ToInt32(memdb.main.GetValue(_RowView.Row, "lst_backcolor", 0));
                // Both stored values being 0 means no colours were chosen, and the defaults stay.
                // If either is non-zero, both stored ARGB values are used.
                if (_Fore != 0 || _Back != 0)
                {
                    _ForeColor = Color.FromArgb(_Fore);
                    _BackColor = Color.FromArgb(_Back);
                }
            }
            using (SolidBrush _BackBrush = new SolidBrush(_BackColor))
            {
                e.Graphics.FillRectangle(_BackBrush, e.Bounds);
            }
            string _Text = _RowView != null ? _RowView["lst_name"].ToString() : "";
            if (ShowAmount && _RowView != null)
            {
                // With ShowAmount, the amount follows the name with up to two decimals. For
                // example, name 手續費 with amount 2.50 is drawn as "手續費 (2.5%)".
                _Text += string.Format(" ({0:0.##}%)", Convert.ToDecimal(memdb.main.GetValue(_RowView.Row, "lst_amount", 0m)));
            }
            TextRenderer.DrawText(e.Graphics, _Text, e.Font, e.Bounds, _ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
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
            this.components = new System.ComponentModel.Container();
            this.aCombo = new System.Windows.Forms.ComboBox();
            this.aAdd = new System.Windows.Forms.Button();
            this.aEdit = new System.Windows.Forms.Button();
            this.aDelete = new System.Windows.Forms.Button();
            this.aToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // aCombo
            // 
            this.aCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.aCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.aCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCombo.Location = new System.Drawing.Point(0, 5);
            this.aCombo.Name = "aCombo";
            this.aCombo.Size = new System.Drawing.Size(235, 28);
            this.aCombo.TabIndex = 0;
            this.aCombo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.aCombo_DrawItem);
            this.aCombo.SelectedValueChanged += new System.EventHandler(this.aCombo_SelectedValueChanged);
            // 
            // aAdd
            // 
            this.aAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aAdd.Location = new System.Drawing.Point(239, 4);
            this.aAdd.Name = "aAdd";
            this.aAdd.Size = new System.Drawing.Size(34, 30);
            this.aAdd.TabIndex = 1;
            this.aAdd.Text = "+";
            this.aToolTip.SetToolTip(this.aAdd, "新增");
            this.aAdd.Click += new System.EventHandler(this.aAdd_Click);
            // 
            // aEdit
            // 
            this.aEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aEdit.Location = new System.Drawing.Point(274, 4);
            this.aEdit.Name = "aEdit";
            this.aEdit.Size = new System.Drawing.Size(34, 30);
            this.aEdit.TabIndex = 2;
            this.aEdit.Text = "…";
            this.aToolTip.SetToolTip(this.aEdit, "更改");
            this.aEdit.Click += new System.EventHandler(this.aEdit_Click);
            // 
            // aDelete
            // 
            this.aDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aDelete.Location = new System.Drawing.Point(309, 4);
            this.aDelete.Name = "aDelete";
            this.aDelete.Size = new System.Drawing.Size(34, 30);
            this.aDelete.TabIndex = 3;
            this.aDelete.Text = "x";
            this.aToolTip.SetToolTip(this.aDelete, "刪除");
            this.aDelete.Click += new System.EventHandler(this.aDelete_Click);
            // 
            // ListingCommand
            // 
            this.Controls.Add(this.aDelete);
            this.Controls.Add(this.aEdit);
            this.Controls.Add(this.aAdd);
            this.Controls.Add(this.aCombo);
            this.Name = "ListingCommand";
            this.Size = new System.Drawing.Size(343, 42);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The editor of one Listings entry shown by ShowEditForm.
        /// </summary>
        private class ListingItemEdit : UserControl
        {
            private TextBox aName = new TextBox();
            private TextBox aOtherName = new TextBox();
            private numberinput aIndex = new numberinput();
            private numberinput aAmount = new numberinput();
            private DevExpress.XtraEditors.ColorPickEdit aForeColor = new DevExpress.XtraEditors.ColorPickEdit();
            private DevExpress.XtraEditors.ColorPickEdit aBackColor = new DevExpress.XtraEditors.ColorPickEdit();
            private rental.General.PresetColorControl aPresetColor = new rental.General.PresetColorControl();
            private DataRow CurrentDataRow = null;
            /// <summary>
            /// Kept for SaveData, which writes the entered amount only when the field is shown or
            /// the row is new.
            /// </summary>
            private bool _ShowAmount = false;

            /// <summary>
            /// Rows are 36 pixels apart starting at 12: name at 12, English name at 48, text colour
            /// at 84 and background colour at 120. The preset colours sit at 156 and take 48, so
            /// the order row is at 204 and the amount row, when shown, at 240, which the 290 height
            /// leaves room for.
            /// </summary>
            public ListingItemEdit(bool pShowAmount)
            {
                _ShowAmount = pShowAmount;
                Font = new Font("Microsoft JhengHei UI", 12F);
                Size = new Size(500, pShowAmount ? 290 : 250);
                int _Top = 12;
                AddRow("名稱:", aName, ref _Top);
                AddRow("英文名稱:", aOtherName, ref _Top);
                AddRow("文字顏色:", aForeColor, ref _Top);
                AddRow("背景顏色:", aBackColor, ref _Top);
                aPresetColor.Location = new Point(120, _Top);
                aPresetColor.Size = new Size(370, 42);
                // Picking a preset sets both colour pickers at once.
                aPresetColor.ColorClicked += (sender, e) =>
                {
                    aForeColor.Color = e.ForeColor;
                    aBackColor.Color = e.BackColor;
                };
                Controls.Add(aPresetColor);
                _Top += 48;
                aIndex.Width = 100;
                aIndex.TextAlign = HorizontalAlignment.Right;
                AddRow("次序:", aIndex, ref _Top);
                if (pShowAmount)
                {
                    aAmount.Width = 100;
                    aAmount.AllowDecimal = true;
                    aAmount.TextAlign = HorizontalAlignment.Right;
                    AddRow("手續費 %:", aAmount, ref _Top);
                }
            }

            private void AddRow(string pCaption, Control pControl, ref int pTop)
            {
                Label _Label = new Label();
                _Label.Text = pCaption;
                _Label.Location = new Point(16, pTop + 3);
                _Label.AutoSize = true;
                Controls.Add(_Label);
                pControl.Location = new Point(120, pTop);
                // numberinput controls keep the width set before AddRow, here 100; all other
                // controls are made 250 wide.
                if (!(pControl is numberinput)) pControl.Width = 250;
                Controls.Add(pControl);
                pTop += 36;
            }

            public void LoadData(DataRow pDataRow)
            {
                CurrentDataRow = pDataRow;
                if (pDataRow != null)
                {
                    aName.Text = pDataRow["lst_name"].ToString();
                    aOtherName.Text = memdb.main.GetValue(pDataRow, "lst_othername", "").ToString();
                    aIndex.SetValue(memdb.main.GetValue(pDataRow, "lst_index", 0).ToString(), "f0");
                    // The amount is loaded even when its field is hidden.
                    aAmount.SetValue(memdb.main.GetValue(pDataRow, "lst_amount", 0).ToString(), "0.##");
                    int _Fore = Convert.ToInt32(memdb.main.GetValue(pDataRow, "lst_forecolor", 0));
                    int _Back = Convert.ToInt32(memdb.main.GetValue(pDataRow, "lst_backcolor", 0));
                    // 0 is no colour chosen: show the plain window colours.
                    aForeColor.Color = (_Fore == 0 && _Back == 0) ? Color.Black : Color.FromArgb(_Fore);
                    aBackColor.Color = (_Fore == 0 && _Back == 0) ? Color.White : Color.FromArgb(_Back);
                }
                else
                {
                    aName.Text = "";
                    aOtherName.Text = "";
                    aIndex.SetValue("0", "f0");
                    aAmount.SetValue("0", "0.##");
                    aForeColor.Color = Color.Black;
                    aBackColor.Color = Color.White;
                }
            }

            /// <summary>
            /// A name of spaces only counts as empty.
            /// </summary>
            public bool IsValid()
            {
                if (string.IsNullOrEmpty(aName.Text.Trim()))
                {
                    Common.ShowMessage("請輸入名稱！", SeasonWorkshopCore.General.Message.MessageType.Exclamation);
                    return false;
                }
                return true;
            }

            public bool SaveData(ListingType pType, ref long pNewAutoID)
            {
                long _AutoID = -1;
                if (CurrentDataRow != null) _AutoID = Convert.ToInt64(CurrentDataRow["_auto_id"]);
                string _Sql;
                if (_AutoID == -1)
                {
                    _Sql = @"INSERT INTO [Listings]
                               ([lst_type]
                               ,[lst_index]
                               ,[lst_name]
                               ,[lst_othername]
                               ,[lst_forecolor]
                               ,[lst_backcolor]
                               ,[lst_amount])
                         VALUES
                               (@1
                               ,@2
                               ,@3
                               ,@4
                               ,@5
                               ,@6
                               ,@7)";
                }
                else
                {
                    _Sql = @"UPDATE [Listings]
                            SET [lst_index] = @2
                               ,[lst_name] = @3
                               ,[lst_othername] = @4
                               ,[lst_forecolor] = @5
                               ,[lst_backcolor] = @6
                               ,[lst_amount] = @7
                            WHERE _auto_id = @0";
                }
                CommandInfo _Cmd = new CommandInfo(_Sql, SeasonWorkshopCore.Database.CommandType.Text, _AutoID == -1);
                _Cmd.AddParameter("@0", DbType.Int64, _AutoID);
                _Cmd.AddParameter("@1", DbType.Int32, (int)pType);
                // The order is rounded with Math.Round's default to-even rule, so 2.6 is stored as
                // 3 and 2.5 as 2.
                _Cmd.AddParameter("@2", DbType.Int32, (int)Math.Round(aIndex.GetValue(), 0));
                _Cmd.AddParameter("@3", DbType.String, aName.Text.Trim());
                _Cmd.AddParameter("@4", DbType.String, aOtherName.Text.Trim());
                // Colours are stored as ARGB ints. The Black and White that LoadData shows for an
                // uncoloured row become -16777216 and -1, not 0, once saved.
                _Cmd.AddParameter("@5", DbType.Int32, aForeColor.Color.ToArgb());
                _Cmd.AddParameter("@6", DbType.Int32, aBackColor.Color.ToArgb());
                // With the amount hidden, an existing row keeps its stored lst_amount, and a new
                // row gets the 0 that LoadData set.
                _Cmd.AddParameter("@7", DbType.Decimal, (_ShowAmount || CurrentDataRow == null) ? aAmount.GetValue() : Convert.ToDecimal(memdb.main.GetValue(CurrentDataRow, "lst_amount", 0m)));
                bool _Result = Common.DBController.Execute(_Cmd);
                if (_Result)
                {
                    // An insert returns the id from ResultAutoID; an update returns the id it
                    // already had.
                    pNewAutoID = _AutoID == -1 ? _Cmd.ResultAutoID : _AutoID;
                }
                return _Result;
            }
        }
    }
}
