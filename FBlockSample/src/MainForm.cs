/*
 * Shows a window where a user switches a connected state on and off, picks an instance number,
 * sends test reports of four kinds through the accessor's report sink, and pushes the window
 * sideways by one screen width. Connect and Disconnect are the only writers of the shared
 * connected flag: they relabel the button, lock or unlock the instance selector and notify the
 * events object, and both the button handler and outside callers such as MyFBlockImpl go through
 * them. The Apply button builds a report from the checked radio button, the three text boxes and
 * the exception object held by the chosen combo entry.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using fblock.library;

namespace fblock.manager
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Decides whether the button calls Disconnect or Connect.
        /// </summary>
        private bool connected;

        /// <summary>
        /// Either of these two references may be null, and every use checks it first, so the form
        /// still works without a host.
        /// </summary>
        private IFBlockAccessorEvents events;
        private IFBlockAccessor accessor;

        public MainForm(IFBlockAccessorEvents events, IFBlockAccessor accessor)
        {
            this.events = events;
            this.accessor = accessor;
            InitializeComponent();
            // Each entry pairs a display label with an exception object created once here and
            // never thrown; that object is passed as the extra data of a report.
            cmbReportAdditional.Items.AddRange(new ReportAdditionalComboHelper[] {
                new ReportAdditionalComboHelper("Argument Exception", new ArgumentException("Argument Exception")),
                new ReportAdditionalComboHelper("Argument Null Exception", new ArgumentNullException("Argument NULL Exception")),
                new ReportAdditionalComboHelper("Null Reference Exception", new NullReferenceException("NULL Reference Exception")),
                new ReportAdditionalComboHelper("Access Violation Exception", new AccessViolationException("Access Violation Exception")),
                new ReportAdditionalComboHelper("Format Exception", new FormatException("Format Exception")),
                new ReportAdditionalComboHelper("Index Out Of Range Exception", new IndexOutOfRangeException("Index Out Of Range Exception")),
                new ReportAdditionalComboHelper("Invalid Operation Exception", new InvalidOperationException("Invalid Operation Exception")),
                new ReportAdditionalComboHelper("Not Implemented Exception", new NotImplementedException("Not Implemented Exception")),
                new ReportAdditionalComboHelper("Not Supported Exception", new NotSupportedException("Not Supported Exception")),
                new ReportAdditionalComboHelper("Out Of Memory Exception", new OutOfMemoryException("Out Of Memory Exception")),
                new ReportAdditionalComboHelper("Overflow Exception", new OverflowException("Overflow Exception")),
                new ReportAdditionalComboHelper("System Exception", new SystemException("System Exception"))
            });
            // The list style blocks free text, so selecting the first entry keeps SelectedItem
            // non-null when Apply casts it.
            cmbReportAdditional.SelectedIndex = 0;
        }

        public int FBlockID
        {
            // Fixed constant; MyFBlockImpl builds its name and ID from it.
            get { return 18193; }
        }

        public int InstanceID
        {
            // The designer limits the control to 1 through 5, so the conversion cannot overflow.
            get { return Convert.ToInt32(numInstanceID.Value); }
        }

        /// <summary>
        /// A repeat call changes nothing and fires no second event, and it still returns true.
        /// </summary>
        public bool Connect()
        {
            if (!connected)
            {
                btnConnect.Text = "&Disconnect";
                // Locking the selector keeps the instance ID fixed for as long as the form is
                // connected.
                numInstanceID.Enabled = false;
                connected = true;
                if (events != null)
                {
                    events.FireConnectedEvent();
                }
            }
            return connected;
        }

        public bool Disconnect()
        {
            if (connected)
            {
                btnConnect.Text = "&Connect";
                numInstanceID.Enabled = true;
                connected = false;
                if (events != null)
                {
                    events.FireDisconnectedEvent();
                }
            }
            // Returns true whenever the form ends up disconnected, including when it was already
            // disconnected.
            return !connected;
        }

        private void btnConnect_Click(object sender, EventArgs args)
        {
            if (connected)
            {
                Disconnect();
            }
            else
            {
                Connect();
            }
        }

        private void numInstanceID_ValueChanged(object sender, EventArgs args)
        {
            if (events != null)
            {
                // The user can only change the value while disconnected, because Connect disables
                // the control.
                events.FireInstanceIDChangedEvent(InstanceID);
            }
        }

        private void btnReportApply_Click(object sender, EventArgs args)
        {
            // With no accessor or no sink, the click does nothing.
            if (accessor != null && accessor.ReportSink != null)
            {
                // The four radio buttons share one group box, so at most one of these branches
                // runs.
                if (radReportTypeMessage.Checked)
                {
                    accessor.ReportSink.Message(txtReportDescription.Text, txtReportSource.Text, txtReportCategory.Text, ((ReportAdditionalComboHelper)cmbReportAdditional.SelectedItem).Data);
                }
                if (radReportTypeWarning.Checked)
                {
                    accessor.ReportSink.Warning(txtReportDescription.Text, txtReportSource.Text, txtReportCategory.Text, ((ReportAdditionalComboHelper)cmbReportAdditional.SelectedItem).Data);
                }
                if (radReportTypeError.Checked)
                {
                    accessor.ReportSink.Error(txtReportDescription.Text, txtReportSource.Text, txtReportCategory.Text, ((ReportAdditionalComboHelper)cmbReportAdditional.SelectedItem).Data);
                }
                if (radReportTypeDebug.Checked)
                {
                    accessor.ReportSink.Debug(txtReportDescription.Text, txtReportSource.Text, txtReportCategory.Text, ((ReportAdditionalComboHelper)cmbReportAdditional.SelectedItem).Data);
                }
            }
        }

        private void btnBoundsMove_Click(object sender, EventArgs args)
        {
            // Only X changes: a form at X 100 on a primary screen 1920 wide moves to X 2020, and
            // each further click adds another screen width.
            Location = new System.Drawing.Point(Location.X + Screen.PrimaryScreen.Bounds.Size.Width, Location.Y);
        }

        /// <summary>
        /// Lets the combo box show a label while the code reads back the object attached to it.
        /// </summary>
        private class ReportAdditionalComboHelper
        {
            private Object data;
            private String text = "";

            public ReportAdditionalComboHelper(String text, Object data)
            {
                this.text = text;
                this.data = data;
            }

            public String Text {
                get { return text; }
            }

            public Object Data {
                get { return data; }
            }

            /// <summary>
            /// The combo box displays each item through ToString, so the label appears in the list.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
    }
}
