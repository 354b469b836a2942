/*
 * Paints a close button as an X inside Bounds, which the owner sets; the class only draws and does
 * not handle input. The owner also sets IsMouseOver. When it is true, the button first gets a
 * background filled with the renderer's ButtonSelectedHighlight colour and a border drawn with the
 * system highlight pen.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;


namespace FarsiLibrary.Win
{
    /// <summary>
    /// Defines TabStripButton class
    /// </summary>
    internal class FATabStripCloseButton
    {
        /// <summary>
        /// Private var
        /// </summary>
        private Rectangle crossRect;
        private bool isMouseOver;
        private ToolStripProfessionalRenderer renderer;

        /// <summary>
        /// Mouse is over button
        /// </summary>
        public bool IsMouseOver
        {
            get { return isMouseOver; }
            set { isMouseOver = value; }
        }

        /// <summary>
        /// Button boundry rectangle
        /// </summary>
        public Rectangle Bounds
        {
            get { return crossRect; }
            set { crossRect = value; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal FATabStripCloseButton(ToolStripProfessionalRenderer renderer)
        {
            crossRect = Rectangle.Empty;
            isMouseOver = false;
            this.renderer = renderer;
        }

        /// <summary>
        /// Draws button
        /// </summary>
        public void DrawCross(Graphics g)
        {
            Color highColor;
            if (isMouseOver)
            {
                highColor = renderer.ColorTable.ButtonSelectedHighlight;
                using (SolidBrush b = new SolidBrush(highColor))
                {
                    g.FillRectangle(b, crossRect);
                }
                Rectangle rectHigh = crossRect;
                // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps the
                // border on the filled area.
                rectHigh.Width -= 1;
                rectHigh.Height -= 1;
                g.DrawRectangle(SystemPens.Highlight, rectHigh);
            }

            using (Pen p = new Pen(Color.Black, 1.6f))
            {
                // Both strokes are inset 3 pixels at the left and top, 5 at the right and 4 at the
                // bottom; for 16x16 Bounds at (0,0) they run from (3,3) to (11,12) and from (11,3)
                // to (3,12).
                g.DrawLine(p, crossRect.Left + 3, crossRect.Top + 3, crossRect.Right - 5, crossRect.Bottom - 4);
                g.DrawLine(p, crossRect.Right - 5, crossRect.Top + 3, crossRect.Left + 3, crossRect.Bottom - 4);
            }
        }
    }
}
