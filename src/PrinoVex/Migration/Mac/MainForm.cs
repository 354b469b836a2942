/*
 * Builds the main window, with the menu and tool strips docked above an ExportControl that fills
 * the rest, and publishes itself and the trial flag for other parts to read.
 */
using System.Drawing;
using System.Windows.Forms;
using PrinoVex.Gadgets;

namespace PrinoVex.Migration.Mac
{
    /// <summary>
    /// The main window: the menu and tool strips above one ExportControl.
    /// </summary>
    public class MainForm : Form
    {
        public bool m_bIsDemoVersion;
        public MenuStrip mainMenu;
        public ToolStrip ToolStripMain;
        private ExportControl exportControl;

        public MainForm()
        {
            MessageClass.objMailForm = this;
            m_bIsDemoVersion = !Util.IsFullVersion();

            exportControl = new ExportControl();
            exportControl.Dock = DockStyle.Fill;
            ToolStripMain = new ToolStrip();
            mainMenu = new MenuStrip();

            // The add order sets the dock order: exportControl, added first, is laid out last, so
            // it fills only the space the strips leave, and the menu strip, added last, sits
            // topmost.
            Controls.Add(exportControl);
            Controls.Add(ToolStripMain);
            Controls.Add(mainMenu);
            MainMenuStrip = mainMenu;
            ClientSize = new Size(640, 520);
            Text = MessageClass.strAppName;
        }
    }
}
