namespace Renlarex.Shared.SQLServerInstall
{
    partial class MainWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            this.lblSQLInstancePath = new System.Windows.Forms.Label();
            this.txtSQLInstancePath = new System.Windows.Forms.TextBox();
            this.txtDatabaseFilesPath = new System.Windows.Forms.TextBox();
            this.lblDatabaseFilesPath = new System.Windows.Forms.Label();
            this.txtSQLInstanzName = new System.Windows.Forms.TextBox();
            this.lblSQLInstanzName = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdInstall = new System.Windows.Forms.Button();
            this.cmdSQLServerPath = new System.Windows.Forms.Button();
            this.cmdDatabaseFilesPath = new System.Windows.Forms.Button();
            this.grpPassword = new System.Windows.Forms.GroupBox();
            this.txtPasswordConfirmation = new System.Windows.Forms.TextBox();
            this.lblPasswordConfirmation = new System.Windows.Forms.Label();
            this.txtPasswordNew = new System.Windows.Forms.TextBox();
            this.lblPasswordNew = new System.Windows.Forms.Label();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdUnzipPath = new System.Windows.Forms.Button();
            this.txtUnzipPath = new System.Windows.Forms.TextBox();
            this.lblUnzipPath = new System.Windows.Forms.Label();
            this.grpPassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSQLInstancePath
            // 
            this.lblSQLInstancePath.AutoSize = true;
            this.lblSQLInstancePath.Location = new System.Drawing.Point(9, 62);
            this.lblSQLInstancePath.Name = "lblSQLInstancePath";
            this.lblSQLInstancePath.Size = new System.Drawing.Size(122, 13);
            this.lblSQLInstancePath.TabIndex = 0;
            this.lblSQLInstancePath.Text = "Pfad für die SQL-Instanz";
            // 
            // txtSQLInstancePath
            // 
            this.txtSQLInstancePath.Location = new System.Drawing.Point(12, 78);
            this.txtSQLInstancePath.Name = "txtSQLInstancePath";
            this.txtSQLInstancePath.Size = new System.Drawing.Size(511, 20);
            this.txtSQLInstancePath.TabIndex = 3;
            // 
            // txtDatabaseFilesPath
            // 
            this.txtDatabaseFilesPath.Location = new System.Drawing.Point(12, 128);
            this.txtDatabaseFilesPath.Name = "txtDatabaseFilesPath";
            this.txtDatabaseFilesPath.Size = new System.Drawing.Size(511, 20);
            this.txtDatabaseFilesPath.TabIndex = 5;
            // 
            // lblDatabaseFilesPath
            // 
            this.lblDatabaseFilesPath.AutoSize = true;
            this.lblDatabaseFilesPath.Location = new System.Drawing.Point(9, 112);
            this.lblDatabaseFilesPath.Name = "lblDatabaseFilesPath";
            this.lblDatabaseFilesPath.Size = new System.Drawing.Size(138, 13);
            this.lblDatabaseFilesPath.TabIndex = 2;
            this.lblDatabaseFilesPath.Text = "Pfad der Datenbankdateien";
            // 
            // txtSQLInstanzName
            // 
            this.txtSQLInstanzName.Location = new System.Drawing.Point(12, 179);
            this.txtSQLInstanzName.MaxLength = 16;
            this.txtSQLInstanzName.Name = "txtSQLInstanzName";
            this.txtSQLInstanzName.Size = new System.Drawing.Size(545, 20);
            this.txtSQLInstanzName.TabIndex = 7;
            // 
            // lblSQLInstanzName
            // 
            this.lblSQLInstanzName.AutoSize = true;
            this.lblSQLInstanzName.Location = new System.Drawing.Point(9, 160);
            this.lblSQLInstanzName.Name = "lblSQLInstanzName";
            this.lblSQLInstanzName.Size = new System.Drawing.Size(91, 13);
            this.lblSQLInstanzName.TabIndex = 4;
            this.lblSQLInstanzName.Text = "SQL-Instanzname";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(383, 323);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(84, 24);
            this.cmdCancel.TabIndex = 12;
            this.cmdCancel.Text = "Abbrechen";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdInstall
            // 
            this.cmdInstall.Location = new System.Drawing.Point(293, 323);
            this.cmdInstall.Name = "cmdInstall";
            this.cmdInstall.Size = new System.Drawing.Size(84, 24);
            this.cmdInstall.TabIndex = 11;
            this.cmdInstall.Text = "Installieren";
            this.cmdInstall.UseVisualStyleBackColor = true;
            this.cmdInstall.Click += new System.EventHandler(this.cmdInstall_Click);
            // 
            // cmdSQLServerPath
            // 
            this.cmdSQLServerPath.Location = new System.Drawing.Point(529, 78);
            this.cmdSQLServerPath.Name = "cmdSQLServerPath";
            this.cmdSQLServerPath.Size = new System.Drawing.Size(29, 20);
            this.cmdSQLServerPath.TabIndex = 4;
            this.cmdSQLServerPath.Text = "...";
            this.cmdSQLServerPath.UseVisualStyleBackColor = true;
            this.cmdSQLServerPath.Click += new System.EventHandler(this.cmdSQLServerPath_Click);
            // 
            // cmdDatabaseFilesPath
            // 
            this.cmdDatabaseFilesPath.Location = new System.Drawing.Point(529, 128);
            this.cmdDatabaseFilesPath.Name = "cmdDatabaseFilesPath";
            this.cmdDatabaseFilesPath.Size = new System.Drawing.Size(29, 20);
            this.cmdDatabaseFilesPath.TabIndex = 6;
            this.cmdDatabaseFilesPath.Text = "...";
            this.cmdDatabaseFilesPath.UseVisualStyleBackColor = true;
            this.cmdDatabaseFilesPath.Click += new System.EventHandler(this.cmdDatabaseFilesPath_Click);
            // 
            // grpPassword
            // 
            this.grpPassword.Controls.Add(this.txtPasswordConfirmation);
            this.grpPassword.Controls.Add(this.lblPasswordConfirmation);
            this.grpPassword.Controls.Add(this.txtPasswordNew);
            this.grpPassword.Controls.Add(this.lblPasswordNew);
            this.grpPassword.Location = new System.Drawing.Point(12, 215);
            this.grpPassword.Name = "grpPassword";
            this.grpPassword.Size = new System.Drawing.Size(545, 95);
            this.grpPassword.TabIndex = 8;
            this.grpPassword.TabStop = false;
            this.grpPassword.Text = "Bitte geben Sie ein Kennwort für den SQL-Benutzer 'sa' an";
            // 
            // txtPasswordConfirmation
            // 
            this.txtPasswordConfirmation.Location = new System.Drawing.Point(93, 59);
            this.txtPasswordConfirmation.Name = "txtPasswordConfirmation";
            this.txtPasswordConfirmation.PasswordChar = '*';
            this.txtPasswordConfirmation.Size = new System.Drawing.Size(435, 20);
            this.txtPasswordConfirmation.TabIndex = 10;
            // 
            // lblPasswordConfirmation
            // 
            this.lblPasswordConfirmation.AutoSize = true;
            this.lblPasswordConfirmation.Location = new System.Drawing.Point(10, 62);
            this.lblPasswordConfirmation.Name = "lblPasswordConfirmation";
            this.lblPasswordConfirmation.Size = new System.Drawing.Size(73, 13);
            this.lblPasswordConfirmation.TabIndex = 12;
            this.lblPasswordConfirmation.Text = "Wiederholung";
            // 
            // txtPasswordNew
            // 
            this.txtPasswordNew.Location = new System.Drawing.Point(93, 26);
            this.txtPasswordNew.Name = "txtPasswordNew";
            this.txtPasswordNew.PasswordChar = '*';
            this.txtPasswordNew.Size = new System.Drawing.Size(435, 20);
            this.txtPasswordNew.TabIndex = 9;
            // 
            // lblPasswordNew
            // 
            this.lblPasswordNew.AutoSize = true;
            this.lblPasswordNew.Location = new System.Drawing.Point(10, 33);
            this.lblPasswordNew.Name = "lblPasswordNew";
            this.lblPasswordNew.Size = new System.Drawing.Size(52, 13);
            this.lblPasswordNew.TabIndex = 10;
            this.lblPasswordNew.Text = "Kennwort";
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(473, 323);
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.Size = new System.Drawing.Size(84, 24);
            this.cmdHelp.TabIndex = 13;
            this.cmdHelp.Text = "&Hilfe";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdUnzipPath
            // 
            this.cmdUnzipPath.Location = new System.Drawing.Point(530, 30);
            this.cmdUnzipPath.Name = "cmdUnzipPath";
            this.cmdUnzipPath.Size = new System.Drawing.Size(29, 20);
            this.cmdUnzipPath.TabIndex = 2;
            this.cmdUnzipPath.Text = "...";
            this.cmdUnzipPath.UseVisualStyleBackColor = true;
            this.cmdUnzipPath.Click += new System.EventHandler(this.cmdUnzipPath_Click);
            // 
            // txtUnzipPath
            // 
            this.txtUnzipPath.Location = new System.Drawing.Point(13, 30);
            this.txtUnzipPath.Name = "txtUnzipPath";
            this.txtUnzipPath.Size = new System.Drawing.Size(511, 20);
            this.txtUnzipPath.TabIndex = 1;
            // 
            // lblUnzipPath
            // 
            this.lblUnzipPath.AutoSize = true;
            this.lblUnzipPath.Location = new System.Drawing.Point(10, 14);
            this.lblUnzipPath.Name = "lblUnzipPath";
            this.lblUnzipPath.Size = new System.Drawing.Size(165, 13);
            this.lblUnzipPath.TabIndex = 13;
            this.lblUnzipPath.Text = "Pfad, in den entpackt werden soll";
            // 
            // MainWindow
            // 
            this.AcceptButton = this.cmdInstall;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(569, 359);
            this.Controls.Add(this.cmdUnzipPath);
            this.Controls.Add(this.txtUnzipPath);
            this.Controls.Add(this.lblUnzipPath);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.grpPassword);
            this.Controls.Add(this.cmdDatabaseFilesPath);
            this.Controls.Add(this.cmdSQLServerPath);
            this.Controls.Add(this.cmdInstall);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.txtSQLInstanzName);
            this.Controls.Add(this.lblSQLInstanzName);
            this.Controls.Add(this.txtDatabaseFilesPath);
            this.Controls.Add(this.lblDatabaseFilesPath);
            this.Controls.Add(this.txtSQLInstancePath);
            this.Controls.Add(this.lblSQLInstancePath);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainWindow";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SQL-Server Installation";
            this.Load += new System.EventHandler(this.MainWindow_Load);
            this.grpPassword.ResumeLayout(false);
            this.grpPassword.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblSQLInstancePath;
        private System.Windows.Forms.TextBox txtSQLInstancePath;
        private System.Windows.Forms.TextBox txtDatabaseFilesPath;
        private System.Windows.Forms.Label lblDatabaseFilesPath;
        private System.Windows.Forms.TextBox txtSQLInstanzName;
        private System.Windows.Forms.Label lblSQLInstanzName;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdInstall;
        private System.Windows.Forms.Button cmdSQLServerPath;
        private System.Windows.Forms.Button cmdDatabaseFilesPath;
        private System.Windows.Forms.GroupBox grpPassword;
        private System.Windows.Forms.TextBox txtPasswordConfirmation;
        private System.Windows.Forms.Label lblPasswordConfirmation;
        private System.Windows.Forms.TextBox txtPasswordNew;
        private System.Windows.Forms.Label lblPasswordNew;
        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.Button cmdUnzipPath;
        private System.Windows.Forms.TextBox txtUnzipPath;
        private System.Windows.Forms.Label lblUnzipPath;
    }
}
