// Stand-in for DevExpress.XtraGrid.Views.Base / .Grid (DevExpress grid views): BaseView/ColumnView/GridView
// show the GridControl's data source in a DataGridView (a private DataView over the same table carries the
// column filters and sort), keep the focused row as a "row handle" (index of the shown row), raise the
// events src/ hooks, and draw a footer with the columns' summaries.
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
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int pRowHandle, GridColumn pColumn, object pValue) { RowHandle = pRowHandle; Column = pColumn; Value = pValue; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int pPrev, int pFocused) { PrevFocusedRowHandle = pPrev; FocusedRowHandle = pFocused; }
        public int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class FocusedColumnChangedEventArgs : EventArgs
    {
        public FocusedColumnChangedEventArgs(GridColumn pPrev, GridColumn pFocused) { PrevFocusedColumn = pPrev; FocusedColumn = pFocused; }
        public GridColumn PrevFocusedColumn { get; private set; }
        public GridColumn FocusedColumn { get; private set; }
    }
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(int pRowHandle, GridColumn pColumn, object pValue, string pText, Rectangle pBounds)
        {
            RowHandle = pRowHandle; Column = pColumn; CellValue = pValue; DisplayText = pText; Bounds = pBounds; Appearance = new AppearanceObject();
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public int ListSourceRowIndex { get; internal set; }
        public GridColumn Column { get; internal set; }
        public object Value { get; internal set; }
        public string DisplayText { get; set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class InitNewRowEventArgs : EventArgs
    {
        public InitNewRowEventArgs(int pRowHandle) { RowHandle = pRowHandle; }
        public int RowHandle { get; private set; }
    }
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);

    // A view of the grid control: update scopes, layout and export.
    public abstract class BaseView : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public virtual GridControl GridControl { get; set; }
        internal abstract Control HostControl { get; }
        internal abstract void SetDataSource(object pDataSource);
        public abstract void BeginUpdate();
        public abstract void EndUpdate();
        /// <summary>
        /// Both are empty in this stub, so nothing is deferred between them; in DevExpress,
        /// BeginInit and EndInit bracket a view's initialization, and changes made in between are
        /// applied at EndInit.
        /// </summary>
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        /// <summary>
        /// This stub compares with the control's MainView, so the main view counts as focused
        /// whatever has focus; in DevExpress the test is against the control's focused view, which
        /// can be a detail view rather than the main one.
        /// </summary>
        public bool IsFocusedView { get { return GridControl != null && GridControl.MainView == this; } }
        public abstract void SaveLayoutToStream(Stream pStream, OptionsLayoutBase pOptions);
        public void SaveLayoutToStream(Stream pStream) { SaveLayoutToStream(pStream, null); }
        public abstract void RestoreLayoutFromStream(Stream pStream, OptionsLayoutBase pOptions);
        public void RestoreLayoutFromStream(Stream pStream) { RestoreLayoutFromStream(pStream, null); }
        public abstract void ExportToXls(string pFile, XlsExportOptions pOptions);
        public void ExportToXls(string pFile) { ExportToXls(pFile, new XlsExportOptions()); }
        public void ExportToXls(Stream pStream, XlsExportOptions pOptions) { ExportToXlsStream(pStream, pOptions ?? new XlsExportOptions()); }
        internal abstract void ExportToXlsStream(Stream pStream, XlsExportOptions pOptions);
        public abstract void RefreshData();
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        protected void RaiseClick(EventArgs e) { Click?.Invoke(this, e); }
        protected void RaiseDoubleClick(EventArgs e) { DoubleClick?.Invoke(this, e); }
        protected void RaiseKeyDown(KeyEventArgs e) { KeyDown?.Invoke(this, e); }
        protected void RaiseKeyUp(KeyEventArgs e) { KeyUp?.Invoke(this, e); }
        protected void RaiseKeyPress(KeyPressEventArgs e) { KeyPress?.Invoke(this, e); }
        protected void RaiseMouseDown(MouseEventArgs e) { MouseDown?.Invoke(this, e); }
        protected void RaiseMouseUp(MouseEventArgs e) { MouseUp?.Invoke(this, e); }
    }

    // A view with columns.
    public abstract class ColumnView : BaseView
    {
        public abstract GridColumnCollection Columns { get; }
        public abstract GridColumnReadOnlyCollection VisibleColumns { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }

    public class RowCellClickEventArgs : MouseEventArgs
    {
        public RowCellClickEventArgs(MouseButtons pButton, int pClicks, int pX, int pY, int pRowHandle, GridColumn pColumn, object pValue)
            : base(pButton, pClicks, pX, pY, 0) { RowHandle = pRowHandle; Column = pColumn; CellValue = pValue; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    public class FilterPopupDateEventArgs : EventArgs
    {
        public FilterPopupDateEventArgs(GridColumn pColumn, List<FilterDateElement> pList) { Column = pColumn; List = pList; }
        public GridColumn Column { get; private set; }
        public List<FilterDateElement> List { get; private set; }
    }
    public delegate void FilterPopupDateEventHandler(object sender, FilterPopupDateEventArgs e);

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowDeleteRows { get; set; } = DefaultBoolean.Default;
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AutoPopulateColumns { get; set; } = true;
        public bool AllowIncrementalSearch { get; set; }
        public bool ImmediateUpdateRowPosition { get; set; } = true;
        public EditorShowMode EditorShowMode { get; set; }
        internal Action Changed;
    }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class GridOptionsView
    {
        public NewItemRowPosition NewItemRowPosition { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowAutoFilterRow { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowColumnHeaders { get; set; } = true;
        public bool ShowHorizontalLines { get; set; } = true;
        public bool ShowVerticalLines { get; set; } = true;
        public bool ColumnAutoWidth { get; set; } = true;
        public bool RowAutoHeight { get; set; }
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public bool ShowViewCaption { get; set; }
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public GridMultiSelectMode MultiSelectMode { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
        public bool InvertSelection { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowRowSizing { get; set; }
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowSplitItem { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool EnterMoveNextColumn { get; set; }
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool AutoFocusNewRow { get; set; }
        public bool UseTabKey { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool ShowAllTableValuesInFilterPopup { get; set; }
    }

    public class GridViewAppearances
    {
        internal event EventHandler Changed;
        AppearanceObject Make() { AppearanceObject _Item = new AppearanceObject(); _Item.Changed += (s, e) => Changed?.Invoke(this, e); return _Item; }
        /// <summary>
        /// The constructor fills every AppearanceObject property with a new object and forwards
        /// that object's Changed to this collection's Changed. An object later assigned through one
        /// of the public setters is not hooked, so its changes raise nothing here. In DevExpress
        /// these appearance properties are read-only and are changed in place.
        /// </summary>
        public GridViewAppearances()
        {
            foreach (var _Property in GetType().GetProperties().Where(p => p.PropertyType == typeof(AppearanceObject)))
                _Property.SetValue(this, Make());
        }
        public AppearanceObject ColumnFilterButton { get; set; }
        public AppearanceObject ColumnFilterButtonActive { get; set; }
        public AppearanceObject Empty { get; set; }
        public AppearanceObject EvenRow { get; set; }
        public AppearanceObject OddRow { get; set; }
        public AppearanceObject FilterPanel { get; set; }
        public AppearanceObject FocusedCell { get; set; }
        public AppearanceObject FocusedRow { get; set; }
        public AppearanceObject FooterPanel { get; set; }
        public AppearanceObject GroupButton { get; set; }
        public AppearanceObject GroupFooter { get; set; }
        public AppearanceObject GroupPanel { get; set; }
        public AppearanceObject GroupRow { get; set; }
        public AppearanceObject HeaderPanel { get; set; }
        public AppearanceObject HideSelectionRow { get; set; }
        public AppearanceObject HorzLine { get; set; }
        public AppearanceObject Preview { get; set; }
        public AppearanceObject Row { get; set; }
        public AppearanceObject SelectedRow { get; set; }
        public AppearanceObject TopNewRow { get; set; }
        public AppearanceObject VertLine { get; set; }
        public AppearanceObject ViewCaption { get; set; }
    }
}
