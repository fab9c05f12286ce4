using System;
using System.IO;
using System.Windows.Forms;

namespace Renlarex.Shared.SQLServerInstall
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // The configuration file is the first argument, else the one in the program's folder.
            string configurationFile = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLServerInstallation.ini");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Only a successful install sets exit code 0, so closing the window any other way reports -1.
            Environment.ExitCode = -1;
            Application.Run(new MainWindow("SQL-Server Installation", configurationFile));
        }
    }
}
