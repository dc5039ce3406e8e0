using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;


namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
	/// <summary>
	/// Holds the unrounded scaled bounds, so the rotate methods can swap them without losing
	/// precision to integer truncation.
	/// </summary>
	internal sealed class RectangleD
	{
		internal double Width;
		internal double Height;
		internal double X;
		internal double Y;

		internal RectangleD()
		{
			X = Y = Width = Height = 0.0;
		}

		internal RectangleD(double x,double y, double width, double height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}
	}

	/// <summary>
	/// Summary description for UIDisplayNode.
	/// </summary>
	internal sealed class UIDisplayNode : Control
	{
		internal const int GAP_SPACE = 3;

		/// <summary>
		/// Static, so the value is shared by every node.
		/// </summary>
		internal static bool messagesOff = true;

		internal MenuItem enableDispMI;
		internal MenuItem primaryDispMI;
		internal MenuItem identifyMenuItem;

		internal bool Active
		{
			get{return _active;}

			set
			{
				_active = value;

				// The menu items must exist before this setter runs. The constructor therefore
				// sets _active directly and syncs the items after creating them.
				enableDispMI.Checked = _active;
				primaryDispMI.Enabled = _active;
				identifyMenuItem.Enabled = _active;
				
				Invalidate();
			}
		}
		internal bool Selected
		{
			get{return _selected;}
			set{_selected = value;}
		}
		/// <summary>
		/// Static and shared by all nodes. Primary_Display overwrites it with the id of whichever
		/// node was picked last.
		/// </summary>
		internal static int primaryID = 0;
		internal MODEINFO ModeInfo{get{return _modeInfo;}}
		internal ANGLES Orientation
		{
			get{ return _modeInfo.orientation; }
			set
			{
				if(value != _modeInfo.orientation)
				{
					_modeInfo.orientation = value;
				}
			}
		}
		internal RectangleD CtrlBoundingBox{get{return _ctrlBoundingBox;}}
		internal int id
		{
			get{return _id;}
			set{_id = value;}
		}

		private bool _active;
		private bool _selected = false;
		private MODEINFO _modeInfo;
		private RectangleD _ctrlBoundingBox;
		private Image buffer;
		private System.Drawing.Graphics gContext;
		
		
		private int _id;
		private static StringHolder stringHolder = null;
		
		internal UIDisplayNode(StringHolder inStringHolder)
		{
			try
			{
				// Static field: each new node replaces the holder for every node.
				stringHolder = inStringHolder;
				
				_active        = true;
				_ctrlBoundingBox = new RectangleD();
				_modeInfo = new MODEINFO();
					
				//Initialize the context menu items
				enableDispMI  = new MenuItem("Enable",new System.EventHandler(Toggle_Display));
				primaryDispMI = new MenuItem("Primary",new System.EventHandler(Primary_Display));
				identifyMenuItem = new MenuItem("Identify",new System.EventHandler(Identify_Device));
				

				//Check if active enable menu item
				enableDispMI.Checked = Active;
				primaryDispMI.Enabled = Active;
				identifyMenuItem.Enabled = Active;

				buffer = null;
			}
			catch(Exception e)
			{
				e.ToString();
			}
		}

		internal void SwapXYResolution()
		{
			int tempWidth = _modeInfo.xRes;
			int tempHeight = _modeInfo.yRes;

			_modeInfo.xRes = tempHeight;
			_modeInfo.yRes = tempWidth;
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			//THIS stringFormat is used for center justifying the id of the display 
			StringFormat stringFormatC = new StringFormat();
			stringFormatC.Alignment     = StringAlignment.Center;
			stringFormatC.LineAlignment = StringAlignment.Center;
						
			int w = Width;
			int h = Height;

			//Swap the width and height of the buffer 
			if(Orientation != ANGLES.GRA_0 && Orientation != ANGLES.GRA_180)
			{
				w = Height;
				h = Width;
			}

			//Create the displey buffer
			buffer = new System.Drawing.Bitmap(w,h);

			//Get the graphics context of the display node.
			gContext = System.Drawing.Graphics.FromImage(buffer);

			if(Selected)
			{
				// Fills the whole buffer. The inset fills below cover all but the 3-pixel gap,
				// which leaves a dark blue frame as the selection mark.
				gContext.FillRectangle(Brushes.DarkBlue,0,0,w,h);
			}

			//Active color scheme
			if(Active)
			{
				System.Drawing.SolidBrush backgroundColor = new SolidBrush(Color.FromArgb(65,74,105));

				//Fill it in with a background color
				gContext.FillRectangle(backgroundColor,GAP_SPACE,GAP_SPACE,w-(2*GAP_SPACE)-1,h-(2*GAP_SPACE)-1);

				//Draw corners
				gContext.DrawRectangle(Pens.White,GAP_SPACE,GAP_SPACE,w-(2*GAP_SPACE)-1,h-(2*GAP_SPACE)-1);

				//Draw the display ID
				gContext.DrawString((id+1).ToString(),new System.Drawing.Font("Arial",.65F * h,FontStyle.Bold,GraphicsUnit.Pixel),Brushes.White,new System.Drawing.Rectangle(0,0,w,h),stringFormatC);
                
				//Dispose of the background color
				backgroundColor.Dispose();
			}
			//Deactivated color scheme
			else
			{
				//Fill it in with a background pattern
				System.Drawing.Drawing2D.HatchBrush hatchBrush;

				hatchBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Cross,Color.FromArgb(51,74,105),Color.Gray);
				// The -1 keeps the right and bottom edges of DrawRectangle inside the bitmap.
				gContext.FillRectangle(hatchBrush,GAP_SPACE,GAP_SPACE,w-(2*GAP_SPACE)-1,h-(2*GAP_SPACE)-1);
				
				//Draw corners
				gContext.DrawRectangle(Pens.White,GAP_SPACE,GAP_SPACE,w-(2*GAP_SPACE)-1,h-(2*GAP_SPACE)-1);

				//Dispose of the background pattern				
				hatchBrush.Dispose();

				//Fill in the text with a background pattern
				hatchBrush = new System.Drawing.Drawing2D.HatchBrush(System.Drawing.Drawing2D.HatchStyle.Percent50,Color.Black,Color.FromArgb(65,74,105));

				//Draw the display ID
				gContext.DrawString((id+1).ToString(),new System.Drawing.Font("Arial",.65F * h,FontStyle.Regular,GraphicsUnit.Pixel),hatchBrush,new System.Drawing.Rectangle(0,0,w,h),stringFormatC);
				
				//Dispose of the background pattern				
				hatchBrush.Dispose();
			}

			if(Orientation == ANGLES.GRA_180)
			{
				//Draw the rotated display ID 180
				buffer.RotateFlip(RotateFlipType.Rotate180FlipNone);
			}
			else if(Orientation == ANGLES.GRA_270)
			{
				//Draw the rotated display ID 270
				buffer.RotateFlip(RotateFlipType.Rotate270FlipNone);
			}
			else if(Orientation == ANGLES.GRA_90)
			{
				//Draw the rotated display ID 90
				buffer.RotateFlip(RotateFlipType.Rotate90FlipNone);
			}
			// The buffer is drawn only after it has been rotated, so the id text turns with the
			// monitor.
			e.Graphics.DrawImage(buffer,0,0);
			
			//Dispose of the graphics context
			gContext.Dispose();

			//Dispose of the buffer
			buffer.Dispose();
		}

		private event EventHandler activeChange;
		internal void AddActiveHandler(EventHandler toAdd)
		{ 
			// Only the first handler is kept; later calls are ignored while one is attached. The
			// same applies to the other Add methods.
			if(activeChange == null)
			{
				activeChange += toAdd;
			}
		}
		private void OnActiveChange()
		{
			if (activeChange != null) 
				activeChange(this, new System.EventArgs());
		}

		private event EventHandler primaryChange;
		internal void AddPrimaryHandler(EventHandler toAdd)
		{ 
			if(primaryChange == null)
			{
				primaryChange += toAdd;
			}
		}
		private void OnSetPrimary()
		{
			if (primaryChange != null) 
				primaryChange(this, new System.EventArgs());
		}

		private event EventHandler identify;
		internal void AddIdentifyHandler(EventHandler toAdd)
		{ 
			if(identify == null)
			{
				identify += toAdd;
			}
		}
		private void OnIdentify()
		{
			if (identify != null) 
				identify(this, new System.EventArgs());
		}


		private void Toggle_Display(object sender, System.EventArgs e)
		{
			Active = !Active;

			Invalidate();

			//Send active change event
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
		/// Swaps both the integer control size and the double bounding box so the two stay
		/// consistent.
		/// </summary>
		private void Rotate90_270()
		{
			int height = Width;
			int width  = Height;
			double bbWidth  = CtrlBoundingBox.Width;
			double bbHeight = CtrlBoundingBox.Height;

			Width  = width;
			Height = height;
			CtrlBoundingBox.Width  = bbHeight;
			CtrlBoundingBox.Height = bbWidth;
		}

		/// <summary>
		/// Only a change between portrait angles (90, 270) and landscape angles (0, 180) swaps
		/// sides. Moving from 90 to 270, for example, keeps the size.
		/// </summary>
		private void Rotate_Display_0(object sender, EventArgs e)
		{
			//If the original rotated position is 90 or 270 then swap x,y sides
			if(Orientation == ANGLES.GRA_270 || Orientation == ANGLES.GRA_90)
			{
				Rotate90_270();
				//Swap the height and width of the monitor to imitate a rotation
			}

			//Set new rotation position
			Rotate(0);
		}
		private void Rotate_Display_90(object sender, EventArgs e)
		{
			//If the original rotated position is not 90 or 270 then swap x,y sides
			if(Orientation != ANGLES.GRA_270 && Orientation != ANGLES.GRA_90)
			{
				//Swap the height and width of the monitor to imitate a rotation
				Rotate90_270();
			}

			//Set new rotation position
			Rotate(90);
		}
		private void Rotate_Display_180(object sender, EventArgs e)
		{
			//If the original rotated position is 90 or 270 then swap x,y sides
			if(Orientation == ANGLES.GRA_270 || Orientation == ANGLES.GRA_90)
			{
				Rotate90_270();
				//Swap the height and width of the monitor to imitate a rotation
			}

			//Set new rotation position
			Rotate(180);
		}
		private void Rotate_Display_270(object sender, EventArgs e)
		{
			//If the original rotated position is not 90 or 270 then swap x,y sides
			if(Orientation != ANGLES.GRA_270 && Orientation != ANGLES.GRA_90)
			{
				//Swap the height and width of the monitor to imitate a rotation
				Rotate90_270();
			}

			//Set new rotation position
			Rotate(270);
		}

		/// <summary>
		/// Angles other than 0, 90, 180 and 270 leave Orientation unchanged.
		/// </summary>
		private void Rotate(int angle)
		{
			switch(angle)
			{
				case 0: 
					Orientation = ANGLES.GRA_0;
					break;

				case 90:
					Orientation = ANGLES.GRA_90;
					break;

				case 180:
					Orientation = ANGLES.GRA_180;
					break;

				case 270:
					Orientation = ANGLES.GRA_270;
					break;
			}
		}
	}
}
