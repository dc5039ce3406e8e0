/*
 * Draws one display of the arrangement preview as a Windows Forms control and carries that
 * display's mode data. The control paints a framed tile labelled with its zero-based id plus one,
 * hatched when inactive, and rotates the drawing to match the display's orientation. A right-click
 * menu toggles the display, marks it primary or asks to identify it, and each choice raises an
 * event to the single handler registered for it. UIDispArrCalc reads ModeInfo, swaps its
 * resolution for rotated displays and writes the scaled CtrlBoundingBox and the control's location
 * and size.
 */
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard.DisplayArrangement
{	
	/// <summary>
	/// This is a private class represent a single rectangle describing display arrangement control
	/// </summary>
	internal sealed class UIDisplayNode : Control
	{
		/// <summary>
		/// Pixel inset of the tile from the control edge; the uncovered margin shows the dark-blue
		/// selection fill.
		/// </summary>
		internal const int GAP_SPACE = 3;

		internal static bool messagesOff = true;
		/// <summary>
		/// Shared by every node: holds the id of the node whose primary menu item was chosen last.
		/// </summary>
		internal static int primaryID = 0;
		/// <summary>
		/// Static, so each new node replaces the holder used by all nodes.
		/// </summary>
		private static StringHolder stringHolder = null;
		
		internal MenuItem enableDispMI;
		internal MenuItem primaryDispMI;
		internal MenuItem identifyMenuItem;

		private MODEINFO _modeInfo;
		private RectangleD _ctrlBoundingBox;
		private Image buffer;
		private System.Drawing.Graphics gContext;
		private bool _selected = false;
		private bool _active = true;
		private int _id = 0;

		internal bool Active
		{
			get { return _active; }
			// Keeps the menu in step with the state: enable is checked and the other two items are
			// usable only while active. It needs the menu items made in the constructor.
			set 
			{
				_active = value;
				enableDispMI.Checked = _active;
				primaryDispMI.Enabled = _active;
				identifyMenuItem.Enabled = _active;
				Invalidate();
			}
		}

		internal bool Selected
		{
			get { return _selected; }
			set 
			{
				_selected = value;
			}
		}

		internal MODEINFO ModeInfo
		{
			get { return _modeInfo; } 
		}

		internal ANGLES Orientation
		{
			get { return _modeInfo.orientation; }
			set 
			{
				if(value != _modeInfo.orientation)
				{
					_modeInfo.orientation = value;
				}
			}
		}

		/// <summary>
		/// Read-only reference, but its fields are written directly by UIDispArrCalc and by
		/// Rotate90_270.
		/// </summary>
		internal RectangleD CtrlBoundingBox
		{
			get { return _ctrlBoundingBox; }
		}

		internal int id
		{
			get 
			{ 
				return _id; 
			}

			set 
			{ 
				_id = value; 
			}
		}

		#region Onchange
		private event EventHandler activeChange;

		/// <summary>
		/// A handler is added only while none is registered, so a second subscriber is ignored; the
		/// primary and identify events below follow the same rule.
		/// </summary>
		internal void AddActiveHandler(EventHandler toAdd)
		{
			if( activeChange == null )
				activeChange += toAdd;
		}
		private void OnActiveChange()
		{
			if( activeChange != null )
				activeChange(this, new EventArgs());
		}
		#endregion
        private event EventHandler primaryChange;

        internal void AddPrimaryHandler(EventHandler toAdd)
        {
            if (primaryChange == null)
                primaryChange += toAdd;
        }
        private void OnSetPrimary()
        {
            if (primaryChange != null)
                primaryChange(this, new EventArgs());
        }
        private event EventHandler identify;

        internal void AddIdentifyHandler(EventHandler toAdd)
        {
            if (identify == null)
                identify += toAdd;
        }


        private void OnIdentify()
        {
            if (identify != null)
                identify(this, new EventArgs());
        }
		/// <summary>
		/// Menu captions come from the holder, so it must be non-null; any exception during setup
		/// is caught, leaving later fields unassigned.
		/// </summary>
		internal UIDisplayNode(StringHolder inStringHolder)
		{
            try
            {
                stringHolder = inStringHolder;
                _active = true;

                _ctrlBoundingBox = new RectangleD();
                _modeInfo = new MODEINFO();
                ContextMenu = new ContextMenu();
                enableDispMI = new MenuItem(stringHolder.lblstrEnable.Text, new EventHandler(Toggle_Display));
                primaryDispMI = new MenuItem(stringHolder.lblstrPrimary.Text, new EventHandler(Primary_Display));
                identifyMenuItem = new MenuItem(stringHolder.lblstrIdentify.Text, new System.EventHandler(this.Identify_Device));

                ContextMenu.MenuItems.Add(enableDispMI);
                ContextMenu.MenuItems.Add(primaryDispMI);
                ContextMenu.MenuItems.Add(identifyMenuItem);

                enableDispMI.Checked = Active;
                primaryDispMI.Enabled = Active;
                identifyMenuItem.Enabled = Active;

                buffer = null;
            }
            catch (Exception e)
            {
                e.ToString();
            }
		}

		/// <summary>
		/// UIDispArrCalc calls this before and after scaling for displays at 90 or 270, so two
		/// calls return the mode to its stored resolution.
		/// </summary>
		internal void SwapXYResolution()
		{
			int tempX = _modeInfo.xRes;
			int tempY = _modeInfo.yRes;
			
			_modeInfo.xRes = tempY;
			_modeInfo.yRes = tempX;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			
			StringFormat stringFormat = new StringFormat();
			stringFormat.Alignment = StringAlignment.Center;
			stringFormat.LineAlignment = StringAlignment.Center;

			int width = Width;
			int height = Height;

			// For 90 and 270 the tile is drawn unrotated and then turned: a 60 by 100 control gets
			// a 100 by 60 bitmap, which after rotation fits as 60 by 100.
			if(Orientation != ANGLES.DEFAULT && Orientation != ANGLES.DEFAULT_ROTATE_180)
			{
				width = Height;
				height = Width;
			}

			// A fresh bitmap and graphics context are made on every paint and disposed at the end.
			buffer = new Bitmap(width, height);
			gContext = System.Drawing.Graphics.FromImage(buffer);

			if(Selected)
			{
				gContext.FillRectangle(Brushes.DarkBlue, 0, 0, width, height);
			}

			if(Active)
			{
				SolidBrush sbr = new SolidBrush(Color.FromArgb(65, 74, 105));
				// Subtracting one more pixel keeps the outline inside the bitmap: with width 100
				// the frame spans x 3 to 96.
				gContext.FillRectangle(sbr, GAP_SPACE, GAP_SPACE, width - GAP_SPACE*2 - 1, height - GAP_SPACE*2 -1);
				gContext.DrawRectangle(Pens.White, GAP_SPACE, GAP_SPACE, width - GAP_SPACE*2 - 1, height - GAP_SPACE*2 -1);
				// Font height is 65 percent of the unrotated tile height, in pixels.
				gContext.DrawString((id + 1).ToString(), new Font("Arial", 0.65f*height, FontStyle.Bold, GraphicsUnit.Pixel), Brushes.White, new Rectangle(0, 0, width, height), stringFormat);
				sbr.Dispose();
			}

			else
			{
				HatchBrush hb = new HatchBrush(HatchStyle.Percent50, Color.FromArgb(51, 74, 105), Color.Gray);
				gContext.FillRectangle(hb, GAP_SPACE, GAP_SPACE, width - GAP_SPACE*2 - 1, height - GAP_SPACE*2 -1);
				gContext.DrawRectangle(Pens.White, GAP_SPACE, GAP_SPACE, width - GAP_SPACE*2 - 1, height - GAP_SPACE*2 -1);
				hb.Dispose();
				hb = new HatchBrush(HatchStyle.Percent10, Color.Black, Color.FromArgb(65, 74, 105));
				gContext.DrawString((id + 1).ToString(), new Font("Arial", 0.65f*height, FontStyle.Regular, GraphicsUnit.Pixel), hb, new Rectangle(0, 0, width, height), stringFormat);
				hb.Dispose();
			}

			if (Orientation == ANGLES.DEFAULT_ROTATE_180)
			{
				buffer.RotateFlip(RotateFlipType.Rotate180FlipNone);
			}
				
			else if (Orientation == ANGLES.DEFAULT_ROTATE_270)
			{
				buffer.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
				
			else if(Orientation == ANGLES.DEFAULT_ROTATE_90)
			{
				buffer.RotateFlip(RotateFlipType.Rotate90FlipNone);
			}
	
			pe.Graphics.DrawImage(buffer, 0, 0);

			gContext.Dispose();
			buffer.Dispose();
		}

		private void Toggle_Display(object sender, System.EventArgs e)
		{
			// The Active setter already repaints; the event then tells the owner the enabled state
			// changed.
			Active = !Active;
			Invalidate();
			OnActiveChange();
		}
		
		private void Primary_Display(object sender, System.EventArgs e)
		{
			primaryID = id;
			OnSetPrimary();
		}

		private void Identify_Device(object sender, System.EventArgs e)
		{
			OnIdentify();
		}

		/// <summary>
		/// Exchanges control size and bounding-box size, used only when moving between the 0/180
		/// and 90/270 groups.
		/// </summary>
		private void Rotate90_270()
		{
			int tempWidth = Width;
			int tempHeight = Height;

			double tempBBoxWidth = CtrlBoundingBox.Width;
			double tempBBoxHeight = CtrlBoundingBox.Height;

			Width = tempHeight;
			Height = tempWidth;

			CtrlBoundingBox.Width = tempBBoxHeight;
			CtrlBoundingBox.Height = tempBBoxWidth;
		}

		private void Rotate_Display_0(object sender, System.EventArgs e)
		{
			// Leaving a portrait orientation for 0 needs the size swap; staying within 0/180 does
			// not.
			if (Orientation == ANGLES.DEFAULT_ROTATE_270 
				|| Orientation == ANGLES.DEFAULT_ROTATE_90)
			{
				Rotate90_270();
			}

			Rotate(0);
		}

		private void Rotate_Display_90(object sender, System.EventArgs e)
		{
			// Coming from 0 or 180 into 90 needs the swap; from 270 the shape is already portrait.
			if (Orientation != ANGLES.DEFAULT_ROTATE_270 
				&& Orientation != ANGLES.DEFAULT_ROTATE_90)
			{
				Rotate90_270();
			}

			Rotate(90);
		}

		private void Rotate_Display_180(object sender, System.EventArgs e)
		{
			if (Orientation == ANGLES.DEFAULT_ROTATE_270 
				|| Orientation == ANGLES.DEFAULT_ROTATE_90)
			{
				Rotate90_270();
			}

			Rotate(180);
		}

		private void Rotate_Display_270(object sender, System.EventArgs e)
		{
			if (Orientation != ANGLES.DEFAULT_ROTATE_270 
				&& Orientation != ANGLES.DEFAULT_ROTATE_90)
			{
				Rotate90_270();
			}

			Rotate(270);
		}

		/// <summary>
		/// Maps degrees to ANGLES; any other value leaves Orientation unchanged.
		/// </summary>
		private void Rotate(int angle)
		{
			switch(angle)
			{
				case 0:
					Orientation = ANGLES.DEFAULT;
					break;
				case 90:
					Orientation = ANGLES.DEFAULT_ROTATE_90;
					break;
				case 180:
					Orientation = ANGLES.DEFAULT_ROTATE_180;
					break;
				case 270:
					Orientation = ANGLES.DEFAULT_ROTATE_270;
					break;
			}
		}
	}
}
