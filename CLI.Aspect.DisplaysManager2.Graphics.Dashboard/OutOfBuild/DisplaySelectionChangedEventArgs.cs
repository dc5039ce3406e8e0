using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Immutable record of a display selection change. Unlike the surface event, no null rule is
    /// stated here, and the constructor accepts nulls without checking.
    /// </summary>
    internal class DisplaySelectionChangedEventArgs : EventArgs
    {
        #region Data members
        /// <summary>
        /// Display which should be selected now
        /// </summary>
        private Display NewSelection_;
        /// <summary>
        /// Previously selected display
        /// </summary>
        private Display OldSelection_;
        #endregion Data members


        #region Properties

        /// <summary>
        /// Display which should be selected now
        /// </summary>
        public Display NewSelection {get { return NewSelection_; }}

        /// <summary>
        /// Previously selected display
        /// </summary>
        public Display OldSelection { get { return OldSelection_; } }

        #endregion Properties



        #region Constructors

        /// <summary>
        /// Changed display selection
        /// </summary>
        /// <param name="oldSelection">Previously selected display</param>
        /// <param name="newSelection">Display which should be selected now</param>
        public DisplaySelectionChangedEventArgs(Display oldSelection, Display newSelection) : base()
        {
            // Assigned in the same order as the parameters, old before new. The properties expose
            // them only through getters, so handlers cannot alter them.
            OldSelection_ = oldSelection;
            NewSelection_ = newSelection; 
        }


        #endregion Constructors
    }
}
