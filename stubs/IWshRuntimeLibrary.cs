// Stand-in for IWshRuntimeLibrary, the COM library of the Windows Script Host, which Mono lacks.
// It holds only what ShellLink calls. A shortcut is written as a plain text file at the given path
// that holds the path of its target; it is no Windows .lnk file.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string pathLink);
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }

        void Save();
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private string fullName;
        private string targetPath = "";

        public WshShortcut(string fullName)
        {
            this.fullName = fullName;
        }

        public string TargetPath
        {
            get { return targetPath; }
            set { targetPath = value; }
        }

        public void Save()
        {
            File.WriteAllText(fullName, targetPath);
        }
    }
}
