using System;
using System.Windows.Forms;

namespace Setup
{
    static class Program
    {
        /// <summary>
        /// Arguments, all optional: SAM user, SAM password and task name.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // As in the command line, SIMS assemblies resolve before any SIMSInterface type is touched.
            SIMSInterface.SIMSDllResolution.AddSIMSDllResolution();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args));
        }
    }
}
