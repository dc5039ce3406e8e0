///
/// DESCRIPTION:
///
///    Very Large Desktop Graphics Dashboard
///
///    This file implements the graphical elements used when the
///    VeryLargeDesktop Dashboard menu is displayed.  The background
///    is populated with text and graphics echoing the VeryLargeDesktop
///    launch context.
///
// SYSTEM REFERENCES.
using System;
using System.Runtime.InteropServices;

// COMPONENT REFERENCES.
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Dashboard
{
  ///------------------------------------------------------------------------------
  /// <summary>
  /// Encapsulates the Very Large Desktop graphics dashboard.  This is the full
  /// screen graphical element created for the
  /// CLI.Aspect.VeryLargeDesktop.Graphics.Dashboard component.  Its primary data
  /// members consists of those strings passed by the client application to the
  /// component which are displayed as part of the components graphical
  /// representation
  /// </summary>
  ///------------------------------------------------------------------------------
  sealed internal class StringHolder : System.Windows.Forms.UserControl
  {
    // This holds the text displayed on the object.
    // Used for the "Dashboard has launched from a..."
    internal System.Windows.Forms.Label lblstrBannerText;
    
    // This holds the name of the VeryLargeDesktop menu type
    // launched by the Dashboard component.
    // e.g. "Detect Features Menu"
    internal System.Windows.Forms.Label lblstrMenuName;
    
    // Used to display the Banner Graphic displayed at the top
    // of the GUI.
    internal System.Windows.Forms.PictureBox pbBannerImage;
    
    // Displays the icon for the applicable VeryLargeDesktop item for which
    // the dashboard was launched.
    internal System.Windows.Forms.PictureBox pbMenuIcon;
    
    //  The string, "on", that is used in the on-screen Menu.
    internal System.Windows.Forms.Label lblstrOn;
    
    // These labels hold line by line the explanation of the selected launch
    // VeryLargeDesktop item.
    internal System.Windows.Forms.Label lblstrTTVeryLargeDesktopFeature;
    internal System.Windows.Forms.Label lblstrTTVeryLargeDesktopArrangements;
    internal System.Windows.Forms.Label lblstrTTVeryLargeDesktopParticipants;
    internal System.Windows.Forms.Label lblstrTTVeryLargeDesktopIdentify;
    internal System.Windows.Forms.Label lblstrTTVeryLargeDesktopHelp;
    internal System.Windows.Forms.Label lblstrTTVeryLargeDesktopDetect;
    
    // The array of menu icons that are used on the dashboard.
    private System.Windows.Forms.ImageList imageList;
    
    /// <summary>
    /// The image list is created with this container, so disposing the container also releases the
    /// image list.
    /// </summary>
    private System.ComponentModel.IContainer components;

    //---------------------------------------------------------------------------
    // No param contructor
    //
    internal StringHolder()
    {
      // This call is required by the Windows.Forms Designer.
      InitializeComponent();

      // Call ApplyResources for localized text
      ResourceManager.ApplyResources( this );
    }

    //---------------------------------------------------------------------------
    //Clean up any resources being used.
    //
    protected override void Dispose( bool disposing )
    {
      // When disposing is false this runs from the finalizer, and other managed objects must not
      // be touched.
      if( disposing )
      {
        // components stays null if InitializeComponent did not get as far as creating it.
        if( components != null )
          components.Dispose();
      }
      // The base control releases its window handle and child controls here, so this call runs on
      // both paths.
      base.Dispose( disposing );
    }

    //--------------------------------------------------------------------------
    // NOTE: The following procedure is required by the Windows.Forms Designer
    //       It can be modified using the Windows.Forms Designer.
    //       Do not modify it using the code editor.
    //
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
      this.pbMenuIcon = new System.Windows.Forms.PictureBox();
      this.lblstrBannerText = new System.Windows.Forms.Label();
      this.lblstrMenuName = new System.Windows.Forms.Label();
      this.pbBannerImage = new System.Windows.Forms.PictureBox();
      this.lblstrTTVeryLargeDesktopFeature = new System.Windows.Forms.Label();
      this.lblstrTTVeryLargeDesktopArrangements = new System.Windows.Forms.Label();
      this.lblstrTTVeryLargeDesktopParticipants = new System.Windows.Forms.Label();
      this.lblstrTTVeryLargeDesktopIdentify = new System.Windows.Forms.Label();
      this.lblstrOn = new System.Windows.Forms.Label();
      this.lblstrTTVeryLargeDesktopHelp = new System.Windows.Forms.Label();
      this.lblstrTTVeryLargeDesktopDetect = new System.Windows.Forms.Label();
      this.imageList = new System.Windows.Forms.ImageList(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).BeginInit();
      this.SuspendLayout();
      // 
      // pbMenuIcon
      // 
      resources.ApplyResources(this.pbMenuIcon, "pbMenuIcon");
      this.pbMenuIcon.Name = "pbMenuIcon";
      this.pbMenuIcon.TabStop = false;
      // 
      // lblstrBannerText
      // 
      resources.ApplyResources(this.lblstrBannerText, "lblstrBannerText");
      this.lblstrBannerText.Name = "lblstrBannerText";
      // 
      // lblstrMenuName
      // 
      resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
      this.lblstrMenuName.Name = "lblstrMenuName";
      // 
      // pbBannerImage
      // 
      resources.ApplyResources(this.pbBannerImage, "pbBannerImage");
      this.pbBannerImage.Name = "pbBannerImage";
      this.pbBannerImage.TabStop = false;
      // 
      // lblstrTTVeryLargeDesktopFeature
      // 
      resources.ApplyResources(this.lblstrTTVeryLargeDesktopFeature, "lblstrTTVeryLargeDesktopFeature");
      this.lblstrTTVeryLargeDesktopFeature.Name = "lblstrTTVeryLargeDesktopFeature";
      // 
      // lblstrTTVeryLargeDesktopArrangements
      // 
      resources.ApplyResources(this.lblstrTTVeryLargeDesktopArrangements, "lblstrTTVeryLargeDesktopArrangements");
      this.lblstrTTVeryLargeDesktopArrangements.Name = "lblstrTTVeryLargeDesktopArrangements";
      // 
      // lblstrTTVeryLargeDesktopParticipants
      // 
      resources.ApplyResources(this.lblstrTTVeryLargeDesktopParticipants, "lblstrTTVeryLargeDesktopParticipants");
      this.lblstrTTVeryLargeDesktopParticipants.Name = "lblstrTTVeryLargeDesktopParticipants";
      // 
      // lblstrTTVeryLargeDesktopIdentify
      // 
      resources.ApplyResources(this.lblstrTTVeryLargeDesktopIdentify, "lblstrTTVeryLargeDesktopIdentify");
      this.lblstrTTVeryLargeDesktopIdentify.Name = "lblstrTTVeryLargeDesktopIdentify";
      // 
      // lblstrOn
      // 
      resources.ApplyResources(this.lblstrOn, "lblstrOn");
      this.lblstrOn.Name = "lblstrOn";
      // 
      // lblstrTTVeryLargeDesktopHelp
      // 
      resources.ApplyResources(this.lblstrTTVeryLargeDesktopHelp, "lblstrTTVeryLargeDesktopHelp");
      this.lblstrTTVeryLargeDesktopHelp.Name = "lblstrTTVeryLargeDesktopHelp";
      // 
      // lblstrTTVeryLargeDesktopDetect
      // 
      resources.ApplyResources(this.lblstrTTVeryLargeDesktopDetect, "lblstrTTVeryLargeDesktopDetect");
      this.lblstrTTVeryLargeDesktopDetect.Name = "lblstrTTVeryLargeDesktopDetect";
      // 
      // imageList
      // 
      this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
      this.imageList.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList.Images.SetKeyName(0, "menuIconVLD.BMP");
      // 
      // StringHolder
      // 
      this.Controls.Add(this.lblstrTTVeryLargeDesktopDetect);
      this.Controls.Add(this.lblstrTTVeryLargeDesktopHelp);
      this.Controls.Add(this.lblstrOn);
      this.Controls.Add(this.lblstrTTVeryLargeDesktopIdentify);
      this.Controls.Add(this.lblstrTTVeryLargeDesktopParticipants);
      this.Controls.Add(this.lblstrTTVeryLargeDesktopArrangements);
      this.Controls.Add(this.lblstrTTVeryLargeDesktopFeature);
      this.Controls.Add(this.pbMenuIcon);
      this.Controls.Add(this.lblstrBannerText);
      this.Controls.Add(this.lblstrMenuName);
      this.Controls.Add(this.pbBannerImage);
      resources.ApplyResources(this, "$this");
      this.Name = "StringHolder";
      ((System.ComponentModel.ISupportInitialize)(this.pbMenuIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pbBannerImage)).EndInit();
      this.ResumeLayout(false);

    } // InitializeComponent.
  } // END StringHolder.
}
//################################################################################
// LOCAL Gdi32API
//###############################################################################
//
// Contains gdi32.dll API.
//
//###############################################################################

