/*
 * Turns a file path, quoted command line or Windows shortcut into a FileSuite whose icon is a
 * 32x32 WPF bitmap taken from an executable. GetIcon reads a .lnk through the Windows Script Host
 * COM object and recurses on the shortcut's target, or on its icon file when the target is
 * missing. Only an existing .exe produces an image. Any other path, or a failed conversion, leaves
 * Icon null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using IWshRuntimeLibrary;
using Application = System.Windows.Application;
using File = System.IO.File;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    public class Shortcut
    {
        public static string GetShortcutTarget(string path)
        {
            var shell = new WshShell();
            var shortcut = (IWshShortcut) shell.CreateShortcut(path);
            return shortcut.TargetPath;
        }

        /// <summary>
        /// IconLocation has the form "file,index"; only the file part is kept, and an unset
        /// location yields an empty string.
        /// </summary>
        public static string GetShortcutIcon(string path)
        {
            var shell = new WshShell();
            var shortcut = (IWshShortcut)shell.CreateShortcut(path);
            return !string.IsNullOrEmpty(shortcut.IconLocation) ? shortcut.IconLocation.Split(',')[0] : string.Empty;
        }

        public static FileSuite GetIcon(string path, bool desired = false)
        {
            // Strips surrounding quotes without trimming: both "C:\a.exe" in quotes and a quoted
            // C:\a.exe followed by -x give C:\a.exe, cut at the closing quote. An unquoted path is
            // only trimmed.
            path = !path.StartsWith("\"")
                ? path.Trim()
                : path.Substring(1, path.EndsWith("\"") ? path.Length-2 : path.Substring(1).IndexOf("\"",StringComparison.Ordinal));


            if (path.EndsWith(@".lnk",StringComparison.OrdinalIgnoreCase))
            {
                var tpath = GetShortcutTarget(path);
                // Only the icon of the recursive result is used; the title and path stay those of
                // the .lnk itself.
                var file = GetIcon(File.Exists(tpath) ? tpath : GetShortcutIcon(path), true);
                return new FileSuite()
                {
                    Title = Path.GetFileNameWithoutExtension(path),
                    Path = path,
                    Icon = file.Icon,
                };
            }

            var suite = new FileSuite() { Icon = null };

            // Drops a trailing icon index of zero, so app.exe,0 becomes app.exe and passes the
            // .exe check below.
            if (path.EndsWith(",0",StringComparison.OrdinalIgnoreCase))
                path = path.Substring(0, path.Length - 2);

            if (File.Exists(path) && path.EndsWith(@".exe",StringComparison.OrdinalIgnoreCase))
            {
                 using (var image = Icon.ExtractAssociatedIcon(path))
                {
                     try
                     {
                         if (image != null)
                         {
                             // The extracted icon is redrawn with antialiasing into a fixed 32x32
                             // ARGB bitmap, whatever its original size.
                             using (var originalBitmap = image.ToBitmap())
                             using (var adjustedBitmap = new Bitmap(32, 32, PixelFormat.Format32bppArgb))
                             using (var newGraphics = System.Drawing.Graphics.FromImage(adjustedBitmap))
                             {
                                 newGraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                                 var newImageRectangle = new Rectangle(0, 0, 32, 32);
                                 newGraphics.DrawImage(originalBitmap, newImageRectangle);

                                 // GetHbitmap allocates a GDI object that the garbage collector
                                 // does not reclaim, so the finally block deletes it after the
                                 // BitmapSource is built.
                                 var handle = adjustedBitmap.GetHbitmap();

                                 try
                                 {
                                     suite.Icon =
                                         System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(
                                             handle, IntPtr.Zero, System.Windows.Int32Rect.Empty,
                                             System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
                                 }
                                 finally
                                 {
                                     NativeMethods.DeleteObject(handle);
                                 }
                             }
                         }
                     }
                     catch (Exception ex)
                     {
                         // A conversion failure yields the same null Icon as a non-executable
                         // path.
                         suite.Icon = null;
                     }
                }
            }
            return suite;
        }
    }

    internal static partial class NativeMethods
    {
        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DeleteObject(IntPtr handle);
    }
}
