/*
 * Handles the channel and reset logic of the colour dashboard control, and paints its curve and
 * preview boxes. Every method reads or writes the shared SDisplaysColour held in dbColour.sAspect,
 * and DisplaySelection decides which set is used: the Desktop set for DisplaysColourSelection_NON
 * and the FullScreen3D set for DisplaysColourSelection_CLASSIC. GetUserSelection loads the saved
 * selection, colour modes and mode sets, then fills both combo boxes from those sets through
 * AddColourModeSelectionItems. Reset copies C values into T values or calls SetAllChannel, then
 * refreshes the preview. The paint handlers draw the cached curve points and bitmap, fetching them
 * only while the fields are null, and each method sends its exceptions to Services.Exception.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    public partial class DisplaysColourForm : UserControl
    {
        /// <summary>
        /// It will fill the combo box with the colour modes of the given set
        /// </summary>
        /// <param name="comboBox">comboBox object that needs to be populated</param>
        /// <param name="ColourModeSet">colour modes to show</param>
        private void AddColourModeSelectionItems(ComboBox comboBox, String[] ColourModeSet)
        {
            // Clearing first lets the method be called again when a mode set changes, without
            // items from an earlier set building up.
            comboBox.Items.Clear();
            // Labels come from the form's own resources by keys of the form "control name.Text",
            // so the combo box shows the same text as the matching form labels.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard.DisplaysColourForm));

            // Each code adds exactly one item, so the item count always equals the length of the
            // set. A null set throws out of this method, since it has no handler of its own.
            foreach (string s in ColourModeSet)
            {
                switch (s)
                {
                    case ("0"):
                        comboBox.Items.Add(rm.GetString("lblstrAllChannels.Text"));
                        break;
                    case ("1"):
                        comboBox.Items.Add(rm.GetString("lblstrRed.Text"));
                        break;
                    case ("2"):
                        comboBox.Items.Add(rm.GetString("lblstrGreen.Text"));
                        break;
                    case ("3"):
                        comboBox.Items.Add(rm.GetString("lblstrBlue.Text"));
                        break;
                    // A code outside "0" to "3" still adds an entry, shown as the all-channels
                    // label, so the set {"1","7"} gives the Red label followed by the all-channels
                    // label.
                    default:
                        comboBox.Items.Add(rm.GetString("lblstrAllChannels.Text"));
                        break;
                }
            }

            // With zero or one item there is nothing to choose, so the box is disabled. Enabled is
            // set on every call, so a box disabled for the set {"0"} turns enabled again for
            // {"0","1","2","3"}.
            if (comboBox.Items.Count <= 1)
            {
                comboBox.Enabled = false;
            }
            else
            {
                comboBox.Enabled = true;
            }
        }

        /// <summary>
        /// It will return true if slave channel setting is different from master chanel setting
        /// </summary>
        public Boolean IsAllChannelSettingChanged()
        {
            // Any exception is logged and reported as false, so callers cannot tell a failure
            // apart from settings that all match.
            try
            {
                SDisplaysColour sColour = (SDisplaysColour)dbColour.sAspect;
                // NON compares the Desktop values, and every other selection compares the
                // FullScreen3D values.
                if (DisplaySelection == DisplaysColourSelection.DisplaysColourSelection_NON)
                {
                    // Each of the red, green and blue T values is checked against the single
                    // all-channel field. The first mismatch returns at once, checking gamma first,
                    // then brightness, then contrast.
                    if (sColour.Desktop.GammaRedControl.T != AllChannelGammaDesktop ||
                        sColour.Desktop.GammaGreenControl.T != AllChannelGammaDesktop ||
                        sColour.Desktop.GammaBlueControl.T != AllChannelGammaDesktop)
                    {
                        return true;
                    }
                    if (sColour.Desktop.BrightnessRedControl.T != AllChannelBrightnessDesktop ||
                        sColour.Desktop.BrightnessGreenControl.T != AllChannelBrightnessDesktop ||
                        sColour.Desktop.BrightnessBlueControl.T != AllChannelBrightnessDesktop)
                    {
                        return true;
                    }
                    if (sColour.Desktop.ContrastRedControl.T != AllChannelContrastDesktop ||
                        sColour.Desktop.ContrastGreenControl.T != AllChannelContrastDesktop ||
                        sColour.Desktop.ContrastBlueControl.T != AllChannelContrastDesktop)
                    {
                        return true;
                    }
                }
                else
                {
                    // All three properties of the FullScreen3D set are checked in the same order
                    // against their 3D all-channel fields.
                    if (sColour.FullScreen3D.GammaRedControl.T != AllChannelGamma3D ||
                            sColour.FullScreen3D.GammaGreenControl.T != AllChannelGamma3D ||
                            sColour.FullScreen3D.GammaBlueControl.T != AllChannelGamma3D)
                    {
                        return true;
                    }
                    if (sColour.FullScreen3D.BrightnessRedControl.T != AllChannelBrightness3D ||
                        sColour.FullScreen3D.BrightnessGreenControl.T != AllChannelBrightness3D ||
                        sColour.FullScreen3D.BrightnessBlueControl.T != AllChannelBrightness3D)
                    {
                        return true;
                    }
                    if (sColour.FullScreen3D.ContrastRedControl.T != AllChannelContrast3D ||
                        sColour.FullScreen3D.ContrastGreenControl.T != AllChannelContrast3D ||
                        sColour.FullScreen3D.ContrastBlueControl.T != AllChannelContrast3D)
                    {
                        return true;
                    }
                }

                // Reached only when all nine T values equal their all-channel field.
                return false;
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
                return false;
            }
        }

        /// <summary>
        /// It will read the user settings
        /// </summary>
        void GetUserSelection()
        {
            try
            {
                // Path segments that name where these values are saved for the user. All reads
                // below use the same path.
                String[] settingfile = new String[] { "Dashboard", "Graphics", "DisplaysColour" };

                string strReturn = null;

                // Each key is applied only when it returns a non-empty string. Otherwise the field
                // keeps the value it already had.
                strReturn = Services.ReadSettingFromUser(settingfile, "DisplaysColourSelection");
                if (strReturn != null && !strReturn.Equals(""))
                {
                    // The parsed number is cast to the enum without a range check. A non-numeric
                    // value makes int.Parse throw, and the catch then skips every later read,
                    // including the combo box filling.
                    DisplaySelection = (DisplaysColourSelection)int.Parse(strReturn);
                }

                strReturn = Services.ReadSettingFromUser(settingfile, "FullScreenColourMode");
                if (strReturn != null && !strReturn.Equals(""))
                {
                    ColourMode3D = (ColourMode)int.Parse(strReturn);
                }

                strReturn = Services.ReadSettingFromUser(settingfile, "FullScreenColourMode_SET");
                if (strReturn != null && !strReturn.Equals(""))
                {
                    // Keeps the set of mode codes as strings, which AddColourModeSelectionItems
                    // later maps to labels.
                    ColourMode3DSet = Split(strReturn, ",");
                }

                strReturn = Services.ReadSettingFromUser(settingfile, "DesktopColourMode");
                if (strReturn != null && !strReturn.Equals(""))
                {
                    ColourModeDesktop = (ColourMode)int.Parse(strReturn);
                }

                strReturn = Services.ReadSettingFromUser(settingfile, "DesktopColourMode_SET");
                if (strReturn != null && !strReturn.Equals(""))
                {
                    ColourModeDesktopSet = Split(strReturn, ",");
                }

                // ReadDismissable is used for this flag instead of ReadSettingFromUser.
                bHideWarning = Services.ReadDismissable(settingfile, "HideWarningMessage");

                // The combo boxes are filled only after both mode sets are read, so they reflect
                // the saved sets when those sets were found.
                AddColourModeSelectionItems(cbColourModeSelectionDesktop, ColourModeDesktopSet);
                AddColourModeSelectionItems(cbColourModeSelection3D, ColourMode3DSet);

            }
            catch (Exception ex)
            {
                // A failure is only logged, so the form goes on with whatever fields were set
                // before the failing read.
                Services.Exception(ex);
            }

        }

        /// <summary>
        /// Handles one of four reset types. Each one either copies a control's C value into its T
        /// value or hands an all-channel value to the aspect, and then refreshes the preview.
        /// </summary>
        private void Reset(ResetType type)
        {
            try
            {
                // The cast throws if sAspect is not an SDisplaysColour, and the catch below then
                // logs it without resetting anything.
                SDisplaysColour sColour = (SDisplaysColour)dbColour.sAspect;
                switch (type)
                {
                    // Resets all nine gamma, brightness and contrast values of one set at once,
                    // whatever the current colour mode is.
                    case ResetType.Reset_All_Channels:
                        // The nine assignments are bracketed by EnableNotify(false) and
                        // EnableNotify(true). The per-channel resets below make their single
                        // assignment without this bracket.
                        dbColour.EnableNotify(false);
                        // Only CLASSIC resets the FullScreen3D set. Every other selection resets
                        // the Desktop set, unlike IsAllChannelSettingChanged, which treats only
                        // NON as Desktop.
                        if (DisplaySelection == DisplaysColourSelection.DisplaysColourSelection_CLASSIC)
                        {
                            sColour.FullScreen3D.GammaRedControl.T = sColour.FullScreen3D.GammaRedControl.C;
                            sColour.FullScreen3D.GammaGreenControl.T = sColour.FullScreen3D.GammaGreenControl.C;
                            sColour.FullScreen3D.GammaBlueControl.T = sColour.FullScreen3D.GammaBlueControl.C;
                            sColour.FullScreen3D.BrightnessRedControl.T = sColour.FullScreen3D.BrightnessRedControl.C;
                            sColour.FullScreen3D.BrightnessGreenControl.T = sColour.FullScreen3D.BrightnessGreenControl.C;
                            sColour.FullScreen3D.BrightnessBlueControl.T = sColour.FullScreen3D.BrightnessBlueControl.C;
                            sColour.FullScreen3D.ContrastRedControl.T = sColour.FullScreen3D.ContrastRedControl.C;
                            sColour.FullScreen3D.ContrastGreenControl.T = sColour.FullScreen3D.ContrastGreenControl.C;
                            sColour.FullScreen3D.ContrastBlueControl.T = sColour.FullScreen3D.ContrastBlueControl.C;
                        }
                        else
                        {
                            sColour.Desktop.GammaRedControl.T = sColour.Desktop.GammaRedControl.C;
                            sColour.Desktop.GammaGreenControl.T = sColour.Desktop.GammaGreenControl.C;
                            sColour.Desktop.GammaBlueControl.T = sColour.Desktop.GammaBlueControl.C;
                            sColour.Desktop.BrightnessRedControl.T = sColour.Desktop.BrightnessRedControl.C;
                            sColour.Desktop.BrightnessGreenControl.T = sColour.Desktop.BrightnessGreenControl.C;
                            sColour.Desktop.BrightnessBlueControl.T = sColour.Desktop.BrightnessBlueControl.C;
                            sColour.Desktop.ContrastRedControl.T = sColour.Desktop.ContrastRedControl.C;
                            sColour.Desktop.ContrastGreenControl.T = sColour.Desktop.ContrastGreenControl.C;
                            sColour.Desktop.ContrastBlueControl.T = sColour.Desktop.ContrastBlueControl.C;
                        }
                        dbColour.EnableNotify(true);
                        break;
                    // Resets gamma for the channel picked in the colour mode of the current set. A
                    // single channel gets its C value, while all channels go through
                    // SetAllChannel.
                    case ResetType.Reset_ResetGamma:
                        {
                            if (DisplaySelection == DisplaysColourSelection.DisplaysColourSelection_CLASSIC)
                            {
                                // Uses the 3D colour mode here and the desktop colour mode in the
                                // else branch, so the two sets keep independent channel choices.
                                switch (ColourMode3D)
                                {
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.RED:
                                        sColour.FullScreen3D.GammaRedControl.T = sColour.FullScreen3D.GammaRedControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.GREEN:
                                        sColour.FullScreen3D.GammaGreenControl.T = sColour.FullScreen3D.GammaGreenControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.BLUE:
                                        sColour.FullScreen3D.GammaBlueControl.T = sColour.FullScreen3D.GammaBlueControl.C;
                                        break;
                                    // ALLCHANNELS and any unknown mode do not copy C values. They
                                    // pass the current 3D all-channel gamma field to SetAllChannel
                                    // with the property name "Gamma".
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.ALLCHANNELS:
                                    default:
                                        (dbColour.sAspect.iAspect as IAspect_DisplaysColour).SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.DisplaysColourSelection_CLASSIC, "Gamma", AllChannelGamma3D);
                                        break;
                                }
                            }
                            else
                            {
                                // Same per-channel pattern for the Desktop set. Its all-channel
                                // case passes NON and the desktop gamma field.
                                switch (ColourModeDesktop)
                                {
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.RED:
                                        sColour.Desktop.GammaRedControl.T = sColour.Desktop.GammaRedControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.GREEN:
                                        sColour.Desktop.GammaGreenControl.T = sColour.Desktop.GammaGreenControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.BLUE:
                                        sColour.Desktop.GammaBlueControl.T = sColour.Desktop.GammaBlueControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.ALLCHANNELS:
                                    default:
                                        (dbColour.sAspect.iAspect as IAspect_DisplaysColour).SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.DisplaysColourSelection_NON, "Gamma", AllChannelGammaDesktop);
                                        break;
                                }
                            }
                        }
                        break;
                    // Follows the gamma branch, using the brightness controls, the property name
                    // "Brightness" and the brightness all-channel fields.
                    case ResetType.Reset_ResetBrightness:
                        {
                            if (DisplaySelection == DisplaysColourSelection.DisplaysColourSelection_CLASSIC)
                            {
                                switch (ColourMode3D)
                                {
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.RED:
                                        sColour.FullScreen3D.BrightnessRedControl.T = sColour.FullScreen3D.BrightnessRedControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.GREEN:
                                        sColour.FullScreen3D.BrightnessGreenControl.T = sColour.FullScreen3D.BrightnessGreenControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.BLUE:
                                        sColour.FullScreen3D.BrightnessBlueControl.T = sColour.FullScreen3D.BrightnessBlueControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.ALLCHANNELS:
                                    default:
                                        (dbColour.sAspect.iAspect as IAspect_DisplaysColour).SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.DisplaysColourSelection_CLASSIC, "Brightness", AllChannelBrightness3D);
                                        break;
                                }
                            }
                            else
                            {
                                switch (ColourModeDesktop)
                                {
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.RED:
                                        sColour.Desktop.BrightnessRedControl.T = sColour.Desktop.BrightnessRedControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.GREEN:
                                        sColour.Desktop.BrightnessGreenControl.T = sColour.Desktop.BrightnessGreenControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.BLUE:
                                        sColour.Desktop.BrightnessBlueControl.T = sColour.Desktop.BrightnessBlueControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.ALLCHANNELS:
                                    default:
                                        (dbColour.sAspect.iAspect as IAspect_DisplaysColour).SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.DisplaysColourSelection_NON, "Brightness", AllChannelBrightnessDesktop);
                                        break;
                                }
                            }
                        }
                        break;
                    // Follows the gamma branch, using the contrast controls, the property name
                    // "Contrast" and the contrast all-channel fields.
                    case ResetType.Reset_ResetContrast:
                        {
                            if (DisplaySelection == DisplaysColourSelection.DisplaysColourSelection_CLASSIC)
                            {
                                switch (ColourMode3D)
                                {
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.RED:
                                        sColour.FullScreen3D.ContrastRedControl.T = sColour.FullScreen3D.ContrastRedControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.GREEN:
                                        sColour.FullScreen3D.ContrastGreenControl.T = sColour.FullScreen3D.ContrastGreenControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.BLUE:
                                        sColour.FullScreen3D.ContrastBlueControl.T = sColour.FullScreen3D.ContrastBlueControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.ALLCHANNELS:
                                    default:
                                        (dbColour.sAspect.iAspect as IAspect_DisplaysColour).SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.DisplaysColourSelection_CLASSIC, "Contrast", AllChannelContrast3D);
                                        break;
                                }
                            }
                            else
                            {
                                switch (ColourModeDesktop)
                                {
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.RED:
                                        sColour.Desktop.ContrastRedControl.T = sColour.Desktop.ContrastRedControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.GREEN:
                                        sColour.Desktop.ContrastGreenControl.T = sColour.Desktop.ContrastGreenControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.BLUE:
                                        sColour.Desktop.ContrastBlueControl.T = sColour.Desktop.ContrastBlueControl.C;
                                        break;
                                    case VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.ColourMode.ALLCHANNELS:
                                    default:
                                        (dbColour.sAspect.iAspect as IAspect_DisplaysColour).SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.DisplaysColourSelection_NON, "Contrast", AllChannelContrastDesktop);
                                        break;
                                }
                            }
                        }
                        break;
                }
                // Runs after every reset type, including a type that matches no case, and is
                // skipped only when an exception jumps to the catch.
                UpdatePreview(DisplaySelection, true, false, false);
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// It will update the desktop color curve
        /// </summary>
        private void DrawDesktopCurve(System.Drawing.Graphics Graphics)
        {
            try
            {
                // A null Graphics draws nothing and leaves the box as it was.
                if (Graphics == null)
                {
                    return;
                }
                // Clearing comes before the mode check, so when the 3D set is active the desktop
                // box is left plain black.
                Graphics.Clear(Color.Black);

                if(DisplaySelection == DisplaysColourSelection.DisplaysColourSelection_NON){
                    Color curColor;
                    // The pen colour follows the desktop colour mode, with white for all channels
                    // or any unlisted mode.
                    switch (ColourModeDesktop)
                    {
                        case (ColourMode.RED):
                            curColor = Color.Red;
                            break;
                        case (ColourMode.GREEN): 
                            curColor = Color.Green;
                            break;
                        case (ColourMode.BLUE): 
                            curColor = Color.Blue;
                            break;
                        default: 
                            curColor = Color.White; 
                            break;
                    }
                    Pen p = new Pen(curColor, 1);

                    // Points are fetched from the aspect only while the field is null, sized to
                    // the picture box's client rectangle at that moment. Later paints reuse them,
                    // so a new curve needs the field cleared first.
                    if(CurvePointsDesktop == null){
                        CurvePointsDesktop = (dbColour.sAspect.iAspect as IAspect_DisplaysColour).GetCurvePoints
                            (DisplaysColourSelection.DisplaysColourSelection_NON, TypeSettings.Colour_Panel, ColourModeDesktop, pbCurveDesktop.ClientRectangle);
                    }
                    // DrawCurve draws a cardinal spline through the cached points, so the line
                    // passes through every point returned by GetCurvePoints.
                    Graphics.DrawCurve(p, CurvePointsDesktop);
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// It will repaint the 3D color test gradient.
        /// </summary>
        public void Draw3DPreview(System.Drawing.Graphics Graphics)
        {
            try
            {
                if (Graphics == null)
                {
                    return;
                }

                // With three destination points, DrawImage maps the image's upper-left,
                // upper-right and lower-left corners to them. For a 200 by 100 box these are
                // (0,0), (200,0) and (0,100), which stretches the bitmap to fill the box.
                Point pLT = new Point(0, 0);
                Point pRT = new Point(pbPreview3D.Width, 0);
                Point pLB = new Point(0, pbPreview3D.Height);
                Point[] DestinationPoints = { pLT, pRT, pLB };

                // The bitmap is loaded from the form resources only once. Later paints reuse
                // curBitmap without reloading it or calling UpdateBitmap again.
                if(curBitmap == null){
                    System.Resources.ResourceManager rm = new System.Resources.ResourceManager(typeof(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard.DisplaysColourForm));
                    curBitmap = (Bitmap)rm.GetObject("pbPreview3D.Image");
                    // UpdateBitmap gets the freshly loaded bitmap before its first draw.
                    UpdateBitmap(curBitmap);
                }
                // The size comes from pbPreview3D's Width and Height, not from the Graphics passed
                // in.
                Graphics.DrawImage(curBitmap, DestinationPoints);
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// It will render the 3D color curve
        /// </summary>
        public void Draw3DCurve(System.Drawing.Graphics Graphics)
        {
            try
            {
                if (Graphics == null)
                {
                    return;
                }
                // As in the desktop curve, the box is cleared before the check, so it is left
                // black unless CLASSIC is active.
                Graphics.Clear(Color.Black);

                // Only CLASSIC draws a 3D curve. The pen colour follows ColourMode3D in the same
                // way as the desktop curve.
                if (DisplaysColourSelection.DisplaysColourSelection_CLASSIC == DisplaySelection)
                {
                    Color curColor;
                    switch (ColourMode3D)
                    {
                        case (ColourMode.RED):
                            curColor = Color.Red;
                            break;
                        case (ColourMode.GREEN):
                            curColor = Color.Green;
                            break;
                        case (ColourMode.BLUE):
                            curColor = Color.Blue;
                            break;
                        default:
                            curColor = Color.White;
                            break;
                    }
                    Pen p = new Pen(curColor, 1);
                    
                    // Cached in the same way as the desktop points: fetched once for CLASSIC at
                    // the pbCurve3D client size, then reused until the field is null again.
                    if(CurvePoints3D == null){
                        CurvePoints3D = (dbColour.sAspect.iAspect as IAspect_DisplaysColour).GetCurvePoints
                            (DisplaysColourSelection.DisplaysColourSelection_CLASSIC, TypeSettings.Colour_Panel, ColourMode3D, pbCurve3D.ClientRectangle);
                    }
                    Graphics.DrawCurve(p, CurvePoints3D);
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// It will repaint 3D color test gradient.
        /// </summary>
        private void RePaintPreviews(object sender, PaintEventArgs e)
        {
            try
            {
                // Paint handler for the 3D preview. Outside CLASSIC it draws nothing, so the box
                // keeps whatever the control paints by default.
                if (DisplaySelection == DisplaysColourSelection.DisplaysColourSelection_CLASSIC)
                {
                    if (Services.Debugging)
                    {
                        Services.LogDebug("RePaint 3D Preview");
                    }

                    Draw3DPreview(e.Graphics);
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// It will repaint the desktop or 3D color curve
        /// </summary>
        private void RePaintCurves(object sender, PaintEventArgs e)
        {
            try
            {
                // NON routes to the desktop curve and every other selection routes to the 3D
                // curve, which clears the box and then draws only for CLASSIC.
                if (DisplaySelection == DisplaysColourSelection.DisplaysColourSelection_NON)
                {
                    if (Services.Debugging)
                    {
                        Services.LogDebug("RePaint the Desktop Colour Curve");
                    }
                    DrawDesktopCurve(e.Graphics);
                }
                else
                {
                    if (Services.Debugging)
                    {
                        Services.LogDebug("RePaint 3D Colour Curve");
                    }
                    // The debug message is logged only when Services.Debugging is on, and the
                    // curve is drawn either way.
                    Draw3DCurve(e.Graphics);
                }
            }
            catch (Exception ex)
            {
                Services.Exception(ex);
            }
        }
    }
}
