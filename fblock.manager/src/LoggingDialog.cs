/*
 * A modal options dialog that edits a private copy of the logging settings. The constructor copies
 * the caller's settings, InitializeComponent builds and wires the controls, and
 * PostInitializeComponent loads the copy into them. Save writes the controls back into the copy
 * and closes with an OK result; Cancel closes without touching it. The log path is held in two
 * parts: the folder in txtLogFilename.Tag and the bare file name in its Text. SetFilename splits a
 * path into those parts and GetFilename joins them again, and both the browse button and Save
 * depend on that split.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace fblock.manager
{
    partial class LoggingDialog : Form
    {
        /// <summary>
        /// Only the component container is released here, and only on an explicit dispose; the
        /// tooltip is the one component registered in it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Cancel closes the dialog only through its DialogResult property and has no click
        /// handler, so Save must set the result itself. Five handlers are wired here: the two
        /// button clicks, the enable toggle and two hover tooltips.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoggingDialog));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.grpLogFileSettings = new System.Windows.Forms.GroupBox();
            this.chkUseLabels = new System.Windows.Forms.CheckBox();
            this.chkUseTimestamp = new System.Windows.Forms.CheckBox();
            this.lblLogFileSettingsWarning = new System.Windows.Forms.Label();
            this.lblOverwriteLogfileWarning = new System.Windows.Forms.Label();
            this.chkOverwriteLogfile = new System.Windows.Forms.CheckBox();
            this.lblEnsureFolderWarning = new System.Windows.Forms.Label();
            this.chkEnsureFolder = new System.Windows.Forms.CheckBox();
            this.btnLogFilename = new System.Windows.Forms.Button();
            this.lblLogFilename = new System.Windows.Forms.Label();
            this.txtLogFilename = new System.Windows.Forms.TextBox();
            this.chkLogEnabled = new System.Windows.Forms.CheckBox();
            this.tipGeneral = new System.Windows.Forms.ToolTip(this.components);
            this.lblLogEnabledWarning = new System.Windows.Forms.Label();
            this.grpLogFileSettings.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(221, 295);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(140, 295);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpLogFileSettings
            // 
            this.grpLogFileSettings.Controls.Add(this.chkUseLabels);
            this.grpLogFileSettings.Controls.Add(this.chkUseTimestamp);
            this.grpLogFileSettings.Controls.Add(this.lblLogFileSettingsWarning);
            this.grpLogFileSettings.Controls.Add(this.lblOverwriteLogfileWarning);
            this.grpLogFileSettings.Controls.Add(this.chkOverwriteLogfile);
            this.grpLogFileSettings.Controls.Add(this.lblEnsureFolderWarning);
            this.grpLogFileSettings.Controls.Add(this.chkEnsureFolder);
            this.grpLogFileSettings.Controls.Add(this.btnLogFilename);
            this.grpLogFileSettings.Controls.Add(this.lblLogFilename);
            this.grpLogFileSettings.Controls.Add(this.txtLogFilename);
            this.grpLogFileSettings.Location = new System.Drawing.Point(12, 64);
            this.grpLogFileSettings.Name = "grpLogFileSettings";
            this.grpLogFileSettings.Size = new System.Drawing.Size(284, 225);
            this.grpLogFileSettings.TabIndex = 2;
            this.grpLogFileSettings.TabStop = false;
            this.grpLogFileSettings.Text = "Log File Settings";
            // 
            // chkUseLabels
            // 
            this.chkUseLabels.AutoSize = true;
            this.chkUseLabels.Location = new System.Drawing.Point(10, 202);
            this.chkUseLabels.Name = "chkUseLabels";
            this.chkUseLabels.Size = new System.Drawing.Size(201, 17);
            this.chkUseLabels.TabIndex = 9;
            this.chkUseLabels.Text = "&Use type labels in each log message.";
            this.chkUseLabels.UseVisualStyleBackColor = true;
            // 
            // chkUseTimestamp
            // 
            this.chkUseTimestamp.AutoSize = true;
            this.chkUseTimestamp.Location = new System.Drawing.Point(10, 179);
            this.chkUseTimestamp.Name = "chkUseTimestamp";
            this.chkUseTimestamp.Size = new System.Drawing.Size(228, 17);
            this.chkUseTimestamp.TabIndex = 8;
            this.chkUseTimestamp.Text = "&Prefix each log message with a timestamp. ";
            this.chkUseTimestamp.UseVisualStyleBackColor = true;
            this.chkUseTimestamp.MouseHover += new System.EventHandler(this.chkUseTimestamp_MouseHover);
            // 
            // lblLogFileSettingsWarning
            // 
            this.lblLogFileSettingsWarning.ForeColor = System.Drawing.Color.Red;
            this.lblLogFileSettingsWarning.Location = new System.Drawing.Point(6, 16);
            this.lblLogFileSettingsWarning.Name = "lblLogFileSettingsWarning";
            this.lblLogFileSettingsWarning.Size = new System.Drawing.Size(272, 30);
            this.lblLogFileSettingsWarning.TabIndex = 0;
            this.lblLogFileSettingsWarning.Text = "Modifications on the following settings will be available only after restarting t" +
                "he FBlockManager!";
            // 
            // lblOverwriteLogfileWarning
            // 
            this.lblOverwriteLogfileWarning.Location = new System.Drawing.Point(26, 147);
            this.lblOverwriteLogfileWarning.Name = "lblOverwriteLogfileWarning";
            this.lblOverwriteLogfileWarning.Size = new System.Drawing.Size(252, 29);
            this.lblOverwriteLogfileWarning.TabIndex = 7;
            this.lblOverwriteLogfileWarning.Text = "If this option is not checked an existing log file will be renamed instead.";
            // 
            // chkOverwriteLogfile
            // 
            this.chkOverwriteLogfile.AutoSize = true;
            this.chkOverwriteLogfile.Location = new System.Drawing.Point(10, 127);
            this.chkOverwriteLogfile.Name = "chkOverwriteLogfile";
            this.chkOverwriteLogfile.Size = new System.Drawing.Size(195, 17);
            this.chkOverwriteLogfile.TabIndex = 6;
            this.chkOverwriteLogfile.Text = "&Overwrite existing log file at startup.";
            this.chkOverwriteLogfile.UseVisualStyleBackColor = true;
            // 
            // lblEnsureFolderWarning
            // 
            this.lblEnsureFolderWarning.ForeColor = System.Drawing.Color.Red;
            this.lblEnsureFolderWarning.Location = new System.Drawing.Point(27, 95);
            this.lblEnsureFolderWarning.Name = "lblEnsureFolderWarning";
            this.lblEnsureFolderWarning.Size = new System.Drawing.Size(251, 29);
            this.lblEnsureFolderWarning.TabIndex = 5;
            this.lblEnsureFolderWarning.Text = "You will need appropriated access rights to create this output folder!";
            // 
            // chkEnsureFolder
            // 
            this.chkEnsureFolder.AutoSize = true;
            this.chkEnsureFolder.Location = new System.Drawing.Point(10, 75);
            this.chkEnsureFolder.Name = "chkEnsureFolder";
            this.chkEnsureFolder.Size = new System.Drawing.Size(172, 17);
            this.chkEnsureFolder.TabIndex = 4;
            this.chkEnsureFolder.Text = "Cre&ate output folder if not exist.";
            this.chkEnsureFolder.UseVisualStyleBackColor = true;
            // 
            // btnLogFilename
            // 
            this.btnLogFilename.Location = new System.Drawing.Point(254, 48);
            this.btnLogFilename.Name = "btnLogFilename";
            this.btnLogFilename.Size = new System.Drawing.Size(24, 23);
            this.btnLogFilename.TabIndex = 3;
            this.btnLogFilename.Text = "...";
            this.tipGeneral.SetToolTip(this.btnLogFilename, "Select path and file name of the log file to be used.");
            this.btnLogFilename.UseVisualStyleBackColor = true;
            this.btnLogFilename.Click += new System.EventHandler(this.btnLogFilename_Click);
            // 
            // lblLogFilename
            // 
            this.lblLogFilename.AutoSize = true;
            this.lblLogFilename.Location = new System.Drawing.Point(6, 53);
            this.lblLogFilename.Name = "lblLogFilename";
            this.lblLogFilename.Size = new System.Drawing.Size(44, 13);
            this.lblLogFilename.TabIndex = 1;
            this.lblLogFilename.Text = "&Log File";
            // 
            // txtLogFilename
            // 
            this.txtLogFilename.Location = new System.Drawing.Point(67, 49);
            this.txtLogFilename.Name = "txtLogFilename";
            this.txtLogFilename.Size = new System.Drawing.Size(181, 20);
            this.txtLogFilename.TabIndex = 2;
            this.txtLogFilename.MouseHover += new System.EventHandler(this.txtLogFilename_MouseHover);
            // 
            // chkLogEnabled
            // 
            this.chkLogEnabled.AutoSize = true;
            this.chkLogEnabled.Location = new System.Drawing.Point(12, 12);
            this.chkLogEnabled.Name = "chkLogEnabled";
            this.chkLogEnabled.Size = new System.Drawing.Size(284, 17);
            this.chkLogEnabled.TabIndex = 0;
            this.chkLogEnabled.Text = "&Write all Report Sink messages into an external log file.";
            this.chkLogEnabled.UseVisualStyleBackColor = true;
            this.chkLogEnabled.CheckedChanged += new System.EventHandler(this.chkLogEnabled_CheckedChanged);
            // 
            // lblLogEnabledWarning
            // 
            this.lblLogEnabledWarning.ForeColor = System.Drawing.Color.Red;
            this.lblLogEnabledWarning.Location = new System.Drawing.Point(27, 32);
            this.lblLogEnabledWarning.Name = "lblLogEnabledWarning";
            this.lblLogEnabledWarning.Size = new System.Drawing.Size(265, 29);
            this.lblLogEnabledWarning.TabIndex = 1;
            this.lblLogEnabledWarning.Text = "Disabling this option will immediately deactivate logging after clicking button S" +
                "ave!";
            // 
            // LoggingDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(308, 330);
            this.Controls.Add(this.lblLogEnabledWarning);
            this.Controls.Add(this.grpLogFileSettings);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.chkLogEnabled);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoggingDialog";
            this.Padding = new System.Windows.Forms.Padding(9);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Logging Options";
            this.grpLogFileSettings.ResumeLayout(false);
            this.grpLogFileSettings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Owns the ToolTip created with it, so Dispose releases the tooltip through this
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox grpLogFileSettings;
        private System.Windows.Forms.CheckBox chkLogEnabled;
        private System.Windows.Forms.Label lblLogFilename;
        private System.Windows.Forms.TextBox txtLogFilename;
        private System.Windows.Forms.Button btnLogFilename;
        private System.Windows.Forms.ToolTip tipGeneral;
        private System.Windows.Forms.CheckBox chkEnsureFolder;
        private System.Windows.Forms.Label lblEnsureFolderWarning;
        private System.Windows.Forms.Label lblOverwriteLogfileWarning;
        private System.Windows.Forms.CheckBox chkOverwriteLogfile;
        private System.Windows.Forms.Label lblLogEnabledWarning;
        private System.Windows.Forms.Label lblLogFileSettingsWarning;
        private System.Windows.Forms.CheckBox chkUseTimestamp;
        private System.Windows.Forms.CheckBox chkUseLabels;
    }

    partial class LoggingDialog : Form
    {
        /// <summary>
        /// The dialog's own copy, which Save writes into. Settings returns this same object.
        /// </summary>
        private ApplicationSettings.LoggingSettings settings;

        /// <summary>
        /// The settings are copied so that Cancel leaves the caller's object untouched; read the
        /// edited values from Settings after an OK result.
        /// </summary>
        public LoggingDialog(ApplicationSettings.LoggingSettings settings)
        {
            // The copy is made before the controls exist because PostInitializeComponent reads
            // from it.
            this.settings = new ApplicationSettings.LoggingSettings(settings);
            InitializeComponent();

            PostInitializeComponent();
        }

        /// <summary>
        /// With useBackButton there is only one button; it still runs btnSave_Click, so leaving by
        /// it stores the values and may show the file name error.
        /// </summary>
        public LoggingDialog(ApplicationSettings.LoggingSettings settings, bool useBackButton)
            : this(settings)
        {
            // Save moves into Cancel's freed spot at the right, so the single button sits where
            // Cancel was.
            if (useBackButton)
            {
                btnCancel.Hide();
                btnSave.Location = btnCancel.Location;
                btnSave.Text = "&Back";
            }
        }

        /// <summary>
        /// Gives back the internal copy itself rather than a new one, so it only holds confirmed
        /// values after an OK result.
        /// </summary>
        public ApplicationSettings.LoggingSettings Settings
        { get { return settings; } }

        /// <summary>
        /// Must run after InitializeComponent because it fills controls that it creates. The group
        /// box follows the enable box so that its state matches before the first CheckedChanged.
        /// </summary>
        private void PostInitializeComponent()
        {
            SetFilename(settings.Filename);

            chkLogEnabled.Checked = settings.Enabled;
            grpLogFileSettings.Enabled = chkLogEnabled.Checked;
            chkEnsureFolder.Checked = settings.Ensure;
            chkOverwriteLogfile.Checked = settings.Overwrite;
            chkUseTimestamp.Checked = settings.Timestamp;
            chkUseLabels.Checked = settings.Labels;
        }

        /// <summary>
        /// Filename is set last because GetFilename may throw; the flags before it are already
        /// written into the copy, but the dialog stays open and is not confirmed.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs args)
        {
            // Only InvalidDataException is caught. Other exceptions leave this handler.
            try
            {
                settings.Enabled = chkLogEnabled.Checked;
                settings.Ensure = chkEnsureFolder.Checked;
                settings.Overwrite = chkOverwriteLogfile.Checked;
                settings.Timestamp = chkUseTimestamp.Checked;
                settings.Labels = chkUseLabels.Checked;
                settings.Filename = GetFilename();
                // Setting DialogResult on a modal form already ends it; Close makes the exit
                // explicit.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (InvalidDataException error)
            {
                MessageBox.Show(error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Returns the cursor to the empty name box so the user can correct it.
                txtLogFilename.Focus();
            }
        }

        private void btnLogFilename_Click(object sender, EventArgs args)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Log files (*.txt,*.log)|*.txt;*.log|All files (*.*)|*.*";
            dialog.Multiselect = false;
            // A log file that does not exist yet has to be selectable.
            dialog.CheckFileExists = false;
            dialog.CheckPathExists = false;
            dialog.RestoreDirectory = false;
            dialog.FileName = txtLogFilename.Text;
            // The Tag holds the folder of the current file, ending in a separator; when empty the
            // browser starts in the application settings location.
            dialog.InitialDirectory = String.IsNullOrEmpty((String)txtLogFilename.Tag) ? ApplicationSettings.Location : (String)txtLogFilename.Tag;

            if (DialogResult.OK == dialog.ShowDialog(this))
            {
                SetFilename(dialog.FileName);
            }
            // The file browser is released once its result has been read.
            dialog.Dispose();
        }

        private void chkLogEnabled_CheckedChanged(object sender, EventArgs args)
        {
            // Keeps the group box enabled only while logging is on, matching the state set at
            // load.
            grpLogFileSettings.Enabled = chkLogEnabled.Checked;
        }

        private void txtLogFilename_MouseHover(object sender, EventArgs args)
        {
            // The text is chosen on every hover, so it follows the folder after a browse.
            if (!String.IsNullOrEmpty((String)txtLogFilename.Tag))
            {
                tipGeneral.SetToolTip(txtLogFilename, "Folder: " + txtLogFilename.Tag);
            }
            else
            {
                tipGeneral.SetToolTip(txtLogFilename, "Log file name and path.");
            }
        }

        private void chkUseTimestamp_MouseHover(object sender, EventArgs args)
        {
            // The sample shows the live time in zero-padded fields; for example, 9:05:03 and 7 ms
            // gives "09:05:03.007".
            DateTime timestamp = DateTime.Now;
            tipGeneral.SetToolTip(chkUseTimestamp, String.Format("Sample: {0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}.{6:D3} ...",
                                                                 timestamp.Year, timestamp.Month, timestamp.Day,
                                                                 timestamp.Hour, timestamp.Minute, timestamp.Second, timestamp.Millisecond)            );
        }

        /// <summary>
        /// The name is rebuilt as folder plus name, e.g. Tag "C:\logs\" and Text "app.log" give
        /// "C:\logs\app.log". With no name and logging off, the bare folder is returned, so a later
        /// SetFilename keeps the folder.
        /// </summary>
        private String GetFilename()
        {
            if (!String.IsNullOrEmpty(txtLogFilename.Text))
            {
                return txtLogFilename.Tag + txtLogFilename.Text;
            }
            else if (!chkLogEnabled.Checked)
            {
                // With logging off and no name, Tag may be "" after SetFilename got an empty path,
                // and then "" is stored.
                return (String)txtLogFilename.Tag;
            }
            else
            {
                // btnSave_Click shows this message and keeps the dialog open.
                throw new InvalidDataException("Please provide an appropriated file name!");
            }
        }

        /// <summary>
        /// Splits a path into folder, stored in Tag with a trailing separator, and file name, shown
        /// in the box. Relative paths are resolved against the current directory by GetFullPath.
        /// </summary>
        private void SetFilename(String filename)
        {
            if (!String.IsNullOrEmpty(filename))
            {
                // For example, "C:\logs\app.log" becomes Tag "C:\logs\" and Text "app.log".
                String full = System.IO.Path.GetFullPath(filename);

                txtLogFilename.Tag = System.IO.Path.GetDirectoryName(full) + System.IO.Path.DirectorySeparatorChar;
                txtLogFilename.Text = System.IO.Path.GetFileName(full);
            }
            else
            {
                // An empty Tag makes the browser start in ApplicationSettings.Location and makes
                // the tooltip show the generic hint.
                txtLogFilename.Tag = "";
                txtLogFilename.Text = "";
            }
        }
    }
}
