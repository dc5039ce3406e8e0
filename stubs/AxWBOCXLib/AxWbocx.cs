// Stand-in for AxWBOCXLib.AxWbocx, the ActiveX host of the third-party skinning engine (WBOCX), which
// cannot be had on this machine. It is a plain WinForms Control, not an AxHost, and carries only the
// members Skin calls (186 DirectSkinWrapper, Skinner, SkinFactory). It behaves as a machine without the
// skinning engine: nothing is skinned, so the setup and skinning calls do nothing; the drawing calls
// return 0 (nothing drawn) so the caller's own drawing runs; GetSysColor returns the system colour.
namespace AxWBOCXLib
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class AxWbocx : Control, ISupportInitialize
    {
        /// <summary>
        /// The designer-saved control state; with no engine there is nothing to restore from it.
        /// </summary>
        public AxHost.State OcxState { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void SetWbHelp2Loc(string location)
        {
        }

        public void InitWB()
        {
        }

        public void UndoWB()
        {
        }

        public void SetUnicode(bool unicode)
        {
        }

        public void SetVersionExpected(int version)
        {
        }

        public void SetRootPathStr(string rootPath)
        {
        }

        public void LoadUIS(string uisFile)
        {
        }

        public void ReloadUIS()
        {
        }

        public void ReloadUISEx()
        {
        }

        public void SkinAllThreads()
        {
        }

        public void DoWindow(int hWnd)
        {
        }

        public void DetachWindow(int hWnd)
        {
        }

        public void UseToolbarBackground(int hWnd)
        {
        }

        public void EnableSpecialBackgroundSupport(int hWnd)
        {
        }

        public void PreventFontOverride(int hWnd)
        {
        }

        /// <summary>
        /// Returns 0: no preview is drawn.
        /// </summary>
        public int PreviewSkinToDC(string uisFile, int hDc, int width, int height)
        {
            return 0;
        }

        /// <summary>
        /// Returns 0: nothing is drawn, so the caller draws the item itself.
        /// </summary>
        public int DrawSkinnedItemExSafe(int index, int left, int top, int right, int bottom, short imgNo, short item, int hDc, int hDc2)
        {
            return 0;
        }

        /// <summary>
        /// The system colour for a user32 GetSysColor index (COLOR_*), as a Win32 COLORREF; 0 for an
        /// index the system does not have, as GetSysColor returns.
        /// </summary>
        public int GetSysColor(short index)
        {
            Color color;
            switch (index)
            {
                case 0: color = SystemColors.ScrollBar; break;
                case 1: color = SystemColors.Desktop; break;
                case 2: color = SystemColors.ActiveCaption; break;
                case 3: color = SystemColors.InactiveCaption; break;
                case 4: color = SystemColors.Menu; break;
                case 5: color = SystemColors.Window; break;
                case 6: color = SystemColors.WindowFrame; break;
                case 7: color = SystemColors.MenuText; break;
                case 8: color = SystemColors.WindowText; break;
                case 9: color = SystemColors.ActiveCaptionText; break;
                case 10: color = SystemColors.ActiveBorder; break;
                case 11: color = SystemColors.InactiveBorder; break;
                case 12: color = SystemColors.AppWorkspace; break;
                case 13: color = SystemColors.Highlight; break;
                case 14: color = SystemColors.HighlightText; break;
                case 15: color = SystemColors.Control; break;
                case 16: color = SystemColors.ControlDark; break;
                case 17: color = SystemColors.GrayText; break;
                case 18: color = SystemColors.ControlText; break;
                case 19: color = SystemColors.InactiveCaptionText; break;
                case 20: color = SystemColors.ControlLightLight; break;
                case 21: color = SystemColors.ControlDarkDark; break;
                case 22: color = SystemColors.ControlLight; break;
                case 23: color = SystemColors.InfoText; break;
                case 24: color = SystemColors.Info; break;
                case 26: color = SystemColors.HotTrack; break;
                case 27: color = SystemColors.GradientActiveCaption; break;
                case 28: color = SystemColors.GradientInactiveCaption; break;
                case 29: color = SystemColors.MenuHighlight; break;
                case 30: color = SystemColors.MenuBar; break;
                default: return 0;
            }

            return ColorTranslator.ToWin32(color);
        }
    }
}
