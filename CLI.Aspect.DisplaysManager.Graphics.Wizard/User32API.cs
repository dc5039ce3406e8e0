/*
 * Collects user32.dll entry points with the constants and structures they take: window lookup,
 * focus and activation, window styles and messages, tooltip messages, and display-mode enumeration
 * and change. The display calls work as a chain. EnumDisplayDevices names each output,
 * EnumDisplaySettings fills a DEVMODE for one of them, and the caller edits fields and marks them
 * in dmFields with DM_ bits. ChangeDisplaySettingsEx then tests, stores or applies the mode under
 * CDS_ flags and reports a DISP_CHANGE_ code. Imports and structures without a CharSet marshal
 * strings as ANSI.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// Abstract only to block instances: every member is a constant, a static method or field, or a
/// nested type.
/// </summary>
public abstract class User32API
{
    //EnumDisplaySettings Flags
    internal const Int32 ENUM_CURRENT_SETTINGS = -1;
    /// <summary>
    /// modeNum values for EnumDisplaySettings(Ex): these two read the mode in use or the one stored
    /// in the registry, while 0, 1, 2 and upward enumerate supported modes until the call returns
    /// zero.
    /// </summary>
    internal const Int32 ENUM_REGISTRY_SETTINGS = -2;

    //ChangeDisplaySettings Flags
    internal const Int32 CDS_UPDATEREGISTRY = 0x00000001;
    /// <summary>
    /// CDS_TEST only asks whether the mode could be set, without changing it; CDS_UPDATEREGISTRY
    /// applies the mode and also stores it in the registry.
    /// </summary>
    internal const Int32 CDS_TEST = 0x00000002;

    /// <summary>
    /// Return codes of ChangeDisplaySettings(Ex): DISP_CHANGE_RESTART means the mode takes effect
    /// only after a restart, and failures are negative.
    /// </summary>
    internal const Int32 DISP_CHANGE_SUCCESSFUL = 0;
    internal const Int32 DISP_CHANGE_RESTART = 1;
    internal const Int32 DISP_CHANGE_FAILED = -1;

    internal const Int32 DMDISPLAYFLAGS_TEXTMODE = 0x00000004;

    //ChangeDisplaySettingsEx Flags
    internal const Int32 CDS_RESET = 0x40000000;
    /// <summary>
    /// Together with CDS_UPDATEREGISTRY, CDS_NORESET stores a device's new mode without applying
    /// it; after staging several devices, one ChangeDisplaySettingsEx call with a null device and a
    /// null DEVMODE applies them together.
    /// </summary>
    internal const Int32 CDS_NORESET = 0x10000000;
    internal const Int32 CDS_SET_PRIMARY = 0x00000010;
    /// <summary>
    /// Makes EnumDisplaySettingsEx return every mode the adapter driver reports, whether or not the
    /// monitor supports it.
    /// </summary>
    internal const Int32 EDS_RAWMODE = 0x00000002;

    //DISPLAY_DEVICE-stateFlags
    internal const Int32 DISPLAY_DEVICE_ATTACHED_TO_DESKTOP = 0x00000001;
    /// <summary>
    /// StateFlags is a bit set, so each flag is tested with a mask, as in (StateFlags &amp;
    /// DISPLAY_DEVICE_ATTACHED_TO_DESKTOP) != 0; attached and primary together give 0x1 | 0x4 =
    /// 0x5.
    /// </summary>
    internal const Int32 DISPLAY_DEVICE_MULTI_DRIVER = 0x00000002;
    internal const Int32 DISPLAY_DEVICE_PRIMARY_DEVICE = 0x00000004;
    internal const Int32 DISPLAY_DEVICE_MIRRORING_DRIVER = 0x00000008;
    internal const Int32 DISPLAY_DEVICE_VGA_COMPATIBLE = 0x00000010;
    internal const Int32 DISPLAY_DEVICE_REMOVABLE = 0x00000020;
    internal const Int32 DISPLAY_DEVICE_MODESPRUNED = 0x08000000;
    internal const Int32 DISPLAY_DEVICE_REMOTE = 0x04000000;
    internal const Int32 DISPLAY_DEVICE_DISCONNECT = 0x02000000;

    //DEVMODE-field flags, used in dmField
    internal const int DM_ORIENTATION = 0x0000001;
    /// <summary>
    /// Each DM_ bit marks a DEVMODE field as meaningful; the API ignores any field whose bit is
    /// clear in dmFields.
    /// </summary>
    internal const int DM_PAPERSIZE = 0x0000002;
    internal const int DM_PAPERLENGTH = 0x0000004;
    internal const int DM_PAPERWIDTH = 0x0000008;
    internal const int DM_SCALE = 0x0000010;
    internal const int DM_POSITION = 0x0000020;
    internal const int DM_NUP = 0x0000040;

    internal const int DM_DISPLAYORIENTATION = 0x0000080;
    internal const int DM_COPIES = 0x0000100;
    internal const int DM_DEFAULTSOURCE = 0x0000200;
    internal const int DM_PRINTQUALITY = 0x0000400;
    internal const int DM_COLOR = 0x0000800;
    internal const int DM_DUPLEX = 0x0001000;
    internal const int DM_YRESOLUTION = 0x0002000;
    internal const int DM_TTOPTION = 0x0004000;
    internal const int DM_COLLATE = 0x0008000;
    internal const int DM_FORMNAME = 0x0010000;
    internal const int DM_LOGPIXELS = 0x0020000;
    internal const int DM_BITSPERPEL = 0x0040000;
    /// <summary>
    /// To change resolution, set dmPelsWidth and dmPelsHeight and put DM_PELSWIDTH | DM_PELSHEIGHT,
    /// 0x80000 | 0x100000 = 0x180000, into dmFields.
    /// </summary>
    internal const int DM_PELSWIDTH = 0x0080000;
    internal const int DM_PELSHEIGHT = 0x0100000;
    internal const int DM_DISPLAYFLAGS = 0x0200000;
    internal const int DM_DISPLAYFREQUENCY = 0x0400000;
    internal const int DM_ICMMETHOD = 0x0800000;
    internal const int DM_ICMINTENT = 0x1000000;
    internal const int DM_MEDIATYPE = 0x2000000;
    internal const int DM_DITHERTYPE = 0x4000000;
    internal const int DM_PANNINGWIDTH = 0x8000000;
    internal const int DM_PANNINGHEIGHT = 0x10000000;

    //DEVMODE-field dmDisplayOrientation,
    internal const int DMDO_DEFAULT = 0;
    /// <summary>
    /// Values for dmDisplayOrientation; switching between landscape and a 90 or 270 rotation also
    /// needs dmPelsWidth and dmPelsHeight swapped, so 1920×1080 becomes 1080×1920.
    /// </summary>
    internal const int DMDO_90 = 1;
    internal const int DMDO_180 = 2;
    internal const int DMDO_270 = 3;

    /// <summary>
    /// WM_ACTIVATE carries one of the WA_ values below in the low word of wParam.
    /// </summary>
    internal const int WM_ACTIVATE = 0x6;
    internal const int WM_SETFOCUS = 0x7;
    internal const int WM_KILLFOCUS = 0x8;
    internal const int WM_CLOSE = 0x10;
    internal const int WM_QUIT = 0x12;
    internal const int WM_DESTROY = 0x2;
    internal const int WM_USER = 0x400;
    internal const int WM_HOTKEY = 0x312;
    internal const int WM_DISPLAYCHANGE = 0x7E;
    internal const int WM_WININICHANGE = 0x1A;
    /// <summary>
    /// Same value as WM_WININICHANGE, so a switch over messages can hold only one of the two as a
    /// case label.
    /// </summary>
    internal const int WM_SETTINGCHANGE = 0x1A;

    internal const int WM_QUERYDRAGICON = 0x37;
    internal const int WM_GETICON = 0x7F;

    internal const int WM_MOUSEFIRST = 0x200;
    internal const int WM_MOUSEMOVE = 0x200;
    internal const int WM_LBUTTONDOWN = 0x201;
    internal const int WM_LBUTTONUP = 0x202;
    internal const int WM_LBUTTONDBLCLK = 0x203;
    internal const int WM_RBUTTONDOWN = 0x204;
    internal const int WM_RBUTTONUP = 0x205;
    internal const int WM_RBUTTONDBLCLK = 0x206;
    internal const int WM_MBUTTONDOWN = 0x207;
    internal const int WM_MBUTTONUP = 0x208;
    internal const int WM_MBUTTONDBLCLK = 0x209;

    internal const int WA_INACTIVE = 0;
    internal const int WA_ACTIVE = 1;
    internal const int WA_CLICKACTIVE = 2;

    /// <summary>
    /// Bits of wParam in mouse messages that tell which buttons and modifier keys were down; each
    /// is tested with a mask.
    /// </summary>
    internal const int MK_LBUTTON = 0x0001;
    internal const int MK_RBUTTON = 0x0002;
    internal const int MK_SHIFT = 0x0004;
    internal const int MK_CONTROL = 0x0008;
    internal const int MK_MBUTTON = 0x0010;

    /// <summary>
    /// RedrawWindow flags combine with |; for example RDW_INVALIDATE | RDW_UPDATENOW |
    /// RDW_ALLCHILDREN = 0x0001 | 0x0100 | 0x0080 = 0x0181 repaints the window and its children at
    /// once.
    /// </summary>
    internal const int RDW_INVALIDATE = 0x0001;
    internal const int RDW_INTERNALPAINT = 0x0002;
    internal const int RDW_ERASE = 0x0004;

    internal const int RDW_VALIDATE = 0x0008;
    internal const int RDW_NOINTERNALPAINT = 0x0010;
    internal const int RDW_NOERASE = 0x0020;

    internal const int RDW_NOCHILDREN = 0x0040;
    internal const int RDW_ALLCHILDREN = 0x0080;

    internal const int RDW_UPDATENOW = 0x0100;
    internal const int RDW_ERASENOW = 0x0200;

    internal const int RDW_FRAME = 0x0400;
    internal const int RDW_NOFRAME = 0x0800;

    /// <summary>
    /// uAction values for SystemParametersInfo; GET actions return their value through lpvParam.
    /// </summary>
    internal const uint SPI_GETBEEP = 1;
    internal const uint SPI_SETBEEP = 2;
    internal const uint SPI_GETMOUSE = 3;
    internal const uint SPI_SETMOUSE = 4;
    internal const uint SPI_GETBORDER = 5;
    internal const uint SPI_SETBORDER = 6;
    internal const uint SPI_GETKEYBOARDSPEED = 10;
    internal const uint SPI_SETKEYBOARDSPEED = 11;
    internal const uint SPI_LANGDRIVER = 12;
    internal const uint SPI_ICONHORIZONTALSPACING = 13;
    internal const uint SPI_GETSCREENSAVETIMEOUT = 14;
    internal const uint SPI_SETSCREENSAVETIMEOUT = 15;
    internal const uint SPI_GETSCREENSAVEACTIVE = 16;
    internal const uint SPI_SETSCREENSAVEACTIVE = 17;
    internal const uint SPI_GETGRIDGRANULARITY = 18;
    internal const uint SPI_SETGRIDGRANULARITY = 19;
    internal const uint SPI_SETDESKWALLPAPER = 20;
    internal const uint SPI_SETDESKPATTERN = 21;
    internal const uint SPI_GETKEYBOARDDELAY = 22;
    internal const uint SPI_SETKEYBOARDDELAY = 23;
    internal const uint SPI_ICONVERTICALSPACING = 24;
    internal const uint SPI_GETICONTITLEWRAP = 25;
    internal const uint SPI_SETICONTITLEWRAP = 26;
    internal const uint SPI_GETMENUDROPALIGNMENT = 27;
    internal const uint SPI_SETMENUDROPALIGNMENT = 28;
    internal const uint SPI_SETDOUBLECLKWIDTH = 29;
    internal const uint SPI_SETDOUBLECLKHEIGHT = 30;
    internal const uint SPI_GETICONTITLELOGFONT = 31;
    internal const uint SPI_SETDOUBLECLICKTIME = 32;
    internal const uint SPI_SETMOUSEBUTTONSWAP = 33;
    internal const uint SPI_SETICONTITLELOGFONT = 34;
    internal const uint SPI_GETFASTTASKSWITCH = 35;
    internal const uint SPI_SETFASTTASKSWITCH = 36;

    /// <summary>
    /// fuWinIni bits for SET actions: SPIF_UPDATEINIFILE writes the setting to the user profile,
    /// and adding SPIF_SENDWININICHANGE (1 | 2 = 3) also broadcasts WM_SETTINGCHANGE.
    /// </summary>
    internal const uint SPIF_SENDWININICHANGE = 2;
    internal const uint SPIF_UPDATEINIFILE = 1;

    //Default OS mode info
    internal const int OSMODEINFOXPOS_DEFAULT = -640;
    /// <summary>
    /// Fallback mode values: a 640×480 mode at x = −640, y = 0 spans x from −640 to 0, so it lies
    /// just left of the desktop origin.
    /// </summary>
    internal const int OSMODEINFOYPOS_DEFAULT = 0;
    internal const int OSMODEINFOXRES_DEFAULT = 640;
    internal const int OSMODEINFOYRES_DEFAULT = 480;
    internal const int OSMODEINFOREFRESHRATE_DEFAULT = 60;
    internal const int OSMODEINFOCOLOURDEPTH_DEFAULT = 8;
    internal const int OSMODEINFOORIENTATION_DEFAULT = 0;

    //GetActiveWindow Function-Retrieves the window handle to the active window attached to the calling thread's message queue
    //Return value: the return value is the window handle to the active window attached to the calling thread's message queue.
    //Otherwise, it is NULL.
    [DllImport("user32.dll")]
    internal static extern IntPtr GetActiveWindow();

    //SetActiveWindow Function-Makes a top-level window the active window.
    //Return value: if the function succeeds, the return value is the handle to the window that was previously active.
    //If the function fails, the return value is NULL.
    [DllImport("user32.dll")]
    internal static extern IntPtr SetActiveWindow(IntPtr hWnd);

    //GetForegroundWindow Function-Retrieves a handle to the foreground window (the window with which the user is currently working).
    //Return value: the return value is a handle to the foreground window.
    //Thereturn value is NULL if no foreground window exists.
    [DllImport("user32.dll")]
    internal static extern IntPtr GetForegroundWindow();

    /// GetWindowThreadProcessId Function-Retrieves the identifier of the thread that created the specified window and,
    /// optionally, the identifier of the process that created the window.
    /// Return value: the return value is the identifier of the thread that created the window.
    /// Windows 95/98/Me: The thread identifier is a 16-bit value. To ensure compatibility with future versions of Windows, do not truncate the value.
    [DllImport("user32.dll")]
    internal static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, IntPtr ProcessId);

    //AttachThreadInput Function-Attaches the input processing mechanism of one thread to that of another thread.
    //Return value: If the function succeeds, the return value is nonzero.
    //If the function fails, the return value is zero. To get extended error information, use the GetLastError function.
    [DllImport("user32.dll")]
    internal static extern IntPtr AttachThreadInput( IntPtr idAttach, IntPtr idAttachTo, Int32 fAttach); 

    /// <summary>
    /// Returns the window that had focus before; this works only for windows attached to the
    /// calling thread's message queue, so another thread's window first needs AttachThreadInput.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern IntPtr SetFocus(IntPtr hWnd);			// Handle to Window or Control

    [DllImport("user32.dll")]
    internal static extern IntPtr GetFocus();					// No arguments.  Returns Window or Control that has current focus.

    /// <summary>
    /// nIndex takes a GWL_ value; with GWL_STYLE the Int32 is the WS_ bit set, so a style is
    /// cleared by read-modify-write, as in GetWindowLong(h, GWL_STYLE) &amp; ~WS_CAPTION.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern Int32 SetWindowLong(IntPtr hWnd, Int32 nIndex, Int32 dwNewLong);

    [DllImport("user32.dll")]
    internal static extern Int32 GetWindowLong(IntPtr hWnd, Int32 nIndex);

    /// <summary>
    /// Changes a value of the window class, which affects every window of that class and not only
    /// hWnd.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern Int32 SetClassLong(IntPtr hWnd, Int32 nIndex, Int32 dwNewLong);

    [DllImport("user32.dll")]
    internal static extern Int32 GetClassLong(IntPtr hWnd, Int32 nIndex);

    [DllImport("user32.dll")]
    internal static extern bool UpdateWindow(IntPtr hWnd);

    /// <summary>
    /// A DC from GetDC goes back through ReleaseDC with the same window handle, not through
    /// DeleteDC.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern IntPtr GetDC(IntPtr hWnd);

    [DllImport("user32.dll")]
    internal static extern Int32 ReleaseDC(IntPtr hWnd, IntPtr hDC);

    [DllImport("user32.dll")]
    internal static extern IntPtr GetDesktopWindow();		// No arguments.  Returns handle of Desktop window.

    /// <summary>
    /// deviceName null means the display the calling thread runs on; a zero result ends enumeration
    /// by index.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern Int32 EnumDisplaySettings(String deviceName, Int32 modeNum, ref DEVMODE devMode);

    [DllImport("user32.dll")]
    internal static extern Int32 EnumDisplaySettingsEx(String deviceName, Int32 modeNum, ref DEVMODE devMode, Int32 flag);

    [DllImport("user32.dll")]
    internal static extern Int32 ChangeDisplaySettings(ref DEVMODE devMode, Int32 flags);

    /// <summary>
    /// Passes the value of devMode on to ChangeDisplaySettingsPtr, and the caller's variable is not
    /// changed; IntPtr.Zero with flags 0 restores the mode stored in the registry.
    /// </summary>
    internal static Int32 ChangeDisplaySettings(ref IntPtr devMode, Int32 flags)
    {
        return ChangeDisplaySettingsPtr(devMode, flags);
    }

    /// <summary>
    /// EntryPoint binds this differently named method to ChangeDisplaySettings, so a raw pointer
    /// can be passed beside the ref DEVMODE overload.
    /// </summary>
    [DllImport("user32.dll", EntryPoint = "ChangeDisplaySettings")]
    private static extern Int32 ChangeDisplaySettingsPtr(IntPtr devMode, Int32 flags);

    [DllImport("user32.dll")]
    internal static extern Int32 ChangeDisplaySettingsEx(String deviceName, ref DEVMODE devMode, IntPtr hWnd, Int32 flags, IntPtr lParam);

    /// <summary>
    /// This overload lets devMode be IntPtr.Zero, which the CDS_NORESET apply step needs.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern Int32 ChangeDisplaySettingsEx(String deviceName, IntPtr devMode, IntPtr hWnd, Int32 flags, IntPtr lParam);

    /// <summary>
    /// Enumerates by deviceNum from 0 until it returns false; displayDevice.cb must hold
    /// Marshal.SizeOf(typeof(DISPLAY_DEVICE)) first. A null deviceName lists adapters, and an
    /// adapter's DeviceName lists its monitors.
    /// </summary>
    [DllImport("user32.dll")]
    internal static extern bool EnumDisplayDevices(String deviceName, Int32 deviceNum, ref DISPLAY_DEVICE displayDevice, Int32 flags);

    [DllImport("User32.dll", CharSet = CharSet.Ansi)]
    internal static extern Int32 FindWindow(String lpClassName, String lpWindowName);

    /// <summary>
    /// hwndChildAfter 0 starts at the first child of hwndParent; passing the last child found
    /// continues the search after it.
    /// </summary>
    [DllImport("User32.dll", CharSet = CharSet.Ansi)]
    internal static extern IntPtr FindWindowEx(IntPtr hwndParent, Int32 hwndChildAfter, String lpClassName,
       String lpWindowName);

    [DllImport("User32.dll")]
    internal static extern Boolean ShowWindow(IntPtr hWnd, Int32 nCmdShow);

    /// <summary>
    /// nCmdShow values for ShowWindow; several names share a value: SW_NORMAL = SW_SHOWNORMAL = 1,
    /// SW_MAXIMIZE = SW_SHOWMAXIMIZED = 3, and SW_MAX = SW_FORCEMINIMIZE = 11.
    /// </summary>
    internal const Int32 SW_HIDE = 0;
    internal const Int32 SW_SHOWNORMAL = 1;

    internal const Int32 SW_NORMAL = 1;
    internal const Int32 SW_SHOWMINIMIZED = 2;
    internal const Int32 SW_SHOWMAXIMIZED = 3;
    internal const Int32 SW_MAXIMIZE = 3;
    internal const Int32 SW_SHOWNOACTIVATE = 4;
    internal const Int32 SW_SHOW = 5;
    internal const Int32 SW_MINIMIZE = 6;
    internal const Int32 SW_SHOWMINNOACTIVE = 7;
    internal const Int32 SW_SHOWNA = 8;
    internal const Int32 SW_RESTORE = 9;
    internal const Int32 SW_SHOWDEFAULT = 10;
    internal const Int32 SW_FORCEMINIMIZE = 11;
    internal const Int32 SW_MAX = 11;

    /// <summary>
    /// The system may refuse the change for a process that is not in the foreground, and then the
    /// call returns false.
    /// </summary>
    [DllImport("User32.dll")]
    internal static extern Boolean SetForegroundWindow(IntPtr hWnd);

    /// <summary>
    /// PostMessage queues the message and returns at once, whereas SendMessage waits until the
    /// window has handled it, so sending to a hung window blocks the caller.
    /// </summary>
    [DllImport("User32.Dll")]
    internal static extern IntPtr PostMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);

    [DllImport("User32.Dll")]
    internal static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);

    [DllImport("User32.Dll")]
    internal static extern IntPtr GetParent(IntPtr hWnd);

    [DllImport("User32.Dll")]
    internal static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

    /// <summary>
    /// nIndex values for Get/SetWindowLong; negative offsets select system data, while 0 and up
    /// address the window's extra bytes.
    /// </summary>
    internal const Int32 GWL_WNDPROC = (-4);
    internal const Int32 GWL_HINSTANCE = (-6);
    internal const Int32 GWL_HWNDPARENT = (-8);
    internal const Int32 GWL_STYLE = (-16);
    internal const Int32 GWL_EXSTYLE = (-20);
    internal const Int32 GWL_USERDATA = (-21);
    internal const Int32 GWL_ID = (-12);

    internal const Int32 WS_OVERLAPPED = 0;
    /// <summary>
    /// The top bit, written as a negative Int32 so that it combines with the other styles and
    /// fits CreateParams.Style.
    /// </summary>
    internal const Int32 WS_POPUP = unchecked((Int32)0x80000000);
    internal const Int32 WS_CHILD = 0x40000000;
    internal const Int32 WS_MINIMIZE = 0x20000000;
    internal const Int32 WS_VISIBLE = 0x10000000;
    internal const Int32 WS_DISABLED = 0x8000000;
    internal const Int32 WS_CLIPSIBLINGS = 0x4000000;
    internal const Int32 WS_CLIPCHILDREN = 0x2000000;
    internal const Int32 WS_MAXIMIZE = 0x1000000;
    /// <summary>
    /// WS_CAPTION is WS_BORDER | WS_DLGFRAME: 0x800000 | 0x400000 = 0xC00000.
    /// </summary>
    internal const Int32 WS_CAPTION = 0xC00000;
    internal const Int32 WS_BORDER = 0x800000;
    internal const Int32 WS_DLGFRAME = 0x400000;
    internal const Int32 WS_VSCROLL = 0x200000;
    internal const Int32 WS_HSCROLL = 0x100000;
    internal const Int32 WS_SYSMENU = 0x80000;
    internal const Int32 WS_THICKFRAME = 0x40000;
    internal const Int32 WS_GROUP = 0x20000;
    internal const Int32 WS_TABSTOP = 0x10000;

    /// <summary>
    /// These share their bits with WS_GROUP (0x20000) and WS_TABSTOP (0x10000), so a style value
    /// alone cannot tell the pairs apart.
    /// </summary>
    internal const Int32 WS_MINIMIZEBOX = 0x20000;
    internal const Int32 WS_MAXIMIZEBOX = 0x10000;

    internal const Int32 WS_TILED = WS_OVERLAPPED;
    internal const Int32 WS_ICONIC = WS_MINIMIZE;
    internal const Int32 WS_SIZEBOX = WS_THICKFRAME;

    // Common Window Styles
    internal const Int32 WS_TILEDWINDOW = WS_OVERLAPPEDWINDOW;

    /// <summary>
    /// Evaluates to 0 | 0xC00000 | 0x80000 | 0x40000 | 0x20000 | 0x10000 = 0xCF0000; WS_TILEDWINDOW
    /// above can use it before its declaration because C# resolves constants regardless of order.
    /// </summary>
    internal const Int32 WS_OVERLAPPEDWINDOW =
      WS_OVERLAPPED |
      WS_CAPTION |
      WS_SYSMENU |
      WS_THICKFRAME |
      WS_MINIMIZEBOX |
      WS_MAXIMIZEBOX;

    internal const Int32 WS_CHILDWINDOW = WS_CHILD;

    /// <summary>
    /// With lprcUpdate and hrgnUpdate both IntPtr.Zero, the whole client area is redrawn.
    /// </summary>
    [DllImport("User32.Dll")]
    internal static extern Boolean RedrawWindow(IntPtr hWnd, IntPtr lprcUpdate, IntPtr hrgnUpdate, UInt32 flags);

    /// <summary>
    /// lpvParam goes by reference, so this overload fits actions whose data is one 32-bit value,
    /// such as SPI_GETBEEP, which reads nonzero when beeping is on.
    /// </summary>
    [DllImport("User32.Dll")]
    internal static extern Boolean SystemParametersInfo(UInt32 uAction, UInt32 uParam, ref UInt32 lpvParam, UInt32 fuWinIni);

    /// <summary>
    /// CharSet.Unicode binds this and LoadCursorFromFile to their W entry points, so their strings
    /// go out as UTF-16.
    /// </summary>
    [DllImport("User32.dll", CharSet = CharSet.Unicode)]
    internal static extern IntPtr LoadCursor(Int32 hInstance, String strCursorResources);          

    [DllImport("User32.dll", CharSet = CharSet.Unicode)]
    internal static extern IntPtr LoadCursorFromFile(String strCursorFileName);

    /// <summary>
    /// Returns the same number for the same string in every process of the session, in the range
    /// 0xC000 to 0xFFFF, and 0 on failure.
    /// </summary>
    [DllImport("User32.dll")]
    internal static extern Int32 RegisterWindowMessage(String lpString);

    /// <summary>
    /// Returns zero when the window did not answer within timeout milliseconds; result holds its answer.
    /// </summary>
    [DllImport("User32.dll")]
    internal static extern IntPtr SendMessageTimeout(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam, Int32 flags, Int32 timeout, out IntPtr result);

    /// <summary>
    /// Copies at most nMaxCount − 1 characters plus a terminator, so lpString's Capacity should be
    /// at least nMaxCount; it returns the count copied, and 0 for no text.
    /// </summary>
    [DllImport("User32.dll")]
    internal static extern Int32 GetWindowText(Int32 hWnd, StringBuilder lpString, Int32 nMaxCount);

    /// <summary>
    /// static readonly because an IntPtr cannot be const; passed as hWndInsertAfter to
    /// SetWindowPos, it places the window above all non-topmost windows.
    /// </summary>
    internal static readonly IntPtr HWND_TOPMOST = new IntPtr(-1);

    [DllImport("User32.dll")]
    internal static extern Boolean SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, Int32 x, Int32 y, Int32 cx, Int32 cy, Int32 flags);

    /// <summary>
    /// Fills the left and top edges but not the right and bottom, so a RECT of (0, 0, 10, 10) fills
    /// 10×10 pixels, x and y from 0 to 9.
    /// </summary>
    [DllImport("User32.dll")]
    internal static extern Int32 FillRect(IntPtr hDC, ref RECT rect, IntPtr hBrush);

    // Tooltip control: TTS_ style, and TTM_ messages (WM_USER plus an offset; A and W take ANSI and Unicode TOOLINFO text)
    internal const Int32 TTS_BALLOON = 0x40;
    internal const Int32 TTM_ACTIVATE = WM_USER + 1;
    internal const Int32 TTM_ADDTOOLA = WM_USER + 4;
    internal const Int32 TTM_DELTOOLA = WM_USER + 5;
    internal const Int32 TTM_UPDATETIPTEXTA = WM_USER + 12;
    internal const Int32 TTM_TRACKACTIVATE = WM_USER + 17;
    internal const Int32 TTM_SETMAXTIPWIDTH = WM_USER + 24;
    /// <summary>
    /// For example TTM_ADDTOOLW = 0x400 + 50 = 0x432, that is 1074; the add, delete and update
    /// messages take a TOOLINFO in lParam.
    /// </summary>
    internal const Int32 TTM_ADDTOOLW = WM_USER + 50;
    internal const Int32 TTM_DELTOOLW = WM_USER + 51;
    internal const Int32 TTM_UPDATETIPTEXTW = WM_USER + 57;

    /// <summary>
    /// The text of TOOLINFO is marshalled in the character set of the message variant (CharSet.Auto).
    /// </summary>
    [DllImport("User32.dll", CharSet = CharSet.Auto)]
    internal static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, ref TOOLINFO lParam);

    /// <summary>
    /// Sequential layout matches the Win32 RECT; right and bottom are coordinates, not width and
    /// height.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        internal Int32 left;
        internal Int32 top;
        internal Int32 right;
        internal Int32 bottom;
    }

    /// <summary>
    /// A tool of a tooltip control; cbSize holds the marshalled size, as the control requires.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    public struct TOOLINFO
    {
        internal Int32 cbSize;
        internal Int32 flags;
        internal IntPtr hwnd;
        internal IntPtr uId;
        internal RECT rect;
        internal IntPtr hinst;
        [MarshalAs(UnmanagedType.LPTStr)]
        internal String text;
        internal IntPtr lParam;

        /// <summary>
        /// Assigns every field, as a C# struct constructor must; text starts as an empty string
        /// rather than null, and the handles start as IntPtr.Zero.
        /// </summary>
        internal TOOLINFO(Int32 flags)
        {
            // Marshal.SizeOf measures the unmanaged layout, whose pointer fields make it larger in
            // a 64-bit process than in a 32-bit one.
            cbSize = Marshal.SizeOf(typeof(TOOLINFO));
            this.flags = flags;
            hwnd = IntPtr.Zero;
            uId = IntPtr.Zero;
            rect = new RECT();
            hinst = IntPtr.Zero;
            text = "";
            lParam = IntPtr.Zero;
        }
    }

    /// <summary>
    /// Marshalled sequentially with ANSI strings, so each ByValTStr name takes 32 bytes;
    /// dmPositionX through dmDisplayFixedOutput fill the display variant of the Win32 union that
    /// otherwise holds printer fields.
    /// </summary>
    public struct DEVMODE
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        internal string dmDeviceName;
        internal Int16 dmSpecVersion;
        internal Int16 dmDriverVersion;
        /// <summary>
        /// Must hold Marshal.SizeOf(typeof(DEVMODE)) before EnumDisplaySettings, which also sets
        /// dmFields for the fields it fills.
        /// </summary>
        internal Int16 dmSize;
        internal Int16 dmDriverExtra;
        internal Int32 dmFields;
        internal Int32 dmPositionX;
        internal Int32 dmPositionY;
        internal Int32 dmDisplayOrientation;
        internal Int32 dmDisplayFixedOutput;
        internal Int16 dmColor;
        internal Int16 dmDuplex;
        internal Int16 dmYResolution;
        internal Int16 dmTTOption;
        internal Int16 dmCollate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        internal string dmFormName;
        internal Int16 dmLogPixels;
        /// <summary>
        /// Colour depth in bits per pixel, the value that GetDeviceCaps returns for BITSPIXEL.
        /// </summary>
        internal Int16 dmBitsPerPel;
        internal Int32 dmPelsWidth;
        internal Int32 dmPelsHeight;
        internal Int32 dmDisplayFlags;
        internal Int32 dmDisplayFrequency;
        internal Int32 dmICMMethod;
        internal Int32 dmICMIntent;
        internal Int32 dmMediaType;
        internal Int32 dmDitherType;
        internal Int32 dmReserved1;
        internal Int32 dmReserved2;
        internal Int32 dmPanningWidth;
        internal Int32 dmPanningHeight;
    }

    public struct DISPLAY_DEVICE
    {
        internal int cb;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        internal string DeviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        internal string DeviceString;
        internal Int32 StateFlags;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        internal string DeviceID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        internal string DeviceKey;
    }

}  // class User32API
