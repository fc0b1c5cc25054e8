// Stand-in for the DevExpress.XtraEditors editors (DevExpress WinForms): each editor keeps its
// settings in Properties (a RepositoryItem) and its value in EditValue, and is built from plain
// Windows Forms controls (a TextBox with buttons, a calendar/list popup, CheckBox, RadioButtons).
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseEdit : Control, ISupportInitialize
    {
        private RepositoryItem fProperties;
        private object fEditValue;

        public BaseEdit()
        {
            fProperties = CreateRepositoryItem();
            fProperties.PropertiesChanged += (s, e) => { ApplyProperties(); UpdateDisplay(); };
            Size = new Size(120, 24);
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
        [Browsable(false)]
        public RepositoryItem Properties { get { return fProperties; } }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public virtual object EditValue
        {
            get { return fEditValue; }
            set
            {
                if (RepositoryItemLookUpEditBase.ValuesEqual(fEditValue, value) && (fEditValue == null) == (value == null)) return;
                ChangingEventArgs _Args = new ChangingEventArgs(fEditValue, value);
                EditValueChanging?.Invoke(this, _Args);
                if (_Args.Cancel || !fProperties.RaiseEditValueChanging(this, _Args)) { UpdateDisplay(); return; }
                fEditValue = _Args.NewValue;
                UpdateDisplay();
                OnEditValueChanged();
            }
        }

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            fProperties.RaiseEditValueChanged(this, EventArgs.Empty);
        }

        public bool ReadOnly
        {
            get { return fProperties.ReadOnly; }
            set { fProperties.ReadOnly = value; ApplyProperties(); }
        }

        public bool IsModified { get; set; }

        public override string Text
        {
            get { return fProperties.GetDisplayText(EditValue); }
            set { EditValue = value; }
        }

        public virtual void BeginInit() { }
        public virtual void EndInit() { ApplyProperties(); UpdateDisplay(); }

        // Shows Properties (font, colours, read-only) on the inner controls.
        protected virtual void ApplyProperties()
        {
            AppearanceHelper.Apply(fProperties.Appearance, this);
        }

        // Shows EditValue on the inner controls.
        protected virtual void UpdateDisplay() { Invalidate(); }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyProperties();
            UpdateDisplay();
        }

        // Hands the inner control's keyboard and mouse events on as the editor's own.
        protected void ForwardEvents(Control pInner)
        {
            pInner.KeyDown += (s, e) => OnKeyDown(e);
            pInner.KeyUp += (s, e) => OnKeyUp(e);
            pInner.KeyPress += (s, e) => OnKeyPress(e);
            pInner.Click += (s, e) => OnClick(e);
            pInner.DoubleClick += (s, e) => OnDoubleClick(e);
            pInner.MouseDown += (s, e) => OnMouseDown(e);
            pInner.MouseUp += (s, e) => OnMouseUp(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (Controls.Count > 0)
            {
                foreach (Control _Child in Controls)
                    if (_Child.Visible && _Child.CanSelect && !(_Child is Button)) { _Child.Focus(); break; }
            }
        }
    }

    public class TextEdit : BaseEdit
    {
        protected readonly TextBox fTextBox;
        private bool fUpdating;

        public TextEdit()
        {
            fTextBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            Controls.Add(fTextBox);
            fTextBox.TextChanged += (s, e) => { if (!fUpdating && EditsTextDirectly) { IsModified = true; base.EditValue = fTextBox.Text; } };
            fTextBox.Enter += (s, e) => { if (!EditsTextDirectly) ShowText(GetEditText()); };
            fTextBox.Leave += (s, e) => CommitText();
            fTextBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && !fTextBox.Multiline) CommitText(); };
            ForwardEvents(fTextBox);
            Height = fTextBox.PreferredHeight;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        [Browsable(false)]
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        // Plain text editors take the typed text as the value at once; the others parse it on leaving.
        protected virtual bool EditsTextDirectly { get { return true; } }
        protected virtual object ParseEditText(string pText) { return pText; }

        protected virtual string GetEditText()
        {
            object _Value = EditValue;
            if (_Value == null || _Value is DBNull) return "";
            if (!string.IsNullOrEmpty(Properties.EditFormat.FormatString))
                return RepositoryItem.FormatValue(Properties.EditFormat.FormatType, Properties.EditFormat.FormatString, _Value);
            if (!string.IsNullOrEmpty(Properties.Mask.EditMask) && _Value is IFormattable && !(_Value is string))
                return RepositoryItem.FormatValue(FormatType.Custom, Properties.Mask.EditMask, _Value);
            return Properties.GetDisplayText(_Value);
        }

        protected void CommitText()
        {
            if (EditsTextDirectly || Properties.ReadOnly || !fTextBox.Enabled) { UpdateDisplay(); return; }
            if (fTextBox.ReadOnly) { UpdateDisplay(); return; }
            try
            {
                object _Value = ParseEditText(fTextBox.Text);
                if (!RepositoryItemLookUpEditBase.ValuesEqual(_Value, EditValue)) IsModified = true;
                EditValue = _Value;
            }
            catch (FormatException) { }
            UpdateDisplay();
        }

        protected void ShowText(string pText)
        {
            fUpdating = true;
            try { if (fTextBox.Text != pText) fTextBox.Text = pText; }
            finally { fUpdating = false; }
        }

        protected override void UpdateDisplay()
        {
            if (EditsTextDirectly) ShowText(EditValue == null || EditValue is DBNull ? "" : Convert.ToString(EditValue));
            else ShowText(fTextBox.Focused ? GetEditText() : Properties.GetDisplayText(EditValue));
        }

        protected virtual bool TextEditorReadOnly { get { return Properties.ReadOnly; } }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            fTextBox.Font = Font;
            fTextBox.ReadOnly = TextEditorReadOnly;
            fTextBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            fTextBox.CharacterCasing = Properties.CharacterCasing;
            if (Properties.PasswordChar != '\0') fTextBox.PasswordChar = Properties.PasswordChar;
            fTextBox.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            HorzAlignment _Align = Properties.Appearance.Options.UseTextOptions ? Properties.Appearance.TextOptions.HAlignment : Properties.HorzAlignment;
            fTextBox.TextAlign = _Align == HorzAlignment.Center ? HorizontalAlignment.Center : _Align == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            if (Properties.Appearance.Options.UseBackColor) fTextBox.BackColor = Properties.Appearance.BackColor;
            if (Properties.Appearance.Options.UseForeColor) fTextBox.ForeColor = Properties.Appearance.ForeColor;
        }

        public override string Text
        {
            get { return EditsTextDirectly ? fTextBox.Text : base.Text; }
            set { if (EditsTextDirectly) { fTextBox.Text = value; base.EditValue = value; } else EditValue = ParseEditText(value); }
        }

        public void SelectAll() { fTextBox.SelectAll(); }
        public int SelectionStart { get { return fTextBox.SelectionStart; } set { fTextBox.SelectionStart = value; } }
        public int SelectionLength { get { return fTextBox.SelectionLength; } set { fTextBox.SelectionLength = value; } }
        public string SelectedText { get { return fTextBox.SelectedText; } set { fTextBox.SelectedText = value; } }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            fTextBox.Multiline = true;
            fTextBox.AcceptsReturn = true;
            fTextBox.ScrollBars = ScrollBars.Vertical;
            Size = new Size(120, 96);
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        [Browsable(false)]
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }
        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            fTextBox.ScrollBars = Properties.ScrollBars;
            fTextBox.WordWrap = Properties.WordWrap;
        }
    }

    public class ButtonEdit : TextEdit
    {
        private readonly Panel fButtonPanel;
        private int fButtonCount = -1;

        public ButtonEdit()
        {
            fButtonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };
            Controls.Add(fButtonPanel);
            fButtonPanel.SendToBack();
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        [Browsable(false)]
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        protected override bool TextEditorReadOnly
        {
            get { return Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            fTextBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
            if (fButtonCount == Properties.Buttons.Count) return;
            fButtonCount = Properties.Buttons.Count;
            fButtonPanel.Controls.Clear();
            int _Width = 0;
            for (int i = Properties.Buttons.Count - 1; i >= 0; i--)
            {
                EditorButton _EditorButton = Properties.Buttons[i];
                if (!_EditorButton.Visible) continue;
                Button _Button = new Button
                {
                    Text = _EditorButton.GetDisplayCaption(), Image = _EditorButton.Image, Enabled = _EditorButton.Enabled,
                    Dock = DockStyle.Right, TabStop = false, FlatStyle = FlatStyle.System, Tag = _EditorButton, Font = Control.DefaultFont
                };
                _Button.Width = _EditorButton.Width > 0 ? _EditorButton.Width : Math.Max(22, TextRenderer.MeasureText(_Button.Text, _Button.Font).Width + 10);
                _Button.Click += (s, e) => PerformButtonClick((EditorButton)((Button)s).Tag);
                if (_Button.Text == "▼")
                {
                    // The drop-down arrow is drawn, not written: not every font has the glyph.
                    _Button.Text = "";
                    _Button.FlatStyle = FlatStyle.Standard;
                    _Button.Paint += (s, e) =>
                    {
                        Button _Sender = (Button)s;
                        int _X = _Sender.Width / 2, _Y = _Sender.Height / 2;
                        e.Graphics.FillPolygon(_Sender.Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText,
                            new[] { new Point(_X - 4, _Y - 2), new Point(_X + 4, _Y - 2), new Point(_X, _Y + 3) });
                    };
                }
                fButtonPanel.Controls.Add(_Button);
                _Width += _Button.Width;
            }
            fButtonPanel.Width = _Width;
        }

        // What a click on one of the buttons does.
        public virtual void PerformButtonClick(EditorButton pButton)
        {
            ButtonPressedEventArgs _Args = new ButtonPressedEventArgs(pButton);
            ButtonPressed?.Invoke(this, _Args);
            ButtonClick?.Invoke(this, _Args);
            Properties.RaiseButtonClick(this, _Args);
        }
    }

    public class SpinEdit : ButtonEdit
    {
        public SpinEdit() { base.EditValue = 0m; fTextBox.KeyDown += OnSpinKey; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        [Browsable(false)]
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
        protected override bool EditsTextDirectly { get { return false; } }

        public decimal Value
        {
            get { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = Clamp(value); }
        }

        private decimal Clamp(decimal pValue)
        {
            if (Properties.MaxValue > Properties.MinValue) pValue = Math.Min(Properties.MaxValue, Math.Max(Properties.MinValue, pValue));
            return Properties.IsFloatValue ? pValue : Math.Round(pValue);
        }

        protected override object ParseEditText(string pText)
        {
            if (string.IsNullOrWhiteSpace(pText)) return Properties.AllowNullInput ? null : (object)0m;
            return Clamp(decimal.Parse(pText, NumberStyles.Any, CultureInfo.CurrentCulture));
        }

        private void OnSpinKey(object sender, KeyEventArgs e)
        {
            if (Properties.ReadOnly) return;
            if (e.KeyCode == Keys.Up) { CommitText(); Value = Value + Properties.Increment; e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { CommitText(); Value = Value - Properties.Increment; e.Handled = true; }
        }

        public override void PerformButtonClick(EditorButton pButton)
        {
            if (!Properties.ReadOnly)
            {
                if (pButton.Kind == ButtonPredefines.SpinUp || pButton.Kind == ButtonPredefines.Up || pButton.Kind == ButtonPredefines.Plus) Value = Value + Properties.Increment;
                else if (pButton.Kind == ButtonPredefines.SpinDown || pButton.Kind == ButtonPredefines.Down || pButton.Kind == ButtonPredefines.Minus) Value = Value - Properties.Increment;
            }
            base.PerformButtonClick(pButton);
        }
    }

    public class TimeEdit : ButtonEdit
    {
        public TimeEdit() { base.EditValue = DateTime.Today; fTextBox.KeyDown += OnSpinKey; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTimeEdit(); }
        [Browsable(false)]
        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }
        protected override bool EditsTextDirectly { get { return false; } }

        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override object ParseEditText(string pText)
        {
            if (string.IsNullOrWhiteSpace(pText)) return EditValue;
            DateTime _Base = Time == DateTime.MinValue ? DateTime.Today : Time;
            string[] _Formats = { Properties.Mask.EditMask, Properties.DisplayFormat.FormatString, "HH:mm:ss", "HH:mm", "H:mm", "HHmm" };
            foreach (string _Format in _Formats)
            {
                DateTime _Parsed;
                if (!string.IsNullOrEmpty(_Format) && DateTime.TryParseExact(pText.Trim(), _Format, CultureInfo.CurrentCulture, DateTimeStyles.None, out _Parsed))
                    return _Base.Date + _Parsed.TimeOfDay;
            }
            throw new FormatException();
        }

        private void OnSpinKey(object sender, KeyEventArgs e)
        {
            if (Properties.ReadOnly || (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)) return;
            CommitText();
            // Up and Down always step the time by one minute here, wherever the caret is.
            // DevExpress TimeEdit steps the part of the time under the caret, such as the hours or
            // the minutes.
            Time = Time.AddMinutes(e.KeyCode == Keys.Up ? 1 : -1);
            e.Handled = true;
        }
    }

    // Editors with a drop-down: ShowPopup opens it under the editor and raises Properties.Popup.
    public class PopupBaseEdit : ButtonEdit
    {
        private ToolStripDropDown fDropDown;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        [Browsable(false)]
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        public bool IsPopupOpen { get { return fDropDown != null && fDropDown.Visible; } }
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public PopupBaseEdit()
        {
            fTextBox.KeyDown += (s, e) =>
            {
                if ((e.KeyCode == Keys.Down && e.Alt) || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; }
            };
        }

        // The control the drop-down shows; null when the editor has none.
        protected virtual Control CreatePopupControl() { return null; }

        // The drop-down opens under the editor and closes when it loses focus.
        public void ShowPopup()
        {
            if (IsPopupOpen) return;
            Control _Content = CreatePopupControl();
            if (_Content == null) return;
            ToolStripDropDown _DropDown = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true, AutoSize = false, Font = _Content.Font };
            ToolStripControlHost _Host = new ToolStripControlHost(_Content) { Margin = Padding.Empty, Padding = Padding.Empty, AutoSize = false, Size = _Content.Size };
            _DropDown.Items.Add(_Host);
            _DropDown.Size = new Size(_Content.Width + 2, _Content.Height + 2);
            _DropDown.Closed += (s, e) => { if (fDropDown == _DropDown) fDropDown = null; CloseUp?.Invoke(this, EventArgs.Empty); Properties.RaiseCloseUp(this); };
            fDropDown = _DropDown;
            _DropDown.Show(this, new Point(0, Height));
            Popup?.Invoke(this, EventArgs.Empty);
            Properties.RaisePopup(this);
        }

        public void ClosePopup()
        {
            ToolStripDropDown _DropDown = fDropDown;
            fDropDown = null;
            if (_DropDown != null) _DropDown.Close();
        }

        public override void PerformButtonClick(EditorButton pButton)
        {
            if (pButton.Kind == ButtonPredefines.Combo || pButton.Kind == ButtonPredefines.DropDown) ShowPopup();
            base.PerformButtonClick(pButton);
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        [Browsable(false)]
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }
        protected override bool EditsTextDirectly { get { return false; } }

        public DateEdit()
        {
            fTextBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Delete && e.Control && !Properties.ReadOnly && Properties.AllowNullInput != DefaultBoolean.False) { EditValue = null; e.Handled = true; }
            };
        }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override object ParseEditText(string pText)
        {
            if (string.IsNullOrWhiteSpace(pText))
            {
                if (Properties.AllowNullInput == DefaultBoolean.False) return EditValue;
                return null;
            }
            string[] _Formats = { Properties.EditFormat.FormatString, Properties.Mask.EditMask, Properties.DisplayFormat.FormatString, "yyyy/MM/dd", "yyyy-MM-dd", "yyyyMMdd" };
            foreach (string _Format in _Formats)
            {
                DateTime _Parsed;
                if (!string.IsNullOrEmpty(_Format) && DateTime.TryParseExact(pText.Trim(), _Format, CultureInfo.CurrentCulture, DateTimeStyles.None, out _Parsed)) return _Parsed;
            }
            DateTime _Any;
            if (DateTime.TryParse(pText, out _Any)) return _Any;
            throw new FormatException();
        }

        protected override Control CreatePopupControl()
        {
            DateTime _Start = EditValue is DateTime ? DateTime.Date : DateTime.Today;
            return new CalendarPanel(_Start, Font, pDate =>
            {
                if (!Properties.ReadOnly) { IsModified = true; DateTime = pDate; }
                ClosePopup();
            });
        }

        // A month of day buttons with previous/next month buttons.
        private class CalendarPanel : Panel
        {
            private DateTime fMonth;
            private readonly DateTime fSelected;
            private readonly Label fTitle;
            private readonly Button[] fDays = new Button[42];

            public CalendarPanel(DateTime pSelected, Font pFont, Action<DateTime> pPicked)
            {
                fSelected = pSelected.Date;
                fMonth = new DateTime(pSelected.Year, pSelected.Month, 1);
                Font = pFont;
                BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                int _Cell = Math.Max(26, TextRenderer.MeasureText("30", pFont).Width + 10), _Row = Math.Max(22, pFont.Height + 6);
                Size = new Size(_Cell * 7 + 2, _Row * 8 + 2);
                Button _Prev = new Button { Text = "<", Bounds = new Rectangle(0, 0, _Cell, _Row), FlatStyle = FlatStyle.Flat };
                Button _Next = new Button { Text = ">", Bounds = new Rectangle(_Cell * 6, 0, _Cell, _Row), FlatStyle = FlatStyle.Flat };
                fTitle = new Label { Bounds = new Rectangle(_Cell, 0, _Cell * 5, _Row), TextAlign = ContentAlignment.MiddleCenter };
                _Prev.Click += (s, e) => { fMonth = fMonth.AddMonths(-1); ShowMonth(); };
                _Next.Click += (s, e) => { fMonth = fMonth.AddMonths(1); ShowMonth(); };
                Controls.AddRange(new Control[] { _Prev, fTitle, _Next });
                string[] _Names = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
                for (int i = 0; i < 7; i++) Controls.Add(new Label { Text = _Names[i], Bounds = new Rectangle(i * _Cell, _Row, _Cell, _Row), TextAlign = ContentAlignment.MiddleCenter });
                for (int i = 0; i < 42; i++)
                {
                    Button _Day = new Button { Bounds = new Rectangle((i % 7) * _Cell, (i / 7 + 2) * _Row, _Cell, _Row), FlatStyle = FlatStyle.Flat };
                    _Day.FlatAppearance.BorderSize = 0;
                    _Day.Click += (s, e) => pPicked((DateTime)((Button)s).Tag);
                    fDays[i] = _Day;
                    Controls.Add(_Day);
                }
                ShowMonth();
            }

            private void ShowMonth()
            {
                fTitle.Text = fMonth.ToString("yyyy/MM");
                DateTime _First = fMonth.AddDays(-(int)fMonth.DayOfWeek);
                for (int i = 0; i < 42; i++)
                {
                    DateTime _Date = _First.AddDays(i);
                    fDays[i].Text = _Date.Day.ToString();
                    fDays[i].Tag = _Date;
                    fDays[i].ForeColor = _Date.Month == fMonth.Month ? SystemColors.ControlText : SystemColors.GrayText;
                    fDays[i].BackColor = _Date == fSelected ? SystemColors.Highlight : (_Date == DateTime.Today ? SystemColors.ControlLight : SystemColors.Window);
                    if (_Date == fSelected) fDays[i].ForeColor = SystemColors.HighlightText;
                }
            }
        }
    }

    public class ComboBoxEdit : PopupBaseEdit
    {
        public ComboBoxEdit() { Properties.Items.CollectionChanged += (s, e) => UpdateDisplay(); }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        [Browsable(false)]
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public object SelectedItem { get { return Properties.Items.Contains(EditValue) ? EditValue : null; } set { EditValue = value; } }
        public int SelectedIndex
        {
            get { return EditValue == null ? -1 : Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void UpdateDisplay() { ShowText(EditValue == null || EditValue is DBNull ? "" : Convert.ToString(EditValue)); }

        protected override Control CreatePopupControl()
        {
            ListBox _List = new ListBox { IntegralHeight = false, Font = Font, BorderStyle = System.Windows.Forms.BorderStyle.None };
            foreach (object _Item in Properties.Items) _List.Items.Add(_Item);
            _List.SelectedIndex = SelectedIndex;
            _List.Size = new Size(Math.Max(Width, 80), Math.Max(1, Math.Min(Properties.Items.Count, Properties.DropDownRows)) * _List.ItemHeight + 4);
            Action _Pick = () =>
            {
                if (_List.SelectedIndex >= 0 && !Properties.ReadOnly) { IsModified = true; EditValue = _List.SelectedItem; }
                ClosePopup();
            };
            _List.Click += (s, e) => _Pick();
            _List.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) _Pick(); };
            return _List;
        }
    }

    // Lookups show the DisplayMember of the DataSource row whose ValueMember is EditValue.
    public class LookUpEditBase : PopupBaseEdit
    {
        protected override bool EditsTextDirectly { get { return false; } }
        /// <summary>
        /// The text box here is always read-only, so a lookup can change only through the popup or
        /// code. DevExpress LookUpEdit by default lets the user type in the box to search the list.
        /// </summary>
        protected override bool TextEditorReadOnly { get { return true; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        [Browsable(false)]
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }
        protected override object ParseEditText(string pText) { return EditValue; }

        public object GetSelectedDataRow() { return Properties.GetDataSourceRowByKeyValue(EditValue); }
        public int ItemIndex
        {
            get { return Properties.GetListSourceRows().IndexOf(GetSelectedDataRow()); }
            set
            {
                IList _Rows = Properties.GetListSourceRows();
                EditValue = value >= 0 && value < _Rows.Count ? RepositoryItemLookUpEditBase.GetRowValue(_Rows[value], Properties.ValueMember) : null;
            }
        }

        protected virtual string[] GetPopupFields()
        {
            return new[] { string.IsNullOrEmpty(Properties.DisplayMember) ? Properties.ValueMember : Properties.DisplayMember };
        }

        protected override Control CreatePopupControl()
        {
            IList _Rows = Properties.GetListSourceRows();
            ListView _List = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false, Font = Font };
            foreach (string _Field in GetPopupFields()) _List.Columns.Add(_Field, 120);
            foreach (object _Row in _Rows)
            {
                string[] _Fields = GetPopupFields();
                ListViewItem _Item = new ListViewItem(Convert.ToString(RepositoryItemLookUpEditBase.GetRowValue(_Row, _Fields[0]))) { Tag = _Row };
                for (int i = 1; i < _Fields.Length; i++) _Item.SubItems.Add(Convert.ToString(RepositoryItemLookUpEditBase.GetRowValue(_Row, _Fields[i])));
                if (RepositoryItemLookUpEditBase.ValuesEqual(RepositoryItemLookUpEditBase.GetRowValue(_Row, Properties.ValueMember), EditValue)) _Item.Selected = true;
                _List.Items.Add(_Item);
            }
            _List.Size = Properties.PopupFormSize.IsEmpty ? new Size(Math.Max(Width, 200), 200) : Properties.PopupFormSize;
            Action _Pick = () =>
            {
                if (_List.SelectedItems.Count > 0 && !Properties.ReadOnly)
                {
                    IsModified = true;
                    EditValue = RepositoryItemLookUpEditBase.GetRowValue(_List.SelectedItems[0].Tag, Properties.ValueMember);
                }
                ClosePopup();
            };
            _List.ItemActivate += (s, e) => _Pick();
            _List.Click += (s, e) => _Pick();
            return _List;
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        [Browsable(false)]
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        protected override string[] GetPopupFields()
        {
            System.Collections.Generic.List<string> _Fields = new System.Collections.Generic.List<string>();
            foreach (LookUpColumnInfo _Column in Properties.Columns) if (_Column.Visible) _Fields.Add(_Column.FieldName);
            return _Fields.Count > 0 ? _Fields.ToArray() : base.GetPopupFields();
        }
    }

    /// <summary>
    /// Its popup is the same list view every lookup here uses, with one column for DisplayMember,
    /// or ValueMember when that is empty. DevExpress GridLookUpEdit shows a grid view in its
    /// drop-down instead.
    /// </summary>
    public class GridLookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemGridLookUpEdit(); }
        [Browsable(false)]
        public new RepositoryItemGridLookUpEdit Properties { get { return (RepositoryItemGridLookUpEdit)base.Properties; } }
    }

    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit() { base.EditValue = Color.Empty; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }
        [Browsable(false)]
        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }
        protected override bool EditsTextDirectly { get { return false; } }
        protected override bool TextEditorReadOnly { get { return true; } }
        protected override object ParseEditText(string pText) { return EditValue; }

        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : (EditValue is int ? Color.FromArgb((int)EditValue) : Color.Empty); }
            set { EditValue = value; }
        }

        protected override void UpdateDisplay()
        {
            base.UpdateDisplay();
            Color _Color = Color;
            fTextBox.BackColor = _Color.IsEmpty || _Color.A == 0 ? SystemColors.Window : _Color;
            fTextBox.ForeColor = _Color.IsEmpty || _Color.GetBrightness() > 0.5f ? Color.Black : Color.White;
        }

        // The colour is picked in the standard colour dialog.
        protected override Control CreatePopupControl()
        {
            if (Properties.ReadOnly) return null;
            using (ColorDialog _Dialog = new ColorDialog { Color = Color, FullOpen = true })
            {
                if (_Dialog.ShowDialog(FindForm()) == DialogResult.OK) { IsModified = true; Color = _Dialog.Color; }
            }
            // Returning null makes ShowPopup stop before opening a drop-down or raising Popup or
            // Properties.Popup. DevExpress ColorEdit instead drops down a colour palette under the
            // editor and raises both.
            return null;
        }

        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); ShowPopup(); }
    }

    public class ColorPickEdit : ColorEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorPickEdit(); }
        [Browsable(false)]
        public new RepositoryItemColorPickEdit Properties { get { return (RepositoryItemColorPickEdit)base.Properties; } }
    }

    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox fCheckBox;
        private bool fUpdating;

        public CheckEdit()
        {
            fCheckBox = new CheckBox { Dock = DockStyle.Fill, AutoSize = false };
            Controls.Add(fCheckBox);
            fCheckBox.CheckedChanged += (s, e) =>
            {
                if (fUpdating) return;
                if (Properties.ReadOnly) { UpdateDisplay(); return; }
                IsModified = true;
                EditValue = fCheckBox.Checked ? Properties.ValueChecked : Properties.ValueUnchecked;
            };
            ForwardEvents(fCheckBox);
            base.EditValue = false;
            Size = new Size(75, 20);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        [Browsable(false)]
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get { return Properties.IsChecked(EditValue); }
            set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        }
        public CheckState CheckState
        {
            // Only two states come back here, and setting CheckState.Indeterminate stores
            // ValueUnchecked. DevExpress CheckEdit keeps a third, indeterminate state when grayed
            // values are allowed.
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void UpdateDisplay()
        {
            fUpdating = true;
            try { fCheckBox.Checked = Checked; }
            finally { fUpdating = false; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            fCheckBox.Font = Font;
            fCheckBox.Text = Properties.Caption;
            fCheckBox.AutoCheck = !Properties.ReadOnly;
        }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; fCheckBox.Text = value; } }
    }

    public class RadioGroup : BaseEdit
    {
        private readonly TableLayoutPanel fPanel;
        private bool fUpdating;

        public RadioGroup()
        {
            fPanel = new TableLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            Controls.Add(fPanel);
            Properties.Items.CollectionChanged += (s, e) => BuildButtons();
            Size = new Size(100, 96);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        [Browsable(false)]
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }
        public event EventHandler SelectedIndexChanged;

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        // One radio button per item; the items sit side by side (Columns = 0) as the designers lay them out.
        private void BuildButtons()
        {
            fPanel.SuspendLayout();
            fPanel.Controls.Clear();
            int _Count = Properties.Items.Count;
            int _Columns = Properties.Columns > 0 ? Properties.Columns : Math.Max(1, _Count);
            fPanel.ColumnStyles.Clear();
            fPanel.RowStyles.Clear();
            fPanel.ColumnCount = _Columns;
            fPanel.RowCount = Math.Max(1, (_Count + _Columns - 1) / _Columns);
            for (int i = 0; i < _Columns; i++) fPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / _Columns));
            for (int i = 0; i < fPanel.RowCount; i++) fPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / fPanel.RowCount));
            for (int i = 0; i < _Count; i++)
            {
                RadioGroupItem _Item = Properties.Items[i];
                RadioButton _Button = new RadioButton { Text = _Item.Description, Tag = _Item, Enabled = _Item.Enabled, AutoSize = true, Anchor = AnchorStyles.Left, Font = Font };
                _Button.CheckedChanged += (s, e) =>
                {
                    RadioButton _Sender = (RadioButton)s;
                    if (fUpdating || !_Sender.Checked) return;
                    if (Properties.ReadOnly) { UpdateDisplay(); return; }
                    IsModified = true;
                    EditValue = ((RadioGroupItem)_Sender.Tag).Value;
                };
                ForwardEvents(_Button);
                fPanel.Controls.Add(_Button, i % _Columns, i / _Columns);
            }
            fPanel.ResumeLayout();
            UpdateDisplay();
        }

        protected override void UpdateDisplay()
        {
            fUpdating = true;
            try
            {
                foreach (Control _Control in fPanel.Controls)
                {
                    RadioButton _Button = _Control as RadioButton;
                    if (_Button != null) _Button.Checked = RepositoryItemLookUpEditBase.ValuesEqual(((RadioGroupItem)_Button.Tag).Value, EditValue);
                }
            }
            finally { fUpdating = false; }
        }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            foreach (Control _Control in fPanel.Controls) _Control.Font = Font;
        }
    }
}
