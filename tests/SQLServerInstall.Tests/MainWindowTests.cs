/*
 * Drives MainWindow through its named controls the way a user would. Each test opens the window on
 * a configuration written into its own folder, fills in fields and clicks buttons. WithDialogs
 * answers and counts the modal dialogs a click opens. The tests then check the window's text,
 * enabled state, focused control, Environment.ExitCode, disposal and the registry.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Renlarex.Shared.SQLServerInstall.Tests
{
    public class MainWindowTests : TestSupport
    {
        /// <summary>
        /// The window is shown so that its controls exist and focus can move; tests where the
        /// window closes itself leave it out of a using block.
        /// </summary>
        MainWindow Open(string configurationFile)
        {
            MainWindow window = new MainWindow("SQL-Server Installation", configurationFile);
            window.Show();
            return window;
        }

        /// <summary>
        /// 119 and 120 straddle the threshold at which Tools starts extracting, so the unzip field
        /// and its button are enabled only for the second.
        /// </summary>
        [Theory]
        [InlineData(119, false)]
        [InlineData(120, true)]
        public void Start_ShowsTheConfiguredDefaultsAndCaption(int versionNumber, bool unzipEnabled)
        {
            using (MainWindow window = Open(WriteConfiguration("Caption=Setup Test", "SQLServerVersionNumber=" + versionNumber,
                       "UnzipPath=u", "InstallSQLInstancePath=i", "InstallDatabaseFilesPath=d", "InstanceName=" + InstanceName)))
            {
                Assert.Equal("Setup Test", window.Text);
                Assert.Equal(new[] { "u", "i", "d", InstanceName }, new[] { Find<TextBox>(window, "txtUnzipPath").Text,
                    Find<TextBox>(window, "txtSQLInstancePath").Text, Find<TextBox>(window, "txtDatabaseFilesPath").Text, Find<TextBox>(window, "txtSQLInstanzName").Text });
                Assert.Equal(unzipEnabled, Find<TextBox>(window, "txtUnzipPath").Enabled);
                Assert.Equal(unzipEnabled, Find<Button>(window, "cmdUnzipPath").Enabled);
            }
        }

        [Fact]
        public void FolderButtons_PutTheChosenFolderIntoTheirFields()
        {
            using (MainWindow window = Open(WriteInstallConfiguration()))
            {
                foreach (string[] field in new[] { new[] { "cmdUnzipPath", "txtUnzipPath", "unzip" },
                                                   new[] { "cmdSQLServerPath", "txtSQLInstancePath", "instance" },
                                                   new[] { "cmdDatabaseFilesPath", "txtDatabaseFilesPath", "data" } })
                {
                    Directory.CreateDirectory(In(field[2]));
                    // The field is emptied first, so its text can only have come from the dialog
                    // and not from the configuration shown at start.
                    Find<TextBox>(window, field[1]).Text = string.Empty;

                    // The folder dialog opens on the configured folder and takes it with OK.
                    Assert.Equal(1, WithDialogs(Find<Button>(window, field[0]).PerformClick));
                    Assert.Equal(In(field[2]), Find<TextBox>(window, field[1]).Text);
                }
            }
        }

        [Fact]
        public void Cancel_ClosesTheWindowWithExitCodeMinusOne()
        {
            MainWindow window = Open(WriteConfiguration());
            // Starting from 0, the -1 can only have come from the Cancel click.
            Environment.ExitCode = 0;

            Find<Button>(window, "cmdCancel").PerformClick();

            Assert.Equal(-1, Environment.ExitCode);
            Assert.True(window.IsDisposed);
        }

        void EnterPassword(MainWindow window, string password, string confirmation)
        {
            Find<TextBox>(window, "txtPasswordNew").Text          = password;
            Find<TextBox>(window, "txtPasswordConfirmation").Text = confirmation;
        }

        [Fact]
        public void Install_WithValidInput_RegistersTheInstanceAndClosesWithExitCodeZero()
        {
            // Not in a using block: a successful install closes and disposes the window itself.
            MainWindow window = Open(WriteInstallConfiguration());
            foreach (string folder in new[] { "unzip", "instance", "data" })
            {
                Directory.CreateDirectory(In(folder));
            }
            EnterPassword(window, "Geheim123", "Geheim123");
            // -1 matches what Program sets at startup, so 0 must come from the install.
            Environment.ExitCode = -1;

            // No dialog at all, so a successful install shows no message.
            Assert.Equal(0, WithDialogs(Find<Button>(window, "cmdInstall").PerformClick));

            Assert.Equal(0, Environment.ExitCode);
            Assert.True(window.IsDisposed);
            // The value is the one written by the setup run from the test configuration.
            Assert.Equal("MSSQL12." + InstanceName, RegisteredInstance());
        }

        // Each rule stops the install with one message and puts the focus on the field at fault.
        [Theory]
        [InlineData("1abc", "Geheim123", "Geheim123", "txtSQLInstanzName")]
        [InlineData("my-db", "Geheim123", "Geheim123", "txtSQLInstanzName")]
        [InlineData("MyDefault", "Geheim123", "Geheim123", "txtSQLInstanzName")]
        [InlineData("MyDb", "geheim123", "geheim123", "txtPasswordNew")]
        [InlineData("MyDb", "Geheim12", "Geheim13", "txtPasswordConfirmation")]
        public void Install_WithAnInvalidField_ShowsOneMessageAndStaysOpen(string instanceName, string password, string confirmation, string fieldAtFault)
        {
            // Version 110 skips extraction, so only the instance and data folders are created; the
            // name and password rows each break one rule.
            using (MainWindow window = Open(WriteInstallConfiguration(110)))
            {
                Directory.CreateDirectory(In("instance"));
                Directory.CreateDirectory(In("data"));
                Find<TextBox>(window, "txtSQLInstanzName").Text = instanceName;
                EnterPassword(window, password, confirmation);
                Environment.ExitCode = -1;

                // Exactly one message, and no setup run follows it.
                Assert.Equal(1, WithDialogs(Find<Button>(window, "cmdInstall").PerformClick));

                // The focus shows which field the validation blamed.
                Assert.Equal(fieldAtFault, window.ActiveControl.Name);
                Assert.Equal(-1, Environment.ExitCode);
                Assert.False(window.IsDisposed);
            }
        }

        [Fact]
        public void Help_OpensTheHelpDocumentInNotepad()
        {
            // A notepad.exe that records the file it is given, beside the help document in the current directory.
            File.WriteAllText(In("SQLServerInstallation.txt"), "Hilfe");
            // A shell script under the name notepad.exe that writes its first argument into
            // opened.txt; chmod makes it runnable.
            File.WriteAllText(In("notepad.exe"), "#!/bin/sh\necho \"$1\" > \"" + In("opened.txt") + "\"\n");
            Process.Start("chmod", "+x \"" + In("notepad.exe") + "\"").WaitForExit();
            string currentDirectory = Environment.CurrentDirectory;
            // The help document and notepad.exe are expected in the current directory, so it is
            // switched to the test folder and restored in finally.
            Environment.CurrentDirectory = Folder;
            try
            {
                using (MainWindow window = Open(WriteConfiguration()))
                {
                    // Help opens no dialog and doesn't wait for the editor to exit.
                    Assert.Equal(0, WithDialogs(Find<Button>(window, "cmdHelp").PerformClick));
                }
                // The script runs asynchronously, so this polls for at most 100 × 50 ms = 5 s.
                for (int wait = 0; wait < 100 && !File.Exists(In("opened.txt")); wait++)
                {
                    Thread.Sleep(50);
                }
                // Trim removes the line break echo adds.
                Assert.Equal(In("SQLServerInstallation.txt"), File.ReadAllText(In("opened.txt")).Trim());
            }
            finally
            {
                Environment.CurrentDirectory = currentDirectory;
            }
        }
    }
}
