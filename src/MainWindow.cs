/*
 * Runs the dialog that collects the unzip, instance and database paths, the instance name and the
 * 'sa' password, and passes them to Tools for installation. The constructor builds one Tools
 * object from the configuration file, and every handler shares it. Load copies its paths and
 * instance name into the text boxes, and the browse buttons refill single fields through its
 * folder picker. Install runs ValidateParameters, which checks fields in a fixed order and stops
 * at the first failure, and only then calls Tools.Install. The result reaches the caller through
 * Environment.ExitCode: 0 after a successful install, -1 after cancel or an install error.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Renlarex.Shared.SQLServerInstall
{
    public partial class MainWindow : Form
    {
        /// <summary>
        /// Window caption used by every message box; set once in the constructor from the value
        /// Tools may have changed.
        /// </summary>
        readonly string _caption = string.Empty;
        /// <summary>
        /// Used only to name the configuration file in validation messages.
        /// </summary>
        readonly string _configurationFile = string.Empty;
        /// <summary>
        /// Shared by every handler: it supplies the field values, the folder picker, the file and
        /// configuration checks, the install and the process start.
        /// </summary>
        private Tools _tools;
        // The unzip folder that this dialog created, so that a later try still reports it as created.
        private string _createdUnzipPath;

        public MainWindow(string caption, string configurationFile)
        {
            // Must run first so the controls exist before any handler or Load touches them.
            InitializeComponent();

            _configurationFile = configurationFile;

            // Tools-Instanz anlegen
            _tools = new Tools(ref caption, configurationFile);

            // Read only after Tools is built, because caption is passed by ref and the Tools
            // constructor can replace it.
            _caption = caption;
        }

        private void MainWindow_Load(object sender, EventArgs e)
        {
            Text = _caption;
            
            // Below version number 120 the unzip row is greyed and disabled; ValidateParameters
            // tests txtUnzipPath.Enabled, so the unzip checks are then skipped entirely.
            if (_tools.SQLServerVersionNumber < 120)
            {
                lblUnzipPath.ForeColor = System.Drawing.Color.DimGray;
                txtUnzipPath.Enabled   = false;
                cmdUnzipPath.Enabled   = false;
            }

            // Text set in code is not limited by a TextBox's MaxLength, so these values are
            // checked again in ValidateParameters and ValidateInstanceName.
            txtUnzipPath.Text         = _tools.UnzipPath;

            txtSQLInstancePath.Text   = _tools.InstallSQLInstancePath;
            txtDatabaseFilesPath.Text = _tools.InstallDatabaseFilesPath;
            txtSQLInstanzName.Text    = _tools.InstanceName;
        }

        private void cmdUnzipPath_Click(object sender, EventArgs e)
        {
            // The picker starts at the path held by Tools, not at what is currently typed in the
            // box; its return value replaces the box text.
            txtUnzipPath.Text = _tools.ShowFolderSelection("Wählen Sie hier den Ordner in den die Dateien entpackt werden sollen.", _tools.UnzipPath);
        }

        private void cmdSQLServerPath_Click(object sender, EventArgs e)
        {
            txtSQLInstancePath.Text = _tools.ShowFolderSelection("Wählen Sie hier den Ordner für die SQL-Server-Installation.", _tools.InstallSQLInstancePath);
        }

        private void cmdDatabaseFilesPath_Click(object sender, EventArgs e)
        {
            txtDatabaseFilesPath.Text = _tools.ShowFolderSelection("Wählen Sie hier den Ordner für die Speicherung der Datenbank-Dateien.", _tools.InstallDatabaseFilesPath);
        }

        private void cmdInstall_Click(object sender, EventArgs e)
        {
            // Any validation failure has already shown its message and set focus, so nothing else
            // happens here and the exit code is left as it was.
            if (ValidateParameters())
            {
               
                    try
                    {
                       
                        // Receives the raw text of each box, untrimmed. When Install returns false
                        // the window stays open and the exit code is unchanged.
                        if (_tools.Install(txtUnzipPath.Text, txtSQLInstancePath.Text, txtDatabaseFilesPath.Text, txtSQLInstanzName.Text, txtPasswordNew.Text))
                        {
                            // Set before Close so the exit code of the process reports success
                            // once the form is gone.
                            Environment.ExitCode = 0;
                            Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // The window stays open after an install error so the user can change the
                        // input and try again; the exit code stays -1 unless a later try succeeds.
                        MessageBox.Show("Während der Installation ist ein Fehler aufgetreten: " + System.Environment.NewLine + ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.ExitCode = -1;
                    }
            }
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Also reached by Escape, because the form's CancelButton is this button.
            Environment.ExitCode = -1;
            Close();
        }

        /// <summary>
        /// Checks run in this order: unzip path (only when enabled), instance path, database path,
        /// both install files, three configuration values, instance name, password. The first
        /// failure shows a message and returns false. Folders the user agrees to create are created
        /// right here, so they remain on disk even if a later check fails.
        /// </summary>
        private bool ValidateParameters()
        {
            if (txtUnzipPath.Enabled)
            {
                // Blank and whitespace-only text is rejected, while Directory.Exists below tests
                // the untrimmed text.
                if (string.IsNullOrEmpty(txtUnzipPath.Text.Trim()))
                {
                    MessageBox.Show("Bitte füllen Sie das Feld '" + lblUnzipPath.Text + "' aus.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtUnzipPath.Focus();
                    return false;
                }
                // This dialog uses Owner and the form's Text, which Load set to _caption, so its
                // title matches the other messages.
                if (!Directory.Exists(txtUnzipPath.Text))
                {
                    if (MessageBox.Show(Owner, "Der Speicherort zum Entpacken der Dateien existiert nicht." + System.Environment.NewLine +
                                        "Soll er angelegt werden?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        try
                        {
                            Directory.CreateDirectory(txtUnzipPath.Text);
                            // UnzipFolderCreated is true only when this dialog created the folder,
                            // on this try or an earlier one. Every other outcome below sets it back
                            // to false, so a folder that already existed is never reported as created.
                            _tools.UnzipFolderCreated = true;
                            _createdUnzipPath = txtUnzipPath.Text;
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show("Beim Anlegen des Verzeichnisses ist ein Fehler aufgetreten: " + System.Environment.NewLine + ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            txtUnzipPath.Focus();
                            _tools.UnzipFolderCreated = false;
                            return false;
                        }
                    }
                    else
                    {
                        // Declining creation stops validation without a message; the user stays on
                        // the form.
                        _tools.UnzipFolderCreated = false;
                        return false;
                    }
                }
                else
                {
                    // Example: a first try creates the unzip folder and a later check fails; on
                    // the next try the folder exists and the text still equals _createdUnzipPath,
                    // so the flag stays true. If the user switches to another existing folder, the
                    // comparison is false. Before any creation _createdUnzipPath is null, so an
                    // existing folder gives false.
                    _tools.UnzipFolderCreated = txtUnzipPath.Text == _createdUnzipPath;
                }
            }
            if (string.IsNullOrEmpty(txtSQLInstancePath.Text.Trim()))
            {
                MessageBox.Show("Bitte füllen Sie das Feld '" + lblSQLInstancePath.Text + "' aus.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSQLInstancePath.Focus();
                return false;
            }
            // The instance folder and the database folder follow the same ask-then-create steps as
            // the unzip folder, but leave no flag in Tools.
            if (!Directory.Exists(txtSQLInstancePath.Text))
            {
                if (MessageBox.Show(Owner, "Der Speicherort für die SQL-Server-Installation existiert nicht." + System.Environment.NewLine +
                                    "Soll er angelegt werden?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    try
                    {
                        Directory.CreateDirectory(txtSQLInstancePath.Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Beim Anlegen des Verzeichnisses ist ein Fehler aufgetreten: " + System.Environment.NewLine + ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtSQLInstancePath.Focus();
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            if (string.IsNullOrEmpty(txtDatabaseFilesPath.Text.Trim()))
            {
                MessageBox.Show("Bitte füllen Sie das Feld '" + lblDatabaseFilesPath.Text + "' aus.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtDatabaseFilesPath.Focus();
                return false;
            }
            if (!Directory.Exists(txtDatabaseFilesPath.Text))
            {
                if (MessageBox.Show(Owner, "Der Pfad zur Speicherung der Datenbankdateien existiert nicht." + System.Environment.NewLine +
                                    "Soll er angelegt werden?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    try
                    {
                        Directory.CreateDirectory(txtDatabaseFilesPath.Text);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Beim Anlegen des Verzeichnisses ist ein Fehler aufgetreten: " + System.Environment.NewLine + ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtDatabaseFilesPath.Focus();
                       return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            // Both installer files must exist whatever the machine; their paths come from Tools,
            // not from the form.
            if (!File.Exists(_tools.InstallFile32Bit))
            {
                MessageBox.Show(@"Die Datei "  + _tools.InstallFile32Bit + " existiert nicht." + Environment.NewLine + "Bitte Prüfen Sie Ihre Angaben.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!File.Exists(_tools.InstallFile64Bit))
            {
                MessageBox.Show(@"Die Datei " + _tools.InstallFile64Bit + " existiert nicht." + Environment.NewLine + "Bitte Prüfen Sie Ihre Angaben.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // These three values come from Tools; an empty value means the configuration file
            // supplied none, so the install cannot start.
            if (_tools.SQLServerInstallationParameters.Length == 0)
            {
                MessageBox.Show(@"Es wurden keine Parameter für den Start der SQL Server Installation in der Datei '" + _configurationFile + "' angegeben."  + Environment.NewLine + "Bitte Prüfen Sie Ihre Angaben.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (_tools.SQLServerVersion.Length == 0)
            {
                MessageBox.Show(@"Es wurden keine SQL Server Version in der Datei '" + _configurationFile + "' angegeben." + Environment.NewLine + "Bitte Prüfen Sie Ihre Angaben.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (_tools.SQLServerRegistryKey.Length == 0)
            {
                MessageBox.Show(@"Es wurden keine SQL Server Registry Key in der Datei '" + _configurationFile + "' angegeben." + Environment.NewLine + "Bitte Prüfen Sie Ihre Angaben.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Instance name is checked before the password, so with both wrong only the instance
            // name message appears.
            if (!ValidateInstanceName())
            {
                return false;
            }
            if (!ValidatePassword())
            {
                return false;
            }
            return true;
        }

        private bool ValidatePassword()
        {
            // Emptiness is judged on trimmed text, but the complexity and equality checks below
            // use the raw text, so surrounding spaces count as characters.
            if (string.IsNullOrEmpty(txtPasswordNew.Text.Trim()))
            {
                MessageBox.Show("Bitte füllen Sie das Feld '" + lblPasswordNew.Text + "' aus.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPasswordNew.Focus();
                return false;
            }
            if (string.IsNullOrEmpty(txtPasswordConfirmation.Text.Trim()))
            {
                MessageBox.Show("Bitte füllen Sie das Feld '" + lblPasswordConfirmation.Text + "' aus.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPasswordConfirmation.Focus();
                return false;
            }
            // Example: "Abcdefg1" passes (eight characters, 'A', lowercase letters, '1');
            // "abcdefg1" fails for lack of an uppercase letter. The classes are ASCII ranges only,
            // so an umlaut counts as neither upper nor lower case.
            if (txtPasswordNew.Text.Length<8 || !Regex.IsMatch(txtPasswordNew.Text, "[A-Z]") || !Regex.IsMatch(txtPasswordNew.Text, "[a-z]") || !Regex.IsMatch(txtPasswordNew.Text, "[0-9]"))
            {
                MessageBox.Show("Die Komplexität des SA-Kennwortes ist nicht ausreichend." + System.Environment.NewLine +
                                "Das Kennwort für den SQL-Benutzer SA muss mindestens acht Zeichen lang sein und mindestens einen Großbuchstaben, einen Kleinbuchstaben und eine Ziffer enthalten.",
                                _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPasswordNew.Focus();
                return false;
            }
            // Comparison is ordinal and case-sensitive, and runs only after complexity passes, so
            // focus lands on the confirmation box.
            if (txtPasswordNew.Text != txtPasswordConfirmation.Text)
            {
                MessageBox.Show("Die Felder '" + lblPasswordNew.Text + "' und '" + lblPasswordConfirmation.Text + "' enthalten unterschiedliche Einträge.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtPasswordConfirmation.Focus();
                return false;
            }
            return true;
        }

        private bool ValidateInstanceName()
        {
            if (string.IsNullOrEmpty(txtSQLInstanzName.Text.Trim()))
            {
                MessageBox.Show("Bitte füllen Sie das Feld '" + lblSQLInstanzName.Text + "' aus.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSQLInstanzName.Focus();
                return false;
            }
            // Length is measured on the untrimmed text, so a name with spaces passes here and is
            // then rejected by the character scan below.
            if (txtSQLInstanzName.Text.Length < 2)
            {
                MessageBox.Show("Der Instanzname ist zu kurz (mindestens zwei Zeichen).", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSQLInstanzName.Focus();
                return false;
            }
            // Typing is capped by the box's MaxLength of 16, but text set from Tools in Load is
            // not, so this check still matters.
            if (txtSQLInstanzName.Text.Length > 16)
            {
                MessageBox.Show("Der Instanzname ist zu lang (maximal 16 Zeichen).", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSQLInstanzName.Focus();
                return false;
            }
            // Substring(0, 1) is safe here because the length checks above guarantee at least two
            // characters.
            if (!Regex.IsMatch(txtSQLInstanzName.Text.Substring(0, 1), "[A-Za-zÜüÄäÖö_]"))
            {
                MessageBox.Show("Der Instanzname muss mit einen Unterstrich oder einem Buchstaben beginnen.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSQLInstanzName.Focus();
                return false;
            }
            try
            {
                // The list includes a space and a double quote (doubled inside the verbatim
                // string).
                const string unallowedCharacters = @",:.;‘&#@<>!§/=`´~- ^{[(|)]}*+?\""";
                // Only the first forbidden character found is reported, scanning from the start of
                // the name.
                foreach (char c in txtSQLInstanzName.Text)
                {
                    if (unallowedCharacters.IndexOf(c) >= 0)
                    {
                        MessageBox.Show(@"Der Instanzname enthält das nicht erlaubte Zeichen '" + c + "'." + Environment.NewLine +
                                         @"Nicht erlaubte Zeichen: (,:.;‘&#@<>!§/=`´~- ^{[(|)]}*+?"").", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txtSQLInstanzName.Focus();
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // IsMatch looks for the text anywhere in the name and is case-sensitive: "MyDefault1"
            // is rejected while "default" passes. The same holds for "MSSqlServer" below.
            if (Regex.IsMatch(txtSQLInstanzName.Text, "Default"))
            {
                MessageBox.Show("'Default' ist kein gültiger Instanzname. Bitte wählen Sie einen anderen.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSQLInstanzName.Focus();
                return false;
            }
            if (Regex.IsMatch(txtSQLInstanzName.Text, "MSSqlServer"))
            {
                MessageBox.Show("'MSSqlServer' ist kein gültiger Instanzname. Bitte wählen Sie einen anderen.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtSQLInstanzName.Focus();
                return false;
            }
            return true;
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            // Notepad is looked up in the Windows system folder; the help text file is looked up
            // in the current working directory of the process.
            string NotepadPath   = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "notepad.exe");
            string Helpdocument = Path.Combine(Environment.CurrentDirectory, "SQLServerInstallation.txt");
            // Each missing piece gets its own message; the help process starts only when both
            // files exist.
            if (File.Exists(NotepadPath))
            {
                if (File.Exists(Helpdocument))
                {
                    _tools.StartProcess(NotepadPath, Helpdocument, ProcessWindowStyle.Normal, false);
                }
                else
                {
                    MessageBox.Show("Die Datei '" + Helpdocument + "' ist nicht vorhanden. Die Hilfe kann nicht angezeigt werden.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Die Anwendung 'Notepad' konnte nicht im Verzeichnis '" + Environment.GetFolderPath(Environment.SpecialFolder.System) + "' gefunden werden. Die Hilfe kann nicht angezeigt werden.", _caption, MessageBoxButtons.OK, MessageBoxIcon.Error);            }
        }
    }
}
