using System;

namespace fblock.library
{
    /// <summary>
    /// State changes that a module raises by itself. Every event carries the accessor as sender.
    /// </summary>
    public interface IFBlockAccessorEvents
    {
        event EventHandler<EventArgs> Connected;
        event EventHandler<EventArgs> Disconnected;
        event EventHandler<EventArgs> LocationChanged;
        event EventHandler<InstanceIDChangedEventArgs> InstanceIDChanged;
        event EventHandler<ShowUIChangedEventArgs> ShowUIChanged;

        void FireConnectedEvent();
        void FireDisconnectedEvent();
        void FireInstanceIDChangedEvent(int instanceID);
    }
}
