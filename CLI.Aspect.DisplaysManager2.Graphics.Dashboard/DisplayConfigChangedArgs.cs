/*
 * Carries three read-only values for an event: a Cell, a Size offset and an off-surface flag. The
 * constructor sets each one once, and they are exposed through getters only.
 */
using System;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public class DisplayConfigChangedArgs : EventArgs
    {
        #region Properties
        /// <summary>
        /// These defaults of Cell.Empty, Size.Empty and false are overwritten by the only
        /// constructor, so they never reach callers.
        /// </summary>
        private Cell DisplayCell_ = Cell.Empty;
        private Size Offset_ = Size.Empty;
        private bool OffSurface_ = false;
        #endregion

        #region Accessor Methods
        public Cell DisplayCell
        {
            get
            {
                return this.DisplayCell_;
            }
        }

        public Size Offset
        {
            get
            {
                return this.Offset_;
            }
        }

        public bool OffSurface
        {
            get
            {
                return this.OffSurface_;
            }
        }
        #endregion

        #region Constructors
        public DisplayConfigChangedArgs(Cell displayCell,
                                        Size offset,
                                        bool offSurface)
        {
            DisplayCell_ = displayCell;
            Offset_ = offset;
            OffSurface_ = offSurface;
        }
        #endregion
    }
}
