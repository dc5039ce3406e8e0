using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation.Controls
{
    /// <summary>
    /// Why we wrote this class:
    /// 
    /// Because of a weird Windows bug.  Basically, when you call MaximumWidth on
    /// a ToolTip, the following sequence of events occurs:
    /// 1. The tooltips window is shown
    /// 2. The existing tooltip is hidden (not before!)
    /// 
    /// The WM_SETMAXTIPWIDTH only works when the tooltip window is NOT visible.  And
    /// Windows, in its infinite wisdom, decides to show the window first (whoops).
    /// 
    /// We get around this by creating our own tooltip class.  This way, we control
    /// the creation of the window and can make sure WM_SETMAXTIPWIDTH is called BEFORE
    /// the window is shown.
    /// 
    /// After asking around, we've found out that this bug still exists in .NET 2.0
    /// (as much as we'd like otherwise).
    /// 
    /// </summary>
    [ProvideProperty("ToolTip", typeof(Control))]
    public sealed class BallonToolTip : System.ComponentModel.Component, IExtenderProvider
    {
        #region Structures

        /// <summary>
        /// The field order matches the Win32 RECT layout that TOOLINFO embeds.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
            public RECT(int left, int top, int right, int bottom)
            {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }
            public RECT(Point topLeft, Size size)
            {
                this.left = topLeft.X;
                this.top = topLeft.Y;
                this.right = topLeft.X + size.Width;
                this.bottom = topLeft.Y + size.Height;
            }
        } //RECT

        /// <summary>
        /// CharSet.Auto marshals text as ANSI or Unicode. This must match the A or W message
        /// variant chosen in the constructor.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct TOOLINFO
        {
            public int cbSize;
            public int flags;
            public IntPtr hwnd;
            public IntPtr uId;
            public RECT rect;
            public IntPtr hinst;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string text;
            public IntPtr lparam;

            public TOOLINFO(int flags)
            {
                // The common controls library expects cbSize to equal the marshaled size of the
                // structure it is given.
                this.cbSize = Marshal.SizeOf(typeof(TOOLINFO));
                this.flags = flags;
                this.hwnd = IntPtr.Zero;
                this.uId = IntPtr.Zero;
                this.rect = new RECT(0, 0, 0, 0);
                this.hinst = IntPtr.Zero;
                this.text = "";
                this.lparam = IntPtr.Zero;
            }
        } // TOOLINFO

        #endregion Structures

        #region Standard options

        /// <summary>
        /// Tooltip messages are WM_USER (0x0400) plus an offset.
        /// </summary>
        private const int TTM_TRACKACTIVATE = 0x0400 + 17;  // wParam = TRUE/FALSE start end  lparam = LPTOOLINFO  
        private const int TTM_TRACKPOSITION = 0x0400 + 18;  // lParam = coordinates                               

        private const int TTM_ADDTOOLA = 0x0400 + 4;
        private const int TTM_UPDATETIPTEXTA = 0x0400 + 12;
        private const int TTM_DELTOOLA = 0x0400 + 5;

        private const int TTM_ADDTOOLW = 0x0400 + 50;
        private const int TTM_UPDATETIPTEXTW = 0x0400 + 57;
        private const int TTM_DELTOOLW = 0x0400 + 51;

        private const int TTM_ACTIVATE = 0x0400 + 1;
        private const int TTM_SETMAXTIPWIDTH = 0x0400 + 24;

        /// <summary>
        /// TTF_IDISHWND means uId holds the tool's window handle. TTF_SUBCLASS lets the tooltip
        /// watch that window's mouse messages itself.
        /// </summary>
        private const int TTF_IDISHWND = 0x0001;
        private const int TTF_TRANSPARENT = 0x0100;
        private const int TTF_SUBCLASS = 0x0010;

        #endregion Standard options

        private IWin32Window topLevelWindow_ = null;
        
        private NativeTooltipWindow m_window;

        /// <summary>
        /// These hold settings made before the native window exists. CreateWindowHandle applies
        /// Active_ and ShowAlways_ when it creates the window.
        /// </summary>
        private bool Active_;       
        private bool ShowAlways_;
        private int Position_;
        private bool Disposed_;

        /// <summary>
        /// Set once in the constructor, so every message uses the same character set as TOOLINFO.
        /// </summary>
        private readonly int TTM_ADDTOOL;
        private readonly int TTM_UPDATETIPTEXT;
        private readonly int TTM_DELTOOL;
        /// <summary>
        /// Maps each Control to its tip text. Being a key here is what marks a control as
        /// registered.
        /// </summary>
        private readonly Hashtable m_controls;

        private System.ComponentModel.Container components;

        [DllImport("User32.Dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, ref TOOLINFO lParam);

        public BallonToolTip(IWin32Window topLevelWindow)
            : this()
        {
            // When set, this replaces control.TopLevelControl as the native window's parent. It is
            // read only when the window is first created.
            topLevelWindow_ = topLevelWindow;
        }
        /// <summary>
        /// The maximum tip width in pixels, default 300. It is sent again after every TTM_ADDTOOL.
        /// </summary>
        private int Width_ = 300;

        public BallonToolTip()
        {
            m_controls = new Hashtable();
            Active_ = true;
            ShowAlways_ = false;
            m_window = new NativeTooltipWindow();

            // Use the ANSI methods or the unicode methods depending on what the platform does
            if (Marshal.SystemDefaultCharSize == 1)
            {
                TTM_ADDTOOL = TTM_ADDTOOLA;
                TTM_UPDATETIPTEXT = TTM_UPDATETIPTEXTA;
                TTM_DELTOOL = TTM_DELTOOLA;
            } // ANSI
            else
            {
                TTM_ADDTOOL = TTM_ADDTOOLW;
                TTM_UPDATETIPTEXT = TTM_UPDATETIPTEXTW;
                TTM_DELTOOL = TTM_DELTOOLW;
            } // Unicode

            InitializeComponent();
        } // new

        public BallonToolTip(IContainer container)
            : this()
        {
            container.Add(this);
        } // new

        #region Standard boilerplate code

        protected override void Dispose(bool disposing)
        {
            if (!this.Disposed_)
            {
                // The flag is set first, so a second Dispose does nothing. Every public member
                // throws after this.
                this.Disposed_ = true;

                // Only a Dispose call destroys the window: the finalizer runs on its own thread, where the
                // window of the UI thread can't be destroyed.
                if (disposing && m_window.Handle != IntPtr.Zero)
                {
                    m_window.DestroyHandle();
                }

                base.Dispose(disposing);
            }
        } // Dispose

        #region Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        #endregion

        #region IExtenderProvider Members

        bool IExtenderProvider.CanExtend(object extendee)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }

            if (extendee == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("extendee");
            }
            // Only controls can carry a tooltip. Other extendees get no ToolTip property.
            return (extendee is Control);
        } // IExtenderProvider.CanExtend

        #endregion

        #region Properties

        public IWin32Window TopLevelWindow
        {
            // This takes effect only if set before the first control's handle creates the native
            // window.
            set { topLevelWindow_ = value; }
        }

        /// <summary>
        /// By default, a tooltip is automatically active. If you want to disable the tooltip, set this 
        /// property to false.
        /// </summary>
        [Category("Misc"),
        DefaultValue(true),
        Description("Determines if the tooltip is active.  Tips will not appear if the ToolTip is not active.")]
        public bool Active
        {
            get
            {
                if (this.Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
                return Active_;
            } // get
            set
            {
                if (this.Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
                if (Active_ != value)
                {
                    Active_ = value;
                    if (m_window.IsHandleCreated)
                    {
                        // Before the window exists, only the field changes. CreateWindowHandle
                        // sends it later.
                        SendMessage(m_window.Handle, TTM_ACTIVATE, value ? 1 : 0, 0);
                    }
                }
            } // set
        } // Active

        /// <summary>
        /// If ShowAlways_ is true, tooltips will always be shown, even if the mouse is
        /// not currently over the control.  The tooltips will instead show up in the
        /// exact place specified by the SetPosition method.
        /// </summary>
        [Category("Misc"),
        DefaultValue(false),
        Description("If true, tips are always displayed, even if the mouse is not over the control")]
        public bool ShowAlways
        {
            get
            {
                if (this.Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
                return ShowAlways_;
            } // get
            set
            {
                if (this.Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
                if (value != ShowAlways_)
                {
                    ShowAlways_ = value;
                    if (m_window.IsHandleCreated)
                    {
                        // Tracking mode is switched for every registered tool at once.
                        SetTrackActive();
                    }
                }
            } // set
        } // ShowAlways

        #endregion Properties

        // You must return a string from this method (or else you'll crash!)
        [DefaultValue("")]
        public string GetToolTip(Control control)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("control");
            }
            // Both unknown controls and missing text come back as "".
            string text = m_controls[control] as string;
            return ((text == null) ? "" : text);
        } // GetToolTip

        public void SetToolTip(Control control, string text)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("control");
            }

            bool controlNotAdded = !m_controls.ContainsKey(control);
            bool textEmpty = (text == null || text.Length == 0);

            if (controlNotAdded)
            {
                // Ignore not adding empty tool tips
                if (!textEmpty)
                {
                    m_controls[control] = text;
                    // In design mode the text is only stored. No native tooltip is built and no
                    // events are hooked.
                    if (!DesignMode)
                    {
                        control.HandleCreated += new EventHandler(this.HandleCreated);
                        control.HandleDestroyed += new EventHandler(this.HandleDestroyed);

                        // A control that already has a handle will not raise HandleCreated for it,
                        // so the tool is added now.
                        if (control.IsHandleCreated)
                        {
                            this.HandleCreated(control, EventArgs.Empty);
                            return;
                        }
                    } // Not in design mode
                } // Adding non-empty tooltip
            } // Control has not beeen added
            else
            {
                if (textEmpty)
                {
                    // Setting empty text on a registered control unregisters it completely.
                    this.RemoveControl(control);
                    return;
                } // Want to remove control
                this.UpdateControlText(control, text);
            } // Control already added
        } // SetToolTip

        public void SetMaxWidth(int width)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            Width_ = width;
            if (m_window != null && m_window.IsHandleCreated)
            {
                // The stored width is also reapplied by CreateToolTip, so a value set before the
                // window exists still takes effect.
                SendMessage(m_window.Handle, TTM_SETMAXTIPWIDTH, 0, width);
            }
        }

        public void SetPosition(int xPos, int yPos)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            // This packs the point like MAKELPARAM: x in the low 16 bits, y in the high 16. x=100,
            // y=50 gives 0x00320064.
            Position_ = (yPos << 16) | (xPos & 0xFFFF);
            if (m_window.IsHandleCreated)
            {
                SendMessage(m_window.Handle, TTM_TRACKPOSITION, 0, Position_);
            }
        }

        #region Internal workhorse methods

        #region ToolInfo helper methods

        private TOOLINFO GetToolInfo(Control control, string text)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("control");
            }

            return GetToolInfo(control, text, 0);
        } // GetToolInfo

        private TOOLINFO GetToolInfo(Control control, string text, int flags)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("control");
            }

            TOOLINFO ti = new TOOLINFO(flags);
            // Update and delete must identify a tool the same way it was added, by window handle.
            // Reading control.Handle creates the handle if it does not exist.
            ti.flags |= TTF_IDISHWND;
            ti.uId = control.Handle;
            ti.text = text;

            return ti;
        } // GetToolInfo

        #endregion ToolInfo helper methods

        private void HandleCreated(object sender, EventArgs e)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            this.CreateToolTip((Control)sender);
        } // HandleCreated

        private void HandleDestroyed(object sender, EventArgs e)
        {
            if (this.Disposed_)
            {
                ((Control)sender).HandleCreated -= new EventHandler(this.HandleCreated);
                ((Control)sender).HandleDestroyed -= new EventHandler(this.HandleDestroyed);
                return;
            }
            // Removal also drops the stored text and unhooks both events. A control whose handle
            // is recreated shows no tip until SetToolTip is called again.
            this.RemoveControl((Control)sender);
        } // HandleDestroyed


        /// <summary>
        /// Activates or deactivates tracking mode.  This is required in order for
        /// the ShowAlways property to work.
        /// </summary>
        private void SetTrackActive()
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            // wParam 1 turns tracking on, so tips stay at the SetPosition point. 0 returns to
            // automatic display.
            foreach (Control control in m_controls.Keys)
            {
                TOOLINFO ti = GetToolInfo(control, null);
                // Switch the tool tip mode to no tracking (automatic)
                SendMessage(m_window.Handle,
                    TTM_TRACKACTIVATE,
                    ShowAlways_ ? 1 : 0,
                    ref ti);
            } // Control enumerator
        } // SetTrackActive

        /// <summary>
        /// Inserts a tooltip into the tooltip window.  This function is never called
        /// explicitly, but rather is called during the HandleCreated event for the
        /// control (so, be sure to hook control.HandleCreated before calling this
        /// function).
        /// </summary>
        private void CreateToolTip(Control control)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("control");
            }


            // The native window must exist before a tool can be added to it.
            this.CreateWindowHandle(control);

            string text = GetToolTip(control);
            TOOLINFO ti = GetToolInfo(control, text, TTF_TRANSPARENT | TTF_SUBCLASS);

            SendMessage(m_window.Handle, TTM_ADDTOOL, 0, ref ti);

            // The width is sent after the add while the tip is not yet shown, which the class
            // notes require.
            SendMessage(m_window.Handle, TTM_SETMAXTIPWIDTH, 0, Width_);
        } // CreateToolTip

        /// <summary>
        /// Updates the text for an existing tooltip
        /// </summary>
        private void UpdateControlText(Control control, string text)
        {
            if (this.Disposed_)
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


            // The text is stored even without a handle. CreateToolTip reads it when the handle
            // appears.
            m_controls[control] = text;

            if (control.IsHandleCreated)
            {
                TOOLINFO ti = GetToolInfo(control, text);
                SendMessage(m_window.Handle, TTM_UPDATETIPTEXT, 0, ref ti);
            }
        } // UpdateControlText      

        /// <summary>
        /// Removes a tool tip associated with a particular control
        /// </summary>
        private void RemoveControl(Control control)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("control");
            }


            // A new delegate for the same target and method removes the handler hooked in
            // SetToolTip.
            control.HandleCreated -= new EventHandler(this.HandleCreated);
            control.HandleDestroyed -= new EventHandler(this.HandleDestroyed);

            m_controls.Remove(control);

            // The native delete is needed only if the tooltip window exists.
            if (m_window.IsHandleCreated)
            {
                TOOLINFO ti = GetToolInfo(control, null);
                SendMessage(m_window.Handle, TTM_DELTOOL, 0, ref ti);
            }
        } // RemoveControl

        /// <summary>
        /// Create the native tooltip window if it hasn't been created already.
        /// </summary>
        /// <param name="control"></param>
        private void CreateWindowHandle(Control control)
        {
            if (this.Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("control");
            }


            if (!m_window.IsHandleCreated)
            {
                // One native window is shared by all controls. Its parent comes from the first
                // control that gets a handle, unless TopLevelWindow was set.
                IWin32Window toplevel = topLevelWindow_ != null ? topLevelWindow_ : control.TopLevelControl;
                m_window.CreateHandle(toplevel);
                // Applies the Active value chosen before the window existed.
                SendMessage(m_window.Handle, TTM_ACTIVATE,
                    Active_ ? 1 : 0, 0);
                // Applies the position set before the window existed.
                SendMessage(m_window.Handle, TTM_TRACKPOSITION, 0, Position_);

                if (ShowAlways_)
                {
                    SetTrackActive();
                }
            } // Window not created yet
        } // CreateWindowHandle

        #endregion
    } // class BallonToolTip


    /// <summary>
    /// Encapsulates the tooltips_class32 control, which is the native tooltips
    /// Win32 window.
    /// 
    /// Although the .NET framework provides the ToolTip component, it can only display
    /// a maximum width in pixels (and will truncate any tips wider than the max).
    /// 
    /// This class allows for the multi-line tooltips to be displayed since it exposes
    /// the native tooltip functionality.  
    /// </summary>
    internal sealed class NativeTooltipWindow : NativeWindow
    {
        private const string TOOLTIP_CLASS = "tooltips_class32";

        private const int WS_POPUP = unchecked((int)0x80000000);
        
        private const int TTS_BALLOON = 0x40;

        private const int TTS_NOPREFIX = 0x02;

        private static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern bool SetWindowPos(
            IntPtr hWnd,
            IntPtr hWndInsertAfter,
            int x,
            int y,
            int cx,
            int cy,
            int flags);

        public NativeTooltipWindow()
        {
        }
        public bool IsHandleCreated
        {
            get
            {
                return this.Handle != IntPtr.Zero;
            }
        }
       
        /// <summary>
        /// Helper for CreateHandle
        /// </summary>
        /// <returns></returns>
        public CreateParams GetCreateParams(IWin32Window topLevelControl)
        {
            CreateParams cp = new CreateParams();
            if (topLevelControl != null)
            {
                // With no top-level window, the popup is created without an owner.
                cp.Parent = topLevelControl.Handle;
            }
            cp.ClassName = TOOLTIP_CLASS;
            // TTS_NOPREFIX shows ampersands literally instead of treating them as mnemonic
            // markers.
            cp.Style = WS_POPUP | TTS_BALLOON | TTS_NOPREFIX;
            cp.ExStyle = 0;
            cp.Caption = string.Empty;

            return cp;
        } // GetCreateParams

        public void CreateHandle(IWin32Window topLevelControl)
        {
            this.CreateHandle(GetCreateParams(topLevelControl));
            // Made topmost so the balloon is not hidden behind other windows.
            SetWindowPos(
                this.Handle,
                HWND_TOPMOST,
                0, 0,
                0, 0,
                19);
        } // CreateHandle
    } // NativeTooltipWindow
}
