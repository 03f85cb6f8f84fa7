/*
 * Lets the user edit application settings, preview pane colours on the main form, and manage shell
 * integration. PostInitializeComponent loads settings from ApplicationSettings.CreateCopy into the
 * controls. btnSave_Click writes the control values back into that object, and Settings exposes
 * it. The colour buttons only hold pending colours until a Preview button or Save pushes them to
 * the parent. FormClosed restores the stored colours whenever the canceled flag is still set. Save
 * also adds or removes the project file association, the desktop shortcut and the SendTo shortcut,
 * according to the checkboxes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace fblock.manager
{
	/// <summary>
	/// Edits a copy of the application settings. It also previews pane colours live on the main
	/// form and updates file associations and shortcuts.
	/// </summary>
	public class ApplicationSettingsDialog : Form
	{
		#region Private members

		private System.ComponentModel.IContainer components;
		private Button btnSave;
		private Button btnCancel;
		private ToolTip tipGeneral;
		private GroupBox grpGeneralProjectSettings;
		private Label lblDoubleClickAction;
		private ComboBox cmbDoubleClickAction;
		private CheckBox chkUseFBlockIDNameLabel;
		private CheckBox chkAutoFBlockConnection;
		private CheckBox chkAutoOpenLastProject;
		private GroupBox grpGeneralPathSettings;
		private CheckBox chkClearLastImportedFolder;
		private CheckBox chkClearLastImportedFile;
		private CheckBox chkClearLastUsedProject;
		private GroupBox grpRecentProjects;
		private CheckBox chkClearMRUProjects;
		private Label lblMaxMRUProjects;
		private NumericUpDown numMaxMRUProjects;
		private GroupBox grpColorSettings;
		private Button btnInfoPaneColorPreview;
		private ColorButton btnInfoPaneBackground;
		private ColorButton btnInfoPaneForeground;
		private Button btnReportSinkColorPreview;
		private Button btnTreeViewColorPreview;
		private ColorButton btnReportSinkBackground;
		private ColorButton btnTreeViewBackground;
		private ColorButton btnReportSinkForeground;
		private ColorButton btnTreeViewForeground;
		private Label lblReportSinkColor;
		private Label lblTreeViewColor;
		private Label lblInfoPaneColor;
		private Label lblColorSettingsForeground;
		private Label lblColorSettingsBackground;
		private GroupBox grpAssociations;
		private Label lblAssociateProjectFileWarning;
		private CheckBox chkAssociateProjectFile;
		private CheckBox chkPutDesktopShortcut;
		private CheckBox chkAddSendToShortcut;
		private Button btnLogging;
		private GroupBox grpReportSinkSettings;
		private Label lblReportMaxEntries;
		private NumericUpDown numReportMaxEntries;
		/// <summary>
		/// May be null. In that case the colour group is disabled, no colours are applied or
		/// reverted, and file association calls get a null report sink.
		/// </summary>
		private MainForm				parent;
		/// <summary>
		/// Assigned only in PostInitializeComponent. Save writes into it, and FormClosed reads its
		/// colour fields to undo previews.
		/// </summary>
		private ApplicationSettings		settings;
		/// <summary>
		/// Holds the product name, used as the shortcut name both when checking for and when
		/// creating or deleting desktop and SendTo links.
		/// </summary>
		private string					shortcut;
		private string					executable;

		#endregion

		#region Public properties

		/// <summary>
		/// Not rolled back on cancel: a Logging change accepted in the logging dialog stays in this
		/// object even if the dialog is then cancelled.
		/// </summary>
		public ApplicationSettings Settings
		{
			get { return settings; }
		}

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Forms Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApplicationSettingsDialog));
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tipGeneral = new System.Windows.Forms.ToolTip(this.components);
			this.numMaxMRUProjects = new System.Windows.Forms.NumericUpDown();
			this.cmbDoubleClickAction = new System.Windows.Forms.ComboBox();
			this.grpRecentProjects = new System.Windows.Forms.GroupBox();
			this.chkClearMRUProjects = new System.Windows.Forms.CheckBox();
			this.lblMaxMRUProjects = new System.Windows.Forms.Label();
			this.grpGeneralPathSettings = new System.Windows.Forms.GroupBox();
			this.chkClearLastImportedFolder = new System.Windows.Forms.CheckBox();
			this.chkClearLastImportedFile = new System.Windows.Forms.CheckBox();
			this.chkClearLastUsedProject = new System.Windows.Forms.CheckBox();
			this.grpGeneralProjectSettings = new System.Windows.Forms.GroupBox();
			this.lblDoubleClickAction = new System.Windows.Forms.Label();
			this.chkUseFBlockIDNameLabel = new System.Windows.Forms.CheckBox();
			this.chkAutoFBlockConnection = new System.Windows.Forms.CheckBox();
			this.chkAutoOpenLastProject = new System.Windows.Forms.CheckBox();
			this.grpColorSettings = new System.Windows.Forms.GroupBox();
			this.btnReportSinkColorPreview = new System.Windows.Forms.Button();
			this.btnTreeViewColorPreview = new System.Windows.Forms.Button();
			this.btnInfoPaneColorPreview = new System.Windows.Forms.Button();
			this.lblReportSinkColor = new System.Windows.Forms.Label();
			this.lblTreeViewColor = new System.Windows.Forms.Label();
			this.lblColorSettingsBackground = new System.Windows.Forms.Label();
			this.lblColorSettingsForeground = new System.Windows.Forms.Label();
			this.lblInfoPaneColor = new System.Windows.Forms.Label();
			this.grpAssociations = new System.Windows.Forms.GroupBox();
			this.chkAddSendToShortcut = new System.Windows.Forms.CheckBox();
			this.chkPutDesktopShortcut = new System.Windows.Forms.CheckBox();
			this.chkAssociateProjectFile = new System.Windows.Forms.CheckBox();
			this.lblAssociateProjectFileWarning = new System.Windows.Forms.Label();
			this.btnLogging = new System.Windows.Forms.Button();
			this.grpReportSinkSettings = new System.Windows.Forms.GroupBox();
			this.numReportMaxEntries = new System.Windows.Forms.NumericUpDown();
			this.lblReportMaxEntries = new System.Windows.Forms.Label();
			this.btnReportSinkBackground = new fblock.manager.ColorButton();
			this.btnTreeViewBackground = new fblock.manager.ColorButton();
			this.btnInfoPaneBackground = new fblock.manager.ColorButton();
			this.btnReportSinkForeground = new fblock.manager.ColorButton();
			this.btnTreeViewForeground = new fblock.manager.ColorButton();
			this.btnInfoPaneForeground = new fblock.manager.ColorButton();
			((System.ComponentModel.ISupportInitialize)(this.numMaxMRUProjects)).BeginInit();
			this.grpRecentProjects.SuspendLayout();
			this.grpGeneralPathSettings.SuspendLayout();
			this.grpGeneralProjectSettings.SuspendLayout();
			this.grpColorSettings.SuspendLayout();
			this.grpAssociations.SuspendLayout();
			this.grpReportSinkSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numReportMaxEntries)).BeginInit();
			this.SuspendLayout();
			// 
			// btnSave
			// 
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Location = new System.Drawing.Point(428, 329);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 23);
			this.btnSave.TabIndex = 7;
			this.btnSave.Text = "&Save";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(509, 329);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 8;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// numMaxMRUProjects
			// 
			this.numMaxMRUProjects.Location = new System.Drawing.Point(174, 19);
			this.numMaxMRUProjects.Name = "numMaxMRUProjects";
			this.numMaxMRUProjects.Size = new System.Drawing.Size(68, 20);
			this.numMaxMRUProjects.TabIndex = 1;
			this.tipGeneral.SetToolTip(this.numMaxMRUProjects, "Zero means unlimited.");
			// 
			// cmbDoubleClickAction
			// 
			this.cmbDoubleClickAction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDoubleClickAction.FormattingEnabled = true;
			this.cmbDoubleClickAction.Location = new System.Drawing.Point(112, 92);
			this.cmbDoubleClickAction.Name = "cmbDoubleClickAction";
			this.cmbDoubleClickAction.Size = new System.Drawing.Size(130, 21);
			this.cmbDoubleClickAction.TabIndex = 4;
			this.tipGeneral.SetToolTip(this.cmbDoubleClickAction, "Choose an appropriated double click behavior for the items in the tree view.");
			// 
			// grpRecentProjects
			// 
			this.grpRecentProjects.Controls.Add(this.chkClearMRUProjects);
			this.grpRecentProjects.Controls.Add(this.lblMaxMRUProjects);
			this.grpRecentProjects.Controls.Add(this.numMaxMRUProjects);
			this.grpRecentProjects.Location = new System.Drawing.Point(12, 12);
			this.grpRecentProjects.Name = "grpRecentProjects";
			this.grpRecentProjects.Size = new System.Drawing.Size(248, 71);
			this.grpRecentProjects.TabIndex = 0;
			this.grpRecentProjects.TabStop = false;
			this.grpRecentProjects.Text = "Recent Projects Settings";
			// 
			// chkClearMRUProjects
			// 
			this.chkClearMRUProjects.AutoSize = true;
			this.chkClearMRUProjects.Location = new System.Drawing.Point(9, 46);
			this.chkClearMRUProjects.Name = "chkClearMRUProjects";
			this.chkClearMRUProjects.Size = new System.Drawing.Size(186, 17);
			this.chkClearMRUProjects.TabIndex = 2;
			this.chkClearMRUProjects.Text = "Clear list of recently &used projects.";
			this.chkClearMRUProjects.UseVisualStyleBackColor = true;
			// 
			// lblMaxMRUProjects
			// 
			this.lblMaxMRUProjects.AutoSize = true;
			this.lblMaxMRUProjects.Location = new System.Drawing.Point(6, 22);
			this.lblMaxMRUProjects.Name = "lblMaxMRUProjects";
			this.lblMaxMRUProjects.Size = new System.Drawing.Size(162, 13);
			this.lblMaxMRUProjects.TabIndex = 0;
			this.lblMaxMRUProjects.Text = "&Number of recently used projects";
			this.lblMaxMRUProjects.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// grpGeneralPathSettings
			// 
			this.grpGeneralPathSettings.Controls.Add(this.chkClearLastImportedFolder);
			this.grpGeneralPathSettings.Controls.Add(this.chkClearLastImportedFile);
			this.grpGeneralPathSettings.Controls.Add(this.chkClearLastUsedProject);
			this.grpGeneralPathSettings.Location = new System.Drawing.Point(12, 89);
			this.grpGeneralPathSettings.Name = "grpGeneralPathSettings";
			this.grpGeneralPathSettings.Size = new System.Drawing.Size(248, 96);
			this.grpGeneralPathSettings.TabIndex = 1;
			this.grpGeneralPathSettings.TabStop = false;
			this.grpGeneralPathSettings.Text = "General Path Settings";
			// 
			// chkClearLastImportedFolder
			// 
			this.chkClearLastImportedFolder.AutoSize = true;
			this.chkClearLastImportedFolder.Location = new System.Drawing.Point(9, 72);
			this.chkClearLastImportedFolder.Name = "chkClearLastImportedFolder";
			this.chkClearLastImportedFolder.Size = new System.Drawing.Size(194, 17);
			this.chkClearLastImportedFolder.TabIndex = 2;
			this.chkClearLastImportedFolder.Text = "Clear last used f&older imported path.";
			this.chkClearLastImportedFolder.UseVisualStyleBackColor = true;
			this.chkClearLastImportedFolder.MouseHover += new System.EventHandler(this.chkClearLastImportedFolder_MouseHover);
			// 
			// chkClearLastImportedFile
			// 
			this.chkClearLastImportedFile.AutoSize = true;
			this.chkClearLastImportedFile.Location = new System.Drawing.Point(9, 46);
			this.chkClearLastImportedFile.Name = "chkClearLastImportedFile";
			this.chkClearLastImportedFile.Size = new System.Drawing.Size(169, 17);
			this.chkClearLastImportedFile.TabIndex = 1;
			this.chkClearLastImportedFile.Text = "Clear last used &file import path.";
			this.chkClearLastImportedFile.UseVisualStyleBackColor = true;
			this.chkClearLastImportedFile.MouseHover += new System.EventHandler(this.chkClearLastImportedFile_MouseHover);
			// 
			// chkClearLastUsedProject
			// 
			this.chkClearLastUsedProject.AutoSize = true;
			this.chkClearLastUsedProject.Location = new System.Drawing.Point(9, 20);
			this.chkClearLastUsedProject.Name = "chkClearLastUsedProject";
			this.chkClearLastUsedProject.Size = new System.Drawing.Size(178, 17);
			this.chkClearLastUsedProject.TabIndex = 0;
			this.chkClearLastUsedProject.Text = "Clear last used &project file name.";
			this.chkClearLastUsedProject.UseVisualStyleBackColor = true;
			this.chkClearLastUsedProject.MouseHover += new System.EventHandler(this.chkClearLastUsedProject_MouseHover);
			// 
			// grpGeneralProjectSettings
			// 
			this.grpGeneralProjectSettings.Controls.Add(this.lblDoubleClickAction);
			this.grpGeneralProjectSettings.Controls.Add(this.cmbDoubleClickAction);
			this.grpGeneralProjectSettings.Controls.Add(this.chkUseFBlockIDNameLabel);
			this.grpGeneralProjectSettings.Controls.Add(this.chkAutoFBlockConnection);
			this.grpGeneralProjectSettings.Controls.Add(this.chkAutoOpenLastProject);
			this.grpGeneralProjectSettings.Location = new System.Drawing.Point(12, 191);
			this.grpGeneralProjectSettings.Name = "grpGeneralProjectSettings";
			this.grpGeneralProjectSettings.Size = new System.Drawing.Size(248, 132);
			this.grpGeneralProjectSettings.TabIndex = 2;
			this.grpGeneralProjectSettings.TabStop = false;
			this.grpGeneralProjectSettings.Text = "General Project Settings";
			// 
			// lblDoubleClickAction
			// 
			this.lblDoubleClickAction.AutoSize = true;
			this.lblDoubleClickAction.Location = new System.Drawing.Point(6, 95);
			this.lblDoubleClickAction.Name = "lblDoubleClickAction";
			this.lblDoubleClickAction.Size = new System.Drawing.Size(100, 13);
			this.lblDoubleClickAction.TabIndex = 3;
			this.lblDoubleClickAction.Text = "&Double Click Action";
			// 
			// chkUseFBlockIDNameLabel
			// 
			this.chkUseFBlockIDNameLabel.AutoSize = true;
			this.chkUseFBlockIDNameLabel.Location = new System.Drawing.Point(9, 69);
			this.chkUseFBlockIDNameLabel.Name = "chkUseFBlockIDNameLabel";
			this.chkUseFBlockIDNameLabel.Size = new System.Drawing.Size(168, 17);
			this.chkUseFBlockIDNameLabel.TabIndex = 2;
			this.chkUseFBlockIDNameLabel.Text = "Use FBlock ID in &name labels.";
			this.chkUseFBlockIDNameLabel.UseVisualStyleBackColor = true;
			// 
			// chkAutoFBlockConnection
			// 
			this.chkAutoFBlockConnection.AutoSize = true;
			this.chkAutoFBlockConnection.Location = new System.Drawing.Point(9, 46);
			this.chkAutoFBlockConnection.Name = "chkAutoFBlockConnection";
			this.chkAutoFBlockConnection.Size = new System.Drawing.Size(187, 17);
			this.chkAutoFBlockConnection.TabIndex = 1;
			this.chkAutoFBlockConnection.Text = "Connect &all FBlocks automatically.";
			this.chkAutoFBlockConnection.UseVisualStyleBackColor = true;
			// 
			// chkAutoOpenLastProject
			// 
			this.chkAutoOpenLastProject.AutoSize = true;
			this.chkAutoOpenLastProject.Location = new System.Drawing.Point(9, 20);
			this.chkAutoOpenLastProject.Name = "chkAutoOpenLastProject";
			this.chkAutoOpenLastProject.Size = new System.Drawing.Size(173, 17);
			this.chkAutoOpenLastProject.TabIndex = 0;
			this.chkAutoOpenLastProject.Text = "Open &last project automatically.";
			this.chkAutoOpenLastProject.UseVisualStyleBackColor = true;
			// 
			// grpColorSettings
			// 
			this.grpColorSettings.Controls.Add(this.btnReportSinkColorPreview);
			this.grpColorSettings.Controls.Add(this.btnTreeViewColorPreview);
			this.grpColorSettings.Controls.Add(this.btnInfoPaneColorPreview);
			this.grpColorSettings.Controls.Add(this.btnReportSinkBackground);
			this.grpColorSettings.Controls.Add(this.btnTreeViewBackground);
			this.grpColorSettings.Controls.Add(this.btnInfoPaneBackground);
			this.grpColorSettings.Controls.Add(this.btnReportSinkForeground);
			this.grpColorSettings.Controls.Add(this.btnTreeViewForeground);
			this.grpColorSettings.Controls.Add(this.btnInfoPaneForeground);
			this.grpColorSettings.Controls.Add(this.lblReportSinkColor);
			this.grpColorSettings.Controls.Add(this.lblTreeViewColor);
			this.grpColorSettings.Controls.Add(this.lblColorSettingsBackground);
			this.grpColorSettings.Controls.Add(this.lblColorSettingsForeground);
			this.grpColorSettings.Controls.Add(this.lblInfoPaneColor);
			this.grpColorSettings.Location = new System.Drawing.Point(266, 63);
			this.grpColorSettings.Name = "grpColorSettings";
			this.grpColorSettings.Size = new System.Drawing.Size(318, 119);
			this.grpColorSettings.TabIndex = 4;
			this.grpColorSettings.TabStop = false;
			this.grpColorSettings.Text = "Color Settings";
			// 
			// btnReportSinkColorPreview
			// 
			this.btnReportSinkColorPreview.Location = new System.Drawing.Point(237, 90);
			this.btnReportSinkColorPreview.Name = "btnReportSinkColorPreview";
			this.btnReportSinkColorPreview.Size = new System.Drawing.Size(75, 23);
			this.btnReportSinkColorPreview.TabIndex = 13;
			this.btnReportSinkColorPreview.Text = "Preview";
			this.btnReportSinkColorPreview.UseVisualStyleBackColor = true;
			this.btnReportSinkColorPreview.Click += new System.EventHandler(this.btnReportSinkColorPreview_Click);
			// 
			// btnTreeViewColorPreview
			// 
			this.btnTreeViewColorPreview.Location = new System.Drawing.Point(237, 61);
			this.btnTreeViewColorPreview.Name = "btnTreeViewColorPreview";
			this.btnTreeViewColorPreview.Size = new System.Drawing.Size(75, 23);
			this.btnTreeViewColorPreview.TabIndex = 9;
			this.btnTreeViewColorPreview.Text = "Preview";
			this.btnTreeViewColorPreview.UseVisualStyleBackColor = true;
			this.btnTreeViewColorPreview.Click += new System.EventHandler(this.btnTreeViewColorPreview_Click);
			// 
			// btnInfoPaneColorPreview
			// 
			this.btnInfoPaneColorPreview.Location = new System.Drawing.Point(237, 32);
			this.btnInfoPaneColorPreview.Name = "btnInfoPaneColorPreview";
			this.btnInfoPaneColorPreview.Size = new System.Drawing.Size(75, 23);
			this.btnInfoPaneColorPreview.TabIndex = 5;
			this.btnInfoPaneColorPreview.Text = "Preview";
			this.btnInfoPaneColorPreview.UseVisualStyleBackColor = true;
			this.btnInfoPaneColorPreview.Click += new System.EventHandler(this.btnInfoPaneColorPreview_Click);
			// 
			// lblReportSinkColor
			// 
			this.lblReportSinkColor.AutoSize = true;
			this.lblReportSinkColor.Location = new System.Drawing.Point(6, 95);
			this.lblReportSinkColor.Name = "lblReportSinkColor";
			this.lblReportSinkColor.Size = new System.Drawing.Size(63, 13);
			this.lblReportSinkColor.TabIndex = 10;
			this.lblReportSinkColor.Text = "Report Sink";
			// 
			// lblTreeViewColor
			// 
			this.lblTreeViewColor.AutoSize = true;
			this.lblTreeViewColor.Location = new System.Drawing.Point(6, 66);
			this.lblTreeViewColor.Name = "lblTreeViewColor";
			this.lblTreeViewColor.Size = new System.Drawing.Size(65, 13);
			this.lblTreeViewColor.TabIndex = 6;
			this.lblTreeViewColor.Text = "FBlock Tree";
			// 
			// lblColorSettingsBackground
			// 
			this.lblColorSettingsBackground.AutoSize = true;
			this.lblColorSettingsBackground.Location = new System.Drawing.Point(161, 16);
			this.lblColorSettingsBackground.Name = "lblColorSettingsBackground";
			this.lblColorSettingsBackground.Size = new System.Drawing.Size(65, 13);
			this.lblColorSettingsBackground.TabIndex = 1;
			this.lblColorSettingsBackground.Text = "Background";
			// 
			// lblColorSettingsForeground
			// 
			this.lblColorSettingsForeground.AutoSize = true;
			this.lblColorSettingsForeground.Location = new System.Drawing.Point(82, 16);
			this.lblColorSettingsForeground.Name = "lblColorSettingsForeground";
			this.lblColorSettingsForeground.Size = new System.Drawing.Size(61, 13);
			this.lblColorSettingsForeground.TabIndex = 0;
			this.lblColorSettingsForeground.Text = "Foreground";
			// 
			// lblInfoPaneColor
			// 
			this.lblInfoPaneColor.AutoSize = true;
			this.lblInfoPaneColor.Location = new System.Drawing.Point(6, 37);
			this.lblInfoPaneColor.Name = "lblInfoPaneColor";
			this.lblInfoPaneColor.Size = new System.Drawing.Size(53, 13);
			this.lblInfoPaneColor.TabIndex = 2;
			this.lblInfoPaneColor.Text = "Info Pane";
			// 
			// grpAssociations
			// 
			this.grpAssociations.Controls.Add(this.chkAddSendToShortcut);
			this.grpAssociations.Controls.Add(this.chkPutDesktopShortcut);
			this.grpAssociations.Controls.Add(this.chkAssociateProjectFile);
			this.grpAssociations.Controls.Add(this.lblAssociateProjectFileWarning);
			this.grpAssociations.Location = new System.Drawing.Point(266, 188);
			this.grpAssociations.Name = "grpAssociations";
			this.grpAssociations.Size = new System.Drawing.Size(318, 135);
			this.grpAssociations.TabIndex = 5;
			this.grpAssociations.TabStop = false;
			this.grpAssociations.Text = "Associations";
			// 
			// chkAddSendToShortcut
			// 
			this.chkAddSendToShortcut.AutoSize = true;
			this.chkAddSendToShortcut.Location = new System.Drawing.Point(9, 81);
			this.chkAddSendToShortcut.Name = "chkAddSendToShortcut";
			this.chkAddSendToShortcut.Size = new System.Drawing.Size(244, 17);
			this.chkAddSendToShortcut.TabIndex = 2;
			this.chkAddSendToShortcut.Text = "A&dd the FBlockManager to the SendTo menu.";
			this.chkAddSendToShortcut.UseVisualStyleBackColor = true;
			// 
			// chkPutDesktopShortcut
			// 
			this.chkPutDesktopShortcut.AutoSize = true;
			this.chkPutDesktopShortcut.Location = new System.Drawing.Point(9, 58);
			this.chkPutDesktopShortcut.Name = "chkPutDesktopShortcut";
			this.chkPutDesktopShortcut.Size = new System.Drawing.Size(279, 17);
			this.chkPutDesktopShortcut.TabIndex = 1;
			this.chkPutDesktopShortcut.Text = "&Put a shortcut to the FBlockManager on the Desktop.";
			this.chkPutDesktopShortcut.UseVisualStyleBackColor = true;
			// 
			// chkAssociateProjectFile
			// 
			this.chkAssociateProjectFile.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
			this.chkAssociateProjectFile.Location = new System.Drawing.Point(9, 22);
			this.chkAssociateProjectFile.Name = "chkAssociateProjectFile";
			this.chkAssociateProjectFile.Size = new System.Drawing.Size(302, 30);
			this.chkAssociateProjectFile.TabIndex = 0;
			this.chkAssociateProjectFile.Text = "&Associate project files with the FBlockManager application to open them with dou" +
				"ble clicks.";
			this.chkAssociateProjectFile.UseVisualStyleBackColor = true;
			// 
			// lblAssociateProjectFileWarning
			// 
			this.lblAssociateProjectFileWarning.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAssociateProjectFileWarning.ForeColor = System.Drawing.Color.Red;
			this.lblAssociateProjectFileWarning.Location = new System.Drawing.Point(20, 101);
			this.lblAssociateProjectFileWarning.Name = "lblAssociateProjectFileWarning";
			this.lblAssociateProjectFileWarning.Size = new System.Drawing.Size(282, 26);
			this.lblAssociateProjectFileWarning.TabIndex = 3;
			this.lblAssociateProjectFileWarning.Text = "Note, moving the FBlockManager application to a different location hereafter may" +
				" result in an unexpected behavior!";
			// 
			// btnLogging
			// 
			this.btnLogging.Location = new System.Drawing.Point(12, 329);
			this.btnLogging.Name = "btnLogging";
			this.btnLogging.Size = new System.Drawing.Size(75, 23);
			this.btnLogging.TabIndex = 6;
			this.btnLogging.Text = "&Logging";
			this.btnLogging.UseVisualStyleBackColor = true;
			this.btnLogging.Click += new System.EventHandler(this.btnLogging_Click);
			// 
			// grpReportSinkSettings
			// 
			this.grpReportSinkSettings.Controls.Add(this.lblReportMaxEntries);
			this.grpReportSinkSettings.Controls.Add(this.numReportMaxEntries);
			this.grpReportSinkSettings.Location = new System.Drawing.Point(266, 12);
			this.grpReportSinkSettings.Name = "grpReportSinkSettings";
			this.grpReportSinkSettings.Size = new System.Drawing.Size(318, 45);
			this.grpReportSinkSettings.TabIndex = 3;
			this.grpReportSinkSettings.TabStop = false;
			this.grpReportSinkSettings.Text = "Report Sink Settings";
			// 
			// numReportMaxEntries
			// 
			this.numReportMaxEntries.Location = new System.Drawing.Point(156, 19);
			this.numReportMaxEntries.Maximum = new decimal(new int[] {
            -1,
            0,
            0,
            0});
			this.numReportMaxEntries.Name = "numReportMaxEntries";
			this.numReportMaxEntries.Size = new System.Drawing.Size(155, 20);
			this.numReportMaxEntries.TabIndex = 1;
			this.tipGeneral.SetToolTip(this.numReportMaxEntries, "Zero means unlimited.");
			// 
			// lblReportMaxEntries
			// 
			this.lblReportMaxEntries.AutoSize = true;
			this.lblReportMaxEntries.Location = new System.Drawing.Point(6, 21);
			this.lblReportMaxEntries.Name = "lblReportMaxEntries";
			this.lblReportMaxEntries.Size = new System.Drawing.Size(97, 13);
			this.lblReportMaxEntries.TabIndex = 0;
			this.lblReportMaxEntries.Text = "&Message Limitation";
			this.lblReportMaxEntries.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnReportSinkBackground
			// 
			this.btnReportSinkBackground.Border = true;
			this.btnReportSinkBackground.Color = System.Drawing.Color.White;
			this.btnReportSinkBackground.Location = new System.Drawing.Point(156, 90);
			this.btnReportSinkBackground.Name = "btnReportSinkBackground";
			this.btnReportSinkBackground.Padding = new System.Windows.Forms.Padding(5);
			this.btnReportSinkBackground.Size = new System.Drawing.Size(75, 23);
			this.btnReportSinkBackground.TabIndex = 12;
			this.btnReportSinkBackground.Text = "";
			this.tipGeneral.SetToolTip(this.btnReportSinkBackground, "Change report sink\'s background color.");
			this.btnReportSinkBackground.UseVisualStyleBackColor = true;
			this.btnReportSinkBackground.Click += new System.EventHandler(this.btnReportSinkBackground_Click);
			// 
			// btnTreeViewBackground
			// 
			this.btnTreeViewBackground.Border = true;
			this.btnTreeViewBackground.Color = System.Drawing.Color.White;
			this.btnTreeViewBackground.Location = new System.Drawing.Point(156, 61);
			this.btnTreeViewBackground.Name = "btnTreeViewBackground";
			this.btnTreeViewBackground.Padding = new System.Windows.Forms.Padding(5);
			this.btnTreeViewBackground.Size = new System.Drawing.Size(75, 23);
			this.btnTreeViewBackground.TabIndex = 8;
			this.btnTreeViewBackground.Text = "";
			this.tipGeneral.SetToolTip(this.btnTreeViewBackground, "Change tree view\'s background color.");
			this.btnTreeViewBackground.UseVisualStyleBackColor = true;
			this.btnTreeViewBackground.Click += new System.EventHandler(this.btnTreeViewBackground_Click);
			// 
			// btnInfoPaneBackground
			// 
			this.btnInfoPaneBackground.Border = true;
			this.btnInfoPaneBackground.Color = System.Drawing.Color.White;
			this.btnInfoPaneBackground.Location = new System.Drawing.Point(156, 32);
			this.btnInfoPaneBackground.Name = "btnInfoPaneBackground";
			this.btnInfoPaneBackground.Padding = new System.Windows.Forms.Padding(5);
			this.btnInfoPaneBackground.Size = new System.Drawing.Size(75, 23);
			this.btnInfoPaneBackground.TabIndex = 4;
			this.btnInfoPaneBackground.Text = "";
			this.tipGeneral.SetToolTip(this.btnInfoPaneBackground, "Change info pane\'s background color.");
			this.btnInfoPaneBackground.UseVisualStyleBackColor = true;
			this.btnInfoPaneBackground.Click += new System.EventHandler(this.btnInfoPaneBackground_Click);
			// 
			// btnReportSinkForeground
			// 
			this.btnReportSinkForeground.Border = true;
			this.btnReportSinkForeground.Color = System.Drawing.Color.White;
			this.btnReportSinkForeground.Location = new System.Drawing.Point(75, 90);
			this.btnReportSinkForeground.Name = "btnReportSinkForeground";
			this.btnReportSinkForeground.Padding = new System.Windows.Forms.Padding(5);
			this.btnReportSinkForeground.Size = new System.Drawing.Size(75, 23);
			this.btnReportSinkForeground.TabIndex = 11;
			this.btnReportSinkForeground.Text = "";
			this.tipGeneral.SetToolTip(this.btnReportSinkForeground, "Change report sink\'s foreground color.");
			this.btnReportSinkForeground.UseVisualStyleBackColor = true;
			this.btnReportSinkForeground.Click += new System.EventHandler(this.btnReportSinkForeground_Click);
			// 
			// btnTreeViewForeground
			// 
			this.btnTreeViewForeground.Border = true;
			this.btnTreeViewForeground.Color = System.Drawing.Color.White;
			this.btnTreeViewForeground.Location = new System.Drawing.Point(75, 61);
			this.btnTreeViewForeground.Name = "btnTreeViewForeground";
			this.btnTreeViewForeground.Padding = new System.Windows.Forms.Padding(5);
			this.btnTreeViewForeground.Size = new System.Drawing.Size(75, 23);
			this.btnTreeViewForeground.TabIndex = 7;
			this.btnTreeViewForeground.Text = "";
			this.tipGeneral.SetToolTip(this.btnTreeViewForeground, "Change tree view\'s foreground color.");
			this.btnTreeViewForeground.UseVisualStyleBackColor = true;
			this.btnTreeViewForeground.Click += new System.EventHandler(this.btnTreeViewForeground_Click);
			// 
			// btnInfoPaneForeground
			// 
			this.btnInfoPaneForeground.Border = true;
			this.btnInfoPaneForeground.Color = System.Drawing.Color.White;
			this.btnInfoPaneForeground.Location = new System.Drawing.Point(75, 32);
			this.btnInfoPaneForeground.Name = "btnInfoPaneForeground";
			this.btnInfoPaneForeground.Padding = new System.Windows.Forms.Padding(5);
			this.btnInfoPaneForeground.Size = new System.Drawing.Size(75, 23);
			this.btnInfoPaneForeground.TabIndex = 3;
			this.btnInfoPaneForeground.Text = "";
			this.tipGeneral.SetToolTip(this.btnInfoPaneForeground, "Change info pane\'s foreground color.");
			this.btnInfoPaneForeground.UseVisualStyleBackColor = true;
			this.btnInfoPaneForeground.Click += new System.EventHandler(this.btnInfoPaneForeground_Click);
			// 
			// ApplicationSettingsDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(596, 364);
			this.Controls.Add(this.grpReportSinkSettings);
			this.Controls.Add(this.btnLogging);
			this.Controls.Add(this.grpAssociations);
			this.Controls.Add(this.grpGeneralProjectSettings);
			this.Controls.Add(this.grpColorSettings);
			this.Controls.Add(this.grpGeneralPathSettings);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpRecentProjects);
			this.Controls.Add(this.btnSave);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ApplicationSettingsDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Application Settings";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ApplicationSettingsDialog_FormClosed);
			((System.ComponentModel.ISupportInitialize)(this.numMaxMRUProjects)).EndInit();
			this.grpRecentProjects.ResumeLayout(false);
			this.grpRecentProjects.PerformLayout();
			this.grpGeneralPathSettings.ResumeLayout(false);
			this.grpGeneralPathSettings.PerformLayout();
			this.grpGeneralProjectSettings.ResumeLayout(false);
			this.grpGeneralProjectSettings.PerformLayout();
			this.grpColorSettings.ResumeLayout(false);
			this.grpColorSettings.PerformLayout();
			this.grpAssociations.ResumeLayout(false);
			this.grpAssociations.PerformLayout();
			this.grpReportSinkSettings.ResumeLayout(false);
			this.grpReportSinkSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numReportMaxEntries)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		public ApplicationSettingsDialog(MainForm parent)
		{
			// Must be set before PostInitializeComponent, which reads it to decide whether colour
			// editing is enabled.
			this.parent = parent;
			
			InitializeComponent();
			
			// Runs after InitializeComponent because it fills controls that the designer code
			// creates.
			PostInitializeComponent();
		}

		/// <summary>
		/// Starts true so that any close not made through Save counts as a cancel.
		/// </summary>
		private bool canceled = true;

		/// <summary>
		/// Fills the controls from the settings object. The combo gets its data source first, with
		/// ValueMember "Action", so assigning SelectedValue with a DoubleClickAction selects the
		/// matching entry. Each "clear" checkbox is enabled only when there is something to clear.
		/// For example, the import path boxes stay disabled while the stored path still equals
		/// ApplicationSettings.Location. The report limit is capped at the control's Maximum,
		/// because a larger value would make the assignment throw.
		/// </summary>
		private void PostInitializeComponent()
		{
			List<DoubleClickActionHelper> list = new List<DoubleClickActionHelper>();
			
			list.Add(new DoubleClickActionHelper(DoubleClickAction.Nothing));
			list.Add(new DoubleClickActionHelper(DoubleClickAction.ToggleUIVisibility));
			list.Add(new DoubleClickActionHelper(DoubleClickAction.ToggleConnectState));
			
			cmbDoubleClickAction.DataSource = list;
			cmbDoubleClickAction.DisplayMember = "Description";
			cmbDoubleClickAction.ValueMember = "Action";
			
			settings = ApplicationSettings.CreateCopy();

			numMaxMRUProjects.Value = settings.MRUMaxProjects;
			chkClearMRUProjects.Enabled = settings.MRUProjects.Length > 0;
			chkClearLastUsedProject.Enabled = !string.IsNullOrEmpty(settings.LastProjectFile);
			chkClearLastImportedFile.Enabled = !ApplicationSettings.Location.Equals(settings.LastFileImport);
			chkClearLastImportedFolder.Enabled = !ApplicationSettings.Location.Equals(settings.LastFolderImport);
			chkAutoOpenLastProject.Checked = settings.AutoOpenLastProject;
			chkAutoFBlockConnection.Checked = settings.AutoFBlockConnection;
			chkUseFBlockIDNameLabel.Checked = settings.UseFBlockIDNameLabel;
			cmbDoubleClickAction.SelectedValue = settings.DoubleClickAction;

			grpColorSettings.Enabled = (parent != null);
			
			if (parent != null)
			{
				btnInfoPaneForeground.Color = Color.FromArgb(settings.InfoPaneForeground);
				btnInfoPaneBackground.Color = Color.FromArgb(settings.InfoPaneBackground);
				btnTreeViewForeground.Color = Color.FromArgb(settings.TreeViewForeground);
				btnTreeViewBackground.Color = Color.FromArgb(settings.TreeViewBackground);
				btnReportSinkForeground.Color = Color.FromArgb(settings.ReportSinkForeground);
				btnReportSinkBackground.Color = Color.FromArgb(settings.ReportSinkBackground);
			}

			shortcut = AboutDialog.AssemblyProduct;
			executable = Application.ExecutablePath;

			chkAssociateProjectFile.Checked = FileAssociation.IsAssociated();
			chkPutDesktopShortcut.Checked = ShellLink.IsOnDesktop(shortcut);
			chkAddSendToShortcut.Checked = ShellLink.IsOnSendTo(shortcut);
			numReportMaxEntries.Value = settings.ReportMaxEntries <= numReportMaxEntries.Maximum ? settings.ReportMaxEntries : numReportMaxEntries.Maximum;
		}

		private void btnSave_Click(object sender, EventArgs args)
		{
			// The control's default range is 0 to 100, so this cast cannot overflow.
			settings.MRUMaxProjects = (int) numMaxMRUProjects.Value;
			// Assigning null is how the list of recent projects is emptied.
			if (chkClearMRUProjects.Checked)
				settings.MRUProjects = null;

			if (chkClearLastUsedProject.Checked)
			{
				// Path and file name are cleared together so that no half-set last project
				// remains.
				settings.LastProjectPath = "";
				settings.LastProjectFile = "";
			}

			if (chkClearLastImportedFile.Checked)
				settings.LastFileImport = "";

			if (chkClearLastImportedFolder.Checked)
				settings.LastFolderImport = "";

			settings.AutoOpenLastProject = chkAutoOpenLastProject.Checked;
			settings.AutoFBlockConnection = chkAutoFBlockConnection.Checked;
			settings.UseFBlockIDNameLabel = chkUseFBlockIDNameLabel.Checked;
			// SelectedValue returns the Action member because of the ValueMember binding, so this
			// unboxes to DoubleClickAction.
			settings.DoubleClickAction = (DoubleClickAction) cmbDoubleClickAction.SelectedValue;

			if (parent != null)
			{
				// The chosen colours are applied to the main form and also stored, so the cancel
				// revert in FormClosed is skipped.
				parent.SetInfoPaneColor(btnInfoPaneForeground.Color, btnInfoPaneBackground.Color);
				settings.InfoPaneForeground = btnInfoPaneForeground.Color.ToArgb();
				settings.InfoPaneBackground = btnInfoPaneBackground.Color.ToArgb();
				
				parent.SetTreeViewColor(btnTreeViewForeground.Color, btnTreeViewBackground.Color);
				settings.TreeViewForeground = btnTreeViewForeground.Color.ToArgb();
				settings.TreeViewBackground = btnTreeViewBackground.Color.ToArgb();
				
				parent.SetReportSinkColor(btnReportSinkForeground.Color, btnReportSinkBackground.Color);
				settings.ReportSinkForeground = btnReportSinkForeground.Color.ToArgb();
				settings.ReportSinkBackground = btnReportSinkBackground.Color.ToArgb();
			}
			
			// Each shell change is made only when the checkbox differs from the current system
			// state.
			if (chkAssociateProjectFile.Checked && !FileAssociation.IsAssociated())
				FileAssociation.Associate(parent != null ? parent.ReportSink : null);
			else if (!chkAssociateProjectFile.Checked && FileAssociation.IsAssociated())
				FileAssociation.Remove(parent != null ? parent.ReportSink : null);

			// For example, if the shortcut is already on the desktop and the box is checked,
			// neither branch runs and nothing is touched.
			if (chkPutDesktopShortcut.Checked && !ShellLink.IsOnDesktop(shortcut))
				ShellLink.AddDesktop(shortcut, executable);
			else if (!chkPutDesktopShortcut.Checked && ShellLink.IsOnDesktop(shortcut))
				ShellLink.DelDesktop(shortcut, executable);
			
			if (chkAddSendToShortcut.Checked && !ShellLink.IsOnSendTo(shortcut))
				ShellLink.AddSendTo(shortcut, executable);
			else if (!chkAddSendToShortcut.Checked && ShellLink.IsOnSendTo(shortcut))
				ShellLink.DelSendTo(shortcut, executable);

			// NumericUpDown's default Minimum is 0, so the cast to uint never receives a negative
			// value.
			settings.ReportMaxEntries = (uint) numReportMaxEntries.Value;
			
			// Set last, because the OK DialogResult on btnSave closes the form after this handler
			// and FormClosed then reads this flag.
			canceled = false;
		}

		private void btnCancel_Click(object sender, EventArgs args)
		{
			// Keeps FormClosed on the colour revert path. The button's Cancel DialogResult then
			// closes the form.
			canceled = true;
		}

		private void btnLogging_Click(object sender, EventArgs args)
		{
			LoggingDialog dialog = new LoggingDialog(settings.Logging, true);

			// The logging dialog's result is copied into settings only on OK.
			if (dialog.ShowDialog(this) == DialogResult.OK)
				settings.Logging.Copy(dialog.Settings);
			// A form shown with ShowDialog is not disposed when it closes, so it is released here.
			dialog.Dispose();
		}

		/// <summary>
		/// Runs on every close path: Save, Cancel, Esc and the title-bar close. Only Save clears
		/// canceled. The colour fields in settings change only in Save, so here they still hold the
		/// colours from before the dialog opened, which undoes any previews.
		/// </summary>
		private void ApplicationSettingsDialog_FormClosed(object sender, FormClosedEventArgs args)
		{
			// Example: the stored info pane background is white, the user previews black and then
			// presses Esc. canceled is still true, so white is set on the parent again.
			if (canceled && parent != null)
			{
				parent.SetInfoPaneColor(Color.FromArgb(settings.InfoPaneForeground), Color.FromArgb(settings.InfoPaneBackground));
				parent.SetTreeViewColor(Color.FromArgb(settings.TreeViewForeground), Color.FromArgb(settings.TreeViewBackground));
				parent.SetReportSinkColor(Color.FromArgb(settings.ReportSinkForeground), Color.FromArgb(settings.ReportSinkBackground));
			}
		}

		/// <summary>
		/// The tooltip is set on hover so that it shows the path as it currently is.
		/// </summary>
		private void chkClearLastUsedProject_MouseHover(object sender, EventArgs args)
		{
			// Shows the last project as currently stored, even if Save has not run yet.
			tipGeneral.SetToolTip(chkClearLastUsedProject, settings.LastProject);
		}

		private void chkClearLastImportedFile_MouseHover(object sender, EventArgs args)
		{
			// The text is set on each hover, so it always matches the current settings value.
			tipGeneral.SetToolTip(chkClearLastImportedFile, settings.LastFileImport);
		}

		private void chkClearLastImportedFolder_MouseHover(object sender, EventArgs args)
		{
			tipGeneral.SetToolTip(chkClearLastImportedFolder, settings.LastFolderImport);
		}

		private void btnInfoPaneForeground_Click(object sender, EventArgs args)
		{
			// The picker opens on the button's current colour. Cancelling it leaves the colour
			// unchanged.
			ColorDialog dialog = new ColorDialog();
			// Seeds the picker so that it opens on the colour already shown by the button.
			dialog.Color = btnInfoPaneForeground.Color;
			
			if (DialogResult.OK == dialog.ShowDialog())
				btnInfoPaneForeground.Color = dialog.Color;
		}

		private void btnInfoPaneBackground_Click(object sender, EventArgs args)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = btnInfoPaneBackground.Color;
			
			if (DialogResult.OK == dialog.ShowDialog())
				btnInfoPaneBackground.Color = dialog.Color;
		}

		private void btnInfoPaneColorPreview_Click(object sender, EventArgs args)
		{
			// parent is non-null here, because the preview buttons sit in grpColorSettings, which
			// is disabled when parent is null. The change stays on the main form only until close,
			// when FormClosed undoes it unless Save ran.
			parent.SetInfoPaneColor(btnInfoPaneForeground.Color, btnInfoPaneBackground.Color);
		}

		private void btnTreeViewForeground_Click(object sender, EventArgs args)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = btnTreeViewForeground.Color;
			
			if (DialogResult.OK == dialog.ShowDialog())
				btnTreeViewForeground.Color = dialog.Color;
		}

		private void btnTreeViewBackground_Click(object sender, EventArgs args)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = btnTreeViewBackground.Color;
			
			if (DialogResult.OK == dialog.ShowDialog())
				btnTreeViewBackground.Color = dialog.Color;
		}

		private void btnTreeViewColorPreview_Click(object sender, EventArgs args)
		{
			// Same as the info pane preview: it applies only the pending tree colours and does not
			// write them to settings.
			parent.SetTreeViewColor(btnTreeViewForeground.Color, btnTreeViewBackground.Color);
		}

		private void btnReportSinkForeground_Click(object sender, EventArgs args)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = btnReportSinkForeground.Color;
			
			if (DialogResult.OK == dialog.ShowDialog())
				btnReportSinkForeground.Color = dialog.Color;
		}

		private void btnReportSinkBackground_Click(object sender, EventArgs args)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = btnReportSinkBackground.Color;
			
			if (DialogResult.OK == dialog.ShowDialog())
				btnReportSinkBackground.Color = dialog.Color;
		}

		private void btnReportSinkColorPreview_Click(object sender, EventArgs args)
		{
			// Report sink colours are previewed the same way. Only Save stores them into the
			// settings object.
			parent.SetReportSinkColor(btnReportSinkForeground.Color, btnReportSinkBackground.Color);
		}
	}
}
