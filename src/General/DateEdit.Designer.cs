namespace rental.General
{
    using System;
    
    partial class DateEdit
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

        #region 元件設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用
        /// 程式碼編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.aDate = new DevExpress.XtraEditors.DateEdit();
            this.aChecked = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aChecked.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // aDate
            // 
            this.aDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aDate.EditValue = null;
            this.aDate.Location = new System.Drawing.Point(20, 0);
            this.aDate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.aDate.Name = "aDate";
            this.aDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.aDate.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aDate.Properties.Appearance.Options.UseFont = true;
            this.aDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDate.Properties.DisplayFormat.FormatString = "yyyy/MM/dd";
            this.aDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aDate.Properties.EditFormat.FormatString = "yyyy/MM/dd";
            this.aDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aDate.Properties.Mask.EditMask = "yyyy/MM/dd";
            this.aDate.Properties.ReadOnly = true;
            this.aDate.Properties.Popup += new System.EventHandler(this.aDate_Properties_Popup);
            this.aDate.Size = new System.Drawing.Size(142, 24);
            this.aDate.TabIndex = 0;
            this.aDate.EditValueChanged += new System.EventHandler(this.aDate_EditValueChanged);
            this.aDate.Click += new System.EventHandler(this.aDate_Click);
            // 
            // aChecked
            // 
            this.aChecked.Location = new System.Drawing.Point(1, 3);
            this.aChecked.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.aChecked.Name = "aChecked";
            this.aChecked.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aChecked.Properties.Appearance.Options.UseFont = true;
            this.aChecked.Properties.Caption = "";
            this.aChecked.Size = new System.Drawing.Size(16, 19);
            this.aChecked.TabIndex = 1;
            this.aChecked.TabStop = false;
            this.aChecked.CheckedChanged += new System.EventHandler(this.aChecked_CheckedChanged);
            // 
            // DateEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aChecked);
            this.Controls.Add(this.aDate);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "DateEdit";
            this.Size = new System.Drawing.Size(166, 30);
            this.FontChanged += new System.EventHandler(this.DateEdit_FontChanged);
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aChecked.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.DateEdit aDate;
        private DevExpress.XtraEditors.CheckEdit aChecked;
    }
}
