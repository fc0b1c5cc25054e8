// Stand-in for DevExpress.XtraGrid.Columns (DevExpress grid columns): the column settings a GridView shows
// as DataGridView columns, with their options, appearance and footer summaries.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    public enum FixedStyle { None, Left, Right }
    public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith, DoesNotContain, DoesNotEqual, Greater, Less }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowShowHide { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public bool ShowEmptyDateFilter { get; set; }
        public DefaultBoolean ShowBlanksFilterItems { get; set; }
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    public class GridColumnSummaryItem
    {
        public GridColumnSummaryItem() { FieldName = ""; DisplayFormat = ""; }
        public GridColumnSummaryItem(SummaryItemType pType, string pField, string pFormat) { SummaryType = pType; FieldName = pField ?? ""; DisplayFormat = pFormat ?? ""; }
        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
        internal GridColumn Column;
        public object SummaryValue { get { return Column == null || Column.View == null ? null : Column.View.ComputeSummary(this); } }

        public string GetDisplayText(object pValue)
        {
            if (pValue == null) return "";
            string _Format = string.IsNullOrEmpty(DisplayFormat) ? (SummaryType == SummaryItemType.Count ? "{0}" : "{0:n2}") : DisplayFormat;
            try { return _Format.Contains("{") ? string.Format(CultureInfo.CurrentCulture, _Format, pValue) : ((IFormattable)pValue).ToString(_Format, CultureInfo.CurrentCulture); }
            catch (Exception) { return Convert.ToString(pValue); }
        }
        public string SummaryText { get { return GetDisplayText(SummaryValue); } }
    }

    public class GridColumnSummaryItemCollection : CollectionBase
    {
        readonly GridColumn fColumn;
        public GridColumnSummaryItemCollection(GridColumn pColumn) { fColumn = pColumn; }
        public GridColumnSummaryItem this[int index] { get { return (GridColumnSummaryItem)List[index]; } }
        public GridColumnSummaryItem Add(GridColumnSummaryItem pItem) { pItem.Column = fColumn; List.Add(pItem); fColumn.Changed(); return pItem; }
        public GridColumnSummaryItem Add(SummaryItemType pType, string pField, string pFormat) { return Add(new GridColumnSummaryItem(pType, pField, pFormat)); }
        public GridColumnSummaryItem Add(SummaryItemType pType, string pField) { return Add(pType, pField, ""); }
        public GridColumnSummaryItem Add(SummaryItemType pType) { return Add(pType, fColumn.FieldName, ""); }
        public void AddRange(GridColumnSummaryItem[] pItems) { foreach (GridColumnSummaryItem _Item in pItems) Add(_Item); }
    }

    public class GridColumn : IComparable<GridColumn>
    {
        string fFieldName = "", fCaption = null;
        int fWidth = 75;
        bool fVisible;
        int fPendingIndex = -1;
        FixedStyle fFixed;
        ColumnSortOrder fSortOrder;
        RepositoryItem fColumnEdit;
        internal GridView View;
        internal CriteriaOperator FilterCriteria;

        public GridColumn()
        {
            OptionsColumn = new OptionsColumn(); OptionsFilter = new OptionsColumnFilter();
            AppearanceCell = new AppearanceObject(); AppearanceHeader = new AppearanceObject();
            DisplayFormat = new FormatInfo(); Summary = new GridColumnSummaryItemCollection(this);
            AppearanceCell.Changed += (s, e) => Changed(); AppearanceHeader.Changed += (s, e) => Changed();
            Name = "";
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public string FieldName { get { return fFieldName; } set { fFieldName = value ?? ""; Changed(); } }
        public string Caption { get { return fCaption ?? fFieldName; } set { fCaption = value; Changed(); } }
        /// <summary>
        /// With no caption set, this stub gives the field name as it stands, while DevExpress shows
        /// a caption built from the field name with its words split, so UnitPrice shows as Unit
        /// Price.
        /// </summary>
        public string GetCaption() { return Caption; }
        public string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public int Width { get { return fWidth; } set { fWidth = value; Changed(); } }
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public FixedStyle Fixed { get { return fFixed; } set { fFixed = value; Changed(); } }
        public FormatInfo DisplayFormat { get; private set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public OptionsColumnFilter OptionsFilter { get; private set; }
        public AppearanceObject AppearanceCell { get; private set; }
        public AppearanceObject AppearanceHeader { get; private set; }
        public GridColumnSummaryItemCollection Summary { get; private set; }
        public GridColumnSummaryItem SummaryItem { get { return Summary.Count > 0 ? Summary[0] : null; } }
        public UnboundColumnType UnboundType { get; set; }
        public string UnboundExpression { get; set; }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }
        public RepositoryItem ColumnEdit { get { return fColumnEdit; } set { fColumnEdit = value; Changed(); } }
        /// <summary>
        /// This stub gives null when ColumnEdit is unset, while DevExpress returns the default
        /// editor it picks for the column's data type.
        /// </summary>
        public RepositoryItem RealColumnEdit { get { return fColumnEdit; } }
        public string FilterText { get { return CriteriaOperator.ToString(FilterCriteria); } }

        // The footer text of the column's first summary, computed over the rows the view shows.
        public string SummaryText { get { return Summary.Count > 0 ? Summary[0].SummaryText : ""; } }

        public ColumnSortOrder SortOrder
        {
            get { return fSortOrder; }
            set { fSortOrder = value; SortIndex = value == ColumnSortOrder.None ? -1 : (View == null ? 0 : View.NextSortIndex(this)); if (View != null) View.ApplySort(); }
        }
        public int SortIndex { get; set; } = -1;

        public bool Visible
        {
            get { return View == null ? fVisible : View.IsColumnVisible(this); }
            set { if (View == null) { fVisible = value; if (!value) fPendingIndex = -1; } else View.SetColumnVisibleIndex(this, value ? (View.IsColumnVisible(this) ? VisibleIndex : int.MaxValue) : -1); }
        }

        public int VisibleIndex
        {
            get { return View == null ? (fVisible ? fPendingIndex : -1) : View.GetColumnVisibleIndex(this); }
            set { if (View == null) { fPendingIndex = value; fVisible = value >= 0; } else View.SetColumnVisibleIndex(this, value); }
        }

        internal void Attach(GridView pView)
        {
            View = pView;
            if (fVisible) pView.SetColumnVisibleIndex(this, fPendingIndex >= 0 ? fPendingIndex : int.MaxValue);
        }

        internal void Changed() { if (View != null) View.ColumnChanged(this); }
        internal void SetWidthSilently(int pWidth) { fWidth = pWidth; }
        internal void SetSortSilently(ColumnSortOrder pOrder) { fSortOrder = pOrder; if (pOrder == ColumnSortOrder.None) SortIndex = -1; }

        public void BestFit() { if (View != null) View.BestFitColumn(this); }
        public void ClearFilter() { if (View != null) View.SetColumnFilter(this, null); }

        public int CompareTo(GridColumn pOther) { return VisibleIndex.CompareTo(pOther.VisibleIndex); }
        public override string ToString() { return Caption; }
    }

    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        readonly GridView fView;
        public GridColumnCollection(GridView pView) { fView = pView; }
        public GridView View { get { return fView; } }

        public GridColumn this[int index] { get { return index >= 0 && index < List.Count ? (GridColumn)List[index] : null; } }
        public GridColumn this[string pFieldName] { get { return ColumnByFieldName(pFieldName); } }

        public GridColumn ColumnByFieldName(string pFieldName)
        {
            foreach (GridColumn _Column in List) if (string.Compare(_Column.FieldName, pFieldName, true) == 0) return _Column;
            return null;
        }
        public GridColumn ColumnByName(string pName)
        {
            foreach (GridColumn _Column in List) if (_Column.Name == pName) return _Column;
            return null;
        }

        public GridColumn Add() { GridColumn _Column = new GridColumn(); Add(_Column); return _Column; }
        public void Add(GridColumn pColumn) { List.Add(pColumn); }
        public GridColumn AddField(string pFieldName) { GridColumn _Column = new GridColumn { FieldName = pFieldName }; Add(_Column); return _Column; }
        public GridColumn AddVisible(string pFieldName, string pCaption = null)
        {
            GridColumn _Column = new GridColumn { FieldName = pFieldName, Caption = pCaption ?? pFieldName, Visible = true };
            Add(_Column); return _Column;
        }
        public void AddRange(GridColumn[] pColumns) { fView.BeginUpdate(); foreach (GridColumn _Column in pColumns) Add(_Column); fView.EndUpdate(); }
        public void Remove(GridColumn pColumn) { List.Remove(pColumn); }
        public int IndexOf(GridColumn pColumn) { return List.IndexOf(pColumn); }
        public bool Contains(GridColumn pColumn) { return List.Contains(pColumn); }

        protected override void OnInsertComplete(int index, object value) { ((GridColumn)value).Attach(fView); fView.ColumnsChanged(); }
        protected override void OnRemoveComplete(int index, object value) { GridColumn _Column = (GridColumn)value; fView.ColumnRemoved(_Column); _Column.View = null; fView.ColumnsChanged(); }
        protected override void OnClear() { foreach (GridColumn _Column in List) fView.ColumnRemoved(_Column); }
        protected override void OnClearComplete() { fView.ColumnsChanged(); }

        public new IEnumerator<GridColumn> GetEnumerator() { foreach (GridColumn _Column in List) yield return _Column; }
    }

    // The visible columns in their shown order.
    public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase, IEnumerable<GridColumn>
    {
        public GridColumnReadOnlyCollection(IEnumerable<GridColumn> pColumns) { foreach (GridColumn _Column in pColumns) InnerList.Add(_Column); }
        public GridColumn this[int index] { get { return (GridColumn)InnerList[index]; } }
        public new IEnumerator<GridColumn> GetEnumerator() { foreach (GridColumn _Column in InnerList) yield return _Column; }
    }
}

namespace DevExpress.XtraGrid.Columns.Serializing
{
    public class GridColumnSerializationHelper { }
}
