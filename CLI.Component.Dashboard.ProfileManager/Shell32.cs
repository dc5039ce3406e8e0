/*
 * Declares Windows shell folder identifiers and a P/Invoke binding to SHGetFolderPath, so managed
 * code can resolve special folder paths such as application data or the user profile. A caller
 * passes one CSIDL_ value (optionally OR'ed with CSIDL_FLAG_CREATE), an SHGFP_TYPE_ flag and a
 * StringBuilder buffer, then reads the path from that buffer when the returned HRESULT is zero.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

internal sealed class Shell32
{
    /// <summary>
    /// OR this bit into a folder ID to have the shell create the folder when it does not yet exist;
    /// for example, CSIDL_APPDATA | CSIDL_FLAG_CREATE gives 0x801a.
    /// </summary>
    internal const int CSIDL_FLAG_CREATE = 0x8000;
    internal const int CSIDL_ADMINTOOLS = 0x30;
    internal const int CSIDL_ALTSTARTUP = 0x1d;
    internal const int CSIDL_APPDATA = 0x1a;
    internal const int CSIDL_BITBUCKET = 10;
    internal const int CSIDL_CDBURN_AREA = 0x3b;
    internal const int CSIDL_COMMON_ADMINTOOLS = 0x2f;
    internal const int CSIDL_COMMON_ALTSTARTUP = 30;
    internal const int CSIDL_COMMON_APPDATA = 0x23;
    internal const int CSIDL_COMMON_DESKTOPDIRECTORY = 0x19;
    internal const int CSIDL_COMMON_DOCUMENTS = 0x2e;
    internal const int CSIDL_COMMON_FAVORITES = 0x1f;
    internal const int CSIDL_COMMON_MUSIC = 0x35;
    internal const int CSIDL_COMMON_PICTURES = 0x36;
    internal const int CSIDL_COMMON_PROGRAMS = 0x17;
    internal const int CSIDL_COMMON_STARTMENU = 0x16;
    internal const int CSIDL_COMMON_STARTUP = 0x18;
    internal const int CSIDL_COMMON_TEMPLATES = 0x2d;
    internal const int CSIDL_COMMON_VIDEO = 0x37;
    internal const int CSIDL_CONTROLS = 3;
    internal const int CSIDL_COOKIES = 0x21;
    internal const int CSIDL_DESKTOP = 0;
    internal const int CSIDL_DESKTOPDIRECTORY = 0x10;
    internal const int CSIDL_DRIVES = 0x11;
    internal const int CSIDL_FAVORITES = 6;
    internal const int CSIDL_FONTS = 20;
    internal const int CSIDL_HISTORY = 0x22;
    internal const int CSIDL_INTERNET = 1;
    internal const int CSIDL_INTERNET_CACHE = 0x20;
    internal const int CSIDL_LOCAL_APPDATA = 0x1c;
    internal const int CSIDL_MYDOCUMENTS = 12;
    internal const int CSIDL_MYMUSIC = 13;
    internal const int CSIDL_MYPICTURES = 0x27;
    internal const int CSIDL_MYVIDEO = 14;
    internal const int CSIDL_NETHOOD = 0x13;
    internal const int CSIDL_NETWORK = 0x12;
    internal const int CSIDL_PERSONAL = 5;
    internal const int CSIDL_PRINTERS = 4;
    internal const int CSIDL_PRINTHOOD = 0x1b;
    internal const int CSIDL_PROFILE = 40;
    internal const int CSIDL_PROFILES = 0x3e;
    internal const int CSIDL_PROGRAM_FILES = 0x26;
    internal const int CSIDL_PROGRAM_FILES_COMMON = 0x2b;
    internal const int CSIDL_PROGRAMS = 2;
    internal const int CSIDL_RECENT = 8;
    internal const int CSIDL_SENDTO = 9;
    internal const int CSIDL_STARTMENU = 11;
    internal const int CSIDL_STARTUP = 7;
    internal const int CSIDL_SYSTEM = 0x25;
    internal const int CSIDL_TEMPLATES = 0x15;
    internal const int CSIDL_WINDOWS = 0x24;
    /// <summary>
    /// Passed as dwFlags: CURRENT asks for the folder's present, possibly redirected location, and
    /// DEFAULT for its default location.
    /// </summary>
    internal const uint SHGFP_TYPE_CURRENT = 0;
    internal const uint SHGFP_TYPE_DEFAULT = 1;

    /// <summary>
    /// Returns an HRESULT that is zero on success. The StringBuilder must be allocated with a
    /// capacity of at least MAX_PATH (260), because the native function writes into it without
    /// being told its size. hwndOwner and hToken may be IntPtr.Zero to mean no owner window and the
    /// current user.
    /// </summary>
    [DllImport("shell32.dll", EntryPoint = "SHGetFolderPath")]
    internal static extern int SHGetFolderPath(
        IntPtr hwndOwner,
        int nFolder,
        IntPtr hToken,
        uint dwFlags,
        StringBuilder pszPath);
}
