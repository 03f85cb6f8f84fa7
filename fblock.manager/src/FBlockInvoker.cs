using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using fblock.library;

namespace fblock.manager {
	/// <summary>
	/// The manager's handle on one module file: it loads the assembly, creates the module's
	/// <see cref="IFBlockAccessor"/> and runs its lifecycle.
	/// </summary>
	public class FBlockInvoker {

		private string assemblyName;
		private IFBlockAccessor accessor;
		private Form form;
		private bool connected;

		/// <summary>
		/// Loads the file and creates the first public, non-abstract type that implements
		/// <see cref="IFBlockAccessor"/>. A file that cannot be loaded or holds no such type leaves
		/// IsValid false. A type without a parameterless constructor throws MissingMethodException.
		/// </summary>
		public FBlockInvoker(string file, IReportSink sink) {
			Type[] types;

			assemblyName									= Path.GetFullPath(file);
			try {
				types										= Assembly.LoadFrom(assemblyName).GetExportedTypes();
			} catch(Exception) {
				// no assembly, or one whose types cannot be read: no module
				return;
			}
			foreach(Type type in types) {
				if(!type.IsAbstract && typeof(IFBlockAccessor).IsAssignableFrom(type)) {
					accessor								= (IFBlockAccessor)Activator.CreateInstance(type);
					break;
				}
			}
			// The invoker subscribes before anyone else, so IsConnected is current when the other
			// handlers read it.
			IFBlockAccessorEvents events					= GetEvents();
			if(events != null) {
				events.Connected							+= delegate { connected = true; };
				events.Disconnected							+= delegate { connected = false; };
			}
		}

		public bool IsValid {
			get { return accessor != null; }
		}

		/// <summary>
		/// Full path of the module file.
		/// </summary>
		public string AssemblyName {
			get { return assemblyName; }
		}

		/// <summary>
		/// Hands the sink to the module, creates its form and runs its initialization and
		/// configuration loading, in the order a module's own Program does.
		/// </summary>
		public bool Initialize(IReportSink sink) {
			accessor.ReportSink								= sink;
			form											= accessor.GetForm();
			if(form != null) {
				// The location a project stores is where the form appears, not where Windows
				// places it.
				form.StartPosition							= FormStartPosition.Manual;
				// Closing the form by hand only hides it; the form lives as long as the module.
				form.FormClosing							+= delegate(object sender, FormClosingEventArgs args) {
					if(args.CloseReason == CloseReason.UserClosing) {
						args.Cancel							= true;
						accessor.ShowUI						= false;
					}
				};
			}
			return accessor.RunInitialize() && accessor.RunLoadConfiguration();
		}

		/// <summary>
		/// Saves the configuration, cleans up and closes the form.
		/// </summary>
		public void Cleanup() {
			accessor.RunSaveConfiguration();
			accessor.RunCleanup();
			if(form != null) {
				form.Dispose();
				form										= null;
			}
		}

		public string Name {
			get { return accessor.GetName(); }
		}

		public string Category {
			get { return accessor.GetCategory(); }
		}

		public string Description {
			get { return accessor.GetDescription(); }
		}

		public string Version {
			get { return accessor.GetVersion(); }
		}

		public string Catalog {
			get { return accessor.GetCatalog(); }
		}

		public int FBlockID {
			get { return accessor.GetFBlockID(); }
		}

		public int InstanceID {
			get { return accessor.GetInstanceID(); }
		}

		public bool IsConnected {
			get { return connected; }
		}

		public void Connect() {
			connected										= accessor.RunConnect();
		}

		public void Disconnect() {
			connected										= !accessor.RunDisconnect();
		}

		public bool ShowUI {
			get { return accessor.ShowUI; }
			set { accessor.ShowUI = value; }
		}

		public Form MainForm {
			get { return form; }
		}

		public IFBlockAccessorEvents GetEvents() {
			return accessor as IFBlockAccessorEvents;
		}

		public object GetAccessor() {
			return accessor;
		}
	}
}
