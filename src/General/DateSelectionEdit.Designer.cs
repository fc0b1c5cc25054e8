namespace rental.General
{
    using System;
    
    partial class DateSelectionEdit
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
            this.aNext = new System.Windows.Forms.Button();
            this.aPrevious = new System.Windows.Forms.Button();
            this.aToday = new System.Windows.Forms.Button();
            this.aDate = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // aNext
            // 
            this.aNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aNext.Location = new System.Drawing.Point(234, 4);
            this.aNext.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aNext.Name = "aNext";
            this.aNext.Size = new System.Drawing.Size(37, 22);
            this.aNext.TabIndex = 3;
            this.aNext.TabStop = false;
            this.aNext.Text = ">";
            this.aNext.UseVisualStyleBackColor = true;
            this.aNext.Click += new System.EventHandler(this.aNext_Click);
            // 
            // aPrevious
            // 
            this.aPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aPrevious.Location = new System.Drawing.Point(136, 4);
            this.aPrevious.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aPrevious.Name = "aPrevious";
            this.aPrevious.Size = new System.Drawing.Size(37, 22);
            this.aPrevious.TabIndex = 1;
            this.aPrevious.TabStop = false;
            this.aPrevious.Text = "<";
            this.aPrevious.UseVisualStyleBackColor = true;
            this.aPrevious.Click += new System.EventHandler(this.aPrevious_Click);
            // 
            // aToday
            // 
            this.aToday.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.aToday.Location = new System.Drawing.Point(172, 4);
            this.aToday.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aToday.Name = "aToday";
            this.aToday.Size = new System.Drawing.Size(63, 22);
            this.aToday.TabIndex = 2;
            this.aToday.TabStop = false;
            this.aToday.Text = "今日";
            this.aToday.UseVisualStyleBackColor = true;
            this.aToday.Click += new System.EventHandler(this.aToday_Click);
            // 
            // aDate
            // 
            this.aDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.aDate.EditValue = null;
            this.aDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aDate.Location = new System.Drawing.Point(3, 4);
            this.aDate.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aDate.Name = "aDate";
            this.aDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.aDate.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.aDate.Properties.Appearance.Options.UseFont = true;
            this.aDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aDate.Properties.DisplayFormat.FormatString = "yyyy/MM/dd";
            this.aDate.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aDate.Properties.EditFormat.FormatString = "yyyy/MM/dd";
            this.aDate.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aDate.Properties.Mask.EditMask = "yyyy/MM/dd";
            this.aDate.Size = new System.Drawing.Size(126, 22);
            this.aDate.TabIndex = 0;
            this.aDate.EditValueChanged += new System.EventHandler(this.aDate_EditValueChanged);
            // 
            // DateSelectionEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aNext);
            this.Controls.Add(this.aPrevious);
            this.Controls.Add(this.aToday);
            this.Controls.Add(this.aDate);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "DateSelectionEdit";
            this.Size = new System.Drawing.Size(277, 30);
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aDate.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button aNext;
        private System.Windows.Forms.Button aPrevious;
        private System.Windows.Forms.Button aToday;
        private DevExpress.XtraEditors.DateEdit aDate;
    }
}
