/*
 * Implements FBlockAccessorBase by handing nearly all its work to one lazily created MainForm,
 * which gets this object as both its events target and its accessor. The identity queries and the
 * connect and disconnect calls read from or act on that form. The lifecycle hooks only log a
 * message to ReportSink when a sink is set, and they always return true. GetForm must run before
 * any member that touches mainForm, including the hooks, since they call GetName.
 */
using System.Windows.Forms;
using fblock.library;

namespace fblock.manager
{
    public class MyFBlockImpl : FBlockAccessorBase
    {
        private MainForm mainForm;

        public MyFBlockImpl()
        {
            ShowUI = true;
        }

        public override Form GetForm()
        {
            // Creating the form only once means every caller, including Application.Run, gets the
            // same instance and its state.
            if (mainForm == null)
            {
                mainForm = new MainForm(this, this);
            }
            return mainForm;
        }

        public override string GetName()
        {
            // Produces "FBlock 18193" from the form's constant.
            return "FBlock " + mainForm.FBlockID.ToString();
        }

        public override string GetCategory()
        {
            return "FBlock";
        }

        public override string GetDescription()
        {
            return "This is a sample implementation";
        }

        public override string GetVersion()
        {
            return "The Version 2.5.23 is used";
        }

        public override string GetCatalog()
        {
            return "The Catalog 1.5.0.0 is used";
        }

        public override int GetFBlockID()
        {
            return mainForm.FBlockID;
        }

        public override int GetInstanceID()
        {
            // Reads the selector's current value each time, so the result follows the user's
            // changes.
            return mainForm.InstanceID;
        }

        public override bool RunInitialize()
        {
            if (ReportSink != null)
            {
                // GetName reads from the form, so this throws if GetForm has not been called.
                ReportSink.Message("Initialization of [" + GetName() + "] successful.");
            }
            return true;
        }

        public override bool RunCleanup()
        {
            if (ReportSink != null)
            {
                ReportSink.Message("Cleanup of [" + GetName() + "] successful.");
            }
            return true;
        }

        public override bool RunConnect()
        {
            // The result mirrors the form's connected flag, which stays true on repeated calls.
            return mainForm.Connect();
        }

        public override bool RunDisconnect()
        {
            // Returns true once the form is disconnected, even if it already was.
            return mainForm.Disconnect();
        }

        public override bool RunLoadConfiguration()
        {
            if (ReportSink != null)
            {
                ReportSink.Message("Configuration of [" + GetName() + "] loaded.");
            }
            return true;
        }

        public override bool RunSaveConfiguration()
        {
            if (ReportSink != null)
            {
                ReportSink.Message("Configuration of [" + GetName() + "] saved.");
            }
            return true;
        }
    }
}