public sealed partial class Gdi32API
{
  //###################
  //#####  ENUMS  #####
  //###################
  //
  // Enum for PenStyle values.
  //

  internal enum PenStyle : int
  {
    /// <summary>
    /// Passed as fnPenStyle to CreatePen. Zero is the GDI value for a solid line.
    /// </summary>
    Solid = 0
  }

  /// <summary>
  /// These values are passed as the crColor argument of SetTextColor, CreateSolidBrush, CreatePen
  /// and CreateHatchBrush. The high byte stays zero.
  /// </summary>
  internal enum Color : int
  {
    White = 0xFFFFFF,
    Black = 0x000000,
    Grey  = 0x808080,
    /// <summary>
    /// GDI colour values are COLORREF, laid out as 0x00BBGGRR with red in the low byte, so Red is
    /// 0x0000FF and Blue is 0xFF0000. Reading them as web-style RGB swaps red and blue.
    /// </summary>
    Red   = 0x0000FF,
    Green = 0x00FF00,
    Blue  = 0xFF0000,
    Yellow = 0x00FFFF,
    DarkBlue = 0x694A41,
    GreyBlue = 0x746262,
    LightYellow = 0x80FFFF,
    Magenta = 0xFF00FF,
    Purple = 0xFF0080
  }

  internal enum Rop : int
  {
    /// <summary>
    /// Ternary raster operation codes for the dwRop argument of BitBlt and StretchBlt. The name is
    /// the reverse-Polish formula: S copies the source, Sn inverts it, PSa ANDs the brush pattern
    /// with the source, and PSo ORs them.
    /// </summary>
    S   = 0xCC0020,
    Sn  = 0x330008,
    PSa = 0xC000CA,
    PSo = 0xFC008A
  }

