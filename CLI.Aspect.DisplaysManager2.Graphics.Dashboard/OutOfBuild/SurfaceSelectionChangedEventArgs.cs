using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Immutable pair of surfaces describing a selection change. Both ends may be null, so handlers
    /// must check each before use.
    /// </summary>
    public class SurfaceSelectionChangedEventArgs : EventArgs
    {
        #region Data members

        private Surface NewSelection_;
        private Surface OldSelection_;

        #endregion Data members


        #region Properties

        /// <summary>
        /// May be null if selection was lost or removed
        /// </summary>
        public Surface NewSelection
        {
            get { return NewSelection_; }
        }

        /// <summary>
        /// May be null if there was no previous selection
        /// </summary>
        public Surface OldSelection
        {
            get { return OldSelection_; }
        }

        #endregion Properties


        #region Constructors

        /// <param name="oldSelection">May be null</param>
        /// <param name="newSelection">May be null</param>
        public SurfaceSelectionChangedEventArgs(Surface oldSelection, Surface newSelection)
            : base()
        {
            // Stored as given with no null check, so a null here reaches handlers unchanged.
            OldSelection_ = oldSelection;
            NewSelection_ = newSelection;
        }

        #endregion Constructors

    }
}
