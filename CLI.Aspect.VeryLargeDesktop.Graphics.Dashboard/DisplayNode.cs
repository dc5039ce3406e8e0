/*
 * Draws one tile of an arrangement control: a bordered image area that shows either a scaled
 * PictureBox image or a snapshot copied from a device context. InitializeGraphics must be called
 * after the control's size is set, because it derives the image rectangle from Width and Height.
 * It takes the PictureBox path when enabled with a usable image; otherwise it copies into a memory
 * DC that OnPaint blits. Mouse events on the PictureBox are re-based to node coordinates and
 * forwarded to a VldArrCtrl parent. The state properties are only stored here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Dashboard {
    sealed class DisplayNode : Control {
        /// <summary>
        /// Default value of index_.
        /// </summary>
        internal static readonly int NULL = 0;

        /// <summary>
        /// Width of the border strip around the image; the image is inset by GAP_SPACE + 1 on each
        /// side.
        /// </summary>
        internal static readonly int GAP_SPACE = 3;

        bool selected_ = false;
        bool movable_ = true;
        int number_;
        int index_ = NULL;

        Bitmap memoryBmp_;
        System.Drawing.Graphics memoryDc_;
        IntPtr hdcMemory_ = IntPtr.Zero;
        IntPtr bmpHandle_ = IntPtr.Zero;

        int imageX_;
        int imageY_;
        int imageWidth_;
        int imageHeight_;
        PictureBox pictureBox_;

        internal DisplayNode() { }

        #region properties

        internal bool Selected {
            get {
                return selected_;
            }
            set {
                selected_ = value;
            }
        }
        internal bool Movable {
            get {
                return movable_;
            }
            set {
                movable_ = value;
            }
        }
        internal int Number {
            get {
                return number_;
            }
            set {
                number_ = value;
            }
        }
        internal int Index {
            get {
                return index_;
            }
            set {
                index_ = value;
            }
        }
        /// <summary>
        /// Reads and writes pictureBox_, which exists only on the PictureBox path of
        /// InitializeGraphics; assigning null is ignored and leaves the current image.
        /// </summary>
        internal Image Image {
            get {
                return pictureBox_.Image;
            }
            set {
                if (value != null) {
                    pictureBox_.Image = value;
                }
            }
        }
        int initialX_ = 0;
        internal int InitialX {
            get {
                return initialX_;
            }
            set {
                initialX_ = value;
            }
        }
        int initialY_ = 0;
        internal int InitialY {
            get {
                return initialY_;
            }
            set {
                initialY_ = value;
            }
        }

        #endregion

        /// <summary>
        /// Subtracts the inset on both sides: a 100-pixel node gives 100 - (3 + 1) * 2 = 92.
        /// </summary>
        internal static int ImageWidth(int nodeWidth) {
            return nodeWidth - (GAP_SPACE + 1) * 2;
        }
        internal static int ImageHeight(int nodeHeight) {
            return nodeHeight - (GAP_SPACE + 1) * 2;
        }
        internal void InitializeGraphics(bool vldEnabled, bool bitmapFails, Bitmap image, IntPtr hdc) {
            imageX_ = GAP_SPACE + 1;
            imageY_ = GAP_SPACE + 1;
            imageWidth_ = ImageWidth(Width);
            imageHeight_ = ImageHeight(Height);

            // PictureBox path: holds a copy of the image scaled to the image rectangle, with mouse
            // handlers hooked so clicks on it still reach the parent.
            if (vldEnabled && !bitmapFails && image != null) {
                pictureBox_ = new PictureBox();
                pictureBox_.Left = imageX_;
                pictureBox_.Top = imageY_;
                pictureBox_.Width = imageWidth_;
                pictureBox_.Height = imageHeight_;
                pictureBox_.MouseDown += new MouseEventHandler(pictureBox_MouseDown_);
                pictureBox_.MouseMove += new MouseEventHandler(pictureBox_MouseMove_);
                pictureBox_.MouseUp += new MouseEventHandler(pictureBox_MouseUp_);
                pictureBox_.Image = new Bitmap(image, imageWidth_, imageHeight_);
                Controls.Add(pictureBox_);
            } else {
                // Fallback path: the HBITMAP of memoryBmp_ is selected into a compatible memory
                // DC, then the top-left image-sized region of the given hdc is copied in as a
                // snapshot.
                memoryBmp_ = new Bitmap(imageWidth_, imageHeight_);

                System.Drawing.Graphics gControl = CreateGraphics();
                IntPtr hdcControl = gControl.GetHdc();
                IntPtr hdcMemory = hdcMemory_ = Gdi32API.CreateCompatibleDC(hdcControl);

                IntPtr bmpHandle = bmpHandle_ = memoryBmp_.GetHbitmap();
                Gdi32API.SelectObject(hdcMemory, bmpHandle);
                memoryDc_ = System.Drawing.Graphics.FromHdc(hdcMemory);

                Gdi32API.BitBlt(hdcMemory, 0, 0, imageWidth_, imageHeight_, hdc, 0, 0, Gdi32API.SRCCOPY);
                // Only the control's HDC is released here; the memory DC and bitmap handle are
                // kept for OnPaint and freed in Dispose.
                gControl.ReleaseHdc(hdcControl);
            }
        }
        /// <summary>
        /// GetHbitmap creates a separate GDI bitmap, so it and the memory DC are deleted
        /// explicitly; handles are zeroed so a second Dispose does not delete them again.
        /// </summary>
        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
            if (memoryBmp_ != null)
                memoryBmp_.Dispose();
            if (memoryDc_ != null)
                memoryDc_.Dispose();
            if (hdcMemory_ != IntPtr.Zero) {
                Gdi32API.DeleteDC(hdcMemory_);
                hdcMemory_ = IntPtr.Zero;
            }
            if (bmpHandle_ != IntPtr.Zero) {
                Gdi32API.DeleteObject(bmpHandle_);
                bmpHandle_ = IntPtr.Zero;
            }
            if (pictureBox_ != null)
                pictureBox_.Dispose();
        }

        protected override void OnPaint(PaintEventArgs e) {
            try {
                // DisplayNode includes both a memory dc with a bitmap image and possibly a pictureBox. If the memoryDC/bitmap is used, need to draw
                // here (onPaint). When pictureBox is used, should not redraw here. Fill in image first, so that pictureBox can paint on top when/if this
                // OnPaint is called again by normal overlapping painting procedures.

                base.OnPaint(e);
                // A selected node is filled dark blue, then a white frame one pixel larger than
                // the image covers all but the outer strip. With Width 100 the white spans x = 3
                // to 96, leaving a 3-pixel blue edge.
                if (Selected) {
                    e.Graphics.FillRectangle(Brushes.DarkBlue, 0, 0, Width, Height);
                }
                e.Graphics.FillRectangle(Brushes.White, imageX_ - 1, imageY_ - 1, imageWidth_ + 2, imageHeight_ + 2);
                if (pictureBox_ == null && memoryDc_ != null) {
                    // Each HDC is released in reverse order of acquisition; neither Graphics can
                    // be drawn on while its HDC is held.
                    IntPtr hdc = e.Graphics.GetHdc();
                    IntPtr hdcMem = memoryDc_.GetHdc();
                    Gdi32API.BitBlt(hdc, imageX_, imageY_, imageWidth_, imageHeight_, hdcMem, 0, 0, Gdi32API.SRCCOPY);
                    memoryDc_.ReleaseHdc(hdcMem);
                    e.Graphics.ReleaseHdc(hdc);
                }
            } catch (Exception ex) {
                // Paint errors are logged rather than propagated to the message loop.
                LogMessages.Exception(ex);
            }
        }
        /// <summary>
        /// Manhattan distance from the node's top-left corner: Left 10, Top 20 and point (13, 16)
        /// give 3 + 4 = 7.
        /// </summary>
        internal double DistanceTo(Point point) {
            return Math.Abs(Left - point.X) + Math.Abs(Top - point.Y);
        }


        #region picture box event handlers

        void pictureBox_MouseUp_(object sender, MouseEventArgs e) {
            // Adds the PictureBox offset so the parent sees node coordinates: (10, 5) on the image
            // becomes (14, 9). Events are dropped when the parent is not a VldArrCtrl.
            VldArrCtrl parent = Parent as VldArrCtrl;
            if (parent != null) {
                MouseEventArgs newArgs = new MouseEventArgs(e.Button, e.Clicks, e.X + pictureBox_.Left, e.Y + pictureBox_.Top, e.Delta);
                parent.MouseUpHandler(this, newArgs);
            }
        }

        void pictureBox_MouseDown_(object sender, MouseEventArgs e) {
            // Same offset translation as the mouse-up handler, forwarded to the parent's down
            // handler.
            VldArrCtrl parent = Parent as VldArrCtrl;
            if (parent != null) {
                MouseEventArgs newArgs = new MouseEventArgs(e.Button, e.Clicks, e.X + pictureBox_.Left, e.Y + pictureBox_.Top, e.Delta);
                parent.MouseDownHandler(this, newArgs);
            }
        }
        void InitializeComponent() {
        }
        void pictureBox_MouseMove_(object sender, MouseEventArgs e) {
            // Same offset translation, forwarded to the parent's move handler.
            VldArrCtrl parent = Parent as VldArrCtrl;
            if (parent != null) {
                MouseEventArgs newArgs = new MouseEventArgs(e.Button, e.Clicks, e.X + pictureBox_.Left, e.Y + pictureBox_.Top, e.Delta);
                parent.MouseMoveHandler(this, newArgs);
            }
        }
        #endregion
    }
}
