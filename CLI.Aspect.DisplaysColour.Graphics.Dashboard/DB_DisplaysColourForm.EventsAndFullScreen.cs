/*
 * Handles the events of the display colour control and runs a separate full-screen preview
 * process. Combo-box, scroll-bar and reset handlers turn user input into Gamma, Brightness,
 * Contrast and colour-mode settings, and they send all-channel values through iRTAspect.
 * UpdateBitmap builds a 256-entry lookup table from those settings and applies it to every pixel
 * of a 24-bit bitmap. FullScreenRun starts the preview program and passes it this control's window
 * handle. WndProc then receives that program's window handle, which KillFullScreen and
 * SetFullscreenFocus use. The shared field fullScreenProcess is the only record of the child: it
 * is set on launch and cleared on exit, on kill or on a closed message.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    internal sealed partial class DB_DisplaysColourForm : UserControl
    {
        /// <summary>
        /// Shared handler for the three combo boxes, dispatched on the control's Name, so renaming
        /// a control in the designer silently stops its case from running.
        /// </summary>
        private void ComboBox_Changed(object sender, EventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // While bArrangeUI is set, selection changes are ignored, so indexes set by code
            // during arrangement do not run the logic below.
            if (bArrangeUI)
                return;

            try
            {
                ComboBox comboBox = sender as ComboBox;

                switch (comboBox.Name)
                {
                    case "cbDisplaySelection":
                        // Don't need to do anything if the user is selecting the same
                        // Display Selection
                        if ((int)DisplaySelection != cbDisplaySelection.SelectedIndex)
                        {
                            // The enum is cast straight from SelectedIndex, so the combo item
                            // order must match the DisplaysColourSelection values.
                            DisplaySelection = (DisplaysColourSelection)cbDisplaySelection.SelectedIndex;

                            this.ArrangeUI(true);
                        }
                        break;
                    case "cbColourModeSelection3D":
                        // Don't need to do anything if the user is selecting the same
                        // Colour Mode 3D
                        if ((int)ColourMode3D != cbColourModeSelection3D.SelectedIndex)
                        {
                            // Switching to all channels is the only case that may prompt: the
                            // warning shows only if it has not been suppressed and
                            // IsAllChannelSettingChanged reports a difference.
                            if (cbColourModeSelection3D.SelectedIndex == (int)ColourMode.Allchannels)
                            {

                                    if ((false == bHideWarning) && IsAllChannelSettingChanged())
                                    {
                                        WarningDlg = new DisplaysColourWarningDlg(this.bHideWarning);
                                        WarningDlg.ShowDialog(this);

                                        // The dialog's checkbox state is copied back so a user who
                                        // ticks it is not asked again.
                                        bHideWarning = WarningDlg.bHideWarning;

                                        if (WarningDlg.DialogResult == System.Windows.Forms.DialogResult.OK)
                                        {
                                            ColourMode3D = (ColourMode)cbColourModeSelection3D.SelectedIndex;

                                            // bChangingValue is true only for the three
                                            // SetAllChannel calls and is reset straight after
                                            // them.
                                            this.bChangingValue = true;
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Gamma", this.AllChannelGamma3D);
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Brightness", this.AllChannelBrightness3D);
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Contrast", this.AllChannelContrast3D);
                                            this.bChangingValue = false;
                                        }
                                        else
                                        {
                                            // Cancelling puts the old index back, which raises
                                            // this event again. The index then equals
                                            // ColourMode3D, so the inequality check above stops
                                            // any further work.
                                            cbColourModeSelection3D.SelectedIndex = (int)ColourMode3D;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        ColourMode3D = (ColourMode)cbColourModeSelection3D.SelectedIndex;

                                        if (this.IsAllChannelSettingChanged())
                                        {
                                            this.bChangingValue = true;
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Gamma", this.AllChannelGamma3D);
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Brightness", this.AllChannelBrightness3D);
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Contrast", this.AllChannelContrast3D);
                                            this.bChangingValue = false;
                                            // When all-channel values were pushed, this branch
                                            // leaves without calling ArrangeUI or UpdatePreview.
                                            break;
                                        }
                                        else
                                        {
                                            ArrangeUI(false);
                                            UpdatePreview(DisplaySelection, false, false, true);
                                        }
                                    }
                            }
                            else
                            {
                                ColourMode ColourModeOld = ColourMode3D;

                                ColourMode3D = (ColourMode)cbColourModeSelection3D.SelectedIndex;

                                this.ArrangeUI(false);
                                // The third argument is true unless the mode being left was all
                                // channels. For example, Red to Green passes true, but Allchannels
                                // to Red passes false.
                                this.UpdatePreview(DisplaySelection, false, (ColourMode.Allchannels != ColourModeOld), true);
                            }
                        }
                        break;
                    case "cbColourModeSelectionDesktop":
                        // Don't need to do anything if the user is selecting the same
                        // Colour Mode Desktop
                        if ((int)ColourModeDesktop != cbColourModeSelectionDesktop.SelectedIndex)
                        {
                            // Same flow as the 3D case, but it reads and writes the Desktop colour
                            // mode and the Desktop all-channel values.
                            if (cbColourModeSelectionDesktop.SelectedIndex == (int)ColourMode.Allchannels)
                            {

                                    if ((false == bHideWarning) && IsAllChannelSettingChanged())
                                    {
                                        WarningDlg = new DisplaysColourWarningDlg(this.bHideWarning);
                                        WarningDlg.ShowDialog(this);

                                        bHideWarning = WarningDlg.bHideWarning;

                                        if (WarningDlg.DialogResult == System.Windows.Forms.DialogResult.OK)
                                        {
                                            ColourModeDesktop = (ColourMode)cbColourModeSelectionDesktop.SelectedIndex;

                                            this.bChangingValue = true;
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Gamma", this.AllChannelGammaDesktop);
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Brightness", this.AllChannelBrightnessDesktop);
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Contrast", this.AllChannelContrastDesktop);
                                            this.bChangingValue = false;
                                        }
                                        else
                                        {
                                            cbColourModeSelectionDesktop.SelectedIndex = (int)ColourModeDesktop;
                                        }
                                    }
                                    else
                                    {
                                        ColourModeDesktop = (ColourMode)cbColourModeSelectionDesktop.SelectedIndex;

                                        if (this.IsAllChannelSettingChanged())
                                        {
                                            this.bChangingValue = true;
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Gamma", this.AllChannelGammaDesktop);
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Brightness", this.AllChannelBrightnessDesktop);
                                            this.iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Contrast", this.AllChannelContrastDesktop);
                                            this.bChangingValue = false;
                                        }
                                        else
                                        {
                                            this.ArrangeUI(false);
                                            this.UpdatePreview(DisplaySelection, false, false, true);
                                        }
                                    }
                            }
                            else
                            {
                                ColourMode ColourModeOld = ColourModeDesktop;

                                ColourModeDesktop = (ColourMode)cbColourModeSelectionDesktop.SelectedIndex;

                                this.ArrangeUI(false);
                                this.UpdatePreview(DisplaySelection, false, (ColourMode.Allchannels != ColourModeOld), true);
                            }
                        }
                        break;
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Each click steps to the next image in the list and wraps to the first. With three images
        /// the index goes 0, 1, 2, 0.
        /// </summary>
        private void pbPreviewDesktop_Click(object sender, EventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            
            numImage++;
            if (numImage >= imgDesktopPreview.Images.Count)
            {
                numImage = 0;
            }

            pbPreviewDesktop.Image = imgDesktopPreview.Images[numImage];
        }

        private void ResetButton_Click(object sender, EventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            
            try
            {
                Button button = sender as Button;

                // Buttons whose Name matches no case are ignored.
                switch (button.Name)
                {
                    case "bResetGamma":
                        this.Reset(ResetType.CurrentGamma);
                        break;
                    case "bResetBrightness":
                        this.Reset(ResetType.CurrentBrightness);
                        break;
                    case "bResetContrast":
                        this.Reset(ResetType.CurrentContrast);
                        break;
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        private void scrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            
            try
            {
                ScrollBar sb = sender as ScrollBar;
                float newValue = 0;

                // Don't need to do any work if the setting has not changed
                if (bArrangeUI || sb.Value == e.NewValue)
                    return;

                switch (sb.Name)
                {
                    case "sbGamma":
                        // The bar position maps linearly to gamma: position 0 gives 3.5, 30 gives
                        // 2.0 and 60 gives 0.5, so positions 0 to 60 cover the 0.5 to 3.5 range
                        // that UpdateBitmap accepts.
                        newValue = (float)((60 - e.NewValue) / 20.0 + .5); // with the roundoff factor in for the rounding (upwards)
                        Gamma = newValue;
                        break;

                    case "sbBrightness":
                        // Brightness is the negated bar position, so position 40 gives -40.
                        newValue = e.NewValue * -1;
                        Brightness = newValue;
                        break;

                    case "sbContrast":
                        // Contrast is 200 minus the position, so position 50 gives 150.
                        newValue = 200 - e.NewValue;
                        Contrast = newValue;
                        break;
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }


        private void pbPreview3D_DoubleClick(object sender, EventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
       
            // Does nothing if a full-screen process is already tracked.
            FullScreenRun();
       }

        // Update the bitmap given the selected options
        private bool UpdateBitmap(Bitmap bitmapSrc)
        {
            // Returns false without changing the bitmap when any setting is outside its accepted
            // range. Otherwise the bitmap is changed in place.
            try
            {
                byte[] modification = new byte[256];
                float g, b, c;
                DisplaysColourSelection SavedSelection = DisplaySelection;

                // The selection is switched to FullScreen3D while Gamma, Brightness and Contrast
                // are read, then put back to the saved value below.
                DisplaySelection = 
                    DisplaysColourSelection.FullScreen3D;

                if (0.5 > this.Gamma || 3.5 < this.Gamma)
                {
                    return false;
                }

                if (-100 > this.Brightness || this.Brightness > 100)
                {
                    return false;
                }

                if (0 > this.Contrast || this.Contrast > 200)
                {
                    return false;
                }

                g = this.Gamma;
                // Brightness from -100 to 100 becomes an offset from -0.2 to 0.2 of full scale,
                // which is -51 to 51 levels after multiplying by 255.
                b = (float)(this.Brightness * .002);
                // Contrast from 0 to 200 becomes a multiplier from 0.5 to 1.5, so 100 gives 1.0.
                c = (float)(this.Contrast * .005 + .5);
                // Force MRU selection
                this.DisplaySelection =
                        SavedSelection;

                for (int i = 0; i < 256; i++)
                {
                    // Gamma correction first, then contrast and brightness, each rounded by adding
                    // 0.5 and capped at 255. With gamma 1, brightness 0 and contrast 100, input
                    // 128 gives 128.5, then 129.0, stored as 129.
                    double dResult = Math.Min(255, 255.0 * Math.Pow((i / 255.0), 1 / g) + .5);
                    dResult = Math.Min(255, (dResult * c) + (b * 255) + .5);

                    // Low brightness can push the result below zero, so it is clamped before the
                    // byte cast.
                    if (dResult < 0) { dResult = 0; }
                    modification[i] = (byte)dResult;
                }

                unsafe
                {
                    // The whole bitmap is locked as 24-bit RGB, so each pixel is three bytes,
                    // stored blue, green, red. The same table is used for all three channels.
                    System.Drawing.Imaging.BitmapData bitmapData = bitmapSrc.LockBits(new Rectangle(0, 0, bitmapSrc.Width, bitmapSrc.Height),
                        System.Drawing.Imaging.ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                    int stride = bitmapData.Stride;
                    IntPtr bitmapScan0 = bitmapData.Scan0;

                    byte* bitmapPointer = (byte*)(void*)bitmapScan0;
                    // Rows are padded to the stride. With a width of 5, the pixel data is 15
                    // bytes, the stride is 16 and the offset is 1 byte skipped at each row end.
                    int nOffset = stride - bitmapSrc.Width * 3;

                    for (int row = 0; row < bitmapSrc.Height; row++)
                    {
                        for (int column = 0; column < bitmapSrc.Width; column++)
                        {
                            bitmapPointer[2] = modification[bitmapPointer[2]];
                            bitmapPointer[1] = modification[bitmapPointer[1]];
                            bitmapPointer[0] = modification[bitmapPointer[0]];

                            bitmapPointer += 3;
                        }

                        bitmapPointer += nOffset;
                    }

                    // Unlocking writes the changed bytes back into the bitmap.
                    bitmapSrc.UnlockBits(bitmapData);
                }
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }

            return true;
        }

        /// <summary>
        /// Calls String.Split with a growing maximum count until the count exceeds the pieces
        /// returned, then returns the last result. For "a,b" with "," the counts 0 to 3 give [],
        /// ["a,b"], ["a","b"], ["a","b"], and the loop stops at 3 with ["a","b"].
        /// </summary>
        private string[] Split(string strSplit, string delimiter)
        {
            char[] delimiterArray = delimiter.ToCharArray();
            string[] temp = null;
            int count = 0;

            // Returns null when strSplit or delimiter is null. A Split error is logged, and the
            // last array produced, if any, is returned.
            if (strSplit != null && delimiter != null)
            {
                try
                {
                    while (true)
                    {
                        temp = strSplit.Split(delimiterArray, count);
                        if (count > temp.Length)
                        {
                            break;
                        }
                        count++;
                    }
                }
                catch (Exception exception)
                {
                    Services.LogError("Split :" + exception.Message);
                }
            }

            return temp;
        }

 
        /// <summary>
        /// Reports only whether a process reference is held. The Exited handler, KillFullScreen and
        /// the closed message in WndProc clear that reference.
        /// </summary>
        private bool FullScreenRunning()
        {            
            if (fullScreenProcess == null)
                return false;
            
            return true;
      }


        public void FullScreenRun()
        {  
            if (!FullScreenRunning())
            {
                // A null program path, which means no Radeon3D aspect was found, leaves nothing
                // started.
                FullscreenApp = GetFullScreenApp();
                if (FullscreenApp != null)
                {
                    pathCurrent = System.IO.Directory.GetCurrentDirectory();

                    // The working directory is moved to pathACE before the launch. The previous
                    // directory is kept in pathCurrent.
                    if (!pathCurrent.Equals(pathACE))
                    {
                        System.IO.Directory.SetCurrentDirectory(pathACE);
                    }
                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    processInfo.FileName = FullscreenApp;

                    string arguments;
                    // run the child process with the parent window handle, the adapter index and the display device name
                    arguments = "/h" + this.Handle
                         + "/s10" + "/d" + iDBAspect.Adapter.SAdapter.Index
                        + "/a" + (iDBAspect.Adapter.SAdapter as SGraphicsAdapter).DispDeviceName;

                    processInfo.Arguments = arguments;

                    fullScreenProcess = Process.Start(processInfo);

                    // Exited is raised only when EnableRaisingEvents is true, and the handler then
                    // clears fullScreenProcess so a later double-click can start a new preview.
                    fullScreenProcess.EnableRaisingEvents = true;
                    fullScreenProcess.Exited += new System.EventHandler(fullScreenProcess_Exited);
                    
                }
             }
         }

        private string GetFullScreenApp()
        {
            string retVal = null;          

            // The Radeon3D aspect lookup is cached in sRadeon3D after the first call that finds
            // it.
            if (sRadeon3D == null)
            {
                sRadeon3D = iDBAspect.Adapter.SAdapter.IAdapter.GetSAspect("Radeon3D") as SRadeon3D;
            }

            if (sRadeon3D != null)
            {
                // The Radeon3D state names no preview program of its own any more, so the full-screen
                // preview is the default one.
                retVal = fullscreenAppDefault;
             }

            return retVal;

        }

        private void fullScreenProcess_Exited(object sender, EventArgs e)
        {
            // The field is read once into a local, so the object closed is the same one checked
            // for null. The field is then cleared in every case.
            Process process = fullScreenProcess;
            if (process != null)
            {
                process.Close();
            }
            fullScreenProcess = null;
        }


        public void KillFullScreen()
        {
            try
            {
                bool processKilled = FullScreenRunning();
                if (processKilled)
                {
                    // A polite shutdown is tried first, and only if the full-screen window has
                    // reported its handle through WndProc.
                    if (!wndFullscreen.Equals(IntPtr.Zero))
                    {
                        User32API.PostMessage(wndFullscreen, 2 /* WM_DESTROY */, 0, 0);
                        User32API.PostMessage(wndFullscreen, User32API.WM_QUIT, 0, 0);
                    }
                    fullScreenProcess.Refresh();
                    // The process gets up to one second to exit before it is forcibly killed.
                    bool exited = fullScreenProcess.WaitForExit(1000);
                    if ((!exited) && (!fullScreenProcess.Equals(null)))
                    {
                        fullScreenProcess.Kill();
                    }
                    if (fullScreenProcess != null)
                    {
                        fullScreenProcess.Close();
                        fullScreenProcess = null;
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged, not rethrown, so Dispose goes on to dispose components even
                // if stopping the child fails.
                Services.Exception(e);
            }
        }

        public void SetFullscreenFocus()
        {
            // Nothing can be focused until WndProc has received the full-screen window handle.
            if (wndFullscreen.Equals(IntPtr.Zero))
                return;

            //Return if already the foreground window...
            if (wndFullscreen == User32API.GetForegroundWindow())
                return;

            //Reset our focus to the full screen
            IntPtr idTargetThread = User32API.GetWindowThreadProcessId(User32API.GetForegroundWindow(), IntPtr.Zero);
            // idTargetThread is the thread of the current foreground window, and idCurrentThread
            // is the thread owning the full-screen window.
            IntPtr idCurrentThread = User32API.GetWindowThreadProcessId(wndFullscreen, IntPtr.Zero);

            if (idTargetThread != idCurrentThread)
            {
                // Attaching the two threads' input states lets SetForegroundWindow and SetFocus
                // act across threads. They are detached again straight after.
                User32API.AttachThreadInput(idTargetThread, idCurrentThread, 1);
                User32API.SetForegroundWindow(wndFullscreen);
                User32API.SetFocus(wndFullscreen);
                User32API.AttachThreadInput(idTargetThread, idCurrentThread, 0);
            }
            else
            {
                User32API.SetForegroundWindow(wndFullscreen);
                User32API.SetFocus(wndFullscreen);
            }
        }
       
        protected override void WndProc(ref Message aMessage)
        {
            try
            {
                // Just save the window handle as it comes back to us --
                // as the full screen will start sending messages to us when we are done...
                if (User32API.WM_USER + 8 == aMessage.Msg)
                {
                    // A WM_USER + 8 message carries the full-screen window handle in WParam. The
                    // handle is saved for KillFullScreen and for focusing.
                    wndFullscreen = (IntPtr)aMessage.WParam;

                    // Set Focus
                    SetFullscreenFocus();
                }

                if (WM_FULLSCREEN_CLOSED == aMessage.Msg)
                {
                    if (fullScreenProcess != null)
                    {
                        // On the closed message the reference is dropped without calling Close,
                        // which allows a new launch.
                        fullScreenProcess = null;
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
            // Default processing always runs, even for the two messages handled above and after
            // any logged error.
            base.WndProc(ref aMessage);
        }

        protected override void Dispose(bool disposing)
        {
  
            if (!disposed)
            {
                // The flag is set first, so a repeated Dispose does nothing and the event handlers
                // throw ObjectDisposedException from now on.
                disposed = true;
                try
                {
                    if (disposing)
                    {
                        // The user selection is saved and the form is cleaned up before the
                        // full-screen child is stopped and the components are released.
                        this.SetUserSelection();
                        this.CleanUp();
                        KillFullScreen();
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    // The base control is disposed even if any step above throws.
                    base.Dispose(disposing);
                }
            }
        }

        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            
            if (nodeToShow == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // The aspect interfaces come from the node's root and must be in place before Populate
            // and DBAspectConnect, which run after the control is shown.
            iDBAspect = nodeToShow.Root.IDBAspect;


            // iRTAspect is null if the aspect does not implement IAspect_DisplaysColour.
            iRTAspect = (iDBAspect.SAspect.IAspect as IAspect_DisplaysColour);

            this.nodeToShow = nodeToShow;

            base.Show();
            Populate(iDBAspect.SAspect);
            this.DBAspectConnect(this.iDBAspect);
        }
        
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            
            if (nodeToHide == null)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // Only CleanUp runs. The base Hide is never called, so the control stays visible.
            CleanUp();
            // Never Hide - Just do the form clean up
        }
        
    }
}
