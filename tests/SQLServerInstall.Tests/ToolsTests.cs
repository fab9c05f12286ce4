/*
 * Tests Tools directly on configurations written by TestSupport. Install runs the
 * SQLServerSetup.exe built beside the tests, which extracts itself with /X and registers the
 * instance name with the prefix MSSQL12. The tests check return values, exception messages, the
 * unzip folder's removal and the registry entry.
 */
using System;
using System.IO;
using Xunit;

namespace Renlarex.Shared.SQLServerInstall.Tests
{
    public class ToolsTests : TestSupport
    {
        Tools Create(string configurationFile)
        {
            string caption = "SQL-Server Installation";
            return new Tools(ref caption, configurationFile);
        }

        [Fact]
        public void Configuration_SkipsCommentsAndSectionsAndReplacesTheCaption()
        {
            string caption = "SQL-Server Installation";
            // Covers a section header, a blank line, spaces around '=', a value containing '=' and
            // quotes, and a commented-out line repeating InstanceName that must not win.
            Tools tools = new Tools(ref caption, WriteConfiguration("[Setup]", "", "Caption = Eigene Installation", "SQLServerVersionNumber=120",
                "SQLServerInstallationParameters=/INSTANCENAME=\"{0}\" /Q", "InstanceName=SQLEXPRESS", "; InstanceName=Kommentar"));

            Assert.Equal("Eigene Installation", caption);
            Assert.Equal(120, tools.SQLServerVersionNumber);
            Assert.Equal("/INSTANCENAME=\"{0}\" /Q", tools.SQLServerInstallationParameters);
            Assert.Equal("SQLEXPRESS", tools.InstanceName);
        }

        [Fact]
        public void Configuration_MissingFileLeavesTheCaptionAndEmptyValues()
        {
            string caption = "SQL-Server Installation";
            // The file is never created, so every setting is empty and the version number is 0.
            Tools tools = new Tools(ref caption, In("fehlt.ini"));

            Assert.Equal("SQL-Server Installation", caption);
            Assert.Equal(0, tools.SQLServerVersionNumber);
            Assert.Equal(string.Empty, tools.SQLServerRegistryKey);
        }

        [Fact]
        public void Install_DeletesTheUnzipFolderItCreated()
        {
            Tools tools = Create(WriteInstallConfiguration());
            // Set as if the dialog had created the unzip folder, which allows Install to delete
            // it.
            tools.UnzipFolderCreated = true;

            // At version 120 setup extracts into unzip, and cleanup removes it; the data folder
            // made by the install itself stays.
            Assert.True(tools.Install(In("unzip"), In("instance"), In("data"), InstanceName, "Geheim123"));

            Assert.False(Directory.Exists(In("unzip")));
            Assert.True(Directory.Exists(In("data")));
        }

        [Fact]
        public void Install_BelowVersion120_RunsThePackageWithoutUnzipping()
        {
            // Below 120 the package runs directly, so the unzip folder is never created.
            Tools tools = Create(WriteInstallConfiguration(110));

            Assert.True(tools.Install(In("unzip"), In("instance"), In("data"), InstanceName, "Geheim123"));

            Assert.False(Directory.Exists(In("unzip")));
            Assert.Equal("MSSQL12." + InstanceName, RegisteredInstance());
        }

        [Fact]
        public void Install_SetupFailing_ThrowsAndStillDeletesTheUnzipFolder()
        {
            // Without /SAPWD the extracted setup exits with code 1, so the second run fails after
            // extraction and the cleanup still has a folder to delete.
            Tools tools = Create(WriteInstallConfiguration(parameters: "/Q /ACTION=Install /INSTANCENAME=\"{0}\""));
            tools.UnzipFolderCreated = true;

            Exception error = Assert.Throws<Exception>(() => tools.Install(In("unzip"), In("instance"), In("data"), InstanceName, "Geheim123"));

            Assert.Contains(Path.Combine(In("unzip"), "setup.exe"), error.Message);
            // The exit code appears between spaces in the message.
            Assert.Contains(" 1 ", error.Message);
            Assert.False(Directory.Exists(In("unzip")));
        }

        [Fact]
        public void Install_InstanceRegisteredForAnotherVersion_Throws()
        {
            // Setup registers an MSSQL12 value, so the prefix check against MSSQL13 throws even
            // though setup succeeded.
            Tools tools = Create(WriteInstallConfiguration(version: "MSSQL13"));

            Exception error = Assert.Throws<Exception>(() => tools.Install(In("unzip"), In("instance"), In("data"), InstanceName, "Geheim123"));

            Assert.Contains("nicht als MSSQL13-Instanz registriert", error.Message);
        }

        [Fact]
        public void Install_InstanceAlreadyInstalled_AsksForAnotherNameWithoutRunningSetup()
        {
            Tools tools = Create(WriteInstallConfiguration());
            // The first install registers the name, so the second call with the same name meets
            // the check that runs first.
            Assert.True(tools.Install(In("unzip"), In("instance"), In("data"), InstanceName, "Geheim123"));
            bool installed = true;

            Assert.Equal(1, WithDialogs(() => installed = tools.Install(In("unzip"), In("other"), In("data"), InstanceName, "Geheim123")));

            Assert.False(installed);
            // Setup never ran, so the new instance folder was not created.
            Assert.False(Directory.Exists(In("other")));
        }
    }
}
