using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
{
	/// <summary>
	/// This is the class that is responsible for the representation of the displays connected to a given graphics device. It is a GDI+ based c# control. Drawing capabilities are provided for its parent canvas to use the API. It is used by the UIGraphicsDevice class which in turn is used by the UIScene class. The general hierarchy is as follows:- UIScene has_a collection of graphics devices represented by UIGraphicsDevice, each of which has_a collection of display nodes represented by this class.
	/// </summary>
	internal sealed class UIDisplayNode : System.Windows.Forms.Control
	{
	  internal static bool messagesOff = true;
		internal static int primaryID = 0;
		internal const int GAP_SPACE = 3;
		private static StringHolder stringHolder = null;
		internal System.Windows.Forms.MenuItem enableDispMI;
		internal System.Windows.Forms.MenuItem primaryDispMI;
		internal System.Windows.Forms.MenuItem identifyMenuItem;
		private RectangleD _ctrlBoundingBox;   			 //Device Bounding Box
		private System.Drawing.Image               buffer;
		private System.Drawing.Graphics  gContext;		      //Graphics Pad
		private bool _active;	                       	       //Active/Inactive
		private bool _present;	                               //Present/Absent.  
		private bool _selected;                              //Selected status of display, used to figure out the display to which the modeinfo to be sent in case of the modeline applies only to one display and not to all displays which are enabled for that device.
		private int _id;			                                 //Id
		private int _OSAdapterIndex;								             //OS adapter index.
		internal ModeInfo ModeInfo;

		/// <summary>
		/// Is the display shown enabled or disabled?
		/// </summary>
		internal bool Active
		{
			get
			{
				return _active;
			}
			set
			{
				_active = value;
				// The menu items are kept in step only when a right-click menu is offered.
				if(SupportRightClickMenu)
				{
					enableDispMI.Checked = _active;
					primaryDispMI.Enabled = _active;
					identifyMenuItem.Enabled = _active;
				}
				// Repaint so the fill changes between solid and hatched.
				Invalidate();
			}
		}

		/// <summary>
		/// Is the display shown present or absent?
		/// </summary>
		internal bool Present
		{
			get
			{
				return _present;
			}
			set
			{
				_present = value;
			}
		}

		/// <summary>
		/// Is the display shown selected or not?
		/// </summary>
		internal bool Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				_selected = value;
			}
		}

		internal Angle Orientation
		{
			get
			{
				return ModeInfo.Orientation;
			}
			set
			{
				// Only a changed value is written into ModeInfo.
				if(value != ModeInfo.Orientation)
				{
					ModeInfo.Orientation = value;
				}
			}
		}

		/// <summary>
		/// This is the OS enumeration index of the display which is connected to the selected graphics device.
		/// </summary>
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

		internal int OSAdapterIndex
		{
			get
			{
				return _OSAdapterIndex;
			}
			set
			{
				_OSAdapterIndex = value;
			}
		}

		internal RectangleD CtrlBoundingBox //We need scaled coordinates and size values for the drawing.
		{
			get
			{
				return _ctrlBoundingBox;
			}
		}

		private bool SupportRightClickMenu = true;

		/// <summary>
		/// The contructor to initialize a DisplayNode.
		/// </summary>
		/// <param name="stringHolder_">The holder of the localized menu texts.</param>
		/// <param name="supportRightClickMenu_">Whether the node offers a right click menu.</param>
		internal UIDisplayNode(StringHolder stringHolder_, bool supportRightClickMenu_)
		{
			try
			{
				// The holder is static, so the most recently built node sets it for every node.
				stringHolder = stringHolder_;
				SupportRightClickMenu = supportRightClickMenu_;

				_active = true;

				_ctrlBoundingBox = new RectangleD();

				ModeInfo = new ModeInfo();

				enableDispMI = new MenuItem(stringHolder_.lblstrEnable.Text, new EventHandler(Toggle_Display));
				primaryDispMI = new MenuItem(stringHolder_.lblstrPrimary.Text, new EventHandler(Primary_Display));
				identifyMenuItem = new MenuItem(stringHolder_.lblstrIdentify.Text, new EventHandler(Identify_Device));

				// These are set whether or not a menu is offered; after construction the Active
				// setter updates them only when one is.
				enableDispMI.Checked = Active;
				primaryDispMI.Enabled = Active;
				identifyMenuItem.Enabled = Active;

				if(SupportRightClickMenu)
				{
					ContextMenu = new ContextMenu();
					ContextMenu.MenuItems.Add(enableDispMI);
					ContextMenu.MenuItems.Add(primaryDispMI);
					ContextMenu.MenuItems.Add(identifyMenuItem);
				}

				buffer = null;
				// Together these styles let OnPaint draw every pixel through a double buffer, with
				// no separate background erase.
				SetStyle(ControlStyles.UserPaint, true);
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			}
			catch (Exception e)
			{
				e.ToString();
			}
		}

		internal void SwapXYResolution()
		{
			int xresTemp = ModeInfo.XRes;
			int yresTemp = ModeInfo.YRes;

			ModeInfo.XRes = yresTemp;
			ModeInfo.YRes = xresTemp;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// A zero-size control cannot hold a bitmap, so nothing is drawn and an error is
			// logged.
			if(0 < this.Width && 0 < this.Height)
			{
				System.Drawing.StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Center;
			
				int drawWidth = Width;
				int drawHeight = Height;

				// Any orientation other than 0 and 180 is treated as a quarter turn and swaps the
				// bitmap's sides.
				if((Orientation != Angle.Rotate_0) && (Orientation != Angle.Rotate_180))
				{
					drawWidth = Height;
					drawHeight = Width;
				}

				//Logic for drawing the rectangle here:-
				buffer = new Bitmap(drawWidth, drawHeight);
				gContext = System.Drawing.Graphics.FromImage(buffer);

				if(Selected == true)
				{
					gContext.FillRectangle(Brushes.DarkBlue , 0, 0, drawWidth, drawHeight);
				}

				if(Active == true)
				{
					SolidBrush sb = new SolidBrush(Color.FromArgb(65, 74, 105));
					// The gap is inset on every side: GAP_SPACE << 1 is 6 pixels, and one more is
					// taken because DrawRectangle covers width+1 pixels. On a 40-pixel-wide bitmap
					// the frame runs from x=3 to x=36, leaving the blue selection fill showing at
					// the edges.
					gContext.FillRectangle(sb, 
						GAP_SPACE, 
						GAP_SPACE, 
						drawWidth - (GAP_SPACE << 1) - 1, 
						drawHeight - (GAP_SPACE << 1) - 1);

					gContext.DrawRectangle(Pens.White, 
						GAP_SPACE, 
						GAP_SPACE, 
						drawWidth - (GAP_SPACE << 1) - 1, 
						drawHeight - (GAP_SPACE << 1) - 1);
					gContext.DrawString(this.OSAdapterIndex.ToString(), 
						new Font("Arial", (0.65f * drawHeight), FontStyle.Bold, GraphicsUnit.Pixel), 
						Brushes.White, 
						new Rectangle(0, 0, drawWidth, drawHeight), 
						stringFormat);

					sb.Dispose();
				}
				else
				{
					HatchBrush hb = new HatchBrush(HatchStyle.Percent50, Color.FromArgb(51, 74, 105), Color.Gray);
					gContext.FillRectangle(hb, 
						GAP_SPACE, 
						GAP_SPACE, 
						drawWidth - (GAP_SPACE << 1) - 1, 
						drawHeight - (GAP_SPACE << 1) - 1);

					gContext.DrawRectangle(Pens.White, 
						GAP_SPACE, 
						GAP_SPACE, 
						drawWidth - (GAP_SPACE << 1) - 1, 
						drawHeight - (GAP_SPACE << 1) - 1);
					hb.Dispose();
					// The first hatch brush is disposed and a second one is made for the text, so
					// the number is drawn hatched over the hatched background.
					hb = new HatchBrush(HatchStyle.Percent10, Color.Black, Color.FromArgb(65, 74, 105));
					gContext.DrawString(this.OSAdapterIndex.ToString(), 
						new Font("Arial", (0.65f * drawHeight), FontStyle.Regular, GraphicsUnit.Pixel), 
						hb, 
						new Rectangle(0, 0, drawWidth, drawHeight), 
						stringFormat);

					hb.Dispose();
				}

				// The rotation is applied after the drawing, so the text and frame turn together
				// with the tile.
				if(Angle.Rotate_180 == Orientation)
				{
					buffer.RotateFlip(RotateFlipType.Rotate180FlipNone);
				}
				else if(Angle.Rotate_270 == Orientation)
				{
					buffer.RotateFlip(RotateFlipType.Rotate270FlipNone);
				}
				else if(Angle.Rotate_90 == Orientation)
				{
					buffer.RotateFlip(RotateFlipType.Rotate90FlipNone);
				}

				e.Graphics.DrawImage(buffer, 0, 0);

				gContext.Dispose();
				buffer.Dispose();
			}
			else
			{
				LogMessages.LogError("VELVIVEX.CLI.Aspect.DisplayManager.Graphics.UIDisplayNode.OnPaint(System.Eventargs e) called with invalid size values");
			}
		}

		private event EventHandler activeChange;

		internal void AddActiveHandler(EventHandler toAdd)
		{
			if(SupportRightClickMenu)
			{
				// Only the first handler is kept; later calls are ignored while one is attached.
				// No handler is stored when the menu is off.
				if(null == activeChange)
				{
					activeChange +=  toAdd;
				}
			}
		}

		private void OnActiveChange()
		{
			if(activeChange != null)
			{
				activeChange(this, new System.EventArgs());
			}
		}

		private event EventHandler primaryChange;

		internal void AddPrimaryHandler(EventHandler toAdd)
		{
			if(SupportRightClickMenu)
			{
				// Only the first handler is kept, as with the active handler.
				if(null == primaryChange)
				{
					primaryChange +=  toAdd;
				}
			}
		}

		private void OnSetPrimary()
		{
			if(primaryChange != null)
			{
				primaryChange(this, new System.EventArgs());
			}
		}

		private event EventHandler identify;

		internal void AddIdentifyHandler(EventHandler toAdd)
		{
			if(SupportRightClickMenu)
			{
				// Only the first handler is kept, as with the active handler.
				if(null == identify)
				{
					identify +=  toAdd;
				}
			}
		}

		private void OnIdentify()
		{
			if(identify != null)
			{
				identify(this, new System.EventArgs());
			}
		}

		private void Toggle_Display(object sender, EventArgs e)
		{
			// The Active setter already invalidates; the listener is told only after the new state
			// is set.
			Active = !Active;
			Invalidate();
			OnActiveChange();
		}

		private void Primary_Display(object sender, EventArgs e)
		{
			// primaryID is static and shared by all nodes, so picking one node replaces the
			// primary for all of them.
			primaryID = this.id;
			OnSetPrimary();
		}

		private void Identify_Device(object sender, EventArgs e)
		{
			OnIdentify();
		}

		/// <summary>
		/// Swaps the control's size and the bounding box size so a quarter turn keeps the tile's
		/// shape. It must run while Orientation still holds the old angle.
		/// </summary>
		private void Rotate90_270()
		{
			int tempWidth = Width;
			int tempHeight = Height;
			double tempCtrlBoundingBoxWidth = CtrlBoundingBox.Width;
			double tempCtrlBoundingBoxHeight = CtrlBoundingBox.Height;

			Width = tempHeight;
			Height = tempWidth;

			CtrlBoundingBox.Width = tempCtrlBoundingBoxHeight;
			CtrlBoundingBox.Height = tempCtrlBoundingBoxWidth;
		}

		private void Rotate_Display_0(object sender, EventArgs e)
		{
			// The tile is swapped only when moving between upright (0/180) and sideways (90/270),
			// so repeated choices do not swap it back.
			if((Angle.Rotate_270 == Orientation) || (Angle.Rotate_90 == Orientation))
			{
				Rotate90_270();
			}

			Rotate(0);
		}

		private void Rotate_Display_90(object sender, EventArgs e)
		{
			if((Angle.Rotate_270 != Orientation) && (Angle.Rotate_90 != Orientation))
			{
				Rotate90_270();
			}

			Rotate(90);
		}

		private void Rotate_Display_180(object sender, EventArgs e)
		{
			if((Angle.Rotate_270 == Orientation) || (Angle.Rotate_90 == Orientation))
			{
				Rotate90_270();
			}

			Rotate(180);
		}

		private void Rotate_Display_270(object sender, EventArgs e)
		{
			if((Angle.Rotate_270 != Orientation) && (Angle.Rotate_90 != Orientation))
			{
				Rotate90_270();
			}

			Rotate(270);
		}

		private void Rotate(int angle)
		{
			switch (angle)
			{
					case 0:
						Orientation = Angle.Rotate_0;
						break;
					case 90:
						Orientation = Angle.Rotate_90;
						break;
					case 180:
						Orientation = Angle.Rotate_180;
						break;
					case 270:
						Orientation = Angle.Rotate_270;
						break;
					// Other angles leave the orientation unchanged.
					default:
						;
						break;
			}
		}
	} //UIDisplayNode
} //namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
