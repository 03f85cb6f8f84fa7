/*
 * Writes a single application log file through one shared instance, with optional timestamps and
 * level labels on each line. Setup copies the logging settings, and Open then prepares the target
 * file and creates a fresh text writer. Before writing, Open deletes an existing file or renames
 * it with a time suffix, and it can create the missing folder. Message, Warning and Error write
 * only while the writer is open and logging is enabled in the application settings, and each line
 * is flushed as it is written. Problems while opening are sent to the main form's report sink,
 * because the log itself is not available yet.
 */
using System;
using System.IO;

namespace fblock.manager
{
    public class Logging
    {
        /// <summary>
        /// The enum names are printed in square brackets by Format when Labels is on.
        /// </summary>
        private enum LabelType
        {
            MESSAGE, WARNING, ERROR, DEBUG
        }

        /// <summary>
        /// Created on first access to Instance and kept for the rest of the run.
        /// </summary>
        private static Logging theInstance;

        /// <summary>
        /// Null while the log is closed; Open, Close and IsLogging all decide their behaviour by
        /// testing this field.
        /// </summary>
        private TextWriter logger;
        private String filename;
        private bool ensure;
        private bool overwrite;
        private bool timestamp;
        private bool labels;

        private Logging()
        {
        }

        /// <summary>
        /// The constructor is private, so this property is the only way to get the logger.
        /// </summary>
        public static Logging Instance
        { get{ if (theInstance == null) theInstance = new Logging(); return theInstance; } }

        /// <summary>
        /// Never returns null: an unset name comes back as an empty string, which makes
        /// File.CreateText fail and Open report an error.
        /// </summary>
        public String Filename
        { get { if (!String.IsNullOrEmpty(filename)) return filename; else return ""; } }

        public bool Ensure
        { get { return ensure; } set { ensure = value; } }

        public bool Overwrite
        { get { return overwrite; } set { overwrite = value; } }

        public bool Timestamp
        { get { return timestamp; } set { timestamp = value; } }

        public bool Labels
        { get { return labels; } set { labels = value; } }

        /// <summary>
        /// Only copies values and does not open anything, so it must come before Open(); a new
        /// filename takes effect on the next Open or Reopen.
        /// </summary>
        public void Setup(ApplicationSettings.LoggingSettings settings)
        {
            filename = settings.Filename;
            ensure = settings.Ensure;
            overwrite = settings.Overwrite;
            timestamp = settings.Timestamp;
            labels = settings.Labels;
        }

        public bool Open()
        {
            return Open(Filename);
        }

        public bool Open(String filename)
        {
            // A second Open while a writer exists is refused with a warning, and the current file
            // stays in use.
            if (logger == null)
            {
                // The name is stored before any file checks, so later calls to Open() or Reopen
                // use it even if this attempt fails.
                this.filename = filename;

                if (File.Exists(Filename))
                {
                    // An existing file is either discarded or moved aside under a time-suffixed
                    // name built by Destination, so the new log always starts empty.
                    if (Overwrite)
                    {
                        try
                        {
                            File.Delete(Filename);
                        }
                        catch (Exception error)
                        {
                            ReportWarning("Deleting file [" + Path.GetFileName(Filename) + "] failed.", "Open", error);
                            return false;
                        }
                    }
                    else
                    {
                        try
                        {
                            File.Move(Filename, Destination(Filename, DateTime.Now));
                        }
                        catch (Exception error)
                        {
                            ReportWarning("Renaming file [" + Path.GetFileName(Filename) + "] failed.", "Open", error);
                            return false;
                        }
                    }
                }
                else if (Ensure)
                {
                    try
                    {
                        String folder = Path.GetDirectoryName(Filename);

                        if (!String.IsNullOrEmpty(folder))
                        {
                            Directory.CreateDirectory(folder);
                        }
                    }
                    catch (Exception error)
                    {
                        ReportError("Creating directory [" + Path.GetDirectoryName(Filename) + "] failed.", "Open", error);
                        return false;
                    }
                }

                try
                {
                    logger = File.CreateText(Filename);

                    // The start line goes through Message, so it appears only when logging is
                    // enabled in the settings.
                    SelfEvent("Logging startet");

                    return true;
                }
                catch (Exception error)
                {
                    ReportError("Creating log-file [" + Path.GetFileName(Filename) + "] failed.", "Open", error);
                    return false;
                }
            }
            else
            {
                ReportWarning("Logging already opend.", "Open");
                return false;
            }
        }

        /// <summary>
        /// The file just closed still exists, so Open deletes it or renames it aside, and each
        /// reopen therefore starts a new file.
        /// </summary>
        public bool Reopen()
        {
            Close();

            return Open();
        }

        /// <summary>
        /// Calls made while the log is closed or disabled are dropped without any report.
        /// </summary>
        public void Message(String message)
        {
            // Only when enabled.
            if (IsLogging())
            {
                Write(Format(message, LabelType.MESSAGE));
            }
        }

        public void Warning(String message)
        {
            // Only when enabled.
            if (IsLogging())
            {
                Write(Format(message, LabelType.WARNING));
            }
        }

        public void Error(String message)
        {
            // Only when enabled.
            if (IsLogging())
            {
                Write(Format(message, LabelType.ERROR));
            }
        }

        public void Debug(String message)
        {
        }

        public void Close()
        {
            // The stop line is written before the writer is released, so it still reaches the
            // file; if the log is already closed, it is dropped.
            SelfEvent("Logging stopped");

            if (logger != null)
            {
                logger.Close();
                logger = null;
            }
        }

