/*
 * Finds the built sample module and the manager's output folder from metadata attributes on this
 * assembly, and makes a fresh temporary folder on each call.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace fblock.tests
{
    public static class Paths
    {
        private static string Metadata(string key)
        {
            // First throws if no metadata entry has the key. Backslashes become the platform's
            // separator, and the result is resolved to a full path against the current folder.
            string value = typeof(Paths).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == key).Value;
            return Path.GetFullPath(value.Replace('\\', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// The sample module's built file.
        /// </summary>
        public static string SampleModule
        {
            get { return Metadata("SampleModule"); }
        }

        /// <summary>
        /// The manager's build output folder.
        /// </summary>
        public static string ManagerFolder
        {
            get { return Metadata("ManagerFolder"); }
        }

        public static string NewFolder()
        {
            // A GUID in N format gives each call its own folder name.
            string folder = Path.Combine(Path.GetTempPath(), "fblock-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
