/*
 * Declares gdi32.dll entry points, with the structures and a device-capability index they take,
 * for drawing text and bitmaps into device contexts and for creating a device context from a
 * display mode. The calls share handles. A DC from CreateDC or CreateCompatibleDC has bitmaps and
 * fonts selected into it with SelectObject and is freed with DeleteDC, while those bitmaps and
 * fonts are freed with DeleteObject.
 */
using System;
using System.Runtime.InteropServices;

public sealed class Gdi32API
{
    /// <summary>
    /// Index for GetDeviceCaps; with it the call returns the number of bits per pixel of the device
    /// context, for example 32 on a 32-bit colour display.
    /// </summary>
    public const Int32 BITSPIXEL = 12;

    [DllImport("gdi32.dll")]
    internal static extern Boolean DeleteDC(IntPtr hDC);			// Handle of DC.  NOT Window or Control

    [DllImport("gdi32.dll")]
    internal static extern Int32 GetDeviceCaps(IntPtr hDC, Int32 mode);	// Returns Device capabilities for the graphics context.

    [DllImport("gdi32.dll")]
    internal static extern IntPtr CreateDC(String lpszDriver, String lpszDevice,
               String lpszOutput, ref User32API.DEVMODE lpInitData);

    [DllImport("gdi32.dll")]
    internal static extern Boolean TextOut(IntPtr hDC, Int32 nXStart, Int32 nYStart, String lpString, Int32 dbString);

    [DllImport("gdi32.dll")]
    internal static extern IntPtr CreateCompatibleDC(IntPtr hDC);

    [DllImport("gdi32.dll")]
    internal static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, Int32 nWidth, Int32 nHeight);

    /// <summary>
    /// Returns the object that was selected into the DC before; GDI expects it to be selected back
    /// before the new bitmap or font is deleted with DeleteObject.
    /// </summary>
    [DllImport("gdi32.dll")]
    internal static extern IntPtr SelectObject(IntPtr hDC, IntPtr hgdiobj);

    [DllImport("gdi32.dll")]
    internal static extern IntPtr DeleteObject(IntPtr hObject);

    [DllImport("gdi32.dll")]
    internal static extern Boolean StretchBlt(IntPtr hdcDest, Int32 nXOriginDest, Int32 nYOriginDest, Int32 nWidthDest,
				   Int32 nHeightDest, IntPtr hdcSrc, Int32 nXOriginSrc, Int32 nYOriginSrc, Int32 nWidthSrc,
				   Int32 nHeightSrc, Int32 dwRop);

    /// <summary>
    /// Holds only cb, DeviceName, DeviceString and StateFlags, the leading fields of
    /// User32API.DISPLAY_DEVICE, so Marshal.SizeOf gives it a smaller size than that structure.
    /// </summary>
    public struct _DISPLAY_DEVICEA
	{
		internal Int32 cb;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
		internal String DeviceName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
		internal String DeviceString;
		internal Int32 StateFlags;
	}

    [DllImport("gdi32.dll")]
    internal static extern Int32 SetBkMode(IntPtr hdc, Int32 iBkMode);

    [DllImport("gdi32.dll")]
    internal static extern Boolean GetTextExtentPoint32(IntPtr hdc, String lpString, Int32 cbString, ref SIZE lpSize);

    public struct SIZE
    {
        internal Int32 cx;
        internal Int32 cy;
    }

    [DllImport("gdi32.dll")]
    internal static extern IntPtr CreateFont(Int32 nHeight, Int32 nWidth, Int32 nEscapement, Int32 nOrientation, Int32 fnWeight, Int32 fdwItalic, Int32 fdwUnderLine, Int32 fdwStrikeOut, Int32 fdwCharSet, Int32 fdwOutputPrecision, Int32 fdwClipPrecision, Int32 fdwQualit, Int32 fdwPitchAndFamily, String lpszFace);

    [DllImport("gdi32.dll")]
    internal static extern Int32 GetTextColor(IntPtr hdc);

    [DllImport("gdi32.dll")]
    internal static extern Int32 SetTextColor(IntPtr hdc, Int32 crColor);
}
