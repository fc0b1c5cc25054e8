namespace rental.Menu {
  partial class SingleSelectionForm {
    /// <summary>
    /// 設計工具所需的變數。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 清除任何使用中的資源。
    /// </summary>
    /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form 設計工具產生的程式碼

    /// <summary>
    /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
    /// 這個方法的內容。
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleSelectionForm));
      this.aCaption = new System.Windows.Forms.Label();
      this.aClose = new memdb.controls.button();
      this.aListing = new rental.Master.ListingCommand();
      this.SuspendLayout();
      // 
      // aCaption
      // 
      this.aCaption.AutoSize = true;
      this.aCaption.Location = new System.Drawing.Point(14, 31);
      this.aCaption.Margin = new System.Windows.Forms.Padding(5, 0, 5, 0);
      this.aCaption.Name = "aCaption";
      this.aCaption.Size = new System.Drawing.Size(77, 20);
      this.aCaption.TabIndex = 0;
      this.aCaption.Text = "船到狀態:";
      // 
      // aClose
      // 
      this.aClose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("aClose.BackgroundImage")));
      this.aClose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.aClose.Caption = "關閉 ESC";
      this.aClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.aClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.aClose.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
      this.aClose.ImageIndex = 1;
      this.aClose.Key = null;
      this.aClose.Location = new System.Drawing.Point(347, 151);
      this.aClose.Name = "aClose";
      this.aClose.ShortcutKey = System.Windows.Forms.Keys.None;
      this.aClose.Size = new System.Drawing.Size(97, 27);
      this.aClose.TabIndex = 2;
      this.aClose.Text = "關閉 ESC";
      this.aClose.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.aClose.UseVisualStyleBackColor = false;
      this.aClose.WidthCount = 1;
      // 
      // aListing
      // 
      this.aListing.Caption = "";
      this.aListing.CheckSql = "";
      this.aListing.CheckSqlList = ((System.Collections.Generic.List<string>)(resources.GetObject("aListing.CheckSqlList")));
      this.aListing.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.aListing.Location = new System.Drawing.Point(101, 23);
      this.aListing.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
      this.aListing.Name = "aListing";
      this.aListing.SelectedValue = null;
      this.aListing.ShowAmount = false;
      this.aListing.Size = new System.Drawing.Size(343, 42);
      this.aListing.TabIndex = 1;
      this.aListing.Type = ListingType.Area;
      // 
      // SingleSelectionForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 20F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.aClose;
      this.ClientSize = new System.Drawing.Size(471, 190);
      this.Controls.Add(this.aClose);
      this.Controls.Add(this.aListing);
      this.Controls.Add(this.aCaption);
      this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 12F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Margin = new System.Windows.Forms.Padding(5, 5, 5, 5);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SingleSelectionForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "選擇";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Label aCaption;
    private Master.ListingCommand aListing;
    private memdb.controls.button aClose;
  }
}
