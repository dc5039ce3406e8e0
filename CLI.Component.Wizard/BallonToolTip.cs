using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Wizard
{
	/// <summary>
    /// Balloon ToolTip control
	/// </summary>
	[ProvideProperty("ToolTip", typeof(Control))]
	internal sealed class BallonToolTip : System.ComponentModel.Component, IExtenderProvider
	{
		#region Private Variables
		/// <summary>
		/// Created lazily by the first control whose handle exists; every SendMessage guarded by
		/// IsHandleCreated is skipped until then, and the stored values are applied at creation
		/// instead.
		/// </summary>
		private NativeTooltipWindow Window_;
 		// IExtenderProvider implementation
		private Hashtable Controls_;
		// Tooltip message (flags)
		// TTM_ADDTOOL / TTM_UPDATETIPTEXT / TTM_DELTOOL
		private int Ttm_AddTool_, Ttm_UpdateTipText_, Ttm_DelTool_;
		// Tooltip properties
		private bool Active_, ShowAlways_;
		// Maximum width of the tooltip window
		private int Width_ = 300;
		// Tooltip position coordinates
		private int Position_;
        // Disposed flag
        private bool Disposed_;
		#endregion

		#region Public Interface
		public BallonToolTip()
		{
			Controls_ = new Hashtable();
			Active_ = true;
			ShowAlways_ = false;
			// the value is 1 on ANSI systems, so controls use TTM_ADDTOOLA there
			// and TTM_ADDTOOLW otherwise
			Window_ = new NativeTooltipWindow();
			// SystemDefaultCharSize is 1 only where the system default is ANSI, so the A message
			// variants are chosen there and the W variants otherwise; each pair differs only in
			// the offset added to WM_USER (0x0400).
			if (Marshal.SystemDefaultCharSize == 1)
			{
				Ttm_AddTool_ = 0x0400 + 4;
				Ttm_UpdateTipText_ = 0x0400 + 12;
				Ttm_DelTool_ = 0x0400 + 5;
			}
			else
			{
				// These offsets must stay matched with the marshalling of TOOLINFO.text: sending a
				// W message with an ANSI string, or the reverse, gives garbled tip text.
				Ttm_AddTool_ = 0x0400 + 50;
				Ttm_UpdateTipText_ = 0x0400 + 57;
				Ttm_DelTool_ = 0x0400 + 51;
			}
			InitializeComponent();
		}

		public BallonToolTip(IContainer container) : this()
		{
			container.Add(this);
		}

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls no-ops. After disposal every public member
            // throws ObjectDisposedException.
            if (!Disposed_)
            {
                Disposed_ = true;
                if (disposing && Window_.Handle != IntPtr.Zero)
                {
                    // Destroys the native tooltip window explicitly, because controls that are
                    // still registered do not release it.
                    Window_.DestroyHandle();
                }
                base.Dispose(disposing);
            }
        }
		
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Specifies which objects get the tool tip
		/// </summary>
		bool IExtenderProvider.CanExtend(object extendee)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			if (extendee == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("extendee");
			}
			// Only Controls get the ToolTip extender property; a null extendee is logged and
			// throws instead of returning false.
			return (extendee is Control);
		}

		/// <summary>
		/// Determines if the tooltip is active.  Tips will not appear if the ToolTip is not active.
		/// </summary>
		[Category("Misc")]
		[DefaultValue(true)]
		[Description ("Determines if the tooltip is active.  Tips will not appear if the ToolTip is not active.")]
		public bool Active
		{
			get 
            {
                if (Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
				return Active_; 
			}
			set 
            {
                if (Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
				// check if it changed
                // ie. dont set it to the same thing again
				if (Active_ != value) 
				{
					Active_ = value;
					if (Window_.IsHandleCreated) 
					{
						// 0x0400 + 1 is TTM_ACTIVATE; wParam 1 turns tips on and 0 turns them off
						// for every tool in this window.
						User32API.SendMessage(Window_.Handle, 0x0400 + 1, value ? 1 : 0, 0);
					}
				}
			}
		}

		/// <summary>
		/// If true, tips are displayed even when the mouse is not over the control
		/// </summary>
		[Category("Misc")]
		[DefaultValue(false)]
		[Description ("If true, tips are always displayed, even if the mouse is not over the control")]
		public bool ShowAlways
		{
			get 
            {
                if (Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
				return ShowAlways_; 
			}
			set 
            {
                if (Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
                // only do something if the value is different
                if (value != ShowAlways_)
				{
					ShowAlways_ = value;
					if (Window_.IsHandleCreated) 
					{
						// for each control sends TTM_TRACKACTIVATE message
						SetTrackActive();
					}
				}
			}
		}
		
		/// <summary>
		/// Gets the tooltip text for the given control
		/// </summary>
		[DefaultValue("")]
		public string GetToolTip(Control control)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			if (control == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("control");
			}
			string text = (string)Controls_[control];
			if (text == null)
			{
				return "";	// the getter returns an empty string instead of null
			}
			return text;
		}

		/// <summary>
		/// Sets the tooltip text for the given control
		/// </summary>
		public void SetToolTip(Control control, string text)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			if (control == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("control");
			}
			// see if the control is missing from the controls list
			bool exists = !Controls_.ContainsKey(control);
			// see if the text is "empty" - ie. null or string.empty
			bool empty = text == null || text.Length == 0;
			// if not in controls list
			if (exists)
			{
				// if there is text
				if (!empty)	
				{
					// store text
					Controls_[control] = text;
					// if not at designer time
					if (!DesignMode)
					{
						// hook onto creat/destroy message
						control.HandleCreated += new EventHandler(HandleCreated);
						// Both handlers are detached again in RemoveControl; without that, a
						// control that was removed and added again would raise each event twice.
						control.HandleDestroyed += new EventHandler(HandleDestroyed);
						// if the control has already been created
						// create the tooltip NOW
						// otherwise the stored text will be added
						// when the control gets created
						if (control.IsHandleCreated) 
						{
							// The control already has a handle, so HandleCreated will not fire for
							// it; the tool is added right away through the same path the event
							// would take.
							HandleCreated(control, EventArgs.Empty);
						}
					}
				}
			} 
			else	// controls already in list
			{
				// if the new text is 0 length
				if (empty)	
				{	// ... it is the same as a RemoveControl
					// RemoveControl sends TTM_DELTOOL with control.Handle, so the control's handle
					// must still be valid when this runs.
					RemoveControl(control);
				} 
				else	// we are updating the tooltip text (and it already exists)
				{
					// Only reached with non-empty text, so UpdateControlText never gets null from
					// here.
					UpdateControlText(control, text);
				}
			}
		}

		/// <summary>
		/// Sets maximum width of tooltip window (allows wrapping)
		/// </summary>
		public void SetMaxWidth(int width)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			// Stored even before the window exists, because CreateToolTip re-sends Width_ each
			// time a tool is added.
			Width_ = width;
			if (Window_.IsHandleCreated)
			{
				// 0x0400 + 24 is TTM_SETMAXTIPWIDTH; the width goes in lParam and is in pixels.
				User32API.SendMessage(Window_.Handle, 0x0400 + 24, 0, width);
			}
		}

		/// <summary>
		/// Sets position of the tooltip independently from the position of the control
		/// </summary>
		public void SetPosition(int xPos, int yPos)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			// multiply y-coord value with 2^16 or 65536 to "shift it" to high word area of param
			Position_ = xPos + (yPos << 16);
			if (Window_.IsHandleCreated)
			{
				// 0x0400 + 18 is TTM_TRACKPOSITION; it sets the point where a tracking tip is
				// shown. Position_ is sent again when the window is created later.
				User32API.SendMessage(Window_.Handle, 0x0400 + 18, 0, Position_);
			}
		}
		#endregion

		#region Private Interface
		// overload for user calls creates a TOOLINFO without extra flags
		private User32API.TOOLINFO GetToolInfo(Control control, string text)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			if (control == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("control");
			}
			return GetToolInfo(control, text, 0);
		}

		// used to fill the TOOLINFO
		private User32API.TOOLINFO GetToolInfo(Control control, string text, int flags)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			if (control == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("control");
			}
			User32API.TOOLINFO ti = new User32API.TOOLINFO(flags);
			// boolean value showing 
			// that the uId struct contains a window handle
			ti.flags |= 1;
			// With flag 1 (TTF_IDISHWND) set, uId holds the control's window handle. Reading
			// control.Handle creates the handle if it does not exist yet.
			ti.uId = control.Handle;
			ti.text = text;
			return ti;
		}

		// hooked to Control.HandleCreated event
		private void HandleCreated(object sender, EventArgs e)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			CreateToolTip((Control) sender);
		}

		// hooked to Control.HandleDestroyed event
		private void HandleDestroyed(object sender, EventArgs e)
		{
            if (Disposed_)
            {
                ((Control) sender).HandleCreated -= new System.EventHandler(HandleCreated);
                ((Control) sender).HandleDestroyed -= new System.EventHandler(HandleDestroyed);
                return;
            }
			// Runs while the control's handle is being destroyed; the stored text is dropped too,
			// so SetToolTip must be called again after the control is recreated.
			RemoveControl((Control) sender);
		}

		// sends TTM_TRACKACTIVATE message for all the controls
		private void SetTrackActive() 
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			// Controls_ is not changed inside this loop, so enumerating its Keys directly is valid
			// here.
			foreach(Control control in Controls_.Keys)
			{
				User32API.TOOLINFO ti = GetToolInfo(control, null);
				// 0x0400 + 17 is TTM_TRACKACTIVATE; wParam 1 starts tracking, which keeps the tip
				// shown without the mouse over the control, and 0 stops it.
				User32API.SendMessage(Window_.Handle, (0x0400 + 17), ShowAlways_ ? 1 : 0, ref ti);
			}
		}

		// Creates tooltip
		private void CreateToolTip(Control control)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			if (control == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("control");
			}
			// make the window if it hasn't already been made
			CreateWindowHandle(control);
			// get the text for this control and make a toolinfo struct
			string text = GetToolTip(control);
			// flags 272 = TTF_TRANSPARENT 256 | TTF_SUBCLASS 16
			User32API.TOOLINFO ti = GetToolInfo(control, text, 272);
			// add the tool		
			User32API.SendMessage(Window_.Handle, Ttm_AddTool_, 0, ref ti);
			// set the width (sendmessage returns old value)
			User32API.SendMessage(Window_.Handle, (0x0400 + 24), 0, Width_);
		}

		// Update tooltip text
		private void UpdateControlText(Control control, string text)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			if (control == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("control");
			}
			if (text == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("text");
			}
			// overwrite any potential or outdated tooltip text
			Controls_[control] = text;

			// if the control has been created 
			// (otherwise, it will automatically use tooltip text
			// when the control gets created)
			if (control.IsHandleCreated) 
			{
				User32API.TOOLINFO ti = GetToolInfo(control, text);
				User32API.SendMessage(Window_.Handle, Ttm_UpdateTipText_, 0, ref ti);
			}
		}

		// Removes the given control from the tooltip
		// removes ourselves from the list of controls, and remove toolcontrol
		// this is automatically bound to Control.HandleDestroyed so
		// you dont have to call it manually
		private void RemoveControl(Control control)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			if (control == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("control");
			}
			// cleanup
			control.HandleCreated -= new System.EventHandler(HandleCreated);
			control.HandleDestroyed -= new System.EventHandler(HandleDestroyed);
			// remove from local list
			Controls_.Remove(control);
			// remove tooltip
			if (Window_.IsHandleCreated)
			{
				// dont need the text when the control is destroying
				User32API.TOOLINFO ti = GetToolInfo(control, null);
				User32API.SendMessage(Window_.Handle, Ttm_DelTool_, 0, ref ti);
			}
		}

		// Creates the window which will be the actual ToolTip
		private void CreateWindowHandle(Control control)
		{
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
			if (control == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("control");
			}
			// make sure we havent already created the window
			if (!Window_.IsHandleCreated)
			{	
				// make and assign handle
				Window_.CreateHandle(control.TopLevelControl);
				// activate or deactivate the tooltip
				User32API.SendMessage(Window_.Handle, 0x0400 + 1, Active_ ? 1 : 0, 0);
				// apply the stored tracking position
				User32API.SendMessage(Window_.Handle, 0x0400 + 18, 0, Position_);
				// show always?
				if (ShowAlways_) 
				{
					SetTrackActive();
				} 
			}
		}

		#endregion

		#region Private Variables
		private System.ComponentModel.Container components;
		#endregion

	}
	

	/// <summary>
	/// NativeWindow to allow us to let the actual OS clean up the window
	/// </summary>
	///
	/// Encapsulates aspects of the native Windows tooltip window,
	/// and manages its creation and destruction.
	///
	internal sealed class NativeTooltipWindow : NativeWindow
	{
		public NativeTooltipWindow()
		{
		}
		public bool IsHandleCreated
		{
			get
			{
				return (Handle != IntPtr.Zero);
			}
		}

		/// <summary>
		/// Create the underlying tooltip window handle.
		/// </summary>
		public void CreateHandle(IWin32Window topLevelControl)
		{
			CreateHandle(GetCreateParams(topLevelControl));
			// Make sure this window is
			// ALWAYS on top of others, and
			// - do not move
			// - do not resize
			// - do not activate
			// 19 = SWP_NOSIZE 1 | SWP_NOMOVE 2 | SWP_NOACTIVATE 16
			User32API.SetWindowPos(Handle, User32API.HWND_TOPMOST,
				               0, 0, 0, 0,
				               19);
		}
		
		/// <summary>
		/// Gets the creation parameters for the TOOLTIP window class.
		/// </summary>
		/// <param name="topLevelControl">Top Level control that is about to 
		/// get or set a ToolTip.</param>
		public CreateParams GetCreateParams(IWin32Window topLevelControl)
		{
			CreateParams cp = new CreateParams();
			cp.Parent = topLevelControl.Handle;
			cp.ClassName = "tooltips_class32";
			// WS_POPUP | TTS_BALLOON
			cp.Style = unchecked((int)0x80000040);
			cp.ExStyle = 0;
			cp.Caption = string.Empty;
			return cp;
		}
   }
}
