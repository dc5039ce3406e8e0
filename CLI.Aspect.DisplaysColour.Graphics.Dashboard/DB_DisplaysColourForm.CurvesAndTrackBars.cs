/*
 * Part of a WinForms user control for adjusting display colour. It saves the user's display and
 * colour-mode choices to settings, resets one gamma, brightness or contrast channel, and paints
 * the response curve and the 3D preview image into their picture boxes. Trackbar input follows a
 * set order. MouseDown or KeyDown sets bChangingValue. Scroll applies a value only while bNotified
 * is set and otherwise records bHaveMissed. MouseUp or KeyUp then replays the missed value. Curve
 * points are computed on first paint and cached in CurvePointsDesktop and CurvePoints3D, so they
 * must be set back to null before the next paint can recompute them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    internal sealed partial class DB_DisplaysColourForm : UserControl
    {
        /// <summary>
        /// Stores the current selection under one settings path. The three enum values are written
        /// as their integer text, for example a mode with value 2 is stored as "2". bHideWarning
        /// goes through WriteDismissable instead of WriteSetting. Any failure is passed to
        /// Services.ReportExceptionAndThrowException, which reports it and throws again.
        /// </summary>
        private void SetUserSelection()
        {
            try
            {
                // The caste name is the middle element of the path, so each caste keeps its own
                // set of these four values.
                String[] Path = { "Dashboard", SGraphicsCaste.CasteName, "DisplaysColour" };
                Settings.WriteSetting(Path, "DisplaysColourSelection", ((int)DisplaySelection).ToString());
                Settings.WriteSetting(Path, "FullScreenColourMode", ((int)ColourMode3D).ToString());
                Settings.WriteSetting(Path, "DesktopColourMode", ((int)ColourModeDesktop).ToString());
                Settings.WriteDismissable(Path, "HideWarningMessage", bHideWarning);
            }
            catch (Exception exception) { Services.ReportExceptionAndThrowException(exception); }
        }

        /// <summary>
        /// Resets only the channel currently selected for the active display. For a single red,
        /// green or blue channel it copies that control's C value into T and pushes the whole
        /// sDisplaysColour through IAspect.Put. For Allchannels, or any mode not listed, it calls
        /// iRTAspect.SetAllChannel with the property name and the stored all-channel value. A
        /// ResetType other than the three handled here does nothing.
        /// </summary>
        private void Reset(ResetType type)
        {
            try
            {
                switch (type)
                {
                    case ResetType.CurrentGamma:
                        // Any selection other than FullScreen3D is treated as Desktop, so these
                        // branches edit the Desktop controls.
                        if (DisplaySelection == DisplaysColourSelection.FullScreen3D)
                        {
                            switch (ColourMode3D)
                            {
                                case ColourMode.Red:
                                    // Only the red gamma control changes. Put still sends the
                                    // complete object, so every other channel goes out with its
                                    // current value.
                                    sDisplaysColour.FullScreen3D.GammaRedControl.T = sDisplaysColour.FullScreen3D.GammaRedControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Green:
                                    sDisplaysColour.FullScreen3D.GammaGreenControl.T = sDisplaysColour.FullScreen3D.GammaGreenControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Blue:
                                    sDisplaysColour.FullScreen3D.GammaBlueControl.T = sDisplaysColour.FullScreen3D.GammaBlueControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                // Allchannels shares this branch with unrecognised modes. The
                                // string "Gamma" selects the property that SetAllChannel acts on.
                                case ColourMode.Allchannels:
                                default:
                                    iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Gamma", AllChannelGamma3D);
                                    break;
                            }
                        }
                        else
                        {
                            switch (ColourModeDesktop)
                            {
                                case ColourMode.Red:
                                    sDisplaysColour.Desktop.GammaRedControl.T = sDisplaysColour.Desktop.GammaRedControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Green:
                                    sDisplaysColour.Desktop.GammaGreenControl.T = sDisplaysColour.Desktop.GammaGreenControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Blue:
                                    sDisplaysColour.Desktop.GammaBlueControl.T = sDisplaysColour.Desktop.GammaBlueControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Allchannels:
                                default:
                                    iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Gamma", AllChannelGammaDesktop);
                                    break;
                            }
                        }
                        break;
                    // Has the same structure as the gamma case, using the brightness controls and
                    // "Brightness" with the matching AllChannelBrightness value.
                    case ResetType.CurrentBrightness:
                        if (DisplaySelection == DisplaysColourSelection.FullScreen3D)
                        {
                            switch (ColourMode3D)
                            {
                                case ColourMode.Red:
                                    sDisplaysColour.FullScreen3D.BrightnessRedControl.T = sDisplaysColour.FullScreen3D.BrightnessRedControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Green:
                                    sDisplaysColour.FullScreen3D.BrightnessGreenControl.T = sDisplaysColour.FullScreen3D.BrightnessGreenControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Blue:
                                    sDisplaysColour.FullScreen3D.BrightnessBlueControl.T = sDisplaysColour.FullScreen3D.BrightnessBlueControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Allchannels:
                                default:
                                    iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Brightness", AllChannelBrightness3D);
                                    break;
                            }
                        }
                        else
                        {
                            switch (ColourModeDesktop)
                            {
                                case ColourMode.Red:
                                    sDisplaysColour.Desktop.BrightnessRedControl.T = sDisplaysColour.Desktop.BrightnessRedControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Green:
                                    sDisplaysColour.Desktop.BrightnessGreenControl.T = sDisplaysColour.Desktop.BrightnessGreenControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Blue:
                                    sDisplaysColour.Desktop.BrightnessBlueControl.T = sDisplaysColour.Desktop.BrightnessBlueControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Allchannels:
                                default:
                                    iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Brightness", AllChannelBrightnessDesktop);
                                    break;
                            }
                        }
                        break;
                    // Has the same structure again, for the contrast controls and "Contrast" with
                    // the matching AllChannelContrast value.
                    case ResetType.CurrentContrast:
                        if (DisplaySelection == DisplaysColourSelection.FullScreen3D)
                        {
                            switch (ColourMode3D)
                            {
                                case ColourMode.Red:
                                    sDisplaysColour.FullScreen3D.ContrastRedControl.T = sDisplaysColour.FullScreen3D.ContrastRedControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Green:
                                    sDisplaysColour.FullScreen3D.ContrastGreenControl.T = sDisplaysColour.FullScreen3D.ContrastGreenControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Blue:
                                    sDisplaysColour.FullScreen3D.ContrastBlueControl.T = sDisplaysColour.FullScreen3D.ContrastBlueControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Allchannels:
                                default:
                                    iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Contrast", AllChannelContrast3D);
                                    break;
                            }
                        }
                        else
                        {
                            switch (ColourModeDesktop)
                            {
                                case ColourMode.Red:
                                    sDisplaysColour.Desktop.ContrastRedControl.T = sDisplaysColour.Desktop.ContrastRedControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Green:
                                    sDisplaysColour.Desktop.ContrastGreenControl.T = sDisplaysColour.Desktop.ContrastGreenControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Blue:
                                    sDisplaysColour.Desktop.ContrastBlueControl.T = sDisplaysColour.Desktop.ContrastBlueControl.C;
                                    sDisplaysColour.IAspect.Put(sDisplaysColour);
                                    break;
                                case ColourMode.Allchannels:
                                default:
                                    iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Contrast", AllChannelContrastDesktop);
                                    break;
                            }
                        }
                        break;
                }
            }
            catch (Exception exception) { Services.ReportExceptionAndThrowException(exception); }
        }

        /// <summary>
        /// Always clears the box to black. It draws the curve only while Desktop is selected, so
        /// with FullScreen3D selected the desktop curve box stays black.
        /// </summary>
        private void DrawDesktopCurve(System.Drawing.Graphics Graphics)
        {
            try
            {
                if (Graphics == null) return;
                Graphics.Clear(Color.Black);
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    Color pc;
                    // Picks the pen colour to match the channel being edited. Allchannels and
                    // unknown modes draw in white.
                    switch (ColourModeDesktop)
                    {
                        case ColourMode.Allchannels:
                            pc = Color.White;
                            break;
                        case ColourMode.Red:
                            pc = Color.Red;
                            break;
                        case ColourMode.Green:
                            pc = Color.Green;
                            break;
                        case ColourMode.Blue:
                            pc = Color.Blue;
                            break;
                        default:
                            pc = Color.White;
                            break;
                    }
                    Pen Pen = new Pen(pc, 1.0f);
                    // Points are requested once and scaled to the picture box's client rectangle
                    // at that moment. Later paints reuse them, even after a resize, until the
                    // cache is set back to null.
                    if (CurvePointsDesktop == null)
                    {
                        CurvePointsDesktop = iRTAspect.GetCurvePoints(DisplaysColourSelection.Desktop, TypeSettings.Current, ColourModeDesktop, pbCurveDesktop.ClientRectangle);
                    }
                    // If the cached points are unusable, DrawCurve throws. The catch below reports
                    // the error and throws it again.
                    Graphics.DrawCurve(Pen, CurvePointsDesktop);
                }
            }
            catch (Exception exception) { Services.ReportExceptionAndThrowException(exception); }
        }

        /// <summary>
        /// The three points give the destinations of the image's upper-left, upper-right and
        /// lower-left corners. With them DrawImage stretches the bitmap to fill the whole preview
        /// box at its current size.
        /// </summary>
        public void Draw3DPreview(System.Drawing.Graphics Graphics)
        {
            try
            {
                if (Graphics == null) return;
                Point Upleft = new Point(0, 0);
                Point Upright = new Point(pbPreview3D.Width, 0);
                Point Downleft = new Point(0, pbPreview3D.Height);

                Point[] points = {Upleft, Upright, Downleft};
                // The bitmap is loaded from the control's resources under "pbPreview3D.Image" and
                // passed through UpdateBitmap only on first use. Every later paint draws the same
                // curBitmap object.
                if (curBitmap == null)
                {
                    System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(DB_DisplaysColourForm));
                    curBitmap = (Bitmap)Resources.GetObject("pbPreview3D.Image");
                    UpdateBitmap(curBitmap);
                }
                Graphics.DrawImage(curBitmap, points);
            }
            catch (Exception exception) { Services.ReportExceptionAndThrowException(exception); }
        }

        /// <summary>
        /// Mirrors DrawDesktopCurve for the full-screen 3D curve box, drawing only while
        /// FullScreen3D is selected.
        /// </summary>
        public void Draw3DCurve(System.Drawing.Graphics Graphics)
        {
            try
            {
                if (Graphics == null) return;
                Graphics.Clear(Color.Black);
                // After the clear above, any selection other than FullScreen3D leaves this box
                // black.
                if (DisplaysColourSelection.FullScreen3D == DisplaySelection)
                {
                    Color pc;
                    switch (ColourMode3D)
                    {
                        case ColourMode.Allchannels:
                            pc = Color.White;
                            break;
                        case ColourMode.Red:
                            pc = Color.Red;
                            break;
                        case ColourMode.Green:
                            pc = Color.Green;
                            break;
                        case ColourMode.Blue:
                            pc = Color.Blue;
                            break;
                        default:
                            pc = Color.White;
                            break;
                    }
                    Pen Pen = new Pen(pc, 1.0f);
                    // Cached the same way as the desktop points. Its scale comes from pbCurve3D's
                    // client rectangle at first paint.
                    if (CurvePoints3D == null)
                    {
                        CurvePoints3D = iRTAspect.GetCurvePoints(DisplaysColourSelection.FullScreen3D, TypeSettings.Current, ColourMode3D, pbCurve3D.ClientRectangle);
                    }
                    Graphics.DrawCurve(Pen, CurvePoints3D);
                }
            }
            catch (Exception exception) { Services.ReportExceptionAndThrowException(exception); }
        }

        /// <summary>
        /// The disposed check sits outside the try, so an ObjectDisposedException reaches the
        /// caller without going through Services.
        /// </summary>
        private void RePaintPreviews(object sender, PaintEventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            try 
            {
                // The preview is painted only for FullScreen3D. For any other selection this
                // handler draws nothing, so the box is left as the framework paints it.
                if (DisplaySelection == DisplaysColourSelection.FullScreen3D)
                {
                    Draw3DPreview(e.Graphics);
                }
            }
            catch (Exception exception) { Services.ReportExceptionAndThrowException(exception); }
        }

        /// <summary>
        /// This single paint handler serves both curve views.
        /// </summary>
        private void RePaintCurves(object sender, PaintEventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            try
            {
                // Anything other than Desktop goes to Draw3DCurve, which in turn draws only for
                // FullScreen3D.
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    DrawDesktopCurve(e.Graphics);
                }
                else
                {
                    Draw3DCurve(e.Graphics);
                }
            }
            catch (Exception exception) { Services.ReportExceptionAndThrowException(exception); }
        }

        /// <summary>
        /// This handler is shared by the gamma, brightness and contrast trackbars and is also
        /// called from trackbar_KeyPress.
        /// </summary>
        private void trackBar_Scroll(object sender, EventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            // While the UI is being rearranged, programmatic value changes are ignored. They do
            // not set bHaveMissed either.
            if (bArrangeUI) return; //means don't refresh anything when re-arranging UI
            try
            {
                // After a value is applied, bNotified is cleared. Until it is set true again,
                // further scrolls only mark bHaveMissed, and the release handlers use that mark to
                // catch up.
                if (bNotified)
                {
                    // If the sender is not a TrackBar, TBar is null. The next line then throws,
                    // and the catch reports the error and throws it again.
                    TrackBar TBar = sender as TrackBar;

                    // The trackbar's Name chooses which setting changes, so renaming a trackbar
                    // silently breaks this mapping.
                    SetValues(TBar.Name, TBar.Value);

                    UpdatePreview(DisplaySelection, true, true, true);
                    bNotified = false; //for thread synchronization
                }
                else bHaveMissed = true;
            }
            catch (Exception exception) { Services.ReportExceptionAndThrowException(exception); }
        }

        /// <summary>
        /// Turns a raw trackbar value into the matching property, its text box and a scrollbar that
        /// runs in the opposite direction. Names that are not listed are ignored. Assigning a
        /// scrollbar Value outside its Minimum to Maximum throws ArgumentOutOfRangeException, so
        /// each scrollbar's range has to match the mirrored range used here.
        /// </summary>
        private void SetValues(String Name, int Value)
        {
            switch (Name)
            {
                case "tbGamma":
                    // Each trackbar step is 0.05 of gamma, starting at 0.5. For example, 10 gives
                    // 10 / 20.0 + 0.5 = 1.0, which is shown as "1.00" in most cultures, and the
                    // scrollbar is set to 60 - 10 = 50.
                    double Gamma_double = Value / 20.0 + 0.5;
                    this.Gamma = (float)Gamma_double;
                    this.txtGamma.Text = Gamma_double.ToString("F");
                    this.sbGamma.Value = 60 - Value;
                    break;
                case "tbBrightness":
                    this.Brightness = Value;
                    this.txtBrightness.Text = Brightness.ToString();
                    // The brightness scrollbar is the negation of the trackbar, so a trackbar
                    // value of 25 sets it to -25 and -25 sets it to 25.
                    this.sbBrightness.Value = Value * -1;
                    break;
                case "tbContrast":
                    this.Contrast = Value;
                    this.txtContrast.Text = Contrast.ToString();
                    // The contrast scrollbar mirrors the trackbar around 200. For example, 120
                    // gives 80.
                    this.sbContrast.Value = 200 - Value;
                    break;
            }
        }

        /// <summary>
        /// Marks a mouse drag in progress. trackBar_MouseUp clears the mark.
        /// </summary>
        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            bChangingValue = true;
        }

        private void trackBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            // Catches up on a scroll that was skipped while bNotified was clear, so the text and
            // scrollbar show where the trackbar stopped, and the preview applies the final value.
            if (bHaveMissed)
            {
                // The replay uses the trackbar's value at release, so the final position wins even
                // if several intermediate scrolls were skipped.
                TrackBar TBar = sender as TrackBar;
                SetValues(TBar.Name, TBar.Value);
                UpdatePreview(DisplaySelection, true, true, true);
                bHaveMissed = false;
            }
            // The flag is cleared whether or not a catch-up happened.
            bChangingValue = false;
        }

        /// <summary>
        /// Treats the typed character, as a one-character string, as a navigation key only when it
        /// equals one of the names that ToString gives for Up, Right, Down, Left, Home or End. In
        /// that case it runs the same path as a scroll.
        /// </summary>
        private void trackbar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);

            string arrows = e.KeyChar.ToString();

            if (arrows == Keys.Up.ToString()
                || arrows == Keys.Right.ToString()
                || arrows == Keys.Down.ToString()
                || arrows == Keys.Left.ToString()
                || arrows == Keys.Home.ToString()
                || arrows == Keys.End.ToString())
            {
                // The call goes through trackBar_Scroll, so the bArrangeUI and bNotified rules
                // apply as they do for a mouse scroll.
                trackBar_Scroll(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only the arrow keys, Home and End mark a change in progress. PageUp, PageDown and other
        /// keys leave bChangingValue unchanged.
        /// </summary>
        private void trackBar_KeyDown(object sender, KeyEventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            if (e.KeyCode == Keys.Up
                || e.KeyCode == Keys.Right
                || e.KeyCode == Keys.Down
                || e.KeyCode == Keys.Left
                || e.KeyCode == Keys.Home
                || e.KeyCode == Keys.End)
            {
                bChangingValue = true;
            }
        }

        private void trackBar_KeyUp(object sender, KeyEventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            // Uses the same key set as trackBar_KeyDown, so releasing any other key neither
            // replays a missed value nor clears bChangingValue.
            if (e.KeyCode == Keys.Up
                || e.KeyCode == Keys.Right
                || e.KeyCode == Keys.Down
                || e.KeyCode == Keys.Left
                || e.KeyCode == Keys.Home
                || e.KeyCode == Keys.End)
            {
                // Does the same catch-up as trackBar_MouseUp: it applies the trackbar's final
                // value and refreshes the preview once.
                if (bHaveMissed)
                {
                    TrackBar TBar = sender as TrackBar;
                    SetValues(TBar.Name, TBar.Value);
                    UpdatePreview(DisplaySelection, true, true, true);
                    bHaveMissed = false;
                }
                bChangingValue = false;
            }
        }
    }
}
