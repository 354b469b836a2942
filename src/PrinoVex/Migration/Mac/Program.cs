using System;
using System.Windows.Forms;
using log4net.Config;

namespace PrinoVex.Migration.Mac
{
    static class Program
    {
        /// <summary>
        /// Logs to the console, then runs the main form.
        /// </summary>
        [STAThread]
        static void Main()
        {
            BasicConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
