using System;
using System.Runtime.InteropServices;
using VELVIVEX.LOG.Foundation;

/// <summary>
/// Native GDI calls declared for the overlay's drawing. Any handle returned by a create call must
/// be released with DeleteDC or DeleteObject.
/// </summary>
public sealed class Gdi32API
{
    /// <summary>
    /// Index passed to GetDeviceCaps to ask for bits per pixel.
    /// </summary>
    public const Int32 BITSPIXEL = 12;

    // The Win32 structures
    public struct _DISPLAY_DEVICEA
    {
        /// <summary>
        /// Must be set to the marshalled size of the structure before it is passed to native code.
        /// </summary>
        internal Int32 cb;
        /// <summary>
        /// Fixed lengths must match the native layout, 32 characters for the name and 128 for the
        /// description. Longer text is cut off when marshalled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        internal String DeviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        internal String DeviceString;
        internal Int32 StateFlags;
    }

    public Gdi32API()
    {
    }

    /// <summary>
    /// Frees a device context made by CreateDC or CreateCompatibleDC. It must not be used on one
    /// obtained any other way.
    /// </summary>
    [DllImport("gdi32.dll")]
    internal static extern Boolean DeleteDC(IntPtr hDC);

    /// <summary>
    /// Returns the capability chosen by mode, for example BITSPIXEL.
    /// </summary>
    [DllImport("gdi32.dll")]
    internal static extern Int32 GetDeviceCaps(IntPtr hDC, Int32 mode);

    /// <summary>
    /// The mode is passed by reference, so a caller must supply an initialised DEVMODE instead of
    /// null.
    /// </summary>
    [DllImport("gdi32.dll")]
    internal static extern IntPtr CreateDC(String lpszDriver,
                                         String lpszDevice, String lpszOutput,
                                         ref User32API.DEVMODE lpInitData);


    // The TextOut function writes a character string at the specified location,
    // using the currently selected font. [From MSDN]
    // Declared in Wingdi.h; Include Windef.h, Winbase.h, Wingdi.h; Link to Gdi32.lib.
    [DllImport("gdi32.dll")]
    internal static extern Boolean TextOut(IntPtr hDC, Int32 nXStart, Int32 nYStart, String lpString, Int32 dbString);


    // The CreateCompatibleDC function creates a memory device context (DC)
    // compatible with the specified device. [From MSDN]
    // Declared in Wingdi.h; Include Windows.h; Link to Gdi32.lib.
    [DllImport("gdi32.dll")]
    internal static extern IntPtr CreateCompatibleDC(IntPtr hDC); // handle to DC


    // The CreateCompatibleBitmap function creates a bitmap compatible with
    // the device that is associated with the specified device context. [From MSDN]
    // Declared in Wingdi.h; Link to Gdi32.lib.
    [DllImport("gdi32.dll")]
    internal static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, // handle to DC
                                                       Int32 nWidth, // width of bitmap, in pixels
                                                       Int32 nHeight); // height of bitmap, in pixels


    // The SelectObject function selects an object into the specified device
    // context (DC). The new object replaces the previous object of the same type. [From MSDN]
    // Declared in Wingdi.h; Include Windows.h; Link to Gdi32.lib.
    [DllImport("gdi32.dll", ExactSpelling = true, PreserveSig = true)]
    internal static extern IntPtr SelectObject(IntPtr hDC, IntPtr hgdiobj);


    // The DeleteObject function deletes a logical pen, brush, font, bitmap, region,
    // or palette, freeing all system resources associated with the object. After the
    // object is deleted, the specified handle is no longer valid. [From MSDN]
    // Declared in Wingdi.h; Include Windows.h; Link to Gdi32.lib.
    [DllImport("gdi32.dll", ExactSpelling = true, PreserveSig = true)]
    internal static extern IntPtr DeleteObject(IntPtr hObject);


    // The StretchBlt function copies a bitmap from a source rectangle into a
    // destination rectangle, stretching or compressing the bitmap to fit the
    // dimensions of the destination rectangle, if necessary. The system stretches
    // or compresses the bitmap according to the stretching mode currently set
    // in the destination device context. [From MSDN]
    // Declared in Wingdi.h; Include Windows.h; Link to Gdi32.lib.
    [DllImport("gdi32.dll", ExactSpelling = true, PreserveSig = true)]
    internal static extern Boolean StretchBlt(IntPtr hdcDest, // handle to destination DC
                                            Int32 nXOriginDest, // x-coord of destination upper-left corner
                                            Int32 nYOriginDest, // y-coord of destination upper-left corner
                                            Int32 nWidthDest, // width of destination rectangle
                                            Int32 nHeightDest, // height of destination rectangle
                                            IntPtr hdcSrc, // handle to source DC
                                            Int32 nXOriginSrc, // x-coordinate of source upper-left corner
                                            Int32 nYOriginSrc, // y-coordinate of source upper-left corner
                                            Int32 nWidthSrc, // width of source rectangle
                                            Int32 nHeightSrc, // height of source rectangle
                                            Int32 dwRop); // raster operation code


    // The SetBkMode function sets the background mix mode of the specified device context.
    // The background mix mode is used with text, hatched brushes, and pen styles that are
    // not solid lines. [From MSDN]
    // Declared in Wingdi.h; Include Windows.h; Link to Gdi32.lib.
    [DllImport("gdi32.dll")]
    internal static extern Int32 SetBkMode(IntPtr hdc, // handle to DC
                                         Int32 iBkMode); // background mode


    // The GetTextExtentPoint function computes the width and height of the specified string of
    // text. [From MSDN]
    // Declared in Wingdi.h; Include Windows.h.
    [DllImport("gdi32.dll")]
    internal static extern Boolean GetTextExtentPoint32(IntPtr hdc, // handle to DC
                                                      String lpString, // character string
                                                      Int32 cbString, // number of characters
                                                      ref SIZE lpSize); // string dimensions

    /// <summary>
    /// Text extent filled in by GetTextExtentPoint32, with cx as the width and cy as the height in
    /// logical units.
    /// </summary>
    public struct SIZE
    {
        internal int cx;
        internal int cy;
    }

    /// <summary>
    /// The font this returns must be selected out of the context and then freed with DeleteObject,
    /// or it leaks.
    /// </summary>
    [DllImport("gdi32.dll")]
    internal static extern IntPtr CreateFont(
        Int32 nHeight,               // logical height of font
        Int32 nWidth,                // logical average character width
        Int32 nEscapement,           // angle of escapement
        Int32 nOrientation,          // base-line orientation angle
        Int32 fnWeight,              // font weight
        Int32 fdwItalic,             // italic attribute option
        Int32 fdwUnderLine,          // underline attribute option
        Int32 fdwStrikeOut,          // strikeout attribute option
        Int32 fdwCharSet,            // character set identifier
        Int32 fdwOutputPrecision,    // output precision
        Int32 fdwClipPrecision,      // clipping precision
        Int32 fdwQualit,             // output quality
        Int32 fdwPitchAndFamily,     // pitch and family
        String lpszFace              // pointer to typeface name string
        );


    /// <summary>
    /// Colours are passed as Win32 COLORREF values packed into an Int32.
    /// </summary>
    [DllImport("gdi32.dll")]
    internal static extern Int32 GetTextColor(IntPtr hdc);
    [DllImport("gdi32.dll")]
    internal static extern Int32 SetTextColor(IntPtr hdc, Int32 crColor);
}
