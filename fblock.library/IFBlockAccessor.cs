using System.Windows.Forms;

namespace fblock.library
{
    /// <summary>
    /// What the manager asks of a module. The manager creates the module through its parameterless
    /// constructor, sets ReportSink, calls GetForm and then runs the Run methods.
    /// </summary>
    public interface IFBlockAccessor
    {
        Form GetForm();

        string GetName();
        string GetCategory();
        string GetDescription();
        string GetVersion();
        string GetCatalog();
        int GetFBlockID();
        int GetInstanceID();

        bool RunInitialize();
        bool RunCleanup();
        bool RunConnect();
        bool RunDisconnect();
        bool RunLoadConfiguration();
        bool RunSaveConfiguration();

        /// <summary>
        /// Whether the module's form is shown.
        /// </summary>
        bool ShowUI { get; set; }

        /// <summary>
        /// May be null; the module then sends no reports.
        /// </summary>
        IReportSink ReportSink { get; set; }
    }
}
