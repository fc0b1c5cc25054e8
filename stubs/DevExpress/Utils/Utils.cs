// Stand-in for DevExpress.Utils (DevExpress WinForms common types): alignments, formats, appearance objects.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Plain data types for alignment, format and appearance settings: AppearanceObject holds font,
    /// colours and text options, raising Changed on each set (TextOptions reports back through its
    /// Owner), and FormatInfo renders a value as text through its format string.
    /// </summary>
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum DefaultBoolean { True, False, Default }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public struct PointFloat
    {
        public PointFloat(float x, float y) { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
        public PointF ToPointF() { return new PointF(X, Y); }
    }

    public class KeyShortcut
    {
        public KeyShortcut() : this(Keys.None) { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; set; }
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        internal AppearanceObject Owner;
        HorzAlignment _HAlignment; VertAlignment _VAlignment; WordWrap _WordWrap;
        public HorzAlignment HAlignment { get { return _HAlignment; } set { _HAlignment = value; Touch(); } }
        public VertAlignment VAlignment { get { return _VAlignment; } set { _VAlignment = value; Touch(); } }
        public WordWrap WordWrap { get { return _WordWrap; } set { _WordWrap = value; Touch(); } }
        public Trimming Trimming { get; set; }
        void Touch() { if (Owner != null) { Owner.Options.UseTextOptions = true; Owner.RaiseChanged(); } }

        public ContentAlignment ToContentAlignment()
        {
            int _Col = HAlignment == HorzAlignment.Center ? 1 : HAlignment == HorzAlignment.Far ? 2 : 0;
            int _Row = VAlignment == VertAlignment.Top ? 0 : VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (_Row * 4 + _Col));
        }
    }

    // Font/colours/text options of one visual element; setting a value turns its Use* option on.
    public class AppearanceObject
    {
        Font _Font; Color _ForeColor = Color.Empty, _BackColor = Color.Empty, _BackColor2 = Color.Empty, _BorderColor = Color.Empty;
        public AppearanceObject() { TextOptions = new TextOptions { Owner = this }; Options = new AppearanceOptions(); }
        public event EventHandler Changed;
        internal void RaiseChanged() { Changed?.Invoke(this, EventArgs.Empty); }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Font Font { get { return _Font ?? Control.DefaultFont; } set { _Font = value; Options.UseFont = value != null; RaiseChanged(); } }
        public Color ForeColor { get { return _ForeColor; } set { _ForeColor = value; Options.UseForeColor = !value.IsEmpty; RaiseChanged(); } }
        public Color BackColor { get { return _BackColor; } set { _BackColor = value; Options.UseBackColor = !value.IsEmpty; RaiseChanged(); } }
        public Color BackColor2 { get { return _BackColor2; } set { _BackColor2 = value; RaiseChanged(); } }
        public Color BorderColor { get { return _BorderColor; } set { _BorderColor = value; Options.UseBorderColor = !value.IsEmpty; RaiseChanged(); } }
        public Image Image { get; set; }
        public void Assign(AppearanceObject pSource)
        {
            // Assign copies neither BackColor2, Image, Trimming, Options.UseBorderColor nor
            // Options.UseImage, while DevExpress's AppearanceObject.Assign copies the whole source
            // appearance.
            _Font = pSource._Font; _ForeColor = pSource._ForeColor; _BackColor = pSource._BackColor; _BorderColor = pSource._BorderColor;
            Options.UseFont = pSource.Options.UseFont; Options.UseForeColor = pSource.Options.UseForeColor;
            Options.UseBackColor = pSource.Options.UseBackColor; Options.UseTextOptions = pSource.Options.UseTextOptions;
            TextOptions.HAlignment = pSource.TextOptions.HAlignment; TextOptions.VAlignment = pSource.TextOptions.VAlignment;
            TextOptions.WordWrap = pSource.TextOptions.WordWrap;
            RaiseChanged();
        }
        public void Reset() { _Font = null; _ForeColor = _BackColor = _BorderColor = Color.Empty; Options.UseFont = Options.UseForeColor = Options.UseBackColor = Options.UseTextOptions = false; RaiseChanged(); }

        // Applies the used values onto a DataGridView cell style.
        public void ApplyTo(DataGridViewCellStyle pStyle)
        {
            if (Options.UseFont && _Font != null) pStyle.Font = _Font;
            if (Options.UseForeColor && !_ForeColor.IsEmpty) pStyle.ForeColor = _ForeColor;
            if (Options.UseBackColor && !_BackColor.IsEmpty) pStyle.BackColor = _BackColor;
            if (Options.UseTextOptions && TextOptions.HAlignment != HorzAlignment.Default)
                pStyle.Alignment = (DataGridViewContentAlignment)TextOptions.ToContentAlignment();
            if (Options.UseTextOptions && TextOptions.WordWrap != WordWrap.Default)
                pStyle.WrapMode = TextOptions.WordWrap == WordWrap.Wrap ? DataGridViewTriState.True : DataGridViewTriState.False;
        }
    }

    public class SerializableAppearanceObject : AppearanceObject { }

    // Format type + format string, turning a value into display text.
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public bool IsEmpty { get { return string.IsNullOrEmpty(FormatString); } }

        public string GetDisplayText(object pValue)
        {
            if (pValue == null || pValue == DBNull.Value) return "";
            if (!string.IsNullOrEmpty(FormatString) && pValue is IFormattable)
            {
                try
                {
                    return FormatString.Contains("{") ? string.Format(CultureInfo.CurrentCulture, FormatString, pValue)
                                                     : ((IFormattable)pValue).ToString(FormatString, CultureInfo.CurrentCulture);
                }
                catch (FormatException) { }
            }
            return Convert.ToString(pValue, CultureInfo.CurrentCulture);
        }
    }

    public class OptionsLayoutBase
    {
        public static OptionsLayoutBase FullLayout { get { return new OptionsLayoutBase(); } }
    }
}
