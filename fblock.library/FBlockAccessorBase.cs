using System;
using System.Windows.Forms;

namespace fblock.library
{
    /// <summary>
    /// Base of a module: it holds the report sink and the ShowUI state, and raises the events. The
    /// form that GetForm hands out through IFBlockAccessor is watched, so its own visibility,
    /// window state and moves are raised as events too.
    /// </summary>
    public abstract class FBlockAccessorBase : IFBlockAccessor, IFBlockAccessorEvents
    {
        private Form form;
        private bool showUI;
        private FormWindowState windowState = FormWindowState.Normal;
        private IReportSink reportSink;

        public event EventHandler<EventArgs> Connected;
        public event EventHandler<EventArgs> Disconnected;
        public event EventHandler<EventArgs> LocationChanged;
        public event EventHandler<InstanceIDChangedEventArgs> InstanceIDChanged;
        public event EventHandler<ShowUIChangedEventArgs> ShowUIChanged;

        public abstract Form GetForm();
        public abstract string GetName();
        public abstract string GetCategory();
        public abstract string GetDescription();
        public abstract string GetVersion();
        public abstract string GetCatalog();
        public abstract int GetFBlockID();
        public abstract int GetInstanceID();
        public abstract bool RunInitialize();
        public abstract bool RunCleanup();
        public abstract bool RunConnect();
        public abstract bool RunDisconnect();
        public abstract bool RunLoadConfiguration();
        public abstract bool RunSaveConfiguration();

        /// <summary>
        /// The host gets the form through here; the first call starts watching it and applies the
        /// ShowUI value set so far.
        /// </summary>
        Form IFBlockAccessor.GetForm()
        {
            Form result = GetForm();
            if (form == null && result != null)
            {
                form = result;
                windowState = form.WindowState;
                form.VisibleChanged += new EventHandler(Form_VisibleChanged);
                form.Resize += new EventHandler(Form_Resize);
                form.LocationChanged += new EventHandler(Form_LocationChanged);
                form.Visible = showUI;
            }
            return result;
        }

        /// <summary>
        /// May be set before the form exists; it shows or hides the form once there is one.
        /// </summary>
        public bool ShowUI
        {
            get { return showUI; }
            set
            {
                showUI = value;
                if (form != null && !form.IsDisposed)
                {
                    form.Visible = value;
                }
            }
        }

        public IReportSink ReportSink
        {
            get { return reportSink; }
            set { reportSink = value; }
        }

        public void FireConnectedEvent()
        {
            EventHandler<EventArgs> handler = Connected;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public void FireDisconnectedEvent()
        {
            EventHandler<EventArgs> handler = Disconnected;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        public void FireInstanceIDChangedEvent(int instanceID)
        {
            EventHandler<InstanceIDChangedEventArgs> handler = InstanceIDChanged;
            if (handler != null) handler(this, new InstanceIDChangedEventArgs(instanceID));
        }

        private void FireShowUIChangedEvent()
        {
            ShowUIChangedEventArgs.ShowState state = ShowUIChangedEventArgs.ShowState.Normal;

            windowState = form.WindowState;
            if (!form.Visible)
                state = ShowUIChangedEventArgs.ShowState.Hidden;
            else if (windowState == FormWindowState.Minimized)
                state = ShowUIChangedEventArgs.ShowState.Minimized;
            else if (windowState == FormWindowState.Maximized)
                state = ShowUIChangedEventArgs.ShowState.Maximized;

            EventHandler<ShowUIChangedEventArgs> handler = ShowUIChanged;
            if (handler != null) handler(this, new ShowUIChangedEventArgs(state));
        }

        private void Form_VisibleChanged(object sender, EventArgs args)
        {
            showUI = form.Visible;
            FireShowUIChangedEvent();
        }

        private void Form_Resize(object sender, EventArgs args)
        {
            // Only a change of the window state counts; a plain resize is no change of the UI.
            if (form.Visible && form.WindowState != windowState)
            {
                FireShowUIChangedEvent();
            }
        }

        private void Form_LocationChanged(object sender, EventArgs args)
        {
            EventHandler<EventArgs> handler = LocationChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }
}
