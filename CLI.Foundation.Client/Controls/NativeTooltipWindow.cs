/*
 * Creates a topmost native balloon tooltip window, owned by the given window when there is one. It
 * is a thin NativeWindow wrapper used to host tooltip messages.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    internal sealed class NativeTooltipWindow
        : NativeWindow
    {
        private const string TOOLTIP_CLASS = "tooltips_class32";
        private const int WS_POPUP = unchecked((int) 0x80000000);
        private const int TTS_BALLOON = 0x40;
        private const int TTS_NOPREFIX = 0x02;

        [DllImport ("user32", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos
            (IntPtr hWnd,
            IntPtr hWndInsertAfter,
            int x,
            int y,
            int cx,
            int cy,
            int flags);

        private static readonly IntPtr HWND_TOPMOST = new IntPtr (-1);

        public NativeTooltipWindow() {}

        /// <summary>
        /// True while the native window exists.
        /// </summary>
        public bool IsHandleCreated {
            get { return Handle != IntPtr.Zero; }
        }

        public void CreateHandle(IWin32Window topLevelControl) {
            CreateHandle (GetCreateParams (topLevelControl));
            // Makes the new tooltip window topmost; all position and size arguments are zero.
            SetWindowPos (Handle, HWND_TOPMOST, 0, 0, 0, 0, 0x13);
        }

        public CreateParams GetCreateParams(IWin32Window topLevelControl) {
            CreateParams cp = new CreateParams();

        // With a null owner, the window is created without a parent.
        if (topLevelControl != null)
        {
            cp.Parent = topLevelControl.Handle;
        }
            cp.ClassName = TOOLTIP_CLASS;
            // A popup window in balloon style; TTS_NOPREFIX keeps ampersands in the text as
            // literal characters.
            cp.Style = WS_POPUP | TTS_NOPREFIX | TTS_BALLOON;
            cp.ExStyle = 0;
            cp.Caption = string.Empty;
            return cp;
        }
    }

}