        private bool IsLogging()
        {
            // Enabled is read live from ApplicationSettings on every call, not from the values
            // copied by Setup.
            return logger != null && ApplicationSettings.Instance.Logging.Enabled;
        }

        private void Write(String message)
        {
            // Any write failure is swallowed, because the log is the place where it would
            // otherwise be reported.
            try
            {
                // ' ' is maybe allowed for a blank message so empty resp. null is forbitten here.
                if (!String.IsNullOrEmpty(message))
                {
                    logger.WriteLine(message);
                    // Flushing after every line pushes each line to the file before the call
                    // returns.
                    logger.Flush();
                }
            }
            catch (Exception)
            {
                // So we may not report an error message here.
            }
        }

        /// <summary>
        /// Builds "timestamp label message", for example "&lt;stamp&gt;  [ERROR]   disk full" when
        /// both options are on; the stamp ends with a space and the label begins with one, which
        /// gives the double space.
        /// </summary>
        private String Format(String message, LabelType type)
        {
            // Whitespaces are not acceptable.

            String slogan = "";

            // Null or empty input gives an empty result, which Write then skips.
            if (!String.IsNullOrEmpty(message))
            {
                if (Timestamp)
                {
                    DateTime stamp = DateTime.Now;

                    slogan += String.Format("{0:D4}-{1:D2}-{2:D2} {3:D2}:{4:D2}:{5:D2}.{6:D3} ",
                                            stamp.Year, stamp.Month, stamp.Day,
                                            stamp.Hour, stamp.Minute, stamp.Second, stamp.Millisecond);
                }

                if (Labels)
                {
                    // The bracketed name is left-aligned in 9 characters: "[MESSAGE]" and
                    // "[WARNING]" fill it exactly, while "[ERROR]" and "[DEBUG]" gain two trailing
                    // spaces.
                    slogan += String.Format(" {0,-9} ", "[" + type.ToString() + "]");
                }

                slogan += message;
            }

            // Trim removes the leading space of a label that has no timestamp before it, and it
            // turns a whitespace-only message with no prefixes into "", which Write skips.
            return slogan.Trim();
        }

        private String Destination(String filename, DateTime date)
        {
            String directory = Path.GetDirectoryName(filename);
            String name = Path.GetFileNameWithoutExtension(filename);
            String extension = Path.GetExtension(filename);

            // Produces "_yyyy-MM-dd_HH.mm.ss.fff" with dots in place of colons; for example
            // "logs\run.log" becomes "logs\run_<date>_<hh.mm.ss.fff>.log".
            String postfix = String.Format("_{0:D4}-{1:D2}-{2:D2}_{3:D2}.{4:D2}.{5:D2}.{6:D3}",
                                            date.Year, date.Month, date.Day,
                                            date.Hour, date.Minute, date.Second, date.Millisecond);

            // A bare file name such as "app.log" is renamed inside the current working directory.
            if (String.IsNullOrEmpty(directory))
            {
                directory = System.IO.Directory.GetCurrentDirectory();
            }

            directory += System.IO.Path.DirectorySeparatorChar;

            return directory + name + postfix + extension;
        }

        private void SelfEvent(String message)
        {
            String slogan = "";

            // When Timestamp is on, Format already stamps the line, so the time is added to the
            // text only when stamps are off.
            if (Timestamp)
            {
                slogan = message;
            }
            else
            {
                DateTime date = DateTime.Now;

                slogan = String.Format("{0} at {1:D4}-{2:D2}-{3:D2} {4:D2}:{5:D2}:{6:D2}.{7:D3}", message,
                                       date.Year, date.Month, date.Day,
                                       date.Hour, date.Minute, date.Second, date.Millisecond);
            }

            Message(slogan);
        }

        private static void ReportMessage(String description)
        {
            ReportMessage(description, null, null);
        }

        private static void ReportMessage(String description, String category)
        {
            ReportMessage(description, category, null);
        }

        private static void ReportMessage(String description, Object additional)
        {
            ReportMessage(description, null, additional);
        }

        /// <summary>
        /// Every report carries the source "Logging" and is dropped when the main form or its
        /// report sink does not exist yet.
        /// </summary>
        private static void ReportMessage(String description, String category, Object additional)
        {
            if (Program.Instance.MainForm != null && Program.Instance.MainForm.ReportSink != null)
            {
                Program.Instance.MainForm.ReportSink.Message(description, "Logging", category, additional);
            }
        }

        private static void ReportWarning(String description)
        {
            ReportWarning(description, null, null);
        }

        private static void ReportWarning(String description, String category)
        {
            ReportWarning(description, category, null);
        }

        private static void ReportWarning(String description, Object additional)
        {
            ReportWarning(description, null, additional);
        }

        private static void ReportWarning(String description, String category, Object additional)
        {
            if (Program.Instance.MainForm != null && Program.Instance.MainForm.ReportSink != null)
            {
                Program.Instance.MainForm.ReportSink.Warning(description, "Logging", category, additional);
            }
        }

        private static void ReportError(String description)
        {
            ReportError(description, null, null);
        }

        private static void ReportError(String description, String category)
        {
            ReportError(description, category, null);
        }

        private static void ReportError(String description, Object additional)
        {
            ReportError(description, null, additional);
        }

        private static void ReportError(String description, String category, Object additional)
        {
            if (Program.Instance.MainForm != null && Program.Instance.MainForm.ReportSink != null)
            {
                Program.Instance.MainForm.ReportSink.Error(description, "Logging", category, additional);
            }
        }
    }
}
