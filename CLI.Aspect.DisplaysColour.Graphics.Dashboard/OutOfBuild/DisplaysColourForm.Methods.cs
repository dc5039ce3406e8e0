/*
 * Keeps the colour dashboard's controls in step with the shared colour state held in dbColour.
 * ArrangeUI shows either the desktop or the full-screen 3D group of combo boxes and preview boxes,
 * and maps the current Gamma, Brightness and Contrast values onto their sliders, scroll bars and
 * text boxes. UpdatePreview asks the aspect interface for fresh curve points and repaints the
 * preview for one target. Defaults resets every channel of both targets and calls UpdatePreview
 * for each target it changed. SetAllChannelSetting derives the all-channel values from the
 * per-channel state, and SetUserSelection saves the current selections. Each method catches its
 * own exceptions and hands them to Services.Exception instead of letting them escape.
 */
using System;
using System.Drawing;
using System.Resources;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    public partial class DisplaysColourForm
    {
        /// <summary>
        /// Rebuilds the visible layout from the form's fields. While bInitialize is true, the three
        /// combo boxes are first set from DisplaySelection and the two colour modes, each cast to
        /// its enum's integer value, and then the matching control group is shown. After
        /// initialization the group is switched only when the caller passes
        /// bDisplaySelectionChanged, so a plain value change skips the visibility work. The value
        /// sync at the end runs on every call.
        /// </summary>
        public void ArrangeUI(bool bDisplaySelectionChanged)
        {
            try
            {
                if (bInitialize == true)
                {
                    cbDisplaySelection.SelectedIndex = (int)DisplaySelection;
                    cbColourModeSelectionDesktop.SelectedIndex = (int)ColourModeDesktop;
                    cbColourModeSelection3D.SelectedIndex = (int)ColourMode3D;
                    // Desktop shows the desktop combo box, preview label, preview picture and
                    // curve, and hides the 3D pair. Any other selection does the reverse. Hidden
                    // boxes are also disabled, so they take no input while out of view.
                    if (DisplaySelection == DisplaysColourSelection.Desktop)
                    {
                        cbColourModeSelectionDesktop.Visible = true;
                        cbColourModeSelection3D.Visible = false;
                        lbPicPreview.Visible = true;
                        pbPreviewDesktop.Visible = true;
                        pbPreviewDesktop.Enabled = true;
                        pbCurveDesktop.Visible = true;
                        pbCurveDesktop.Enabled = true;
                        pbPreview3D.Visible = false;
                        pbPreview3D.Enabled = false;
                        pbCurve3D.Visible = false;
                        pbCurve3D.Enabled = false;
                    }
                    else
                    {
                        cbColourModeSelection3D.Visible = true;
                        cbColourModeSelectionDesktop.Visible = false;
                        lbPicPreview.Visible = false;
                        pbPreviewDesktop.Visible = false;
                        pbPreviewDesktop.Enabled = false;
                        pbCurveDesktop.Visible = false;
                        pbCurveDesktop.Enabled = false;
                        pbPreview3D.Visible = true;
                        pbPreview3D.Enabled = true;
                        pbCurve3D.Visible = true;
                        pbCurve3D.Enabled = true;
                    }
                }
                else if (bDisplaySelectionChanged == true)
                {
                    // This is the same toggle as the initialization branch, but it leaves the
                    // combo box selections as they are.
                    if (DisplaySelection == DisplaysColourSelection.Desktop)
                    {
                        cbColourModeSelectionDesktop.Visible = true;
                        cbColourModeSelection3D.Visible = false;
                        lbPicPreview.Visible = true;
                        pbPreviewDesktop.Visible = true;
                        pbPreviewDesktop.Enabled = true;
                        pbCurveDesktop.Visible = true;
                        pbCurveDesktop.Enabled = true;
                        pbPreview3D.Visible = false;
                        pbPreview3D.Enabled = false;
                        pbCurve3D.Visible = false;
                        pbCurve3D.Enabled = false;
                    }
                    else
                    {
                        cbColourModeSelection3D.Visible = true;
                        cbColourModeSelectionDesktop.Visible = false;
                        lbPicPreview.Visible = false;
                        pbPreviewDesktop.Visible = false;
                        pbPreviewDesktop.Enabled = false;
                        pbCurveDesktop.Visible = false;
                        pbCurveDesktop.Enabled = false;
                        pbPreview3D.Visible = true;
                        pbPreview3D.Enabled = true;
                        pbCurve3D.Visible = true;
                        pbCurve3D.Enabled = true;
                    }
                }

                // Gamma maps to slider steps of 0.05 above 0.5 using step = (int)((Gamma - 0.5) *
                // 20 + 0.5), which rounds to the nearest step for gammas at or above 0.5. For
                // example, Gamma 1.23 gives 14.6 + 0.5 = 15.1, so the step is 15. If any computed
                // value falls outside a control's Minimum..Maximum, the WinForms setter throws and
                // every later assignment is skipped.
                tbGamma.Value = ((int)((float)(Gamma - (float)0.5) * (float)20.0 + (float)0.5));
                // The scroll bar runs the opposite way to the slider: its value is 60 minus the
                // slider step, so step 15 puts it at 45.
                sbGamma.Value = (int)(60 - tbGamma.Value);
                // The text is rebuilt from the slider step, not from the raw Gamma field, and
                // formatted with two decimals. Step 15 shows 1.25, so a Gamma of 1.23 reads back
                // as 1.25.
                txtGamma.Text = ((float)tbGamma.Value / (float)20.0 + (float)0.5).ToString("F");

                tbBrightness.Value = (int)Brightness;
                // The brightness scroll bar is the slider value negated, so slider 20 sets it to
                // -20.
                sbBrightness.Value = tbBrightness.Value * -1;
                txtBrightness.Text = tbBrightness.Value.ToString();

                tbContrast.Value = (int)Contrast;
                // The contrast scroll bar is 200 minus the slider value, so slider 120 puts it at
                // 80.
                sbContrast.Value = (int)(200 - tbContrast.Value);
                txtContrast.Text = tbContrast.Value.ToString();
            }
            catch (System.Exception Exc) // general exceptions
            {
                Services.Exception(Exc);
            }
        }

        /// <summary>
        /// Refreshes one target, chosen by the DisplaySelection parameter, which shadows the form
        /// field of the same name. The three flags act independently: bSetGamma sets the aspect's
        /// preview flag for that target, bRefresh recomputes the curve points for that target's
        /// colour mode and curve box size, and bRePaint redraws the picture boxes. The test
        /// compares the enum's integer values, so any selection other than FullScreen3D takes the
        /// desktop path.
        /// </summary>
        public void UpdatePreview(DisplaysColourSelection DisplaySelection, Boolean bSetGamma, Boolean bRefresh, Boolean bRePaint)
        {
            try
            {
                //If display is 3d
                if (((int)DisplaySelection) == ((int)DisplaysColourSelection.FullScreen3D))
                {
                    if (bSetGamma)
                    {
                        ((dbColour.sAspect.iAspect as IAspect_DisplaysColour)).Preview3D = true;
                    }
                    if (bRefresh)
                    {
                        // The curve points are fitted to the current client rectangle of pbCurve3D
                        // and stored in CurvePoints3D. If iAspect does not implement
                        // IAspect_DisplaysColour, the as-cast yields null and the call throws into
                        // the catch.
                        CurvePoints3D = (dbColour.sAspect.iAspect as IAspect_DisplaysColour).GetCurvePoints(DisplaySelection, TypeSettings.Desktop, ColourMode3D,
                                                                                                                        this.pbCurve3D.ClientRectangle);
                        // The 3D preview picture is reloaded from the form's own resource entry on
                        // every refresh and handed to UpdateBitmap, rather than reusing the bitmap
                        // already held in curBitmap.
                        ResourceManager rm = new ResourceManager(typeof(DisplaysColourForm));
                        curBitmap = (Bitmap)rm.GetObject("pbPreview3D.Image");
                        UpdateBitmap(curBitmap);
                    }
                    if (bRePaint)
                    {
                        // Refresh invalidates each box and repaints it immediately, so both boxes
                        // show the state set above.
                        pbCurve3D.Refresh();
                        pbPreview3D.Refresh();
                    }
                }
                else
                {
                    if (bSetGamma)
                    {
                        ((dbColour.sAspect.iAspect as IAspect_DisplaysColour)).PreviewDesktop = true;
                    }
                    // The desktop path only recomputes the curve points. Unlike the 3D path, it
                    // loads no preview bitmap and later repaints only the curve box.
                    if (bRefresh)
                    {
                        CurvePointsDesktop = (dbColour.sAspect.iAspect as IAspect_DisplaysColour).GetCurvePoints(DisplaySelection, TypeSettings.Desktop, ColourModeDesktop,
                                                                                                                        this.pbCurveDesktop.ClientRectangle);
                    }
                    if (bRePaint)
                    {
                        pbCurveDesktop.Refresh();
                    }
                }
            }
            catch (System.Exception Exc) // general exceptions
            {
                Services.Exception(Exc);
            }
        }

        // SetUserSelection() method is used to store the last used selections into the the registry.  When the application
        //  is run again the user selections are read in and the dashboard is setup to the state the user last selected.
        public void SetUserSelection()
        {
            try
            {
                // Each selection is stored as its enum's integer in decimal text under the
                // Dashboard, Graphics, DisplaysColour key path. The warning flag is written
                // through WriteDismissable rather than the plain setting writer.
                string[] sSubKey = { "Dashboard", "Graphics", "DisplaysColour" };
                Services.WriteSettingFromUser(sSubKey, "DisplaysColourSelection", ((Int32)DisplaySelection).ToString());
                Services.WriteSettingFromUser(sSubKey, "FullScreenColourMode", ((Int32)ColourMode3D).ToString());
                Services.WriteSettingFromUser(sSubKey, "DesktopColourMode", ((Int32)ColourModeDesktop).ToString());
                Services.WriteDismissable(sSubKey, "HideWarningMessage", bHideWarning);
            }
            catch (System.Exception Exc) // general exceptions
            {
                Services.Exception(Exc);
            }
        }


        //This method resets the controls to their default values.
        public Boolean Defaults()
        {
            // These two flags record whether any desktop or any 3D channel was changed. They
            // decide which targets get a preview update and whether the method reports that
            // anything was reset.
            Boolean bDesktopChanged = false;
            Boolean b3DChanged = false;

            Boolean bResult;
            SDisplaysColour dsDisplaysColour;
            
            try
            {

                // Notification from dbColour is switched off while the eighteen values are
                // rewritten, and switched back on before any preview update. The eighteen are
                // gamma, brightness and contrast for red, green and blue on each of the two
                // targets.
                dbColour.EnableNotify(false);

                // If sAspect is not an SDisplaysColour, the as-cast yields null and the first
                // member access throws. The catch reports it, and the method then returns false
                // unless a flag was already set.
                dsDisplaysColour = dbColour.sAspect as SDisplaysColour;

                // Each channel copies D into T only when the two differ, so a channel already at D
                // leaves its flag false. For example, if only the desktop blue contrast differs,
                // only bDesktopChanged becomes true.
                if (dsDisplaysColour.FullScreen3D.GammaRedControl.T != dsDisplaysColour.FullScreen3D.GammaRedControl.D)
                {
                    dsDisplaysColour.FullScreen3D.GammaRedControl.T = dsDisplaysColour.FullScreen3D.GammaRedControl.D;
                    b3DChanged = true;
                }
                if (dsDisplaysColour.FullScreen3D.GammaGreenControl.T != dsDisplaysColour.FullScreen3D.GammaGreenControl.D)
                {
                    dsDisplaysColour.FullScreen3D.GammaGreenControl.T = dsDisplaysColour.FullScreen3D.GammaGreenControl.D;
                    b3DChanged = true;
                }
                if (dsDisplaysColour.FullScreen3D.GammaBlueControl.T != dsDisplaysColour.FullScreen3D.GammaBlueControl.D)
                {
                    dsDisplaysColour.FullScreen3D.GammaBlueControl.T = dsDisplaysColour.FullScreen3D.GammaBlueControl.D;
                    b3DChanged = true;
                }

                if (dsDisplaysColour.FullScreen3D.BrightnessRedControl.T != dsDisplaysColour.FullScreen3D.BrightnessRedControl.D)
                {
                    dsDisplaysColour.FullScreen3D.BrightnessRedControl.T = dsDisplaysColour.FullScreen3D.BrightnessRedControl.D;
                    b3DChanged = true;
                }

                if (dsDisplaysColour.FullScreen3D.BrightnessGreenControl.T != dsDisplaysColour.FullScreen3D.BrightnessGreenControl.D)
                {
                    dsDisplaysColour.FullScreen3D.BrightnessGreenControl.T = dsDisplaysColour.FullScreen3D.BrightnessGreenControl.D;
                    b3DChanged = true;
                }

                if (dsDisplaysColour.FullScreen3D.BrightnessBlueControl.T != dsDisplaysColour.FullScreen3D.BrightnessBlueControl.D)
                {
                    dsDisplaysColour.FullScreen3D.BrightnessBlueControl.T = dsDisplaysColour.FullScreen3D.BrightnessBlueControl.D;
                    b3DChanged = true;
                }

                if (dsDisplaysColour.FullScreen3D.ContrastRedControl.T != dsDisplaysColour.FullScreen3D.ContrastRedControl.D)
                {
                    dsDisplaysColour.FullScreen3D.ContrastRedControl.T = dsDisplaysColour.FullScreen3D.ContrastRedControl.D;
                    b3DChanged = true;
                }

                if (dsDisplaysColour.FullScreen3D.ContrastGreenControl.T != dsDisplaysColour.FullScreen3D.ContrastGreenControl.D)
                {
                    dsDisplaysColour.FullScreen3D.ContrastGreenControl.T = dsDisplaysColour.FullScreen3D.ContrastGreenControl.D;
                    b3DChanged = true;
                }

                if (dsDisplaysColour.FullScreen3D.ContrastBlueControl.T != dsDisplaysColour.FullScreen3D.ContrastBlueControl.D)
                {
                    dsDisplaysColour.FullScreen3D.ContrastBlueControl.T = dsDisplaysColour.FullScreen3D.ContrastBlueControl.D;
                    b3DChanged = true;
                }

                if (dsDisplaysColour.Desktop.GammaRedControl.T != dsDisplaysColour.Desktop.GammaRedControl.D)
                {
                    dsDisplaysColour.Desktop.GammaRedControl.T = dsDisplaysColour.Desktop.GammaRedControl.D;
                    bDesktopChanged = true;
                }
                if (dsDisplaysColour.Desktop.GammaGreenControl.T != dsDisplaysColour.Desktop.GammaGreenControl.D)
                {
                    dsDisplaysColour.Desktop.GammaGreenControl.T = dsDisplaysColour.Desktop.GammaGreenControl.D;
                    bDesktopChanged = true;
                }
                if (dsDisplaysColour.Desktop.GammaBlueControl.T != dsDisplaysColour.Desktop.GammaBlueControl.D)
                {
                    dsDisplaysColour.Desktop.GammaBlueControl.T = dsDisplaysColour.Desktop.GammaBlueControl.D;
                    bDesktopChanged = true;
                }
                
                if (dsDisplaysColour.Desktop.BrightnessRedControl.T != dsDisplaysColour.Desktop.BrightnessRedControl.D)
                {
                    dsDisplaysColour.Desktop.BrightnessRedControl.T = dsDisplaysColour.Desktop.BrightnessRedControl.D;
                    bDesktopChanged = true;
                }
                
                if (dsDisplaysColour.Desktop.BrightnessGreenControl.T != dsDisplaysColour.Desktop.BrightnessGreenControl.D)
                {
                    dsDisplaysColour.Desktop.BrightnessGreenControl.T = dsDisplaysColour.Desktop.BrightnessGreenControl.D;
                    bDesktopChanged = true;
                }

                if (dsDisplaysColour.Desktop.BrightnessBlueControl.T != dsDisplaysColour.Desktop.BrightnessBlueControl.D)
                {
                    dsDisplaysColour.Desktop.BrightnessBlueControl.T = dsDisplaysColour.Desktop.BrightnessBlueControl.D;
                    bDesktopChanged = true;
                }

                if (dsDisplaysColour.Desktop.ContrastRedControl.T != dsDisplaysColour.Desktop.ContrastRedControl.D)
                {
                    dsDisplaysColour.Desktop.ContrastRedControl.T = dsDisplaysColour.Desktop.ContrastRedControl.D;
                    bDesktopChanged = true;
                }

                if (dsDisplaysColour.Desktop.ContrastGreenControl.T != dsDisplaysColour.Desktop.ContrastGreenControl.D)
                {
                    dsDisplaysColour.Desktop.ContrastGreenControl.T = dsDisplaysColour.Desktop.ContrastGreenControl.D;
                    bDesktopChanged = true;
                }

                if (dsDisplaysColour.Desktop.ContrastBlueControl.T != dsDisplaysColour.Desktop.ContrastBlueControl.D)
                {
                    dsDisplaysColour.Desktop.ContrastBlueControl.T = dsDisplaysColour.Desktop.ContrastBlueControl.D;
                    bDesktopChanged = true;
                }
                
                dbColour.EnableNotify(true);

                if (bDesktopChanged == true)
                {
                    // bSetGamma is true while refresh and repaint are false, so only the aspect's
                    // preview flag for the target is set. Curve points and pictures are not
                    // recomputed here.
                    UpdatePreview(DisplaysColourSelection.Desktop, true, false, false);
                }

                if (b3DChanged == true)
                {
                    UpdatePreview(DisplaysColourSelection.FullScreen3D, true, false, false);
                }
            }
            catch (System.Exception Exc) // general exceptions
            {
                Services.Exception(Exc);
            }
            // The result is computed after the catch, so flags set before an exception are still
            // reported. It is true if either target changed.
            if (bDesktopChanged == true)
            {
                bResult = true;
            }
            else
            {
                bResult = b3DChanged;
            }
            return bResult;
        }

        //Takes the shared value of all channels when the three channels are equal
        //Three Value: AllChannelContrast, AllChannelBrightness, AllChannelGamma
        public void SetAllChannelSetting()
        {
            try
            {
                // Each of the six all-channel values follows the same rule. If the three channel C
                // values differ, the red channel's D is used only while bInitialize is true;
                // otherwise the previous value is kept. For example, desktop gamma C values of
                // 1.0, 1.0 and 1.2 leave AllChannelGammaDesktop unchanged after initialization.
                SDisplaysColour sState = dbColour.sAspect as SDisplaysColour;

                // Comparing red with green and red with blue is enough to prove all three channels
                // match.
                if ((sState.Desktop.GammaRedControl.C == sState.Desktop.GammaGreenControl.C) && (sState.Desktop.GammaRedControl.C == sState.Desktop.GammaBlueControl.C))

                {
                    AllChannelGammaDesktop = sState.Desktop.GammaRedControl.C;
                }
                else if (bInitialize == true)
                {
                    AllChannelGammaDesktop = sState.Desktop.GammaRedControl.D;
                }

                if ((sState.Desktop.BrightnessRedControl.C == sState.Desktop.BrightnessGreenControl.C) && (sState.Desktop.BrightnessRedControl.C == sState.Desktop.BrightnessBlueControl.C))

                {
                    AllChannelBrightnessDesktop = sState.Desktop.BrightnessRedControl.C;
                }
                else if (bInitialize == true)
                {
                    AllChannelBrightnessDesktop = sState.Desktop.BrightnessRedControl.D;
                }

                if ((sState.Desktop.ContrastRedControl.C == sState.Desktop.ContrastGreenControl.C) && (sState.Desktop.ContrastRedControl.C == sState.Desktop.ContrastBlueControl.C))
                {
                    AllChannelContrastDesktop = sState.Desktop.ContrastRedControl.C;
                }
                else if (bInitialize == true)
                {
                    AllChannelContrastDesktop = sState.Desktop.ContrastRedControl.D;
                }

                if ((sState.FullScreen3D.GammaRedControl.C == sState.FullScreen3D.GammaGreenControl.C) && (sState.FullScreen3D.GammaRedControl.C == sState.FullScreen3D.GammaBlueControl.C))

                {
                    AllChannelGamma3D = sState.FullScreen3D.GammaRedControl.C;
                }
                else if (bInitialize == true)
                {
                    AllChannelGamma3D = sState.FullScreen3D.GammaRedControl.D;
                }

                if ((sState.FullScreen3D.BrightnessRedControl.C == sState.FullScreen3D.BrightnessGreenControl.C) && (sState.FullScreen3D.BrightnessRedControl.C == sState.FullScreen3D.BrightnessBlueControl.C))

                {
                    AllChannelBrightness3D = sState.FullScreen3D.BrightnessRedControl.C;
                }
                else if (bInitialize == true)
                {
                    AllChannelBrightness3D = sState.FullScreen3D.BrightnessRedControl.D;
                }

                if ((sState.FullScreen3D.ContrastRedControl.C == sState.FullScreen3D.ContrastGreenControl.C) && (sState.FullScreen3D.ContrastRedControl.C == sState.FullScreen3D.ContrastBlueControl.C))
                {
                    AllChannelContrast3D = sState.FullScreen3D.ContrastRedControl.C;
                }
                else if (bInitialize == true)
                {
                    AllChannelContrast3D = sState.FullScreen3D.ContrastRedControl.D;
                }
            }
            catch (System.Exception Exc) // general exceptions
            {
                Services.Exception(Exc);
            }
        }
    }
}
