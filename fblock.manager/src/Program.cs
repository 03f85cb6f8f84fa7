using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using IWshRuntimeLibrary;
using fblock.library;

namespace fblock.manager {
	/// <summary>
	/// This class is the startup class of this application.
	/// </summary>
	public class Program : IReportSink {

		/// <summary>
		/// Created lazily by Instance without locking. Every use shown runs on Main's thread.
		/// </summary>
		private static Program theInstance;
		private MainForm mainForm;

		// Application entry point
		[STAThread]
		private static void Main(string[] args) {

			CommandLineParser parser = new CommandLineParser(args);

			// Console mode runs before the single-instance check and logging setup. It builds a
			// project file and exits without showing a window.
			if(parser.Initialize) {
				Instance.Setup(parser);
				return;
			}
			// This only signals an already running instance; this process never creates a form.
			if(parser.Shutdown) {
				InstanceAccessor.RequestShutdown(parser.NoSave);
				return;
			}
			// Cleanup runs even when Initialize failed. It does nothing while mainForm is null.
			if(Instance.Initialize(parser)) {
				Instance.Execute(parser);
			}
			Instance.Cleanup();
		}

		/// <summary>
		/// Not public constructor only access is via <see cref="Instance"/> property.
		/// </summary>
		private Program() {
		}

		/// <summary>
		/// Gets the singleton instance referencing the application.
		/// </summary>
		public static Program Instance {
			get {
				if(theInstance == null) {
					theInstance							= new Program();
				}
				return theInstance;
			}
		}

		/// <summary>
		/// Initializes the application with the command line option object.
		/// </summary>
		public bool Initialize(CommandLineParser parser) {
			bool result										= false;

			// Once a form exists, further calls return false and change nothing.
			if(mainForm == null) {
				// Both calls must come before the first window is created;
				// SetCompatibleTextRenderingDefault throws after that.
				Application.EnableVisualStyles();
				Application.SetCompatibleTextRenderingDefault(false);

				try {

					// read application settings
					ApplicationSettings.Instance.Deserialize();

					// handle singleton access
					if(ApplicationSettings.Instance.Singleton) {
						// Returns before logging or the form are set up, so Cleanup finds nothing
						// to release.
						if(InstanceAccessor.IsRunning()) {
							InstanceAccessor.RequestActivate();
							return false;
						}
					}

					// overwrite settings with option command line values
					if(parser.IsLogging) {
						// These overrides go into the shared settings object, and Execute later
						// serializes that object.
						ApplicationSettings.Instance.Logging.Enabled	= true;
						ApplicationSettings.Instance.Logging.Filename	= parser.Logfile;
						ApplicationSettings.Instance.Logging.Overwrite	= parser.Overwrite;
					}

					// setup logging
					Logging.Instance.Setup(ApplicationSettings.Instance.Logging);

					// create the main form and open the log file
					mainForm										= new MainForm();
					Logging.Instance.Open();

					// initialize the main form
					mainForm.Location								= LocationToScreen(
						new Rectangle(ApplicationSettings.Instance.MainFormLocation, 
							ApplicationSettings.Instance.MainFormDimension));
					// The location set above falls back to 50,50 when the saved bounds fit no
					// screen. The saved size is kept even then.
					mainForm.Size									= ApplicationSettings.Instance.MainFormDimension;
					mainForm.WindowState							= ApplicationSettings.Instance.MainFormWindowState;
					// Colours are stored as packed ARGB integers; for example 0xFFFFFFFF read as
					// int gives opaque white.
					mainForm.SetInfoPaneColor(Color.FromArgb(ApplicationSettings.Instance.InfoPaneForeground), 
						Color.FromArgb(ApplicationSettings.Instance.InfoPaneBackground));
					mainForm.SetTreeViewColor(Color.FromArgb(ApplicationSettings.Instance.TreeViewForeground), 
						Color.FromArgb(ApplicationSettings.Instance.TreeViewBackground));
					mainForm.SetReportSinkColor(Color.FromArgb(ApplicationSettings.Instance.ReportSinkForeground), 
						Color.FromArgb(ApplicationSettings.Instance.ReportSinkBackground));

					result											= true;

				} catch(Exception ex) {
					// Errors go to a dialog instead of propagating. Main then carries on to
					// Cleanup.
					ErrorDialog ed									= new ErrorDialog(ex);
					ed.Caption										+= " (Initialize)";
					ed.ShowDialog();
				}

			}
			return result;
		}

