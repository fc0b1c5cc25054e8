namespace rental.Master.Import
{
    partial class ImportForm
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

        #region Windows Form 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.aStart = new System.Windows.Forms.Button();
            this.aClose = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.aPath = new System.Windows.Forms.TextBox();
            this.aBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.aLog = new System.Windows.Forms.TextBox();
            this.aError = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.aMaster = new System.Windows.Forms.CheckBox();
            this.aProduct = new System.Windows.Forms.CheckBox();
            this.aTransaction = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // aStart
            // 
            this.aStart.Location = new System.Drawing.Point(12, 413);
            this.aStart.Name = "aStart";
            this.aStart.Size = new System.Drawing.Size(81, 30);
            this.aStart.TabIndex = 0;
            this.aStart.Text = "Start";
            this.aStart.UseVisualStyleBackColor = true;
            this.aStart.Click += new System.EventHandler(this.aStart_Click);
            // 
            // aClose
            // 
            this.aClose.Location = new System.Drawing.Point(591, 413);
            this.aClose.Name = "aClose";
            this.aClose.Size = new System.Drawing.Size(81, 30);
            this.aClose.TabIndex = 0;
            this.aClose.Text = "Close";
            this.aClose.UseVisualStyleBackColor = true;
            this.aClose.Click += new System.EventHandler(this.aClose_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Path:";
            // 
            // aPath
            // 
            this.aPath.Location = new System.Drawing.Point(57, 16);
            this.aPath.Name = "aPath";
            this.aPath.Size = new System.Drawing.Size(570, 27);
            this.aPath.TabIndex = 2;
            // 
            // aBrowse
            // 
            this.aBrowse.Location = new System.Drawing.Point(633, 14);
            this.aBrowse.Name = "aBrowse";
            this.aBrowse.Size = new System.Drawing.Size(39, 30);
            this.aBrowse.TabIndex = 3;
            this.aBrowse.Text = "...";
            this.aBrowse.UseVisualStyleBackColor = true;
            this.aBrowse.Click += new System.EventHandler(this.aBrowse_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 16);
            this.label2.TabIndex = 1;
            this.label2.Text = "Log";
            // 
            // aLog
            // 
            this.aLog.Location = new System.Drawing.Point(12, 106);
            this.aLog.Multiline = true;
            this.aLog.Name = "aLog";
            this.aLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aLog.Size = new System.Drawing.Size(660, 184);
            this.aLog.TabIndex = 4;
            // 
            // aError
            // 
            this.aError.Location = new System.Drawing.Point(12, 312);
            this.aError.Multiline = true;
            this.aError.Name = "aError";
            this.aError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aError.Size = new System.Drawing.Size(660, 95);
            this.aError.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 293);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 16);
            this.label3.TabIndex = 6;
            this.label3.Text = "Error";
            // 
            // aMaster
            // 
            this.aMaster.AutoSize = true;
            this.aMaster.Checked = true;
            this.aMaster.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aMaster.Location = new System.Drawing.Point(57, 54);
            this.aMaster.Name = "aMaster";
            this.aMaster.Size = new System.Drawing.Size(96, 20);
            this.aMaster.TabIndex = 7;
            this.aMaster.TabStop = false;
            this.aMaster.Text = "Master File";
            this.aMaster.UseVisualStyleBackColor = true;
            // 
            // aProduct
            // 
            this.aProduct.AutoSize = true;
            this.aProduct.Checked = true;
            this.aProduct.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aProduct.Location = new System.Drawing.Point(189, 54);
            this.aProduct.Name = "aProduct";
            this.aProduct.Size = new System.Drawing.Size(75, 20);
            this.aProduct.TabIndex = 7;
            this.aProduct.TabStop = false;
            this.aProduct.Text = "Product";
            this.aProduct.UseVisualStyleBackColor = true;
            // 
            // aTransaction
            // 
            this.aTransaction.AutoSize = true;
            this.aTransaction.Checked = true;
            this.aTransaction.CheckState = System.Windows.Forms.CheckState.Checked;
            this.aTransaction.Location = new System.Drawing.Point(300, 54);
            this.aTransaction.Name = "aTransaction";
            this.aTransaction.Size = new System.Drawing.Size(100, 20);
            this.aTransaction.TabIndex = 7;
            this.aTransaction.TabStop = false;
            this.aTransaction.Text = "Transaction";
            this.aTransaction.UseVisualStyleBackColor = true;
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(684, 455);
            this.Controls.Add(this.aTransaction);
            this.Controls.Add(this.aProduct);
            this.Controls.Add(this.aMaster);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.aError);
            this.Controls.Add(this.aLog);
            this.Controls.Add(this.aBrowse);
            this.Controls.Add(this.aPath);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.aClose);
            this.Controls.Add(this.aStart);
            this.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ImportForm";
            this.Load += new System.EventHandler(this.ImportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button aStart;
        private System.Windows.Forms.Button aClose;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox aPath;
        private System.Windows.Forms.Button aBrowse;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox aLog;
        private System.Windows.Forms.TextBox aError;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox aMaster;
        private System.Windows.Forms.CheckBox aProduct;
        private System.Windows.Forms.CheckBox aTransaction;
    }
}
