namespace rental.General
{
    partial class MappingGroupPanel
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
            this.SuspendLayout();
            // 
            // MappingGroupPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "MappingGroupPanel";
            this.Size = new System.Drawing.Size(465, 217);
            this.SizeChanged += new System.EventHandler(this.MappingGroupPanel_SizeChanged);
            this.Resize += new System.EventHandler(this.MappingGroupPanel_Resize);
            this.ResumeLayout(false);

        }
    }
}
