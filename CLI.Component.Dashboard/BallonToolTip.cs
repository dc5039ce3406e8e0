/*
 * Attaches Win32 balloon tooltips to Windows Forms controls as a designer extender, keeping each
 * control's tip text in a hashtable keyed by the control. SetToolTip registers a control and hooks
 * its handle events. When a control's handle exists, the shared native tooltip window is created
 * on demand and the control is added as a tool; when the handle is destroyed, the control is
 * dropped again. Active, ShowAlways, width and position are cached in fields and sent to the
 * native window only once it exists, and CreateWindowHandle replays them when the window is
 * created. After Dispose most members throw ObjectDisposedException, while HandleDestroyed only
 * detaches its handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

// Using Logger
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
	/// <summary>
	/// ProvideProperty makes the designer show a "ToolTip" property on each Control, backed by the
	/// GetToolTip and SetToolTip pair.
	/// </summary>
	[ProvideProperty("ToolTip", typeof(Control))]
	public sealed class BallonToolTip : System.ComponentModel.Component, IExtenderProvider
	{
		private System.ComponentModel.Container components;

		/// <summary>
		/// One native window serves all registered controls, and CreateWindowHandle creates its
		/// handle lazily.
		/// </summary>
		private NativeTooltipWindow m_window; //the Win32 tooltip control
		private bool Active_; //whether or not the tooltip is active
		private bool ShowAlways_; //whether or not to show the tooltip when the control doesn't have focus
		/// <summary>
		/// Sent as TTM_SETMAXTIPWIDTH each time a tool is added and whenever SetMaxWidth runs while
		/// the window exists.
		/// </summary>
		private int Width_ = 300; //specifies the maximum width in pixels that the tooltip can have
		/// <summary>
		/// Packed coordinates built by SetPosition, with x in the low 16 bits and y shifted into
		/// the high bits.
		/// </summary>
		private int Position_;   //the tooltip's position
		private bool Disposed_; // Was dispose() called?

		// Tool flags
		private const int TTF_IDISHWND = 0x0001;
		private const int TTF_SUBCLASS = 0x0010;
		private const int TTF_TRANSPARENT = 0x0100;

		// Windows messages
		private const int TTM_TRACKPOSITION = 0x0412; //sets the tracking position
		/// <summary>
		/// These readonly message ids are chosen once in the constructor, either the ANSI or the
		/// wide variant.
		/// </summary>
		private readonly int TTM_ADDTOOL;     //adds a control/tooltip
		private readonly int TTM_UPDATETIPTEXT;  //modifies the tool's text
		private readonly int TTM_DELTOOL;    //removes a tool

		/// <summary>
		/// A control enters this table through SetToolTip with non-empty text and leaves it on
		/// empty text or when its handle is destroyed.
		/// </summary>
		private readonly System.Collections.Hashtable m_controls;  //maintains a list of associations between controls and tip text

		/// <summary>
		/// Initializes a new instance of the BallonToolTip class.
		/// </summary>
		public BallonToolTip()
		{
			//create the control/text hashtable
			m_controls = new System.Collections.Hashtable();

			Active_ = true; //according to the docs Active defaults to true
			ShowAlways_ = false; //according to the docs ShowAlways defaults to false

			//create the native tooltip window
			m_window = new NativeTooltipWindow();

			//account for Unicode/ASCII differences
			if(Marshal.SystemDefaultCharSize == 1)
			{
				//this is a non-Unicode system
				TTM_ADDTOOL = User32API.TTM_ADDTOOLA;
				TTM_UPDATETIPTEXT = User32API.TTM_UPDATETIPTEXTA;
				TTM_DELTOOL = User32API.TTM_DELTOOLA;
			}
			else
			{
				//it's Unicode
				TTM_ADDTOOL = User32API.TTM_ADDTOOLW;
				TTM_UPDATETIPTEXT = User32API.TTM_UPDATETIPTEXTW;
				TTM_DELTOOL = User32API.TTM_DELTOOLW;
			}

			//required for windows.forms designer support
			InitializeComponent();
		}

		/// <summary>
		/// Initializes a new instance of the BallonToolTip class with the specified container.
		/// </summary>
		public BallonToolTip(IContainer container) : this()
		{
			// Adding to the container lets the container dispose this component along with itself.
			container.Add(this);
		}

		/// <summary>
		/// The Disposed_ guard turns repeated calls into no-ops, and the native window is destroyed
		/// only on explicit disposal and only if its handle exists.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if( !Disposed_ )
			{
				Disposed_ = true;

				if( disposing && m_window.Handle != IntPtr.Zero )
				{
					m_window.DestroyHandle();
				}

				base.Dispose( disposing );
			}
		}


		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#region IExtenderProvider Implementation

		bool IExtenderProvider.CanExtend(object extendee)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			if( extendee == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "extendee" );
			}

			// Only Control instances get the ToolTip property; a null extendee is reported and
			// throws.
			return extendee is Control;
		}

		#endregion

		#region Public Properties and Methods

		[Description("Determines if the tooltip is active.  Tips will not appear if the ToolTip is not active."), DefaultValue(true), Category("Misc")]
		public bool Active
		{
			get
			{
				if( Disposed_ )
				{
					throw new ObjectDisposedException( "BallonToolTip" );
				}

				return Active_;
			}

			set
			{
				if( Disposed_ )
				{
					throw new ObjectDisposedException( "BallonToolTip" );
				}

				// Only a change is sent, and if the window doesn't exist yet, CreateWindowHandle
				// applies the stored value later.
				if(Active_ != value)
				{
					Active_ = value;

					if(m_window.IsHandleCreated)
					{
						User32API.SendMessage(m_window.Handle, User32API.TTM_ACTIVATE, value ? 1 : 0, 0); 
					}
				}
			}
		}

		[Category("Misc"), DefaultValue(false), Description("If true, tips are always displayed, even if the mouse is not over the control")]
		public bool ShowAlways
		{
			get
			{
				if( Disposed_ )
				{
					throw new ObjectDisposedException( "BallonToolTip" );
				}

				return ShowAlways_;
			}
			set
			{
				if( Disposed_ )
				{
					throw new ObjectDisposedException( "BallonToolTip" );
				}

				if(value != ShowAlways_ )
				{
					ShowAlways_ = value;

					if( m_window.IsHandleCreated ) //don't call SetTrackActive unless necessary
					{
						// Switches tracking on or off for every registered tool through
						// TTM_TRACKACTIVATE.
						SetTrackActive();
					}
				}
			}
		}

		[DefaultValue("")]
		public string GetToolTip(Control control)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			if( control == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "control" );
			}

			// The Hashtable indexer yields null for an unregistered control, so this returns ""
			// instead.
			string tip = m_controls[control] as string;

			if( tip == null )
			{
				tip = "";
			}

			return tip;
		}

		public void SetToolTip(Control control, string text)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			if( control == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "control" );
			}

			// True when the control is not yet registered, despite its name.
			bool contained = !m_controls.ContainsKey( control );
			bool remove = text == null || text.Length == 0;

			if( contained )
			{
				// A new control with non-empty text is stored and hooked; a new control with empty
				// text is ignored.
				if( !remove )
				{
					m_controls[control] = text;

					// In design mode only the text is kept and no native tool is created.
					if( !DesignMode )
					{
						control.HandleCreated += new EventHandler(HandleCreated);
						control.HandleDestroyed += new EventHandler(HandleDestroyed);

						// HandleCreated won't fire for a handle that already exists, so the tool
						// is added right away.
						if( control.IsHandleCreated )
						{
							HandleCreated(control, EventArgs.Empty);
						}
					}
				}
			}
			else if(remove)
			{
				// A registered control given null or empty text is unregistered and its native
				// tool deleted.
				RemoveControl(control);
			}
			else
			{
				// A registered control given new non-empty text has both the stored and the native
				// text replaced.
				UpdateControlText(control, text);
			}
		}

		public void SetMaxWidth(int width)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			// Stored even without a window, so CreateToolTip applies it when a tool is added.
			Width_ = width;

			if( m_window.IsHandleCreated )
			{
				// Update the width
				User32API.SendMessage(m_window.Handle, User32API.TTM_SETMAXTIPWIDTH, 0, width);
			}
		}


		public void SetPosition(int xPos, int yPos)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			// For example, xPos 100 and yPos 50 give 100 + (50 << 16) = 3276900, which is low word
			// 100 and high word 50.
			Position_ = xPos + (yPos << 16);

			if( m_window.IsHandleCreated ) 
			{
				// Update the position
				User32API.SendMessage(m_window.Handle, TTM_TRACKPOSITION, 0, Position_);
			}
		}
		#endregion

		#region Private Helper Methods

		//gets a TOOLINFO struct for the specified control and text
		private User32API.TOOLINFO GetToolInfo(Control control, string text)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			if( control == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "control" );
			}

			// Flags of 0 leave only the TTF_IDISHWND flag that the overload always adds.
			return GetToolInfo(control, text, 0);
		}

		//gets a TOOLINFO struct for the specified control and text
		private User32API.TOOLINFO GetToolInfo(Control control, string text, int flags)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			if( control == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "control" );
			}

			User32API.TOOLINFO tool = new User32API.TOOLINFO(flags);
			// TTF_IDISHWND marks uId as the control's window handle, so add, update, delete and
			// track messages all identify the same tool.
			tool.flags |= TTF_IDISHWND;
			tool.uId = control.Handle;
			tool.text = text;

			return tool;
		}
		#endregion

		#region Event Handlers
		private void HandleCreated(object sender, EventArgs e)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			CreateToolTip((Control)sender);
		}

		private void HandleDestroyed(object sender, EventArgs e)
		{
			// After disposal the handlers are detached instead of throwing, since controls can
			// destroy their handles later.
			if( Disposed_ )
			{
				((Control)sender).HandleCreated -= new EventHandler(HandleCreated);
				((Control)sender).HandleDestroyed -= new EventHandler(HandleDestroyed);
				return;
			}

			// Unregisters the control completely, so a recreated handle gets no tool until
			// SetToolTip is called again.
			RemoveControl((Control)sender);
		}
		#endregion

		#region Win32 Tooltip Control Operations
		private void SetTrackActive()
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			User32API.TOOLINFO tool;

			foreach(Control control in m_controls.Keys)
			{
				// Only the tool id matters for tracking, so no text is passed.
				tool = GetToolInfo(control, null);
				User32API.SendMessage(m_window.Handle, User32API.TTM_TRACKACTIVATE, ShowAlways_ ? 1 : 0, ref tool);
			}   
		}

		private void CreateToolTip(Control control)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			if( control == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "control" );
			}

			// The window must exist first so m_window.Handle is valid for TTM_ADDTOOL.
			CreateWindowHandle(control);
			string tip = GetToolTip(control);
			// TTF_SUBCLASS lets the tooltip control watch the control's mouse messages, and
			// TTF_TRANSPARENT passes mouse messages through the tip to the window beneath.
			User32API.TOOLINFO tool = GetToolInfo( control, tip, TTF_SUBCLASS | TTF_TRANSPARENT );   
			User32API.SendMessage(m_window.Handle, TTM_ADDTOOL, 0, ref tool);
			User32API.SendMessage(m_window.Handle, User32API.TTM_SETMAXTIPWIDTH, 0, Width_);
		}



		//updates the specified control's tooltip
		private void UpdateControlText(Control control, string text)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			if( control == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "control" );
			}

			if( text == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "text" );
			}

			// Stored first so a control without a handle still gets this text when CreateToolTip
			// reads it later.
			m_controls[control] = text;

			if( control.IsHandleCreated )
			{
				User32API.TOOLINFO tool = GetToolInfo(control, text);
				User32API.SendMessage(m_window.Handle, TTM_UPDATETIPTEXT, 0, ref tool);
			}
		}

		//removes a control and its tooltip text
		private void RemoveControl(Control control)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			if( control == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "control" );
			}

			// Removing a new delegate works because delegates with the same target and method
			// compare equal.
			control.HandleCreated -= new EventHandler(HandleCreated);
			control.HandleDestroyed -= new EventHandler(HandleDestroyed);

			m_controls.Remove(control);

			// The table entry and handlers are removed even without a native window; only the
			// delete message needs one.
			if(m_window.IsHandleCreated)
			{
				User32API.TOOLINFO tool = GetToolInfo(control, null);
				User32API.SendMessage(m_window.Handle, TTM_DELTOOL, 0, ref tool);
			}
		}

		//creates the tooltip window
		private void CreateWindowHandle(Control control)
		{
			if( Disposed_ )
			{
				throw new ObjectDisposedException( "BallonToolTip" );
			}

			if( control == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "control" );
			}

			if( !m_window.IsHandleCreated )
			{
				// The tooltip window is parented to the control's top-level window.
				m_window.CreateHandle(control.TopLevelControl);
				// Replays the Active and position values that may have been set before the window
				// existed.
				User32API.SendMessage(m_window.Handle, User32API.TTM_ACTIVATE, Active_ ? 1 : 0, 0); 
				User32API.SendMessage(m_window.Handle, TTM_TRACKPOSITION, 0, Position_);

				if( ShowAlways_ )
				{
					// This runs before CreateToolTip adds the current control, so that control's
					// tool is not yet included here.
					SetTrackActive();
				}
			} 
		}
		#endregion
	}

	#region Native Window for the Tooltip
	/// <summary>
	/// Owns the handle of the Win32 tooltip control on behalf of BallonToolTip.
	/// </summary>
	internal sealed class NativeTooltipWindow : NativeWindow
	{
		// SWP_NOSIZE | SWP_NOMOVE | SWP_NOACTIVATE
		private const int TOOLTIP_FLAGS = 0x0013;

		public NativeTooltipWindow()
		{ 
		}

		public bool IsHandleCreated
		{
			get
			{
				// A zero handle means the window was never created or has been destroyed.
				return Handle != IntPtr.Zero;
			}
		}

		public void CreateHandle(IWin32Window topLevelControl)
		{
			base.CreateHandle(GetCreateParams(topLevelControl));
			User32API.SetWindowPos(Handle, User32API.HWND_TOPMOST, 0, 0, 0, 0, TOOLTIP_FLAGS); //display the tooltip above all other windows
		}

		public CreateParams GetCreateParams(IWin32Window topLevelControl)
		{
			CreateParams cp = new CreateParams();
			cp.Parent = topLevelControl.Handle;
			// "tooltips_class32" is the common-controls tooltip class, and TTS_BALLOON with
			// WS_POPUP gives a balloon-shaped popup.
			cp.ClassName = "tooltips_class32";
			cp.Style = User32API.WS_POPUP | User32API.TTS_BALLOON;
			cp.ExStyle = 0;
			cp.Caption = string.Empty;

			return cp;
		}
	}
	#endregion
}
