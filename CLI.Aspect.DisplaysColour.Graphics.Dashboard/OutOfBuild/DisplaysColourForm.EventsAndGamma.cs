/*
 * Handles the colour settings control's events and keeps its sliders, scroll bars, combo boxes and
 * preview in step with the colour settings held in dbColour.sAspect. The trackbar and scrollbar
 * handlers convert a control position into a Gamma, Brightness or Contrast value and assign it to
 * a property. The Gamma and Brightness setters route that value to the Desktop or FullScreen3D
 * block and to one channel, or to all channels through SetAllChannel, according to
 * DisplaySelection and the current colour mode. UpdateBitmap turns the current Gamma, Brightness
 * and Contrast into a 256-entry lookup table and rewrites a 24bpp bitmap with it. A double click
 * in 3D mode starts a separate full-screen process whose handle is kept until it exits.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    /// <summary>
    /// DisplaysColour 使用者控制項
    /// </summary>
    public partial class DisplaysColourForm : UserControl
    {
        /// <summary>
        /// 改變 TrackBar 的值
        /// </summary>
        private void trackBar_Scroll(object sender, EventArgs e)
        {
            // Events raised while bInitialize is set are ignored, so setting control values during
            // setup does not write back into the settings or redraw the preview.
            if (bInitialize)
                return;

            try
            {
                // One handler serves all three trackbars; the control's Name picks the value to
                // change, and an unknown name changes nothing but still refreshes the preview.
                TrackBar trackbar = (TrackBar)sender;

                switch (trackbar.Name)
                {
                    case "tbGamma":
                        // Maps the trackbar's integer position to gamma in steps of 0.05, for
                        // example position 0 gives 0.5, 10 gives 1.0 and 60 gives 3.5, the upper
                        // bound UpdateBitmap accepts.
                        double dCalGamma = (trackbar.Value / 20.0) + 0.5;
                        Gamma = (float)dCalGamma;
                        // The text box shows the computed double in fixed-point format, for
                        // example 1.00, not the value read back through the Gamma getter.
                        txtGamma.Text = dCalGamma.ToString("F");
                        break;
                    case "tbBrightness":
                        // Brightness and contrast take the trackbar position unchanged, so the
                        // trackbar ranges must match the ranges UpdateBitmap checks, -100 to 100
                        // and 0 to 200.
                        Brightness = trackbar.Value;
                        txtBrightness.Text = Brightness.ToString();
                        break;
                    case "tbContrast":
                        Contrast = trackbar.Value;
                        txtContrast.Text = Contrast.ToString();
                        break;
				}
				// The flag is set after the value has been stored, so it is set on every scroll,
				// including calls from trackbar_KeyPress.
				bTrackbarDragging = true;
				UpdatePreview(DisplaySelection, true, true, true);
			}
            catch (Exception exp)
            {
                // Any failure in the conversion or preview update is passed to Services.Exception
                // instead of escaping the event handler.
                Services.Exception(exp);
            }
        }

        /// <summary>
        /// 按下 MouseDown 的時候
        /// </summary>
        private void trackBar_MouseDown(object sender, MouseEventArgs e)
        {
            // Notification on dbColour is turned off when the mouse button goes down, so the run
            // of Scroll events from a drag happens while it is off.
            dbColour.EnableNotify(false);
        }

        /// <summary>
        /// 按下 MouseUp 的時候
        /// </summary>
        private void trackBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Notification is turned back on at release; the pair must stay matched, or dbColour
            // is left with notification off.
            dbColour.EnableNotify(true);
        }

        /// <summary>
        /// userctrl'trackbar change value
        /// 按下 keyboard 時, 觸發 trackbarScroll, 重新計算
        /// </summary>
        private void trackbar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Compares the typed character, as a string, with the names of the arrow keys and
            // re-runs the scroll handler with the same sender when they are equal.
            if ((e.KeyChar.ToString() == Keys.Up.ToString())
                        || (e.KeyChar.ToString() == Keys.Right.ToString())
                        || (e.KeyChar.ToString() == Keys.Down.ToString())
                        || (e.KeyChar.ToString() == Keys.Left.ToString()))
                this.trackBar_Scroll(sender, EventArgs.Empty);
        }

        /// <summary>
        /// 切換 ComboBox 的選項時 觸動
        /// </summary>
        private void ComboBox_Changed(object sender, EventArgs e)
        {
            // Ignores selection changes made while the control is being initialised.
            if (bInitialize)
                return;
            try
            {
                ComboBox comboBox = (ComboBox)sender;

                // S is the shared settings object; the branches below write channel values into
                // its Desktop or FullScreen3D block directly.
                SDisplaysColour S = dbColour.sAspect as SDisplaysColour;

                // 暫停 IAspect 的動作
                dbColour.EnableNotify(false);

                // Notification was turned off just above and is turned on again only at the end of
                // the try block, so every branch must fall through to that point.
                switch (comboBox.Name)
                {
                    case "cbDisplaySelection":
                        // Returns early when the selection already matches the stored value, so
                        // setting SelectedIndex back to the stored value further down does nothing
                        // if it runs this handler again.
                        if (DisplaySelection == (DisplaysColourSelection)cbDisplaySelection.SelectedIndex)
                            break;

                        DisplaySelection = (DisplaysColourSelection)cbDisplaySelection.SelectedIndex;
                        // ArrangeUI(true) is called only when the display target changes; the
                        // colour mode branches call ArrangeUI(false).
                        ArrangeUI(true);

                        break;

                    case "cbColourModeSelection3D":
                        if (ColourMode3D == (ColourMode)cbColourModeSelection3D.SelectedIndex)
                            break;

                        // Switching to AllChannel may mean replacing the separate red, green and
                        // blue values with one shared value, so this case is handled apart from
                        // the other modes.
                        if (cbColourModeSelection3D.SelectedIndex == (int)ColourMode.AllChannel)
                        {
                            // The warning dialog appears only when IsAllChannelSettingChanged
                            // reports true and the user has not chosen to hide it.
                            if (!bHideWarning && IsAllChannelSettingChanged())
                            {
                                WarningDlg = new DisplaysColourWarningDlg(null, bHideWarning);
                                WarningDlg.ShowDialog(this);
                                // The hide-warning choice is read back from the dialog, so once it
                                // is set later switches skip the dialog and go straight to the
                                // overwrite.
                                bHideWarning = WarningDlg.bHideWarning;

                                if (WarningDlg.DialogResult == DialogResult.OK)
                                {
                                    // On OK the mode is stored first and then all nine 3D channel
                                    // controls, gamma, brightness and contrast for red, green and
                                    // blue, get the stored all-channel values.
                                    ColourMode3D = (ColourMode)cbColourModeSelection3D.SelectedIndex;
                                    S.FullScreen3D.GammaRedControl.T = AllChannelGamma3D;
                                    S.FullScreen3D.GammaGreenControl.T = AllChannelGamma3D;
                                    S.FullScreen3D.GammaBlueControl.T = AllChannelGamma3D;
                                    S.FullScreen3D.BrightnessRedControl.T = AllChannelBrightness3D;
                                    S.FullScreen3D.BrightnessGreenControl.T = AllChannelBrightness3D;
                                    S.FullScreen3D.BrightnessBlueControl.T = AllChannelBrightness3D;
                                    S.FullScreen3D.ContrastRedControl.T = AllChannelContrast3D;
                                    S.FullScreen3D.ContrastGreenControl.T = AllChannelContrast3D;
                                    S.FullScreen3D.ContrastBlueControl.T = AllChannelContrast3D;
                                    UpdatePreview(DisplaySelection, true, false, false);
                                }
                                else
                                    cbColourModeSelection3D.SelectedIndex = (int)ColourMode3D;
                            }
                            else
                            {
                                // With no warning to show, the mode is committed at once; the
                                // channels are overwritten only if IsAllChannelSettingChanged
                                // reports true.
                                ColourMode3D = (ColourMode)cbColourModeSelection3D.SelectedIndex;
                                if (IsAllChannelSettingChanged())
                                {
                                    S.FullScreen3D.GammaRedControl.T = AllChannelGamma3D;
                                    S.FullScreen3D.GammaGreenControl.T = AllChannelGamma3D;
                                    S.FullScreen3D.GammaBlueControl.T = AllChannelGamma3D;
                                    S.FullScreen3D.BrightnessRedControl.T = AllChannelBrightness3D;
                                    S.FullScreen3D.BrightnessGreenControl.T = AllChannelBrightness3D;
                                    S.FullScreen3D.BrightnessBlueControl.T = AllChannelBrightness3D;
                                    S.FullScreen3D.ContrastRedControl.T = AllChannelContrast3D;
                                    S.FullScreen3D.ContrastGreenControl.T = AllChannelContrast3D;
                                    S.FullScreen3D.ContrastBlueControl.T = AllChannelContrast3D;
                                    UpdatePreview(DisplaySelection, true, false, false);
                                }
                                else
                                {
                                    // When the all-channel values need no copying, the layout is
                                    // rebuilt and the preview refreshed with a different set of
                                    // flags.
                                    ArrangeUI(false);
                                    UpdatePreview(DisplaySelection, false, false, true);
                                }
                            }
                        }
                        else
                        {
                            // The previous mode is kept so the preview call can tell whether the
                            // switch leaves AllChannel.
                            ColourMode oldMode = ColourMode3D;
                            ColourMode3D = (ColourMode)cbColourModeSelection3D.SelectedIndex;
                            ArrangeUI(false);
                            // The second argument is true only when the previous mode was
                            // something other than AllChannel.
                            UpdatePreview(DisplaySelection, false, oldMode != ColourMode.AllChannel, true);
                        }

                        break;

                    // Repeats the 3D branch for the desktop target, using ColourModeDesktop, the
                    // S.Desktop channel controls and the desktop all-channel values.
                    case "cbColourModeSelectionDesktop":
                        if (ColourModeDesktop == (ColourMode)cbColourModeSelectionDesktop.SelectedIndex)
                            break;

                        // As in the 3D case, choosing AllChannel may ask before overwriting the
                        // per-channel desktop values.
                        if (cbColourModeSelectionDesktop.SelectedIndex == (int)ColourMode.AllChannel)
                        {
                            if (!bHideWarning && IsAllChannelSettingChanged())
                            {
                                WarningDlg = new DisplaysColourWarningDlg(null, bHideWarning);
                                WarningDlg.ShowDialog(this);
                                bHideWarning = WarningDlg.bHideWarning;

                                // OK commits the desktop mode and copies the desktop all-channel
                                // gamma, brightness and contrast into all three desktop channels.
                                if (WarningDlg.DialogResult == DialogResult.OK)
                                {
                                    ColourModeDesktop = (ColourMode)cbColourModeSelectionDesktop.SelectedIndex;
                                    S.Desktop.GammaRedControl.T = AllChannelGammaDesktop;
                                    S.Desktop.GammaGreenControl.T = AllChannelGammaDesktop;
                                    S.Desktop.GammaBlueControl.T = AllChannelGammaDesktop;
                                    S.Desktop.BrightnessRedControl.T = AllChannelBrightnessDesktop;
                                    S.Desktop.BrightnessGreenControl.T = AllChannelBrightnessDesktop;
                                    S.Desktop.BrightnessBlueControl.T = AllChannelBrightnessDesktop;
                                    S.Desktop.ContrastRedControl.T = AllChannelContrastDesktop;
                                    S.Desktop.ContrastGreenControl.T = AllChannelContrastDesktop;
                                    S.Desktop.ContrastBlueControl.T = AllChannelContrastDesktop;
                                    UpdatePreview(DisplaySelection, true, false, false);
                                }
                                else
                                    cbColourModeSelectionDesktop.SelectedIndex = (int)ColourModeDesktop;
                            }
                            else
                            {
                                // The mode is committed before the changed check, so the check and
                                // the copy below run with AllChannel already in effect.
                                ColourModeDesktop = (ColourMode)cbColourModeSelectionDesktop.SelectedIndex;
                                if (IsAllChannelSettingChanged())
                                {
                                    S.Desktop.GammaRedControl.T = AllChannelGammaDesktop;
                                    S.Desktop.GammaGreenControl.T = AllChannelGammaDesktop;
                                    S.Desktop.GammaBlueControl.T = AllChannelGammaDesktop;
                                    S.Desktop.BrightnessRedControl.T = AllChannelBrightnessDesktop;
                                    S.Desktop.BrightnessGreenControl.T = AllChannelBrightnessDesktop;
                                    S.Desktop.BrightnessBlueControl.T = AllChannelBrightnessDesktop;
                                    S.Desktop.ContrastRedControl.T = AllChannelContrastDesktop;
                                    S.Desktop.ContrastGreenControl.T = AllChannelContrastDesktop;
                                    S.Desktop.ContrastBlueControl.T = AllChannelContrastDesktop;
                                    UpdatePreview(DisplaySelection, true, false, false);
                                }
                                else
                                {
                                    // Nothing needs copying, so only the layout and the preview
                                    // are refreshed.
                                    ArrangeUI(false);
                                    UpdatePreview(DisplaySelection, false, false, true);
                                }
                            }
                        }
                        else
                        {
                            // Keeps the previous desktop mode for the preview flag below.
                            ColourMode oldMode = ColourModeDesktop;
                            ColourModeDesktop = (ColourMode)cbColourModeSelectionDesktop.SelectedIndex;
                            ArrangeUI(false);
                            UpdatePreview(DisplaySelection, false, oldMode != ColourMode.AllChannel, true);
                        }

                        break;
                }

                // Notification is turned back on only on this normal path; the catch block does
                // not turn it on.
                dbColour.EnableNotify(true);
            }
            catch (Exception exp)
            {
                Services.Exception(exp);
            }

        }

        /// <summary>
        /// 按下 PictureBox Desktop 時
        /// 顯示下一個檔案
        /// </summary>
        private void pbPreviewDesktop_Click(object sender, EventArgs e)
        {
            // Steps to the next image in the list and wraps to the first one, for example with
            // three images the index goes 0, 1, 2, 0.
            numImage++;
            if (numImage >= imgDesktopPreview.Images.Count)
                numImage = 0;

            pbPreviewDesktop.Image = imgDesktopPreview.Images[numImage];
        }

        /// <summary>
        /// Resets one group of values, chosen by the clicked button's Name; an unmatched name does
        /// nothing.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {            
            try
            {
                Button button = (Button)sender;

                switch (button.Name)
                {
                    case "bResetGamma":
                        Reset(ResetType.Gamma);
                        break;
                    case "bResetBrightness":
                        Reset(ResetType.Brightness);
                        break;
                    case "bResetContrast":
                        Reset(ResetType.Contrast);
                        break;
                }
            }
            catch (Exception exp)
            {
                Services.Exception(exp);
            }
        }

        /// <summary>
        /// 訂閱 ScrollBar 的Scroll 事件，當改變時計算值 && 更新預覽圖
        /// </summary>
        private void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            // Handles the scroll bars, which are inverted compared with the trackbars, so each
            // value is derived from the negated or reflected position.
            try
            {
                ScrollBar scrollbar = (ScrollBar)sender;

                float fValue = 0;

                // Skips events where the new position equals the current Value, which happens for
                // events that do not move the thumb.
                if (bInitialize || (scrollbar.Value == e.NewValue))
                    return;

                switch (scrollbar.Name)
                {
                    case "sbGamma":
                        // Reflects the position before scaling: NewValue 0 gives gamma (60/20)+0.5
                        // = 3.5, NewValue 60 gives 0.5, and 40 gives 1.5.
                        fValue = (float)(((60 - e.NewValue) / 20.0) + 0.5);
                        Gamma = fValue;
                        break;
                    case "sbBrightness":
                        // Negates the position, so NewValue 30 gives brightness -30.
                        fValue = e.NewValue * -1;
                        Brightness = fValue;
                        break;
                    case "sbContrast":
                        // Reflects around 200, so NewValue 0 gives contrast 200 and NewValue 150
                        // gives 50.
                        fValue = (200 - (float)e.NewValue);
                        Contrast = fValue;
                        break;
                }
                // The preview flags differ from the ones trackBar_Scroll passes, and no text box
                // is updated here.
                UpdatePreview(DisplaySelection, true, false, false);
            }
            catch (Exception exp)
            {
                Services.Exception(exp);
            }
        }

        /// <summary>
        /// 雙擊彈出 Fullscreen 
        /// </summary>
        private void DisplaysColourForm_DoubleClick(object sender, EventArgs e)
        {
            // Logs the double click only when debug logging is on.
            if (Services.Debugging)
                Services.LogDebug("DisplaysColourForm_DoubleClick");

            //double click fullscreen to test 
            if (DisplaySelection == DisplaysColourSelection.Fullscreen3D)
            {
                // Takes focus before starting the full-screen process, and does this only when the
                // 3D full-screen target is selected.
                Focus();
                FullScreenRun();
            }
        }

        /// <summary>
        /// 執行 full screen
        /// </summary>
        private void FullScreenRun()
        {
            // Starts only one process: a second call does nothing until fullScreenProcess_Exited
            // clears the stored process.
            if (!FullScreenRunning())
            {
                ProcessStartInfo FullScreenStart = new ProcessStartInfo();
                FullScreenStart.FileName = @"App.exe";
                // Joins the arguments with no separators, for example handle 1234 and adapter "0"
                // give "/h1234/s10/d0"; the handle passed is this control's window handle.
                FullScreenStart.Arguments = string.Concat("/h", this.Handle.ToString(), "/s10/d", dbColour.CurrentAdapter);
                fullScreenProcess = Process.Start(FullScreenStart);
                // EnableRaisingEvents has to be true for Exited to fire, and Exited is what clears
                // the process field and allows a new start.
                fullScreenProcess.EnableRaisingEvents = true;
                fullScreenProcess.Exited += new EventHandler(fullScreenProcess_Exited);
            }
        }

        /// <summary>
        /// FullScreenRunning != null
        /// </summary>
        private bool FullScreenRunning()
        {
            // Reports only whether a process object is stored, not whether the process is still
            // alive.
            return fullScreenProcess != null;
        }

        /// <summary>
        /// Returns false, leaving the bitmap untouched, when any value is out of range or
        /// processing fails, and true after the lookup table has been applied.
        /// </summary>
        private unsafe bool UpdateBitmap(Bitmap bitmapSrc)
        {
            try
            {
                // Builds the table once and uses it for every channel byte, so the per-pixel work
                // is three table lookups.
                byte[] LUT = new byte[256];

                // Gamma 的值會在 0.5 和 3.5 之間
                if (Gamma < 0.5 || Gamma > 3.5)
                    return false;

                // Brightness 的值是在 -100 和 100 之間
                if (Brightness < -100 || Brightness > 100)
                    return false;

                // Contrast 的值是在 0 和 200 之間
                if (Contrast < 0 || Contrast > 200)
                return false;

                // Keeps gamma as it is; its reciprocal is the exponent below, so a gamma above 1
                // brightens the mid-tones.
                float valueGamma = Gamma;
                // Turns brightness -100 to 100 into a fraction -0.2 to 0.2, which becomes an
                // offset of about -51 to 51 once multiplied by 255.
                float valueBrightness = (float)(Brightness * 0.002);
                // Turns contrast 0 to 200 into a multiplier from 0.5 to 1.5; 100 gives exactly
                // 1.0.
                float valueContrast = (float)(Contrast * 0.005 + 0.5);

                // Holds the intermediate value for each table entry.
                double dCalValue = 0;

                for (int i = 0; i < 256; i++)
                {
                    // Gamma is applied first, capped at 255; with gamma 2.0, i = 128 gives 255 *
                    // sqrt(128/255) + 0.5, about 181.2.
                    dCalValue = Math.Min(255, (255 * Math.Pow(((double)i / 255.0), 1.0 / valueGamma)) + 0.5);
                    // Contrast scales the gamma result and brightness adds an offset; with
                    // contrast 100 and brightness 0, 181.2 becomes 181.7.
                    dCalValue = (dCalValue * valueContrast) + valueBrightness * 255.0 + 0.5;
                    // Clamps to 0 to 255 and truncates, so the 181.7 from the example is stored as
                    // 181.
                    LUT[i] = (byte)Math.Min(255, Math.Max(0, dCalValue));
                }

                // Locks the whole image for reading and writing as 24bpp, so the loop below can
                // treat each pixel as three bytes.
                BitmapData bitmapData = bitmapSrc.LockBits(new Rectangle(0, 0, bitmapSrc.Width, bitmapSrc.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

                // Stride is the number of bytes in one row of the image.  For high performace, 
                // the old C trick to convert 2D to 1D is to combine y * width + x.  
                //
                // In our case we have no width, although we have a number of bytes per row, thus the stride.
                int PixelSize = 3;
                // Stride can be larger than width * 3 because rows are padded, so it is read from
                // the locked data instead of being computed.
                int stride = bitmapData.Stride;

                // have to typecast in C# to use pointer                
                System.IntPtr Scan0 = bitmapData.Scan0;
                // The pointer starts at the first byte of the top row and is moved by hand below.
                byte* p = (byte*)(void*)Scan0;
                
                // 計算 padding
                // In bitmap images, each row has to be a multiple of 4 Bytes wide.  
                // Thus if we have a 3x3 bitmap, we have to add a padding of 3 bytes 
                // to each row so that we have a 12 byte wide bitmap.  
                //
                // So to get from one column to the next, we MUST account for this padding, also this padding
                // must also exist at the end of the bitmap.
                //
                // Example: We have a 3x3 bitmap, each pixel is represented as a byte.  However, we 
                // have to account for 4 byte row boundaries, thus each row has a padding of 3 bytes.
                // 
                // 1 2 3 * * *
                // 4 5 6 * * *
                // 7 8 9 * * *

                int nOffset = stride - bitmapSrc.Width * PixelSize;

                // Processes the image row by row, pixel by pixel, in place.
                for (int y = 0; y < bitmapSrc.Height; y++)
                {
                    // Visits each pixel of the current row.
                    for (int x = 0; x < bitmapSrc.Width; x++)
                    {
                        // Image must be 24bits per pixel, or this shortcut is not possible.
                        p[2] = LUT[p[2]];
                        // The three channels share one table, so all of them receive the same
                        // gamma, contrast and brightness curve.
                        p[1] = LUT[p[1]];
                        // Rewrites the byte at offset 0 of the pixel through the same table.
                        p[0] = LUT[p[0]];

                        // move 3 bytes to next pixel position
                        p += PixelSize;
                    }

                    // Skips the padding at the end of the row; for example a width of 3 with
                    // stride 12 skips 12 - 9 = 3 bytes.
                    p += nOffset;
                }

                // Unlocks to commit the changes; the unlock is inside the try block and is not
                // reached when processing throws.
                bitmapSrc.UnlockBits(bitmapData);
            }
            catch (Exception exp)
            {
                // Reports the error and returns false.
                Services.Exception(exp);
                // A failure returns false; the success result is set only after the unlock.
                return false;
            }       

            // Returns true once the table has been applied and the bitmap unlocked.
            return true;
        }

        /// <summary>
        /// split strSplit to Array
        /// </summary>
        private string[] Split(string strSplit, string delimiter)
        {
            // Each character of delimiter counts as a separator on its own, not the whole string.
            char[] separators = delimiter != null ? delimiter.ToCharArray() : null;
            // Stays null when either input is null, and that null is returned.
            string[] parts = null;
            // count is the maximum number of parts asked for in each Split call.
            int count = 0;
           
            // Both inputs must be non-null before any splitting happens.
            if (strSplit != null && delimiter != null)
            {
                // Exceptions are logged through Services.LogError and not passed on.
                try
                {
                    // Calls Split with a growing limit until the limit exceeds the number of
                    // parts: for "a,b" the limits 0, 1 and 2 give 0, 1 and 2 parts, and limit 3
                    // still gives 2, which ends the loop.
                    while (true)
                    {
                        // Empty entries are kept, so "a,,b" gives three parts.
                        parts = strSplit.Split(separators, count);
                        // Ends once the limit is above the number of parts produced, meaning the
                        // string is fully split.
                        if (count > parts.Length)
                            break;
                        
                        // Raises the limit by one for the next call.
                        count++;
                    }
                }
                catch (Exception e)               
                {
                    // On failure, parts keeps the result of the last call that succeeded.
                    Services.LogError(string.Concat("Split :", e.Message));
                }
            }
            // Returns the complete split, or null for null input.
            return parts;
        }

        /// <summary>
        /// full screen process結束時觸動
        /// </summary>
        private void fullScreenProcess_Exited(object sender, EventArgs e)
        {
            // Releases the process object and clears the field, which lets FullScreenRun start a
            // new process.
            fullScreenProcess.Close();
            // Clearing the field is what makes FullScreenRunning report false.
            fullScreenProcess = null;
        }

        /// <summary>
        /// 取得3DPreview Box
        /// </summary>
        public System.Windows.Forms.PictureBox  ColourPreview3D
        {
            // Gives outside code access to the 3D preview picture box.
            get {
                // Returns the picture box itself.
                return pbPreview3D;
            }
        }

        /// <summary>
        /// Gamma
        /// 在顯示器或印中掃描重現影像需要進行轉換的非線性属性。型式為浮點數(float)。
        /// </summary>
        public float Gamma
        {
            // Reads from the block matching DisplaySelection; for any target other than Desktop
            // the FullScreen3D block is read.
            get {
                SDisplaysColour S = dbColour.sAspect as SDisplaysColour;

                // Stays 1 when the current mode matches none of the cases.
                float fValue = 1;

                // The desktop target uses ColourModeDesktop to choose the channel.
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        // AllChannel and SingleChannel both read the red control, so the red value
                        // stands for all channels in those modes.
                        case ColourMode.AllChannel:
                        case ColourMode.SingleChannel:                            
                            fValue = S.Desktop.GammaRedControl.T;
                            break;
                        // Green mode reads the green gamma.
                        case ColourMode.GreenChannel:
                            fValue = S.Desktop.GammaGreenControl.T;
                            break;
                        // Blue mode reads the blue gamma.
                        case ColourMode.BlueChannel:
                            fValue = S.Desktop.GammaBlueControl.T;
                            break;
                    }
                }
                else
                {
                    // Other targets are read according to ColourMode3D.
                    switch (ColourMode3D)
                    {
                        // As on the desktop, AllChannel and SingleChannel both read the red 3D
                        // control.
                        case ColourMode.AllChannel:
                        case ColourMode.SingleChannel:                            
                            fValue = S.FullScreen3D.GammaRedControl.T;
                            break;
                        // Green mode reads the 3D green gamma.
                        case ColourMode.GreenChannel:
                            fValue = S.FullScreen3D.GammaGreenControl.T;
                            break;
                        // Blue mode reads the 3D blue gamma.
                        case ColourMode.BlueChannel:
                            fValue = S.FullScreen3D.GammaBlueControl.T;                            
                            break;
                    }
                }
                // Returns the chosen channel's value or the default of 1.
                return fValue;
            }
            // The setter writes to the same block and channel that the getter reads from, except
            // in AllChannel mode.
            set {
                // S is used for direct single-channel writes; AllChannel writes go through the
                // aspect interface instead.
                SDisplaysColour S = dbColour.sAspect as SDisplaysColour;

                // The target is chosen by DisplaySelection again, so the setter and the getter
                // agree on which block is used.
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    // The desktop channel is chosen by ColourModeDesktop.
                    switch (ColourModeDesktop)
                    {
                        // In AllChannel mode the value goes to SetAllChannel with the name
                        // "Gamma", not to the fields directly.
                        case ColourMode.AllChannel:
                            ((dbColour.sAspect.iAspect as IAspect_DisplaysColour)).SetAllChannel(DisplaysColourSelection.Desktop, "Gamma", value);
                            break;
                        // SingleChannel writes only the red control, the one the getter reads in
                        // that mode.
                        case ColourMode.SingleChannel:
                            S.Desktop.GammaRedControl.T = value;                            
                            break;
                        // Green mode writes the green gamma.
                        case ColourMode.GreenChannel:
                            S.Desktop.GammaGreenControl.T = value;
                            break;
                        // Blue mode writes the blue gamma.
                        case ColourMode.BlueChannel:
                            S.Desktop.GammaBlueControl.T = value;
                            break;
                    }
                }
                else
                {
                    // Non-desktop targets write into FullScreen3D according to ColourMode3D.
                    switch (ColourMode3D)
                    {
                        // AllChannel hands the value to SetAllChannel for the 3D target.
                        case ColourMode.AllChannel:
                            ((dbColour.sAspect.iAspect as IAspect_DisplaysColour)).SetAllChannel(DisplaysColourSelection.Fullscreen3D, "Gamma", value);
                            break;
                        // SingleChannel writes only the red 3D control.
                        case ColourMode.SingleChannel:
                            S.FullScreen3D.GammaRedControl.T = value;
                            break;
                        // Green mode writes the 3D green gamma.
                        case ColourMode.GreenChannel:
                            S.FullScreen3D.GammaGreenControl.T = value;
                            break;
                        // Blue mode writes the 3D blue gamma.
                        case ColourMode.BlueChannel:
                            S.FullScreen3D.GammaBlueControl.T = value;                            
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Brightness
        /// 亮度會區分紅色通道、藍色通道及綠色通道設定。
        /// </summary>
        public float Brightness
        {
            // Follows the same block and channel choice as Gamma, but reads the brightness
            // controls.
            get {
                SDisplaysColour S = dbColour.sAspect as SDisplaysColour;
                // Stays 1 when no mode case matches.
                float fValue = 1;

                // The desktop target is chosen by DisplaySelection.
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        // AllChannel and SingleChannel both read red brightness.
                        case ColourMode.AllChannel:
                        case ColourMode.SingleChannel:                            
                            fValue = S.Desktop.BrightnessRedControl.T;
                            break;
                        // Green mode reads green brightness.
                        case ColourMode.GreenChannel:
                            fValue = S.Desktop.BrightnessGreenControl.T;
                            break;
                        // Blue mode reads blue brightness.
                        case ColourMode.BlueChannel:
                            fValue = S.Desktop.BrightnessBlueControl.T;
                            break;
                    }
                }
                else
                {
                    // Other targets read the 3D brightness according to ColourMode3D.
                    switch (ColourMode3D)
                    {
                        // Both modes read red brightness in the 3D block.
                        case ColourMode.AllChannel:
                        case ColourMode.SingleChannel:                           
                            fValue = S.FullScreen3D.BrightnessRedControl.T;
                            break;
                        // Green mode reads the 3D green brightness.
                        case ColourMode.GreenChannel:
                            fValue = S.FullScreen3D.BrightnessGreenControl.T;
                            break;
                        // Blue mode reads the 3D blue brightness.
                        case ColourMode.BlueChannel:
                            fValue = S.FullScreen3D.BrightnessBlueControl.T;                            
                            break;
                    }
                }
                // Returns the value chosen above.
                return fValue;
            }
            // Writes brightness to the same place the getter reads from, or through SetAllChannel.
            set {
                // S is used for the single-channel writes below.
                SDisplaysColour S = dbColour.sAspect as SDisplaysColour;

                // DisplaySelection chooses between the desktop and 3D branches.
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    // The desktop channel is chosen by ColourModeDesktop.
                    switch (ColourModeDesktop)
                    {
                        // AllChannel hands the value to SetAllChannel under the name "Brightness".
                        case ColourMode.AllChannel:
                            ((dbColour.sAspect.iAspect as IAspect_DisplaysColour)).SetAllChannel(DisplaysColourSelection.Desktop, "Brightness", value);
                            break;
                        // SingleChannel writes only red brightness.
                        case ColourMode.SingleChannel:
                            S.Desktop.BrightnessRedControl.T = value;                            
                            break;
                        // Green mode writes green brightness.
                        case ColourMode.GreenChannel:
                            S.Desktop.BrightnessGreenControl.T = value;
                            break;
                        // Blue mode writes blue brightness.
                        case ColourMode.BlueChannel:
                            S.Desktop.BrightnessBlueControl.T = value;
                            break;
                    }
                }
                else
                {
                    // Non-desktop targets write according to ColourMode3D.
                    switch (ColourMode3D)
                    {
                        // AllChannel hands the value to SetAllChannel for the 3D target.
                        case ColourMode.AllChannel:
                            ((dbColour.sAspect.iAspect as IAspect_DisplaysColour)).SetAllChannel(DisplaysColourSelection.Fullscreen3D, "Brightness", value);
                            break;
                        // SingleChannel writes only the 3D red brightness.
                        case ColourMode.SingleChannel:
                            S.FullScreen3D.BrightnessRedControl.T = value;
                            break;
                        // Green mode writes the 3D green brightness.
                        case ColourMode.GreenChannel:
                            S.FullScreen3D.BrightnessGreenControl.T = value;
                            break;
                        // Blue mode writes the 3D blue brightness.
                        case ColourMode.BlueChannel:
                            S.FullScreen3D.BrightnessBlueControl.T = value;                            
                            break;
                    }
                }
            }
        }
    }
}
