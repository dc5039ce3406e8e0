// Stand-in for the Windows Script Host shortcut objects (COM WScript.Shell, reached through the interop
// IWshRuntimeLibrary by 034 Shortcut.cs, and through Interop.NewIWshRuntimeLibrary by 201 VelviVexRemover.cs,
// which compiles this same file with NEW_INTEROP). Mono has no COM. CreateShortcut reads the shortcut
// (.lnk) file the way the Script Host does: the target path from its link information (local base path
// and common path suffix, else the relative path), the icon location as "file,index"; a missing file
// gives an empty shortcut.
#if NEW_INTEROP
namespace Interop.NewIWshRuntimeLibrary
#else
namespace IWshRuntimeLibrary
#endif
{
    using System;
    using System.IO;
    using System.Text;

    public interface IWshShortcut
    {
        string TargetPath { get; }

        string IconLocation { get; }
    }

    public interface IWshShell3
    {
        object CreateShortcut(string PathLink);
    }

    public class WshShell : IWshShell3
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    public class WshShellClass : WshShell
    {
    }

    /// <summary>
    /// The shell link file format (MS-SHLLINK): a 0x4C-byte header with the link flags at 0x14 and the icon
    /// index at 0x38, then the optional ID list, link information and counted strings the flags announce.
    /// </summary>
    internal sealed class WshShortcut : IWshShortcut
    {
        private const int HasLinkTargetIDList = 0x01, HasLinkInfo = 0x02, HasName = 0x04, HasRelativePath = 0x08,
                          HasWorkingDir = 0x10, HasArguments = 0x20, HasIconLocation = 0x40, IsUnicode = 0x80;

        public string TargetPath { get; private set; }

        public string IconLocation { get; private set; }

        internal WshShortcut(string path)
        {
            TargetPath = string.Empty;
            IconLocation = ",0";
            if (!File.Exists(path))
            {
                return;
            }

            byte[] data = File.ReadAllBytes(path);
            int flags = BitConverter.ToInt32(data, 0x14);
            int iconIndex = BitConverter.ToInt32(data, 0x38);
            int at = 0x4C;
            if ((flags & HasLinkTargetIDList) != 0)
            {
                at += 2 + BitConverter.ToUInt16(data, at);
            }
            if ((flags & HasLinkInfo) != 0)
            {
                int linkInfoFlags = BitConverter.ToInt32(data, at + 8);
                if ((linkInfoFlags & 1) != 0)
                {
                    TargetPath = AnsiString(data, at + BitConverter.ToInt32(data, at + 16)) +
                                 AnsiString(data, at + BitConverter.ToInt32(data, at + 24));
                }
                at += BitConverter.ToInt32(data, at);
            }

            bool unicode = (flags & IsUnicode) != 0;
            string relativePath = string.Empty, iconPath = string.Empty;
            foreach (int field in new[] { HasName, HasRelativePath, HasWorkingDir, HasArguments, HasIconLocation })
            {
                if ((flags & field) != 0)
                {
                    int count = BitConverter.ToUInt16(data, at);
                    int bytes = unicode ? count * 2 : count;
                    string text = (unicode ? Encoding.Unicode : Encoding.Default).GetString(data, at + 2, bytes);
                    at += 2 + bytes;
                    if (field == HasRelativePath) relativePath = text;
                    if (field == HasIconLocation) iconPath = text;
                }
            }

            if (TargetPath.Length == 0 && relativePath.Length > 0)
            {
                TargetPath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), relativePath));
            }
            IconLocation = iconPath + "," + iconIndex;
        }

        private static string AnsiString(byte[] data, int at)
        {
            int end = Array.IndexOf(data, (byte)0, at);
            return Encoding.Default.GetString(data, at, (end < 0 ? data.Length : end) - at);
        }
    }
}
