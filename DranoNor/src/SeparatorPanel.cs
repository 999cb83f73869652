using System;
using System.Drawing;
using System.Windows.Forms;

namespace DranoNor
{
    /// <summary>
    /// Horizontal separator line, 4 pixels high, drawn as an etched line across the width.
    /// </summary>
    public class SeparatorPanel : Control
    {
        public SeparatorPanel()
        {
            this.Height = 4;
            this.TabStop = false;
            this.SetStyle(ControlStyles.Selectable, false);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int y = this.Height / 2 - 1;
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, this.Width, y);
            e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, this.Width, y + 1);
        }
    }
}
