// Stand-in for DevExpress.XtraGrid (DevExpress grid control): the GridControl hosts its MainView (a GridView
// drawn by a DataGridView), holds the data source and the repository items; plus the format rules and the
// namespaces src/ only names in using lines.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid
{
    public class ControlNavigator
    {
        public Padding Margin { get; set; }
        public bool Visible { get; set; }
    }

    public class ViewRepositoryCollection : CollectionBase
    {
        public BaseView this[int index] { get { return (BaseView)List[index]; } }
        public void Add(BaseView pView) { if (!List.Contains(pView)) List.Add(pView); }
        public void AddRange(BaseView[] pViews) { foreach (BaseView _View in pViews) Add(_View); }
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        public const int InvalidRowHandle = int.MinValue;
        public const int NewItemRowHandle = int.MinValue + 1;
        public const int AutoFilterRowHandle = int.MinValue + 2;

        BaseView fMainView;
        object fDataSource;
        int fUpdateCount;

        public GridControl()
        {
            ViewCollection = new ViewRepositoryCollection();
            RepositoryItems = new RepositoryItemCollection();
            EmbeddedNavigator = new ControlNavigator();
            Size = new Size(400, 200);
        }

        public ViewRepositoryCollection ViewCollection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; private set; }
        public ControlNavigator EmbeddedNavigator { get; private set; }
        /// <summary>
        /// UseEmbeddedNavigator and EmbeddedNavigator are only stored and no navigator is ever
        /// drawn, whereas DevExpress shows the navigator at the bottom of the grid when
        /// UseEmbeddedNavigator is true.
        /// </summary>
        public bool UseEmbeddedNavigator { get; set; }
        public string DataMember { get; set; }

        public BaseView MainView
        {
            get { return fMainView; }
            set
            {
                if (fMainView == value) return;
                if (fMainView != null) Controls.Remove(fMainView.HostControl);
                fMainView = value;
                if (value != null)
                {
                    ViewCollection.Add(value);
                    value.GridControl = this;
                    Control _Host = value.HostControl;
                    _Host.Dock = DockStyle.Fill;
                    Controls.Add(_Host);
                    value.SetDataSource(fDataSource);
                }
            }
        }
        public BaseView DefaultView { get { return fMainView; } }
        /// <summary>
        /// FocusedView always reads as MainView and a value set to it is dropped, unlike
        /// DevExpress, where it can be a detail view and setting it moves focus to that view.
        /// </summary>
        public BaseView FocusedView { get { return fMainView; } set { } }

        public object DataSource
        {
            get { return fDataSource; }
            set { fDataSource = value; if (fMainView != null) fMainView.SetDataSource(value); }
        }

        public void RefreshDataSource() { if (fMainView != null) fMainView.SetDataSource(fDataSource); }

        public void BeginUpdate() { fUpdateCount++; if (fMainView != null) fMainView.BeginUpdate(); }
        public void EndUpdate() { if (fUpdateCount > 0) fUpdateCount--; if (fMainView != null) fMainView.EndUpdate(); }
        public void BeginInit() { }
        public void EndInit() { }
        /// <summary>
        /// BeginInit, EndInit and ForceInitialize do nothing in this stub, while DevExpress's
        /// ForceInitialize completes the control's initialization at once.
        /// </summary>
        public void ForceInitialize() { }

        public void ExportToXls(string pFile) { if (fMainView != null) fMainView.ExportToXls(pFile); }
    }

    // A conditional appearance of the view: Rule (from XtraEditors) decides, Column or the whole row gets it.
    public class GridFormatRule
    {
        public string Name { get; set; }
        public GridColumn Column { get; set; }
        public GridColumn ColumnApplyTo { get; set; }
        public bool ApplyToRow { get; set; }
        public bool Enabled { get; set; } = true;
        public bool StopIfTrue { get; set; }
        public FormatConditionRuleBase Rule { get; set; }
        public object Tag { get; set; }
    }

    public class GridFormatRuleCollection : CollectionBase
    {
        public event EventHandler Changed;
        public GridFormatRule this[int index] { get { return (GridFormatRule)List[index]; } }
        public GridFormatRule Add(GridFormatRule pRule) { List.Add(pRule); return pRule; }
        public void AddRange(GridFormatRule[] pRules) { foreach (GridFormatRule _Rule in pRules) Add(_Rule); }
        public void Remove(GridFormatRule pRule) { List.Remove(pRule); }
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnRemoveComplete(int index, object value) { Changed?.Invoke(this, EventArgs.Empty); }
        protected override void OnClearComplete() { Changed?.Invoke(this, EventArgs.Empty); }
    }
}

namespace DevExpress.XtraGrid.Views { public class ViewPlaceholder { } }
namespace DevExpress.XtraGrid.Views.Base.ViewInfo { public class BaseViewInfo { } }
namespace DevExpress.XtraGrid.Views.Grid.ViewInfo { public class GridHitInfo { } }
namespace DevExpress.XtraGrid.Views.Layout { public class LayoutView { } }
namespace DevExpress.XtraGrid.Views.Layout.ViewInfo { public class LayoutViewInfo { } }
namespace DevExpress.XtraGrid.Views.Card.ViewInfo { public class CardViewInfo { } }
namespace DevExpress.XtraGrid.Menu { public class GridViewMenu { } }
namespace DevExpress.XtraGrid.Registrator { public class GridInfoRegistrator { } }
