/*
 * Hosts loaded FBlock binaries as child nodes under a single "FBlocks" root node, with each node's
 * Tag holding its FBlockInvoker. Imports from files or folders go through AddItem, which builds
 * and initializes the invoker, subscribes to its accessor events and creates the node. DelItem
 * reverses those steps and removes the root once it is empty. Saving copies each node's state into
 * ProjectSettings entries and serializes them through ProjectSerializer; opening replays those
 * entries through the same AddItem path. Accessor events, context-menu commands and Ctrl-drag
 * reordering update icons, check marks and the main form's Dirty flag, with rootNode,
 * currentProject and projectSettings shared by most methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Security;
using System.Timers;
using System.Windows.Forms;
using fblock.library;

namespace fblock.manager
{
	/// <summary>
	/// Check-marked nodes, which are drawn bold, form the "selected" set used by the Selected menu
	/// commands. The "current" node used by the Current commands is the TreeView's SelectedNode,
	/// which is a separate thing.
	/// </summary>
	public class FBlockTreeView : TreeView
	{
		#region Events

		/// <summary>
		/// Raised from the CurrentProject setter on every assignment, including the null assignment
		/// in CloseProject, so listeners hear about both opening and closing.
		/// </summary>
		public event EventHandler<EventArgs> CurrentProjectChanged;

		#endregion Events

		#region Public functions

		/// <summary>
		/// Constructor.
		/// </summary>
		public FBlockTreeView()
		{
			InitializeComponent();

			// Runs after InitializeComponent because it fills the image list whose string keys
			// AddItem and GetImageKey assign to nodes, and it replaces the context menu renderer
			// built there.
			PostInitializeComponent();
		}

		/// <summary>
		/// Sink that receives messages and warnings of this view.
		/// </summary>
		public IReportSink ReportSink
		{
			// May be null; the reporting calls in this class test it first, and the same reference
			// is handed on to FBlockInvoker and ProjectSerializer.
			get { return reportSinkPanel; }
			set { reportSinkPanel = value; }
		}

		public bool SaveAsEnabled
		{
			// Both Save As and Close depend only on whether a project path is set, not on whether
			// any nodes are loaded.
			get { return !String.IsNullOrEmpty(currentProject); }
		}

		public bool CloseEnabled
		{
			get { return !String.IsNullOrEmpty(currentProject); }
		}

		public bool ProjectSettingsEnabled
		{
			// projectSettings is created by imports and by a successful open, and cleared by
			// CloseProject.
			get { return (projectSettings != null); }
		}

		public ProjectSettings CurrentProjectSettings
		{
			get { return projectSettings; }
		}

		/// <summary>
		/// Current project name. If the string is empty, no project is open.
		/// </summary>
		public string CurrentProject
		{
			get 
			{
				// Returns only the file name, while the full path stays in currentProject for
				// saving; for example, "dir/demo.fblock" yields "demo.fblock".
				if (String.IsNullOrEmpty(currentProject)) return "";

				FileInfo info = new FileInfo(currentProject);
				return info.Name;
			}
			set 
			{ 
				// Stores the full path and notifies listeners even when the value is unchanged.
				currentProject = value;

				// Copying the delegate to a local before the null test keeps a handler that
				// unsubscribes between the check and the call from causing a null invocation.
				EventHandler<EventArgs> handler = CurrentProjectChanged;
				if (handler != null) handler(this, new EventArgs());
			}
		}

		public bool IsDragging
		{
			get { return dragging; }
		}

		/// <summary>
		/// Update the parent node.
		/// </summary>
		public void UpdateParent()
		{
			// Setting SelectedNode to null and then back makes the TreeView raise its selection
			// events again for the same node, so anything bound to the selection refreshes.
			TreeNode node = SelectedNode;

			SelectedNode = null;
			SelectedNode = node;
		}

		/// <summary>
		/// Connects each child node that is not yet connected. Does nothing while the tree is empty
		/// or when the AutoFBlockConnection setting is off.
		/// </summary>
		public void AutoConnect()
		{
			// connect all available FBlocks
			if (rootNode != null && ApplicationSettings.Instance.AutoFBlockConnection)
			{
				FBlockInvoker fblock;

				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Tag != null)
					{
						fblock = (FBlockInvoker)node.Tag;

						if (!fblock.IsConnected) fblock.Connect();
					}
				}
			}
		}

		public void ApplicationSettingsChanged()
		{
			if (rootNode != null)
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					// Re-labels each module node so a change to the UseFBlockIDNameLabel setting
					// shows at once.
					if (node.Tag != null) node.Text = NodeName((FBlockInvoker)node.Tag);
				}
			}
		}

		/// <summary>
		/// Returns true only when at least one file was chosen and every chosen file loaded. The
		/// last import folder is remembered only on that full success; files that did load stay in
		/// the tree either way.
		/// </summary>
		public bool ImportFromFile()
		{
			OpenFileDialog dialog = new OpenFileDialog();

			dialog.Multiselect = true;
			dialog.Filter = "FBlock binaries (*.dll,*.exe)|*.dll;*.exe|" +
					 "FBlock libraries (*.dll)|*.dll|" +
					 "FBlock executables (*.exe)|*.exe|" +
					 "All files (*.*)|*.*";
			dialog.CheckFileExists = true;
			dialog.CheckPathExists = true;
			dialog.RestoreDirectory = false;
			dialog.InitialDirectory = ApplicationSettings.Instance.LastFileImport;

			if (DialogResult.OK == dialog.ShowDialog(this))
			{
				// Redraws right after the dialog closes, before the slow load starts, so the area
				// under the dialog is repainted; the cancel path redraws as well.
				Program.Instance.MainForm.Redraw();

				Logging.Instance.Message("----- START IMPORT FROM FILE -----");

				if (AddItems(dialog.FileNames))
				{
					// With Multiselect, FileName is the first chosen file, so its directory
					// becomes the next starting folder.
					ApplicationSettings.Instance.LastFileImport = Path.GetDirectoryName(dialog.FileName);

					// Replaces any existing settings object with a new one, even when a project
					// was already open.
					projectSettings = new ProjectSettings();

					Logging.Instance.Message("----- END IMPORT FROM FILE -----");

					return true;
				}

				// The files that did load are saved with a project as well.
				if (rootNode != null && projectSettings == null)
					projectSettings = new ProjectSettings();
			}

			Program.Instance.MainForm.Redraw();

			return false;
		}

		public bool ImportFromFolder()
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();

			dialog.Description = "\nSelect a folder to import FBlock binaries from.";
			dialog.ShowNewFolderButton = false;
			dialog.SelectedPath = ApplicationSettings.Instance.LastFolderImport;

			if (DialogResult.OK == dialog.ShowDialog(this))
			{
				Program.Instance.MainForm.Redraw();

				Logging.Instance.Message("----- START IMPORT FROM FOLDER -----");

				ApplicationSettings.Instance.LastFolderImport = dialog.SelectedPath;

				// GetFiles takes one pattern per call, so DLLs and EXEs are scanned separately.
				// The AddItems results are ignored, so this returns true whenever the dialog is
				// confirmed, even if nothing loaded.
				AddItems(Directory.GetFiles(ApplicationSettings.Instance.LastFolderImport, "*.dll"));
				AddItems(Directory.GetFiles(ApplicationSettings.Instance.LastFolderImport, "*.exe"));

				// Settings are created even when the folder held no loadable binaries.
				projectSettings = new ProjectSettings();

				Logging.Instance.Message("----- END IMPORT FROM FOLDER -----");
			
				return true;
			}

			Program.Instance.MainForm.Redraw();

			return false;
		}

		public bool OpenProject()
		{
			OpenFileDialog dialog = new OpenFileDialog();

			dialog.Multiselect = true;
			dialog.Filter = "FBlock projects (*.fblock)|*.fblock|" +
					 "All files (*.*)|*.*";
			dialog.CheckFileExists = true;
			dialog.CheckPathExists = true;
			dialog.RestoreDirectory = false;
			dialog.InitialDirectory = ApplicationSettings.Instance.LastProjectPath;

			if (DialogResult.OK == dialog.ShowDialog(this))
			{
				Program.Instance.MainForm.Redraw();

				// The open project must be closed first, because OpenProject(string) does nothing
				// while rootNode is not null.
				CloseProject();

				// Only FileName, the first chosen file, is opened, even though the dialog allows
				// several.
				return OpenProject(dialog.FileName);
			}

			Program.Instance.MainForm.Redraw();

			return false;
		}

		/// <summary>
		/// Loads only into an empty tree. Returns false when a root node exists, the file is
		/// missing, deserialization fails or an exception is thrown; a missing file is reported as
		/// a warning and dropped from the MRU list.
		/// </summary>
		public bool OpenProject(string fullname)
		{
			// set cursor
			Cursor cursor = Program.Instance.MainForm.Cursor;
			// The previous cursor is saved here and restored in finally on every path, including
			// early returns.
			Program.Instance.MainForm.Cursor = Cursors.WaitCursor;

			try
			{
				if (rootNode == null)
				{
					if (File.Exists(fullname))
					{
						Logging.Instance.Message("----- START OPEN PROJECT [" + Path.GetFileName(fullname) + "] -----");

						// deserialize from binary file
						ProjectSerializer serializer = new ProjectSerializer(reportSinkPanel);
						if (serializer.Deserialize(fullname))
						{
							// reinitialize empty tree
							foreach (ProjectEntry entry in serializer.Settings.ProjectEntrys)
							{
								// Entries whose assembly fails to load are skipped after AddItem's
								// own warning, and the remaining entries still load.
								TreeNode node = AddItem(entry.Assembly);
								if (node != null && node.Tag != null)
								{
									FBlockInvoker fblock = (FBlockInvoker)node.Tag;
									
									node.Text = NodeName(fblock);
									
									// SetSelected also sets the main form's Dirty flag, so a
									// freshly opened project can be marked dirty.
									SetSelected(node, entry.Selected);

									// descramble location from screen bounds
									fblock.MainForm.Location = BoundsToScreen(entry.Location, fblock.MainForm.Size);

									// The command-line hide option overrides the saved ShowUI
									// value for every entry.
									if (Program.Instance.MainForm.CommandLineHide)
									{ 
										fblock.ShowUI = false;
									}
									else
									{
										fblock.ShowUI = entry.ShowUI;
									}

									// The saved connection state is replayed in both directions,
									// so unconnected entries get an explicit Disconnect.
									if (entry.Connected)
										fblock.Connect();
									else
										fblock.Disconnect();
								}
							}

							// store last successful opened project file
							ApplicationSettings.Instance.LastProject = fullname;
							ApplicationSettings.Instance.MRUProjectsAdd(fullname);

							// store project settings
							CurrentProject = fullname;
							// The settings object comes from the file, so later saves keep its
							// other fields and rewrite only the entry list and the save time.
							projectSettings = serializer.Settings;

							Logging.Instance.Message("----- END OPEN PROJECT [" + Path.GetFileName(fullname) + "] -----");

							return true;
						}
					}
					else
					{
						if (reportSinkPanel != null)
						{
							reportSinkPanel.Warning("Project file not found!", "FBlockManager", "Open",
								!String.IsNullOrEmpty(fullname) ? fullname : "<empty>");
						}

						ApplicationSettings.Instance.MRUProjectsDel(fullname);
					}
				}
			}
			catch (Exception ex)
			{
				if (reportSinkPanel != null)
				{
					reportSinkPanel.Error("Project could not be opened!", "FBlockManager", "Open", ex);
				}
			}
			finally
			{
				// reset cursor
				Program.Instance.MainForm.Cursor = cursor;
			}
			return false;
		}

		/// <summary>
		/// Without a current path, falls back to Save As with a blank suggested file name. The
		/// remembered LastProjectFile is put back only if that dialog or save fails.
		/// </summary>
		public bool SaveProject()
		{
			bool result = false;

			if (String.IsNullOrEmpty(currentProject))
			{
				string name = ApplicationSettings.Instance.LastProjectFile;
				ApplicationSettings.Instance.LastProjectFile = "";

				result = SaveProjectAs();

				if (!result)
				{
					ApplicationSettings.Instance.LastProjectFile = name;
				}
			}
			else
			{
				result = SaveProject(currentProject);
			}

			return result;
		}

		public bool SaveProjectAs()
		{
			// A false result covers both a cancelled dialog and a failed save.
			SaveFileDialog dialog = new SaveFileDialog();

			dialog.Filter = "FBlock projects (*.fblock)|*.fblock|" +
					 "All files (*.*)|*.*";
			dialog.CheckFileExists = false;
			dialog.CheckPathExists = true;
			dialog.RestoreDirectory = false;
			dialog.FileName = ApplicationSettings.Instance.LastProjectFile;
			dialog.InitialDirectory = ApplicationSettings.Instance.LastProjectPath;

			// save file
			if (DialogResult.OK == dialog.ShowDialog(this))
			{
				Program.Instance.MainForm.Redraw();

				return SaveProject(dialog.FileName);
			}

			Program.Instance.MainForm.Redraw();

			return false;
		}

		/// <summary>
		/// Returns false and writes nothing when the tree is empty. Rebuilds the entry list from
		/// the nodes in their current order, so a drag reorder changes the order saved.
		/// </summary>
		private bool SaveProject(string fullname)
		{
			// set cursor
			Cursor cursor = Program.Instance.MainForm.Cursor;
			Program.Instance.MainForm.Cursor = Cursors.WaitCursor;

			try
			{
				if (rootNode != null)
				{
					// update project settings
					projectSettings.ProjectEntrys.Clear();

					foreach (TreeNode node in rootNode.Nodes)
					{
						if (node.Tag != null)
						{
							ProjectEntry entry = new ProjectEntry();

							FBlockInvoker fblock = (FBlockInvoker)node.Tag;

							// The saved name always includes the hex FBlockID, whatever the label
							// setting is.
							entry.Name = NodeName(fblock, true);
							entry.Assembly = fblock.AssemblyName;
							// Raw screen coordinates are stored here; BoundsToScreen checks them
							// again when the project is opened.
							entry.Location = fblock.MainForm.Location;
							entry.ShowUI = fblock.ShowUI;
							entry.Connected = fblock.IsConnected; 
							entry.Selected = node.Checked;

							projectSettings.ProjectEntrys.Add(entry);
						}
					}

					projectSettings.Saved = DateTime.Now;

					// serialize to binary file
					ProjectSerializer serializer = new ProjectSerializer(reportSinkPanel);
					serializer.Settings = projectSettings;

					// On failure, CurrentProject and the MRU list stay unchanged and false is
					// returned.
					if (serializer.Serialize(fullname))
					{
						// store last successful opened project file
						ApplicationSettings.Instance.LastProject = fullname;
						ApplicationSettings.Instance.MRUProjectsAdd(fullname);

						// store project settings
						CurrentProject = fullname;

						return true;
					}
				}
			}
			catch (Exception ex)
			{
				if (reportSinkPanel != null)
				{
					reportSinkPanel.Error("Project could not be saved!", "FBlockManager", "Save", ex);
				}
			}
			finally
			{
				// reset cursor
				Program.Instance.MainForm.Cursor = cursor;
			}
			return false;
		}

		/// <summary>
		/// Deletes every module node, which also removes the root, then clears the path and
		/// settings.
		/// </summary>
		public void CloseProject()
		{
			if (rootNode != null)
			{
				Logging.Instance.Message("----- START CLOSE PROJECT -----");

				for (TreeNode node = rootNode.FirstNode; node != null;)
				{
					// The next sibling is read before DelItem detaches the node, because a removed
					// node can no longer lead to its siblings.
					TreeNode next = node.NextNode;

					DelItem(node);

					node = next;
				}

				Logging.Instance.Message("----- END CLOSE PROJECT -----");
			}

			// project closed, zero project settings
			CurrentProject = null;
			projectSettings = null;
		}

		#endregion Public functions

		#region Private fields

		private IReportSink reportSinkPanel;

		/// <summary>
		/// The single top-level node; every module node is a direct child. It is null while the
		/// tree is empty.
		/// </summary>
		private TreeNode rootNode;

		/// <summary>
		/// Remember drag source.
		/// </summary>
		private TreeNode dragNode;

		/// <summary>
		/// Name of the current open project file.
		/// </summary>
		private string currentProject;

		/// <summary>
		/// Description of the current open project file.
		/// </summary>
		ProjectSettings projectSettings;

		/// <summary>
		/// True while text data is being dragged over the control; set in DragEnter and cleared
		/// after a drop.
		/// </summary>
		private bool dragging;

		private IContainer components;

		private ContextMenuStrip contextMenu;
		private ToolStripMenuItem menuConnect;
		private ToolStripMenuItem menuConnectCurrent;
		private ToolStripMenuItem menuConnectSelected;
		private ToolStripMenuItem menuConnectAll;
		private ToolStripMenuItem menuDisconnect;
		private ToolStripMenuItem menuDisconnectCurrent;
		private ToolStripMenuItem menuDisconnectSelected;
		private ToolStripMenuItem menuDisconnectAll;
		private ToolStripMenuItem menuShowUI;
		private ToolStripMenuItem menuShowUICurrent;
		private ToolStripMenuItem menuShowUISelected;
		private ToolStripMenuItem menuShowUIAll;
		private ToolStripSeparator menuSeparator1;
		private ToolStripMenuItem menuRemove;
		private ToolStripMenuItem menuRemoveCurrent;
		private ToolStripMenuItem menuRemoveSelected;
		private ToolStripMenuItem menuRemoveAll;
		private ToolStripMenuItem menuSelect;
		private ToolStripMenuItem menuDeselect;
		private ToolStripMenuItem menuSelectAll;
		private ToolStripMenuItem menuDeselectAll;
		private ToolStripSeparator menuSeparator2;
		private ToolStripMenuItem menuHideUI;
		private ToolStripMenuItem menuHideUICurrent;
		private ToolStripMenuItem menuHideUISelected;
		private ToolStripMenuItem menuHideUIAll;
		private ToolStripSeparator menuSeparator3;

		#endregion Private fields

		#region Private functions

		/// <summary>
		/// Tries every file, even after a failure. Returns false for an empty array; for example,
		/// three files with one failing give error 1 and false, while the two good ones remain in
		/// the tree.
		/// </summary>
		private bool AddItems(string[] filenames)
		{
			int error = 0;

			foreach (string filename in filenames)
			{
				if (AddItem(filename) == null)
				{
					error++;
				}
			}

			return ((filenames.Length != 0) && (error == 0));
		}

		/// <summary>
		/// Returns null on any failure. An unsupported interface throws into the local catch and is
		/// reported with the file name, while a false Initialize returns null without a message.
		/// </summary>
		private TreeNode AddItem(string filename)
		{
			// set cursor
			Cursor cursor = Program.Instance.MainForm.Cursor;
			Program.Instance.MainForm.Cursor = Cursors.WaitCursor;

			try
			{
				try
				{
					// create a new the call FBlock instance
					FBlockInvoker fblock = new FBlockInvoker(filename, reportSinkPanel);

					// see if interface is supported
					if (fblock.IsValid)
					{
						// initialize fblock
						if (fblock.Initialize(reportSinkPanel))
						{
							// get events
							IFBlockAccessorEvents events = fblock.GetEvents();
							if (events != null)
							{
								// Events that arrive before AddItem(fblock) adds the node find no
								// match in NodeFromSender and are ignored.
								events.Connected += new EventHandler<EventArgs>(events_Connected);
								events.Disconnected += new EventHandler<EventArgs>(events_Disconnected);
								events.InstanceIDChanged += new EventHandler<InstanceIDChangedEventArgs>(events_InstanceIDChanged);
								events.ShowUIChanged += new EventHandler<ShowUIChangedEventArgs>(events_ShowUIChanged);
								events.LocationChanged += new EventHandler<EventArgs>(events_LocationChanged);
							}

							// add to tree view
							return AddItem(fblock);
						}
					}
					else
					{
						throw new InvalidOperationException("Requested interface not supported.");
					}
				}
				catch (Exception exception)
				{
					if (reportSinkPanel != null)
					{
						FileInfo fi = new FileInfo(filename);
						reportSinkPanel.Warning("File \"" + fi.Name + "\" could not be loaded!", "FBlockManager",
							"Open", exception.Message);
					}
				}
			}
			finally
			{
				// reset cursor
				Program.Instance.MainForm.Cursor = cursor;
			}

			return null;
		}

		/// <summary>
		/// Format X4 gives at least four uppercase hex digits; for example, a name "Amp" with
		/// FBlockID 34 yields "Amp (0x0022)".
		/// </summary>
		private string NodeName(FBlockInvoker fblock, bool useFBlockID)
		{
			if (useFBlockID)
				return String.Format("{0} (0x{1:X4})", fblock.Name, fblock.FBlockID);
			else
				return String.Format("{0}", fblock.Name);
		}

		private string NodeName(FBlockInvoker fblock)
		{
			// Uses the label setting, whereas SaveProject always asks for the ID form.
			return NodeName(fblock, ApplicationSettings.Instance.UseFBlockIDNameLabel);
		}

		/// <summary>
		/// Creates the root on the first insertion, when the view has no nodes, and otherwise takes
		/// Nodes[0] as the root. The new node is appended last, scrolled into view and made
		/// current.
		/// </summary>
		private TreeNode AddItem(FBlockInvoker fblock)
		{
			// create root node if it does not exist yet
			if (Nodes.Count == 0)
			{
				rootNode = new TreeNode("FBlocks");
				Nodes.Add(rootNode);
				rootNode.StateImageKey = IconKeys.FBlockRoot.ToString();
			}
			else
			{
				rootNode = Nodes[0];
			}

			// create a new node
			TreeNode node = new TreeNode(NodeName(fblock));
			{
				// node must be added here to retrieve the hosting system parameters
				rootNode.Nodes.Add(node);

				// determine node icon
				node.ImageKey = GetImageKey(fblock);
				node.SelectedImageKey = node.ImageKey;

				// store fblock invoker object handle in node
				node.Tag = fblock;

				// make node visible
				node.EnsureVisible();

				// Each node gets its own Font copy because SetSelected disposes the node's font
				// when it switches bold on or off; disposing a shared font would affect other
				// users of it.
				node.NodeFont = new Font(this.Font, this.Font.Style);

				// select
				SelectedNode = node;
			}
			return node;
		}

		/// <summary>
		/// Disconnects and cleans up the invoker, then detaches the handlers added in AddItem;
		/// removal with new delegates works because delegate equality compares the target and the
		/// method. Exceptions are swallowed, so one failing module does not stop a removal loop.
		/// </summary>
		private void DelItem(TreeNode node)
		{
			try
			{
				if (node != null)
				{
					// get fblock for disconnect
					if (node.Tag != null)
					{
						FBlockInvoker fblock = (FBlockInvoker)node.Tag;
						
						fblock.Disconnect();
						fblock.Cleanup();

						// get events
						IFBlockAccessorEvents events = fblock.GetEvents();
						if (events != null)
						{
							events.Connected -= new EventHandler<EventArgs>(events_Connected);
							events.Disconnected -= new EventHandler<EventArgs>(events_Disconnected);
							events.InstanceIDChanged -= new EventHandler<InstanceIDChangedEventArgs>(events_InstanceIDChanged);
							events.ShowUIChanged -= new EventHandler<ShowUIChangedEventArgs>(events_ShowUIChanged);
							events.LocationChanged -= new EventHandler<EventArgs>(events_LocationChanged);
						}
					}

					node.Remove();

					// Removing the last child also removes the root and clears Dirty; any other
					// removal sets Dirty.
					if (rootNode.Nodes.Count == 0)
					{
						// tree view is now empty so goodbye
						rootNode.Remove();

						// root node is no longer needed
						rootNode = null;

						// reset dirty flag
						Program.Instance.MainForm.Dirty = false;
					}
					else
					{
						// set dirty flag
						Program.Instance.MainForm.Dirty = true;
					}
				}
			}
			catch (Exception)
			{
				// catch silently
			}
		}

		/// <summary>
		/// Two flags select one of four keys; for example, shown and connected give
		/// FBlockShowUIPlay, while hidden and disconnected give FBlockHideUI.
		/// </summary>
		private string GetImageKey(FBlockInvoker fblock)
		{
			if (fblock.ShowUI)
			{
				if (fblock.IsConnected)
					return IconKeys.FBlockShowUIPlay.ToString();
				else
					return IconKeys.FBlockShowUI.ToString();
			}
			else
			{
				if (fblock.IsConnected)
					return IconKeys.FBlockHideUIPlay.ToString();
				else
					return IconKeys.FBlockHideUI.ToString();
			}
		}

		/// <summary>
		/// Matches the event sender against each node's accessor object. Returns null when nothing
		/// matches or on any exception, which includes a null rootNode.
		/// </summary>
		private TreeNode NodeFromSender(object sender)
		{
			try
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					FBlockInvoker fblock = (FBlockInvoker)node.Tag;
					if (fblock.IsValid && sender.Equals(fblock.GetAccessor()))
					{
						return node;
					}
				}
			}
			catch (Exception)
			{
			}
			return null;
		}

		/// <summary>
		/// "Selected" means the node's check mark, which is also drawn in bold. The new font is
		/// derived from the old one before the old one is disposed.
		/// </summary>
		private void SetSelected(TreeNode node, bool selected)
		{
			if (selected)
			{
				node.Checked = true;
				Font font = node.NodeFont;
				node.NodeFont = new Font(font, font.Style | FontStyle.Bold);
				font.Dispose();
				node.Text = node.Text; // this is a partial workaround as the bold font does not immediately show
			}
			else
			{
				node.Checked = false;
				Font font = node.NodeFont;
				node.NodeFont = new Font(font, font.Style & ~FontStyle.Bold);
				font.Dispose();
				node.Text = node.Text; // this is a partial workaround as the bold font does not immediately show
			}

			// set dirty flag
			Program.Instance.MainForm.Dirty = true;
		}

		/// <summary>
		/// Keeps the saved location only if the whole window rectangle fits inside one screen. For
		/// example, a window saved at (3000, 100) on a screen that is no longer present is placed
		/// at (50, 50).
		/// </summary>
		private Point BoundsToScreen(Point location, Size size)
		{
			Rectangle bounds = new Rectangle(location, size);

			foreach (Screen s in Screen.AllScreens)
			{
				if (s.Bounds.Contains(bounds))
				{
					return bounds.Location;
				}
			}

			return new Point(50, 50);
		}

		#endregion Private functions

		#region FBlock event handlers

		/// <summary>
		/// Refreshes the icon, logs using the node's current label, reselects through UpdateParent
		/// and marks the form dirty.
		/// </summary>
		private void events_Connected(object sender, EventArgs args)
		{
			TreeNode node = NodeFromSender(sender);
			if (node != null)
			{
				// determine node icon
				node.ImageKey = GetImageKey((FBlockInvoker)node.Tag);
				node.SelectedImageKey = node.ImageKey;

				// store reason
				if (reportSinkPanel != null)
				{
					reportSinkPanel.Message("Module [" + node.Text + "] has been connected.",
						"FBlockManager", "Event");
				}

				UpdateParent();

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;
			}
		}

		/// <summary>
		/// Mirror of events_Connected; GetImageKey reads the invoker's current state, so the same
		/// call yields the disconnected icon.
		/// </summary>
		private void events_Disconnected(object sender, EventArgs args)
		{
			TreeNode node = NodeFromSender(sender);
			if (node != null)
			{
				// determine node icon
				node.ImageKey = GetImageKey((FBlockInvoker)node.Tag);
				node.SelectedImageKey = node.ImageKey;

				// store reason
				if (reportSinkPanel != null)
				{
					reportSinkPanel.Message("Module [" + node.Text + "] has been disconnected.",
						"FBlockManager", "Event");
				}

				UpdateParent();

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;
			}
		}

		/// <summary>
		/// The instance ID does not affect the icon or the saved entries, so only a message and a
		/// selection refresh follow, and Dirty is left unchanged.
		/// </summary>
		private void events_InstanceIDChanged(object sender, InstanceIDChangedEventArgs args)
		{
			TreeNode node = NodeFromSender(sender);
			if (node != null)
			{
				// store reason
				if (reportSinkPanel != null)
				{
					reportSinkPanel.Message("Module [" + node.Text + "] uses instance ID " +
						args.InstanceID + ".", "FBlockManager", "Event");
				}

				UpdateParent();
			}
		}

		/// <summary>
		/// Only the four listed states produce a message; any other state still refreshes the icon
		/// and sets Dirty.
		/// </summary>
		private void events_ShowUIChanged(object sender, ShowUIChangedEventArgs args)
		{
			TreeNode node = NodeFromSender(sender);
			if (node != null)
			{
				// determine node icon
				node.ImageKey = GetImageKey((FBlockInvoker)node.Tag);
				node.SelectedImageKey = node.ImageKey;

				// store reason
				if (reportSinkPanel != null)
				{
					if (args.StateUI == ShowUIChangedEventArgs.ShowState.Normal)
					{
						reportSinkPanel.Message("Form of module [" + node.Text + "] is shown.",
							"FBlockManager", "Event");
					}
					else if (args.StateUI == ShowUIChangedEventArgs.ShowState.Hidden)
					{
						reportSinkPanel.Message("Form of module [" + node.Text + "] is hidden.",
							"FBlockManager", "Event");
					}
					else if (args.StateUI == ShowUIChangedEventArgs.ShowState.Minimized)
					{
						reportSinkPanel.Message("Form of module [" + node.Text + "] is minimized.",
							"FBlockManager", "Event");
					}
					else if (args.StateUI == ShowUIChangedEventArgs.ShowState.Maximized)
					{
						reportSinkPanel.Message("Form of module [" + node.Text + "] is maximized.",
							"FBlockManager", "Event");
					}
				}

				UpdateParent();

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;
			}
		}

		/// <summary>
		/// Only marks the form dirty; the location itself is read from the invoker's form when the
		/// project is saved.
		/// </summary>
		private void events_LocationChanged(object sender, EventArgs args)
		{
			TreeNode node = NodeFromSender(sender);
			if (node != null)
			{
				// set dirty flag
				Program.Instance.MainForm.Dirty = true;
			}
		}

		#endregion FBlock event handlers

		#region TreeView event handlers

		/// <summary>
		/// A right-click makes the clicked node current so the Current menu commands act on it.
		/// Ctrl plus left-click toggles the check mark on module nodes, never on the root.
		/// </summary>
		private void FBlockTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs args)
		{
			if (args.Button == MouseButtons.Right)
			{
				SelectedNode = args.Node;
			}

			// ToggleMark
			if (args.Button == MouseButtons.Left && Control.ModifierKeys == Keys.Control)
			{
				TreeNode node = args.Node;
				if (!node.Equals(rootNode))
				{
					SetSelected(node, !node.Checked);
				}
			}
		}

		/// <summary>
		/// Does nothing on the root, on nodes without an invoker, or when the setting is neither of
		/// the two actions.
		/// </summary>
		private void FBlockTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs args)
		{
			// right mouse button is reserved for selecting a node

			if (!args.Node.Equals(rootNode) && args.Node.Tag != null)
			{
				FBlockInvoker fblock = (FBlockInvoker)args.Node.Tag;

				if (ApplicationSettings.Instance.DoubleClickAction == DoubleClickAction.ToggleConnectState)
				{
					if (fblock.IsConnected)
					{
						fblock.Disconnect();
					}
					else
					{
						fblock.Connect();
					}

					// set dirty flag
					Program.Instance.MainForm.Dirty = true;

					return;
				}
				else if (ApplicationSettings.Instance.DoubleClickAction == DoubleClickAction.ToggleUIVisibility)
				{
					fblock.ShowUI = !fblock.ShowUI;

					// set dirty flag
					Program.Instance.MainForm.Dirty = true;

					return;
				}
			}
		}

		/// <summary>
		/// Any drag start makes the node current, but a drag-drop operation begins only with Ctrl
		/// held. DoDragDrop blocks until the drop ends.
		/// </summary>
		private void FBlockTreeView_ItemDrag(object sender, ItemDragEventArgs args)
		{
			dragNode = (TreeNode)args.Item;
			SelectedNode = dragNode;
			if (Control.ModifierKeys == Keys.Control)
			{
				// The payload is just the node's text; DragDrop moves dragNode and ignores the
				// payload.
				DoDragDrop(args.Item.ToString(), DragDropEffects.Move);
			}
			// The drop has been handled once DoDragDrop returns, so text dropped later from
			// elsewhere moves no node.
			dragNode = null;
		}

		/// <summary>
		/// Any data with a text format is accepted as a move, including text from outside the
		/// control.
		/// </summary>
		private void FBlockTreeView_DragEnter(object sender, DragEventArgs args)
		{
			if (args.Data.GetDataPresent(DataFormats.Text))
			{
				args.Effect = DragDropEffects.Move;

				dragging = true;
			}
			else
			{
				args.Effect = DragDropEffects.None;

				dragging = false;
			}
		}

		/// <summary>
		/// Making the node under the pointer current highlights the drop target while the drag
		/// moves.
		/// </summary>
		private void FBlockTreeView_DragOver(object sender, DragEventArgs args)
		{
			// ensure node is visible
			TreeNode node = GetNodeAt(PointToClient(new Point(args.X, args.Y)));
			if (node != null)
			{
				SelectedNode = node;
			}
		}

		/// <summary>
		/// Moves only a direct child of the root. For example, with order A B C D, dropping A
		/// (index 0) onto C (index 2) removes A first, so inserting at 2 gives B C A D. A downward
		/// move lands after the target and an upward move lands before it.
		/// </summary>
		private void FBlockTreeView_DragDrop(object sender, DragEventArgs args)
		{
			// drop target
			TreeNode dropNode = GetNodeAt(PointToClient(new Point(args.X, args.Y)));

			if (rootNode != null && dropNode != null && dragNode != null && dragNode.Parent == rootNode)
			{
				// determine indices
				int source = dragNode.Index;
				int target = dropNode.Index;

				// move nodes
				rootNode.Nodes.RemoveAt(source);
				rootNode.Nodes.Insert(target, dragNode);

				// reselect
				SelectedNode = dragNode;
				// Reapplies the node's existing check state, which rebuilds its font and sets
				// Dirty.
				SetSelected(dragNode, dragNode.Checked);

				// repaint
				Invalidate();
			}

			dragging = false;
		}

		/// <summary>
		/// Current items need a current node other than the root, Selected items need at least one
		/// checked child, and the group items need any node.
		/// </summary>
		private void ContextMenu_Opening(object sender, CancelEventArgs args)
		{
			// The right-clicked node becomes current before the items are worked out. Mono opens
			// the menu before it raises NodeMouseClick.
			TreeNode clickedNode = GetNodeAt(PointToClient(Cursor.Position));
			if (clickedNode != null)
				SelectedNode = clickedNode;

			// determine enabled features

			bool nodeAvailable = false;
			if (Nodes.Count == 0)
				nodeAvailable = false;
			else
				nodeAvailable = true;

			bool nodeSelected = false;
			// nodeSelected is also true when no node is current, so it is always combined with
			// selectionAvailable.
			if (SelectedNode == rootNode)
				nodeSelected = false;
			else
				nodeSelected = true;

			bool selectionAvailable = false;
			if (SelectedNode == null)
				selectionAvailable = false;
			else
				selectionAvailable = true;

			bool selectionValid = false;
			// Stops at the first checked child, because one is enough to enable the Selected
			// items.
			for (int index = 0; (rootNode != null) && (index < rootNode.Nodes.Count) && !selectionValid; index++)
			{
				if (rootNode.Nodes[index].Checked) selectionValid = true;
			}

			// visibility

			menuConnect.Enabled = nodeAvailable;
			menuDisconnect.Enabled = nodeAvailable;
			menuShowUI.Enabled = nodeAvailable;
			menuHideUI.Enabled = nodeAvailable;
			menuSelectAll.Enabled = nodeAvailable;
			menuDeselectAll.Enabled = nodeAvailable;
			menuRemove.Enabled = nodeAvailable;

			menuRemoveCurrent.Enabled = selectionAvailable && nodeSelected;
			menuSelect.Enabled = selectionAvailable && nodeSelected;
			menuDeselect.Enabled = selectionAvailable && nodeSelected;

			menuConnectCurrent.Enabled = selectionAvailable && nodeSelected;
			menuDisconnectCurrent.Enabled = selectionAvailable && nodeSelected;
			menuShowUICurrent.Enabled = selectionAvailable && nodeSelected;
			menuHideUICurrent.Enabled = selectionAvailable && nodeSelected;

			menuConnectSelected.Enabled = selectionValid;
			menuDisconnectSelected.Enabled = selectionValid;
			menuShowUISelected.Enabled = selectionValid;
			menuHideUISelected.Enabled = selectionValid;
			menuRemoveSelected.Enabled = selectionValid;
		}

		/// <summary>
		/// One handler serves the three Connect sub-items and dispatches on the sender's identity.
		/// Dirty is set even when nothing changes.
		/// </summary>
		private void MenuConnect_Click(object sender, EventArgs args)
		{
			Program.Instance.MainForm.Redraw();

			if (sender.Equals(menuConnectCurrent))
			{
				if (SelectedNode != null && SelectedNode.Tag != null)
				{
					FBlockInvoker fblock = (FBlockInvoker)SelectedNode.Tag;
					fblock.Connect();
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
			else if (sender.Equals(menuConnectSelected))
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Checked && node.Tag != null)
					{
						FBlockInvoker fblock = (FBlockInvoker)node.Tag;
						fblock.Connect();
					}
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
			else if (sender.Equals(menuConnectAll))
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Tag != null)
					{
						FBlockInvoker fblock = (FBlockInvoker)node.Tag;
						fblock.Connect();
					}
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
		}

		/// <summary>
		/// Same dispatch as MenuConnect_Click, but calls Disconnect.
		/// </summary>
		private void MenuDisconnect_Click(object sender, EventArgs args)
		{
			Program.Instance.MainForm.Redraw();

			if (sender.Equals(menuDisconnectCurrent))
			{
				if (SelectedNode != null && SelectedNode.Tag != null)
				{
					FBlockInvoker fblock = (FBlockInvoker)SelectedNode.Tag;
					fblock.Disconnect();
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
			else if (sender.Equals(menuDisconnectSelected))
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Checked && node.Tag != null)
					{
						FBlockInvoker fblock = (FBlockInvoker)node.Tag;
						fblock.Disconnect();
					}
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
			else if (sender.Equals(menuDisconnectAll))
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Tag != null)
					{
						FBlockInvoker fblock = (FBlockInvoker)node.Tag;
						fblock.Disconnect();
					}
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
		}

		/// <summary>
		/// Same dispatch as MenuConnect_Click, but shows each form.
		/// </summary>
		private void MenuShowUI_Click(object sender, EventArgs args)
		{
			Program.Instance.MainForm.Redraw();

			if (sender.Equals(menuShowUICurrent))
			{
				if (SelectedNode != null && SelectedNode.Tag != null)
				{
					FBlockInvoker fblock = (FBlockInvoker)SelectedNode.Tag;
					fblock.ShowUI = true;
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
			else if (sender.Equals(menuShowUISelected))
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Checked && node.Tag != null)
					{
						FBlockInvoker fblock = (FBlockInvoker)node.Tag;
						fblock.ShowUI = true;
					}
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
			else if (sender.Equals(menuShowUIAll))
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Tag != null)
					{
						FBlockInvoker fblock = (FBlockInvoker)node.Tag;
						fblock.ShowUI = true;
					}
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
		}

		/// <summary>
		/// Same dispatch as MenuConnect_Click, but hides each form.
		/// </summary>
		private void MenuHideUI_Click(object sender, EventArgs args)
		{
			Program.Instance.MainForm.Redraw();

			if (sender.Equals(menuHideUICurrent))
			{
				if (SelectedNode != null && SelectedNode.Tag != null)
				{
					FBlockInvoker fblock = (FBlockInvoker)SelectedNode.Tag;
					fblock.ShowUI = false;
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
			else if (sender.Equals(menuHideUISelected))
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Checked && node.Tag != null)
					{
						FBlockInvoker fblock = (FBlockInvoker)node.Tag;
						fblock.ShowUI = false;
					}
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
			else if (sender.Equals(menuHideUIAll))
			{
				foreach (TreeNode node in rootNode.Nodes)
				{
					if (node.Tag != null)
					{
						FBlockInvoker fblock = (FBlockInvoker)node.Tag;
						fblock.ShowUI = false;
					}
				}

				// set dirty flag
				Program.Instance.MainForm.Dirty = true;

				return;
			}
		}

		/// <summary>
		/// ContextMenu_Opening enables this item only when the current node is a module node.
		/// </summary>
		private void MenuSelect_Click(object sender, EventArgs args)
		{
			Program.Instance.MainForm.Redraw();

			TreeNode node = SelectedNode;
			if (!node.Equals(rootNode))
			{
				SetSelected(node, true);
			}
		}

		private void MenuDeselect_Click(object sender, EventArgs args)
		{
			Program.Instance.MainForm.Redraw();

			TreeNode node = SelectedNode;
			if (!node.Equals(rootNode))
			{
				SetSelected(node, false);
			}
		}

		/// <summary>
		/// Each SetSelected call sets Dirty, and this one also bolds every child.
		/// </summary>
		private void MenuSelectAll_Click(object sender, EventArgs args)
		{
			Program.Instance.MainForm.Redraw();

			foreach (TreeNode node in rootNode.Nodes)
			{
				SetSelected(node, true);
			}
		}

		private void MenuDeselectAll_Click(object sender, EventArgs args)
		{
			Program.Instance.MainForm.Redraw();

			foreach (TreeNode node in rootNode.Nodes)
			{
				SetSelected(node, false);
			}
		}

		private void MenuRemove_Click(object sender, EventArgs args)
		{
			Program.Instance.MainForm.Redraw();

			if (sender.Equals(menuRemoveCurrent))
			{
				// The following sibling, or the root when there is none, is captured before
				// deletion, since the current node is detached afterwards.
				TreeNode select = SelectedNode.NextNode;

				if (select == null)
				{
					select = rootNode;
				}

				DelItem(SelectedNode);
				SelectedNode = select;

				return;
			}
			else if (sender.Equals(menuRemoveSelected))
			{
				// Advances through a saved next reference only for deleted nodes; unchecked nodes
				// are stepped over directly.
				for (TreeNode node = rootNode.FirstNode; node != null; )
				{
					if (node.Checked)
					{
						TreeNode next = node.NextNode;
						DelItem(node);
						node = next;
					}
					else
					{
						node = node.NextNode;
					}
				}

				return;
			}
			else if (sender.Equals(menuRemoveAll))
			{
				// Same walk as CloseProject, but the project path and settings are kept.
				for (TreeNode node = rootNode.FirstNode; node != null; )
				{
					TreeNode next = node.NextNode;
					DelItem(node);
					node = next;
				}

				return;
			}
		}

		#endregion TreeView event handlers

		#region Initialization

		/// <summary>
		/// Initialize FBlockTreeView component.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
			this.menuConnect = new System.Windows.Forms.ToolStripMenuItem();
			this.menuConnectCurrent = new System.Windows.Forms.ToolStripMenuItem();
			this.menuConnectSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.menuConnectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDisconnect = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDisconnectCurrent = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDisconnectSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDisconnectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.menuShowUI = new System.Windows.Forms.ToolStripMenuItem();
			this.menuShowUICurrent = new System.Windows.Forms.ToolStripMenuItem();
			this.menuShowUISelected = new System.Windows.Forms.ToolStripMenuItem();
			this.menuShowUIAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHideUI = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHideUICurrent = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHideUISelected = new System.Windows.Forms.ToolStripMenuItem();
			this.menuHideUIAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.menuSelect = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRemoveCurrent = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRemoveSelected = new System.Windows.Forms.ToolStripMenuItem();
			this.menuRemoveAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDeselectAll = new System.Windows.Forms.ToolStripMenuItem();
			this.menuDeselect = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuConnect,
			this.menuDisconnect,
			this.menuSeparator1,
			this.menuShowUI,
			this.menuHideUI,
			this.menuSeparator2,
			this.menuSelect,
			this.menuDeselect,
			this.menuSelectAll,
			this.menuDeselectAll,
			this.menuSeparator3,
			this.menuRemove});
			this.contextMenu.Name = "contextMenu";
			this.contextMenu.Size = new System.Drawing.Size(141, 198);
			this.contextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_Opening);
			// 
			// menuConnect
			// 
			this.menuConnect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuConnectCurrent,
			this.menuConnectSelected,
			this.menuConnectAll});
			this.menuConnect.Image = global::fblock.manager.Properties.Resources.FBlockConnect;
			this.menuConnect.Name = "menuConnect";
			this.menuConnect.Size = new System.Drawing.Size(140, 22);
			this.menuConnect.Text = "Connect";
			// 
			// menuConnectCurrent
			// 
			this.menuConnectCurrent.Image = global::fblock.manager.Properties.Resources.FormSingle;
			this.menuConnectCurrent.Name = "menuConnectCurrent";
			this.menuConnectCurrent.Size = new System.Drawing.Size(126, 22);
			this.menuConnectCurrent.Text = "Current";
			this.menuConnectCurrent.Click += new System.EventHandler(this.MenuConnect_Click);
			// 
			// menuConnectSelected
			// 
			this.menuConnectSelected.Image = global::fblock.manager.Properties.Resources.FormDouble;
			this.menuConnectSelected.Name = "menuConnectSelected";
			this.menuConnectSelected.Size = new System.Drawing.Size(126, 22);
			this.menuConnectSelected.Text = "Selected";
			this.menuConnectSelected.Click += new System.EventHandler(this.MenuConnect_Click);
			// 
			// menuConnectAll
			// 
			this.menuConnectAll.Image = global::fblock.manager.Properties.Resources.FormCascade;
			this.menuConnectAll.Name = "menuConnectAll";
			this.menuConnectAll.Size = new System.Drawing.Size(126, 22);
			this.menuConnectAll.Text = "All";
			this.menuConnectAll.Click += new System.EventHandler(this.MenuConnect_Click);
			// 
			// menuDisconnect
			// 
			this.menuDisconnect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuDisconnectCurrent,
			this.menuDisconnectSelected,
			this.menuDisconnectAll});
			this.menuDisconnect.Image = global::fblock.manager.Properties.Resources.FBlockDisconnect;
			this.menuDisconnect.Name = "menuDisconnect";
			this.menuDisconnect.Size = new System.Drawing.Size(140, 22);
			this.menuDisconnect.Text = "Disconnect";
			// 
			// menuDisconnectCurrent
			// 
			this.menuDisconnectCurrent.Image = global::fblock.manager.Properties.Resources.FormSingle;
			this.menuDisconnectCurrent.Name = "menuDisconnectCurrent";
			this.menuDisconnectCurrent.Size = new System.Drawing.Size(126, 22);
			this.menuDisconnectCurrent.Text = "Current";
			this.menuDisconnectCurrent.Click += new System.EventHandler(this.MenuDisconnect_Click);
			// 
			// menuDisconnectSelected
			// 
			this.menuDisconnectSelected.Image = global::fblock.manager.Properties.Resources.FormDouble;
			this.menuDisconnectSelected.Name = "menuDisconnectSelected";
			this.menuDisconnectSelected.Size = new System.Drawing.Size(126, 22);
			this.menuDisconnectSelected.Text = "Selected";
			this.menuDisconnectSelected.Click += new System.EventHandler(this.MenuDisconnect_Click);
			// 
			// menuDisconnectAll
			// 
			this.menuDisconnectAll.Image = global::fblock.manager.Properties.Resources.FormCascade;
			this.menuDisconnectAll.Name = "menuDisconnectAll";
			this.menuDisconnectAll.Size = new System.Drawing.Size(126, 22);
			this.menuDisconnectAll.Text = "All";
			this.menuDisconnectAll.Click += new System.EventHandler(this.MenuDisconnect_Click);
			// 
			// menuSeparator1
			// 
			this.menuSeparator1.Name = "menuSeparator1";
			this.menuSeparator1.Size = new System.Drawing.Size(137, 6);
			// 
			// menuShowUI
			// 
			this.menuShowUI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuShowUICurrent,
			this.menuShowUISelected,
			this.menuShowUIAll});
			this.menuShowUI.Image = global::fblock.manager.Properties.Resources.FBlockShowUI;
			this.menuShowUI.Name = "menuShowUI";
			this.menuShowUI.Size = new System.Drawing.Size(140, 22);
			this.menuShowUI.Text = "Show UI";
			// 
			// menuShowUICurrent
			// 
			this.menuShowUICurrent.Image = global::fblock.manager.Properties.Resources.FormSingle;
			this.menuShowUICurrent.Name = "menuShowUICurrent";
			this.menuShowUICurrent.Size = new System.Drawing.Size(126, 22);
			this.menuShowUICurrent.Text = "Current";
			this.menuShowUICurrent.Click += new System.EventHandler(this.MenuShowUI_Click);
			// 
			// menuShowUISelected
			// 
			this.menuShowUISelected.Image = global::fblock.manager.Properties.Resources.FormDouble;
			this.menuShowUISelected.Name = "menuShowUISelected";
			this.menuShowUISelected.Size = new System.Drawing.Size(126, 22);
			this.menuShowUISelected.Text = "Selected";
			this.menuShowUISelected.Click += new System.EventHandler(this.MenuShowUI_Click);
			// 
			// menuShowUIAll
			// 
			this.menuShowUIAll.Image = global::fblock.manager.Properties.Resources.FormCascade;
			this.menuShowUIAll.Name = "menuShowUIAll";
			this.menuShowUIAll.Size = new System.Drawing.Size(126, 22);
			this.menuShowUIAll.Text = "All";
			this.menuShowUIAll.Click += new System.EventHandler(this.MenuShowUI_Click);
			// 
			// menuHideUI
			// 
			this.menuHideUI.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuHideUICurrent,
			this.menuHideUISelected,
			this.menuHideUIAll});
			this.menuHideUI.Image = global::fblock.manager.Properties.Resources.FBlockHideUI;
			this.menuHideUI.Name = "menuHideUI";
			this.menuHideUI.Size = new System.Drawing.Size(140, 22);
			this.menuHideUI.Text = "Hide UI";
			// 
			// menuHideUICurrent
			// 
			this.menuHideUICurrent.Image = global::fblock.manager.Properties.Resources.FormSingle;
			this.menuHideUICurrent.Name = "menuHideUICurrent";
			this.menuHideUICurrent.Size = new System.Drawing.Size(126, 22);
			this.menuHideUICurrent.Text = "Current";
			this.menuHideUICurrent.Click += new System.EventHandler(this.MenuHideUI_Click);
			// 
			// menuHideUISelected
			// 
			this.menuHideUISelected.Image = global::fblock.manager.Properties.Resources.FormDouble;
			this.menuHideUISelected.Name = "menuHideUISelected";
			this.menuHideUISelected.Size = new System.Drawing.Size(126, 22);
			this.menuHideUISelected.Text = "Selected";
			this.menuHideUISelected.Click += new System.EventHandler(this.MenuHideUI_Click);
			// 
			// menuHideUIAll
			// 
			this.menuHideUIAll.Image = global::fblock.manager.Properties.Resources.FormCascade;
			this.menuHideUIAll.Name = "menuHideUIAll";
			this.menuHideUIAll.Size = new System.Drawing.Size(126, 22);
			this.menuHideUIAll.Text = "All";
			this.menuHideUIAll.Click += new System.EventHandler(this.MenuHideUI_Click);
			// 
			// menuSeparator2
			// 
			this.menuSeparator2.Name = "menuSeparator2";
			this.menuSeparator2.Size = new System.Drawing.Size(137, 6);
			// 
			// menuSelect
			// 
			this.menuSelect.Image = global::fblock.manager.Properties.Resources.TickSingle;
			this.menuSelect.Name = "menuSelect";
			this.menuSelect.Size = new System.Drawing.Size(140, 22);
			this.menuSelect.Text = "Select";
			this.menuSelect.Click += new System.EventHandler(this.MenuSelect_Click);
			// 
			// menuDeselect
			// 
			this.menuDeselect.Image = global::fblock.manager.Properties.Resources.TickSingleMinus;
			this.menuDeselect.Name = "menuDeselect";
			this.menuDeselect.Size = new System.Drawing.Size(140, 22);
			this.menuDeselect.Text = "Deselect";
			this.menuDeselect.Click += new System.EventHandler(this.MenuDeselect_Click);
			// 
			// menuSelectAll
			// 
			this.menuSelectAll.Image = global::fblock.manager.Properties.Resources.TickDouble;
			this.menuSelectAll.Name = "menuSelectAll";
			this.menuSelectAll.Size = new System.Drawing.Size(140, 22);
			this.menuSelectAll.Text = "Select All";
			this.menuSelectAll.Click += new System.EventHandler(this.MenuSelectAll_Click);
			// 
			// menuDeselectAll
			// 
			this.menuDeselectAll.Image = global::fblock.manager.Properties.Resources.TickDoubleMinus;
			this.menuDeselectAll.Name = "menuDeselectAll";
			this.menuDeselectAll.Size = new System.Drawing.Size(140, 22);
			this.menuDeselectAll.Text = "Deselect All";
			this.menuDeselectAll.Click += new System.EventHandler(this.MenuDeselectAll_Click);
			// 
			// menuSeparator3
			// 
			this.menuSeparator3.Name = "menuSeparator3";
			this.menuSeparator3.Size = new System.Drawing.Size(137, 6);
			// 
			// menuRemove
			// 
			this.menuRemove.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.menuRemoveCurrent,
			this.menuRemoveSelected,
			this.menuRemoveAll});
			this.menuRemove.Image = global::fblock.manager.Properties.Resources.Delete;
			this.menuRemove.Name = "menuRemove";
			this.menuRemove.Size = new System.Drawing.Size(140, 22);
			this.menuRemove.Text = "Remove";
			// 
			// menuRemoveCurrent
			// 
			this.menuRemoveCurrent.Image = global::fblock.manager.Properties.Resources.FormSingle;
			this.menuRemoveCurrent.Name = "menuRemoveCurrent";
			this.menuRemoveCurrent.Size = new System.Drawing.Size(126, 22);
			this.menuRemoveCurrent.Text = "Current";
			this.menuRemoveCurrent.Click += new System.EventHandler(this.MenuRemove_Click);
			// 
			// menuRemoveSelected
			// 
			this.menuRemoveSelected.Image = global::fblock.manager.Properties.Resources.FormDouble;
			this.menuRemoveSelected.Name = "menuRemoveSelected";
			this.menuRemoveSelected.Size = new System.Drawing.Size(126, 22);
			this.menuRemoveSelected.Text = "Selected";
			this.menuRemoveSelected.Click += new System.EventHandler(this.MenuRemove_Click);
			// 
			// menuRemoveAll
			// 
			this.menuRemoveAll.Image = global::fblock.manager.Properties.Resources.FormCascade;
			this.menuRemoveAll.Name = "menuRemoveAll";
			this.menuRemoveAll.Size = new System.Drawing.Size(126, 22);
			this.menuRemoveAll.Text = "All";
			this.menuRemoveAll.Click += new System.EventHandler(this.MenuRemove_Click);
			// 
			// FBlockTreeView
			// 
			this.AllowDrop = true;
			this.ContextMenuStrip = this.contextMenu;
			this.HideSelection = false;
			this.LineColor = System.Drawing.Color.Black;
			this.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.FBlockTreeView_NodeMouseDoubleClick);
			this.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.FBlockTreeView_NodeMouseClick);
			this.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.FBlockTreeView_ItemDrag);
			this.DragEnter += new System.Windows.Forms.DragEventHandler(this.FBlockTreeView_DragEnter);
			this.DragOver += new System.Windows.Forms.DragEventHandler(this.FBlockTreeView_DragOver);
			this.DragDrop += new System.Windows.Forms.DragEventHandler(this.FBlockTreeView_DragDrop);
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Post initialize FBlockTreeView component.
		/// </summary>
		private void PostInitializeComponent()
		{
			this.ImageList = new ImageList();

			ImageList.Images.Add(IconKeys.FBlockRoot.ToString(), Properties.Resources.FBlockRoot);
			ImageList.Images.Add(IconKeys.FBlockShowUI.ToString(), Properties.Resources.FBlockShowUI);
			ImageList.Images.Add(IconKeys.FBlockShowUIPlay.ToString(), Properties.Resources.FBlockShowUIPlay);
			ImageList.Images.Add(IconKeys.FBlockHideUI.ToString(), Properties.Resources.FBlockHideUI);
			ImageList.Images.Add(IconKeys.FBlockHideUIPlay.ToString(), Properties.Resources.FBlockHideUIPlay);

			this.contextMenu.RenderMode = ToolStripRenderMode.System;
			this.contextMenu.Renderer = new System.Windows.Forms.ToolStripProfessionalRenderer(new CustomColorTable());
		}
		
		/// <summary>
		/// The image keys are the ToString() names of these members, shared by
		/// PostInitializeComponent and GetImageKey, so renaming a member changes the key strings;
		/// the numeric values are not used.
		/// </summary>
		private enum IconKeys
		{
			FBlockRoot = 1,
			FBlockShowUI,
			FBlockShowUIPlay,
			FBlockHideUI,
			FBlockHideUIPlay,
		}	

		#endregion Initialization
	}
}
