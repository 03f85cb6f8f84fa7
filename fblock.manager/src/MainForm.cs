/*
 * Hosts the manager's window and sends every project action through the module tree. Menu handlers
 * ask the tree to open, save, close or import, then set Dirty, whose setter refreshes the title.
 * Open, Recent, Close and exit all pass through AskSave first, so unsaved changes can be saved and
 * a cancel stops the action. A successful open or import is followed by AutoConnect; an open
 * leaves the project clean, an import marks it dirty. WndProc lets another running copy check,
 * raise or close this window through custom messages.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace fblock.manager
{
	/// <summary>
	/// Main window: the tree of modules and its info pane above the report sink, and the menu that
	/// reaches the projects, the imports and the settings.
	/// </summary>
	public class MainForm : Form
	{
		#region Private members

		/// <summary>
		/// Shown alone when no project is open, and used as the caption of the save prompt.
		/// </summary>
		private const string title = "FBlock Manager";

		private MenuStrip menuStrip;
		private ToolStripMenuItem menuFile;
		private ToolStripMenuItem menuOpen;
		private ToolStripMenuItem menuSave;
		private ToolStripMenuItem menuSaveAs;
		private ToolStripMenuItem menuClose;
		private ToolStripMenuItem menuImportFile;
		private ToolStripMenuItem menuImportFolder;
		private ToolStripMenuItem menuRecent;
		private ToolStripMenuItem menuProjectSettings;
		private ToolStripMenuItem menuApplicationSettings;
		private ToolStripMenuItem menuExit;
		private ToolStripMenuItem menuHelp;
		private ToolStripMenuItem menuAbout;
		private SplitContainer mainSplit;
		private SplitContainer treeSplit;
		private FBlockTreeView treeView;
		private FBlockTextBox infoPane;
		private ReportSink reportSink;

		private string commandLineProject;
		private bool commandLineHide;
		/// <summary>
		/// Read by AskSave and shown as the trailing asterisk; only the Dirty setter refreshes the
		/// title, so writing the field directly, as WndProc does, leaves the title as it was.
		/// </summary>
		private bool dirty;

		#endregion

		#region Public functions

		public MainForm()
		{
			// Must run first, since it creates the tree and the sink that the next lines wire
			// together and that UpdateTitle reads.
			InitializeComponent();

			// the tree and the shell links report to the window's report sink
			treeView.ReportSink = reportSink;
			ShellLink.SetReportSink(reportSink);

			UpdateTitle();
		}

		public ReportSink ReportSink
		{
			get { return reportSink; }
		}

		/// <summary>
		/// Project file to open at start, instead of the last project.
		/// </summary>
		public string CommandLineProject
		{
			set { commandLineProject = value; }
		}

		/// <summary>
		/// Hides the forms of all modules that a project opens.
		/// </summary>
		public bool CommandLineHide
		{
			get { return commandLineHide; }
			set { commandLineHide = value; }
		}

		public int MainSplitDistance
		{
			get { return mainSplit.SplitterDistance; }
		}

		public int TreeSplitDistance
		{
			get { return treeSplit.SplitterDistance; }
		}

		/// <summary>
		/// Whether the project holds changes that are not saved; shown in the title.
		/// </summary>
		public bool Dirty
		{
			get { return dirty; }
			set
			{
				dirty = value;
				// With no nodes in the tree, AfterSelect cannot fire to replace the pane's text,
				// so the setter clears it.
				if (treeView.Nodes.Count == 0)
					infoPane.SetFBlock(null);
				UpdateTitle();
			}
		}

		public void Redraw()
		{
			Update();
		}

		public void SetInfoPaneColor(Color fore, Color back)
		{
			infoPane.ForeColor = fore;
			infoPane.BackColor = back;
		}

		public void SetTreeViewColor(Color fore, Color back)
		{
			treeView.ForeColor = fore;
			treeView.BackColor = back;
		}

		public void SetReportSinkColor(Color fore, Color back)
		{
			reportSink.ReportListView.ForeColor = fore;
			reportSink.ReportListView.BackColor = back;
		}

		#endregion

		#region Private functions

		/// <summary>
		/// Answers the requests of another copy (see <see cref="InstanceAccessor"/>).
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			switch (m.Msg)
			{
				case InstanceAccessor.WM_APP_ALIVE:
					// Returns without calling the base, so this fixed result reaches the sender.
					m.Result = new IntPtr(InstanceAccessor.APP_ALIVE_RESULT);
					return;

				case InstanceAccessor.WM_APP_FRONT:
					// A minimized window is restored before it is activated.
					if (WindowState == FormWindowState.Minimized)
					{
						WindowState = FormWindowState.Normal;
					}
					Activate();
					m.Result = new IntPtr(InstanceAccessor.APP_FRONT_RESULT);
					return;

				case InstanceAccessor.WM_APP_CLOSE:
					// LParam 1 saves first; 0 drops the changes without asking
					if (m.LParam.ToInt32() == 1)
					{
						// If the save is skipped or fails, dirty stays set and the FormClosing
						// prompt still appears.
						if (treeView.CloseEnabled) SaveProject();
					}
					else
					{
						// Clearing the flag makes AskSave in FormClosing return true at once, so
						// the Close below needs no answer from the user.
						dirty = false;
					}
					m.Result = new IntPtr(InstanceAccessor.APP_CLOSE_RESULT);
					// Close raises FormClosing, which still closes the project in the tree.
					Close();
					return;
			}
			base.WndProc(ref m);
		}

		private void UpdateTitle()
		{
			string project = treeView.CurrentProject;

			// With project "demo.fbp" and unsaved changes the title reads "FBlock Manager -
			// demo.fbp *"; with no project it is just the title.
			Text = title + (String.IsNullOrEmpty(project) ? "" : " - " + project) + (dirty ? " *" : "");
		}

		/// <summary>
		/// Asks whether to save a dirty project; false when the user cancels or the save fails.
		/// </summary>
		private bool AskSave()
		{
			if (!dirty)
				return true;

			// Yes passes on the save's result, so a failed save also cancels the caller's action.
			switch (MessageBox.Show(this, "Save the changes of the project?", title,
				MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
			{
				case DialogResult.Yes:
					return SaveProject();
				case DialogResult.No:
					return true;
				default:
					return false;
			}
		}

		private bool SaveProject()
		{
			if (!treeView.SaveProject())
				return false;

			// Set through the property, so the title loses its asterisk.
			Dirty = false;
			return true;
		}

		/// <summary>
		/// After an open: modules connect as the settings say, and the project counts as clean.
		/// </summary>
		private void ProjectOpened(bool opened)
		{
			if (opened)
			{
				treeView.AutoConnect();
				Dirty = false;
			}
		}

		private void MainForm_Load(object sender, EventArgs args)
		{
			mainSplit.SplitterDistance = ApplicationSettings.Instance.MainSplitDistance;
			treeSplit.SplitterDistance = ApplicationSettings.Instance.TreeSplitDistance;

			// File.Exists returns false for a null path, so without a command-line project this
			// falls through to the last-project setting.
			if (File.Exists(commandLineProject))
			{
				ProjectOpened(treeView.OpenProject(commandLineProject));
			}
			else if (ApplicationSettings.Instance.AutoOpenLastProject)
			{
				ProjectOpened(treeView.OpenProject(ApplicationSettings.Instance.LastProject));
			}
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs args)
		{
			if (!AskSave())
			{
				args.Cancel = true;
				return;
			}

			// disconnect and clean up every module
			treeView.CloseProject();
		}

		private void TreeView_AfterSelect(object sender, TreeViewEventArgs args)
		{
			infoPane.SetFBlock(args.Node != null ? args.Node.Tag as FBlockInvoker : null);
		}

		private void TreeView_CurrentProjectChanged(object sender, EventArgs args)
		{
			UpdateTitle();
		}

		private void MenuFile_DropDownOpening(object sender, EventArgs args)
		{
			menuSave.Enabled = treeView.ProjectSettingsEnabled;
			menuSaveAs.Enabled = treeView.SaveAsEnabled;
			menuClose.Enabled = treeView.CloseEnabled;
			menuProjectSettings.Enabled = treeView.ProjectSettingsEnabled;

			// The list is rebuilt each time the menu opens; with no recent projects the item is
			// disabled.
			menuRecent.DropDownItems.Clear();
			foreach (string project in ApplicationSettings.Instance.MRUProjects)
			{
				menuRecent.DropDownItems.Add(project, null, new EventHandler(MenuRecent_Click));
			}
			menuRecent.Enabled = menuRecent.DropDownItems.Count != 0;
		}

		private void MenuOpen_Click(object sender, EventArgs args)
		{
			// The && short-circuits: when AskSave returns false, no open is tried and
			// ProjectOpened gets false.
			ProjectOpened(AskSave() && treeView.OpenProject());
		}

		private void MenuRecent_Click(object sender, EventArgs args)
		{
			if (AskSave())
			{
				// The current project is closed before the chosen one opens.
				treeView.CloseProject();
				// The clicked item's text is the path taken from MRUProjects.
				ProjectOpened(treeView.OpenProject(((ToolStripItem)sender).Text));
			}
		}

		private void MenuSave_Click(object sender, EventArgs args)
		{
			SaveProject();
		}

		private void MenuSaveAs_Click(object sender, EventArgs args)
		{
			// Dirty is cleared only when the save succeeds; a cancel leaves it unchanged.
			if (treeView.SaveProjectAs())
				Dirty = false;
		}

		private void MenuClose_Click(object sender, EventArgs args)
		{
			if (AskSave())
			{
				treeView.CloseProject();
				Dirty = false;
			}
		}

		private void MenuImportFile_Click(object sender, EventArgs args)
		{
			if (treeView.ImportFromFile())
			{
				treeView.AutoConnect();
				// An import changes the project, so it is marked dirty after its modules connect
				// as the settings say.
				Dirty = true;
			}
		}

		private void MenuImportFolder_Click(object sender, EventArgs args)
		{
			if (treeView.ImportFromFolder())
			{
				treeView.AutoConnect();
				Dirty = true;
			}
		}

		private void MenuProjectSettings_Click(object sender, EventArgs args)
		{
			new ProjectSettingsDialog(this, treeView.CurrentProjectSettings).ShowDialog(this);
			Redraw();
		}

		private void MenuApplicationSettings_Click(object sender, EventArgs args)
		{
			ApplicationSettingsDialog dialog = new ApplicationSettingsDialog(this);

			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// Only OK copies the edited settings in, after which the tree and sink reread
				// them; a cancel drops the dialog's copy.
				ApplicationSettings.UseFromCopy(dialog.Settings);
				treeView.ApplicationSettingsChanged();
				reportSink.ApplicationSettingsChanged();
			}
			Redraw();
		}

		private void MenuAbout_Click(object sender, EventArgs args)
		{
			new AboutDialog().ShowDialog(this);
			Redraw();
		}

		private void MenuExit_Click(object sender, EventArgs args)
		{
			Close();
		}

		#endregion

		#region Initialization

		/// <summary>
		/// Puts the tree and the pane side by side in treeSplit, and that pair above the report
		/// sink in the horizontal mainSplit; both keep their first panel fixed when the window is
		/// resized.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.menuFile = new System.Windows.Forms.ToolStripMenuItem("&File");
			this.menuOpen = new System.Windows.Forms.ToolStripMenuItem("&Open Project...", null, new System.EventHandler(this.MenuOpen_Click));
			this.menuSave = new System.Windows.Forms.ToolStripMenuItem("&Save", null, new System.EventHandler(this.MenuSave_Click));
			this.menuSaveAs = new System.Windows.Forms.ToolStripMenuItem("Save &As...", null, new System.EventHandler(this.MenuSaveAs_Click));
			this.menuClose = new System.Windows.Forms.ToolStripMenuItem("&Close", null, new System.EventHandler(this.MenuClose_Click));
			this.menuImportFile = new System.Windows.Forms.ToolStripMenuItem("Import from &File...", null, new System.EventHandler(this.MenuImportFile_Click));
			this.menuImportFolder = new System.Windows.Forms.ToolStripMenuItem("Import from Fol&der...", null, new System.EventHandler(this.MenuImportFolder_Click));
			this.menuRecent = new System.Windows.Forms.ToolStripMenuItem("&Recent Projects");
			this.menuProjectSettings = new System.Windows.Forms.ToolStripMenuItem("&Project Settings...", null, new System.EventHandler(this.MenuProjectSettings_Click));
			this.menuApplicationSettings = new System.Windows.Forms.ToolStripMenuItem("Application Se&ttings...", null, new System.EventHandler(this.MenuApplicationSettings_Click));
			this.menuExit = new System.Windows.Forms.ToolStripMenuItem("E&xit", null, new System.EventHandler(this.MenuExit_Click));
			this.menuHelp = new System.Windows.Forms.ToolStripMenuItem("&Help");
			this.menuAbout = new System.Windows.Forms.ToolStripMenuItem("&About...", null, new System.EventHandler(this.MenuAbout_Click));
			this.mainSplit = new System.Windows.Forms.SplitContainer();
			this.treeSplit = new System.Windows.Forms.SplitContainer();
			this.treeView = new fblock.manager.FBlockTreeView();
			this.infoPane = new fblock.manager.FBlockTextBox();
			this.reportSink = new fblock.manager.ReportSink();
			this.mainSplit.SuspendLayout();
			this.treeSplit.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Name = "menuStrip";
			this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuOpen,
			this.menuSave,
			this.menuSaveAs,
			this.menuClose,
			new System.Windows.Forms.ToolStripSeparator(),
			this.menuImportFile,
			this.menuImportFolder,
			new System.Windows.Forms.ToolStripSeparator(),
			this.menuRecent,
			new System.Windows.Forms.ToolStripSeparator(),
			this.menuProjectSettings,
			this.menuApplicationSettings,
			new System.Windows.Forms.ToolStripSeparator(),
			this.menuExit});
			this.menuFile.DropDownOpening += new System.EventHandler(this.MenuFile_DropDownOpening);
			this.menuHelp.DropDownItems.Add(this.menuAbout);
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuFile,
			this.menuHelp});
			this.menuStrip.Renderer = new System.Windows.Forms.ToolStripProfessionalRenderer(new CustomColorTable());
			// 
			// treeView
			// 
			this.treeView.Name = "treeView";
			this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TreeView_AfterSelect);
			this.treeView.CurrentProjectChanged += new System.EventHandler<System.EventArgs>(this.TreeView_CurrentProjectChanged);
			// 
			// infoPane
			// 
			this.infoPane.Name = "infoPane";
			this.infoPane.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infoPane.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
			this.infoPane.Multiline = true;
			this.infoPane.ReadOnly = true;
			this.infoPane.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.infoPane.WordWrap = false;
			// 
			// treeSplit
			// 
			this.treeSplit.Name = "treeSplit";
			this.treeSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.treeSplit.Panel1.Controls.Add(this.treeView);
			this.treeSplit.Panel2.Controls.Add(this.infoPane);
			// 
			// reportSink
			// 
			this.reportSink.Name = "reportSink";
			this.reportSink.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// mainSplit
			// 
			this.mainSplit.Name = "mainSplit";
			this.mainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.mainSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.mainSplit.Panel1.Controls.Add(this.treeSplit);
			this.mainSplit.Panel2.Controls.Add(this.reportSink);
			// 
			// MainForm
			// 
			this.ClientSize = new System.Drawing.Size(664, 512);
			this.Controls.Add(this.mainSplit);
			this.Controls.Add(this.menuStrip);
			this.MainMenuStrip = this.menuStrip;
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.treeSplit.ResumeLayout(false);
			this.mainSplit.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
