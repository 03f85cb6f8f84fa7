/*
 * Immutable event data for ShowUIChanged. FBlockAccessorBase tests for Hidden before Minimized or
 * Maximized, so a form that is both hidden and minimized reports Hidden.
 */
using System;

namespace fblock.library
{
    public class ShowUIChangedEventArgs : EventArgs
    {
        public enum ShowState
        {
            Normal,
            Hidden,
            Minimized,
            Maximized
        }

        private ShowState stateUI;

        public ShowUIChangedEventArgs(ShowState stateUI)
        {
            this.stateUI = stateUI;
        }

        public ShowState StateUI
        {
            get { return stateUI; }
        }
    }
}
