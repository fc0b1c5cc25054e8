// Stand-in for DevExpress.XtraVerticalGrid (DevExpress WinForms vertical grid): PropertyGridControl
// over a Windows Forms PropertyGrid, with the row appearances the program sets.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraVerticalGrid
{
    public class VGridAppearanceCollection
    {
        public AppearanceObject Category { get; } = new AppearanceObject();
        public AppearanceObject DisabledRow { get; } = new AppearanceObject();
        public AppearanceObject DisabledRecordValue { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRecord { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject ModifiedRecordValue { get; } = new AppearanceObject();
        public AppearanceObject ModifiedRow { get; } = new AppearanceObject();
        public AppearanceObject PressedRow { get; } = new AppearanceObject();
        public AppearanceObject ReadOnlyRecordValue { get; } = new AppearanceObject();
        public AppearanceObject ReadOnlyRow { get; } = new AppearanceObject();
        public AppearanceObject RecordValue { get; } = new AppearanceObject();
    }

    public class VGridControlBase : Control
    {
        public VGridControlBase()
        {
            Appearance = new VGridAppearanceCollection();
            Appearance.RecordValue.Changed += (s, e) => OnAppearanceChanged();
            Appearance.Category.Changed += (s, e) => OnAppearanceChanged();
        }
        public VGridAppearanceCollection Appearance { get; private set; }
        protected virtual void OnAppearanceChanged() { }
    }

    public class PropertyGridControl : VGridControlBase
    {
        private readonly PropertyGrid fGrid;

        public PropertyGridControl()
        {
            fGrid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
            Controls.Add(fGrid);
            // The library raises CellValueChanged with arguments naming the row and its new value.
            // This stub passes EventArgs.Empty, so handlers cannot read either.
            fGrid.PropertyValueChanged += (s, e) => CellValueChanged?.Invoke(this, EventArgs.Empty);
            Size = new Size(250, 300);
        }

        public event EventHandler CellValueChanged;
        public object SelectedObject { get { return fGrid.SelectedObject; } set { fGrid.SelectedObject = value; } }
        public object[] SelectedObjects { get { return fGrid.SelectedObjects; } set { fGrid.SelectedObjects = value; } }
        /// <summary>
        /// RetrieveFields and UpdateRows only refresh the inner PropertyGrid here. In the library,
        /// RetrieveFields rebuilds the rows from the selected object's properties.
        /// </summary>
        public void RetrieveFields() { fGrid.Refresh(); }
        public void UpdateRows() { fGrid.Refresh(); }

        protected override void OnAppearanceChanged()
        {
            AppearanceObject _Value = Appearance.RecordValue.Options.UseFont ? Appearance.RecordValue : Appearance.Category;
            if (_Value.Options.UseFont && !Equals(fGrid.Font, _Value.Font)) fGrid.Font = _Value.Font;
        }
    }
}

namespace DevExpress.XtraVerticalGrid.Rows
{
    // Placeholder: src names this namespace in using lines only.
    public class BaseRow { }
}
