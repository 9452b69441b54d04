using System;
using System.Windows.Forms;
using EjViewer.Forms;
using EjViewer.LogTools;

namespace EjViewer
{
    /// <summary>
    /// Start of the program: runs the main window, whose instance the printing code reads for the
    /// day of the printed footer.
    /// </summary>
    static class Program
    {
        public static EjViewerForm MainForm;

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            MainForm = new EjViewerForm();
            Application.Run(MainForm);

            // The log writer is a foreground thread, so it is stopped once the window is closed.
            LogUtil.KillThread();
        }
    }
}
