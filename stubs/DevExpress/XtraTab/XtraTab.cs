// Stand-in for DevExpress.XtraTab (DevExpress WinForms tab control): XtraTabControl over a
// Windows Forms TabControl, XtraTabPage over TabPage, with the page appearances the program sets.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class PageAppearance
    {
        public AppearanceObject Header { get; } = new AppearanceObject();
        public AppearanceObject HeaderActive { get; } = new AppearanceObject();
        public AppearanceObject HeaderDisabled { get; } = new AppearanceObject();
        public AppearanceObject HeaderHotTracked { get; } = new AppearanceObject();
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { Appearance = new PageAppearance(); Appearance.PageClient.Changed += (s, e) => ApplyAppearance(); }
        public XtraTabPage(string pText) : this() { Text = pText; }
        public PageAppearance Appearance { get; private set; }
        /// <summary>
        /// In XtraTab, changing PageVisible shows or hides the tab at once. In this stub it is a
        /// plain flag that takes effect only at the next SyncPages, which runs when pages are
        /// added, removed or moved, or at EndInit.
        /// </summary>
        public bool PageVisible { get; set; } = true;
        /// <summary>
        /// PageEnabled maps to TabPage.Enabled, which disables the page's controls but, unlike
        /// XtraTab, leaves its tab header selectable.
        /// </summary>
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }
        public XtraTabControl TabControl { get; internal set; }

        internal void ApplyAppearance()
        {
            AppearanceObject _Client = Appearance.PageClient;
            if (_Client.Options.UseBackColor && !_Client.BackColor.IsEmpty) { UseVisualStyleBackColor = false; BackColor = _Client.BackColor; }
            if (_Client.Options.UseForeColor && !_Client.ForeColor.IsEmpty) ForeColor = _Client.ForeColor;
            if (_Client.Options.UseFont && !Equals(Font, _Client.Font)) Font = _Client.Font;
        }
    }

    // The pages of an XtraTabControl, kept in step with the inner TabControl's pages.
    public class XtraTabPageCollection : CollectionBase
    {
        private readonly XtraTabControl fOwner;
        internal XtraTabPageCollection(XtraTabControl pOwner) { fOwner = pOwner; }

        public XtraTabPage this[int index] { get { return (XtraTabPage)List[index]; } }
        public int Add(XtraTabPage pPage) { return List.Add(pPage); }
        public XtraTabPage Add(string pText) { XtraTabPage _Page = new XtraTabPage(pText); List.Add(_Page); return _Page; }
        public void AddRange(XtraTabPage[] pPages) { foreach (XtraTabPage _Page in pPages) List.Add(_Page); }
        public void Insert(int index, XtraTabPage pPage) { List.Insert(index, pPage); }
        public void Remove(XtraTabPage pPage) { List.Remove(pPage); }
        public bool Contains(XtraTabPage pPage) { return List.Contains(pPage); }
        public int IndexOf(XtraTabPage pPage) { return List.IndexOf(pPage); }

        // Moves a page to a new place; an index past the end puts it last.
        public void Move(int pNewIndex, XtraTabPage pPage)
        {
            if (!List.Contains(pPage)) return;
            InnerList.Remove(pPage);
            int _Index = Math.Max(0, Math.Min(pNewIndex, InnerList.Count));
            InnerList.Insert(_Index, pPage);
            fOwner.SyncPages();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            XtraTabPage _Page = (XtraTabPage)value;
            _Page.TabControl = fOwner;
            fOwner.SyncPages();
        }
        protected override void OnRemoveComplete(int index, object value) { ((XtraTabPage)value).TabControl = null; fOwner.SyncPages(); }
        protected override void OnClearComplete() { fOwner.SyncPages(); }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage pPrevPage, XtraTabPage pPage) { PrevPage = pPrevPage; Page = pPage; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class TabPageChangingEventArgs : TabPageChangedEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage pPrevPage, XtraTabPage pPage) : base(pPrevPage, pPage) { }
        public bool Cancel { get; set; }
    }
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class XtraTabControl : Control, ISupportInitialize
    {
        private readonly TabControl fTabControl;
        private XtraTabPage fSelectedPage;
        private bool fSyncing;

        public XtraTabControl()
        {
            fTabControl = new TabControl { Dock = DockStyle.Fill };
            Controls.Add(fTabControl);
            TabPages = new XtraTabPageCollection(this);
            Appearance = new AppearanceObject();
            AppearancePage = new PageAppearance();
            Appearance.Changed += (s, e) => ApplyAppearance();
            AppearancePage.Header.Changed += (s, e) => ApplyAppearance();
            fTabControl.Selecting += (s, e) =>
            {
                if (fSyncing) return;
                TabPageChangingEventArgs _Args = new TabPageChangingEventArgs(fSelectedPage, e.TabPage as XtraTabPage);
                SelectedPageChanging?.Invoke(this, _Args);
                if (_Args.Cancel) e.Cancel = true;
            };
            fTabControl.SelectedIndexChanged += (s, e) => { if (!fSyncing) SetSelected(fTabControl.SelectedTab as XtraTabPage); };
            Size = new Size(300, 200);
        }

        public XtraTabPageCollection TabPages { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public PageAppearance AppearancePage { get; private set; }
        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;

        public XtraTabPage SelectedTabPage
        {
            get { return fSelectedPage; }
            set
            {
                if (value != null && TabPages.Contains(value)) { fTabControl.SelectedTab = value; SetSelected(value); }
                else fSelectedPage = value;   // set by a designer before its pages are added
            }
        }

        public int SelectedTabPageIndex
        {
            get { return fSelectedPage == null ? -1 : TabPages.IndexOf(fSelectedPage); }
            set { if (value >= 0 && value < TabPages.Count) SelectedTabPage = TabPages[value]; }
        }

        private void SetSelected(XtraTabPage pPage)
        {
            if (pPage == fSelectedPage) return;
            XtraTabPage _Prev = fSelectedPage;
            fSelectedPage = pPage;
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(_Prev, pPage));
        }

        internal void SyncPages()
        {
            fSyncing = true;
            try
            {
                fTabControl.SuspendLayout();
                fTabControl.TabPages.Clear();
                foreach (XtraTabPage _Page in TabPages)
                {
                    if (_Page.PageVisible) fTabControl.TabPages.Add(_Page);
                    _Page.ApplyAppearance();
                }
                fTabControl.ResumeLayout();
                if (fSelectedPage != null && fTabControl.TabPages.Contains(fSelectedPage)) fTabControl.SelectedTab = fSelectedPage;
                else fSelectedPage = fTabControl.SelectedTab as XtraTabPage;
            }
            finally { fSyncing = false; }
        }

        /// <summary>
        /// Only the header font reaches the inner TabControl. Header colours set in Appearance or
        /// AppearancePage are ignored here, unlike XtraTab.
        /// </summary>
        private void ApplyAppearance()
        {
            Font _Font = AppearancePage.Header.Options.UseFont ? AppearancePage.Header.Font : (Appearance.Options.UseFont ? Appearance.Font : null);
            if (_Font != null && !Equals(fTabControl.Font, _Font)) fTabControl.Font = _Font;
        }

        public void BeginInit() { }
        public void EndInit() { SyncPages(); ApplyAppearance(); }
    }
}
