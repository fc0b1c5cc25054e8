// Stand-in for DevExpress.XtraGrid.Views.Grid.GridView (DevExpress grid view) on a DataGridView.
// Row handles are the indexes of the shown rows (the private DataView "fView" over the data source's table,
// filtered by the data source's own RowFilter and the column filters); GridControl.NewItemRowHandle is the
// row being added: Mono's own new row of a bound DataGridView adds rows twice, so the new-item row is a
// one-row strip under the grid that adds a row to the data source when a value is typed or picked in it.
// Lookup and combo cells are edited in a ComboBox laid over the cell. Summaries, format rules and the CustomDrawCell appearance are applied while cells format.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Grid
{
    public class GridView : ColumnView
    {
        readonly GridColumnCollection fColumns;
        readonly List<GridColumn> fVisibleOrder = new List<GridColumn>();
        Panel fHost;
        DataGridView fGrid, fNewRow;
        bool fNewRowActive;
        PopupBox fPopup;
        FooterPanel fFooter;
        object fDataSource;
        DataView fSource;      // the data source as a DataView (its own RowFilter/Sort are honoured)
        DataView fView;        // the shown rows
        IList fList;           // a non-DataView source
        int fUpdateCount, fDataUpdateCount;
        bool fColumnsDirty = true, fBuilding;
        int fPrevFocused = GridControl.InvalidRowHandle, fStoredFocused = 0;
        CriteriaOperator fExtraFilter;
        bool fActiveFilterEnabled = true;
        Action fPendingSortedEdit;

        public GridView()
        {
            fColumns = new GridColumnCollection(this);
            OptionsBehavior = new GridOptionsBehavior(); OptionsView = new GridOptionsView(); OptionsSelection = new GridOptionsSelection();
            OptionsCustomization = new GridOptionsCustomization(); OptionsMenu = new GridOptionsMenu(); OptionsNavigation = new GridOptionsNavigation();
            OptionsFilter = new GridOptionsFilter();
            Appearance = new GridViewAppearances(); Appearance.Changed += (s, e) => ApplyAppearance();
            FormatRules = new GridFormatRuleCollection(); FormatRules.Changed += (s, e) => Invalidate();
            Name = "";
        }

        public GridView(GridControl pGrid) : this() { GridControl = pGrid; }

        public override GridColumnCollection Columns { get { return fColumns; } }
        public override GridColumnReadOnlyCollection VisibleColumns { get { return new GridColumnReadOnlyCollection(fVisibleOrder); } }
        public GridOptionsBehavior OptionsBehavior { get; private set; }
        public GridOptionsView OptionsView { get; private set; }
        public GridOptionsSelection OptionsSelection { get; private set; }
        public GridOptionsCustomization OptionsCustomization { get; private set; }
        public GridOptionsMenu OptionsMenu { get; private set; }
        public GridOptionsNavigation OptionsNavigation { get; private set; }
        public GridOptionsFilter OptionsFilter { get; private set; }
        public GridViewAppearances Appearance { get; private set; }
        public GridFormatRuleCollection FormatRules { get; private set; }
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        /// <summary>
        /// ViewCaption is only stored and no caption is drawn, while DevExpress shows it above the
        /// rows when the view's caption panel is turned on.
        /// </summary>
        public string ViewCaption { get; set; }
        /// <summary>
        /// RowHeight is stored but never applied; row height comes from the row font in
        /// ApplyAppearance. In DevExpress a positive RowHeight sets the height of the data rows.
        /// </summary>
        public int RowHeight { get; set; } = -1;
        public object DataSource { get { return fDataSource; } }
        public bool IsEditing { get { return fGrid != null && fGrid.IsCurrentCellInEditMode; } }

        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event RowCellClickEventHandler RowCellClick;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event FilterPopupDateEventHandler ShowFilterPopupDate;
        public event InitNewRowEventHandler InitNewRow;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event EventHandler ColumnFilterChanged;
        /// <summary>
        /// Layout is declared but never raised in this stub, whereas DevExpress raises it after the
        /// view's layout changes.
        /// </summary>
        public event EventHandler Layout;

        // ----- host controls -----
        internal override Control HostControl { get { EnsureGrid(); return fHost; } }

        void EnsureGrid()
        {
            if (fGrid != null) return;
            fHost = new Panel();
            fGrid = new GridBox
            {
                Owner = this,
                Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToResizeRows = false, BackgroundColor = SystemColors.Window,
                SelectionMode = DataGridViewSelectionMode.CellSelect, EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
                ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithAutoHeaderText, RowHeadersWidth = 24,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing
            };
            fFooter = new FooterPanel(this) { Dock = DockStyle.Bottom, Visible = false };
            fFilterRow = new Panel { Dock = DockStyle.Top, Visible = false, Height = 24 };
            fHost.Controls.Add(fGrid);
            fHost.Controls.Add(fFilterRow);
            fNewRow = new DataGridView
            {
                Dock = DockStyle.Bottom, Visible = false, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToResizeRows = false, ReadOnly = true,
                ColumnHeadersVisible = false, ScrollBars = ScrollBars.None, RowHeadersWidth = 24, BackgroundColor = SystemColors.Window, MultiSelect = false
            };
            fHost.Controls.Add(fNewRow);
            fHost.Controls.Add(fFooter);
            fNewRow.Enter += (s, e) => { fNewRowActive = true; CheckFocusedRow(); };
            fGrid.Enter += (s, e) => { fNewRowActive = false; CheckFocusedRow(); };
            fNewRow.MouseDown += (s, e) => fNewRow.Focus();
            fNewRow.CellClick += (s, e) => { if (e.ColumnIndex >= 0 && CanEdit(e.ColumnIndex) && IsPopupColumn(e.ColumnIndex)) ShowPopup(fNewRow, 0, e.ColumnIndex, null); };
            fNewRow.CellDoubleClick += (s, e) => { if (e.ColumnIndex >= 0 && CanEdit(e.ColumnIndex)) { if (!IsPopupColumn(e.ColumnIndex)) StartNewRow(e.ColumnIndex, ""); } else RaiseDoubleClick(EventArgs.Empty); };
            fNewRow.KeyPress += (s, e) =>
            {
                DataGridViewCell _Cell = fNewRow.CurrentCell;
                if (_Cell == null || char.IsControl(e.KeyChar) || !CanEdit(_Cell.ColumnIndex)) return;
                e.Handled = true;
                if (IsPopupColumn(_Cell.ColumnIndex)) ShowPopup(fNewRow, 0, _Cell.ColumnIndex, e.KeyChar.ToString());
                else StartNewRow(_Cell.ColumnIndex, e.KeyChar.ToString());
            };
            fNewRow.KeyDown += (s, e) =>
            {
                RaiseKeyDown(e);
                if (e.Handled || fNewRow.CurrentCell == null) return;
                if (e.KeyCode == Keys.F2 && CanEdit(fNewRow.CurrentCell.ColumnIndex)) { e.Handled = true; if (IsPopupColumn(fNewRow.CurrentCell.ColumnIndex)) ShowPopup(fNewRow, 0, fNewRow.CurrentCell.ColumnIndex, null); else StartNewRow(fNewRow.CurrentCell.ColumnIndex, ""); }
                else if (e.KeyCode == Keys.Up && RowCount > 0) { e.Handled = true; fGrid.Focus(); FocusedRowHandle = RowCount - 1; }
            };
            fGrid.ColumnWidthChanged += (s, e) => { if (e.Column.Index < fNewRow.Columns.Count) fNewRow.Columns[e.Column.Index].Width = e.Column.Width; };
            // Mono's grid scrolls by whole columns and does not apply HorizontalScrollingOffset: the strip hides the columns
            // scrolled out of the grid's view, so its cells stay under their headers.
            fGrid.Scroll += (s, e) =>
            {
                if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll)
                    for (int i = 0; i < fNewRow.Columns.Count && i < fGrid.Columns.Count; i++) fNewRow.Columns[i].Visible = fGrid.Columns[i].Visible && fGrid.GetColumnDisplayRectangle(i, false).Width > 0;
            };
            fGrid.CellBeginEdit += (s, e) =>
            {
                if (!IsPopupColumn(e.ColumnIndex)) return;
                e.Cancel = true;
                int _Row = e.RowIndex, _Col = e.ColumnIndex;
                fGrid.BeginInvoke(new Action(() => { if (fPopup == null) ShowPopup(fGrid, _Row, _Col, null); }));
            };
            // An edit of a sorted column is held in the row's edit buffer while the grid commits and moves on, then
            // written, with what its handlers set in the row, once the grid is idle (Mono's grid throws when the row
            // moves under it mid-commit); the row re-sorts then. An edit of another column ends the row's edit at once,
            // so its expression columns, and the footer that its value change repaints, follow it.
            fGrid.CellBeginEdit += (s, e) => { if (!e.Cancel && IsSortedColumn(e.ColumnIndex)) (fGrid.Rows[e.RowIndex].DataBoundItem as DataRowView)?.BeginEdit(); };
            fGrid.CellEndEdit += (s, e) =>
            {
                DataRowView _RowView = e.RowIndex < fGrid.Rows.Count ? fGrid.Rows[e.RowIndex].DataBoundItem as DataRowView : null;
                if (_RowView == null || !_RowView.IsEdit || _RowView.IsNew) return;
                if (!IsSortedColumn(e.ColumnIndex)) { _RowView.EndEdit(); return; }
                object[] _Values = _RowView.Row.ItemArray;
                _RowView.CancelEdit();
                fPendingSortedEdit = () => { fPendingSortedEdit = null; for (int i = 0; i < _Values.Length; i++) if (!_RowView.Row.Table.Columns[i].ReadOnly && !Equals(_RowView[i], _Values[i])) _RowView[i] = _Values[i]; };
                fGrid.BeginInvoke(new Action(WritePendingSortedEdit));
            };
            fGrid.CellClick += (s, e) => { if (e.RowIndex >= 0 && e.ColumnIndex >= 0 && CanEdit(e.ColumnIndex) && IsPopupColumn(e.ColumnIndex)) ShowPopup(fGrid, e.RowIndex, e.ColumnIndex, null); };
            fGrid.Scroll += (s, e) => LayoutFilterRow();
            fGrid.ColumnWidthChanged += (s, e) => LayoutFilterRow();
            fGrid.ColumnDisplayIndexChanged += (s, e) => LayoutFilterRow();
            fGrid.SizeChanged += (s, e) => LayoutFilterRow();
            fGrid.RowHeadersWidthChanged += (s, e) => LayoutFilterRow();
            fGrid.CellFormatting += OnCellFormatting;
            fGrid.CellParsing += OnCellParsing;
            fGrid.DataError += (s, e) => { e.ThrowException = false; };
            fGrid.CurrentCellChanged += (s, e) => CheckFocusedRow();
            fGrid.CellMouseClick += OnCellMouseClick;
            fGrid.CellMouseDoubleClick += (s, e) => { if (e.RowIndex >= 0) RaiseDoubleClick(EventArgs.Empty); };
            fGrid.CellContentClick += OnCellContentClick;
            fGrid.CellValueChanged += OnGridCellValueChanged;
            fGrid.CurrentCellDirtyStateChanged += (s, e) => { if (fGrid.IsCurrentCellDirty && fGrid.CurrentCell is DataGridViewCheckBoxCell) fGrid.CommitEdit(DataGridViewDataErrorContexts.Commit); };
            fGrid.EditingControlShowing += OnEditingControlShowing;
            fGrid.ColumnWidthChanged += (s, e) => { GridColumn _Column = e.Column.Tag as GridColumn; if (_Column != null && !fBuilding) { _Column.SetWidthSilently(e.Column.Width); } fFooter.Invalidate(); };
            fGrid.ColumnDisplayIndexChanged += (s, e) => { if (!fBuilding) SyncOrderFromGrid(); };
            fGrid.Scroll += (s, e) => fFooter.Invalidate();
            fGrid.KeyDown += OnGridKeyDown;
            fGrid.KeyUp += (s, e) => RaiseKeyUp(e);
            fGrid.KeyPress += (s, e) =>
            {
                RaiseKeyPress(e);
                DataGridViewCell _Cell = fGrid.CurrentCell;
                if (e.Handled || _Cell == null || char.IsControl(e.KeyChar) || fGrid.IsCurrentCellInEditMode || !CanEdit(_Cell.ColumnIndex) || !IsPopupColumn(_Cell.ColumnIndex)) return;
                e.Handled = true;
                ShowPopup(fGrid, _Cell.RowIndex, _Cell.ColumnIndex, e.KeyChar.ToString());
            };
            // Mono does not always give the grid the keyboard back after a popup or a dialog: a click takes it.
            fGrid.MouseDown += (s, e) => { if (!fGrid.ContainsFocus) fGrid.Focus(); RaiseMouseDown(e); };
            fGrid.MouseUp += (s, e) => RaiseMouseUp(e);
            fGrid.Click += (s, e) => RaiseClick(e);
            fGrid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            fGrid.DataBindingComplete += (s, e) => { fFooter.Invalidate(); };
            fGrid.HandleCreated += (s, e) => { if (fStoredFocused != 0) ApplyStoredFocus(); };
            ApplyOptions();
            ApplyAppearance();
        }

        // ----- data source -----
        internal override void SetDataSource(object pDataSource)
        {
            EnsureGrid();
            if (fSource != null) fSource.ListChanged -= OnSourceListChanged;
            fDataSource = pDataSource;
            fSource = null; fView = null; fList = null;
            object _Source = pDataSource;
            if (_Source is DataSet && GridControl != null && !string.IsNullOrEmpty(GridControl.DataMember)) _Source = ((DataSet)_Source).Tables[GridControl.DataMember];
            if (_Source is DataTable) _Source = ((DataTable)_Source).DefaultView;
            if (_Source is DataView)
            {
                fSource = (DataView)_Source;
                fView = new DataView(fSource.Table) { Sort = fSource.Sort, RowStateFilter = fSource.RowStateFilter };
                fSource.ListChanged += OnSourceListChanged;
            }
            else if (_Source != null)
            {
                fList = ListBindingHelper.GetList(_Source) as IList;
            }
            if (OptionsBehavior.AutoPopulateColumns && fColumns.Count == 0 && fView != null)
                PopulateColumns();
            ApplyFilter();
            fColumnsDirty = true;
            fGrid.DataSource = null;
            if (fUpdateCount == 0) BuildColumns();
            fGrid.DataSource = fView ?? fList;
            fStoredFocused = Math.Max(0, Math.Min(fStoredFocused, RowCount - 1));
            fPrevFocused = GridControl.InvalidRowHandle;
            CheckFocusedRow();
            fFooter.Invalidate();
        }

        void OnSourceListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset && fView != null)
            {
                if (fView.RowStateFilter != fSource.RowStateFilter) fView.RowStateFilter = fSource.RowStateFilter;
                ApplyFilter();
            }
        }

        /// <summary>
        /// Columns are added only when the source is a DataTable, DataSet member or DataView. For
        /// any other list, fView is null and nothing is added, and the same holds for
        /// AutoPopulateColumns in SetDataSource. DevExpress populates columns from the properties
        /// of any list source.
        /// </summary>
        public void PopulateColumns()
        {
            DataTable _Table = fView != null ? fView.Table : null;
            if (_Table == null) return;
            BeginUpdate();
            foreach (DataColumn _DataColumn in _Table.Columns)
                if (fColumns[_DataColumn.ColumnName] == null)
                    fColumns.Add(new GridColumn { FieldName = _DataColumn.ColumnName, Caption = _DataColumn.Caption, Visible = true });
            EndUpdate();
        }

        // ----- filter -----
        public bool ActiveFilterEnabled { get { return fActiveFilterEnabled; } set { fActiveFilterEnabled = value; ApplyFilter(); } }

        public CriteriaOperator ActiveFilterCriteria
        {
            get
            {
                // While ActiveFilterEnabled is false this getter returns null, so
                // ActiveFilterString reads as empty. DevExpress keeps returning the stored
                // criteria while the filter is only disabled.
                if (!fActiveFilterEnabled) return null;
                List<CriteriaOperator> _List = new List<CriteriaOperator>();
                if (!ReferenceEquals(fExtraFilter, null)) _List.Add(fExtraFilter);
                foreach (GridColumn _Column in fColumns) if (!ReferenceEquals(_Column.FilterCriteria, null)) _List.Add(_Column.FilterCriteria);
                return GroupOperator.Combine(GroupOperatorType.And, _List);
            }
            set { foreach (GridColumn _Column in fColumns) _Column.FilterCriteria = null; fExtraFilter = value; fActiveFilterEnabled = true; ApplyFilter(); }
        }
        public string ActiveFilterString { get { return CriteriaOperator.ToString(ActiveFilterCriteria); } set { ActiveFilterCriteria = CriteriaOperator.Parse(value); } }

        public void ClearColumnsFilter()
        {
            foreach (GridColumn _Column in fColumns) _Column.FilterCriteria = null;
            fExtraFilter = null;
            foreach (TextBox _Box in fFilterBoxes.Values) if (_Box.Text != "") _Box.Text = "";
            ApplyFilter();
        }

        internal void SetColumnFilter(GridColumn pColumn, CriteriaOperator pCriteria)
        {
            pColumn.FilterCriteria = pCriteria;
            if (!ReferenceEquals(pCriteria, null)) fActiveFilterEnabled = true;
            ApplyFilter();
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// A source that is not a DataTable or DataView leaves fView null, so its rows are never
        /// filtered here. DevExpress filters any list source.
        /// </summary>
        void ApplyFilter()
        {
            if (fView == null) return;
            List<string> _Parts = new List<string>();
            if (!string.IsNullOrWhiteSpace(fSource.RowFilter)) _Parts.Add("(" + fSource.RowFilter + ")");
            string _Where = CriteriaToWhereClauseHelper.GetDataSetWhere(ActiveFilterCriteria);
            if (!string.IsNullOrWhiteSpace(_Where)) _Parts.Add(_Where);
            string _Filter = string.Join(" AND ", _Parts);
            if (fView.RowFilter == _Filter) return;
            try { fView.RowFilter = _Filter; }
            catch (Exception) { fView.RowFilter = fSource.RowFilter; }
            if (fFooter != null) fFooter.Invalidate();
        }

        // ----- sort -----
        public void ClearSorting()
        {
            foreach (GridColumn _Column in fColumns) { _Column.SetSortSilently(ColumnSortOrder.None); }
            ApplySort();
        }

        internal int NextSortIndex(GridColumn pColumn) { return fColumns.Count(c => c != pColumn && c.SortOrder != ColumnSortOrder.None); }

        /// <summary>
        /// For the same reason a list source that is not a DataView is never sorted here, whatever
        /// the columns' SortOrder, while DevExpress sorts any list source.
        /// </summary>
        internal void ApplySort()
        {
            if (fView == null) return;
            List<string> _Parts = fColumns.Where(c => c.SortOrder != ColumnSortOrder.None && fView.Table.Columns.Contains(c.FieldName))
                .OrderBy(c => c.SortIndex).Select(c => "[" + c.FieldName + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")).ToList();
            fView.Sort = _Parts.Count > 0 ? string.Join(", ", _Parts) : fSource.Sort;
        }

        // ----- columns -----
        internal bool IsColumnVisible(GridColumn pColumn) { return fVisibleOrder.Contains(pColumn); }
        internal int GetColumnVisibleIndex(GridColumn pColumn) { return fVisibleOrder.IndexOf(pColumn); }

        internal void SetColumnVisibleIndex(GridColumn pColumn, int pIndex)
        {
            fVisibleOrder.Remove(pColumn);
            if (pIndex >= 0 && fColumns.Contains(pColumn)) fVisibleOrder.Insert(Math.Min(pIndex, fVisibleOrder.Count), pColumn);
            ColumnsChanged();
        }

        internal void ColumnRemoved(GridColumn pColumn) { fVisibleOrder.Remove(pColumn); }
        internal void ColumnsChanged() { fColumnsDirty = true; if (fUpdateCount == 0 && fGrid != null) BuildColumns(); }

        internal void ColumnChanged(GridColumn pColumn)
        {
            if (fBuilding) return;
            fColumnsDirty = true;
            if (fUpdateCount == 0 && fGrid != null) BuildColumns();
        }

        void SyncOrderFromGrid()
        {
            List<GridColumn> _Order = fGrid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.Tag as GridColumn).Where(c => c != null).ToList();
            fVisibleOrder.Clear(); fVisibleOrder.AddRange(_Order);
        }

        void BuildColumns()
        {
            if (fGrid == null || !fColumnsDirty) return;
            fBuilding = true;
            try
            {
                int _FocusedRow = fGrid.CurrentCell != null ? fGrid.CurrentCell.RowIndex : -1;
                GridColumn _FocusedColumn = FocusedColumn;
                ClosePopup(false);
                fGrid.Columns.Clear();
                DataTable _Table = fView != null ? fView.Table : null;
                foreach (GridColumn _Column in fVisibleOrder)
                {
                    DataGridViewColumn _GridColumn = CreateGridColumn(_Column, _Table);
                    _GridColumn.Tag = _Column;
                    _GridColumn.Name = string.IsNullOrEmpty(_Column.Name) ? _Column.FieldName : _Column.Name;
                    _GridColumn.DataPropertyName = _Table == null || _Table.Columns.Contains(_Column.FieldName) ? _Column.FieldName : "";
                    _GridColumn.HeaderText = _Column.Caption;
                    _GridColumn.Width = Math.Max(_Column.Width, 5);
                    _GridColumn.MinimumWidth = Math.Max(2, Math.Min(_Column.MinWidth, _GridColumn.Width));
                    _GridColumn.ReadOnly = !_Column.OptionsColumn.AllowEdit || !_Column.OptionsColumn.AllowFocus || _Column.OptionsColumn.ReadOnly || (_Table != null && !_Table.Columns.Contains(_Column.FieldName));
                    bool _Sortable = OptionsCustomization.AllowSort && _Column.OptionsColumn.AllowSort != DefaultBoolean.False;
                    _GridColumn.SortMode = _Sortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                    _GridColumn.Resizable = _Column.OptionsColumn.FixedWidth || !_Column.OptionsColumn.AllowSize ? DataGridViewTriState.False : DataGridViewTriState.True;
                    if (OptionsView.ColumnAutoWidth && !_Column.OptionsColumn.FixedWidth) { _GridColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill; _GridColumn.FillWeight = Math.Max(1, _Column.Width); }
                    _Column.AppearanceCell.ApplyTo(_GridColumn.DefaultCellStyle);
                    _Column.AppearanceHeader.ApplyTo(_GridColumn.HeaderCell.Style);
                    if (OptionsView.RowAutoHeight || _Column.ColumnEdit is RepositoryItemMemoEdit) _GridColumn.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                    fGrid.Columns.Add(_GridColumn);
                }
                for (int i = 0; i < fGrid.Columns.Count; i++)
                    if (((GridColumn)fGrid.Columns[i].Tag).Fixed == FixedStyle.Left) fGrid.Columns[i].Frozen = true;
                fGrid.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
                fNewRow.Columns.Clear();
                foreach (DataGridViewColumn _GridColumn in fGrid.Columns)
                    fNewRow.Columns.Add(new DataGridViewTextBoxColumn { Width = _GridColumn.Width, Frozen = _GridColumn.Frozen, Tag = _GridColumn.Tag, SortMode = DataGridViewColumnSortMode.NotSortable });
                if (fNewRow.Columns.Count > 0) { fNewRow.Rows.Add(); fNewRow.Rows[0].HeaderCell.Value = "*"; }
                fColumnsDirty = false;
                ApplyOptions();
                BuildFilterRow();
                if (_FocusedRow >= 0 && _FocusedRow < fGrid.Rows.Count && fGrid.Columns.Count > 0)
                {
                    int _ColumnIndex = _FocusedColumn != null ? IndexOfGridColumn(_FocusedColumn) : -1;
                    try { fGrid.CurrentCell = fGrid.Rows[_FocusedRow].Cells[FirstFocusable(_ColumnIndex)]; } catch (Exception) { }
                }
            }
            finally { fBuilding = false; }
            fFooter.Invalidate();
        }

        int IndexOfGridColumn(GridColumn pColumn)
        {
            for (int i = 0; i < fGrid.Columns.Count; i++) if (fGrid.Columns[i].Tag == pColumn) return i;
            return -1;
        }

        int FirstFocusable(int pPreferred)
        {
            if (pPreferred >= 0 && pPreferred < fGrid.Columns.Count && fGrid.Columns[pPreferred].Visible) return pPreferred;
            for (int i = 0; i < fGrid.Columns.Count; i++) if (fGrid.Columns[i].Visible && ((GridColumn)fGrid.Columns[i].Tag).OptionsColumn.AllowFocus) return i;
            return 0;
        }

        // The DataGridView column that shows a column's editor: check box, button (button edits) or text
        // (lookups show their display text, see OnCellFormatting, and are edited in ShowPopup).
        DataGridViewColumn CreateGridColumn(GridColumn pColumn, DataTable pTable)
        {
            RepositoryItem _Edit = pColumn.ColumnEdit;
            Type _Type = pTable != null && pTable.Columns.Contains(pColumn.FieldName) ? pTable.Columns[pColumn.FieldName].DataType : null;
            if (_Edit is RepositoryItemCheckEdit || (_Edit == null && _Type == typeof(bool)))
            {
                RepositoryItemCheckEdit _Check = _Edit as RepositoryItemCheckEdit;
                return new DataGridViewCheckBoxColumn { ThreeState = false, CellTemplate = new CheckCell { TrueValue = _Check != null ? _Check.ValueChecked : true, FalseValue = _Check != null ? _Check.ValueUnchecked : false } };
            }
            if (_Edit != null && _Edit.GetType() == typeof(RepositoryItemButtonEdit))
            {
                RepositoryItemButtonEdit _ButtonEdit = (RepositoryItemButtonEdit)_Edit;
                DataGridViewButtonColumn _Button = new DataGridViewButtonColumn { FlatStyle = FlatStyle.Popup };
                if (_ButtonEdit.TextEditStyle != TextEditStyles.Standard && _ButtonEdit.Buttons.Count > 0)
                {
                    _Button.Text = _ButtonEdit.Buttons[0].GetDisplayCaption();
                    _Button.UseColumnTextForButtonValue = true;
                }
                return _Button;
            }
            return new DataGridViewTextBoxColumn();
        }

        // ----- auto filter row: a text box over each column; typing filters the column -----
        Panel fFilterRow;
        readonly Dictionary<GridColumn, TextBox> fFilterBoxes = new Dictionary<GridColumn, TextBox>();

        void BuildFilterRow()
        {
            if (fFilterRow == null) return;
            fFilterRow.Visible = OptionsView.ShowAutoFilterRow;
            fFilterRow.Controls.Clear();
            foreach (TextBox _Box in fFilterBoxes.Values) _Box.Dispose();
            fFilterBoxes.Clear();
            if (!OptionsView.ShowAutoFilterRow) return;
            foreach (DataGridViewColumn _GridColumn in fGrid.Columns)
            {
                GridColumn _Column = _GridColumn.Tag as GridColumn;
                if (_Column == null || !_Column.OptionsFilter.AllowAutoFilter || _GridColumn is DataGridViewButtonColumn) continue;
                TextBox _Box = new TextBox { BorderStyle = BorderStyle.FixedSingle, Font = Appearance.Row.Font };
                Timer _Timer = new Timer { Interval = 400 };
                _Timer.Tick += (s, e) => { _Timer.Stop(); ApplyAutoFilter(_Column, _Box.Text); };
                _Box.TextChanged += (s, e) => { _Timer.Stop(); _Timer.Start(); };
                _Box.Disposed += (s, e) => _Timer.Dispose();
                fFilterBoxes[_Column] = _Box;
                fFilterRow.Controls.Add(_Box);
            }
            fFilterRow.Height = Appearance.Row.Font.Height + 10;
            LayoutFilterRow();
        }

        void LayoutFilterRow()
        {
            if (fFilterRow == null || !fFilterRow.Visible) return;
            foreach (DataGridViewColumn _GridColumn in fGrid.Columns)
            {
                TextBox _Box;
                GridColumn _Column = _GridColumn.Tag as GridColumn;
                if (_Column == null || !fFilterBoxes.TryGetValue(_Column, out _Box)) continue;
                Rectangle _Rect = fGrid.GetColumnDisplayRectangle(_GridColumn.Index, false);
                _Box.Visible = _Rect.Width > 4;
                if (_Box.Visible) _Box.SetBounds(_Rect.X, 1, _Rect.Width, fFilterRow.Height - 2);
            }
        }

        void ApplyAutoFilter(GridColumn pColumn, string pText)
        {
            string _Field = pColumn.FieldName;
            CriteriaOperator _Criteria = null;
            if (!string.IsNullOrWhiteSpace(pText))
            {
                switch (pColumn.OptionsFilter.AutoFilterCondition)
                {
                    case AutoFilterCondition.Equals: _Criteria = new BinaryOperator(new FunctionOperator(FunctionOperatorType.ToStr, new OperandProperty(_Field)), new OperandValue(pText), BinaryOperatorType.Equal); break;
                    case AutoFilterCondition.Contains: case AutoFilterCondition.Like: _Criteria = new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(_Field), new OperandValue(pText)); break;
                    default: _Criteria = new FunctionOperator(FunctionOperatorType.StartsWith, new OperandProperty(_Field), new OperandValue(pText)); break;
                }
            }
            SetColumnFilter(pColumn, _Criteria);
        }

        // ----- options and appearance -----
        void ApplyOptions()
        {
            if (fGrid == null) return;
            bool _Editable = OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
            fGrid.ReadOnly = !_Editable;
            fGrid.AllowUserToAddRows = false;
            fNewRow.Visible = _Editable && OptionsView.NewItemRowPosition != NewItemRowPosition.None && OptionsBehavior.AllowAddRows != DefaultBoolean.False && fView != null;
            fNewRow.RowHeadersVisible = OptionsView.ShowIndicator;
            fNewRow.Height = fGrid.RowTemplate.Height + 2;
            fGrid.AllowUserToDeleteRows = _Editable && OptionsBehavior.AllowDeleteRows == DefaultBoolean.True;
            fGrid.MultiSelect = OptionsSelection.MultiSelect;
            fGrid.SelectionMode = FocusRectStyle == DrawFocusRectStyle.RowFocus || FocusRectStyle == DrawFocusRectStyle.RowFullFocus || !_Editable
                ? DataGridViewSelectionMode.FullRowSelect : DataGridViewSelectionMode.CellSelect;
            fGrid.RowHeadersVisible = OptionsView.ShowIndicator;
            fGrid.ColumnHeadersVisible = OptionsView.ShowColumnHeaders;
            fGrid.AllowUserToOrderColumns = OptionsCustomization.AllowColumnMoving;
            fGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            fGrid.StandardTab = !OptionsNavigation.UseTabKey;
            if (fFilterRow != null && fFilterRow.Visible != OptionsView.ShowAutoFilterRow) BuildFilterRow();
            if (fFooter != null) { fFooter.Visible = OptionsView.ShowFooter; fFooter.Height = Appearance.FooterPanel.Font.Height + 10; }
        }

        void ApplyAppearance()
        {
            if (fGrid == null) return;
            Appearance.Row.ApplyTo(fGrid.DefaultCellStyle);
            Appearance.HeaderPanel.ApplyTo(fGrid.ColumnHeadersDefaultCellStyle);
            // Mono leaves CJK header text undrawn under AutoSize, so the header height follows the header font.
            fGrid.ColumnHeadersHeight = (fGrid.ColumnHeadersDefaultCellStyle.Font ?? fGrid.Font).Height + 10;
            if (Appearance.FocusedRow.Options.UseBackColor) fGrid.DefaultCellStyle.SelectionBackColor = Appearance.FocusedRow.BackColor;
            if (Appearance.FocusedRow.Options.UseForeColor) fGrid.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            if (Appearance.Row.Options.UseFont) fGrid.RowTemplate.Height = Appearance.Row.Font.Height + 8;
            if (fFooter != null) { fFooter.Font = Appearance.FooterPanel.Font; fFooter.Height = Appearance.FooterPanel.Font.Height + 10; fFooter.Invalidate(); }
        }

        // ----- update scopes -----
        public override void BeginUpdate() { fUpdateCount++; }
        public override void EndUpdate()
        {
            if (fUpdateCount > 0) fUpdateCount--;
            if (fUpdateCount == 0) { fColumnsDirty = true; if (fGrid != null) { BuildColumns(); ApplyOptions(); ApplySort(); ApplyFilter(); Invalidate(); } }
        }
        public void BeginDataUpdate() { fDataUpdateCount++; if (fGrid != null) fGrid.SuspendLayout(); }
        public void EndDataUpdate()
        {
            if (fDataUpdateCount > 0) { fDataUpdateCount--; if (fGrid != null) fGrid.ResumeLayout(); }
            if (fDataUpdateCount == 0) RefreshData();
        }
        public void BeginSort() { BeginUpdate(); }
        public void EndSort() { EndUpdate(); }
        public override void RefreshData()
        {
            ApplyOptions();
            if (fColumnsDirty) BuildColumns();
            ApplyFilter();
            Invalidate();
        }
        public void LayoutChanged() { fColumnsDirty = true; RefreshData(); }
        public void Invalidate() { if (fGrid != null) { fGrid.Invalidate(); fFooter.Invalidate(); } }
        public void RefreshRow(int pRowHandle) { if (fGrid != null && pRowHandle >= 0 && pRowHandle < fGrid.Rows.Count) fGrid.InvalidateRow(pRowHandle); }
        public void InvalidateRow(int pRowHandle) { RefreshRow(pRowHandle); }
        public void UpdateTotalSummary() { Invalidate(); }

        // ----- rows and focus -----
        public int RowCount { get { return fView != null ? fView.Count : fList != null ? fList.Count : 0; } }
        public int DataRowCount { get { return RowCount; } }
        public bool IsValidRowHandle(int pRowHandle) { return (pRowHandle >= 0 && pRowHandle < RowCount) || (pRowHandle == GridControl.NewItemRowHandle && GetNewRowView() != null); }
        public bool IsDataRow(int pRowHandle) { return pRowHandle >= 0 && pRowHandle < RowCount; }
        public bool IsNewItemRow(int pRowHandle) { return pRowHandle == GridControl.NewItemRowHandle; }

        DataRowView GetNewRowView()
        {
            if (fGrid == null || fGrid.CurrentRow == null) return null;
            DataRowView _RowView = fGrid.CurrentRow.DataBoundItem as DataRowView;
            return _RowView != null && _RowView.IsNew ? _RowView : null;
        }

        object GetRowObject(int pRowHandle)
        {
            if (pRowHandle == GridControl.NewItemRowHandle) return GetNewRowView();
            if (fView != null) return pRowHandle >= 0 && pRowHandle < fView.Count ? fView[pRowHandle] : null;
            if (fList != null) return pRowHandle >= 0 && pRowHandle < fList.Count ? fList[pRowHandle] : null;
            return null;
        }

        public DataRow GetDataRow(int pRowHandle) { DataRowView _RowView = GetRowObject(pRowHandle) as DataRowView; return _RowView == null ? null : _RowView.Row; }
        public object GetRow(int pRowHandle) { return GetRowObject(pRowHandle); }
        public DataRow GetFocusedDataRow() { return GetDataRow(FocusedRowHandle); }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }

        public int FocusedRowHandle
        {
            get
            {
                if (fNewRowActive && fNewRow.Visible) return GridControl.NewItemRowHandle;
                if (fGrid != null && fGrid.CurrentCell != null)
                {
                    int _Index = fGrid.CurrentCell.RowIndex;
                    if (_Index >= 0 && _Index < fGrid.Rows.Count && (fGrid.Rows[_Index].IsNewRow || GetNewRowView() != null)) return GridControl.NewItemRowHandle;
                    return _Index;
                }
                return RowCount == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(fStoredFocused, RowCount - 1));
            }
            set
            {
                fStoredFocused = value;
                ApplyStoredFocus();
                CheckFocusedRow();
            }
        }

        void ApplyStoredFocus()
        {
            if (fGrid == null || fGrid.Columns.Count == 0) return;
            if (fStoredFocused == GridControl.NewItemRowHandle) { if (fNewRow.Visible) fNewRow.Focus(); return; }
            int _Index = fStoredFocused;
            if (_Index < 0 || _Index >= fGrid.Rows.Count) return;
            int _ColumnIndex = fGrid.CurrentCell != null ? fGrid.CurrentCell.ColumnIndex : FirstFocusable(-1);
            try { fGrid.CurrentCell = fGrid.Rows[_Index].Cells[_ColumnIndex]; } catch (Exception) { }
        }

        void CheckFocusedRow()
        {
            if (fGrid == null || fBuilding) return;
            if (fGrid.CurrentCell != null) fStoredFocused = FocusedRowHandle;
            int _Focused = FocusedRowHandle;
            if (_Focused == fPrevFocused) return;
            int _Prev = fPrevFocused;
            fPrevFocused = _Focused;
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(_Prev, _Focused));
        }

        public GridColumn FocusedColumn
        {
            get { return fGrid != null && fGrid.CurrentCell != null ? fGrid.Columns[fGrid.CurrentCell.ColumnIndex].Tag as GridColumn : null; }
            set
            {
                if (fGrid == null || value == null) return;
                GridColumn _Prev = FocusedColumn;
                int _Index = IndexOfGridColumn(value);
                int _Row = fGrid.CurrentCell != null ? fGrid.CurrentCell.RowIndex : 0;
                if (_Index >= 0 && _Row < fGrid.Rows.Count) { try { fGrid.CurrentCell = fGrid.Rows[_Row].Cells[_Index]; } catch (Exception) { } }
                if (_Prev != value) FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(_Prev, value));
            }
        }

        public object FocusedValue
        {
            get { GridColumn _Column = FocusedColumn; return _Column == null ? null : GetRowCellValue(FocusedRowHandle, _Column); }
            set { GridColumn _Column = FocusedColumn; if (_Column != null) SetRowCellValue(FocusedRowHandle, _Column, value); }
        }

        public int GetDataSourceRowIndex(int pRowHandle)
        {
            object _Row = GetRowObject(pRowHandle);
            if (_Row == null) return -1;
            if (fSource != null)
            {
                DataRow _DataRow = ((DataRowView)_Row).Row;
                for (int i = 0; i < fSource.Count; i++) if (fSource[i].Row == _DataRow) return i;
                return -1;
            }
            return pRowHandle;
        }

        public int GetRowHandle(int pDataSourceIndex)
        {
            if (fSource != null)
            {
                if (pDataSourceIndex < 0 || pDataSourceIndex >= fSource.Count) return GridControl.InvalidRowHandle;
                DataRow _DataRow = fSource[pDataSourceIndex].Row;
                for (int i = 0; i < fView.Count; i++) if (fView[i].Row == _DataRow) return i;
                return GridControl.InvalidRowHandle;
            }
            return pDataSourceIndex >= 0 && pDataSourceIndex < RowCount ? pDataSourceIndex : GridControl.InvalidRowHandle;
        }

        public void MoveNext() { if (FocusedRowHandle >= 0 && FocusedRowHandle < RowCount - 1) FocusedRowHandle = FocusedRowHandle + 1; }
        public void MovePrev() { if (FocusedRowHandle > 0) FocusedRowHandle = FocusedRowHandle - 1; }
        public void MoveFirst() { if (RowCount > 0) FocusedRowHandle = 0; }
        public void MoveLast() { if (RowCount > 0) FocusedRowHandle = RowCount - 1; }
        public void MoveBy(int pDelta) { int _Handle = Math.Max(0, Math.Min(RowCount - 1, FocusedRowHandle + pDelta)); if (RowCount > 0) FocusedRowHandle = _Handle; }

        public void MakeRowVisible(int pRowHandle) { MakeRowVisible(pRowHandle, false); }
        /// <summary>
        /// pInvalidate is ignored: the row is only scrolled into view, with no repaint forced.
        /// </summary>
        public void MakeRowVisible(int pRowHandle, bool pInvalidate)
        {
            if (fGrid == null || pRowHandle < 0 || pRowHandle >= fGrid.Rows.Count) return;
            try
            {
                int _Displayed = fGrid.DisplayedRowCount(false);
                int _First = fGrid.FirstDisplayedScrollingRowIndex;
                if (pRowHandle < _First || pRowHandle >= _First + Math.Max(1, _Displayed)) fGrid.FirstDisplayedScrollingRowIndex = pRowHandle;
            }
            catch (Exception) { }
        }

        // ----- cell values -----
        public object GetRowCellValue(int pRowHandle, GridColumn pColumn) { return pColumn == null ? null : GetRowCellValue(pRowHandle, pColumn.FieldName); }
        public object GetRowCellValue(int pRowHandle, string pFieldName)
        {
            object _Row = GetRowObject(pRowHandle);
            DataRowView _RowView = _Row as DataRowView;
            if (_RowView != null) return _RowView.Row.Table.Columns.Contains(pFieldName) ? _RowView[pFieldName] : null;
            return RepositoryItemLookUpEditBase.GetRowValue(_Row, pFieldName);
        }
        public object GetFocusedRowCellValue(string pFieldName) { return GetRowCellValue(FocusedRowHandle, pFieldName); }
        public object GetFocusedRowCellValue(GridColumn pColumn) { return GetRowCellValue(FocusedRowHandle, pColumn); }

        public void SetRowCellValue(int pRowHandle, GridColumn pColumn, object pValue)
        {
            if (pColumn == null) return;
            DataRowView _RowView = GetRowObject(pRowHandle) as DataRowView;
            // Rows of a source that is not a DataView are left unchanged and no events are raised,
            // while DevExpress writes to a property of any list row.
            if (_RowView == null) return;
            // CellValueChanging is raised here before CellValueChanged on a code-driven set, while
            // DevExpress raises it only while a user edits a value in a cell editor.
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(pRowHandle, pColumn, pValue));
            _RowView[pColumn.FieldName] = pValue ?? DBNull.Value;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(pRowHandle, pColumn, pValue));
            RefreshRow(pRowHandle);
            if (fFooter != null) fFooter.Invalidate();
        }
        public void SetRowCellValue(int pRowHandle, string pFieldName, object pValue)
        {
            GridColumn _Column = fColumns[pFieldName] ?? new GridColumn { FieldName = pFieldName };
            SetRowCellValue(pRowHandle, _Column, pValue);
        }
        public void SetFocusedRowCellValue(string pFieldName, object pValue) { SetRowCellValue(FocusedRowHandle, pFieldName, pValue); }

        public string GetRowCellDisplayText(int pRowHandle, GridColumn pColumn) { return GetDisplayText(pColumn, GetRowCellValue(pRowHandle, pColumn), pRowHandle); }
        public string GetRowCellDisplayText(int pRowHandle, string pFieldName) { return GetRowCellDisplayText(pRowHandle, fColumns[pFieldName]); }

        internal string GetDisplayText(GridColumn pColumn, object pValue, int pRowHandle)
        {
            if (pColumn == null) return Convert.ToString(pValue);
            string _Text;
            // A DateTime with no time of day, no repository item and no DisplayFormat falls to the
            // yyyy/MM/dd branch whatever the culture, while DevExpress shows such dates in the
            // current culture's short date pattern.
            if (pColumn.ColumnEdit != null && (pColumn.ColumnEdit is RepositoryItemLookUpEditBase || !pColumn.ColumnEdit.DisplayFormat.IsEmpty || pColumn.DisplayFormat.IsEmpty))
                _Text = pValue == null || pValue is DBNull ? "" : pColumn.ColumnEdit.GetDisplayText(pValue);
            else if (pColumn.DisplayFormat.FormatType != FormatType.None || !pColumn.DisplayFormat.IsEmpty)
                _Text = RepositoryItem.FormatValue(pColumn.DisplayFormat.FormatType, pColumn.DisplayFormat.FormatString, pValue);
            else if (pValue is DateTime && ((DateTime)pValue).TimeOfDay == TimeSpan.Zero)
                _Text = ((DateTime)pValue).ToString("yyyy/MM/dd");
            else
                _Text = pValue == null || pValue is DBNull ? "" : Convert.ToString(pValue, CultureInfo.CurrentCulture);
            if (CustomColumnDisplayText != null)
            {
                CustomColumnDisplayTextEventArgs _Args = new CustomColumnDisplayTextEventArgs { Column = pColumn, Value = pValue, DisplayText = _Text, ListSourceRowIndex = GetDataSourceRowIndex(pRowHandle) };
                CustomColumnDisplayText(this, _Args);
                _Text = _Args.DisplayText;
            }
            return _Text;
        }

        // ----- editing -----
        bool IsSortedColumn(int pColumn) { return ((GridColumn)fGrid.Columns[pColumn].Tag).SortOrder != ColumnSortOrder.None; }

        bool CanEdit(int pColumn) { return !fGrid.ReadOnly && pColumn >= 0 && pColumn < fGrid.Columns.Count && !fGrid.Columns[pColumn].ReadOnly; }

        bool IsPopupColumn(int pColumn)
        {
            GridColumn _Column = pColumn >= 0 && pColumn < fGrid.Columns.Count ? fGrid.Columns[pColumn].Tag as GridColumn : null;
            RepositoryItem _Edit = _Column == null ? null : _Column.ColumnEdit;
            return _Edit is RepositoryItemComboBox || (_Edit is RepositoryItemLookUpEditBase && ((RepositoryItemLookUpEditBase)_Edit).DataSource != null);
        }

        // The new-item row becomes a data row: added to the data source, focused, its cell in edit with pText.
        int StartNewRow(int pColumn, string pText)
        {
            if (fView == null) return GridControl.InvalidRowHandle;
            CloseEditor();
            DataRow _Row = NewDataRow();
            int _Handle = -1;
            for (int i = 0; i < fView.Count; i++) if (fView[i].Row == _Row) _Handle = i;
            fNewRowActive = false;
            fGrid.Focus();
            if (_Handle < 0 || _Handle >= fGrid.Rows.Count) return _Handle;
            try { fGrid.CurrentCell = fGrid.Rows[_Handle].Cells[pColumn]; } catch (Exception) { }
            CheckFocusedRow();
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(_Handle));
            if (pText != null && fGrid.BeginEdit(false))
            {
                TextBox _Box = fGrid.EditingControl as TextBox;
                if (_Box != null) { _Box.Text = pText; _Box.SelectionStart = pText.Length; }
            }
            return _Handle;
        }

        // Mono's DataView raises ItemAdded twice for AddNew + EndEdit (the grid then shows two rows), so rows go to the table.
        DataRow NewDataRow() { DataRow _Row = fView.Table.NewRow(); fView.Table.Rows.Add(_Row); return _Row; }

        // Mono's ComboBox does not raise KeyDown for Enter/Escape/Tab: they are taken here before the form sees them.
        class PopupBox : ComboBox
        {
            public Func<Keys, bool> KeyHandler;
            protected override bool ProcessCmdKey(ref System.Windows.Forms.Message m, Keys k) { return (KeyHandler != null && KeyHandler(k)) || base.ProcessCmdKey(ref m, k); }
        }

        // Enter in a cell editor commits it and, with EnterMoveNextColumn, moves on (Mono gives the grid no KeyDown then).
        class GridBox : DataGridView
        {
            public GridView Owner;
            protected override bool ProcessCmdKey(ref System.Windows.Forms.Message m, Keys k)
            {
                if (k != Keys.Enter || !IsCurrentCellInEditMode || CurrentCell == null || !Owner.OptionsNavigation.EnterMoveNextColumn) return base.ProcessCmdKey(ref m, k);
                EndEdit();
                int _Next = CurrentCell.ColumnIndex + 1;
                if (_Next < ColumnCount) CurrentCell = Rows[CurrentCell.RowIndex].Cells[_Next];
                return true;
            }
        }

        // Mono's check box cell draws a tick only for a bool value: this one shows the repository item's ValueChecked
        // (TrueValue, e.g. 1) as ticked and writes a tick back as TrueValue or FalseValue.
        class CheckCell : DataGridViewCheckBoxCell
        {
            protected override object GetValue(int rowIndex)
            {
                object _Value = base.GetValue(rowIndex);
                return _Value == null || _Value is DBNull || _Value is bool ? _Value : RepositoryItemLookUpEditBase.ValuesEqual(_Value, TrueValue);
            }
            protected override bool SetValue(int rowIndex, object value) { return base.SetValue(rowIndex, value is bool ? ((bool)value ? TrueValue : FalseValue) : value); }
        }

        class PopupItem { public object Value; public string Text; public override string ToString() { return Text; } }

        // A lookup or combo cell is edited in a ComboBox over the cell; the picked item's value, converted
        // to the type of the data column, is set on Enter, on a pick in the list or when the box loses focus.
        void ShowPopup(DataGridView pGrid, int pRow, int pColumn, string pText)
        {
            ClosePopup(false);
            GridColumn _Column = (GridColumn)fGrid.Columns[pColumn].Tag;
            RepositoryItemLookUpEditBase _LookUp = _Column.ColumnEdit as RepositoryItemLookUpEditBase;
            PopupBox _Box = new PopupBox { DropDownStyle = ComboBoxStyle.DropDown, Font = pGrid.Font, Tag = _Column, MaxDropDownItems = 15 };
            if (_LookUp != null)
            {
                GridView _PopupView = _LookUp is RepositoryItemGridLookUpEdit ? ((RepositoryItemGridLookUpEdit)_LookUp).View : null;
                List<string> _Fields = _PopupView != null && _PopupView.Columns.Count > 0 ? _PopupView.Columns.Select(c => c.FieldName).ToList() : new List<string> { string.IsNullOrEmpty(_LookUp.DisplayMember) ? _LookUp.ValueMember : _LookUp.DisplayMember };
                foreach (object _Row in _LookUp.GetListSourceRows())
                    _Box.Items.Add(new PopupItem { Value = RepositoryItemLookUpEditBase.GetRowValue(_Row, _LookUp.ValueMember), Text = string.Join("  ", _Fields.Select(f => Convert.ToString(RepositoryItemLookUpEditBase.GetRowValue(_Row, f)))) });
            }
            else foreach (object _Item in ((RepositoryItemComboBox)_Column.ColumnEdit).Items) _Box.Items.Add(new PopupItem { Value = _Item, Text = Convert.ToString(_Item) });
            object _Current = pGrid == fGrid ? GetRowCellValue(pRow, _Column) : null;
            for (int i = 0; i < _Box.Items.Count; i++) if (RepositoryItemLookUpEditBase.ValuesEqual(((PopupItem)_Box.Items[i]).Value, _Current)) _Box.SelectedIndex = i;
            if (_LookUp == null && _Box.SelectedIndex < 0) _Box.Text = Convert.ToString(_Current);
            Rectangle _Rect = pGrid.GetCellDisplayRectangle(pColumn, pRow, false);
            _Box.SetBounds(_Rect.X, _Rect.Y, Math.Max(_Rect.Width, 60), _Rect.Height);
            _Box.DropDownWidth = Math.Max(_Rect.Width, _LookUp != null ? 360 : 120);
            fPopup = _Box;
            fPopupGrid = pGrid; fPopupRow = pRow; fPopupColumn = pColumn;
            pGrid.Controls.Add(_Box);
            _Box.SelectionChangeCommitted += (s, e) => { if (fPopup == _Box) _Box.BeginInvoke(new Action(() => ClosePopup(true))); };
            _Box.KeyHandler = k =>
            {
                if (k == Keys.Enter || k == Keys.Tab) ClosePopup(true);
                else if (k == Keys.Escape) ClosePopup(false);
                return k == Keys.Enter || k == Keys.Tab || k == Keys.Escape;
            };
            _Box.Leave += (s, e) => { if (fPopup == _Box && !_Box.DroppedDown) ClosePopup(true); };
            _Box.Focus();
            if (pText != null) { _Box.SelectedIndex = -1; _Box.Text = pText; _Box.BeginInvoke(new Action(() => { _Box.SelectionLength = 0; _Box.SelectionStart = pText.Length; })); }
            else _Box.DroppedDown = true;
        }
        DataGridView fPopupGrid;
        int fPopupRow, fPopupColumn;

        void ClosePopup(bool pSave)
        {
            PopupBox _Box = fPopup;
            if (_Box == null) return;
            fPopup = null;
            GridColumn _Column = (GridColumn)_Box.Tag;
            PopupItem _Item = _Box.SelectedItem as PopupItem;
            string _Text = _Box.Text.Trim();
            if (_Item == null || _Item.Text != _Box.Text)
                _Item = _Box.Items.Cast<PopupItem>().FirstOrDefault(i => string.Equals(i.Text, _Text, StringComparison.OrdinalIgnoreCase))
                    ?? (_Text == "" ? null : _Box.Items.Cast<PopupItem>().FirstOrDefault(i => i.Text.StartsWith(_Text, StringComparison.OrdinalIgnoreCase)));
            bool _IsLookUp = _Column.ColumnEdit is RepositoryItemLookUpEditBase;
            object _Value = _IsLookUp ? (_Item == null ? null : _Item.Value) : _Box.Text;
            DataGridView _Grid = fPopupGrid;
            _Box.Visible = false;
            _Grid.BeginInvoke(new Action(() => { _Grid.Controls.Remove(_Box); _Box.Dispose(); }));
            fGrid.Focus();
            if (!pSave || (_IsLookUp && _Item == null && _Text != "") || fView == null) return;
            int _Handle = _Grid == fNewRow ? (_Value == null || "".Equals(_Value) ? GridControl.InvalidRowHandle : StartNewRow(fPopupColumn, null)) : fPopupRow;
            if (_Handle < 0) return;
            DataColumn _DataColumn = fView.Table.Columns[_Column.FieldName];
            if (_DataColumn != null && _Value != null && _Value.GetType() != _DataColumn.DataType)
                try { _Value = Convert.ChangeType(_Value, _DataColumn.DataType, CultureInfo.CurrentCulture); } catch (Exception) { return; }
            if (RepositoryItemLookUpEditBase.ValuesEqual(GetRowCellValue(_Handle, _Column), _Value)) return;
            SetRowCellValue(_Handle, _Column, _Value);
            _Column.ColumnEdit.RaiseEditValueChanged(this, EventArgs.Empty);
        }

        public void ShowEditor() { if (fGrid != null) fGrid.BeginEdit(true); }
        public void HideEditor() { if (fGrid != null) fGrid.CancelEdit(); }
        /// <summary>
        /// DataGridView.EndEdit commits the value and also leaves edit mode, so the editor closes,
        /// while DevExpress's PostEditor saves the value and keeps the editor open.
        /// </summary>
        public bool PostEditor() { return fGrid == null || fGrid.EndEdit(); }
        public void CloseEditor() { if (fGrid != null && fGrid.IsCurrentCellInEditMode) fGrid.EndEdit(); WritePendingSortedEdit(); }
        void WritePendingSortedEdit() { if (fPendingSortedEdit != null) fPendingSortedEdit(); }

        public bool UpdateCurrentRow()
        {
            CloseEditor();
            if (fGrid == null || fGrid.CurrentRow == null) return true;
            DataRowView _RowView = fGrid.CurrentRow.DataBoundItem as DataRowView;
            try
            {
                CurrencyManager _Manager = fGrid.BindingContext != null && fGrid.DataSource != null ? fGrid.BindingContext[fGrid.DataSource] as CurrencyManager : null;
                if (_Manager != null) _Manager.EndCurrentEdit();
                else if (_RowView != null && (_RowView.IsEdit || _RowView.IsNew)) _RowView.EndEdit();
            }
            catch (Exception) { return false; }
            fFooter.Invalidate();
            return true;
        }

        /// <summary>
        /// The row is added to the table and committed at once, and it gets a data row handle: the
        /// last shown row, which it is only when no sort or filter moves it. InitNewRow receives
        /// that handle. In DevExpress the new row stays uncommitted under
        /// GridControl.NewItemRowHandle until UpdateCurrentRow.
        /// </summary>
        public void AddNewRow()
        {
            if (fView == null) return;
            NewDataRow();
            FocusedRowHandle = fView.Count - 1;
            InitNewRow?.Invoke(this, new InitNewRowEventArgs(FocusedRowHandle));
        }

        public void DeleteRow(int pRowHandle)
        {
            DataRowView _RowView = GetRowObject(pRowHandle) as DataRowView;
            // Rows of a source that is not a DataView are not removed here, while DevExpress
            // deletes rows from any list that allows removal.
            if (_RowView != null) { if (_RowView.IsNew) _RowView.CancelEdit(); else _RowView.Delete(); }
            fFooter.Invalidate();
        }
        public void DeleteSelectedRows() { foreach (int _Handle in GetSelectedRows().OrderByDescending(h => h)) DeleteRow(_Handle); }

        // ----- selection -----
        public int[] GetSelectedRows()
        {
            if (fGrid == null) return FocusedRowHandle >= 0 ? new[] { FocusedRowHandle } : new int[0];
            SortedSet<int> _Rows = new SortedSet<int>();
            foreach (DataGridViewCell _Cell in fGrid.SelectedCells) if (_Cell.RowIndex >= 0 && _Cell.RowIndex < RowCount) _Rows.Add(_Cell.RowIndex);
            foreach (DataGridViewRow _Row in fGrid.SelectedRows) if (_Row.Index >= 0 && _Row.Index < RowCount) _Rows.Add(_Row.Index);
            if (_Rows.Count == 0 && FocusedRowHandle >= 0) _Rows.Add(FocusedRowHandle);
            return _Rows.ToArray();
        }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        /// <summary>
        /// MultiSelect is switched on before selecting, while DevExpress's SelectAll does nothing
        /// when multiple selection is off.
        /// </summary>
        public void SelectAll() { if (fGrid != null) { fGrid.MultiSelect = true; fGrid.SelectAll(); } }
        public void ClearSelection() { if (fGrid != null) fGrid.ClearSelection(); }
        public void SelectRow(int pRowHandle) { if (fGrid != null && pRowHandle >= 0 && pRowHandle < fGrid.Rows.Count) fGrid.Rows[pRowHandle].Selected = true; }
        public void UnselectRow(int pRowHandle) { if (fGrid != null && pRowHandle >= 0 && pRowHandle < fGrid.Rows.Count) fGrid.Rows[pRowHandle].Selected = false; }
        public bool IsRowSelected(int pRowHandle) { return GetSelectedRows().Contains(pRowHandle); }

        // Copies the selected rows' shown text, tab separated, with the column captions first.
        public void CopyToClipboard()
        {
            int[] _Rows = GetSelectedRows();
            if (_Rows.Length == 0) return;
            List<string> _Lines = new List<string> { string.Join("\t", fVisibleOrder.Select(c => c.Caption)) };
            foreach (int _Handle in _Rows) _Lines.Add(string.Join("\t", fVisibleOrder.Select(c => GetRowCellDisplayText(_Handle, c).Replace("\t", " ").Replace("\r\n", " "))));
            Clipboard.SetText(string.Join("\r\n", _Lines));
        }

        // ----- column widths -----
        public void BestFitColumns()
        {
            if (fGrid == null) return;
            if (fColumnsDirty) BuildColumns();
            fBuilding = true;
            try
            {
                foreach (DataGridViewColumn _GridColumn in fGrid.Columns)
                {
                    GridColumn _Column = (GridColumn)_GridColumn.Tag;
                    if (_Column.OptionsColumn.FixedWidth) continue;
                    int _Width = MeasureColumn(_Column);
                    _Column.SetWidthSilently(_Width);
                    _GridColumn.Width = _Width;
                }
            }
            finally { fBuilding = false; }
        }

        internal void BestFitColumn(GridColumn pColumn)
        {
            pColumn.Width = MeasureColumn(pColumn);
        }

        /// <summary>
        /// Only the first 500 shown rows are measured, and the result is capped at 600 pixels.
        /// DevExpress by default measures every row, since OptionsView.BestFitMaxRowCount is -1.
        /// </summary>
        int MeasureColumn(GridColumn pColumn)
        {
            Font _Font = Appearance.Row.Font, _HeaderFont = Appearance.HeaderPanel.Font;
            int _Width = TextRenderer.MeasureText(pColumn.Caption ?? "", _HeaderFont).Width + 24;
            int _Count = Math.Min(RowCount, 500);
            for (int i = 0; i < _Count; i++)
                _Width = Math.Max(_Width, TextRenderer.MeasureText(GetRowCellDisplayText(i, pColumn) ?? "", _Font).Width + 12);
            return Math.Min(_Width, 600);
        }

        // ----- summaries -----
        internal object ComputeSummary(GridColumnSummaryItem pItem)
        {
            if (pItem.SummaryType == SummaryItemType.None) return null;
            if (pItem.SummaryType == SummaryItemType.Count) return RowCount;
            string _Field = string.IsNullOrEmpty(pItem.FieldName) ? (pItem.Column != null ? pItem.Column.FieldName : "") : pItem.FieldName;
            List<decimal> _Values = new List<decimal>();
            for (int i = 0; i < RowCount; i++)
            {
                object _Value = GetRowCellValue(i, _Field);
                if (_Value == null || _Value is DBNull) continue;
                decimal _Number;
                if (_Value is DateTime) continue;
                try { _Number = Convert.ToDecimal(_Value, CultureInfo.CurrentCulture); } catch (Exception) { continue; }
                _Values.Add(_Number);
            }
            switch (pItem.SummaryType)
            {
                case SummaryItemType.Sum: return _Values.Sum();
                case SummaryItemType.Min: return _Values.Count > 0 ? (object)_Values.Min() : null;
                case SummaryItemType.Max: return _Values.Count > 0 ? (object)_Values.Max() : null;
                case SummaryItemType.Average: return _Values.Count > 0 ? (object)(_Values.Sum() / _Values.Count) : null;
            }
            return null;
        }

        // ----- layout -----
        public override void SaveLayoutToStream(Stream pStream, OptionsLayoutBase pOptions)
        {
            XElement _Root = new XElement("GridLayout",
                fColumns.Select(c => new XElement("Column", new XAttribute("Field", c.FieldName), new XAttribute("Name", c.Name ?? ""),
                    new XAttribute("Width", c.Width), new XAttribute("VisibleIndex", c.VisibleIndex), new XAttribute("Sort", (int)c.SortOrder), new XAttribute("SortIndex", c.SortIndex))));
            _Root.Save(pStream);
        }

        /// <summary>
        /// pOptions is ignored. Columns are matched by field name, and columns missing from the
        /// stream keep their settings.
        /// </summary>
        public override void RestoreLayoutFromStream(Stream pStream, OptionsLayoutBase pOptions)
        {
            XElement _Root = XElement.Load(pStream);
            BeginUpdate();
            try
            {
                List<Tuple<GridColumn, int>> _Order = new List<Tuple<GridColumn, int>>();
                foreach (XElement _Item in _Root.Elements("Column"))
                {
                    GridColumn _Column = fColumns[(string)_Item.Attribute("Field")];
                    if (_Column == null) continue;
                    _Column.Width = (int)_Item.Attribute("Width");
                    _Column.SetSortSilently((ColumnSortOrder)(int)_Item.Attribute("Sort"));
                    _Column.SortIndex = (int)_Item.Attribute("SortIndex");
                    _Order.Add(Tuple.Create(_Column, (int)_Item.Attribute("VisibleIndex")));
                }
                foreach (var _Pair in _Order) fVisibleOrder.Remove(_Pair.Item1);
                foreach (var _Pair in _Order.Where(p => p.Item2 >= 0).OrderBy(p => p.Item2)) fVisibleOrder.Insert(Math.Min(_Pair.Item2, fVisibleOrder.Count), _Pair.Item1);
            }
            finally { EndUpdate(); }
        }

        // ----- export -----
        public override void ExportToXls(string pFile, XlsExportOptions pOptions)
        {
            using (FileStream _Stream = new FileStream(pFile, FileMode.Create, FileAccess.Write)) ExportToXlsStream(_Stream, pOptions ?? new XlsExportOptions());
        }

        internal override void ExportToXlsStream(Stream pStream, XlsExportOptions pOptions)
        {
            CloseEditor();
            List<GridColumn> _Columns = fVisibleOrder.ToList();
            List<object[]> _Rows = new List<object[]>();
            bool _Text = pOptions.TextExportMode == TextExportMode.Text;
            for (int r = 0; r < RowCount; r++)
            {
                object[] _Cells = new object[_Columns.Count];
                for (int c = 0; c < _Columns.Count; c++)
                {
                    object _Value = GetRowCellValue(r, _Columns[c]);
                    bool _Plain = _Value is DateTime || _Value is bool || _Value is string || _Value == null || _Value is DBNull || _Columns[c].ColumnEdit is RepositoryItemLookUpEditBase;
                    _Cells[c] = _Text || _Plain ? GetDisplayText(_Columns[c], _Value, r) : _Value;
                    if (!_Text && _Value is DateTime) _Cells[c] = _Value;
                    if (_Value is bool && !(_Columns[c].ColumnEdit is RepositoryItemLookUpEditBase)) _Cells[c] = (bool)_Value ? "✔" : "";
                }
                _Rows.Add(_Cells);
            }
            List<string> _Footer = OptionsView.ShowFooter && _Columns.Any(c => c.Summary.Count > 0) ? _Columns.Select(c => c.SummaryText).ToList() : null;
            DevExpress.Export.XlsWriter.Write(pStream, pOptions, string.IsNullOrEmpty(pOptions.SheetName) ? "Sheet" : pOptions.SheetName,
                _Columns.Select(c => c.Caption).ToList(), _Columns.Select(c => c.Width).ToList(), _Rows, _Footer);
        }

        // ----- DataGridView events -----
        void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn _Column = fGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (_Column == null) return;
            DataGridViewColumn _GridColumn = fGrid.Columns[e.ColumnIndex];
            int _Handle = e.RowIndex;
            if (!(_GridColumn is DataGridViewCheckBoxColumn) && !(_GridColumn is DataGridViewComboBoxColumn)
                && !(_GridColumn is DataGridViewButtonColumn && ((DataGridViewButtonColumn)_GridColumn).UseColumnTextForButtonValue))
            {
                bool _Editing = fGrid.IsCurrentCellInEditMode && fGrid.CurrentCell != null && fGrid.CurrentCell.RowIndex == e.RowIndex && fGrid.CurrentCell.ColumnIndex == e.ColumnIndex;
                if (!_Editing && e.Value != null)
                {
                    e.Value = GetDisplayText(_Column, e.Value, _Handle);
                    e.FormattingApplied = true;
                }
            }
            DataRow _Row = e.RowIndex < RowCount ? GetDataRow(_Handle) : null;
            if (_Row != null)
            {
                foreach (GridFormatRule _Rule in FormatRules)
                {
                    if (!_Rule.Enabled || _Rule.Rule == null) continue;
                    bool _ForColumn = _Rule.ApplyToRow || _Rule.Column == null || _Rule.Column == _Column || _Rule.ColumnApplyTo == _Column;
                    if (!_ForColumn) continue;
                    object _Value = _Rule.Column != null && _Row.Table.Columns.Contains(_Rule.Column.FieldName) ? _Row[_Rule.Column.FieldName] : (_Row.Table.Columns.Contains(_Column.FieldName) ? _Row[_Column.FieldName] : null);
                    if (_Rule.Column != null && !_Rule.ApplyToRow && _Rule.ColumnApplyTo == null && _Rule.Column != _Column) continue;
                    if (_Rule.Rule.IsFit(_Row, _Value))
                    {
                        FormatConditionRuleAppearanceBase _Appearance = _Rule.Rule as FormatConditionRuleAppearanceBase;
                        if (_Appearance != null) ApplyCellAppearance(_Appearance.Appearance, e.CellStyle);
                        if (_Rule.StopIfTrue) break;
                    }
                }
            }
            if (CustomDrawCell != null && e.RowIndex < RowCount)
            {
                // The handler gets empty bounds and no graphics, so it cannot paint. Only the
                // appearance and DisplayText it sets are used. DevExpress passes the cell's bounds
                // and drawing surface and lets the handler draw the cell itself.
                RowCellCustomDrawEventArgs _Args = new RowCellCustomDrawEventArgs(_Handle, _Column, GetRowCellValue(_Handle, _Column), Convert.ToString(e.Value), Rectangle.Empty);
                CustomDrawCell(this, _Args);
                ApplyCellAppearance(_Args.Appearance, e.CellStyle);
                if (_Args.DisplayText != Convert.ToString(e.Value) && !(_GridColumn is DataGridViewCheckBoxColumn)) { e.Value = _Args.DisplayText; e.FormattingApplied = true; }
            }
        }

        static void ApplyCellAppearance(AppearanceObject pAppearance, DataGridViewCellStyle pStyle)
        {
            if (pAppearance.Options.UseBackColor && !pAppearance.BackColor.IsEmpty) { pStyle.BackColor = pAppearance.BackColor; pStyle.SelectionBackColor = ControlPaint.Dark(pAppearance.BackColor, 0.1f); }
            if (pAppearance.Options.UseForeColor && !pAppearance.ForeColor.IsEmpty) { pStyle.ForeColor = pAppearance.ForeColor; pStyle.SelectionForeColor = pAppearance.ForeColor; }
            if (pAppearance.Options.UseFont && pAppearance.Font != null) pStyle.Font = pAppearance.Font;
        }

        void OnCellParsing(object sender, DataGridViewCellParsingEventArgs e)
        {
            string _Text = Convert.ToString(e.Value);
            Type _Type = e.DesiredType;
            if (_Type == null) return;
            if (string.IsNullOrWhiteSpace(_Text) && _Type != typeof(string)) { e.Value = DBNull.Value; e.ParsingApplied = true; return; }
            if (_Type == typeof(decimal) || _Type == typeof(double) || _Type == typeof(float) || _Type == typeof(int) || _Type == typeof(long) || _Type == typeof(short))
            {
                decimal _Number;
                if (decimal.TryParse(_Text, NumberStyles.Any, CultureInfo.CurrentCulture, out _Number)) { e.Value = Convert.ChangeType(_Number, _Type); e.ParsingApplied = true; }
            }
            else if (_Type == typeof(DateTime))
            {
                DateTime _Date;
                if (DateTime.TryParse(_Text, CultureInfo.CurrentCulture, DateTimeStyles.None, out _Date)) { e.Value = _Date; e.ParsingApplied = true; }
            }
        }

        void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn _Column = fGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            int _Handle = e.RowIndex < RowCount ? e.RowIndex : GridControl.NewItemRowHandle;
            Rectangle _Cell = fGrid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            RowCellClickEventArgs _Args = new RowCellClickEventArgs(e.Button, e.Clicks, _Cell.X + e.X, _Cell.Y + e.Y, _Handle, _Column, GetRowCellValue(_Handle, _Column));
            RowCellClick?.Invoke(this, _Args);
        }

        void OnCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn _Column = fGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            RepositoryItemButtonEdit _ButtonEdit = _Column == null ? null : _Column.ColumnEdit as RepositoryItemButtonEdit;
            if (_ButtonEdit == null || !(fGrid.Columns[e.ColumnIndex] is DataGridViewButtonColumn) || fGrid.Rows[e.RowIndex].IsNewRow) return;
            if (_ButtonEdit.Buttons.Count == 0) _ButtonEdit.Buttons.Add(new EditorButton());
            fGrid.CurrentCell = fGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            _ButtonEdit.RaiseButtonClick(this, new ButtonPressedEventArgs(_ButtonEdit.Buttons[0]));
        }

        void OnGridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (fBuilding || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn _Column = fGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (_Column == null) return;
            int _Handle = fGrid.Rows[e.RowIndex].IsNewRow || (fGrid.Rows[e.RowIndex].DataBoundItem is DataRowView && ((DataRowView)fGrid.Rows[e.RowIndex].DataBoundItem).IsNew) ? GridControl.NewItemRowHandle : e.RowIndex;
            object _Value = fGrid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (_Column.ColumnEdit != null) _Column.ColumnEdit.RaiseEditValueChanged(this, EventArgs.Empty);
            // CellValueChanging is raised after the value is already in the cell, right before
            // CellValueChanged, while DevExpress raises it during editing, before the value is
            // posted.
            CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(_Handle, _Column, _Value));
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(_Handle, _Column, _Value));
            fFooter.Invalidate();
        }

        void OnEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            GridColumn _Column = fGrid.CurrentCell == null ? null : fGrid.Columns[fGrid.CurrentCell.ColumnIndex].Tag as GridColumn;
            TextBox _TextBox = e.Control as TextBox;
            if (_TextBox == null || _Column == null) return;
            _TextBox.AutoCompleteMode = AutoCompleteMode.None;
            _TextBox.Multiline = _Column.ColumnEdit is RepositoryItemMemoEdit;
            RepositoryItemComboBox _Combo = _Column.ColumnEdit as RepositoryItemComboBox;
            if (_Combo != null)
            {
                AutoCompleteStringCollection _Items = new AutoCompleteStringCollection();
                foreach (object _Item in _Combo.Items) _Items.Add(Convert.ToString(_Item));
                _TextBox.AutoCompleteCustomSource = _Items;
                _TextBox.AutoCompleteSource = AutoCompleteSource.CustomSource;
                _TextBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
        }

        void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            RaiseKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Enter && OptionsNavigation.EnterMoveNextColumn && fGrid.CurrentCell != null)
            {
                int _Next = fGrid.CurrentCell.ColumnIndex + 1;
                if (_Next < fGrid.Columns.Count) { fGrid.CurrentCell = fGrid.Rows[fGrid.CurrentCell.RowIndex].Cells[_Next]; e.Handled = true; }
            }
            else if (e.KeyCode == Keys.Delete && e.Control && fGrid.AllowUserToDeleteRows && FocusedRowHandle >= 0)
            {
                DeleteRow(FocusedRowHandle); e.Handled = true;
            }
        }

        // Right click on a header (or a click when the filter button is shown): the column's filter menu.
        void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex < 0 || e.Button != MouseButtons.Right) return;
            GridColumn _Column = fGrid.Columns[e.ColumnIndex].Tag as GridColumn;
            if (_Column == null || fView == null || !OptionsCustomization.AllowFilter || !_Column.OptionsFilter.AllowFilter) return;
            ContextMenuStrip _Menu = new ContextMenuStrip();
            string _Field = _Column.FieldName;
            _Menu.Items.Add("(全部)", null, (s, a) => SetColumnFilter(_Column, null)).Enabled = !ReferenceEquals(_Column.FilterCriteria, null);
            _Menu.Items.Add("篩選...", null, (s, a) =>
            {
                string _Text = InputText(_Column.Caption);
                if (_Text == null) return;
                CriteriaOperator _Criteria = string.IsNullOrEmpty(_Text) ? null
                    : _Column.OptionsFilter.AutoFilterCondition == AutoFilterCondition.Equals ? (CriteriaOperator)new BinaryOperator(_Field, _Text)
                    : new FunctionOperator(_Column.OptionsFilter.AutoFilterCondition == AutoFilterCondition.BeginsWith ? FunctionOperatorType.StartsWith : FunctionOperatorType.Contains,
                        new OperandProperty(_Field), new OperandValue(_Text));
                SetColumnFilter(_Column, _Criteria);
            });
            _Menu.Items.Add("(空白)", null, (s, a) => SetColumnFilter(_Column, new FunctionOperator(FunctionOperatorType.IsNullOrEmpty, new OperandProperty(_Field))));
            _Menu.Items.Add("(非空白)", null, (s, a) => SetColumnFilter(_Column, new UnaryOperator(UnaryOperatorType.Not, new FunctionOperator(FunctionOperatorType.IsNullOrEmpty, new OperandProperty(_Field)))));
            DataColumn _DataColumn = fView.Table.Columns.Contains(_Field) ? fView.Table.Columns[_Field] : null;
            if (_DataColumn != null && _DataColumn.DataType == typeof(DateTime))
            {
                DateTime _Today = DateTime.Today;
                List<FilterDateElement> _List = new List<FilterDateElement>
                {
                    new FilterDateElement("今天", "", new BetweenOperator(_Field, _Today, _Today.AddDays(1).AddSeconds(-1))),
                    new FilterDateElement("本月", "", new BetweenOperator(_Field, new DateTime(_Today.Year, _Today.Month, 1), new DateTime(_Today.Year, _Today.Month, 1).AddMonths(1).AddSeconds(-1))),
                    new FilterDateElement("上月", "", new BetweenOperator(_Field, new DateTime(_Today.Year, _Today.Month, 1).AddMonths(-1), new DateTime(_Today.Year, _Today.Month, 1).AddSeconds(-1))),
                    new FilterDateElement("今年", "", new BetweenOperator(_Field, new DateTime(_Today.Year, 1, 1), new DateTime(_Today.Year + 1, 1, 1).AddSeconds(-1)))
                };
                ShowFilterPopupDate?.Invoke(this, new FilterPopupDateEventArgs(_Column, _List));
                _Menu.Items.Add(new ToolStripSeparator());
                foreach (FilterDateElement _Element in _List)
                {
                    FilterDateElement _Item = _Element;
                    _Menu.Items.Add(_Item.Caption, null, (s, a) => SetColumnFilter(_Column, _Item.Criteria));
                }
            }
            else if (_DataColumn != null)
            {
                DataView _Values = new DataView(fView.Table, fSource.RowFilter, "", DataViewRowState.CurrentRows);
                List<object> _Distinct = _Values.ToTable(true, _Field).Rows.Cast<DataRow>().Select(r => r[0]).Where(v => !(v is DBNull)).Take(40).ToList();
                if (_Distinct.Count > 0) _Menu.Items.Add(new ToolStripSeparator());
                foreach (object _Value in _Distinct.OrderBy(v => v as IComparable))
                {
                    object _Item = _Value;
                    _Menu.Items.Add(GetDisplayText(_Column, _Item, -1), null, (s, a) => SetColumnFilter(_Column, new BinaryOperator(_Field, _Item)));
                }
            }
            _Menu.Closed += (s, a) => _Menu.BeginInvoke(new Action(_Menu.Dispose));
            _Menu.Show(fGrid, fGrid.PointToClient(Cursor.Position));
        }

        static string InputText(string pCaption)
        {
            using (Form _Form = new Form { Text = pCaption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, Width = 320, Height = 120, MinimizeBox = false, MaximizeBox = false })
            {
                TextBox _Box = new TextBox { Left = 10, Top = 10, Width = 285 };
                Button _Ok = new Button { Text = "確定", DialogResult = DialogResult.OK, Left = 130, Top = 40, Width = 80 };
                Button _Cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Left = 215, Top = 40, Width = 80 };
                _Form.Controls.AddRange(new Control[] { _Box, _Ok, _Cancel });
                _Form.AcceptButton = _Ok; _Form.CancelButton = _Cancel;
                return _Form.ShowDialog() == DialogResult.OK ? _Box.Text : null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && fSource != null) fSource.ListChanged -= OnSourceListChanged;
            base.Dispose(disposing);
        }

        // The footer under the grid: each column's summary text under the column.
        class FooterPanel : Control
        {
            readonly GridView fOwner;
            public FooterPanel(GridView pOwner) { fOwner = pOwner; DoubleBuffered = true; BackColor = SystemColors.Control; }
            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                DataGridView _Grid = fOwner.fGrid;
                if (_Grid == null) return;
                e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
                for (int i = 0; i < _Grid.Columns.Count; i++)
                {
                    GridColumn _Column = _Grid.Columns[i].Tag as GridColumn;
                    if (_Column == null || _Column.Summary.Count == 0) continue;
                    Rectangle _Rect = _Grid.GetColumnDisplayRectangle(i, false);
                    if (_Rect.Width <= 0) continue;
                    Rectangle _Cell = new Rectangle(_Rect.X + 1, 3, _Rect.Width - 3, Height - 6);
                    e.Graphics.DrawRectangle(SystemPens.ControlDark, _Cell);
                    HorzAlignment _Align = _Column.AppearanceCell.TextOptions.HAlignment;
                    TextFormatFlags _Flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine
                        | (_Align == HorzAlignment.Far ? TextFormatFlags.Right : _Align == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
                    TextRenderer.DrawText(e.Graphics, _Column.SummaryText, Font, _Cell, ForeColor, _Flags);
                }
            }
        }
    }
}
