/*
 * Draws the close button onto a white bitmap with the mouse away and then over it, and checks
 * pixels for a black cross inside its bounds, nothing outside them, and a highlight fill and edge
 * only on mouse-over.
 */
using System.Drawing;
using System.Windows.Forms;
using FarsiLibrary.Win;
using Xunit;

namespace PrinoVex.Migration.Mac.Tests
{
    public class FATabStripCloseButtonTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DrawCross_DrawsTheCrossInsideBoundsAndTheHighlightOnlyUnderTheMouse(bool p_bMouseOver)
        {
            ToolStripProfessionalRenderer oRenderer = new ToolStripProfessionalRenderer();
            // The bounds cover pixels 10 to 25 on each axis, so the centre is (17,17).
            FATabStripCloseButton oButton = new FATabStripCloseButton(oRenderer) { Bounds = new Rectangle(10, 10, 16, 16), IsMouseOver = p_bMouseOver };
            using (Bitmap oImage = new Bitmap(40, 40))
            {
                using (Graphics g = Graphics.FromImage(oImage))
                {
                    g.Clear(Color.White);
                    oButton.DrawCross(g);
                }

                Assert.Equal(Color.Black.ToArgb(), oImage.GetPixel(17, 17).ToArgb());
                // (15,15) and (19,15) lie two pixels from the centre on opposite diagonals.
                Assert.Equal(Color.Black.ToArgb(), oImage.GetPixel(15, 15).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), oImage.GetPixel(19, 15).ToArgb());
                // These corners fall just outside the bounds.
                Assert.Equal(Color.White.ToArgb(), oImage.GetPixel(9, 9).ToArgb());
                Assert.Equal(Color.White.ToArgb(), oImage.GetPixel(27, 27).ToArgb());
                Color oInside = p_bMouseOver ? oRenderer.ColorTable.ButtonSelectedHighlight : Color.White;
                // (12,20) is inside the bounds but off both diagonals.
                Assert.Equal(oInside.ToArgb(), oImage.GetPixel(12, 20).ToArgb());
                Color oEdge = p_bMouseOver ? SystemColors.Highlight : Color.White;
                Assert.Equal(oEdge.ToArgb(), oImage.GetPixel(10, 10).ToArgb());
            }
        }
    }
}