		/// <summary>
		/// Executes (show the mainForm) the application using the command line option object.
		/// </summary>
		public bool Execute(CommandLineParser parser) {
			bool result										= false;

			if(mainForm != null) {
				try {

					// perform command line actions
					mainForm.CommandLineProject						= parser.InputFile;
					// Both values must be set before Application.Run, which blocks until the main
					// form closes.
					mainForm.CommandLineHide						= parser.Hide;

					// show the mainForm
					Application.Run(mainForm);

					// save application settings
					ApplicationSettings.Instance.MainFormWindowState	= mainForm.WindowState;
					// Bounds are saved only in the Normal state, so a maximised or minimised exit
					// keeps the last normal bounds. A minimised form reports a location near
					// -32000,-32000.
					if(mainForm.WindowState == FormWindowState.Normal) {
						ApplicationSettings.Instance.MainFormLocation	= mainForm.Location;
						ApplicationSettings.Instance.MainFormDimension	= mainForm.Size;
					}
					ApplicationSettings.Instance.MainSplitDistance		= mainForm.MainSplitDistance;
					ApplicationSettings.Instance.TreeSplitDistance		= mainForm.TreeSplitDistance;
					// If anything above throws, no settings are saved.
					ApplicationSettings.Instance.Serialize();

					result											= true;

				} catch(Exception ex) {
					ErrorDialog ed									= new ErrorDialog(ex);
					ed.Caption										+= " (Execute)";
					ed.ShowDialog();
				}
			}
			return result;
		}

		/// <summary>
		/// Finish the usage of the singleton instance.
		/// </summary>
		public bool Cleanup() {
			bool result										= false;

			// Clearing the reference lets a later Initialize build a new form.
			if(mainForm != null) {
				try {

					// shutdown logging and close file if desired
					Logging.Instance.Close();
					mainForm.Dispose();
					mainForm										= null;

					result											= true;

				} catch(Exception ex) {
					ErrorDialog ed									= new ErrorDialog(ex);
					ed.Caption										+= " (Cleanup)";
					ed.ShowDialog();
				}
			}
			return result;
		}

		/// <summary>
		/// Gets a reference to the main form of the application.
		/// This references i.e. are needed for all controller instances to support messages.
		/// </summary>
		public MainForm MainForm {
			get {
				return mainForm;
			}
		}

		/// <summary>
		/// Translates the location coordinates into a screen bounds.
		/// </summary>
		private Point LocationToScreen(Rectangle bounds) {
			// The whole saved rectangle must lie inside a single screen. For example, bounds
			// 1800,100,400,300 on a 1920x1080 screen reach x=2200, so the result is 50,50.
			foreach(Screen scr in Screen.AllScreens) {
				if(scr.Bounds.Contains(bounds)) {
					return bounds.Location;
				}
			}
			return new Point(50, 50);
		}

