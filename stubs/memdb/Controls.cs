// Stand-in for memdb.controls (the maker's forms library): button, ButtonClickArgs, numberinput and grid.
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace memdb.controls
{
    public class ButtonClickArgs : EventArgs
    {
        public object Args { get; set; }
        public Control ContentControl { get; set; }
        public Form MainForm { get; set; }
    }

    // A button whose ShortcutKey presses it anywhere on its form. Mono gives the form no KeyDown for keys typed into
    // a grid's cell editor: those are taken from the message loop, and the button is focused first, as a click does.
    public class button : Button, IMessageFilter
    {
        string _Caption = "";
        Form _KeyForm = null;

        public string Caption
        {
            get { return _Caption; }
            set { _Caption = value ?? ""; Text = _Caption; }
        }
        public string Key { get; set; }
        public Keys ShortcutKey { get; set; }
        public int WidthCount { get; set; } = 1;

        public static string GetKeyText(Keys pKey)
        {
            if (pKey == Keys.None) return "";
            if (pKey == Keys.Escape) return "ESC";
            return pKey.ToString().Replace(", ", "+");
        }

        // The button the menu and edit forms put in their bars.
        internal static button Create(string pCaption, string pImageKey, Keys pShortcut, bool pEnabled)
        {
            button _Button = new button();
            _Button.Caption = pCaption;
            if (pShortcut != Keys.None) _Button.Text = pCaption + " " + GetKeyText(pShortcut);
            _Button.Key = pImageKey;
            _Button.ShortcutKey = pShortcut;
            _Button.Enabled = pEnabled;
            _Button.Font = new Font("Microsoft JhengHei UI", 12F);
            _Button.UseVisualStyleBackColor = true;
            return _Button;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Form _Form = FindForm();
            if (_Form == null || _Form == _KeyForm) return;
            _KeyForm = _Form;
            _Form.KeyPreview = true;
            _Form.KeyDown += (sender, e2) =>
            {
                if (e2.Handled || ShortcutKey == Keys.None || e2.KeyData != ShortcutKey || IsDisposed || FindForm() != sender) return;
                if (!Visible || !Enabled) return;
                e2.Handled = true;
                PerformClick();
            };
            Application.AddMessageFilter(this);
        }

        public bool PreFilterMessage(ref System.Windows.Forms.Message m)
        {
            if (m.Msg != 0x100 || ShortcutKey == Keys.None || ((Keys)m.WParam.ToInt32() | ModifierKeys) != ShortcutKey) return false;
            Control _Target = FromHandle(m.HWnd);
            if (!(_Target is IDataGridViewEditingControl || _Target?.Parent is IDataGridViewEditingControl) || _Target.FindForm() != FindForm() || !Visible || !Enabled) return false;
            Focus();
            PerformClick();
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            Application.RemoveMessageFilter(this);
            base.Dispose(disposing);
        }
    }

    // A text box that takes numbers only.
    public class numberinput : TextBox
    {
        public bool AllowDecimal { get; set; }

        public numberinput()
        {
            TextAlign = HorizontalAlignment.Right;
            Text = "0";
        }

        public decimal Value
        {
            get { return GetValue(); }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        public decimal GetValue()
        {
            decimal _Value;
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out _Value)) return _Value;
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.InvariantCulture, out _Value)) return _Value;
            return 0m;
        }

        public void SetValue(string pValue, string pFormat)
        {
            decimal _Value;
            if (!decimal.TryParse(pValue, NumberStyles.Number, CultureInfo.CurrentCulture, out _Value)
                && !decimal.TryParse(pValue, NumberStyles.Number, CultureInfo.InvariantCulture, out _Value))
                _Value = 0m;
            Text = string.IsNullOrEmpty(pFormat) ? _Value.ToString(CultureInfo.CurrentCulture) : _Value.ToString(pFormat, CultureInfo.CurrentCulture);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            string _Point = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool _OK = char.IsControl(c) || char.IsDigit(c)
                || (c == '-' && SelectionStart == 0 && !Text.Contains("-"))
                || (AllowDecimal && c.ToString() == _Point && !Text.Contains(_Point));
            if (!_OK) e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    // A DataGridView over a DataView, with columns defined by AddColumn and reload on request.
    public class grid : UserControl
    {
        readonly DataGridView aGrid = new DataGridView();
        DataView _View = null;

        public event EventHandler ReloadDataRequest;
        public event EventHandler DataRowClicked;

        public grid()
        {
            aGrid.Dock = DockStyle.Fill;
            aGrid.AutoGenerateColumns = false;
            aGrid.ReadOnly = true;
            aGrid.AllowUserToAddRows = false;
            aGrid.AllowUserToDeleteRows = false;
            aGrid.RowHeadersVisible = false;
            aGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            aGrid.MultiSelect = false;
            aGrid.BackgroundColor = SystemColors.Window;
            aGrid.CellDoubleClick += (sender, e) =>
            {
                if (e.RowIndex >= 0 && DataRowClicked != null) DataRowClicked(this, EventArgs.Empty);
            };
            aGrid.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Enter && aGrid.ReadOnly && DataRowClicked != null)
                {
                    e.Handled = true;
                    DataRowClicked(this, EventArgs.Empty);
                }
            };
            Controls.Add(aGrid);
        }

        public DataGridView GetDataGridView() { return aGrid; }

        public DataView GetDataView() { return _View; }

        public void SetDataTable(DataView pView)
        {
            _View = pView;
            aGrid.DataSource = pView;
        }

        // Asks the owner (ReloadDataRequest) for fresh data and keeps the current row position.
        public void ReloadData()
        {
            int _Row = aGrid.CurrentCell != null ? aGrid.CurrentCell.RowIndex : -1;
            if (ReloadDataRequest != null) ReloadDataRequest(this, EventArgs.Empty);
            if (_Row >= 0 && aGrid.Rows.Count > 0 && aGrid.Columns.Count > 0)
            {
                _Row = Math.Min(_Row, aGrid.Rows.Count - 1);
                foreach (DataGridViewColumn _Column in aGrid.Columns)
                {
                    if (!_Column.Visible) continue;
                    try { aGrid.CurrentCell = aGrid.Rows[_Row].Cells[_Column.Index]; } catch (InvalidOperationException) { }
                    break;
                }
            }
        }

        public DataRow GetDataRow()
        {
            DataGridViewRow _Row = aGrid.CurrentRow;
            DataRowView _RowView = _Row != null ? _Row.DataBoundItem as DataRowView : null;
            return _RowView != null ? _RowView.Row : null;
        }

        public void StartAddColumn()
        {
            aGrid.SuspendLayout();
            aGrid.Columns.Clear();
        }

        public void EndAddColumn()
        {
            aGrid.ResumeLayout();
        }

        // pWidth -1 fills the remaining width; a bool pType gives a check box column.
        public DataGridViewColumn AddColumn(string pCaption, string pField, int pWidth, Type pType, DataGridViewContentAlignment pAlign, string pFormat = "")
        {
            DataGridViewColumn _Column = pType == typeof(bool) ? (DataGridViewColumn)new DataGridViewCheckBoxColumn() : new DataGridViewTextBoxColumn();
            _Column.Name = pField;
            _Column.DataPropertyName = pField;
            _Column.HeaderText = pCaption;
            if (pType != null) _Column.ValueType = pType;
            if (pWidth < 0) _Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            else _Column.Width = pWidth;
            _Column.DefaultCellStyle.Alignment = pAlign;
            if (!string.IsNullOrEmpty(pFormat)) _Column.DefaultCellStyle.Format = pFormat;
            aGrid.Columns.Add(_Column);
            return _Column;
        }
    }
}
