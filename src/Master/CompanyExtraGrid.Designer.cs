namespace rental.Master
{
    partial class CompanyExtraGrid
    {
        /// <summary> 
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aQtyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.aPriceEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.aWeightEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.aCompanyEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.aCompanyLookupEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aCurrencyLookupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.aWeightLookupEdit = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.aDeleteEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.aDateEdit = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.aAccountEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.aAccountLookupEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aShippingAccountEdit = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            this.aShippingAccountLookupEditView = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aQtyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPriceEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aWeightEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCompanyEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCompanyLookupEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCurrencyLookupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aWeightLookupEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDeleteEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateEdit.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAccountEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAccountLookupEditView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aShippingAccountEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aShippingAccountLookupEditView)).BeginInit();
            this.SuspendLayout();
            // 
            // aMainGrid
            // 
            this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainGrid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(4);
            this.aMainGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aMainGrid.Location = new System.Drawing.Point(0, 0);
            this.aMainGrid.MainView = this.aMainGridView;
            this.aMainGrid.Margin = new System.Windows.Forms.Padding(4);
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.aQtyEdit,
            this.aPriceEdit,
            this.aWeightEdit,
            this.aCompanyEdit,
            this.aCurrencyLookupEdit,
            this.aWeightLookupEdit,
            this.aDeleteEdit,
            this.aDateEdit,
            this.aAccountEdit,
            this.aShippingAccountEdit});
            this.aMainGrid.Size = new System.Drawing.Size(480, 391);
            this.aMainGrid.TabIndex = 6;
            this.aMainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aMainGridView});
            // 
            // aMainGridView
            // 
            this.aMainGridView.GridControl = this.aMainGrid;
            this.aMainGridView.Name = "aMainGridView";
            this.aMainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
            this.aMainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
            this.aMainGridView.OptionsBehavior.Editable = false;
            this.aMainGridView.OptionsCustomization.AllowColumnMoving = false;
            this.aMainGridView.OptionsCustomization.AllowFilter = false;
            this.aMainGridView.OptionsCustomization.AllowGroup = false;
            this.aMainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.aMainGridView.OptionsMenu.EnableColumnMenu = false;
            this.aMainGridView.OptionsMenu.EnableFooterMenu = false;
            this.aMainGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.aMainGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.aMainGridView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.aMainGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.aMainGridView.OptionsMenu.ShowSplitItem = false;
            this.aMainGridView.OptionsNavigation.EnterMoveNextColumn = true;
            this.aMainGridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aMainGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.aMainGridView.OptionsView.ShowGroupPanel = false;
            // 
            // aQtyEdit
            // 
            this.aQtyEdit.AutoHeight = false;
            this.aQtyEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aQtyEdit.DisplayFormat.FormatString = "n0";
            this.aQtyEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aQtyEdit.EditFormat.FormatString = "n0";
            this.aQtyEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aQtyEdit.Mask.EditMask = "n0";
            this.aQtyEdit.Name = "aQtyEdit";
            // 
            // aPriceEdit
            // 
            this.aPriceEdit.AutoHeight = false;
            this.aPriceEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aPriceEdit.DisplayFormat.FormatString = "n3";
            this.aPriceEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aPriceEdit.EditFormat.FormatString = "n3";
            this.aPriceEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aPriceEdit.Mask.EditMask = "n2";
            this.aPriceEdit.Name = "aPriceEdit";
            // 
            // aWeightEdit
            // 
            this.aWeightEdit.AutoHeight = false;
            this.aWeightEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aWeightEdit.DisplayFormat.FormatString = "n3";
            this.aWeightEdit.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aWeightEdit.EditFormat.FormatString = "n3";
            this.aWeightEdit.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.aWeightEdit.Mask.EditMask = "n3";
            this.aWeightEdit.Name = "aWeightEdit";
            // 
            // aCompanyEdit
            // 
            this.aCompanyEdit.AutoHeight = false;
            this.aCompanyEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aCompanyEdit.DisplayMember = "comp_code";
            this.aCompanyEdit.Name = "aCompanyEdit";
            this.aCompanyEdit.NullText = " ";
            this.aCompanyEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.aCompanyEdit.PopupFormSize = new System.Drawing.Size(800, 400);
            this.aCompanyEdit.ValueMember = "_auto_id";
            this.aCompanyEdit.View = this.aCompanyLookupEditView;
            // 
            // aCompanyLookupEditView
            // 
            this.aCompanyLookupEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.aCompanyLookupEditView.Name = "aCompanyLookupEditView";
            this.aCompanyLookupEditView.OptionsBehavior.Editable = false;
            this.aCompanyLookupEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.aCompanyLookupEditView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aCompanyLookupEditView.OptionsView.ShowAutoFilterRow = true;
            this.aCompanyLookupEditView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.aCompanyLookupEditView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.aCompanyLookupEditView.OptionsView.ShowGroupPanel = false;
            // 
            // aCurrencyLookupEdit
            // 
            this.aCurrencyLookupEdit.AutoHeight = false;
            this.aCurrencyLookupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aCurrencyLookupEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("lst_name", "名稱")});
            this.aCurrencyLookupEdit.DisplayMember = "lst_name";
            this.aCurrencyLookupEdit.Name = "aCurrencyLookupEdit";
            this.aCurrencyLookupEdit.NullText = " ";
            this.aCurrencyLookupEdit.ShowHeader = false;
            this.aCurrencyLookupEdit.ValueMember = "_auto_id";
            // 
            // aWeightLookupEdit
            // 
            this.aWeightLookupEdit.AutoHeight = false;
            this.aWeightLookupEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aWeightLookupEdit.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("lst_name", "名稱")});
            this.aWeightLookupEdit.DisplayMember = "lst_name";
            this.aWeightLookupEdit.Name = "aWeightLookupEdit";
            this.aWeightLookupEdit.NullText = " ";
            this.aWeightLookupEdit.ShowHeader = false;
            this.aWeightLookupEdit.ValueMember = "_auto_id";
            // 
            // aDeleteEdit
            // 
            this.aDeleteEdit.AutoHeight = false;
            this.aDeleteEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete, "刪除", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.aDeleteEdit.Name = "aDeleteEdit";
            this.aDeleteEdit.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // aDateEdit
            // 
            this.aDateEdit.AutoHeight = false;
            this.aDateEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDateEdit.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDateEdit.Mask.EditMask = "yyyy/MM/dd";
            this.aDateEdit.Name = "aDateEdit";
            // 
            // aAccountEdit
            // 
            this.aAccountEdit.AutoHeight = false;
            this.aAccountEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aAccountEdit.DisplayMember = "acc_name";
            this.aAccountEdit.Name = "aAccountEdit";
            this.aAccountEdit.NullText = " ";
            this.aAccountEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.aAccountEdit.PopupFormSize = new System.Drawing.Size(600, 300);
            this.aAccountEdit.ValueMember = "_auto_id";
            this.aAccountEdit.View = this.aAccountLookupEditView;
            // 
            // aAccountLookupEditView
            // 
            this.aAccountLookupEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.aAccountLookupEditView.Name = "aAccountLookupEditView";
            this.aAccountLookupEditView.OptionsBehavior.Editable = false;
            this.aAccountLookupEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.aAccountLookupEditView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aAccountLookupEditView.OptionsView.ShowAutoFilterRow = true;
            this.aAccountLookupEditView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.aAccountLookupEditView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.aAccountLookupEditView.OptionsView.ShowGroupPanel = false;
            // 
            // aShippingAccountEdit
            // 
            this.aShippingAccountEdit.AutoHeight = false;
            this.aShippingAccountEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aShippingAccountEdit.DisplayMember = "sha_name";
            this.aShippingAccountEdit.Name = "aShippingAccountEdit";
            this.aShippingAccountEdit.NullText = " ";
            this.aShippingAccountEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.StartsWith;
            this.aShippingAccountEdit.PopupFormSize = new System.Drawing.Size(800, 400);
            this.aShippingAccountEdit.ValueMember = "_auto_id";
            this.aShippingAccountEdit.View = this.aShippingAccountLookupEditView;
            // 
            // aShippingAccountLookupEditView
            // 
            this.aShippingAccountLookupEditView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.aShippingAccountLookupEditView.Name = "aShippingAccountLookupEditView";
            this.aShippingAccountLookupEditView.OptionsBehavior.Editable = false;
            this.aShippingAccountLookupEditView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.aShippingAccountLookupEditView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aShippingAccountLookupEditView.OptionsView.ShowAutoFilterRow = true;
            this.aShippingAccountLookupEditView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.aShippingAccountLookupEditView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.aShippingAccountLookupEditView.OptionsView.ShowGroupPanel = false;
            // 
            // CompanyExtraGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainGrid);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "CompanyExtraGrid";
            this.Size = new System.Drawing.Size(480, 391);
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aQtyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aPriceEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aWeightEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCompanyEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCompanyLookupEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aCurrencyLookupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aWeightLookupEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDeleteEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateEdit.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDateEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAccountEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aAccountLookupEditView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aShippingAccountEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aShippingAccountLookupEditView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl aMainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aMainGridView;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aQtyEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aPriceEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit aWeightEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aCompanyEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView aCompanyLookupEditView;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit aCurrencyLookupEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit aWeightLookupEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit aDeleteEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit aDateEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aAccountEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView aAccountLookupEditView;
        private DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit aShippingAccountEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView aShippingAccountLookupEditView;
    }
}
