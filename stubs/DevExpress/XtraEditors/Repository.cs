// Stand-in for DevExpress.XtraEditors.Repository (DevExpress WinForms editors): the editor settings
// ("repository items") that the editors keep in Properties and that grid columns use as cell editors
// (GridColumn.ColumnEdit). GetDisplayText gives the text a cell shows for a value.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskProperties() { EditMask = ""; }
        public string EditMask { get; set; }
        public MaskType MaskType { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public char PlaceHolder { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public RepositoryItem()
        {
            Name = ""; NullText = ""; AutoHeight = true;
            Appearance = new AppearanceObject(); AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject(); AppearanceReadOnly = new AppearanceObject();
            DisplayFormat = new FormatInfo(); EditFormat = new FormatInfo();
            Appearance.Changed += (s, e) => RaisePropertiesChanged();
        }
        public string Name { get; set; }
        public bool AutoHeight { get; set; }
        public bool ReadOnly { get; set; }
        public bool Enabled { get; set; } = true;
        public string NullText { get; set; }
        public object Tag { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public virtual string EditorTypeName { get { return "TextEdit"; } }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        // Tells the editors that use these settings to show them again.
        public event EventHandler PropertiesChanged;
        public void RaisePropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); }

        /// <summary>
        /// BeginInit does nothing in this stub, so a change to Appearance between BeginInit and
        /// EndInit still raises PropertiesChanged at once, while the DevExpress class holds such
        /// updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { RaisePropertiesChanged(); }

        public virtual string GetDisplayText(object pEditValue)
        {
            if (pEditValue == null || pEditValue is DBNull) return NullText;
            return FormatValue(DisplayFormat.FormatType, DisplayFormat.FormatString, pEditValue);
        }

        // Raised by the editor (or the grid cell) that uses these settings.
        public void RaiseEditValueChanged(object pSender, EventArgs e) { EditValueChanged?.Invoke(pSender, e); }
        public bool RaiseEditValueChanging(object pSender, ChangingEventArgs e) { EditValueChanging?.Invoke(pSender, e); return !e.Cancel; }

        // Formats a value as DevExpress FormatInfo does: the format string is either a composite
        // string ("{0:n2} kg") or a plain format ("n2", "yyyy/MM/dd").
        public static string FormatValue(FormatType pType, string pFormat, object pValue)
        {
            if (pValue == null || pValue is DBNull) return "";
            if (string.IsNullOrEmpty(pFormat)) return Convert.ToString(pValue, CultureInfo.CurrentCulture);
            object _Value = pValue;
            if (pType == FormatType.Numeric && pValue is string)
            {
                decimal _Number;
                if (decimal.TryParse((string)pValue, NumberStyles.Any, CultureInfo.CurrentCulture, out _Number)) _Value = _Number;
            }
            else if (pType == FormatType.DateTime && pValue is string)
            {
                DateTime _Date;
                if (DateTime.TryParse((string)pValue, out _Date)) _Value = _Date;
            }
            try
            {
                if (pFormat.Contains("{0")) return string.Format(pFormat, _Value);
                IFormattable _Formattable = _Value as IFormattable;
                return _Formattable != null ? _Formattable.ToString(pFormat, CultureInfo.CurrentCulture) : Convert.ToString(_Value);
            }
            catch (FormatException)
            {
                return Convert.ToString(_Value);
            }
        }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public int Add(RepositoryItem pItem) { return List.Contains(pItem) ? List.IndexOf(pItem) : List.Add(pItem); }
        public void AddRange(RepositoryItem[] pItems) { foreach (RepositoryItem _Item in pItems) Add(_Item); }
        public void Remove(RepositoryItem pItem) { List.Remove(pItem); }
        public bool Contains(RepositoryItem pItem) { return List.Contains(pItem); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { Mask = new MaskProperties(); NullValuePrompt = ""; }
        public MaskProperties Mask { get; private set; }
        public int MaxLength { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public string NullValuePrompt { get; set; }
        public HorzAlignment HorzAlignment { get; set; }

        public override string GetDisplayText(object pEditValue)
        {
            if (pEditValue == null || pEditValue is DBNull) return NullText;
            // Without a display format a date or number shows with its edit mask.
            if (string.IsNullOrEmpty(DisplayFormat.FormatString) && !string.IsNullOrEmpty(Mask.EditMask)
                && (pEditValue is DateTime || pEditValue is decimal || pEditValue is double || pEditValue is float))
                return FormatValue(FormatType.Custom, Mask.EditMask, pEditValue);
            return base.GetDisplayText(pEditValue);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName { get { return "MemoEdit"; } }
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public int LinesCount { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons = new EditorButtonCollection(); }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        // Called by the editor or the grid cell when one of the buttons is clicked.
        public void RaiseButtonClick(object pSender, ButtonPressedEventArgs e)
        {
            ButtonPressed?.Invoke(pSender, e);
            ButtonClick?.Invoke(pSender, e);
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "SpinEdit"; } }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
        public bool AllowNullInput { get; set; }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "TimeEdit"; } }
        public override string GetDisplayText(object pEditValue)
        {
            if (pEditValue is DateTime && string.IsNullOrEmpty(DisplayFormat.FormatString) && string.IsNullOrEmpty(Mask.EditMask))
                return ((DateTime)pEditValue).ToString("HH:mm:ss");
            return base.GetDisplayText(pEditValue);
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public bool PopupSizeable { get; set; } = true;
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        public void RaisePopup(object pSender) { Popup?.Invoke(pSender, EventArgs.Empty); }
        public void RaiseCloseUp(object pSender) { CloseUp?.Invoke(pSender, EventArgs.Empty); }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { CalendarTimeProperties = new RepositoryItemTimeEdit(); AllowNullInput = DefaultBoolean.Default; }
        public override string EditorTypeName { get { return "DateEdit"; } }
        public RepositoryItemTimeEdit CalendarTimeProperties { get; private set; }
        public DefaultBoolean AllowNullInput { get; set; }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public override string GetDisplayText(object pEditValue)
        {
            // The mask starts empty here, so a date with no display format shows as yyyy/MM/dd in
            // every culture, while DevExpress defaults the mask to the culture's short date
            // pattern.
            if (pEditValue is DateTime && string.IsNullOrEmpty(DisplayFormat.FormatString) && string.IsNullOrEmpty(Mask.EditMask))
                return ((DateTime)pEditValue).ToString("yyyy/MM/dd");
            return base.GetDisplayText(pEditValue);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(); }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get; set; } = 7;
    }

    // Lookups: the value is the ValueMember of a DataSource row, the text its DisplayMember.
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        public RepositoryItemLookUpEditBase() { ValueMember = ""; DisplayMember = ""; NullText = "[EditValue is null]"; }
        public object DataSource { get; set; }
        public string ValueMember { get; set; }
        public string DisplayMember { get; set; }
        public PopupFilterMode PopupFilterMode { get; set; }

        // The rows of DataSource as a list (DataTable -> DataView rows, lists as they are).
        public IList GetListSourceRows()
        {
            if (DataSource == null) return new object[0];
            IList _List = ListBindingHelper.GetList(DataSource) as IList;
            return _List ?? new object[0];
        }

        public static object GetRowValue(object pRow, string pMember)
        {
            if (pRow == null) return null;
            if (string.IsNullOrEmpty(pMember)) return pRow;
            DataRowView _View = pRow as DataRowView;
            if (_View != null) return _View.Row.Table.Columns.Contains(pMember) ? _View[pMember] : null;
            System.Data.DataRow _Row = pRow as System.Data.DataRow;
            if (_Row != null) return _Row.Table.Columns.Contains(pMember) ? _Row[pMember] : null;
            PropertyDescriptor _Property = TypeDescriptor.GetProperties(pRow).Find(pMember, true);
            return _Property != null ? _Property.GetValue(pRow) : null;
        }

        public static bool ValuesEqual(object pA, object pB)
        {
            if (pA == null || pA is DBNull) return pB == null || pB is DBNull;
            if (pB == null || pB is DBNull) return false;
            if (pA.Equals(pB)) return true;
            if (IsNumber(pA) && IsNumber(pB)) return Convert.ToDecimal(pA) == Convert.ToDecimal(pB);
            return string.Equals(Convert.ToString(pA), Convert.ToString(pB));
        }

        private static bool IsNumber(object pValue)
        {
            return pValue is int || pValue is long || pValue is short || pValue is byte || pValue is decimal || pValue is double || pValue is float || pValue is uint || pValue is ulong;
        }

        public object GetDataSourceRowByKeyValue(object pKeyValue)
        {
            foreach (object _Row in GetListSourceRows())
                if (ValuesEqual(GetRowValue(_Row, ValueMember), pKeyValue)) return _Row;
            return null;
        }

        public object GetDisplayValueByKeyValue(object pKeyValue)
        {
            object _Row = GetDataSourceRowByKeyValue(pKeyValue);
            return _Row == null ? null : GetRowValue(_Row, DisplayMember);
        }

        public object GetKeyValueByDisplayValue(object pDisplayValue)
        {
            foreach (object _Row in GetListSourceRows())
                if (ValuesEqual(GetRowValue(_Row, DisplayMember), pDisplayValue)) return GetRowValue(_Row, ValueMember);
            return null;
        }

        public override string GetDisplayText(object pEditValue)
        {
            if (pEditValue == null || pEditValue is DBNull) return NullText;
            object _Display = GetDisplayValueByKeyValue(pEditValue);
            if (_Display == null) return DataSource == null ? base.GetDisplayText(pEditValue) : NullText;
            return FormatValue(DisplayFormat.FormatType, DisplayFormat.FormatString, _Display);
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit()
        {
            Columns = new LookUpColumnInfoCollection(); ShowHeader = true; ShowFooter = true; DropDownRows = 7;
            AppearanceDropDown = new AppearanceObject(); AppearanceDropDownHeader = new AppearanceObject();
        }
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public LookUpColumnInfoCollection Columns { get; private set; }
        public bool ShowHeader { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowLines { get; set; } = true;
        public int DropDownRows { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public int AutoSearchColumnIndex { get; set; }
        public AppearanceObject AppearanceDropDown { get; private set; }
        public AppearanceObject AppearanceDropDownHeader { get; private set; }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName { get { return "GridLookUpEdit"; } }
        // The grid view the popup shows the DataSource rows in.
        public DevExpress.XtraGrid.Views.Grid.GridView View { get; set; }
        public bool ShowFooter { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public RepositoryItemCheckEdit() { Caption = ""; ValueChecked = true; ValueUnchecked = false; }
        public override string EditorTypeName { get { return "CheckEdit"; } }
        public string Caption { get; set; }
        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public object ValueGrayed { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public bool AllowGrayed { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }

        public bool IsChecked(object pEditValue)
        {
            if (ValuesEqualChecked(pEditValue)) return true;
            if (pEditValue is bool) return (bool)pEditValue;
            return false;
        }
        private bool ValuesEqualChecked(object pEditValue) { return RepositoryItemLookUpEditBase.ValuesEqual(pEditValue, ValueChecked); }

        public override string GetDisplayText(object pEditValue) { return IsChecked(pEditValue) ? "✔" : ""; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items = new RadioGroupItemCollection(); }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        public RadioGroupItemCollection Items { get; private set; }
        public int Columns { get; set; }
        public override string GetDisplayText(object pEditValue)
        {
            int _Index = Items.GetItemIndexByValue(pEditValue);
            return _Index >= 0 ? Items[_Index].Description : NullText;
        }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "ColorEdit"; } }
        public bool ShowWebColors { get; set; } = true;
        public bool ShowSystemColors { get; set; } = true;
        public bool StoreColorAsInteger { get; set; }
        public override string GetDisplayText(object pEditValue)
        {
            if (pEditValue is Color)
            {
                Color _Color = (Color)pEditValue;
                return _Color.IsEmpty ? NullText : (_Color.IsNamedColor ? _Color.Name : string.Format("{0},{1},{2}", _Color.R, _Color.G, _Color.B));
            }
            return base.GetDisplayText(pEditValue);
        }
    }

    public class RepositoryItemColorPickEdit : RepositoryItemColorEdit
    {
        public override string EditorTypeName { get { return "ColorPickEdit"; } }
    }
}
