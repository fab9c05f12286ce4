/*
 * Reads a Key=Value configuration file into read-only settings, then installs a SQL Server
 * instance by running the configured setup as a hidden child process and checking the registry.
 * Install refuses a name already registered under SQLServerRegistryKey before anything runs. It
 * then picks the 64- or 32-bit package, and from version number 120 on extracts it and runs the
 * extracted setup.exe. The unzip folder is deleted afterwards only when the caller has set
 * UnzipFolderCreated beforehand. Finally the instance's registry value must start with
 * SQLServerVersion, or Install throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Renlarex.Shared.SQLServerInstall
{
    public class Tools
    {
        /// <summary>
        /// Title of every message box Install shows, fixed once the constructor has applied any
        /// Caption entry.
        /// </summary>
        readonly string _caption = string.Empty;

        public int SQLServerVersionNumber { get; private set; }
        public string SQLServerVersion { get; private set; }
        public string SQLServerRegistryKey { get; private set; }
        public string SQLServerInstallationParameters { get; private set; }
        public string InstallFile32Bit { get; private set; }
        public string InstallFile64Bit { get; private set; }
        public string UnzipPath { get; private set; }
        public string InstallSQLInstancePath { get; private set; }
        public string InstallDatabaseFilesPath { get; private set; }
        public string InstanceName { get; private set; }

        // Set by MainWindow.ValidateParameters: true only when the dialog created the unzip folder.
        public bool UnzipFolderCreated { get; set; }

        /// <summary>
        /// caption is passed by ref so the caller gets the configured title back: with a line
        /// Caption=Setup Test the caller's variable becomes "Setup Test", and without one it keeps
        /// the value passed in.
        /// </summary>
        public Tools(ref string caption, string configurationFile)
        {
            // Key=Value lines, INI style. A missing file or key leaves the value empty.
            Dictionary<string, string> settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (File.Exists(configurationFile))
            {
                foreach (string line in File.ReadAllLines(configurationFile))
                {
                    string entry = line.Trim();
                    int separator = entry.IndexOf('=');
                    // A line counts only when its first '=' comes after at least one character, so
                    // lines without '=' or starting with '=' are dropped, as are ';' comments and
                    // '[' headers after trimming. Keys compare case-insensitively, and a repeated
                    // key keeps its last value.
                    if (separator > 0 && !entry.StartsWith(";") && !entry.StartsWith("["))
                    {
                        // The split is at the first '=', so a value may contain more, e.g.
                        // SQLServerInstallationParameters=/ACTION=Install gives the value
                        // /ACTION=Install.
                        settings[entry.Substring(0, separator).Trim()] = entry.Substring(separator + 1).Trim();
                    }
                }
            }

            // A Caption entry replaces the caption handed in.
            string value;
            if (settings.TryGetValue("Caption", out value))
            {
                caption = value;
            }
            _caption = caption;

            int versionNumber;
            // A missing or non-numeric entry leaves 0, which Install treats as below 120, so it
            // skips extraction.
            int.TryParse(Setting(settings, "SQLServerVersionNumber"), out versionNumber);
            SQLServerVersionNumber          = versionNumber;
            SQLServerVersion                = Setting(settings, "SQLServerVersion");
            SQLServerRegistryKey            = Setting(settings, "SQLServerRegistryKey");
            SQLServerInstallationParameters = Setting(settings, "SQLServerInstallationParameters");
            InstallFile32Bit                = Setting(settings, "InstallFile32Bit");
            InstallFile64Bit                = Setting(settings, "InstallFile64Bit");
            UnzipPath                       = Setting(settings, "UnzipPath");
            InstallSQLInstancePath          = Setting(settings, "InstallSQLInstancePath");
            InstallDatabaseFilesPath        = Setting(settings, "InstallDatabaseFilesPath");
            InstanceName                    = Setting(settings, "InstanceName");
        }

        private static string Setting(Dictionary<string, string> settings, string key)
        {
            string value;
            return settings.TryGetValue(key, out value) ? value : string.Empty;
        }

        public string ShowFolderSelection(string description, string selectedPath)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description  = description;
                dialog.SelectedPath = selectedPath;
                // Cancelling returns the path passed in, so callers can assign the result
                // unconditionally.
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : selectedPath;
            }
        }

        /// <summary>
        /// Returns false only for an already registered name, after a message, and true when setup
        /// ran and the registered value has the expected prefix; every other failure is an
        /// exception.
        /// </summary>
        public bool Install(string unzipPath, string sqlInstancePath, string databaseFilesPath, string instanceName, string password)
        {
            try
            {
                if (RegisteredInstance(instanceName) != null)
                {
                    MessageBox.Show("Die SQL-Server-Instanz '" + instanceName + "' ist bereits installiert." + Environment.NewLine +
                                    "Bitte wählen Sie einen anderen Instanznamen.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                // Chosen by the operating system's bitness, not the current process's.
                string setupFile = Environment.Is64BitOperatingSystem ? InstallFile64Bit : InstallFile32Bit;
                // From version 120 on the package is extracted first and the unpacked setup.exe installs.
                if (SQLServerVersionNumber >= 120)
                {
                    RunSetup(setupFile, "/Q /X:\"" + unzipPath + "\"");
                    // Later runs use the extracted setup.exe, so a failure message names that path
                    // rather than the package.
                    setupFile = Path.Combine(unzipPath, "setup.exe");
                }
                // The parameters are a format string: {0} instance name, {1} instance folder, {2}
                // data folder, {3} password; any brace that isn't a placeholder makes
                // string.Format throw.
                RunSetup(setupFile, string.Format(SQLServerInstallationParameters, instanceName, sqlInstancePath, databaseFilesPath, password));
            }
            finally
            {
                // This also runs when the name is taken or a setup run throws, so a folder the
                // dialog created is removed on every way out of the try.
                if (UnzipFolderCreated && Directory.Exists(unzipPath))
                {
                    Directory.Delete(unzipPath, true);
                }
            }

            string registeredInstance = RegisteredInstance(instanceName);
            // Checked after cleanup: a value of "MSSQL12.SQLEXPRESS" passes for SQLServerVersion
            // MSSQL12 but fails for MSSQL13.
            if (registeredInstance == null || !registeredInstance.StartsWith(SQLServerVersion))
            {
                throw new Exception("Die Installation wurde beendet, aber die Instanz '" + instanceName + "' ist nicht als " + SQLServerVersion + "-Instanz registriert.");
            }
            return true;
        }

        // The value named as the instance under SQLServerRegistryKey (HKEY_LOCAL_MACHINE), or null.
        private string RegisteredInstance(string instanceName)
        {
            // The key is opened read-only; a missing key, and a value that isn't a string, both
            // give null.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(SQLServerRegistryKey))
            {
                return key == null ? null : key.GetValue(instanceName) as string;
            }
        }

        private void RunSetup(string fileName, string arguments)
        {
            int exitCode = StartProcess(fileName, arguments, ProcessWindowStyle.Hidden, true);
            if (exitCode != 0)
            {
                throw new Exception("Die Datei '" + fileName + "' wurde mit dem Fehlercode " + exitCode + " beendet.");
            }
        }

        /// <summary>
        /// With waitForExit false it returns 0 at once, so 0 means success only when the call
        /// waits.
        /// </summary>
        public int StartProcess(string fileName, string arguments, ProcessWindowStyle windowStyle, bool waitForExit)
        {
            // The callers check the file relative to the current directory; Mono looks a bare file name up in PATH only.
            ProcessStartInfo startInfo = new ProcessStartInfo(Path.GetFullPath(fileName), arguments);
            startInfo.UseShellExecute = false;
            startInfo.WindowStyle     = windowStyle;
            using (Process process = Process.Start(startInfo))
            {
                if (!waitForExit)
                {
                    return 0;
                }
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
