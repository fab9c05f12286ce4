using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// The dialog, Environment.ExitCode, the current directory and the registry are shared by all tests.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renlarex.Shared.SQLServerInstall.Tests
{
    // A fresh folder with a configuration file for each test, the dialog's controls, and answers to modal dialogs.
    public abstract class TestSupport : IDisposable
    {
        protected const string RegistryKey = @"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL";

        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "SQLServerInstallTests", Guid.NewGuid().ToString("N"));
        protected readonly string InstanceName = "T" + Guid.NewGuid().ToString("N").Substring(0, 12);

        protected TestSupport()
        {
            Directory.CreateDirectory(Folder);
        }

        public void Dispose()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKey, true))
            {
                key?.DeleteValue(InstanceName, false);
            }
            Environment.ExitCode = 0;
            Directory.Delete(Folder, true);
        }

        protected string In(string name)
        {
            return Path.Combine(Folder, name);
        }

        protected string WriteConfiguration(params string[] lines)
        {
            File.WriteAllLines(In("SQLServerInstallation.ini"), lines);
            return In("SQLServerInstallation.ini");
        }

        // A configuration that installs through the stand-in for the SQL Server setup package.
        protected string WriteInstallConfiguration(int versionNumber = 120, string version = "MSSQL12",
            string parameters = "/Q /ACTION=Install /INSTANCENAME=\"{0}\" /INSTANCEDIR=\"{1}\" /INSTALLSQLDATADIR=\"{2}\" /SAPWD=\"{3}\"")
        {
            string setup = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SQLServerSetup.exe");
            return WriteConfiguration("SQLServerVersionNumber=" + versionNumber, "SQLServerVersion=" + version,
                "SQLServerRegistryKey=" + RegistryKey, "SQLServerInstallationParameters=" + parameters,
                "InstallFile32Bit=" + setup, "InstallFile64Bit=" + setup, "UnzipPath=" + In("unzip"),
                "InstallSQLInstancePath=" + In("instance"), "InstallDatabaseFilesPath=" + In("data"), "InstanceName=" + InstanceName);
        }

        protected string RegisteredInstance()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(RegistryKey))
            {
                return key?.GetValue(InstanceName) as string;
            }
        }

        protected static T Find<T>(Form window, string name) where T : Control
        {
            return (T)window.Controls.Find(name, true).Single();
        }

        // Runs action; every modal dialog that opens meanwhile is answered once by answer (by default its
        // accept button: OK, or Yes for a question) and counted.
        protected static int WithDialogs(Action action, Action<Form> answer = null)
        {
            HashSet<Form> answered = new HashSet<Form>();
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(form => form.Modal && answered.Add(form)).ToList())
                    {
                        (answer ?? (form => ((Button)form.AcceptButton).PerformClick()))(dialog);
                    }
                };
                timer.Start();
                action();
            }
            return answered.Count;
        }
    }
}
