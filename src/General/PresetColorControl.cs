/*
 * Builds one flat "A" button for each row of a fixed colour table and lays them out in a single
 * non-wrapping row. Each button shows its row's text colour on that row's background colour. A
 * click raises ColorClicked with that pair. The control stores no selection, so the subscriber
 * decides what to apply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace rental.General
{
    /// <summary>
    /// A strip of preset text/background colour pairs. Clicking one raises ColorClicked with both
    /// colours.
    /// </summary>
    public class PresetColorControl : UserControl
    {
        public class ColorClickedArgs : EventArgs
        {
            public Color ForeColor;
            public Color BackColor;

            public ColorClickedArgs(Color pForeColor, Color pBackColor)
            {
                ForeColor = pForeColor;
                BackColor = pBackColor;
            }
        }

        /// <summary>
        /// Raised only by the preset buttons; if nothing is subscribed, a click does nothing.
        /// </summary>
        public event EventHandler<ColorClickedArgs> ColorClicked;

        // Text colour first, background second.
        private static readonly Color[,] _PresetList = new Color[,]
        {
            { Color.White, Color.RoyalBlue },
            { Color.White, Color.Red },
            { Color.White, Color.Green },
            { Color.Black, Color.Yellow },
            { Color.Black, Color.Orange },
            { Color.White, Color.Purple },
            { Color.White, Color.Gray },
            { Color.Black, Color.White },
        };

        private FlowLayoutPanel aPanel;

        public PresetColorControl()
        {
            InitializeComponent();
            for (int i = 0; i < _PresetList.GetLength(0); i++)
            {
                // The pair is copied into locals inside the loop, so each click lambda captures
                // its own colours and not the shared loop index.
                Color _ForeColor = _PresetList[i, 0];
                Color _BackColor = _PresetList[i, 1];
                Button _Button = new Button();
                _Button.Text = "A";
                _Button.FlatStyle = FlatStyle.Flat;
                _Button.ForeColor = _ForeColor;
                _Button.BackColor = _BackColor;
                _Button.Size = new Size(40, 32);
                _Button.Margin = new Padding(2);
                // Kept out of the tab order, so keyboard focus passes over the strip.
                _Button.TabStop = false;
                _Button.Click += (sender, e) =>
                {
                    // The sender is the whole control, not the button that was clicked.
                    if (ColorClicked != null) ColorClicked(this, new ColorClickedArgs(_ForeColor, _BackColor));
                };
                aPanel.Controls.Add(_Button);
            }
        }

        private void InitializeComponent()
        {
            this.aPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // aPanel
            // 
            this.aPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.aPanel.Name = "aPanel";
            this.aPanel.WrapContents = false;
            // 
            // PresetColorControl
            // 
            this.Controls.Add(this.aPanel);
            this.Name = "PresetColorControl";
            this.Size = new System.Drawing.Size(382, 42);
            this.ResumeLayout(false);
        }
    }
}
