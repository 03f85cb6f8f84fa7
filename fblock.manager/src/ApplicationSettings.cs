/*
 * Holds the application's saved preferences in one shared instance and reads and writes them as
 * XML in a .cfg file beside the executable. The public properties serve both as the in-program API
 * and as the serialized shape. Paths are kept relative to the executable folder: Serialize sets a
 * flag so the getters emit that stored form, and the setters convert incoming paths back. Colors
 * go out as ARGB integers. CreateCopy and UseFromCopy let an editor work on a detached copy and
 * then write it back into the shared instance, while Deserialize replaces the shared instance with
 * the file's contents or falls back to defaults when reading fails.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace fblock.manager {
public class ApplicationSettings {

    //--attributes------------------------------------------------------------

    private static ApplicationSettings theInstance;

    /// <summary>
    /// Stored relative to Location when it lies inside it (see RelativePath); the LastProjectPath
    /// getter resolves it back to an absolute path, while lastProjectFile holds only a file name.
    /// </summary>
    private string lastProjectPath;
    private string lastProjectFile;
    /// <summary>
    /// Both import paths follow the same relative-storage rule as lastProjectPath.
    /// </summary>
    private string lastImportFilePath;
    private string lastImportFolderPath;

    /// <summary>
    /// Holds absolute paths, newest first; a positive mruMaxProjects caps it in MRUProjectsAdd and
    /// UseFromCopy, while zero or below means no cap.
    /// </summary>
    private List<string> mruProjects;
    private int          mruMaxProjects;

    private Point      mainFormLocation;
    private Size       mainFormDimension;
    private FormWindowState mainFormWindowState;

    private bool      autoOpenLastProject;
    private bool      autoFBlockConnection;
    private bool      useFBlockIDNameLabel;

    private bool        reportShowErrors;
    private bool        reportShowWarnings;
    private bool        reportShowMessages;

    private int mainSplitDistance;
    private int treeSplitDistance;

    private bool autoScroll;
    private bool singleton;

    private DoubleClickAction doubleClickAction;

    /// <summary>
    /// Kept as Color values but exposed as int ARGB properties, so the XML holds plain numbers.
    /// </summary>
    private Color infoPaneForeground;
    private Color infoPaneBackground;
    private Color treeViewForeground;
    private Color treeViewBackground;
    private Color reportSinkForeground;
    private Color reportSinkBackground;

    /// <summary>
    /// Apart from InitializeDefaults, this object is only ever overwritten field by field through
    /// Copy, so a reference obtained from Logging stays the live one.
    /// </summary>
    private LoggingSettings logging;
    private ulong           reportMaxEntries;

    /// <summary>
    /// Set to true only on the instance produced by a successful Deserialize.
    /// </summary>
    private bool loaded;
    /// <summary>
    /// True only while Serialize runs; during that time the path getters return the stored relative
    /// text instead of resolving it against Location.
    /// </summary>
    private bool serializing;

    //--constructors----------------------------------------------------------

    private ApplicationSettings() {
        // Every new object starts from defaults, so mruProjects and logging are never null after
        // construction.
        InitializeDefaults();
    }

    //--properties------------------------------------------------------------

    public static ApplicationSettings Instance {
        get {
            // Created on first access with defaults only; nothing is read from disk until
            // Deserialize is called.
            if (theInstance == null) {
                theInstance = new ApplicationSettings();
            }
            return theInstance;
        }
    }

    /// <summary>
    /// True only after Deserialize succeeded; a fresh or defaulted instance reports false.
    /// </summary>
    public bool Loaded {
        get {
            return loaded;
        }
    }
    
    /// <summary>
    /// Returns a detached snapshot: the MRU entries and logging fields are copied into the new
    /// object's own list and LoggingSettings, so editing the copy leaves the shared instance
    /// untouched. Without a shared instance the result holds plain defaults, and loaded and
    /// serializing are never carried over.
    /// </summary>
    public static ApplicationSettings CreateCopy() {
        ApplicationSettings newInstance = new ApplicationSettings();
        
        if (theInstance != null) {
            newInstance.lastProjectPath       = theInstance.lastProjectPath;
            newInstance.lastProjectFile       = theInstance.lastProjectFile;
            newInstance.lastImportFilePath    = theInstance.lastImportFilePath;
            newInstance.lastImportFolderPath  = theInstance.lastImportFolderPath;

            newInstance.mruProjects.AddRange(theInstance.mruProjects.ToArray());
            newInstance.mruMaxProjects        = theInstance.mruMaxProjects;

            newInstance.mainFormLocation      = theInstance.mainFormLocation;
            newInstance.mainFormDimension     = theInstance.mainFormDimension;
            newInstance.mainFormWindowState   = theInstance.mainFormWindowState;

            newInstance.autoOpenLastProject   = theInstance.autoOpenLastProject;
            newInstance.autoFBlockConnection  = theInstance.autoFBlockConnection;
            newInstance.useFBlockIDNameLabel  = theInstance.useFBlockIDNameLabel;

            newInstance.reportShowErrors      = theInstance.reportShowErrors;
            newInstance.reportShowWarnings    = theInstance.reportShowWarnings;
            newInstance.reportShowMessages    = theInstance.reportShowMessages;

            newInstance.mainSplitDistance     = theInstance.mainSplitDistance;
            newInstance.treeSplitDistance     = theInstance.treeSplitDistance;

            newInstance.autoScroll            = theInstance.autoScroll;
            newInstance.singleton             = theInstance.singleton;

            newInstance.doubleClickAction     = theInstance.doubleClickAction;

            newInstance.infoPaneForeground    = theInstance.infoPaneForeground;
            newInstance.infoPaneBackground    = theInstance.infoPaneBackground;
            newInstance.treeViewForeground    = theInstance.treeViewForeground;
            newInstance.treeViewBackground    = theInstance.treeViewBackground;
            newInstance.reportSinkForeground  = theInstance.reportSinkForeground;
            newInstance.reportSinkBackground  = theInstance.reportSinkBackground;

            // Copies the fields into the copy's own LoggingSettings instead of sharing the
            // reference.
            newInstance.logging.Copy(theInstance.logging);
            newInstance.reportMaxEntries      = theInstance.reportMaxEntries;
        }
        
        return newInstance;
    }

    /// <summary>
    /// Writes an edited copy back into the shared instance field by field, and does nothing when
    /// the shared instance was never created or copy is null. The shared logging object is updated
    /// in place, so references taken earlier from Logging see the new values.
    /// </summary>
    public static void UseFromCopy(ApplicationSettings copy) {
        if (theInstance != null && copy != null) {
            theInstance.lastProjectPath       = copy.lastProjectPath;
            theInstance.lastProjectFile       = copy.lastProjectFile;
            theInstance.lastImportFilePath    = copy.lastImportFilePath;
            theInstance.lastImportFolderPath  = copy.lastImportFolderPath;
            
            theInstance.mruMaxProjects        = copy.mruMaxProjects;
            theInstance.mruProjects.Clear();
            // With a positive limit only a prefix of the copy's list survives, e.g. limit 4 with
            // six entries keeps entries 0 to 3, and with three entries keeps all three; with zero
            // or a negative limit the whole list is taken.
            if (copy.mruMaxProjects > 0) {
                int count;
                
                count = copy.mruProjects.Count > copy.mruMaxProjects ? copy.mruMaxProjects : copy.mruProjects.Count;
                string[] targetArray = new string[count];
                
                copy.mruProjects.CopyTo(0, targetArray, 0, count);
                theInstance.mruProjects.AddRange(targetArray);
            }
            else {
                theInstance.mruProjects.AddRange(copy.mruProjects.ToArray());
            }

            theInstance.mainFormLocation      = copy.mainFormLocation;
            theInstance.mainFormDimension     = copy.mainFormDimension;
            theInstance.mainFormWindowState   = copy.mainFormWindowState;

            theInstance.autoOpenLastProject   = copy.autoOpenLastProject;
            theInstance.autoFBlockConnection  = copy.autoFBlockConnection;
            theInstance.useFBlockIDNameLabel  = copy.useFBlockIDNameLabel;

            theInstance.reportShowErrors      = copy.reportShowErrors;
            theInstance.reportShowWarnings    = copy.reportShowWarnings;
            theInstance.reportShowMessages    = copy.reportShowMessages;

            theInstance.mainSplitDistance     = copy.mainSplitDistance;
            theInstance.treeSplitDistance     = copy.treeSplitDistance;
            
            theInstance.autoScroll            = copy.autoScroll;
            theInstance.singleton             = copy.singleton;

            theInstance.doubleClickAction     = copy.doubleClickAction;

            theInstance.infoPaneForeground    = copy.infoPaneForeground;
            theInstance.infoPaneBackground    = copy.infoPaneBackground;
            theInstance.treeViewForeground    = copy.treeViewForeground;
            theInstance.treeViewBackground    = copy.treeViewBackground;
            theInstance.reportSinkForeground  = copy.reportSinkForeground;
            theInstance.reportSinkBackground  = copy.reportSinkBackground;

            theInstance.logging.Copy(copy.logging);
            theInstance.reportMaxEntries      = copy.reportMaxEntries;
        }
    }

    //--settings--------------------------------------------------------------
    
    // Project settings --------------------
    
    [XmlIgnore]
    public string LastProjectPath {
        get {
            // While serializing, the stored relative text is written as is; otherwise it is
            // resolved against Location, so an empty value reads back as Location itself.
            return serializing ? lastProjectPath : AbsolutPath(lastProjectPath);
        }
        set {
            // RelativePath maps null and empty to "", so clearing this property stores an empty
            // string.
            lastProjectPath = RelativePath(value);
        }
    }
    /// <summary>
    /// Left out of the XML together with LastProjectPath; both travel through LastProject instead.
    /// </summary>
    [XmlIgnore]
    public string LastProjectFile {
        get {
            return lastProjectFile;
        }
        set {
            lastProjectFile = value;
        }
    }
    /// <summary>
    /// The serialized form of the last project. During Serialize the getter joins the relative
    /// directory and file name, e.g. "proj" and "a.fbp" give "proj\a.fbp", and on load the setter
    /// splits it again. With nothing stored, outside serialization it returns Location, because the
    /// empty path resolves to Location and combining that with an empty file name leaves it
    /// unchanged.
    /// </summary>
    public string LastProject {
        get {
            return Path.Combine(LastProjectPath, LastProjectFile);
        }
        set {
            // Null or empty clears both parts, so Path.GetDirectoryName is never given an empty
            // value here.
            if (String.IsNullOrEmpty(value)) {
                LastProjectPath = "";
                LastProjectFile = "";
            }
            else {
                // A bare name such as "a.fbp" has an empty directory part, which is stored as ""
                // and later resolves to Location.
                LastProjectPath = Path.GetDirectoryName(value);
                LastProjectFile = Path.GetFileName(value);
            }
        }
    }
    
    public string LastFileImport {
        get {
            return serializing ? lastImportFilePath : AbsolutPath(lastImportFilePath);
        }
        set {
            lastImportFilePath = RelativePath(value);
        }
    }
    
    public string LastFolderImport {
        get {
            return serializing ? lastImportFolderPath : AbsolutPath(lastImportFolderPath);
        }
        set {
            lastImportFolderPath = RelativePath(value);
        }
    }

    /// <summary>
    /// In memory the entries are absolute. For the XML each one is made relative to Location, and
    /// the setter resolves every incoming entry back to absolute, so a save and load round-trips
    /// the list. Outside serialization the getter returns a new array, so changing that array
    /// leaves the list alone.
    /// </summary>
    public string[] MRUProjects {
        get {
            if (serializing) {
                string[] paths = new string[mruProjects.Count];

                for (int i = 0; i < mruProjects.Count; i ++) {
                    paths[i] = RelativePath(mruProjects[i]);
                }

                return paths;
            }
            else {
                return mruProjects.ToArray();
            }
        }
        
        // Replaces the whole list without applying mruMaxProjects; a null value leaves the list
        // empty.
        set {
            mruProjects.Clear();

            if (value != null) {
                foreach (string item in value) {
                    mruProjects.Add(AbsolutPath(item));
                }
            }
        }
    }
    
    /// <summary>
    /// Zero or negative disables trimming. Setting a smaller value does not shorten the current
    /// list; that happens on the next MRUProjectsAdd or UseFromCopy.
    /// </summary>
    public int MRUMaxProjects {
        get {
            return mruMaxProjects;
        }
        set {
            mruMaxProjects = value;  
        }
    }
    
    // Mainform settings -------------------
    
    public Point MainFormLocation {
        get {
            return mainFormLocation;
        }
        set {
            mainFormLocation = value;  
        }
    }
    
    public Size MainFormDimension {
        get {
            return mainFormDimension;
        }
        set {
            mainFormDimension = value;  
        }
    }
    
    public FormWindowState MainFormWindowState {
        get {
            return mainFormWindowState;
        }
        set {
            mainFormWindowState = value;  
        }
    }
    
    public bool AutoOpenLastProject {
        get {
            return autoOpenLastProject;
        }
 
        set {
            autoOpenLastProject = value;  
        }
    }
    
    public bool AutoFBlockConnection {
        get {
            return autoFBlockConnection;
        }
 
        set {
            autoFBlockConnection = value;  
        }
    }
    
    public bool UseFBlockIDNameLabel {
        get {
            return useFBlockIDNameLabel;
        }
 
        set {
            useFBlockIDNameLabel = value;  
        }
    }
    
    public bool ReportShowErrors {
        get {
            return reportShowErrors;
        }
 
        set {
            reportShowErrors = value;  
        }
    }
    
    public bool ReportShowWarnings {
        get {
            return reportShowWarnings;           
        }
 
        set {
            reportShowWarnings = value;  
        }
    }
    
    public bool ReportShowMessages {
        get {
            return reportShowMessages;
        }
 
        set {
            reportShowMessages = value;  
        }
    }
    
    public int MainSplitDistance {
        get {
            return mainSplitDistance;
        }
 
        set {
            mainSplitDistance = value;  
        }
    }
    
    public int TreeSplitDistance {
        get {
            return treeSplitDistance;
        }
 
        set {
            treeSplitDistance = value;  
        }
    }
    
    public bool AutoScroll {
        get {
            return autoScroll;
        }

        set {
            autoScroll = value;  
        }
    }
    
    public bool Singleton {
        get {
            return singleton;
        }

        set {
            singleton = value;  
        }
    }
    
    public DoubleClickAction DoubleClickAction {
        get {
            return doubleClickAction;
        }
 
        set {
            doubleClickAction = value;  
        }
    }
    
    /// <summary>
    /// Round-trips through a 32-bit ARGB integer, so a named color such as Color.Black comes back
    /// as an unnamed color with the same components.
    /// </summary>
    public int InfoPaneForeground {
        get {
            return infoPaneForeground.ToArgb();
        }
        set {
            infoPaneForeground = Color.FromArgb(value);
        }
    }
    public int InfoPaneBackground {
        get {
            return infoPaneBackground.ToArgb();
        }
        set {
            infoPaneBackground = Color.FromArgb(value);
        }
    }
    public int TreeViewForeground {
        get {
            return treeViewForeground.ToArgb();
        }
        set {
            treeViewForeground = Color.FromArgb(value);
        }
    }
    public int TreeViewBackground {
        get {
            return treeViewBackground.ToArgb();
        }
        set {
            treeViewBackground = Color.FromArgb(value);
        }
    }
    public int ReportSinkForeground {
        get {
            return reportSinkForeground.ToArgb();
        }
        set {
            reportSinkForeground = Color.FromArgb(value);
        }
    }
    public int ReportSinkBackground {
        get {
            return reportSinkBackground.ToArgb();
        }
        set {
            reportSinkBackground = Color.FromArgb(value);
        }
    }
    
    // Debuging settings -------------------

    public LoggingSettings Logging {
        // Returns the live object, not a copy.
        get {
            return logging;
        }
        set {
            // Copies the fields into the existing object instead of storing the given reference; a
            // null value throws inside Copy.
            logging.Copy(value);
        }
    }
    
    public ulong ReportMaxEntries {
        get {
            return reportMaxEntries;
        }
        set {
            reportMaxEntries = value;
        }
    }

    //--restricted------------------------------------------------------------

    public static string Executable {
        // Name of the file holding this assembly, without its folder.
        get {
            return Path.GetFileName(Assembly.GetExecutingAssembly().Location);
        }
    }
    
    /// <summary>
    /// Folder of that assembly; RelativePath and AbsolutPath use it as the base for every stored
    /// path.
    /// </summary>
    public static string Location {
        get {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
    }
    
    public static string Configuration {
        get {
            String configFilename;
            
            // The extension is swapped, e.g. "C:\app\tool.exe" gives the configuration file
            // "C:\app\tool.cfg".
            configFilename = Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
            configFilename += ".cfg";
                        
            return Path.Combine(Location, configFilename);
        }
    }
    
    //--functionality---------------------------------------------------------
    
    public static String RelativePath(string fullpath) {
        return RelativePath(fullpath, Location);
    }

    /// <summary>
    /// When fullpath begins with basepath, strips basepath and one leading separator, e.g.
    /// "C:\app\proj\a.fbp" against "C:\app" gives "proj\a.fbp". The test is a case-sensitive string
    /// prefix check that ends at a separator, so "C:\app2" is not inside "C:\app". Other paths
    /// return unchanged, and null or empty gives "". A null or empty basepath throws
    /// ArgumentException.
    /// </summary>
    public static string RelativePath(string fullpath, string basepath) {
        if (basepath == null || basepath == "") {
            throw new System.ArgumentException();
        }
        else {
            if (String.IsNullOrEmpty(fullpath)) {
                return "";
            }
            else if (fullpath.StartsWith(basepath) && (fullpath.Length == basepath.Length || basepath.EndsWith(Path.DirectorySeparatorChar + "") || fullpath[basepath.Length] == Path.DirectorySeparatorChar)) {
                string fullsub = fullpath.Substring(basepath.Length);
                 
                // Drops the single separator left behind when the base has no trailing separator,
                // so "\proj\a.fbp" becomes "proj\a.fbp".
                if (fullsub.StartsWith(Path.DirectorySeparatorChar + "")) {
                    return fullsub.Substring(1);
                }
                else {
                    return fullsub;
                }
            }
            else {
                return fullpath;
            }
        }
    }
    
    public static String AbsolutPath(string pathpart) {
        return AbsolutPath(pathpart, Location);
    }

    /// <summary>
    /// Reverses RelativePath. A path with no root is joined to basepath, e.g. "proj\a.fbp" with
    /// "C:\app" gives "C:\app\proj\a.fbp". Rooted paths such as "D:\x" or "\x" come back unchanged,
    /// null or empty gives basepath itself, and a null or empty basepath throws ArgumentException.
    /// </summary>
    public static string AbsolutPath(string pathpart, string basepath) {
        if (basepath == null || basepath == "") {
            throw new System.ArgumentException();
        }
        else {
            if (String.IsNullOrEmpty(pathpart)) {
                return basepath;
            }
            else if (String.IsNullOrEmpty(Path.GetPathRoot(pathpart))) {
                return Path.Combine(basepath, pathpart);
            }
            else {
                return pathpart;
            }
        }
    }

    public void Serialize() {
        Serialize(Configuration);
    }
    
    /// <summary>
    /// Writes the public read/write properties not marked XmlIgnore, with serializing set so the
    /// path properties emit their stored relative form. Any exception is caught and dropped, so the
    /// caller gets no signal of failure; the flag is cleared and the writer closed in finally in
    /// every case.
    /// </summary>
    public void Serialize(string filename) {
        TextWriter writer = null;

        serializing = true;
        
        try {
            writer = new StreamWriter(filename);
            XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSettings));
            serializer.Serialize(writer, this);
        }
        catch(Exception) {
        }
        finally {
            if (writer != null) {
                writer.Close();
            }
            serializing = false;
        }
    }
    
    public void Deserialize() {
        Deserialize(Configuration);
    }

    /// <summary>
    /// On success the shared instance is replaced by a new object built from the file and marked as
    /// loaded, so the loaded values are reached through Instance and not through the object this
    /// was called on. If the file is missing or unreadable, the exception is dropped and this
    /// object is reset to defaults.
    /// </summary>
    public void Deserialize(string filename) {
        TextReader reader = null;

        try {
            // Cleared first on this object, so a failed load leaves it reporting false.
            loaded = false;
            reader = new StreamReader(filename);
            XmlSerializer serializer = new XmlSerializer(typeof(ApplicationSettings));
            theInstance = (ApplicationSettings) serializer.Deserialize(reader);
            theInstance.loaded = true;
        }
        catch(Exception) {
            InitializeDefaults();
        }
        finally {
            if (reader != null) {
                reader.Close();
            }
        }
    }
    
    /// <summary>
    /// Puts fullname at the front. An existing equal entry, matched by exact case-sensitive
    /// comparison, is moved rather than duplicated; null or empty names are ignored.
    /// </summary>
    public void MRUProjectsAdd(string fullname) {
        if (!String.IsNullOrEmpty(fullname)) {
            if (mruProjects.Contains(fullname)) {
                // remove earlier position
                mruProjects.RemoveAt(mruProjects.IndexOf(fullname));
            }
            else { 
                // Trims from the end down to index mruMaxProjects - 1, so the insert below brings
                // the list back to the limit. For example, limit 4 with four entries drops index 3
                // and the insert makes four again; a longer loaded list of six is cut to three the
                // same way.
                if (mruMaxProjects > 0 && mruProjects.Count >= mruMaxProjects) {
                    // shorten list when exceeding the limit
                    for (int i = mruProjects.Count - 1; i >= mruMaxProjects - 1; i --) {
                        mruProjects.RemoveAt(i);
                    }
                }
            }

            // insert to front
            mruProjects.Insert(0, fullname);
        }
    }
    
    /// <summary>
    /// Removes the first entry equal to fullname; null, empty or unknown names change nothing.
    /// </summary>
    public void MRUProjectsDel(string fullname) {
        if (!String.IsNullOrEmpty(fullname) && mruProjects.Contains(fullname)) {            
            mruProjects.RemoveAt(mruProjects.IndexOf(fullname));
        }
    }
    
    //--Helping functions-----------------------------------------------------
    
    private void InitializeDefaults() {
        // Called by the constructor and after a failed Deserialize. It replaces the list and the
        // logging object with new ones, so any reference to the old logging object is no longer
        // connected.
        lastProjectPath       = "";
        lastProjectFile       = "";
        lastImportFilePath    = "";
        lastImportFolderPath  = "";

        mruProjects           = new List<string>();
        mruMaxProjects        = 4;

        mainFormLocation      = new Point(50, 50);
        mainFormDimension     = new Size(680, 550);
        mainFormWindowState   = FormWindowState.Normal;

        autoOpenLastProject   = false;
        autoFBlockConnection  = false;
        useFBlockIDNameLabel  = true;

        reportShowErrors      = true;
        reportShowWarnings    = true;
        reportShowMessages    = true;

        mainSplitDistance     = 250;
        treeSplitDistance     = 190;

        autoScroll            = true;
        singleton             = true;

        doubleClickAction     = DoubleClickAction.ToggleUIVisibility;

        infoPaneForeground    = Color.Black;
        infoPaneBackground    = Color.White;
        treeViewForeground    = Color.Black;
        treeViewBackground    = Color.White;
        reportSinkForeground  = Color.Black;
        reportSinkBackground  = Color.White;

        logging               = new LoggingSettings();
        reportMaxEntries      = 1000000L;
    }
    
    //--helping classes-------------------------------------------------------
    
    public class LoggingSettings {
    
        //--attributes--------------------------------------------------------
        
        private string filename;
        private bool   enabled;
        private bool   ensure;
        private bool   overwrite;
        private bool   timestamp;
        private bool   labels;
        
        //--constructors------------------------------------------------------
        
        public LoggingSettings() {
            filename  = "fblock.manager.log";
            enabled   = true;
            ensure    = false;
            overwrite = false;
            timestamp = true;
            labels    = true;
        }
        
        /// <summary>
        /// Each overload first runs the parameterless constructor, then sets its own field; e.g.
        /// (name, false) applies the defaults, then filename, then enabled.
        /// </summary>
        public LoggingSettings(string filename) : this() {
            this.filename = filename;
        }
        
        public LoggingSettings(string filename, bool enabled) : this(filename) {
            this.enabled = enabled;
        }
        
        /// <summary>
        /// Starts from defaults and then takes every field from other, which must not be null.
        /// </summary>
        public LoggingSettings(LoggingSettings other) : this() {
            Copy(other);
        }
        
        //--functionality-----------------------------------------------------
        
        public void Copy(LoggingSettings other) {
            // Overwrites all six fields; a null other throws NullReferenceException on the first
            // read.
            filename  = other.filename;
            enabled   = other.enabled;
            ensure    = other.ensure;
            overwrite = other.overwrite;
            timestamp = other.timestamp;
            labels    = other.labels;
        }
        
        //--properties--------------------------------------------------------
        
        public string Filename {
            get {
                return filename;
            }
            set {
                filename = value;
            }
        }
        
        public bool Enabled {
            get {
                return enabled;
            }
            set {
                enabled = value;
            }
        }
        
        public bool Ensure {
            get {
                return ensure;
            }
            set {
                ensure = value;
            }
        }
        
        public bool Overwrite {
            get {
                return overwrite;
            }
            set {
                overwrite = value;
            }
        }
        
        public bool Timestamp {
            get {
                return timestamp;
            }
            set {
                timestamp = value;
            }
        }
        
        public bool Labels {
            get {
                return labels;
            }
            set {
                labels = value;
            }
        }
    } // class LoggingSettings
} // class ApplicationSettings

} // namespace fblock.manager
