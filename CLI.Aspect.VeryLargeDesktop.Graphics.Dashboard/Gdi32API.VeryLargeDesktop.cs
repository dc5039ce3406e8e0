//###############################################################################
// The gdi32.dll values (wingdi.h) and the CreateFont form the Very Large Desktop page passes that the local Gdi32API lacks.
//###############################################################################

using System;
using System.Runtime.InteropServices;

public sealed partial class Gdi32API
{
  //--------  CreateFont  ------------------
  // With the character set, precisions and quality as the unsigned values the arrangement's second pass passes.
  [DllImport("gdi32.dll")]
  internal static extern IntPtr CreateFont(int nHeight, int nWidth,
    int nEscapement, int nOrientation, int fnWeight, int fdwItalic,
    int fdwUnderLine, int fdwStrikeOut,
    uint fdwCharSet, uint fdwOutputPrecision, uint fdwClipPrecision,
    uint fdwQualit, int fdwPitchAndFamily, string lpszFace);

  internal const int FW_BOLD = 700;
  internal const int ANSI_CHARSET = 0;
  internal const int SRCCOPY = (int)Rop.S;

  /// <summary>Background mix modes for SetBkMode.</summary>
  internal static class Bk
  {
    internal const int TRANSPARENT = (int)BkMode.Transparent;
    internal const int OPAQUE = (int)BkMode.Opaque;
  }

  /// <summary>Raster operations for BitBlt and StretchBlt: the source, or the source ANDed with the brush.</summary>
  internal static class RasterOps
  {
    internal const int SRCCOPY = (int)Rop.S;
    internal const int MERGECOPY = (int)Rop.PSa;
  }

  /// <summary>CreateFont's character set, precisions, quality, pitch and family.</summary>
  internal static class CharSet
  {
    internal const int ANSI = 0;
  }

  internal static class OutPrecision
  {
    internal const int DEFAULT = 0;
  }

  internal static class ClipPrecision
  {
    internal const int DEFAULT = 0;
  }

  internal static class Quality
  {
    internal const int DEFAULT = 0;
  }

  internal static class Pitch
  {
    internal const int DEFAULT = 0;
  }

  internal static class Family
  {
    internal const int DONTCARE = 0;
  }
}