		/// <summary>
		/// Console mode: builds a project from every module found next to the executable or in
		/// parser.Folder beneath it, saves it, and records it as the last project.
		/// </summary>
		private void Setup(CommandLineParser parser) {

			// init console using the calling process
			try {

				// attach console and/or allocate new console
				if(!ConsoleNativeAccess.AttachConsole(ConsoleNativeAccess.ATTACH_PARENT_PROCESS)) {
					// Reached only when there is no parent console to attach to. FreeConsole in
					// finally detaches in both cases.
					ConsoleNativeAccess.AllocConsole();
				}

				// retrieving the project folder
				string folder										= Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
				// import always ends with a separator. parser.Folder is appended relative to the
				// executable folder, e.g. C:\app plus "mods" gives C:\app\mods\.
				string import										= folder;
				if(import[import.Length - 1] != Path.DirectorySeparatorChar) {
					import											+= Path.DirectorySeparatorChar;
				}
				if(!string.IsNullOrEmpty(parser.Folder)) {
					if(parser.Folder[parser.Folder.Length - 1] != Path.DirectorySeparatorChar) {
						import										+= parser.Folder + Path.DirectorySeparatorChar;
					} else {
						import										+= parser.Folder;
					}
				}
				// The project file goes next to the executable, not into the import folder, e.g.
				// C:\app\demo.fblock.
				if(folder[folder.Length -1] != Path.DirectorySeparatorChar) {
					folder											+= Path.DirectorySeparatorChar;
				}
				folder												+= parser.Project;

				// create project using all available dll
				try {

					// create project settings
					ProjectSettings ps								= new ProjectSettings();

					// import all reachable FBlocks
					Message("\r\nTry to load all available DLL files...");
					// DLL entries come before EXE entries. Within each group the order is whatever
					// Directory.GetFiles returns, which is not guaranteed to be sorted.
					AddToProjectSettings(parser, ps, import, "*.dll");
					Message("Try to load all available EXE files...");
					AddToProjectSettings(parser, ps, import, "*.exe");

					// setup project settings
					ps.Saved										= DateTime.Now;
					ps.Author										= "generated";

					// save project
					ProjectSerializer ser							= new ProjectSerializer(null); // reports not available
					ser.Settings									= ps;
					ser.Serialize(folder);

				} catch(Exception ex) {
					// On failure, application settings stay untouched. The return still runs
					// FreeConsole in finally.
					ErrorDialog ed									= new ErrorDialog(ex);
					ed.ShowDialog();
					return;
				}

				// setup application settings; the saved ones are read first, so only these values change
				ApplicationSettings.Instance.Deserialize();
				ApplicationSettings.Instance.AutoOpenLastProject	= parser.Autoload;
				// LastFolderImport becomes the project file's folder, i.e. the executable folder,
				// not the scanned one.
				ApplicationSettings.Instance.LastProject			= folder;
				ApplicationSettings.Instance.LastFolderImport		= Path.GetDirectoryName(folder);
				ApplicationSettings.Instance.MRUProjectsAdd(folder);

				// overwrite settings with option command line values
				if(parser.IsLogging) {
					// Persisted at once, because Serialize follows directly.
					ApplicationSettings.Instance.Logging.Enabled	= true;
					ApplicationSettings.Instance.Logging.Filename	= parser.Logfile;
					ApplicationSettings.Instance.Logging.Overwrite	= parser.Overwrite;
				}

				// save application settings
				ApplicationSettings.Instance.Serialize();

				// finish
				Message("Creating project [" + parser.Project + "] done.\r\n");

			} finally {
				ConsoleNativeAccess.FreeConsole();
			}
		}

