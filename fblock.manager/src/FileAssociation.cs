using System;
using System.Reflection;
using Microsoft.Win32;

namespace fblock.manager {
	/// <summary>
	/// This class registers and removes file extensions (.fblock) automatically into the registry. 
	/// </summary>
	public class FileAssociation {

		private static string extension				= ".fblock";
		private static string programID				= "FBlock.Project";
		private static string description			= "FBlock Project File";
		/// <summary>
		/// All keys go under the current user's classes branch, so they affect only this user and
		/// need no administrator rights.
		/// </summary>
		private static string rootKey				= "Software\\Classes\\";
		private static string iconKey				= "DefaultIcon";
		private static string openKey				= "Shell\\Open\\Command\\";

		/// <summary>
		/// Associates the ProgramID with the file extension of this application (.fblock).
		/// </summary>
		public static void Associate(ReportSink reporter) {

			RegistryKey root						= null;
			RegistryKey prog						= null;
			try {

				// The executable path and %1 are quoted separately, so paths with spaces arrive as
				// one argument each.
				string open							= "\"" + Assembly.GetExecutingAssembly().Location + "\" \"%1\"";
				// Stored as ExpandString below, so %SystemRoot% is expanded when the value is
				// read.
				string icon							= @"%SystemRoot%\System32\shell32.dll,-151";

				// Any failure from here on, including this key being absent, ends in the catch and
				// is only reported. Nothing is rethrown.
				root								= Registry.CurrentUser.OpenSubKey(rootKey, true);

				// The extension key's default value names the program ID. That key holds the
				// description, the icon and the open command. Each created key is closed at once,
				// since Mono writes an open key back when it is finalized, even after Remove.
				using(RegistryKey key = root.CreateSubKey(extension)) key.SetValue("", programID);
				using(RegistryKey key = root.CreateSubKey(programID)) key.SetValue("", description);

				prog								= root.OpenSubKey(programID, true);
				using(RegistryKey key = prog.CreateSubKey(iconKey)) key.SetValue("", icon, RegistryValueKind.ExpandString);
				using(RegistryKey key = prog.CreateSubKey(openKey)) key.SetValue("", open);

				if(reporter != null) {
					reporter.Message("Project files successful associated.", "FBlockManager", "Registry");
				}

			} catch(Exception ex) {

				if(reporter != null) {
					reporter.Error("Associating FBlock project files with the FBlockManager application failed!", 
						"FBlockManager", "Registry", ex);
				}

			} finally {
				if(prog != null) {
					prog.Close();
				}
				if(root != null) {
					root.Close();
				}
			}
		}

		/// <summary>
		/// Removes the associations of the ProgramID at the file extension application (.fblock).
		/// </summary>
		public static void Remove(ReportSink reporter) {

			RegistryKey root						= null;

			try {

				root								= Registry.CurrentUser.OpenSubKey(rootKey, true);

				// DeleteSubKey throws when the extension key is missing, and then the program ID
				// tree is not reached.
				root.DeleteSubKey(extension);
				root.DeleteSubKeyTree(programID);

				if(reporter != null) {
					reporter.Message("Association of project files successful removed.", "FBlockManager", "Registry");
				}

			} catch(Exception ex) {

				if(reporter != null) {
					reporter.Error("Removing FBlock project file association failed!", 
						"FBlockManager", "Registry", ex);
				}

			} finally {
				if(root != null) {
					root.Close();
				}
			}
		}

		/// <summary>
		/// Is there an association for the fblock extension stored in the registry?
		/// </summary>
		public static bool IsAssociated() {

			bool result								= false;
			RegistryKey root						= null;

			// There is no catch here, so unlike Associate and Remove, registry exceptions reach
			// the caller.
			try {

				// The extension key merely existing counts as associated; neither its value nor
				// the program ID key is checked.
				root								= Registry.CurrentUser.OpenSubKey(rootKey + extension, false);
				result								= root != null;

			} finally {
				if(root != null) {
					root.Close();
				}
			}

			return result;
		}
	}
}
