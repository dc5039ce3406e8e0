/*
 * Attaches balloon-style native tooltips to Windows Forms controls, and as an extender provider it
 * gives designers a ToolTip property on every Control. Tip texts are kept in a table keyed by
 * control. When a registered control gets a handle, one shared NativeTooltipWindow is created if
 * it does not exist yet, and the control is added to it as a tool identified by its window handle.
 * Active, ShowAlways, the maximum width and the track position are cached in fields, sent to the
 * native window if it exists, and replayed when it is created later. After disposal, most members
 * throw ObjectDisposedException.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    [ProvideProperty ("ToolTip", typeof (Control))]
    public sealed class BallonToolTip
        : System.ComponentModel.Component, IExtenderProvider
    {
        #region Class Member Declarations

        /// <summary>
        /// Win32 tooltip message and flag values; the constructor chooses between the A and W
        /// variants of add, update and delete.
        /// </summary>
        private const int TTM_ADDTOOLA = 1028;
        private const int TTM_UPDATETIPTEXTA = 1036;
        private const int TTM_DELTOOLA = 1029;
        private const int TTM_ADDTOOLW = 1074;
        private const int TTM_UPDATETIPTEXTW = 1081;
        private const int TTM_DELTOOLW = 1075;
        private const int TTM_ACTIVATE = 1025;
        private const int TTM_TRACKACTIVATE = 1041;
        private const int TTM_SETMAXTIPWIDTH = 1048;
        private const int TTM_TRACKPOSITION = 1042;
        /// <summary>
        /// TTF_IDISHWND makes uId hold the tool's window handle; TTF_SUBCLASS lets the tooltip
        /// subclass that window to watch its mouse messages itself.
        /// </summary>
        private const int TTF_IDISHWND = 1;
        private const int TTF_TRANSPARENT = 0x100;
        private const int TTF_SUBCLASS = 16;

        /// <summary>
        /// Message codes actually sent; they must match the character set that LPTStr uses to
        /// marshal TOOLINFO.text.
        /// </summary>
        private readonly int TTM_ADDTOOL;
        private readonly int TTM_UPDATETIPTEXT;
        private readonly int TTM_DELTOOL;

        /// <summary>
        /// Maps each registered Control to its tip text; SetToolTip only ever stores non-empty text
        /// here.
        /// </summary>
        private readonly Hashtable m_controls;
        /// <summary>
        /// One native window serves every registered control; its handle is created by the first
        /// CreateToolTip call.
        /// </summary>
        private NativeTooltipWindow m_window;
        private Container components = null;
        /// <summary>
        /// Optional owner for the native window; when null, the top-level control of the first
        /// control to get a handle is used.
        /// </summary>
        private IWin32Window topLevelWindow_;

        private bool Active_;
        private bool ShowAlways_;
        /// <summary>
        /// Maximum tip width in pixels for TTM_SETMAXTIPWIDTH; 300 until SetMaxWidth changes it.
        /// </summary>
        private int Width_ = 300;
        /// <summary>
        /// Packed track position: x in the low 16 bits, y shifted into the high 16 bits.
        /// </summary>
        private int Position_;
        /// <summary>
        /// Set once by Dispose; most entry points check it first.
        /// </summary>
        private bool Disposed_;

        #endregion

        public BallonToolTip (IWin32Window topLevelWindow)
            : this() {
            this.topLevelWindow_ = topLevelWindow;
        }

        public BallonToolTip() {
            m_controls = new Hashtable();
            Active_ = true;
            ShowAlways_ = false;
            m_window = new NativeTooltipWindow ();

            // SystemDefaultCharSize is 1 for ANSI and 2 for Unicode; a message variant that does
            // not match how TOOLINFO.text is marshaled would make the native control misread the
            // string.
            if (System.Runtime.InteropServices.Marshal.SystemDefaultCharSize == 1) {
                TTM_ADDTOOL = TTM_ADDTOOLA;
                TTM_UPDATETIPTEXT = TTM_UPDATETIPTEXTA;
                TTM_DELTOOL = TTM_DELTOOLA;
            } else {
                TTM_ADDTOOL = TTM_ADDTOOLW;
                TTM_UPDATETIPTEXT = TTM_UPDATETIPTEXTW;
                TTM_DELTOOL = TTM_DELTOOLW;
            }
            InitializeComponent();
        }

        public BallonToolTip (IContainer container)
            : this() {
            // Registering with the container makes the container's disposal dispose this component
            // as well.
            container.Add (this);
        }

        /// <summary>
        /// The body runs only once. The native window is destroyed only when disposing is true and
        /// a handle exists. Registered controls keep their event subscriptions, which
        /// HandleDestroyed removes after disposal.
        /// </summary>
        protected override void Dispose (bool disposing) {
            if (!Disposed_)
            {
                Disposed_ = true;
                if (disposing && m_window.Handle != IntPtr.Zero)
                {
                    m_window.DestroyHandle ();
                }
                base.Dispose (disposing);
            }
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        #region IExtenderProvider Implementation

        /// <summary>
        /// Any non-null Control can carry the ToolTip property; a null extendee is reported and
        /// throws.
        /// </summary>
        bool IExtenderProvider.CanExtend(object extendee) {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }

            if (extendee == null) {
                LogMessages.ReportNullArgumentAndThrowException ("extendee");
            }
            return (extendee is Control);
        }

        #endregion

        /// <summary>
        /// Read only when the native window is created, so a value set after that has no effect on
        /// the existing window.
        /// </summary>
        public IWin32Window TopLevelWindow {
            set { topLevelWindow_ = value; }
        }

        #region Property Exposures
        [DefaultValue (true)]
        [Category ("Misc")]
        [Description ("Determines if the tooltip is active.  Tips will not appear if the ToolTip is not active.")]
        public bool Active {
            get {
                if (Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
                return Active_;
            }
            set {
                if (Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
                // Only a real change is sent; before the window exists, the value waits in Active_
                // and CreateWindowHandle sends it.
                if (Active_ != value) {
                    Active_ = value;
                    if (m_window.IsHandleCreated) {
                        SendMessage (m_window.Handle, TTM_ACTIVATE, value ? 1 : 0, 0);
                    }
                }
            }
        }

        [DefaultValue (false)]
        [Category ("Misc")]
        [Description ("If true, tips are always displayed, even if the mouse is not over the control")]
        public bool ShowAlways {
            get {
                if (Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
                return ShowAlways_;
            }
            set {
                if (Disposed_)
                {
                    throw new ObjectDisposedException("BallonToolTip");
                }
                // A change resends the track state for every registered control; before the window
                // exists, CreateWindowHandle applies it only when it is true.
                if (value != ShowAlways_) {
                    ShowAlways_ = value;


                    if (m_window.IsHandleCreated) {
                        SetTrackActive ();
                    }
                }
            }
        }

        #endregion

        #region Extended Properties

        [DefaultValue ("")]
#pragma warning disable 465
        public string GetToolTip (Control control) {
#pragma warning restore 465
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null) {
                LogMessages.ReportNullArgumentAndThrowException ("control");
            }
            // Unregistered controls yield an empty string, never null.
            string text = m_controls[control] as string;
            if (text == null) {
                text = "";
            }
            return text;
        }

#pragma warning disable 465
        public void SetToolTip (Control control, string text) {
#pragma warning restore 465
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null) {
                LogMessages.ReportNullArgumentAndThrowException ("control");
            }
            // contained is true when the control is not yet in the table.
            var contained = !m_controls.ContainsKey (control);
            // Null or empty text means the tip should be removed.
            var removing = (text == null || text.Length == 0);

            // For a new control, empty text is ignored. Otherwise the text is stored and the
            // control's handle lifecycle is followed. If the handle already exists, the tool is
            // added now, because HandleCreated will not fire for it. In design mode only the text
            // is stored.
            if (contained) {
                if (!removing) {
                    m_controls [control] = text;
                    if (!DesignMode) {
                        control.HandleCreated += HandleCreated;
                        control.HandleDestroyed += HandleDestroyed;
                        if (control.IsHandleCreated) {
                            HandleCreated (control, EventArgs.Empty);
                        }
                    }
                }
            } else {
                // For a known control, empty text unregisters it; any other text replaces the
                // stored text and updates the native tool.
                if (removing) {
                    RemoveControl (control);
                } else {
                    UpdateControlText (control, text);
                }
            }

        }
        #endregion

        #region Public Methods

        public void SetMaxWidth (int width) {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            // Cached so that CreateToolTip reapplies it after every tool add.
            Width_ = width;
            if (m_window.IsHandleCreated) {
                SendMessage (m_window.Handle, TTM_SETMAXTIPWIDTH, 0, width);
            }
        }

        public void SetPosition(int xPos, int yPos)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            // Example: x=100, y=50 gives 100 + 50·65536 = 3276900, with 100 in the low word and 50
            // in the high word, as TTM_TRACKPOSITION expects in lParam.
            Position_ = xPos + (yPos << 16);
            if (m_window.IsHandleCreated)
            {
                SendMessage(m_window.Handle, TTM_TRACKPOSITION, 0, Position_);
            }
        }
        #endregion

        #region Private Methods

        private TOOLINFO GetToolInfo (Control control, string text) {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null) {
                LogMessages.ReportNullArgumentAndThrowException ("control");
            }
            // Flags 0 suits update, delete and track messages, which only need the tool's
            // identity.
            return GetToolInfo (control, text, 0);
        }

        private TOOLINFO GetToolInfo (Control control, string text, int flags) 
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null) {
                LogMessages.ReportNullArgumentAndThrowException ("control");
            }
            var info = new TOOLINFO (flags);
            // TTF_IDISHWND is always added, so uId, the control's handle, identifies the tool;
            // hwnd stays zero.
            info.flags |= TTF_IDISHWND;
            info.uId = control.Handle;
            info.text = text;
            return info;
        }

        /// <summary>
        /// Subscribed in SetToolTip; each time the control gets a handle, it is added to the native
        /// window as a tool.
        /// </summary>
        private void HandleCreated (object sender, EventArgs e) {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            CreateToolTip ((Control) sender);
        }

        /// <summary>
        /// Normally unregisters the control entirely, dropping its text and subscriptions, so a
        /// recreated handle gets no tip until SetToolTip is called again. After disposal it only
        /// unsubscribes, because RemoveControl would throw.
        /// </summary>
        private void HandleDestroyed (object sender, EventArgs e) {
            if (Disposed_)
            {
                ((Control) sender).HandleCreated -= HandleCreated;
                ((Control) sender).HandleDestroyed -= HandleDestroyed;
                return;
            }
            RemoveControl ((Control) sender);
        }

        private void SetTrackActive() {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            // we need to reset the tooltip info
            foreach (Control control in m_controls.Keys) {
                // Null text is enough here, because TTM_TRACKACTIVATE only needs the tool's
                // identity; wParam 1 starts tracking and 0 stops it.
                var info = GetToolInfo (control, null);
                SendMessage (m_window.Handle, TTM_TRACKACTIVATE, ShowAlways_ ? 1: 0, ref info);
            }
        }

        private void CreateToolTip(Control control) {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null) {
                LogMessages.ReportNullArgumentAndThrowException ("control");
            }
            // Creates the shared window on first use and replays the cached state before any tool
            // is added.
            CreateWindowHandle (control);
            var caption = GetToolTip(control);
            // The caption comes from the table, so text set before the handle existed is used
            // here.
            var info = GetToolInfo (control, caption, 
                TTF_TRANSPARENT | TTF_SUBCLASS);
            SendMessage (m_window.Handle, TTM_ADDTOOL, 0, ref info);
            // The cached width is resent after each add.
            SendMessage (m_window.Handle, TTM_SETMAXTIPWIDTH, 0, Width_);
        }

        private void UpdateControlText(Control control, string text) {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null) {
                LogMessages.ReportNullArgumentAndThrowException ("control");
            }
            if (text == null) {
                LogMessages.ReportNullArgumentAndThrowException ("text");
            }
            // The text is stored even without a handle; a later HandleCreated reads it through
            // GetToolTip.
            m_controls [control] = text;
            if (control.IsHandleCreated) {
                var info = GetToolInfo (control, text);
                SendMessage (m_window.Handle, TTM_UPDATETIPTEXT, 0, ref info);
            }
        }

        private void RemoveControl(Control control) {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null) {
                LogMessages.ReportNullArgumentAndThrowException ("control");
            }
            control.HandleCreated -= HandleCreated;
            control.HandleDestroyed -= HandleDestroyed;
            // The table entry and subscriptions are removed before the native delete, which is
            // sent only if the window exists.
            m_controls.Remove (control);
            
            if (m_window.IsHandleCreated) {
                var info = GetToolInfo (control, null);
                SendMessage (m_window.Handle, TTM_DELTOOL, 0, ref info);
            }
        }

        private void CreateWindowHandle(Control control) {
            if (Disposed_)
            {
                throw new ObjectDisposedException("BallonToolTip");
            }
            if (control == null) {
                LogMessages.ReportNullArgumentAndThrowException ("control");
            }
            if (!m_window.IsHandleCreated) {
                // topLevelWindow_ takes precedence; otherwise the first control to get a handle
                // supplies the owner, and later controls share that window.
                var parent = topLevelWindow_ ?? control.TopLevelControl;
                m_window.CreateHandle (parent);
                SendMessage (m_window.Handle, TTM_ACTIVATE, Active_ ? 1 : 0, 0);
                SendMessage (m_window.Handle, TTM_TRACKPOSITION, 0, Position_);
                // Tracking is switched on only when ShowAlways is set; off is already the state of
                // a new window.
                if (ShowAlways_) {
                    SetTrackActive ();
                }
            }
        }
        #endregion
        #region P/Invoke Declarations

        /// <summary>
        /// Two overloads of the same user32 export: plain ints for number and flag messages, and a
        /// by-ref TOOLINFO for tool messages.
        /// </summary>
        [DllImport ("User32.Dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage (IntPtr hWnd, int msg, int wParam, int lParam);

        [DllImport ("user32", EntryPoint="SendMessage")]
        private static extern IntPtr SendMessage (IntPtr hWnd, int Msg,
            int wParam, ref TOOLINFO lParam);

        #endregion

        /// <summary>
        /// Matches the Win32 RECT layout that TOOLINFO embeds; here it is always zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
            private struct RECT {
            public int left;
            public int top;
            public int right;
            public int bottom;

            public RECT(int left, int top, int right, int bottom) {
                this.left = left;
                this.top = top;
                this.right = right;
                this.bottom = bottom;
            }

            /// <summary>
            /// Right and bottom are the top-left plus the size; for example, (10,20) with size
            /// (30,40) gives right 40 and bottom 60.
            /// </summary>
            public RECT(Point topLeft, Size size) {
                left = topLeft.X;
                top = topLeft.Y;
                right = topLeft.X + size.Width;
                bottom = topLeft.Y + size.Height;
            }
        }

        /// <summary>
        /// Sequential layout that mirrors Win32 TOOLINFO; cbSize holds the struct's own marshaled
        /// size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
            private struct TOOLINFO {
            public int cbSize;
            public int flags;
            public IntPtr hwnd;
            public IntPtr uId;
            public RECT rect;
            public IntPtr hinst;
            /// <summary>
            /// LPTStr follows the system character set, in line with the A/W message choice made in
            /// the constructor.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)] public string text;
            public IntPtr lparam;

            public TOOLINFO(int flags) {
                cbSize = Marshal.SizeOf (typeof (TOOLINFO));
                this.flags = flags;
                hwnd = IntPtr.Zero;
                uId = IntPtr.Zero;
                rect = new RECT (0,0,0,0);
                hinst = IntPtr.Zero;
                text = "";
                lparam = IntPtr.Zero;
            }
        }
    }


}
