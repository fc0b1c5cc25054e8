/*
 * Shows one numbering row: the caption and prefix labels are display-only and are set by the
 * owning form, while the text box holds the editable next number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// Shows one numbering counter: a caption, the code prefix and the editable next number.
    /// </summary>
    public class NextNumberControl : UserControl
    {
        private Label aCaption;
        private Label aPrefix;
        private TextBox aNumber;

        public string Caption
        {
            get { return aCaption.Text; }
            set { aCaption.Text = value; }
        }

        public string Prefix
        {
            get { return aPrefix.Text; }
            set { aPrefix.Text = value; }
        }

        /// <summary>
        /// Plain text with no parsing or checks, and the prefix label is never part of it.
        /// </summary>
        public string Number
        {
            get { return aNumber.Text; }
            set { aNumber.Text = value; }
        }

        public NextNumberControl()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.aCaption = new System.Windows.Forms.Label();
            this.aPrefix = new System.Windows.Forms.Label();
            this.aNumber = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // aCaption
            // 
            this.aCaption.Location = new System.Drawing.Point(0, 4);
            this.aCaption.Name = "aCaption";
            this.aCaption.Size = new System.Drawing.Size(110, 30);
            this.aCaption.Text = "Caption:";
            // 
            // aPrefix
            // 
            this.aPrefix.Location = new System.Drawing.Point(110, 4);
            this.aPrefix.Name = "aPrefix";
            this.aPrefix.Size = new System.Drawing.Size(50, 30);
            this.aPrefix.Text = "Prefix";
            this.aPrefix.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // aNumber
            // 
            this.aNumber.Location = new System.Drawing.Point(162, 3);
            this.aNumber.Name = "aNumber";
            this.aNumber.Size = new System.Drawing.Size(130, 28);
            this.aNumber.TabIndex = 0;
            this.aNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // NextNumberControl
            // 
            this.Controls.Add(this.aNumber);
            this.Controls.Add(this.aPrefix);
            this.Controls.Add(this.aCaption);
            this.Name = "NextNumberControl";
            this.Size = new System.Drawing.Size(298, 36);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
