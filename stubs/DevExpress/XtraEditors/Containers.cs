// Stand-in for the DevExpress.XtraEditors plain controls (DevExpress WinForms): label, panels,
// split container, buttons, list boxes and the Xtra form bases, over Windows Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Windows Forms controls that each carry an AppearanceObject, subscribe to its Changed event
    /// and copy the used font and colours onto themselves through AppearanceHelper, again when the
    /// handle is created or EndInit runs. GroupControl adds a caption band above its display area,
    /// and SplitContainerControl docks two SplitGroupPanels around a Splitter, clamping the fixed
    /// panel's size to the MinSize values on each layout.
    /// </summary>
    internal static class AppearanceHelper
    {
        // Puts the used values of an appearance on a control (only when they differ, so it can run on paint).
        public static void Apply(AppearanceObject pAppearance, Control pControl)
        {
            if (pAppearance == null) return;
            if (pAppearance.Options.UseFont && !Equals(pControl.Font, pAppearance.Font)) pControl.Font = pAppearance.Font;
            if (pAppearance.Options.UseForeColor && pControl.ForeColor != pAppearance.ForeColor) pControl.ForeColor = pAppearance.ForeColor;
            if (pAppearance.Options.UseBackColor && pControl.BackColor != pAppearance.BackColor) pControl.BackColor = pAppearance.BackColor;
        }
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode fAutoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => SyncAppearance();
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }
        public bool LineVisible { get; set; }
        /// <summary>
        /// LineOrientation is stored but never read here: OnPaint draws the line horizontally after
        /// the text, unlike DevExpress, where a vertical orientation draws a vertical line.
        /// </summary>
        public LineOrientation LineOrientation { get; set; }

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return fAutoSizeMode; }
            set { fAutoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitHeight(); }
        }

        private void SyncAppearance()
        {
            AppearanceHelper.Apply(Appearance, this);
            if (Appearance.Options.UseTextOptions)
            {
                ContentAlignment _Align = Appearance.TextOptions.ToContentAlignment();
                if (TextAlign != _Align) TextAlign = _Align;
            }
            FitHeight();
        }

        // Vertical auto size keeps the width and grows the height to the wrapped text.
        private void FitHeight()
        {
            if (fAutoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0) return;
            Size _Size = TextRenderer.MeasureText(Text ?? "", Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            int _Height = _Size.Height + Padding.Vertical;
            if (Height < _Height) Height = _Height;
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); SyncAppearance(); }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); FitHeight(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (LineVisible)
            {
                int _TextWidth = TextRenderer.MeasureText(Text ?? "", Font).Width + Padding.Left;
                int _Y = Height / 2;
                if (_TextWidth < Width) e.Graphics.DrawLine(SystemPens.ControlDark, _TextWidth + 4, _Y, Width - Padding.Right, _Y);
            }
        }
    }

    public enum LineOrientation { Default, Horizontal, Vertical }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles fBorderStyle = BorderStyles.Default;

        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => AppearanceHelper.Apply(Appearance, this);
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public AppearanceObject Appearance { get; private set; }
        /// <summary>
        /// Every value but NoBorder gives the same single-line frame here, unlike DevExpress, which
        /// draws each BorderStyles value, such as Flat, Style3D or Office2003, its own way.
        /// </summary>
        public new BorderStyles BorderStyle
        {
            get { return fBorderStyle; }
            set { fBorderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public void BeginInit() { }
        public void EndInit() { AppearanceHelper.Apply(Appearance, this); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); AppearanceHelper.Apply(Appearance, this); }
    }

    // A panel with a caption band at its top (ShowCaption).
    public class GroupControl : PanelControl
    {
        private bool fShowCaption = true;

        public GroupControl()
        {
            AppearanceCaption = new AppearanceObject();
            AppearanceCaption.Changed += (s, e) => { PerformLayout(); Invalidate(); };
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public AppearanceObject AppearanceCaption { get; private set; }
        public bool ShowCaption { get { return fShowCaption; } set { fShowCaption = value; PerformLayout(); Invalidate(); } }
        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        private Font CaptionFont { get { return AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font; } }
        private int CaptionHeight { get { return fShowCaption ? CaptionFont.Height + 6 : 0; } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle _Rect = base.DisplayRectangle;
                int _Caption = CaptionHeight;
                return new Rectangle(_Rect.X, _Rect.Y + _Caption, _Rect.Width, Math.Max(0, _Rect.Height - _Caption));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!fShowCaption) return;
            Rectangle _Band = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            e.Graphics.FillRectangle(SystemBrushes.ControlLight, _Band);
            Color _Fore = AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor;
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, new Rectangle(4, 0, _Band.Width - 8, _Band.Height), _Fore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    public class SplitGroupPanel : GroupControl
    {
        public SplitGroupPanel() { ShowCaption = false; BorderStyle = BorderStyles.NoBorder; }
        public int MinSize { get; set; }
    }

    // Two panels side by side (Horizontal) or one above the other, with a splitter between them.
    public class SplitContainerControl : Control, ISupportInitialize
    {
        private readonly Splitter fSplitter;
        private bool fHorizontal = true;
        private int fSplitterPosition = 100;
        private SplitPanelVisibility fPanelVisibility = SplitPanelVisibility.Both;
        private SplitFixedPanel fFixedPanel = SplitFixedPanel.Panel1;
        private bool fLayingOut;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Text = "Panel1" };
            Panel2 = new SplitGroupPanel { Text = "Panel2" };
            fSplitter = new Splitter { Width = 5, Height = 5, BackColor = SystemColors.Control };
            Appearance = new AppearanceObject();
            // Docking order: the last added docks first, so the fill panel goes in first.
            Controls.Add(Panel2);
            Controls.Add(fSplitter);
            Controls.Add(Panel1);
            fSplitter.SplitterMoved += (s, e) =>
            {
                if (fLayingOut) return;
                SplitGroupPanel _Fixed = fFixedPanel == SplitFixedPanel.Panel2 ? Panel2 : Panel1;
                fSplitterPosition = fHorizontal ? _Fixed.Width : _Fixed.Height;
                SplitterPositionChanged?.Invoke(this, EventArgs.Empty);
                SplitterMoved?.Invoke(this, EventArgs.Empty);
            };
            Size = new Size(400, 300);
            LayoutPanels();
        }

        public SplitGroupPanel Panel1 { get; private set; }
        public SplitGroupPanel Panel2 { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public event EventHandler SplitterPositionChanged;
        public event EventHandler SplitterMoved;

        public bool Horizontal { get { return fHorizontal; } set { fHorizontal = value; LayoutPanels(); } }
        public int SplitterPosition { get { return fSplitterPosition; } set { fSplitterPosition = value; LayoutPanels(); SplitterPositionChanged?.Invoke(this, EventArgs.Empty); } }
        public SplitPanelVisibility PanelVisibility { get { return fPanelVisibility; } set { fPanelVisibility = value; LayoutPanels(); } }
        public SplitFixedPanel FixedPanel { get { return fFixedPanel; } set { fFixedPanel = value; LayoutPanels(); } }
        public bool IsSplitterFixed { get { return !fSplitter.Enabled; } set { fSplitter.Enabled = !value; fSplitter.Cursor = value ? Cursors.Default : (fHorizontal ? Cursors.VSplit : Cursors.HSplit); } }
        public bool Collapsed
        {
            get { return fPanelVisibility != SplitPanelVisibility.Both; }
            set { PanelVisibility = value ? (fFixedPanel == SplitFixedPanel.Panel2 ? SplitPanelVisibility.Panel1 : SplitPanelVisibility.Panel2) : SplitPanelVisibility.Both; }
        }

        private void LayoutPanels()
        {
            fLayingOut = true;
            SuspendLayout();
            try
            {
                bool _Fix2 = fFixedPanel == SplitFixedPanel.Panel2;
                SplitGroupPanel _Fixed = _Fix2 ? Panel2 : Panel1;
                SplitGroupPanel _Fill = _Fix2 ? Panel1 : Panel2;
                DockStyle _Side = fHorizontal ? (_Fix2 ? DockStyle.Right : DockStyle.Left) : (_Fix2 ? DockStyle.Bottom : DockStyle.Top);
                Controls.SetChildIndex(_Fill, 0);
                Controls.SetChildIndex(fSplitter, 1);
                Controls.SetChildIndex(_Fixed, 2);
                _Fill.Dock = DockStyle.Fill;
                fSplitter.Dock = _Side;
                _Fixed.Dock = _Side;
                // The fixed panel leaves the other one its MinSize, as far as its own MinSize allows.
                int _Size = fSplitterPosition;
                int _Room = (fHorizontal ? ClientSize.Width : ClientSize.Height) - 5 - _Fill.MinSize;
                if (fPanelVisibility == SplitPanelVisibility.Both && _Size > _Room) _Size = Math.Max(_Room, _Fixed.MinSize);
                if (fHorizontal) _Fixed.Width = _Size; else _Fixed.Height = _Size;
                fSplitter.MinSize = Math.Max(1, _Fixed.MinSize);
                fSplitter.MinExtra = Math.Max(1, _Fill.MinSize);
                Panel1.Visible = fPanelVisibility != SplitPanelVisibility.Panel2;
                Panel2.Visible = fPanelVisibility != SplitPanelVisibility.Panel1;
                fSplitter.Visible = fPanelVisibility == SplitPanelVisibility.Both;
                // A panel left alone fills the whole control.
                if (fPanelVisibility == SplitPanelVisibility.Panel1) Panel1.Dock = DockStyle.Fill;
                if (fPanelVisibility == SplitPanelVisibility.Panel2) Panel2.Dock = DockStyle.Fill;
            }
            finally
            {
                ResumeLayout(true);
                fLayingOut = false;
            }
        }

        public void BeginInit() { }
        public void EndInit() { LayoutPanels(); AppearanceHelper.Apply(Appearance, this); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); if (!fLayingOut) LayoutPanels(); }
    }

    public class SimpleButton : Button
    {
        private ImageLocation fImageLocation = ImageLocation.Default;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => AppearanceHelper.Apply(Appearance, this);
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; private set; }
        public ImageLocation ImageLocation
        {
            get { return fImageLocation; }
            set
            {
                fImageLocation = value;
                switch (value)
                {
                    case ImageLocation.TopLeft: ImageAlign = ContentAlignment.TopLeft; break;
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.TopRight: ImageAlign = ContentAlignment.TopRight; break;
                    case ImageLocation.MiddleLeft: case ImageLocation.Default: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case ImageLocation.MiddleCenter: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
                    case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case ImageLocation.BottomLeft: ImageAlign = ContentAlignment.BottomLeft; break;
                    case ImageLocation.BottomCenter: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
                    case ImageLocation.BottomRight: ImageAlign = ContentAlignment.BottomRight; break;
                }
            }
        }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); AppearanceHelper.Apply(Appearance, this); }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public ListBoxControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => AppearanceHelper.Apply(Appearance, this);
            IntegralHeight = false;
        }
        public AppearanceObject Appearance { get; private set; }
        public void BeginInit() { }
        public void EndInit() { AppearanceHelper.Apply(Appearance, this); }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => AppearanceHelper.Apply(Appearance, this);
            IntegralHeight = false;
            CheckOnClick = true;
        }
        public AppearanceObject Appearance { get; private set; }
        public void BeginInit() { }
        public void EndInit() { AppearanceHelper.Apply(Appearance, this); }
    }

    /// <summary>
    /// An empty subclass of Form that applies no skin, unlike DevExpress's XtraForm, which paints
    /// its frame and content with the active skin.
    /// </summary>
    public class XtraForm : Form { }
    public class XtraUserControl : UserControl { }
}
