/*
 * Immutable event data that carries the instance ID handed to FireInstanceIDChangedEvent to the
 * InstanceIDChanged handlers.
 */
using System;

namespace fblock.library
{
    public class InstanceIDChangedEventArgs : EventArgs
    {
        private int instanceID;

        public InstanceIDChangedEventArgs(int instanceID)
        {
            this.instanceID = instanceID;
        }

        public int InstanceID
        {
            get { return instanceID; }
        }
    }
}
