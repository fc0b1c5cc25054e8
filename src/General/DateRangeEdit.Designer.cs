namespace rental.General
{
    using System;
    
    partial class DateRangeEdit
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
            this.aDateEnd = new DateSelectionEdit();
            this.aDateStart = new DateSelectionEdit();
            this.SuspendLayout();
            // 
            // aDateEnd
            // 
            this.aDateEnd.Date = new System.DateTime(2018, 5, 22, 0, 0, 0, 0);
            this.aDateEnd.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.aDateEnd.ForeColor = System.Drawing.Color.Black;
            this.aDateEnd.Location = new System.Drawing.Point(3, 28);
            this.aDateEnd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aDateEnd.Name = "aDateEnd";
            this.aDateEnd.Size = new System.Drawing.Size(248, 30);
            this.aDateEnd.TabIndex = 11;
            this.aDateEnd.DateChanged += new System.EventHandler(this.aDateEnd_DateChanged);
            // 
            // aDateStart
            // 
            this.aDateStart.Date = new System.DateTime(2018, 5, 22, 0, 0, 0, 0);
            this.aDateStart.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.aDateStart.ForeColor = System.Drawing.Color.Black;
            this.aDateStart.Location = new System.Drawing.Point(3, 0);
            this.aDateStart.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.aDateStart.Name = "aDateStart";
            this.aDateStart.Size = new System.Drawing.Size(248, 30);
            this.aDateStart.TabIndex = 10;
            this.aDateStart.DateChanged += new System.EventHandler(this.aDateStart_DateChanged);
            // 
            // DateRangeEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aDateEnd);
            this.Controls.Add(this.aDateStart);
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "DateRangeEdit";
            this.Size = new System.Drawing.Size(253, 59);
            this.ResumeLayout(false);

        }

        #endregion

        private DateSelectionEdit aDateEnd;
        private DateSelectionEdit aDateStart;
    }
}
