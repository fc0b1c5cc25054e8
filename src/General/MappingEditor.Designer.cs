namespace rental.General
{
    partial class MappingEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.aMainTab = new DevExpress.XtraTab.XtraTabControl();
            this.aFieldTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aMainGrid = new DevExpress.XtraGrid.GridControl();
            this.aMainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.aCommandPanel = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.aMoveDown = new System.Windows.Forms.Button();
            this.aMoveUp = new System.Windows.Forms.Button();
            this.aSetGroup = new System.Windows.Forms.Button();
            this.aGroup = new System.Windows.Forms.TextBox();
            this.aOptionTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.aFreezeColumnCount = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.aGroupUpdateGroup = new System.Windows.Forms.GroupBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.aFieldList = new System.Windows.Forms.ListBox();
            this.aMappingListSetting = new MappingListSetting();
            this.aDownToLeft = new System.Windows.Forms.CheckBox();
            this.aColumnCount = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.aMainGroup = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.aGroupSetting = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aFontSize = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).BeginInit();
            this.aMainTab.SuspendLayout();
            this.aFieldTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).BeginInit();
            this.aCommandPanel.SuspendLayout();
            this.aOptionTabPage.SuspendLayout();
            this.aGroupUpdateGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // aMainTab
            // 
            this.aMainTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aMainTab.Location = new System.Drawing.Point(12, 11);
            this.aMainTab.Name = "aMainTab";
            this.aMainTab.SelectedTabPage = this.aFieldTabPage;
            this.aMainTab.Size = new System.Drawing.Size(1028, 526);
            this.aMainTab.TabIndex = 0;
            this.aMainTab.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.aFieldTabPage,
            this.aOptionTabPage});
            // 
            // aFieldTabPage
            // 
            this.aFieldTabPage.Controls.Add(this.aMainGrid);
            this.aFieldTabPage.Controls.Add(this.aCommandPanel);
            this.aFieldTabPage.Name = "aFieldTabPage";
            this.aFieldTabPage.Size = new System.Drawing.Size(1022, 497);
            this.aFieldTabPage.Text = "欄位設定";
            // 
            // aMainGrid
            // 
            this.aMainGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aMainGrid.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aMainGrid.Location = new System.Drawing.Point(0, 0);
            this.aMainGrid.MainView = this.aMainGridView;
            this.aMainGrid.Name = "aMainGrid";
            this.aMainGrid.Size = new System.Drawing.Size(857, 497);
            this.aMainGrid.TabIndex = 2;
            this.aMainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.aMainGridView});
            // 
            // aMainGridView
            // 
            this.aMainGridView.GridControl = this.aMainGrid;
            this.aMainGridView.Name = "aMainGridView";
            this.aMainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.aMainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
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
            this.aMainGridView.OptionsView.ColumnAutoWidth = false;
            this.aMainGridView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.SmartTag;
            this.aMainGridView.OptionsView.ShowAutoFilterRow = true;
            this.aMainGridView.OptionsView.ShowGroupPanel = false;
            this.aMainGridView.OptionsView.ShowIndicator = false;
            this.aMainGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.aMainGridView_RowCellClick);
            // 
            // aCommandPanel
            // 
            this.aCommandPanel.Controls.Add(this.label1);
            this.aCommandPanel.Controls.Add(this.aMoveDown);
            this.aCommandPanel.Controls.Add(this.aMoveUp);
            this.aCommandPanel.Controls.Add(this.aSetGroup);
            this.aCommandPanel.Controls.Add(this.aGroup);
            this.aCommandPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.aCommandPanel.Location = new System.Drawing.Point(857, 0);
            this.aCommandPanel.Name = "aCommandPanel";
            this.aCommandPanel.Size = new System.Drawing.Size(165, 497);
            this.aCommandPanel.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 75);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 14);
            this.label1.TabIndex = 5;
            this.label1.Text = "分類";
            // 
            // aMoveDown
            // 
            this.aMoveDown.Location = new System.Drawing.Point(85, 12);
            this.aMoveDown.Name = "aMoveDown";
            this.aMoveDown.Size = new System.Drawing.Size(73, 38);
            this.aMoveDown.TabIndex = 4;
            this.aMoveDown.TabStop = false;
            this.aMoveDown.Text = "次序 +1";
            this.aMoveDown.UseVisualStyleBackColor = false;
            this.aMoveDown.Click += new System.EventHandler(this.aMoveDown_Click);
            // 
            // aMoveUp
            // 
            this.aMoveUp.Location = new System.Drawing.Point(6, 12);
            this.aMoveUp.Name = "aMoveUp";
            this.aMoveUp.Size = new System.Drawing.Size(73, 38);
            this.aMoveUp.TabIndex = 3;
            this.aMoveUp.TabStop = false;
            this.aMoveUp.Text = "次序 -1";
            this.aMoveUp.UseVisualStyleBackColor = false;
            this.aMoveUp.Click += new System.EventHandler(this.aMoveUp_Click);
            // 
            // aSetGroup
            // 
            this.aSetGroup.Location = new System.Drawing.Point(6, 100);
            this.aSetGroup.Name = "aSetGroup";
            this.aSetGroup.Size = new System.Drawing.Size(152, 38);
            this.aSetGroup.TabIndex = 2;
            this.aSetGroup.TabStop = false;
            this.aSetGroup.Text = "設定分類";
            this.aSetGroup.UseVisualStyleBackColor = false;
            this.aSetGroup.Click += new System.EventHandler(this.aSetGroup_Click);
            // 
            // aGroup
            // 
            this.aGroup.Location = new System.Drawing.Point(45, 71);
            this.aGroup.Name = "aGroup";
            this.aGroup.Size = new System.Drawing.Size(113, 22);
            this.aGroup.TabIndex = 1;
            this.aGroup.TabStop = false;
            // 
            // aOptionTabPage
            // 
            this.aOptionTabPage.Controls.Add(this.aFontSize);
            this.aOptionTabPage.Controls.Add(this.label7);
            this.aOptionTabPage.Controls.Add(this.aFreezeColumnCount);
            this.aOptionTabPage.Controls.Add(this.label6);
            this.aOptionTabPage.Controls.Add(this.aGroupUpdateGroup);
            this.aOptionTabPage.Controls.Add(this.aDownToLeft);
            this.aOptionTabPage.Controls.Add(this.aColumnCount);
            this.aOptionTabPage.Controls.Add(this.label5);
            this.aOptionTabPage.Controls.Add(this.aMainGroup);
            this.aOptionTabPage.Controls.Add(this.label4);
            this.aOptionTabPage.Controls.Add(this.label3);
            this.aOptionTabPage.Controls.Add(this.aGroupSetting);
            this.aOptionTabPage.Controls.Add(this.label2);
            this.aOptionTabPage.Name = "aOptionTabPage";
            this.aOptionTabPage.Size = new System.Drawing.Size(1022, 497);
            this.aOptionTabPage.Text = "其他設定";
            // 
            // aFreezeColumnCount
            // 
            this.aFreezeColumnCount.FormattingEnabled = true;
            this.aFreezeColumnCount.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10"});
            this.aFreezeColumnCount.Location = new System.Drawing.Point(460, 39);
            this.aFreezeColumnCount.Name = "aFreezeColumnCount";
            this.aFreezeColumnCount.Size = new System.Drawing.Size(76, 22);
            this.aFreezeColumnCount.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(457, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(128, 14);
            this.label6.TabIndex = 9;
            this.label6.Text = "凍結欄數 (0 等於沒有)";
            // 
            // aGroupUpdateGroup
            // 
            this.aGroupUpdateGroup.Controls.Add(this.labelControl1);
            this.aGroupUpdateGroup.Controls.Add(this.aFieldList);
            this.aGroupUpdateGroup.Controls.Add(this.aMappingListSetting);
            this.aGroupUpdateGroup.Location = new System.Drawing.Point(322, 110);
            this.aGroupUpdateGroup.Name = "aGroupUpdateGroup";
            this.aGroupUpdateGroup.Size = new System.Drawing.Size(684, 372);
            this.aGroupUpdateGroup.TabIndex = 8;
            this.aGroupUpdateGroup.TabStop = false;
            this.aGroupUpdateGroup.Text = "群組更新";
            // 
            // labelControl1
            // 
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new System.Drawing.Point(447, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(227, 22);
            this.labelControl1.TabIndex = 9;
            this.labelControl1.Text = "欄位";
            // 
            // aFieldList
            // 
            this.aFieldList.FormattingEnabled = true;
            this.aFieldList.ItemHeight = 14;
            this.aFieldList.Location = new System.Drawing.Point(447, 45);
            this.aFieldList.Name = "aFieldList";
            this.aFieldList.Size = new System.Drawing.Size(227, 312);
            this.aFieldList.Sorted = true;
            this.aFieldList.TabIndex = 8;
            this.aFieldList.DoubleClick += new System.EventHandler(this.aFieldList_DoubleClick);
            // 
            // aMappingListSetting
            // 
            this.aMappingListSetting.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aMappingListSetting.Location = new System.Drawing.Point(7, 20);
            this.aMappingListSetting.Margin = new System.Windows.Forms.Padding(4);
            this.aMappingListSetting.Name = "aMappingListSetting";
            this.aMappingListSetting.Size = new System.Drawing.Size(433, 340);
            this.aMappingListSetting.TabIndex = 7;
            // 
            // aDownToLeft
            // 
            this.aDownToLeft.AutoSize = true;
            this.aDownToLeft.Location = new System.Drawing.Point(322, 76);
            this.aDownToLeft.Name = "aDownToLeft";
            this.aDownToLeft.Size = new System.Drawing.Size(74, 18);
            this.aDownToLeft.TabIndex = 6;
            this.aDownToLeft.Text = "由下到左";
            this.aDownToLeft.UseVisualStyleBackColor = true;
            // 
            // aColumnCount
            // 
            this.aColumnCount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aColumnCount.FormattingEnabled = true;
            this.aColumnCount.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.aColumnCount.Location = new System.Drawing.Point(322, 39);
            this.aColumnCount.Name = "aColumnCount";
            this.aColumnCount.Size = new System.Drawing.Size(121, 22);
            this.aColumnCount.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(319, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 14);
            this.label5.TabIndex = 4;
            this.label5.Text = "欄數";
            // 
            // aMainGroup
            // 
            this.aMainGroup.Location = new System.Drawing.Point(32, 39);
            this.aMainGroup.Name = "aMainGroup";
            this.aMainGroup.Size = new System.Drawing.Size(274, 22);
            this.aMainGroup.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(43, 14);
            this.label4.TabIndex = 3;
            this.label4.Text = "主分類";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.RoyalBlue;
            this.label3.Location = new System.Drawing.Point(32, 260);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(234, 42);
            this.label3.TabIndex = 2;
            this.label3.Text = "e.g.\r\ngroup2,船期資料,3,left,{required_field}\r\ngroup3,提貨資料,4,down,{required_field}";
            // 
            // aGroupSetting
            // 
            this.aGroupSetting.Location = new System.Drawing.Point(32, 93);
            this.aGroupSetting.Multiline = true;
            this.aGroupSetting.Name = "aGroupSetting";
            this.aGroupSetting.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aGroupSetting.Size = new System.Drawing.Size(274, 164);
            this.aGroupSetting.TabIndex = 1;
            this.aGroupSetting.WordWrap = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(32, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 0;
            this.label2.Text = "分頁設定";
            // 
            // aFontSize
            // 
            this.aFontSize.FormattingEnabled = true;
            this.aFontSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "11",
            "12",
            "13",
            "15",
            "18",
            "20"});
            this.aFontSize.Location = new System.Drawing.Point(594, 39);
            this.aFontSize.Name = "aFontSize";
            this.aFontSize.Size = new System.Drawing.Size(76, 22);
            this.aFontSize.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(591, 22);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 14);
            this.label7.TabIndex = 11;
            this.label7.Text = "字體大小";
            // 
            // MappingEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aMainTab);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MappingEditor";
            this.Size = new System.Drawing.Size(1050, 550);
            ((System.ComponentModel.ISupportInitialize)(this.aMainTab)).EndInit();
            this.aMainTab.ResumeLayout(false);
            this.aFieldTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.aMainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aMainGridView)).EndInit();
            this.aCommandPanel.ResumeLayout(false);
            this.aCommandPanel.PerformLayout();
            this.aOptionTabPage.ResumeLayout(false);
            this.aOptionTabPage.PerformLayout();
            this.aGroupUpdateGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DevExpress.XtraTab.XtraTabControl aMainTab;
        private DevExpress.XtraTab.XtraTabPage aFieldTabPage;
        private DevExpress.XtraGrid.GridControl aMainGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView aMainGridView;
        private DevExpress.XtraTab.XtraTabPage aOptionTabPage;
        private System.Windows.Forms.Panel aCommandPanel;
        private System.Windows.Forms.Button aSetGroup;
        private System.Windows.Forms.TextBox aGroup;
        private System.Windows.Forms.Button aMoveDown;
        private System.Windows.Forms.Button aMoveUp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aMainGroup;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox aGroupSetting;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox aColumnCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox aDownToLeft;
        private MappingListSetting aMappingListSetting;
        private System.Windows.Forms.GroupBox aGroupUpdateGroup;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private System.Windows.Forms.ListBox aFieldList;
        private System.Windows.Forms.ComboBox aFreezeColumnCount;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox aFontSize;
        private System.Windows.Forms.Label label7;
    }
}