		/// <summary>
		/// Adds one entry per file that loads as a valid module and initializes. Files that do not
		/// are skipped, and two files holding the same module both get an entry.
		/// </summary>
		private void AddToProjectSettings(CommandLineParser parser, ProjectSettings projectSettings, string folder, string search) {

			string[] files					= Directory.GetFiles(folder, search);
			FBlockInvoker fblock			= null;
			ProjectEntry entry				= null;

			foreach(string file in files) {

				try {

					// Only MissingMethodException is caught per file. Any other exception stops
					// the scan and ends in Setup's outer catch.
					fblock						= new FBlockInvoker(file, null); // no logger
					if(fblock.IsValid) {
						// Cleanup below runs for every valid module, whether or not Initialize
						// succeeded.
						if(fblock.Initialize(null)) { // no logger

							entry							= new ProjectEntry();
							// A name of "Mixer" with ID 18 gives "Mixer (0x0012)". X4 pads to at
							// least four hex digits.
							entry.Name						= string.Format("{0} (0x{1:X4})", fblock.Name, fblock.FBlockID);
							entry.Assembly					= fblock.AssemblyName;
							// The hide option is inverted into ShowUI. New entries always start
							// unselected.
							entry.ShowUI						= !parser.Hide;
							entry.Connected					= parser.Connect;
							entry.Selected					= false;

							projectSettings.ProjectEntrys.Add(entry);

							Message("Entry [" + entry.Name + "] added to the project.");
						}
						fblock.Cleanup();
					}

				} catch (MissingMethodException) {

					// Reports on the console and moves on to the next file.
					Warning("Could not load file [" + Path.GetFileName(file) + "]!");
					// Skip file.
				}
			}
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Message(string description) {
			Message(description, null, null, null);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Message(string description, string source) {
			Message(description, source, null, null);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Message(string description, string source, string category) {
			Message(description, source, category, null);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Message(string description, object additional) {
			Message(description, null, null, additional);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Message(string description, string source, object additional) {
			Message(description, source, null, additional);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Message(string description, string source, string category, object additional) {
			// Writes to the console, not to a file. The previous colour is restored so later
			// output keeps its colour.
			ConsoleColor oldColor						= Console.ForegroundColor;
			Console.ForegroundColor						= ConsoleColor.White;
			Console.WriteLine(PrepareOutput(description, source, category, additional));
			Console.ForegroundColor						= oldColor;
		}

		/// <summary>
		/// Adds a warning to the Log file.
		/// </summary>
		public void Warning(string description) {
			Warning(description, null, null, null);
		}

		/// <summary>
		/// Adds a warning to the Log file.
		/// </summary>
		public void Warning(string description, string source) {
			Warning(description, source, null, null);
		}

		/// <summary>
		/// Adds a warning to the Log file.
		/// </summary>
		public void Warning(string description, string source, string category) {
			Warning(description, source, category, null);
		}

		/// <summary>
		/// Adds a warning to the Log file.
		/// </summary>
		public void Warning(string description, object additional) {
			Warning(description, null, null, additional);
		}

		/// <summary>
		/// Adds a warning to the Log file.
		/// </summary>
		public void Warning(string description, string source, object additional) {
			Warning(description, source, null, additional);
		}

		/// <summary>
		/// Adds a warning to the Log file.
		/// </summary>
		public void Warning(string description, string source, string category, object additional) {
			// As Message, but in yellow.
			ConsoleColor oldColor						= Console.ForegroundColor;
			Console.ForegroundColor						= ConsoleColor.Yellow;
			Console.WriteLine(PrepareOutput(description, source, category, additional));
			Console.ForegroundColor						= oldColor;
		}

		/// <summary>
		/// Adds an error to the Log file.
		/// </summary>
		public void Error(string description) {
			Error(description, null, null, null);
		}

		/// <summary>
		/// Adds an error to the Log file.
		/// </summary>
		public void Error(string description, string source) {
			Error(description, source, null, null);
		}

		/// <summary>
		/// Adds an error to the Log file.
		/// </summary>
		public void Error(string description, string source, string category) {
			Error(description, source, category, null);
		}

		/// <summary>
		/// Adds an error to the Log file.
		/// </summary>
		public void Error(string description, object additional) {
			Error(description, null, null, additional);
		}

		/// <summary>
		/// Adds an error to the Log file.
		/// </summary>
		public void Error(string description, string source, object additional) {
			Error(description, source, null, additional);
		}

		/// <summary>
		/// Adds an error to the Log file.
		/// </summary>
		public void Error(string description, string source, string category, object additional) {
			// As Message, but in red.
			ConsoleColor oldColor						= Console.ForegroundColor;
			Console.ForegroundColor						= ConsoleColor.Red;
			Console.WriteLine(PrepareOutput(description, source, category, additional));
			Console.ForegroundColor						= oldColor;
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Debug(string description) {
			Debug(description, null, null, null);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Debug(string description, string source) {
			Debug(description, source, null, null);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Debug(string description, string source, string category) {
			Debug(description, source, category, null);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Debug(string description, object additional) {
			Debug(description, null, null, additional);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Debug(string description, string source, object additional) {
			Debug(description, source, null, additional);
		}

		/// <summary>
		/// Adds a message to the Log file.
		/// </summary>
		public void Debug(string description, string source, string category, object additional) {
			// As Message, but in gray.
			ConsoleColor oldColor						= Console.ForegroundColor;
			Console.ForegroundColor						= ConsoleColor.Gray;
			Console.WriteLine(PrepareOutput(description, source, category, additional));
			Console.ForegroundColor						= oldColor;
		}

		// prepare message for output
		private string PrepareOutput(string description, string source, string category, object additional) {
			// Null or empty parts are left out, e.g. ("Load failed", "FBlockManager", "Registry",
			// ex) gives "Load failed [FBlockManager] [Registry]", a line break, then
			// ex.ToString().
			string result;

			result											= "";
			if(!string.IsNullOrEmpty(description)) {
				result										+= description;
			}
			if(!string.IsNullOrEmpty(source)) {
				result										+= " [" + source + "]";
			}
			if(!string.IsNullOrEmpty(category)) {
				result										+= " [" + category + "]";
			}
			if(additional != null) {
				result										+= "\r\n" + additional.ToString();
			}
			return result;
		}
	}

	// class to attach and to remove console from application
	internal static class ConsoleNativeAccess {
		/// <summary>
		/// SetLastError lets Marshal.GetLastWin32Error report why a call failed.
		/// </summary>
		[DllImport("kernel32.dll", SetLastError=true)]
		internal static extern bool AllocConsole();

		[DllImport("kernel32.dll", SetLastError=true)]
		internal static extern bool FreeConsole();

		[DllImport("kernel32.dll", SetLastError=true)]
		internal static extern bool AttachConsole(int idProcess);

		/// <summary>
		/// -1 tells AttachConsole to use the parent process's console.
		/// </summary>
		internal static int ATTACH_PARENT_PROCESS			= -1;
	}
}
