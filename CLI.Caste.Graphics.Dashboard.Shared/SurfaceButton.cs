/*
 * Holds the placement and mouse state of one button drawn on a surface: a location, a boundary
 * rectangle, visibility, and mouse-over and click flags. The properties only store values and
 * nothing here keeps Boundary in step with Location, so callers set both, as the SurfaceSplit
 * layout does. ResetMouseStatus clears both mouse flags in one call.
 */
using System.Drawing;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    public sealed class SurfaceButton
    {
        private Point Location_;
        public Point Location
        {
            get
            {
                return Location_;
            }

            set
            {
                Location_ = value;
                return;
            }
        }
        private Rectangle Boundary_;
        public Rectangle Boundary
        {
            get
            {
                return Boundary_;
            }

            set
            {
                Boundary_ = value;
                return;
            }
        }
        /// <summary>
        /// Buttons start visible; the mouse-over and click flags start false until a caller sets
        /// them.
        /// </summary>
        private bool Visible_ = true;
        public bool Visible
        {
            get
            {
                return Visible_;
            }

            set
            {
                Visible_ = value;
                return;
            }
        }
        private bool MouseOver_;
        public bool MouseOver
        {
            get
            {
                return MouseOver_;
            }

            set
            {
                MouseOver_ = value;
                return;
            }
        }
        private bool MouseClick_;
        public bool MouseClick
        {
            get
            {
                return MouseClick_;
            }

            set
            {
                MouseClick_ = value;
                return;
            }
        }

        public void ResetMouseStatus()
        {
            this.MouseClick = false;
            this.MouseOver = false;

            return;
        }

        #region Constructors

        public SurfaceButton()
        {
            return;
        }

        #endregion
    }
}
