using System;
using System.Windows.Forms;

namespace DT_171H
{
    static class Program
    {
        /// <summary>
        /// Starts the main window; a meter file given on the command line is opened at start.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args.Length > 0 ? args[0] : null));
        }
    }
}
