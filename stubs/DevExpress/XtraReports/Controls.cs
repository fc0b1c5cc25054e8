// Stand-in for DevExpress XtraReports (DevExpress.XtraReports.UI report controls): labels, panels, lines,
// page info, picture boxes, cross-band boxes, data bindings, summaries and formatting rules.
// The controls only hold what the report designers set; XtraReport.CreateDocument turns them into text lines.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum XRColumnSortOrder { None, Ascending, Descending }
    public enum SummaryRunning { None, Group, Page, Report }
    public enum ProcessDuplicatesMode { Leave, Merge, Suppress, SuppressAndShrink }
    public enum GroupUnion { None, WholePage, WithFirstDetail }

    public class XRCollection<T> : Collection<T>
    {
        public void AddRange(IEnumerable<T> pItems)
        {
            foreach (T _Item in pItems)
                Add(_Item);
        }
    }

    public class XRControlCollection : XRCollection<XRControl>
    {
        readonly XRControl _Owner;
        public XRControlCollection(XRControl pOwner) { _Owner = pOwner; }
        protected override void InsertItem(int pIndex, XRControl pItem)
        {
            pItem.Parent = _Owner;
            base.InsertItem(pIndex, pItem);
        }
        public XRControl this[string pName]
        {
            get
            {
                foreach (XRControl _Control in this)
                    if (_Control.Name == pName) return _Control;
                return null;
            }
        }
    }

    public class StylePriority
    {
        public bool UseBorders { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
        public bool UseTextAlignment { get; set; } = true;
        public bool UsePadding { get; set; } = true;
        public bool UseFont { get; set; } = true;
    }

    // One report element. Location and size are in report units (1/100 inch by default).
    public class XRControl : Component
    {
        float _X, _Y, _Width = 100F, _Height = 23F;
        bool _Visible = true;

        public XRControl()
        {
            Controls = new XRControlCollection(this);
            DataBindings = new XRBindingCollection();
            FormattingRules = new XRCollection<FormattingRule>();
            StylePriority = new StylePriority();
        }

        public string Name { get; set; }
        public virtual string Text { get; set; } = "";
        public bool Visible { get { return _Visible; } set { _Visible = value; } }
        public XRControl Parent { get; internal set; }
        public XRControlCollection Controls { get; private set; }
        public XRBindingCollection DataBindings { get; private set; }
        public XRCollection<FormattingRule> FormattingRules { get; private set; }
        public StylePriority StylePriority { get; private set; }
        public object Tag { get; set; }

        public PointFloat LocationFloat { get { return new PointFloat(_X, _Y); } set { _X = value.X; _Y = value.Y; } }
        public SizeF SizeF { get { return new SizeF(_Width, _Height); } set { _Width = value.Width; _Height = value.Height; } }
        internal float LeftF { get { return _X; } }
        internal float TopF { get { return _Y; } }
        public virtual float WidthF { get { return _Width; } set { _Width = value; } }
        public virtual float HeightF { get { return _Height; } set { _Height = value; } }

        public Font Font { get; set; }
        public BorderSide Borders { get; set; }
        public float BorderWidth { get; set; }
        public PaddingInfo Padding { get; set; }
        public TextAlignment TextAlignment { get; set; } = TextAlignment.TopLeft;
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool Multiline { get; set; }
        public bool KeepTogether { get; set; }

        // Runs before the control (or band) is put on the page; handlers may change Text or Visible, or cancel.
        public event PrintEventHandler BeforePrint;
        internal bool RaiseBeforePrint()
        {
            PrintEventArgs _Args = new PrintEventArgs();
            BeforePrint?.Invoke(this, _Args);
            return !_Args.Cancel;
        }

        // Last text printed by this control, for ProcessDuplicatesMode.
        internal string LastPrinted;
    }

    public class XRLabel : XRControl
    {
        public XRSummary Summary { get; set; }
        public ProcessDuplicatesMode ProcessDuplicatesMode { get; set; }
    }

    public class XRPanel : XRControl { }

    public class XRLine : XRControl
    {
        public DashStyle LineStyle { get; set; }
    }

    public class XRPageInfo : XRLabel
    {
        // {0} = page number, {1} = page count.
        public string Format { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    public class XRCrossBandControl : XRControl
    {
        public Band StartBand { get; set; }
        public Band EndBand { get; set; }
        public PointFloat StartPointFloat { get; set; }
        public PointFloat EndPointFloat { get; set; }
    }

    public class XRCrossBandBox : XRCrossBandControl { }

    // A bound property: DataMember is "column" or "relation.column" or "table.relation.column".
    public class XRBinding
    {
        public XRBinding(string pPropertyName, object pDataSource, string pDataMember) : this(pPropertyName, pDataSource, pDataMember, "") { }
        public XRBinding(string pPropertyName, object pDataSource, string pDataMember, string pFormatString)
        {
            PropertyName = pPropertyName;
            DataSource = pDataSource;
            DataMember = pDataMember ?? "";
            FormatString = pFormatString ?? "";
        }
        public string PropertyName { get; set; }
        public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FormatString { get; set; }
    }

    public class XRBindingCollection : XRCollection<XRBinding>
    {
        public XRBinding Add(string pPropertyName, object pDataSource, string pDataMember)
        {
            return Add(pPropertyName, pDataSource, pDataMember, "");
        }
        public XRBinding Add(string pPropertyName, object pDataSource, string pDataMember, string pFormatString)
        {
            XRBinding _Binding = new XRBinding(pPropertyName, pDataSource, pDataMember, pFormatString);
            Add(_Binding);
            return _Binding;
        }
        public XRBinding this[string pPropertyName]
        {
            get
            {
                foreach (XRBinding _Binding in this)
                    if (string.Equals(_Binding.PropertyName, pPropertyName, StringComparison.OrdinalIgnoreCase)) return _Binding;
                return null;
            }
        }
    }

    // Sum of the label's bound column over the running scope.
    public class XRSummary
    {
        /// <summary>
        /// There is no summary function here, so the renderer always sums; the library's summary
        /// also counts, averages and more, with Sum only as the default.
        /// </summary>
        public SummaryRunning Running { get; set; }
        public string FormatString { get; set; } = "";
    }

    public class FormattingRule : Component
    {
        public string Name { get; set; }
        public string Condition { get; set; } = "";
        public string DataMember { get; set; } = "";
        public object DataSource { get; set; }
        public Formatting Formatting { get; } = new Formatting();
    }

    public class Formatting
    {
        public DefaultBoolean Visible { get; set; } = DefaultBoolean.Default;
    }

    public class XRControlStyle : Component
    {
        public string Name { get; set; }
    }

    public class GroupField
    {
        public GroupField() { }
        public GroupField(string pFieldName) : this(pFieldName, XRColumnSortOrder.Ascending) { }
        public GroupField(string pFieldName, XRColumnSortOrder pSortOrder)
        {
            FieldName = pFieldName; SortOrder = pSortOrder;
        }
        public string FieldName { get; set; }
        public XRColumnSortOrder SortOrder { get; set; } = XRColumnSortOrder.Ascending;
    }
}
