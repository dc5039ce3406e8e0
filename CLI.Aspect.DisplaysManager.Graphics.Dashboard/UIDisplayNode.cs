/*
 * Draws one display as a WinForms control and lets the user act on it. The control paints a box
 * labelled with OSAdapterIndex: solid and bold when Active, hatched when inactive, with a dark
 * blue border when Selected. The box is drawn in landscape and then rotated to match Orientation,
 * which lives in ModeInfo. A context menu, attached only when supportRightClickMenu is true,
 * toggles Active, marks the node as primary through the shared static primaryID, or asks for
 * identification. Each of these actions raises a private event, and each event takes one handler
 * registered through the matching Add method. The Rotate_Display handlers swap the control's width
 * and height whenever the display moves between landscape and portrait.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

// The pixelized UI representation of a display or HW Window.

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
{
    internal sealed class UIDisplayNode : System.Windows.Forms.Control
    {
        internal const int GAP_SPACE = 3;

        /// <summary>
        /// Static, so each new node overwrites it and all nodes share the StringHolder of the one
        /// built last.
        /// </summary>
        private static StringHolder stringHolder = null;
        internal static bool messagesOff = true;
        /// <summary>
        /// Shared by all nodes. Primary_Display writes the chosen node's id here before raising
        /// primaryChange.
        /// </summary>
        internal static int primaryID = 0;

        internal MenuItem enableDispMI;
        internal MenuItem primaryDispMI;
        internal MenuItem identifyMenuItem;

        private RectangleD _ctrlBoundingBox;
        private Image buffer;
        /// <summary>
        /// Only valid during OnPaint, which creates it from the bitmap buffer and disposes it at
        /// the end of each paint.
        /// </summary>
        private System.Drawing.Graphics gContext;//needs to be graphics context

        // The display that a DisplayNode represents may be active or
        // inactive. The user can change that via the context menu's "Enable"
        // menu item.
        private bool _active;

        // Whatever a DisplayNode represents is connected.
        private bool _present;

        // When a node is selected, its extent is marked with a blue
        // background just for visual differentiation.
        private bool _selected;

        // A MondoDisplay's info in adapters[] (array index)
        private int _id;

        // A MondoDisplay's OS Adapter (source) info in MondoDisplays[] (array index)
        private int _OSAdapterIndex;

        // store the mode info of display
        internal ModeInfo ModeInfo = new ModeInfo();

        private bool SupportRightClickMenu = true;

        internal UIDisplayNode(StringHolder stringHolder_,bool supportRightClickMenu_)
        {
            try
            {
                stringHolder = stringHolder_;
				SupportRightClickMenu = supportRightClickMenu_;
                _active = true; // A DisplayNode is active by default.
                _ctrlBoundingBox = new RectangleD();
                ModeInfo = new ModeInfo();

                // All three menu items are always created, even without a context menu, so the
                // Active setter and the handlers can rely on them. Their initial state mirrors
                // Active: checked and enabled when the node is active.
                enableDispMI = new MenuItem(stringHolder_.lblstrEnable.Text, new EventHandler(Toggle_Display));
                primaryDispMI = new MenuItem(stringHolder_.lblstrPrimary.Text, new EventHandler(Primary_Display));
                identifyMenuItem = new MenuItem(stringHolder_.lblstrIdentify.Text, new EventHandler(Identify_Device));

                enableDispMI.Checked = Active;
                primaryDispMI.Enabled = Active;
                identifyMenuItem.Enabled = Active;

                // Without this flag the node has no context menu, the Add methods register
                // nothing, and none of the events can be raised.
                if(SupportRightClickMenu)
				{
					this.ContextMenu = new ContextMenu();
					this.ContextMenu.MenuItems.Add(enableDispMI);
					this.ContextMenu.MenuItems.Add(primaryDispMI);
					this.ContextMenu.MenuItems.Add(identifyMenuItem);
				}
                buffer = null;
                // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer makes OnPaint do
                // all the drawing through an off-screen buffer.
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }
            catch (Exception FUNC_E)
            {
                FUNC_E.ToString();
            }
        }

        /// <summary>
        /// Adds the handler only when the context menu is supported and no handler is registered
        /// yet. A second call is ignored, so the first handler stays the only one.
        /// </summary>
        internal void AddActiveHandler(EventHandler toAdd)
        {
            if ((SupportRightClickMenu) && (activeChange == null))
            {
                activeChange += toAdd;
            }
        }

        internal void AddPrimaryHandler(EventHandler toAdd)
        {
            if ((SupportRightClickMenu) && (primaryChange == null))
            {
                primaryChange += toAdd;
            }
        }
        internal void AddIdentifyHandler(EventHandler toAdd)
        {
            if ((SupportRightClickMenu) && (identify == null))
            {
                identify += toAdd;
            }
        }

        /// <summary>
        /// Raised with the node as sender and empty EventArgs. Nothing happens if no handler was
        /// added.
        /// </summary>
        private event EventHandler activeChange;       //fires the function to the desktop
        private void OnActiveChange()
        {
            if (activeChange != null)
            {
                activeChange(this, new EventArgs());
            }
        }

        private event EventHandler primaryChange;       //fires the function to the desktop
        private void OnSetPrimary()
        {
            if (primaryChange != null)
            {
                primaryChange(this, new EventArgs());
            }
        }

        private event EventHandler identify;       //fires the function to the desktop
        private void OnIdentify()
        {
            if (identify != null)
            {
                identify(this, new EventArgs());
            }
        }

        internal bool Active
        {
            get { return _active; }
            // Keeps the menu in step with the new state: the Enable item is checked and the
            // Primary and Identify items are usable only while the node is active. Then it
            // repaints.
            set
            {
                _active = value;
                if (SupportRightClickMenu)
				{
					this.enableDispMI.Checked = _active;
					this.primaryDispMI.Enabled = _active;
					this.identifyMenuItem.Enabled = _active;
				}
                Invalidate();
            }
        }

        internal bool Present
        {
            get { return _present; }
            set { _present = value; }
        }

        internal bool Selected
        {
            get { return _selected; }
            // Setting this does not repaint; the new state appears at the next paint.
            set { _selected = value; }
        }

        internal Angle Orientation
        {
            get { return (ModeInfo.Orientation); }
            set
            {
                // The orientation is stored in ModeInfo, so anything else reading ModeInfo sees
                // the same value.
                if (value != ModeInfo.Orientation)
                {
                    ModeInfo.Orientation = value;
                }
            }
        }
        /// <summary>
        /// Swaps the stored resolution, so that 1920 by 1080 becomes 1080 by 1920. Control and
        /// bounding box sizes are not touched.
        /// </summary>
        internal void SwapXYResolution()
        {
            int xResTemp = ModeInfo.XRes;
            int yResTemp = ModeInfo.YRes;
            ModeInfo.XRes = yResTemp;
            ModeInfo.YRes = xResTemp;
        }

        /// <summary>
        /// This method provides the bounding box of the control in control coordinates
        /// This box is defined as virtual since it may, in fact, be larger than the
        /// client area of the control.
        /// </summary>
        internal RectangleD CtrlBoundingBox
        {
	        // Returns the stored RectangleD itself. Rotate90_270 changes its Width and Height
	        // through this getter.
	        get { return _ctrlBoundingBox; }
        }

        internal int id
        {
            get { return _id; }
            set { _id = value; }
        }

        internal int OSAdapterIndex
        {
            get { return _OSAdapterIndex; }
            set { _OSAdapterIndex = value; }
        }

      
        protected override void  OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            
            if ((0 < this.Width) && (0 < this.Height))
            {
                StringFormat strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Center;
                strFormat.LineAlignment = StringAlignment.Center;


                // Everything is drawn in landscape and then rotated. For any orientation other
                // than LAND_SCAPE and CLOCK_WISE_180, the bitmap takes the swapped size. For
                // example, a 40 wide by 60 tall control at CLOCK_WISE gets a 60 by 40 bitmap,
                // which the 90 degree rotation turns back into 40 by 60.
                int virtualXRes = this.Width;
                int virtualYRes = this.Height;

                if (this.Orientation != Angle.LAND_SCAPE && this.Orientation != Angle.CLOCK_WISE_180)
                {
                    virtualXRes = this.Height;
                    virtualYRes = this.Width;
                }

                buffer = new Bitmap(virtualXRes, virtualYRes);//original

                gContext = System.Drawing.Graphics.FromImage(buffer);

                // The dark blue fill covers the whole bitmap, and the inset box drawn next leaves
                // it visible only as a 3 pixel border.
                if (Selected == true)
                {
                    gContext.FillRectangle(Brushes.DarkBlue, 0, 0, virtualXRes, virtualYRes);
                }
                if (Active == true)
                {
                    SolidBrush displayColor = new SolidBrush(Color.FromArgb(65, 74, 105));
                    // The box starts at 3, which equals GAP_SPACE, and is GAP_SPACE times 2 plus 1
                    // pixels smaller. DrawRectangle covers width plus one pixels, so with a 60
                    // pixel bitmap the outline spans pixels 3 to 56, leaving a 3 pixel margin on
                    // each side.
                    gContext.FillRectangle(displayColor, 3, 3, virtualXRes - GAP_SPACE * 2 - 1, virtualYRes - GAP_SPACE * 2 - 1);
                    gContext.DrawRectangle(Pens.White, 3, 3, virtualXRes - GAP_SPACE * 2 - 1, virtualYRes - GAP_SPACE * 2 - 1);
                    // The font height is 65 percent of the bitmap height in pixels, so a 40 pixel
                    // tall bitmap gets a 26 pixel digit, centred both ways by strFormat.
                    gContext.DrawString(this.OSAdapterIndex.ToString(), new Font("Arial", 0.65f * virtualYRes, FontStyle.Bold, GraphicsUnit.Pixel), Brushes.White, new Rectangle(0, 0, virtualXRes, virtualYRes), strFormat);
                    displayColor.Dispose();

                }
                else
                {
                    // An inactive node gets a 50 percent hatch fill and a regular-weight number
                    // drawn with a sparse hatch brush, so it looks dimmed.
                    HatchBrush hatchBrushWhite = new HatchBrush(HatchStyle.Percent50, Color.FromArgb(51, 74, 105), Color.Gray);
                    gContext.FillRectangle(hatchBrushWhite, 3, 3, virtualXRes - GAP_SPACE * 2 - 1, virtualYRes - GAP_SPACE * 2 - 1);
                    gContext.DrawRectangle(Pens.White, 3, 3, virtualXRes - GAP_SPACE * 2 - 1, virtualYRes - GAP_SPACE * 2 - 1);
                    hatchBrushWhite.Dispose();

                    HatchBrush hatchBrushblack = new HatchBrush(HatchStyle.Percent10, Color.Black, Color.FromArgb(65, 74, 105));
                    gContext.DrawString(this.OSAdapterIndex.ToString(), new Font("Arial", 0.65f * virtualYRes, FontStyle.Regular, GraphicsUnit.Pixel), hatchBrushblack, new Rectangle(0, 0, virtualXRes, virtualYRes), strFormat);
                    hatchBrushblack.Dispose();


                }
                // Turns the landscape drawing into the final orientation. LAND_SCAPE, and any
                // value not listed here, is drawn unrotated.
                if (Orientation == Angle.CLOCK_WISE_180)
                {
                    buffer.RotateFlip(RotateFlipType.Rotate180FlipNone);
                }
                else if (Orientation == Angle.CLOCK_WISE_270)
                {
                    buffer.RotateFlip(RotateFlipType.Rotate270FlipNone);
                }
                else if (Orientation == Angle.CLOCK_WISE)
                {
                    buffer.RotateFlip(RotateFlipType.Rotate90FlipNone);
                }
                e.Graphics.DrawImage(buffer, 0, 0);

                // A new bitmap and graphics context are made on every paint and released here,
                // after the image has been copied to the screen.
                gContext.Dispose();
                buffer.Dispose();
            }
            else
            {
                // With a zero or negative width or height, nothing is drawn and only an error is
                // logged.
                LogMessages.LogError("VELVIVEX.CLI.Aspect.DisplayManager.Graphics.UIDisplayNode.OnPaint(System.Eventargs e) called with invalid size values");
            }
        }

        private void Toggle_Display(object sender, EventArgs e)
        {
            // The Active setter already updates the menu items. The handler is notified only after
            // the new state is set, so it can read Active.
            Active = !Active;
            Invalidate();
            OnActiveChange();
        }

        private void Primary_Display(object sender, EventArgs e)
        {
            // The shared primaryID is set before the event fires, so the handler can read which
            // node was chosen.
            UIDisplayNode.primaryID = this.id;
            OnSetPrimary();

        }

        private void Identify_Device(object sender, EventArgs e)
        {
            OnIdentify();

        }
        private void Rotate90_270()
        {
            // Swaps the control's width and height, and the bounding box's width and height,
            // turning a landscape footprint into a portrait one or back.
            int controlWidthTemp = this.Width;
            int controlHeightTemp = this.Height;

            //original orientation and dimensions were for landscape, now rotating will
            //leave the image in portrait or reverse orienation
            double boundingBoxWidthTemp;
            double boundingBoxHeightTemp;

            boundingBoxWidthTemp = this.CtrlBoundingBox.Width;
            boundingBoxHeightTemp = this.CtrlBoundingBox.Height;
            this.Width = controlHeightTemp;
            this.Height = controlWidthTemp;
            this.CtrlBoundingBox.Width = boundingBoxHeightTemp;
            this.CtrlBoundingBox.Height = boundingBoxWidthTemp;

        }

        private void Rotate_Display_0(object sender, EventArgs e)
        {

            //original orientation and dimensions were for portrait, now rotating will
            //leave the image in landscape or reverse orienation
            if (this.Orientation == Angle.CLOCK_WISE_270 || this.Orientation == Angle.CLOCK_WISE)
            {
                Rotate90_270();
            }
            Rotate(0);
        }

        private void Rotate_Display_90(object sender, EventArgs e)
        {
            // Going to 90 degrees needs a swap only when the node is not already portrait. From
            // LAND_SCAPE it swaps, while from CLOCK_WISE_270 it does not.
            if (this.Orientation != Angle.CLOCK_WISE_270 && this.Orientation != Angle.CLOCK_WISE)
            {
                Rotate90_270();
            }

            //original orientation and dimensions were for landscape, now rotating will
            //leave the image in portrait or reverse orienation


            Rotate(90);

        }

        private void Rotate_Display_180(object sender, EventArgs e)
        {
            //original orientation and dimensions were for portrait, now rotating will
            //leave the image in landscape or reverse orienation
            if (this.Orientation == Angle.CLOCK_WISE_270 || this.Orientation == Angle.CLOCK_WISE)
            {
                Rotate90_270();
            }
            Rotate(180);
        }

        private void Rotate_Display_270(object sender, EventArgs e)
        {
            //original orientation and dimensions were for landscape, now rotating will
            //leave the image in portrait or reverse orienation
            if (this.Orientation != Angle.CLOCK_WISE_270 && this.Orientation != Angle.CLOCK_WISE)
            {
                Rotate90_270();
            }

            Rotate(270);
        }

        /// <summary>
        /// Maps degrees to an Angle value through Orientation, which stores it in ModeInfo. Any
        /// value other than 0, 90, 180 or 270 leaves the orientation unchanged. This method does
        /// not resize or repaint the control.
        /// </summary>
        private void Rotate(int angle)
        {
            switch (angle)
            {
                case 0:
                    this.Orientation = Angle.LAND_SCAPE;
                    break;

                case 90:
                    this.Orientation = Angle.CLOCK_WISE;
                    break;
                case 180:
                    this.Orientation = Angle.CLOCK_WISE_180;

                    break;

                case 270:
                    this.Orientation = Angle.CLOCK_WISE_270;
                    break;

                default:


                    break;



            }


        }




    }
}
