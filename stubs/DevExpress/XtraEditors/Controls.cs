// Stand-in for DevExpress.XtraEditors.Controls (DevExpress WinForms editors): editor buttons,
// lookup columns, radio items and the small enums the designers set.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// Editor buttons, lookup columns and radio or combo items kept in CollectionBase lists.
    /// EditorButtonCollection.Add gives each button its position as Index, and the radio and combo
    /// collections raise CollectionChanged after each insert, remove or clear.
    /// </summary>
    public enum ButtonPredefines { Ellipsis, Close, Right, Left, Up, Down, OK, Plus, Minus, Undo, Redo, Delete, Search, Clear, Separator, Glyph, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum FilterButtonShowMode { Default, Button, SmartTag }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum CheckStyles { Standard, Radio }
    public enum BestFitMode { None, BestFit, BestFitResizePopup }
    public enum SearchMode { OnlyInPopup, AutoComplete, AutoFilter }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines pKind) { Kind = pKind; Enabled = true; Visible = true; Width = -1; Caption = ""; }
        /// <summary>
        /// pAppearance, pSuperTip and pEnableImageTransparency are ignored here, while DevExpress's
        /// EditorButton keeps the appearance and super tip it is given.
        /// </summary>
        public EditorButton(ButtonPredefines pKind, string pCaption, int pWidth, bool pEnabled, bool pVisible, bool pIsLeft,
            ImageLocation pImageLocation, Image pImage, KeyShortcut pShortcut, AppearanceObject pAppearance,
            string pToolTip, object pTag, object pSuperTip, bool pEnableImageTransparency)
        {
            Kind = pKind; Caption = pCaption ?? ""; Width = pWidth; Enabled = pEnabled; Visible = pVisible; IsLeft = pIsLeft;
            ImageLocation = pImageLocation; Image = pImage; Shortcut = pShortcut; ToolTip = pToolTip; Tag = pTag;
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; }

        // Text a plain button shows for this kind.
        public string GetDisplayCaption()
        {
            if (!string.IsNullOrEmpty(Caption)) return Caption;
            switch (Kind)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "▼";
                case ButtonPredefines.Delete: case ButtonPredefines.Close: case ButtonPredefines.Clear: return "×";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Search: return "?";
                default: return "...";
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        public EditorButton this[int index] { get { return (EditorButton)List[index]; } }
        public int Add(EditorButton pButton) { pButton.Index = List.Count; return List.Add(pButton); }
        public void AddRange(EditorButton[] pButtons) { foreach (EditorButton _Button in pButtons) Add(_Button); }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton pButton) { Button = pButton; }
        public EditorButton Button { get; private set; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() : this("", "", 0) { }
        public LookUpColumnInfo(string pFieldName) : this(pFieldName, pFieldName, 0) { }
        public LookUpColumnInfo(string pFieldName, string pCaption) : this(pFieldName, pCaption, 0) { }
        public LookUpColumnInfo(string pFieldName, string pCaption, int pWidth) { FieldName = pFieldName; Caption = pCaption; Width = pWidth; Visible = true; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public bool Visible { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
    }

    public class LookUpColumnInfoCollection : CollectionBase
    {
        public LookUpColumnInfo this[int index] { get { return (LookUpColumnInfo)List[index]; } }
        public LookUpColumnInfo this[string pFieldName]
        {
            get { foreach (LookUpColumnInfo _Info in List) if (string.Equals(_Info.FieldName, pFieldName, StringComparison.OrdinalIgnoreCase)) return _Info; return null; }
        }
        public int Add(LookUpColumnInfo pInfo) { return List.Add(pInfo); }
        public void AddRange(LookUpColumnInfo[] pInfos) { foreach (LookUpColumnInfo _Info in pInfos) Add(_Info); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object pValue, string pDescription) { Value = pValue; Description = pDescription; Enabled = true; }
        public object Value { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public override string ToString() { return Description; }
    }

    public class RadioGroupItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        public RadioGroupItem this[int index] { get { return (RadioGroupItem)List[index]; } }
        public int Add(RadioGroupItem pItem) { return List.Add(pItem); }
        public void AddRange(RadioGroupItem[] pItems) { foreach (RadioGroupItem _Item in pItems) List.Add(_Item); }
        public int GetItemIndexByValue(object pValue)
        {
            for (int i = 0; i < List.Count; i++) if (Equals(this[i].Value, pValue)) return i;
            return -1;
        }
        protected override void OnInsertComplete(int index, object value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ComboBoxItemCollection : CollectionBase
    {
        public event EventHandler CollectionChanged;
        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object pItem) { return List.Add(pItem); }
        public void AddRange(object[] pItems) { foreach (object _Item in pItems) List.Add(_Item); }
        public void AddRange(ICollection pItems) { foreach (object _Item in pItems) List.Add(_Item); }
        public void Insert(int index, object pItem) { List.Insert(index, pItem); }
        public void Remove(object pItem) { List.Remove(pItem); }
        public bool Contains(object pItem) { return List.Contains(pItem); }
        public int IndexOf(object pItem) { return List.IndexOf(pItem); }
        /// <summary>
        /// BeginUpdate does nothing here, so each Add or Insert still raises CollectionChanged and
        /// EndUpdate raises one more, unlike DevExpress, which holds the change notice back until
        /// EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnInsertComplete(int index, object value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { CollectionChanged?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { CollectionChanged?.Invoke(this, EventArgs.Empty); }
    }

    public class ChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ChangingEventArgs(object pOldValue, object pNewValue) { OldValue = pOldValue; NewValue = pNewValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
}
