namespace rental.General
{
	partial class FileEdit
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

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.aFile = new System.Windows.Forms.TextBox();
			this.aBrowse = new System.Windows.Forms.Button();
			this.aDelete = new System.Windows.Forms.Button();
			this.aOpen = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// aFile
			// 
			this.aFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.aFile.Location = new System.Drawing.Point(0, 0);
			this.aFile.Name = "aFile";
			this.aFile.ReadOnly = true;
			this.aFile.Size = new System.Drawing.Size(148, 24);
			this.aFile.TabIndex = 0;
			// 
			// aBrowse
			// 
			this.aBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.aBrowse.AutoSize = true;
			this.aBrowse.Location = new System.Drawing.Point(154, -1);
			this.aBrowse.Name = "aBrowse";
			this.aBrowse.Size = new System.Drawing.Size(46, 27);
			this.aBrowse.TabIndex = 1;
			this.aBrowse.TabStop = false;
			this.aBrowse.Text = "瀏覽";
			this.aBrowse.UseVisualStyleBackColor = true;
			this.aBrowse.Click += new System.EventHandler(this.aBrowse_Click);
			// 
			// aDelete
			// 
			this.aDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.aDelete.AutoSize = true;
			this.aDelete.Location = new System.Drawing.Point(254, -1);
			this.aDelete.Name = "aDelete";
			this.aDelete.Size = new System.Drawing.Size(46, 27);
			this.aDelete.TabIndex = 3;
			this.aDelete.TabStop = false;
			this.aDelete.Text = "清除";
			this.aDelete.UseVisualStyleBackColor = true;
			this.aDelete.Click += new System.EventHandler(this.aDelete_Click);
			// 
			// aOpen
			// 
			this.aOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.aOpen.AutoSize = true;
			this.aOpen.Location = new System.Drawing.Point(204, -1);
			this.aOpen.Name = "aOpen";
			this.aOpen.Size = new System.Drawing.Size(46, 27);
			this.aOpen.TabIndex = 2;
			this.aOpen.TabStop = false;
			this.aOpen.Text = "開啟";
			this.aOpen.UseVisualStyleBackColor = true;
			this.aOpen.Click += new System.EventHandler(this.aOpen_Click);
			// 
			// FileEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.aOpen);
			this.Controls.Add(this.aDelete);
			this.Controls.Add(this.aBrowse);
			this.Controls.Add(this.aFile);
			this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "FileEdit";
			this.Size = new System.Drawing.Size(300, 31);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.TextBox aFile;
		private System.Windows.Forms.Button aBrowse;
		private System.Windows.Forms.Button aDelete;
		private System.Windows.Forms.Button aOpen;
	}
}
