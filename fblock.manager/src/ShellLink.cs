/*
 * Checks for, creates and removes Windows shortcut files in shell folders: the desktop, the Send
 * To folder, and the programs menu or a named group folder under it. Every path is built the same
 * way: the folder's full path, a separator, the file-name part of the given name, then ".lnk".
 * Update does the real work, making a shortcut through the Windows Script Host COM objects when
 * asked to create, and deleting the file otherwise. Failures return false and are also reported to
 * the sink set through SetReportSink, when there is one. The Desktop, SendTo and Programs helpers
 * only choose the folder and pass the call on.
 */
using System;
using System.IO;

using IWshRuntimeLibrary;

namespace fblock.manager
{
    public static class ShellLink
    {
        /// <summary>
        /// The sink is stored in a static field and shared by all later calls; while it is null,
        /// failures show only in the returned value.
        /// </summary>
        public static void SetReportSink(ReportSink reporter)
        {
            ShellLink.reporter = reporter;
        }

        public static bool Exists(System.Environment.SpecialFolder folder, String name)
        {
            return Exists(Environment.GetFolderPath(folder), name);
        }

        public static bool Exists(String folder, String name)
        {
            // A shell folder that the system lacks has an empty path and holds no shortcut.
            if (String.IsNullOrEmpty(folder)) return false;
            // Only the last segment of name is used, through FileInfo.Name: "Tool.exe" checks
            // "Tool.exe.lnk", and "sub\Tool" checks "Tool.lnk" directly in the folder.
            DirectoryInfo path = new DirectoryInfo(folder);
            FileInfo file = new FileInfo(name);
            String shortcut = path.FullName + Path.DirectorySeparatorChar + file.Name + EXTENSION;
            FileInfo info = new FileInfo(shortcut);

            return info.Exists;
        }

        public static bool Update(System.Environment.SpecialFolder folder, String target, String name, bool create)
        {
            return Update(Environment.GetFolderPath(folder), target, name, create);
        }

        public static bool Update(String folder, String target, String name, bool create)
        {
            if (String.IsNullOrEmpty(folder))
            {
                // An empty shell folder has nothing to remove, and a shortcut cannot be put there.
                if (create && reporter != null)
                {
                    reporter.Warning("Could not create shortcut \"" + name + "\"!", "FBlockManager", "Shell", "The shell folder is missing.");
                }

                // With no folder, a removal counts as done and a creation counts as failed.
                return !create;
            }

            DirectoryInfo path = new DirectoryInfo(folder);
            FileInfo file = new FileInfo(name);
            String shortcut = path.FullName + Path.DirectorySeparatorChar + file.Name + EXTENSION;
            FileInfo info = new FileInfo(shortcut);
            if (create)
            {
                // An existing shortcut is left as it is, without checking or rewriting its target,
                // and the call still returns true.
                if (!info.Exists)
                {
                    try
                    {
                        // CreateShortcut only builds the shortcut object for that path; nothing is
                        // written to disk until Save.
                        WshShell shell = new WshShellClass();
                        IWshShortcut s = (IWshShortcut) shell.CreateShortcut(info.FullName);
                        s.TargetPath = target;
                        s.Save();
                    }
                    catch (Exception err)
                    {
                        if (reporter != null)
                        {
                            reporter.Warning("Could not create shortcut \"" + name + "\"!", "FBlockManager", "Shell", err);
                        }

                        return false;
                    }
                }
            }
            else
            {
                // A shortcut that is already missing counts as removed.
                if (info.Exists)
                {
                    try
                    {
                        info.Delete();
                    }
                    catch (Exception err)
                    {
                        if (reporter != null)
                        {
                            reporter.Warning("Could not remove shortcut \"" + name + "\"!", "FBlockManager", "Shell", err);
                        }

                        return false;
                    }
                }
            }

            return true;
        }

        public static bool IsOnDesktop(String name)
        {
            return Exists(Environment.SpecialFolder.DesktopDirectory, name);
        }

        public static bool AddDesktop(String name, String target)
        {
            return Update(Environment.SpecialFolder.DesktopDirectory, target, name, true);
        }

        public static bool DelDesktop(String name, String target)
        {
            return Update(Environment.SpecialFolder.DesktopDirectory, target, name, false);
        }

        public static bool IsOnSendTo(String name)
        {
            return Exists(Environment.SpecialFolder.SendTo, name);
        }

        public static bool AddSendTo(String name, String target)
        {
            return Update(Environment.SpecialFolder.SendTo, target, name, true);
        }

        public static bool DelSendTo(String name, String target)
        {
            return Update(Environment.SpecialFolder.SendTo, target, name, false);
        }

        public static bool IsOnPrograms(String name)
        {
            return IsOnPrograms(name, null);
        }

        public static bool AddPrograms(String name, String target)
        {
            return AddPrograms(name, null, target);
        }

        public static bool DelPrograms(String name, String target)
        {
            return DelPrograms(name, null, target);
        }

        public static bool IsOnPrograms(String name, String group)
        {
            // A null or empty group means the shortcut sits directly in the programs folder;
            // otherwise group is appended as a subfolder path.
            if (!String.IsNullOrEmpty(group))
            {
                DirectoryInfo path = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Programs));
                String folder = path.FullName + Path.DirectorySeparatorChar + group;
                return Exists(folder, name);
            }
            else
            {
                return Exists(Environment.SpecialFolder.Programs, name);
            }
        }

        public static bool AddPrograms(String name, String group, String target)
        {
            if (!String.IsNullOrEmpty(group))
            {
                try
                {
                    DirectoryInfo path = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Programs));
                    String folder = path.FullName + Path.DirectorySeparatorChar + group;
                    // CreateDirectory makes the whole group path and does nothing if it already
                    // exists; any exception here returns false without a report.
                    Directory.CreateDirectory(folder);
                    return Update(folder, target, name, true);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return Update(Environment.SpecialFolder.Programs, target, name, true);
            }
        }

        public static bool DelPrograms(String name, String group, String target)
        {
            if (!String.IsNullOrEmpty(group))
            {
                try
                {
                    DirectoryInfo path = new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.Programs));
                    String folder = path.FullName + Path.DirectorySeparatorChar + group;
                    // The group folder is deleted only after the shortcut is gone, and only when
                    // it exists and holds no other entries.
                    if (Update(folder, target, name, false))
                    {
                        // If deleting the emptied folder throws, the catch below returns false
                        // even though the shortcut was already removed.
                        if (Directory.Exists(folder) && Directory.GetFileSystemEntries(folder).Length == 0)
                            Directory.Delete(folder);
                        return true;
                    }

                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return Update(Environment.SpecialFolder.Programs, target, name, false);
            }
        }

        /// <summary>
        /// Appended to the file-name part of every shortcut name to form the file that is checked,
        /// created or removed.
        /// </summary>
        private static String EXTENSION = ".lnk";
        private static ReportSink reporter = null;
    }
}
