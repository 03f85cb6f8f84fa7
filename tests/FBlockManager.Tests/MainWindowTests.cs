/*
 * Drives the manager's main window in process. The constructor runs Program.Instance.Initialize
 * with a log file option, and each test then opens projects, clicks menu items, and reads back the
 * tree, the report list, the log and the files written. Helpers reach controls by name through
 * FormControls.Find, build project entries for the sample module, and answer modal dialogs from an
 * Application.Idle handler that must be registered before the click that opens them.
 * Program.Instance and ApplicationSettings.Instance are shared by all tests, so the constructor
 * deletes the stored configuration first, and Dispose closes the window, runs Cleanup and deletes
 * the log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using fblock.manager;
using Xunit;

namespace fblock.tests
{
    /// <summary>
    /// The manager's main window as Program.Initialize builds it, with the sample module.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private readonly string folder = Paths.NewFolder();
        private readonly string log;
        private readonly MainForm form;

        public MainWindowTests()
        {
            // Deleting the stored configuration before Initialize lets every test start with no
            // configuration file on disk.
            File.Delete(ApplicationSettings.Configuration);
            // option values end at the next '/', so the log file is named relative to the current folder
            string name = "manager-" + Guid.NewGuid().ToString("N") + ".log";
            log = Path.GetFullPath(name);
            Assert.True(Program.Instance.Initialize(new CommandLineParser(new[] { "/logfile", name })));
            form = Program.Instance.MainForm;
        }

        public void Dispose()
        {
            // A test may already have closed the window, as the message test does, so Close is
            // only called on a live form. Dirty is cleared first so closing does not depend on
            // what the test changed.
            if (!form.IsDisposed)
            {
                form.Dirty = false;
                form.Close();
            }
            Program.Instance.Cleanup();
            File.Delete(log);
        }

        private FBlockTreeView Tree
        {
            get { return FormControls.Find<FBlockTreeView>(form, "treeView"); }
        }

        private FBlockInvoker Module(int index)
        {
            // Modules are the children of the single root node, and each node's Tag holds its
            // FBlockInvoker. Index 0 is the project's first entry.
            return (FBlockInvoker)Tree.Nodes[0].Nodes[index].Tag;
        }

        private List<string> Reports()
        {
            ListView list = form.ReportSink.ReportListView;
            // The list is virtual, so rows come from Items by index up to VirtualListSize. The
            // fifth column is the one the tests compare with report descriptions.
            return Enumerable.Range(0, list.VirtualListSize).Select(i => list.Items[i].SubItems[4].Text).ToList();
        }

        /// <summary>
        /// Every entry points at the sample module under the same name; only the position and the
        /// three flags vary.
        /// </summary>
        private static ProjectEntry Entry(Point location, bool showUI, bool connected, bool selected)
        {
            ProjectEntry entry = new ProjectEntry();
            entry.Name = "FBlock 18193 (0x4711)";
            entry.Assembly = Paths.SampleModule;
            entry.Location = location;
            entry.ShowUI = showUI;
            entry.Connected = connected;
            entry.Selected = selected;
            return entry;
        }

        /// <summary>
        /// Writes the entries to project.fblock in the test folder and shows the window with it as
        /// the command line project. DoEvents lets the window work through its pending messages, so
        /// the tests can read the opened project as soon as this returns.
        /// </summary>
        private string OpenProject(params ProjectEntry[] entries)
        {
            string file = Path.Combine(folder, "project.fblock");
            ProjectSerializer serializer = new ProjectSerializer(null);
            serializer.Settings = new ProjectSettings();
            serializer.Settings.ProjectEntrys.AddRange(entries);
            Assert.True(serializer.Serialize(file));

            // as "FBlockManager.exe project.fblock" does
            form.CommandLineProject = file;
            form.Show();
            Application.DoEvents();
            return file;
        }

        private ToolStripItem FileMenu(string text)
        {
            // The first top-level menu item is the file menu. Items are matched by their exact
            // text, ampersand included, and Single fails if none or several match.
            ToolStripMenuItem menu = (ToolStripMenuItem)form.MainMenuStrip.Items[0];
            return menu.DropDownItems.Cast<ToolStripItem>().Single(item => item.Text == text);
        }

        private IntPtr Send(int message, int lParam)
        {
            // WndProc is protected, so it is called through reflection. It takes the Message by
            // reference, and Invoke writes the changed struct back into args, which is where
            // Result is read from.
            object[] args = { Message.Create(form.Handle, message, IntPtr.Zero, new IntPtr(lParam)) };
            typeof(Form).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
            return ((Message)args[0]).Result;
        }

        /// <summary>
        /// Runs the action on the dialog of that class once it is open.
        /// </summary>
        private static void WhenOpen(string name, Action<Form> action)
        {
            EventHandler handler = null;
            // Idle fires whenever a message loop has nothing to do, including a modal dialog's
            // loop, so the handler sees the dialog once it is shown. It unhooks itself before
            // running the action, so the action runs once even if it opens another dialog.
            handler = delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.GetType().Name == name);
                if (dialog != null && dialog.Visible)
                {
                    Application.Idle -= handler;
                    action(dialog);
                }
            };
            Application.Idle += handler;
        }

        [Fact]
        public void OpeningAProjectShowsItsModule()
        {
            OpenProject(Entry(new Point(60, 70), true, false, false));

            Assert.Equal("FBlock 18193 (0x4711)", Tree.Nodes[0].Nodes[0].Text);
            Assert.Contains("Name:         FBlock 18193", FormControls.Find<FBlockTextBox>(form, "infoPane").Text);
            Assert.Contains("Initialization of [FBlock 18193] successful.", Reports());
            Assert.Equal(new Point(60, 70), Module(0).MainForm.Location);
            Assert.Equal("FBlock Manager - project.fblock", form.Text);

            FileMenu("&Close").PerformClick();
            Assert.Equal("", FormControls.Find<FBlockTextBox>(form, "infoPane").Text);
        }

        /// <summary>
        /// Types the names into the open file dialog and confirms it.
        /// </summary>
        private static void WhenFileDialogOpen(string names)
        {
            WhenOpen("DialogForm", dialog =>
            {
                // The second combo box takes the file names. Several names are each wrapped in
                // quotes and separated by a space, as in the import below.
                dialog.Controls.OfType<ComboBox>().ElementAt(1).Text = names;
                dialog.Controls.OfType<Button>().Single(button => button.Text == "Open" || button.Text == "Save").PerformClick();
            });
        }

        [Fact]
        public void AnImportWhereOneFileFailsCanStillBeSaved()
        {
            string junk = Path.Combine(folder, "junk.dll");
            File.WriteAllText(junk, "no assembly");
            form.Show();
            // The handler is set up before the click, since PerformClick opens the dialog modally
            // and only returns after it closes.
            WhenFileDialogOpen("\"" + Paths.SampleModule + "\" \"" + junk + "\"");
            FileMenu("Import from &File...").PerformClick();
            // The junk file gives no module, yet the import still adds the sample, and the save
            // below keeps that single entry.
            Assert.Equal("FBlock 18193 (0x4711)", Tree.Nodes[0].Nodes[0].Text);

            string file = Path.Combine(folder, "imported.fblock");
            WhenFileDialogOpen(file);
            FileMenu("&Save").PerformClick();

            Assert.Equal("FBlock Manager - imported.fblock", form.Text);
            ProjectSerializer serializer = new ProjectSerializer(null);
            Assert.True(serializer.Deserialize(file));
            Assert.Equal(Paths.SampleModule, Assert.Single(serializer.Settings.ProjectEntrys).Assembly);
        }

        [Fact]
        public void ConnectFromTheTreeMenuMakesTheProjectDirty()
        {
            OpenProject(Entry(new Point(60, 70), true, false, false));
            Assert.False(form.Dirty);

            // The first item of the tree's context menu is a submenu whose first entry connects.
            ToolStripMenuItem connect = (ToolStripMenuItem)Tree.ContextMenuStrip.Items[0];
            connect.DropDownItems[0].PerformClick();

            Assert.True(Module(0).IsConnected);
            Assert.True(form.Dirty);
            Assert.EndsWith("*", form.Text);
        }

        [Fact]
        public void SaveCloseAndOpenAgainBringsBackEveryEntry()
        {
            string file = OpenProject(Entry(new Point(60, 70), true, false, false), Entry(new Point(80, 90), false, true, true));
            // Moving the first module and connecting it on its own window are the changes that
            // Save has to pick up.
            Module(0).MainForm.Location = new Point(100, 110);
            // connected on the module's own window
            FormControls.Find<Button>(Module(0).MainForm, "btnConnect").PerformClick();

            FileMenu("&Save").PerformClick();
            Assert.False(form.Dirty);
            FileMenu("&Close").PerformClick();
            Assert.Empty(Tree.Nodes);
            // Reopening goes through the tree directly. The first entry comes back connected from
            // the button click, the second from its stored flag, and each window at its stored
            // location.
            Assert.True(Tree.OpenProject(file));

            Assert.Equal(2, Tree.Nodes[0].Nodes.Count);
            Assert.Equal(new[] { true, false }, new[] { Module(0).ShowUI, Module(1).ShowUI });
            Assert.Equal(new[] { true, true }, new[] { Module(0).IsConnected, Module(1).IsConnected });
            Assert.Equal(new[] { false, true }, new[] { Tree.Nodes[0].Nodes[0].Checked, Tree.Nodes[0].Nodes[1].Checked });
            Assert.Equal(new Point(100, 110), Module(0).MainForm.Location);
            Assert.Equal(new Point(80, 90), Module(1).MainForm.Location);
        }

        [Fact]
        public void AReportOfTheModuleReachesTheListAndTheLog()
        {
            OpenProject(Entry(new Point(60, 70), true, false, false));
            Form module = Module(0).MainForm;

            FormControls.Find<TextBox>(module, "txtReportDescription").Text = "sent by the module";
            FormControls.Find<RadioButton>(module, "radReportTypeWarning").Checked = true;
            // Apply on the module's own window sends the report through the manager's sink. The
            // sink both lists it and writes it to the log with its kind in brackets.
            FormControls.Find<Button>(module, "btnReportApply").PerformClick();

            Assert.Contains("sent by the module", Reports());
            // FileShare.ReadWrite lets the log be read while the manager may still hold it open
            // for writing.
            using (StreamReader reader = new StreamReader(new FileStream(log, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains("[WARNING] sent by the module", reader.ReadToEnd());
            }
        }

        [Fact]
        public void TheReportListFollowsNewReportsAndKeepsItsRowsAfterAClear()
        {
            // Fifteen modules send enough reports for more than 40 rows, so the list has room to
            // scroll.
            OpenProject(Enumerable.Range(0, 15).Select(i => Entry(new Point(60, 70), false, false, false)).ToArray());
            ListView list = form.ReportSink.ReportListView;

            // Auto Scroll is on by default
            Assert.True(list.VirtualListSize > 40);
            Assert.True(list.TopItem.Index > 0);

            // a scrolled list that shrinks shows its rows from the top
            ApplicationSettings.Instance.ReportMaxEntries = 5;
            form.ReportSink.ApplicationSettingsChanged();
            Assert.Equal(5, list.VirtualListSize);
            Assert.Equal(0, list.TopItem.Index);

            // With auto scroll switched off by this click, a clear followed by one message must
            // still leave a row at the top.
            form.ReportSink.ContextMenuStrip.Items["menuItemAutoscroll"].PerformClick();
            form.ReportSink.ContextMenuStrip.Items["menuItemClear"].PerformClick();
            form.ReportSink.Message("after the clear");

            Assert.Equal(1, list.VirtualListSize);
            Assert.NotNull(list.TopItem);
        }

        [Fact]
        public void RemovingTheLastModuleLeavesANodeCurrentForSelect()
        {
            OpenProject(Entry(new Point(60, 70), false, false, false), Entry(new Point(80, 90), false, false, false));
            // The last of the two modules is selected and then removed, so the tree has to settle
            // on another current node.
            Tree.SelectedNode = Tree.Nodes[0].Nodes[1];

            ToolStripMenuItem remove = (ToolStripMenuItem)Tree.ContextMenuStrip.Items["menuRemove"];
            remove.DropDownItems["menuRemoveCurrent"].PerformClick();

            Assert.Single(Tree.Nodes[0].Nodes);
            Assert.NotNull(Tree.SelectedNode);
            // Select must work with the new current node without throwing.
            Tree.ContextMenuStrip.Items["menuSelect"].PerformClick();
        }

        [Fact]
        public void ARightClickOnTheRootLeavesItInTheTree()
        {
            OpenProject(Enumerable.Range(0, 3).Select(i => Entry(new Point(60, 70), false, false, false)).ToArray());
            Tree.SelectedNode = Tree.Nodes[0].Nodes[1];

            // the menu opens where the pointer is, on the root node
            Point root = Tree.PointToScreen(Tree.Nodes[0].Bounds.Location + new Size(5, 5));
            Cursor.Position = root;
            Tree.ContextMenuStrip.Show(root);
            ToolStripMenuItem remove = (ToolStripMenuItem)Tree.ContextMenuStrip.Items["menuRemove"];
            remove.DropDownItems["menuRemoveCurrent"].PerformClick();
            Tree.ContextMenuStrip.Close();

            // Removing the current item with the root under the pointer removes nothing: the root
            // and all three modules stay.
            Assert.Equal(1, Tree.Nodes.Count);
            Assert.Equal(3, Tree.Nodes[0].Nodes.Count);
        }

        [Fact]
        public void InstanceMessagesGetTheirResultsAndCloseSavesFirst()
        {
            string file = OpenProject(Entry(new Point(60, 70), true, false, false));

            // Each message number gets its own result, and the second one also brings a minimized
            // window back to Normal.
            Assert.Equal(new IntPtr(0x4201), Send(0x8FFE, 0));
            form.WindowState = FormWindowState.Minimized;
            Assert.Equal(new IntPtr(0x4202), Send(0x8FFD, 0));
            Assert.Equal(FormWindowState.Normal, form.WindowState);

            // Connecting marks the project dirty, and the third message with lParam 1 ends with
            // the window disposed. The file read afterwards holds the connection, so the project
            // was saved before the close.
            Module(0).Connect();
            Assert.True(form.Dirty);
            Assert.Equal(new IntPtr(0x4203), Send(0x8FFC, 1));

            Assert.True(form.IsDisposed);
            ProjectSerializer serializer = new ProjectSerializer(null);
            Assert.True(serializer.Deserialize(file));
            Assert.True(serializer.Settings.ProjectEntrys[0].Connected);
        }

        [Fact]
        public void SplitDistancesComeFromTheSettingsAndAreSavedOnExit()
        {
            // The value is set in the shared settings before Execute builds and shows the window.
            // Execute only returns once the window closes, so the checks run inside the Idle
            // handler, and the Close there ends the run.
            ApplicationSettings.Instance.TreeSplitDistance = 150;
            int treeSplit = 0;
            WhenOpen("MainForm", window =>
            {
                treeSplit = form.TreeSplitDistance;
                FormControls.Find<SplitContainer>(form, "mainSplit").SplitterDistance = 200;
                form.Close();
            });

            Assert.True(Program.Instance.Execute(new CommandLineParser(new string[0])));

            Assert.Equal(150, treeSplit);
            // Closing wrote the settings file: the main split of 200 set above and the tree split
            // of 150 taken from the settings.
            XElement settings = XElement.Load(ApplicationSettings.Configuration);
            Assert.Equal("200", settings.Element("MainSplitDistance").Value);
            Assert.Equal("150", settings.Element("TreeSplitDistance").Value);
            ApplicationSettings.Instance.Deserialize();
            Assert.True(ApplicationSettings.Instance.Loaded);
        }

        [Fact]
        public void ApplicationSettingsReachTheSettingsAndTheWindow()
        {
            form.Show();
            // The logging dialog's handler is registered inside the outer one before btnLogging is
            // clicked, because that click blocks until the logging dialog closes. btnSave on the
            // outer dialog then closes it.
            WhenOpen("ApplicationSettingsDialog", dialog =>
            {
                FormControls.Find<NumericUpDown>(dialog, "numMaxMRUProjects").Value = 7;
                FormControls.Find<ComboBox>(dialog, "cmbDoubleClickAction").SelectedValue = DoubleClickAction.ToggleConnectState;
                FormControls.Find<ColorButton>(dialog, "btnInfoPaneForeground").Color = Color.Red;
                WhenOpen("LoggingDialog", logging =>
                {
                    FormControls.Find<CheckBox>(logging, "chkUseLabels").Checked = false;
                    FormControls.Find<Button>(logging, "btnSave").PerformClick();
                });
                FormControls.Find<Button>(dialog, "btnLogging").PerformClick();
                FormControls.Find<Button>(dialog, "btnSave").PerformClick();
            });

            FileMenu("Application Se&ttings...").PerformClick();

            // Each value changed in the dialogs reaches the shared settings. The foreground color
            // also reaches the info pane of the open window.
            Assert.Equal(7, ApplicationSettings.Instance.MRUMaxProjects);
            Assert.Equal(DoubleClickAction.ToggleConnectState, ApplicationSettings.Instance.DoubleClickAction);
            Assert.Equal(Color.Red.ToArgb(), ApplicationSettings.Instance.InfoPaneForeground);
            Assert.False(ApplicationSettings.Instance.Logging.Labels);
            Assert.Equal(Color.Red.ToArgb(), FormControls.Find<FBlockTextBox>(form, "infoPane").ForeColor.ToArgb());
        }

        [Fact]
        public void TheSettingsDialogWithoutAParentAssociatesProjectFiles()
        {
            // The dialog is built with a null parent and shown modally. ShowDialog returns OK
            // after btnSave is clicked inside the Idle handler.
            ApplicationSettingsDialog dialog = new ApplicationSettingsDialog(null);
            WhenOpen("ApplicationSettingsDialog", open =>
            {
                FormControls.Find<CheckBox>(open, "chkAssociateProjectFile").Checked = true;
                FormControls.Find<NumericUpDown>(open, "numReportMaxEntries").Value = 500;
                FormControls.Find<Button>(open, "btnSave").PerformClick();
            });

            Assert.Equal(DialogResult.OK, dialog.ShowDialog());

            Assert.True(FileAssociation.IsAssociated());
            Assert.Equal(500u, dialog.Settings.ReportMaxEntries);
            // The association is removed again so it does not outlast the test.
            FileAssociation.Remove(null);
        }

        [Fact]
        public void TheDesktopShortcutIsCreated()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            string shortcut = Path.Combine(desktop, AboutDialog.AssemblyProduct + ".lnk");
            // The desktop folder may not exist yet, and any earlier shortcut is deleted so the
            // file read below is the one just written.
            Directory.CreateDirectory(desktop);
            File.Delete(shortcut);
            form.Show();
            WhenOpen("ApplicationSettingsDialog", dialog =>
            {
                FormControls.Find<CheckBox>(dialog, "chkPutDesktopShortcut").Checked = true;
                FormControls.Find<Button>(dialog, "btnSave").PerformClick();
            });

            FileMenu("Application Se&ttings...").PerformClick();

            // The shortcut file holds the executable path as its whole text.
            Assert.Equal(Application.ExecutablePath, File.ReadAllText(shortcut));
            File.Delete(shortcut);
        }
    }
}
