namespace rental.Report.Shipping
{
    partial class ProfitLossSearchEdit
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
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfitLossSearchEdit));
            this.aDateCaption = new System.Windows.Forms.Label();
            this.aStatus = new DevExpress.XtraEditors.RadioGroup();
            this.label6 = new System.Windows.Forms.Label();
            this.aPanelPayment = new System.Windows.Forms.Panel();
            this.aCompany = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.aPayInOut = new DevExpress.XtraEditors.RadioGroup();
            this.label1 = new System.Windows.Forms.Label();
            this.aDateSelection = new System.Windows.Forms.ComboBox();
            this.aSearch3 = new memdb.controls.button();
            this.aMessage1 = new System.Windows.Forms.Label();
            this.aMessage2 = new System.Windows.Forms.Label();
            this.aDateRange = new rental.General.DateRangeEdit();
            ((System.ComponentModel.ISupportInitialize)(this.aStatus.Properties)).BeginInit();
            this.aPanelPayment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aPayInOut.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // aDateCaption
            // 
            this.aDateCaption.AutoSize = true;
            this.aDateCaption.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aDateCaption.Location = new System.Drawing.Point(32, 76);
            this.aDateCaption.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.aDateCaption.Name = "aDateCaption";
            this.aDateCaption.Size = new System.Drawing.Size(37, 17);
            this.aDateCaption.TabIndex = 0;
            this.aDateCaption.Text = "日期:";
            this.aDateCaption.Visible = false;
            // 
            // aStatus
            // 
            this.aStatus.EditValue = -1;
            this.aStatus.Location = new System.Drawing.Point(437, 5);
            this.aStatus.Name = "aStatus";
            this.aStatus.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.aStatus.Properties.Appearance.Options.UseFont = true;
            this.aStatus.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(-1, "全部"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "已付"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "未付")});
            this.aStatus.Size = new System.Drawing.Size(187, 26);
            this.aStatus.TabIndex = 2;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label6.Location = new System.Drawing.Point(367, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 17);
            this.label6.TabIndex = 2;
            this.label6.Text = "狀態:";
            // 
            // aPanelPayment
            // 
            this.aPanelPayment.Controls.Add(this.aCompany);
            this.aPanelPayment.Controls.Add(this.label2);
            this.aPanelPayment.Controls.Add(this.aPayInOut);
            this.aPanelPayment.Controls.Add(this.label1);
            this.aPanelPayment.Location = new System.Drawing.Point(361, 33);
            this.aPanelPayment.Name = "aPanelPayment";
            this.aPanelPayment.Size = new System.Drawing.Size(330, 67);
            this.aPanelPayment.TabIndex = 4;
            this.aPanelPayment.Visible = false;
            // 
            // aCompany
            // 
            this.aCompany.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aCompany.FormattingEnabled = true;
            this.aCompany.Location = new System.Drawing.Point(76, 35);
            this.aCompany.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.aCompany.Name = "aCompany";
            this.aCompany.Size = new System.Drawing.Size(187, 25);
            this.aCompany.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.Location = new System.Drawing.Point(6, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 17);
            this.label2.TabIndex = 6;
            this.label2.Text = "公司類別:";
            // 
            // aPayInOut
            // 
            this.aPayInOut.EditValue = -1;
            this.aPayInOut.Location = new System.Drawing.Point(76, 3);
            this.aPayInOut.Name = "aPayInOut";
            this.aPayInOut.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.aPayInOut.Properties.Appearance.Options.UseFont = true;
            this.aPayInOut.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "全部"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(-1, "應付"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "應收")});
            this.aPayInOut.Size = new System.Drawing.Size(187, 26);
            this.aPayInOut.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(6, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 17);
            this.label1.TabIndex = 4;
            this.label1.Text = "收付:";
            // 
            // aDateSelection
            // 
            this.aDateSelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aDateSelection.FormattingEnabled = true;
            this.aDateSelection.Location = new System.Drawing.Point(4, 7);
            this.aDateSelection.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.aDateSelection.Name = "aDateSelection";
            this.aDateSelection.Size = new System.Drawing.Size(107, 25);
            this.aDateSelection.TabIndex = 0;
            // 
            // aSearch3
            // 
            this.aSearch3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aSearch3.BackgroundImage")));
            this.aSearch3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.aSearch3.Caption = "尋找";
            this.aSearch3.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.aSearch3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aSearch3.ForeColor = System.Drawing.Color.Black;
            this.aSearch3.Key = null;
            this.aSearch3.Location = new System.Drawing.Point(630, 4);
            this.aSearch3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.aSearch3.Name = "aSearch3";
            this.aSearch3.ShortcutKey = System.Windows.Forms.Keys.None;
            this.aSearch3.Size = new System.Drawing.Size(61, 25);
            this.aSearch3.TabIndex = 3;
            this.aSearch3.Text = "尋找";
            this.aSearch3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.aSearch3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.aSearch3.UseVisualStyleBackColor = false;
            this.aSearch3.WidthCount = 1;
            this.aSearch3.Click += new System.EventHandler(this.aSearch3_Click);
            // 
            // aMessage1
            // 
            this.aMessage1.Location = new System.Drawing.Point(709, 5);
            this.aMessage1.Name = "aMessage1";
            this.aMessage1.Size = new System.Drawing.Size(130, 95);
            this.aMessage1.TabIndex = 5;
            // 
            // aMessage2
            // 
            this.aMessage2.Location = new System.Drawing.Point(845, 5);
            this.aMessage2.Name = "aMessage2";
            this.aMessage2.Size = new System.Drawing.Size(130, 95);
            this.aMessage2.TabIndex = 6;
            // 
            // aDateRange
            // 
            this.aDateRange.DateEnd = new System.DateTime(2018, 5, 22, 0, 0, 0, 0);
            this.aDateRange.DateStart = new System.DateTime(2018, 5, 22, 0, 0, 0, 0);
            this.aDateRange.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aDateRange.Location = new System.Drawing.Point(110, 4);
            this.aDateRange.Margin = new System.Windows.Forms.Padding(4);
            this.aDateRange.Name = "aDateRange";
            this.aDateRange.Size = new System.Drawing.Size(253, 59);
            this.aDateRange.TabIndex = 1;
            // 
            // ProfitLossSearchEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Navy;
            this.Controls.Add(this.aMessage2);
            this.Controls.Add(this.aMessage1);
            this.Controls.Add(this.aDateSelection);
            this.Controls.Add(this.aPanelPayment);
            this.Controls.Add(this.aDateRange);
            this.Controls.Add(this.aStatus);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.aDateCaption);
            this.Controls.Add(this.aSearch3);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.ForeColor = System.Drawing.Color.Yellow;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ProfitLossSearchEdit";
            this.Size = new System.Drawing.Size(1027, 106);
            ((System.ComponentModel.ISupportInitialize)(this.aStatus.Properties)).EndInit();
            this.aPanelPayment.ResumeLayout(false);
            this.aPanelPayment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aPayInOut.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private memdb.controls.button aSearch3;
        private System.Windows.Forms.Label aDateCaption;
        private DevExpress.XtraEditors.RadioGroup aStatus;
        private System.Windows.Forms.Label label6;
        private General.DateRangeEdit aDateRange;
        private System.Windows.Forms.Panel aPanelPayment;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.RadioGroup aPayInOut;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox aCompany;
        private System.Windows.Forms.ComboBox aDateSelection;
        private System.Windows.Forms.Label aMessage1;
        private System.Windows.Forms.Label aMessage2;
    }
}
