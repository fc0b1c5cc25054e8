namespace rental.General
{
    partial class MappingEdit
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
            this.aCaption = new DevExpress.XtraEditors.LabelControl();
            this.aControlPanel = new System.Windows.Forms.Panel();
            this.aAreaText = new System.Windows.Forms.TextBox();
            this.aComboBox = new System.Windows.Forms.ComboBox();
            this.aTrueFalse = new System.Windows.Forms.CheckBox();
            this.aTime = new DevExpress.XtraEditors.TimeEdit();
            this.aDate = new System.Windows.Forms.DateTimePicker();
            this.aNumber = new memdb.controls.numberinput();
            this.aTextBox = new System.Windows.Forms.TextBox();
            this.aPanelCommand = new System.Windows.Forms.Panel();
            this.aButton = new System.Windows.Forms.Button();
            this.aButtonDelete = new System.Windows.Forms.Button();
            this.aDate2 = new rental.General.DateEdit();
            this.aControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aTime.Properties)).BeginInit();
            this.aPanelCommand.SuspendLayout();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aCaption.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.aCaption.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.aCaption.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.aCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.aCaption.Location = new System.Drawing.Point(0, 0);
            this.aCaption.Name = "aCaption";
            this.aCaption.Padding = new System.Windows.Forms.Padding(2);
            this.aCaption.Size = new System.Drawing.Size(100, 62);
            this.aCaption.TabIndex = 0;
            this.aCaption.Text = "Caption";
            this.aCaption.Click += new System.EventHandler(this.aCaption_Click);
            // 
            // aControlPanel
            // 
            this.aControlPanel.Controls.Add(this.aDate2);
            this.aControlPanel.Controls.Add(this.aAreaText);
            this.aControlPanel.Controls.Add(this.aComboBox);
            this.aControlPanel.Controls.Add(this.aTrueFalse);
            this.aControlPanel.Controls.Add(this.aTime);
            this.aControlPanel.Controls.Add(this.aDate);
            this.aControlPanel.Controls.Add(this.aNumber);
            this.aControlPanel.Controls.Add(this.aTextBox);
            this.aControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aControlPanel.Location = new System.Drawing.Point(100, 0);
            this.aControlPanel.Name = "aControlPanel";
            this.aControlPanel.Padding = new System.Windows.Forms.Padding(2);
            this.aControlPanel.Size = new System.Drawing.Size(408, 62);
            this.aControlPanel.TabIndex = 1;
            // 
            // aAreaText
            // 
            this.aAreaText.Location = new System.Drawing.Point(273, 31);
            this.aAreaText.Multiline = true;
            this.aAreaText.Name = "aAreaText";
            this.aAreaText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.aAreaText.Size = new System.Drawing.Size(100, 24);
            this.aAreaText.TabIndex = 6;
            this.aAreaText.Visible = false;
            this.aAreaText.TextChanged += new System.EventHandler(this.OnDataChanged);
            this.aAreaText.Leave += new System.EventHandler(this.OnLeave);
            // 
            // aComboBox
            // 
            this.aComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.aComboBox.FormattingEnabled = true;
            this.aComboBox.Location = new System.Drawing.Point(273, 2);
            this.aComboBox.Name = "aComboBox";
            this.aComboBox.Size = new System.Drawing.Size(120, 25);
            this.aComboBox.TabIndex = 5;
            this.aComboBox.Visible = false;
            this.aComboBox.SelectedIndexChanged += new System.EventHandler(this.aComboBox_SelectedIndexChanged);
            this.aComboBox.TextChanged += new System.EventHandler(this.OnDataChanged);
            this.aComboBox.Leave += new System.EventHandler(this.OnLeave);
            // 
            // aTrueFalse
            // 
            this.aTrueFalse.Location = new System.Drawing.Point(212, 35);
            this.aTrueFalse.Name = "aTrueFalse";
            this.aTrueFalse.Size = new System.Drawing.Size(77, 16);
            this.aTrueFalse.TabIndex = 4;
            this.aTrueFalse.UseVisualStyleBackColor = true;
            this.aTrueFalse.Visible = false;
            this.aTrueFalse.CheckedChanged += new System.EventHandler(this.OnDataChanged);
            this.aTrueFalse.Leave += new System.EventHandler(this.OnLeave);
            // 
            // aTime
            // 
            this.aTime.EditValue = new System.DateTime(2018, 1, 1, 0, 0, 0, 0);
            this.aTime.Location = new System.Drawing.Point(127, 33);
            this.aTime.Name = "aTime";
            this.aTime.Properties.Appearance.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aTime.Properties.Appearance.Options.UseFont = true;
            this.aTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.aTime.Properties.DisplayFormat.FormatString = "HH:mm";
            this.aTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.aTime.Properties.Mask.EditMask = "HH:mm";
            this.aTime.Size = new System.Drawing.Size(60, 24);
            this.aTime.TabIndex = 3;
            this.aTime.Visible = false;
            this.aTime.EditValueChanged += new System.EventHandler(this.OnDataChanged);
            this.aTime.Leave += new System.EventHandler(this.OnLeave);
            // 
            // aDate
            // 
            this.aDate.Checked = false;
            this.aDate.CustomFormat = "yyyy/MM/dd";
            this.aDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.aDate.Location = new System.Drawing.Point(127, 3);
            this.aDate.Name = "aDate";
            this.aDate.ShowCheckBox = true;
            this.aDate.Size = new System.Drawing.Size(140, 24);
            this.aDate.TabIndex = 2;
            this.aDate.Visible = false;
            this.aDate.ValueChanged += new System.EventHandler(this.OnDataChanged);
            this.aDate.Leave += new System.EventHandler(this.OnLeave);
            // 
            // aNumber
            // 
            this.aNumber.AllowDecimal = true;
            this.aNumber.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.aNumber.Location = new System.Drawing.Point(8, 30);
            this.aNumber.Name = "aNumber";
            this.aNumber.Size = new System.Drawing.Size(100, 24);
            this.aNumber.TabIndex = 1;
            this.aNumber.Text = "0";
            this.aNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.aNumber.Visible = false;
            this.aNumber.TextChanged += new System.EventHandler(this.OnDataChanged);
            this.aNumber.Leave += new System.EventHandler(this.OnLeave);
            // 
            // aTextBox
            // 
            this.aTextBox.Location = new System.Drawing.Point(8, 3);
            this.aTextBox.Name = "aTextBox";
            this.aTextBox.Size = new System.Drawing.Size(100, 24);
            this.aTextBox.TabIndex = 0;
            this.aTextBox.Visible = false;
            this.aTextBox.TextChanged += new System.EventHandler(this.OnDataChanged);
            this.aTextBox.Leave += new System.EventHandler(this.OnLeave);
            // 
            // aPanelCommand
            // 
            this.aPanelCommand.Controls.Add(this.aButtonDelete);
            this.aPanelCommand.Controls.Add(this.aButton);
            this.aPanelCommand.Dock = System.Windows.Forms.DockStyle.Right;
            this.aPanelCommand.Location = new System.Drawing.Point(508, 0);
            this.aPanelCommand.Name = "aPanelCommand";
            this.aPanelCommand.Size = new System.Drawing.Size(94, 62);
            this.aPanelCommand.TabIndex = 2;
            this.aPanelCommand.Visible = false;
            // 
            // aButton
            // 
            this.aButton.AutoSize = true;
            this.aButton.Location = new System.Drawing.Point(5, 0);
            this.aButton.Name = "aButton";
            this.aButton.Size = new System.Drawing.Size(58, 27);
            this.aButton.TabIndex = 0;
            this.aButton.TabStop = false;
            this.aButton.Text = "選擇";
            this.aButton.UseVisualStyleBackColor = true;
            this.aButton.Click += new System.EventHandler(this.aButton_Click);
            // 
            // aButtonDelete
            // 
            this.aButtonDelete.AutoSize = true;
            this.aButtonDelete.Location = new System.Drawing.Point(63, 0);
            this.aButtonDelete.Name = "aButtonDelete";
            this.aButtonDelete.Size = new System.Drawing.Size(28, 27);
            this.aButtonDelete.TabIndex = 1;
            this.aButtonDelete.TabStop = false;
            this.aButtonDelete.Text = "x";
            this.aButtonDelete.UseVisualStyleBackColor = true;
            this.aButtonDelete.Click += new System.EventHandler(this.aButtonDelete_Click);
            // 
            // aDate2
            // 
            this.aDate2.Checked = false;
            this.aDate2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.aDate2.Location = new System.Drawing.Point(236, 15);
            this.aDate2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.aDate2.Name = "aDate2";
            this.aDate2.ShowCheckBox = true;
            this.aDate2.Size = new System.Drawing.Size(130, 36);
            this.aDate2.TabIndex = 7;
            this.aDate2.Value = new System.DateTime(((long)(0)));
            this.aDate2.DataChanged += new System.EventHandler(this.OnDataChanged);
            // 
            // MappingEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.aControlPanel);
            this.Controls.Add(this.aPanelCommand);
            this.Controls.Add(this.aCaption);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (136)));
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "MappingEdit";
            this.Size = new System.Drawing.Size(602, 62);
            this.aControlPanel.ResumeLayout(false);
            this.aControlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.aTime.Properties)).EndInit();
            this.aPanelCommand.ResumeLayout(false);
            this.aPanelCommand.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl aCaption;
        private System.Windows.Forms.Panel aControlPanel;
        private System.Windows.Forms.DateTimePicker aDate;
        private memdb.controls.numberinput aNumber;
        private System.Windows.Forms.TextBox aTextBox;
        private DevExpress.XtraEditors.TimeEdit aTime;
        private System.Windows.Forms.CheckBox aTrueFalse;
        private System.Windows.Forms.ComboBox aComboBox;
        private System.Windows.Forms.Panel aPanelCommand;
        private System.Windows.Forms.Button aButton;
        private System.Windows.Forms.TextBox aAreaText;
        private DateEdit aDate2;
        private System.Windows.Forms.Button aButtonDelete;
    }
}