  internal enum BkMode : int
  {
    /// <summary>
    /// Opaque takes the value 2 by auto-increment. SetBkMode accepts only these two values, so
    /// neither must be renumbered.
    /// </summary>
    Transparent = 1,
    Opaque
  }

  internal enum HatchStyle : int
  {
    Cross = 4,
    DiagCross = 5
  }

  // These tell GDI what an LPSTR or LPTSR is.
  [StructLayout(LayoutKind.Sequential, CharSet=System.Runtime.InteropServices.CharSet.Ansi )]
  public struct DISPLAY_DEVICEA_
  {
    /// <summary>
    /// The caller must set cb to Marshal.SizeOf of this struct before passing it to the API, which
    /// uses it to check the layout.
    /// </summary>
    internal int    cb;
    /// <summary>
    /// SizeConst must match the fixed-length native char arrays. With the Ansi charset each
    /// character is one byte, so changing 32 or 128 shifts the offset of every field after it.
    /// </summary>
    [MarshalAs( UnmanagedType.ByValTStr, SizeConst=32 )]
    internal string DeviceName;
    [MarshalAs( UnmanagedType.ByValTStr, SizeConst=128 )]
    internal string DeviceString;
    internal int    StateFlags;
  }

  //###################
  //# PINVOKE METHODS #
  //###################

  //--------  CreateDC  ------------------
  [DllImport("gdi32.dll")]
  internal static extern IntPtr CreateDC(string lpszDriver,
                                          string lpszDevice,
                                          string lpszOutput,
                                          ref User32API.DEVMODE lpInitData);

  //--------  DeleteDC  ------------------
  [DllImport("gdi32.dll")]
  internal static extern bool DeleteDC(IntPtr hDC);

  /// <summary>
  /// Index passed as the mode argument of GetDeviceCaps. It returns the number of colour bits per
  /// pixel for the device context.
  /// </summary>
  internal const int BITSPIXEL = 12;
  //--------  GetDeviceCaps  ------------------
  [DllImport("gdi32.dll")]
  internal static extern Int32 GetDeviceCaps(IntPtr hDC, Int32 mode);
  
