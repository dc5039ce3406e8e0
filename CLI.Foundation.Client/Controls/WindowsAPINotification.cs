/*
 * Collects Win32 message numbers, header notification codes, list-view message numbers and
 * extended list-view style bits as named constants. It also defines an NMHEADER struct that reads
 * a header notification out of a Windows Forms Message. GetNotificationHeader reads lParam only
 * for WM_NOTIFY or its reflected OCM_NOTIFY form and returns an empty header for any other
 * message.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public class WindowsAPINotification
    {
        public const int WM_USER = 0x0400;
        public const int OCM_BASE = 0x2000;
        public const int WM_NOTIFY = 0x004e;
        /// <summary>
        /// 0x2000 + 0x4E = 0x204E, the reflected form of WM_NOTIFY that is sent back to the control
        /// that raised the notification.
        /// </summary>
        public const int OCM_NOTIFY = OCM_BASE + WM_NOTIFY;
        public const int WM_THEMECHANGED = 0x031A;
        public const int WM_HSCROLL = 0x0114;
        public const int WM_VSCROLL = 0x0115;
        public const int WM_MOUSEWHEEL = 0x020A;
        public const int WM_LBUTTONDOWN = 0x0201;
        public const int WM_LBUTTONDBLCLK = 0x0203;
        public const int WM_RBUTTONDOWN = 0x0204;    
        public const int WM_RBUTTONDBLCLK = 0x0206;
              
        public const int HDN_FIRST = -300;
        /// <summary>
        /// -300 - 5 = -305 for the ANSI form and -300 - 25 = -325 for the wide form, so a divider
        /// double-click check on header.code has to match both values.
        /// </summary>
        public const int HDN_DIVIDERDBLCLICKA = HDN_FIRST - 5;
        public const int HDN_DIVIDERDBLCLICKW = HDN_FIRST - 25;
               
        /// <summary>
        /// The field order follows the native NMHEADER layout; the fields are read from lParam
        /// at offsets that allow for the pointer-sized idFrom.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct NMHEADER
        {
            public IntPtr hwndFrom;
            public int idFrom;
            public int code;

            public int iItem;
            public int iButton;

            public static NMHEADER GetNotificationHeader(Message m)
            {
                // read the header only from a notification message
                if ((WindowsAPINotification.OCM_NOTIFY == m.Msg || WindowsAPINotification.WM_NOTIFY == m.Msg))
                {
                    // Offsets scale with pointer size: hwndFrom at 0, idFrom at one pointer, code
                    // at two pointers, then iItem and iButton four bytes apart. With an 8-byte
                    // pointer this gives 0, 8, 16, 20, 24; with a 4-byte pointer it gives 0, 4, 8,
                    // 12, 16.
                    int size = IntPtr.Size;
                    NMHEADER header = new NMHEADER();
                    header.hwndFrom = Marshal.ReadIntPtr(m.LParam, 0);
                    // Only the first four bytes of the pointer-sized idFrom slot are read into the
                    // int field.
                    header.idFrom = Marshal.ReadInt32(m.LParam, size);
                    header.code = Marshal.ReadInt32(m.LParam, 2 * size);
                    header.iItem = Marshal.ReadInt32(m.LParam, 2 * size + 4);
                    header.iButton = Marshal.ReadInt32(m.LParam, 2 * size + 8);
                    return header;
                }
                // Any other message gets a default header with every field zero, so a check of
                // code against the negative HDN values does not match.
                return new NMHEADER();
            }
        }

        /// <summary>
        /// Offsets from LVM_FIRST give 0x1036 for setting the extended style, 0x1037 for reading it
        /// and 0x1014 for scrolling.
        /// </summary>
        public enum LVM
        {
            LVM_FIRST = 0x1000,
            LVM_SETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 54),
            LVM_GETEXTENDEDLISTVIEWSTYLE = (LVM_FIRST + 55),
            LVM_SCROLL = (LVM_FIRST + 20)
        }

        /// <summary>
        /// Each value is a distinct single bit, so several can be OR-ed into one extended style
        /// mask.
        /// </summary>
        public enum LVS_EX
        {
            LVS_EX_GRIDLINES = 0x0001,
            LVS_EX_SUBITEMIMAGES = 0x0002,
            LVS_EX_CHECKBOXES = 0x0004,
            LVS_EX_TRACKSELECT = 0x0008,
            LVS_EX_HEADERDRAGDROP = 0x0010,
            LVS_EX_FULLROWSELECT = 0x0020,
            LVS_EX_ONECLICKACTIVATE = 0x0040,
            LVS_EX_TWOCLICKACTIVATE = 0x0080,
            LVS_EX_FLATSB = 0x0100,
            LVS_EX_REGIONAL = 0x0200,
            LVS_EX_INFOTIP = 0x0400,
            LVS_EX_UNDERLINEHOT = 0x0800,
            LVS_EX_UNDERLINECOLD = 0x1000,
            LVS_EX_MULTIWORKAREAS = 0x2000,
            LVS_EX_LABELTIP = 0x4000,
            LVS_EX_BORDERSELECT = 0x8000,
            LVS_EX_DOUBLEBUFFER = 0x00010000,
            LVS_EX_HIDELABELS = 0x00020000,
            LVS_EX_SINGLEROW = 0x00040000,
            LVS_EX_SNAPTOGRID = 0x00080000,
            LVS_EX_SIMPLESELECT = 0x00100000
        }
    }
}
