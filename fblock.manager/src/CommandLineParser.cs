/*
 * Turns the program's arguments into option flags and values, and keeps whatever text no option
 * consumed as the input. The arguments are joined into one space-separated string, which Parse
 * scans for '/' markers. Each option it recognises sets a field and is cut out of the input text.
 * The read-only properties then expose the results, so they only hold parsed values after the
 * array constructor has run.
 */
using System;
using System.Collections.Generic;

namespace fblock.manager {
  public class CommandLineParser {
    private const string OPT_INITIALIZE = "initialize";
    private const string OPT_AUTOLOAD = "autoload";
    private const string OPT_CONNECT = "connect";
    private const string OPT_HIDE = "hide";
    private const string OPT_FOLDER = "folder";
    private const string OPT_PROJECT = "project";
    private const string OPT_LOGFILE = "logfile";
    private const string OPT_OVERWRITE = "overwrite";
    private const string OPT_SHUTDOWN = "shutdown";
    private const string OPT_NOSAVE = "nosave";

    private bool initialize = false;
    private bool autoload = false;
    private bool connect = false;
    private bool hide = false;
    private bool overwrite = false;
    private bool shutdown = false;
    private bool nosave = false;
    private string folder = "";
    /// <summary>
    /// Kept unless a /project option supplies a value; a later /project replaces an earlier one.
    /// </summary>
    private string project = "rbs_default.fblock";
    /// <summary>
    /// Starts as the whole joined command line and shrinks as Remove cuts out each recognised
    /// option.
    /// </summary>
    private string input = "";
    private string logfile = "";

    public CommandLineParser() { }

    public CommandLineParser(string[] arguments) : this() { Parse(arguments); }

    public bool Initialize { get { return initialize; } }
    public bool Autoload { get { return autoload; } }
    public bool Connect { get { return connect; } }
    public bool Hide { get { return hide; } }
    public string Folder { get { return folder; } }
    public string Project { get { return project; } }
    public bool IsLogging { get { return (!string.IsNullOrEmpty(logfile)); } }
    public string Logfile { get { return logfile; } }
    public bool Overwrite { get { return overwrite; } }
    public bool Shutdown { get { return shutdown; } }
    public bool NoSave { get { return nosave; } }
    public string InputString { get { return input; } }

    /// <summary>
    /// Any exception from GetFullPath, such as on an empty leftover string, yields "" instead.
    /// </summary>
    public string InputFile {
      get {
        try {
          return System.IO.Path.GetFullPath(input);
        } catch (Exception) {
          return "";
        }
      }
    }

    private void Parse(string[] args) {
      string s = "";
      // Every argument gets a trailing space, so the string always ends in ' ', which stops the
      // name scan below.
      foreach (string arg in args) s += arg + " ";
      input = s.Trim();

      char[] cs = s.ToCharArray();

      for (int i = 0; i < cs.Length; i++) {
        string option = "";
        string opargs = "";

        // The name runs from after the '/' up to the next space, and its argument runs up to the
        // next '/'. An argument that contains '/' is therefore cut short there.
        if (cs[i] == '/') {
          while ((i < cs.Length) && (cs[i] != ' ')) option += cs[++i];
          option = option.Trim();
          while ((i < cs.Length) && (cs[i] != '/')) opargs += cs[i++];
          opargs = opargs.Trim();
          // Steps back one character so that the loop's i++ lands on the next '/'.
          i--;

          // Names match in any case, and an unknown name is left in the input. For example,
          // "/folder C:\x /autoload proj" sets folder to "C:\x" and autoload to true, and leaves
          // InputString as "proj", because the argument after a flag option is never removed.
          if (option.ToLower() == OPT_INITIALIZE) {
            initialize = true;
            input = Remove(input, "/" + option);
          } else if (option.ToLower() == OPT_AUTOLOAD) {
            autoload = true;
            input = Remove(input, "/" + option);
          } else if (option.ToLower() == OPT_CONNECT) {
            connect = true;
            input = Remove(input, "/" + option);
          } else if (option.ToLower() == OPT_HIDE) {
            hide = true;
            input = Remove(input, "/" + option);
          } else if (option.ToLower() == OPT_FOLDER) {
            folder = opargs;
            input = Remove(input, "/" + option);
            input = Remove(input, opargs);
          } else if (option.ToLower() == OPT_PROJECT) {
            project = opargs;
            input = Remove(input, "/" + option);
            input = Remove(input, opargs);
          } else if (option.ToLower() == OPT_LOGFILE) {
            // The path is made absolute against the current directory at parse time.
            logfile = opargs == "" ? "" : System.IO.Path.GetFullPath(opargs);
            input = Remove(input, "/" + option);
            input = Remove(input, opargs);
          } else if (option.ToLower() == OPT_OVERWRITE) {
            overwrite = true;
            input = Remove(input, "/" + option);
          } else if (option.ToLower() == OPT_SHUTDOWN) {
            shutdown = true;
            input = Remove(input, "/" + option);
          } else if (option.ToLower() == OPT_NOSAVE) {
            nosave = true;
            input = Remove(input, "/" + option);
          }
        }
      }
    }

    private string Remove(string source, string remove) {
      // Cuts only the first occurrence of the text, then trims the spaces left at either end.
      return source.Remove(source.IndexOf(remove), remove.Length).Trim();
    }

    public override string ToString() {
      // Reports only four of the parsed values, with the booleans shown as TRUE or FALSE.
      return string.Concat(base.ToString(), ": Initialize=", Initialize.ToString().ToUpper(),
        " Autoload=", Autoload.ToString().ToUpper(), " Folder=\"", Folder, "\" Project=\"", Project, "\"");
    }
  }
}