  //--------  TextOut  ------------------
  [DllImport("gdi32.dll")]
  internal static extern bool TextOut(IntPtr hDC, int nXStart, int nYStart,
    string lpString, int dbString);
  
  //--------  CreateCompatibleDC  ------------------
  [DllImport("gdi32.dll")]
  internal static extern IntPtr CreateCompatibleDC(IntPtr hDC);
  
  //--------  CreateCompatibleBitmap  --------------
  [DllImport("gdi32.dll")]
  internal static extern IntPtr CreateCompatibleBitmap(IntPtr hDC, int nWidth, 
    int nHeight);
  
  //--------  SelectObject  ------------------
  [DllImport("gdi32.dll")]
  internal static extern IntPtr SelectObject(IntPtr hDC, IntPtr hgdiobj);
  
  //--------  DeleteObject  ------------------
  [DllImport("gdi32.dll")]
  internal static extern IntPtr DeleteObject(IntPtr hObject);
  
  //--------  StretchBlt  ------------------
  [DllImport("gdi32.dll")]
  internal static extern bool StretchBlt(IntPtr hdcDest, int nXOriginDest, 
    int nYOriginDest, int nWidthDest, int nHeightDest, IntPtr hdcSrc, 
    int nXOriginSrc, int nYOriginSrc, int nWidthSrc, int nHeightSrc, 
    int dwRop);
  
  //--------  BitBlt  ------------------
  [DllImport("gdi32.dll")]
  internal static extern bool BitBlt(IntPtr hdcDest, int nXOriginDest, 
    int nYOriginDest, int nWidthDest, int nHeightDest, IntPtr hdcSrc, 
    int nXOriginSrc, int nYOriginSrc, int dwRop);
  
  //--------  SetBkMode  ------------------
  [DllImport("gdi32.dll")]
  internal static extern int SetBkMode(IntPtr hdc, int iBkMode);
  
  // userdefined data type associated with GetTextExtentPoint32
  public struct SIZE
  {
    /// <summary>
    /// GetTextExtentPoint32 fills cx with the width and cy with the height. The field order must
    /// match the native SIZE struct.
    /// </summary>
    internal int cx;
    internal int cy;
  }

  //--------  GetTextExtentPoint32  ------------------
  // Gets the size of the string passed in in pixels.
  [DllImport("gdi32.dll")]
  internal static extern bool GetTextExtentPoint32(IntPtr hdc, string lpString, 
    int cbString, ref SIZE lpSize);
  
  //--------  CreateFont  ------------------
  // Creates a font.
  [DllImport("gdi32.dll")]
  internal static extern IntPtr CreateFont(int nHeight, int nWidth, 
    int nEscapement, int nOrientation, int fnWeight, int fdwItalic,
    int fdwUnderLine, int fdwStrikeOut, 
    int fdwCharSet, int fdwOutputPrecision, int fdwClipPrecision, 
    int fdwQualit, int fdwPitchAndFamily, string lpszFace);
  
  //--------  GetTextColor  ------------------
  // Gets the hDC's current text color.
  [DllImport("gdi32.dll")]
  internal static extern int GetTextColor(IntPtr hdc);
  
  //--------  SetTextColor  ------------------
  // Sets the hDC's current text color.
  [DllImport("gdi32.dll")]
  internal static extern int SetTextColor(IntPtr hdc, int crColor);
  
  //--------  CreateSolidBrush  ------------------
  [DllImport("gdi32.dll")]
  internal static extern IntPtr CreateSolidBrush(int crColor);

  //--------  CreateHatchBrush  ------------------
  [DllImport("gdi32.dll")]
  internal static extern IntPtr CreateHatchBrush(int fnStyle, int crColor);

  //--------  CreatePen  ------------------
  [DllImport("gdi32.dll")]
  internal static extern IntPtr CreatePen(int fnPenStyle, int nWidth, int crColor);

  //--------  Rectangle  ---------------------
  [DllImport("gdi32.dll")]
  internal static extern int Rectangle(IntPtr hdc, int nLeftRect, int nTopRect, 
    int nRightRect, int nBottomRect);
}
