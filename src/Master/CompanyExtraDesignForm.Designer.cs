namespace rental.Master
{
    partial class CompanyExtraDesignForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器
        /// 修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.aGridPanel = new System.Windows.Forms.Panel();
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aCommandPanel = new System.Windows.Forms.Panel();
            this.aSave = new System.Windows.Forms.Button();
            this.aClose = new System.Windows.Forms.Button();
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
            this.aGridPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            this.aCommandPanel.SuspendLayout();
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
            // aGridPanel
            // 
            this.aGridPanel.Controls.Add(this.aMainGrid);
            this.aGridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aGridPanel.Location = new System.Drawing.Point(0, 0);
            this.aGridPanel.Name = "aGridPanel";
            this.aGridPanel.Size = new System.Drawing.Size(641, 393);
            this.aGridPanel.TabIndex = 0;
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
            this.aMainGrid.Size = new System.Drawing.Size(641, 393);
            this.aMainGrid.TabIndex = 4;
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
            this.aMainGridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
            this.aMainGridView.OptionsView.NewItemRowPosition = DevExpress.XtraGrid.Views.Grid.NewItemRowPosition.Bottom;
            this.aMainGridView.OptionsView.ShowGroupPanel = false;
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.aSave);
            this.aCommandPanel.Controls.Add(this.aClose);
            this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.aCommandPanel.Location = new System.Drawing.Point(0, 393);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new System.Drawing.Size(641, 40);
            this.aCommandPanel.TabIndex = 1;
            // 
            // aSave
            // 
            this.aSave.Location = new System.Drawing.Point(473, 6);
            this.aSave.Name = "aSave";
            this.aSave.Size = new System.Drawing.Size(75, 28);
            this.aSave.TabIndex = 0;
            this.aSave.Text = "儲存";
            this.aSave.UseVisualStyleBackColor = true;
            this.aSave.Click += new System.EventHandler(this.aSave_Click);
            // 
            // aClose
            // 
            this.aClose.Location = new System.Drawing.Point(554, 6);
            this.aClose.Name = "aClose";
            this.aClose.Size = new System.Drawing.Size(75, 28);
            this.aClose.TabIndex = 0;
            this.aClose.Text = "關閉";
            this.aClose.UseVisualStyleBackColor = true;
            this.aClose.Click += new System.EventHandler(this.aClose_Click);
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
            this.aPriceEdit.Mask.EditMask = "n3";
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
            this.aCompanyEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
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
            this.aCompanyLookupEditView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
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
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "刪除", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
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
            this.aAccountEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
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
            this.aAccountLookupEditView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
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
            this.aShippingAccountEdit.PopupFilterMode = DevExpress.XtraEditors.PopupFilterMode.Contains;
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
            this.aShippingAccountLookupEditView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
            this.aShippingAccountLookupEditView.OptionsView.ShowAutoFilterRow = true;
            this.aShippingAccountLookupEditView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.aShippingAccountLookupEditView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.ShowAlways;
            this.aShippingAccountLookupEditView.OptionsView.ShowGroupPanel = false;
            // 
            // CompanyExtraDesignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 433);
            this.Controls.Add(this.aGridPanel);
            this.Controls.Add(this.aCommandPanel);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompanyExtraDesignForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "設計";
            this.aGridPanel.ResumeLayout(false);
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
            this.aCommandPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel aGridPanel;
        private System.Windows.Forms.Panel aCommandPanel;
        private System.Windows.Forms.Button aSave;
        private System.Windows.Forms.Button aClose;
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
