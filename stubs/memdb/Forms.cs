// Stand-in for memdb.controls.menuform and memdb.controls.editform (the maker's forms library):
// a window of big buttons in columns, and a window with a button bar around one content control.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace memdb.controls
{
    public class menuform : Form
    {
        const int CellWidth = 240, CellHeight = 64, Gap = 10;

        readonly Label aTitle = new Label();
        readonly Panel aButtonPanel = new Panel();
        // A null button is an empty cell (AddButtonSpace).
        readonly List<button> _Items = new List<button>();

        public int Columns { get; set; } = 2;

        public string Title
        {
            get { return aTitle.Text; }
            set { aTitle.Text = value ?? ""; }
        }

        public menuform()
        {
            KeyPreview = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            aTitle.Dock = DockStyle.Top;
            aTitle.Height = 50;
            aTitle.TextAlign = ContentAlignment.MiddleCenter;
            aTitle.Font = new Font("Microsoft JhengHei UI", 16F, FontStyle.Bold);
            aButtonPanel.Dock = DockStyle.Fill;
            aButtonPanel.AutoScroll = true;
            Controls.Add(aButtonPanel);
            Controls.Add(aTitle);
        }

        // pExtra is kept on the button's Tag. The handler gets sender = the button and Args = pArgs.
        public button AddButton(string pCaption, string pImageKey, Keys pShortcut, int pWidthCount, EventHandler<ButtonClickArgs> pHandler, object pArgs, bool pEnabled, string pExtra = "")
        {
            button _Button = button.Create(pCaption, pImageKey, pShortcut, pEnabled);
            _Button.WidthCount = Math.Max(1, pWidthCount);
            _Button.Tag = pExtra;
            _Button.Font = new Font("Microsoft JhengHei UI", 14F);
            _Button.Click += (sender, e) =>
            {
                if (pHandler != null) pHandler(_Button, new ButtonClickArgs() { Args = pArgs, MainForm = this });
            };
            _Items.Add(_Button);
            return _Button;
        }

        public void AddButtonSpace(int pCount)
        {
            for (int i = 0; i < pCount; i++) _Items.Add(null);
        }

        // Places the buttons row by row in Columns columns (a button takes WidthCount cells) and fits the window to them.
        public void RefreshButton()
        {
            aTitle.Visible = !string.IsNullOrEmpty(aTitle.Text);
            aButtonPanel.SuspendLayout();
            aButtonPanel.Controls.Clear();
            int _Columns = Math.Max(1, Columns), _Col = 0, _Row = 0;
            foreach (button _Button in _Items)
            {
                int _Width = _Button == null ? 1 : Math.Min(_Button.WidthCount, _Columns);
                if (_Col + _Width > _Columns) { _Col = 0; _Row++; }
                if (_Button != null)
                {
                    _Button.SetBounds(Gap + _Col * (CellWidth + Gap), Gap + _Row * (CellHeight + Gap), _Width * CellWidth + (_Width - 1) * Gap, CellHeight);
                    aButtonPanel.Controls.Add(_Button);
                }
                _Col += _Width;
            }
            int _Rows = _Row + (_Col > 0 ? 1 : 0);
            aButtonPanel.ResumeLayout();
            ClientSize = new Size(Gap + _Columns * (CellWidth + Gap), Gap + _Rows * (CellHeight + Gap) + (aTitle.Visible ? aTitle.Height : 0));
        }

        // Shows this menu beside pOwner with pColumns columns.
        public void ShowForm(Form pOwner, string pCaption, string pColumns)
        {
            int _Columns;
            if (int.TryParse(pColumns, out _Columns) && _Columns > 0) Columns = _Columns;
            Text = pCaption;
            if (string.IsNullOrEmpty(Title)) Title = pCaption;
            if (pOwner != null) Icon = pOwner.Icon;
            RefreshButton();
            if (pOwner != null) Show(pOwner); else Show();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Lay out again after any auto-scaling of the designer code.
            RefreshButton();
            base.OnLoad(e);
        }
    }

    public class editform : Form
    {
        readonly Panel aButtonPanel = new Panel();
        readonly FlowLayoutPanel aLeftPanel = new FlowLayoutPanel();
        readonly FlowLayoutPanel aRightPanel = new FlowLayoutPanel();
        readonly List<button> _LeftButtons = new List<button>();
        readonly List<button> _RightButtons = new List<button>();
        Label aLabel = null;
        bool _LabelLeft = false;
        Control _Content = null;

        public editform()
        {
            KeyPreview = true;
            StartPosition = FormStartPosition.CenterScreen;
            aButtonPanel.Height = 54;
            aButtonPanel.Dock = DockStyle.Bottom;
            aButtonPanel.Padding = new Padding(4);
            aRightPanel.Dock = DockStyle.Right;
            aRightPanel.FlowDirection = FlowDirection.LeftToRight;
            aRightPanel.WrapContents = false;
            aLeftPanel.Dock = DockStyle.Fill;
            aLeftPanel.WrapContents = false;
            aButtonPanel.Controls.Add(aLeftPanel);
            aButtonPanel.Controls.Add(aRightPanel);
            Controls.Add(aButtonPanel);
        }

        public DockStyle ButtonPanelDockStyle
        {
            get { return aButtonPanel.Dock; }
            set { aButtonPanel.Dock = value; }
        }

        // pLeft: true for the command group at the left of the bar, false for the group at the right (save/close).
        public button AddButton(string pCaption, string pImageKey, Keys pShortcut, bool pLeft = true, EventHandler<ButtonClickArgs> pHandler = null, object pArgs = null, bool pEnabled = true)
        {
            button _Button = button.Create(pCaption, pImageKey, pShortcut, pEnabled);
            _Button.Size = new Size(Math.Max(100, TextRenderer.MeasureText(_Button.Text, _Button.Font).Width + 20), 42);
            _Button.Margin = new Padding(3, 2, 3, 2);
            _Button.Click += (sender, e) =>
            {
                if (pHandler != null) pHandler(_Button, new ButtonClickArgs() { Args = pArgs, ContentControl = _Content, MainForm = this });
            };
            (pLeft ? _LeftButtons : _RightButtons).Add(_Button);
            return _Button;
        }

        // A caption in the bar, at the right end unless pLeft.
        public void AddLabel(string pText, bool pLeft = false)
        {
            aLabel = new Label();
            aLabel.Text = pText;
            aLabel.AutoSize = true;
            aLabel.Font = new Font("Microsoft JhengHei UI", 14F, FontStyle.Bold);
            aLabel.Margin = new Padding(10, 10, 10, 0);
            _LabelLeft = pLeft;
        }

        public void RefreshButton()
        {
            aLeftPanel.Controls.Clear();
            aRightPanel.Controls.Clear();
            if (aLabel != null) (_LabelLeft ? aLeftPanel : aRightPanel).Controls.Add(aLabel);
            foreach (button _Button in _LeftButtons) aLeftPanel.Controls.Add(_Button);
            int _Width = aLabel != null && !_LabelLeft ? aLabel.PreferredWidth + 20 : 0;
            foreach (button _Button in _RightButtons)
            {
                aRightPanel.Controls.Add(_Button);
                _Width += _Button.Width + 6;
            }
            aRightPanel.Width = _Width + 4;
        }

        // The content fills the window; pFitForm sizes the window to the content's own size.
        public void AddContent(Control pControl, bool pFitForm = false)
        {
            Size _Size = pControl.Size;
            if (_Content != null) Controls.Remove(_Content);
            _Content = pControl;
            pControl.Dock = DockStyle.Fill;
            Controls.Add(pControl);
            ArrangeDock();
            if (pFitForm) ClientSize = new Size(Math.Max(_Size.Width, 400), _Size.Height + aButtonPanel.Height);
        }

        // The caller owns the content (a panel may be shown again in another window): it is taken out
        // before the window disposes its children.
        protected override void Dispose(bool disposing)
        {
            if (disposing && _Content != null) Controls.Remove(_Content);
            base.Dispose(disposing);
        }

        // A search panel beside the content: at the left, or at the top when it is wider than high.
        public void AddSearch(Control pControl)
        {
            pControl.Dock = pControl.Width > pControl.Height ? DockStyle.Top : DockStyle.Left;
            Controls.Add(pControl);
            ArrangeDock();
        }

        public void AddFooter(Control pControl)
        {
            pControl.Dock = DockStyle.Bottom;
            Controls.Add(pControl);
            ArrangeDock();
        }

        // The button bar docks first (outermost) and the content last (fills what is left).
        void ArrangeDock()
        {
            aButtonPanel.SendToBack();
            if (_Content != null) _Content.BringToFront();
        }
    }
}
