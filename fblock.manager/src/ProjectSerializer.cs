/*
 * Saves and loads the whole ProjectSettings graph with BinaryFormatter, and each call opens and
 * closes its own file. Any exception is caught and turned into a false return. It is also reported
 * as an error, with the file name in the description and the exception message as the extra
 * object, when a sink was given.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using fblock.library;

namespace fblock.manager {
	/// <summary>
	/// Writes and reads <see cref="ProjectSettings"/> as a binary project file (.fblock).
	/// </summary>
	public class ProjectSerializer {

		private IReportSink reporter;
		private ProjectSettings settings;

		/// <summary>
		/// The sink may be null; failures are then only returned.
		/// </summary>
		public ProjectSerializer(IReportSink reporter) {
			this.reporter									= reporter;
		}

		public ProjectSettings Settings {
			get { return settings; }
			set { settings = value; }
		}

		public bool Serialize(string file) {
			try {
				// File.Create truncates an existing file of that name before anything is written.
				using(FileStream stream = File.Create(file)) {
					new BinaryFormatter().Serialize(stream, settings);
				}
				return true;
			} catch(Exception ex) {
				if(reporter != null) {
					reporter.Error("Saving project [" + Path.GetFileName(file) + "] failed!", "FBlockManager", "Project", ex.Message);
				}
				return false;
			}
		}

		public bool Deserialize(string file) {
			try {
				using(FileStream stream = File.OpenRead(file)) {
					// Settings is assigned only after deserialization and the cast both succeed.
					// On any failure it keeps its previous value.
					settings								= (ProjectSettings)new BinaryFormatter().Deserialize(stream);
				}
				return true;
			} catch(Exception ex) {
				if(reporter != null) {
					reporter.Error("Reading project [" + Path.GetFileName(file) + "] failed!", "FBlockManager", "Project", ex.Message);
				}
				return false;
			}
		}
	}
}
