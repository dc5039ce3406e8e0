/*
 * Lets the colour dashboard control read and write the gamma, brightness and contrast values held
 * in sDisplaysColour for two targets, Desktop and FullScreen3D, each with red, green and blue
 * controls. Reads go straight to the stored T members. A single-channel write updates one T and
 * then Puts the whole sDisplaysColour back through its IAspect, while an all-channel write is
 * handed to iRTAspect.SetAllChannel with the target and a property name. The showing flag doubles
 * as the connection state: DBAspectConnect sets it and subscribes to the dashboard aspect's
 * ValueChanges, DBAspectDisconnect clears it and unsubscribes, and SetDefaults and
 * AspectValueChanges act only while it is set. CleanUp detaches by clearing the references and
 * disconnecting if still connected.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX;                                        
using VELVIVEX.CLI;                                    
using VELVIVEX.CLI.Foundation;                         
using VELVIVEX.CLI.Foundation.Clients;                
                                                      
                                                         
using VELVIVEX.LOG.Foundation;                         

using VELVIVEX.CLI.Component.Dashboard.Shared; 
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared; 

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
	/// <summary>
	/// Client for the DisplaysColour Aspect
	/// </summary>
	internal sealed partial class DB_DisplaysColourForm : UserControl
	{

        /// <summary>
        /// Reset to default button
        /// </summary>
        internal void SetDefaults()
        {
            // Checked before anything else, so a disposed control throws even when it is not
            // showing.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            // When not connected the call does nothing at all: no values change, nothing is Put
            // and bAllViewsUpdateNeeded is left as it was.
            if (showing)
            {
                // bChangingValue is raised for the whole reset and lowered only after the Put
                // below, so anything that checks it during these writes and the Put sees it set.
                bChangingValue = true;
                // Set all the values back to the defaults
                // put the aspect. This will trigger the remaining part of the GUI to update.
                Boolean bPut = false;
                // Each of the 18 checks below (nine for FullScreen3D, then nine for Desktop:
                // gamma, brightness and contrast for red, green and blue) copies D into T only
                // when they differ and records that in bPut. For example, if only
                // Desktop.ContrastBlueControl has T 80 and D 100, just that T becomes 100, bPut is
                // true and one Put follows; if every pair already matches, no Put is made.
                if (this.sDisplaysColour.FullScreen3D.GammaRedControl.T != this.sDisplaysColour.FullScreen3D.GammaRedControl.D)
                {
                    this.sDisplaysColour.FullScreen3D.GammaRedControl.T = this.sDisplaysColour.FullScreen3D.GammaRedControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.FullScreen3D.GammaGreenControl.T != this.sDisplaysColour.FullScreen3D.GammaGreenControl.D)
                {
                    this.sDisplaysColour.FullScreen3D.GammaGreenControl.T = this.sDisplaysColour.FullScreen3D.GammaGreenControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.FullScreen3D.GammaBlueControl.T != this.sDisplaysColour.FullScreen3D.GammaBlueControl.D)
                {
                    this.sDisplaysColour.FullScreen3D.GammaBlueControl.T = this.sDisplaysColour.FullScreen3D.GammaBlueControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.FullScreen3D.BrightnessRedControl.T != this.sDisplaysColour.FullScreen3D.BrightnessRedControl.D)
                {
                    this.sDisplaysColour.FullScreen3D.BrightnessRedControl.T = this.sDisplaysColour.FullScreen3D.BrightnessRedControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.FullScreen3D.BrightnessGreenControl.T != this.sDisplaysColour.FullScreen3D.BrightnessGreenControl.D)
                {
                    this.sDisplaysColour.FullScreen3D.BrightnessGreenControl.T = this.sDisplaysColour.FullScreen3D.BrightnessGreenControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.FullScreen3D.BrightnessBlueControl.T != this.sDisplaysColour.FullScreen3D.BrightnessBlueControl.D)
                {
                    this.sDisplaysColour.FullScreen3D.BrightnessBlueControl.T = this.sDisplaysColour.FullScreen3D.BrightnessBlueControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.FullScreen3D.ContrastRedControl.T != this.sDisplaysColour.FullScreen3D.ContrastRedControl.D)
                {
                    this.sDisplaysColour.FullScreen3D.ContrastRedControl.T = this.sDisplaysColour.FullScreen3D.ContrastRedControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.FullScreen3D.ContrastGreenControl.T != this.sDisplaysColour.FullScreen3D.ContrastGreenControl.D)
                {
                    this.sDisplaysColour.FullScreen3D.ContrastGreenControl.T = this.sDisplaysColour.FullScreen3D.ContrastGreenControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.FullScreen3D.ContrastBlueControl.T != this.sDisplaysColour.FullScreen3D.ContrastBlueControl.D)
                {
                    this.sDisplaysColour.FullScreen3D.ContrastBlueControl.T = this.sDisplaysColour.FullScreen3D.ContrastBlueControl.D;
                    bPut = true;
                }

                // Desktop target, in the same order as the FullScreen3D checks; bPut is shared, so
                // changes on either or both targets lead to a single Put.
                if (this.sDisplaysColour.Desktop.GammaRedControl.T != this.sDisplaysColour.Desktop.GammaRedControl.D)
                {
                    this.sDisplaysColour.Desktop.GammaRedControl.T = this.sDisplaysColour.Desktop.GammaRedControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.Desktop.GammaGreenControl.T != this.sDisplaysColour.Desktop.GammaGreenControl.D)
                {
                    this.sDisplaysColour.Desktop.GammaGreenControl.T = this.sDisplaysColour.Desktop.GammaGreenControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.Desktop.GammaBlueControl.T != this.sDisplaysColour.Desktop.GammaBlueControl.D)
                {
                    this.sDisplaysColour.Desktop.GammaBlueControl.T = this.sDisplaysColour.Desktop.GammaBlueControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.Desktop.BrightnessRedControl.T != this.sDisplaysColour.Desktop.BrightnessRedControl.D)
                {
                    this.sDisplaysColour.Desktop.BrightnessRedControl.T = this.sDisplaysColour.Desktop.BrightnessRedControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.Desktop.BrightnessGreenControl.T != this.sDisplaysColour.Desktop.BrightnessGreenControl.D)
                {
                    this.sDisplaysColour.Desktop.BrightnessGreenControl.T = this.sDisplaysColour.Desktop.BrightnessGreenControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.Desktop.BrightnessBlueControl.T != this.sDisplaysColour.Desktop.BrightnessBlueControl.D)
                {
                    this.sDisplaysColour.Desktop.BrightnessBlueControl.T = this.sDisplaysColour.Desktop.BrightnessBlueControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.Desktop.ContrastRedControl.T != this.sDisplaysColour.Desktop.ContrastRedControl.D)
                {
                    this.sDisplaysColour.Desktop.ContrastRedControl.T = this.sDisplaysColour.Desktop.ContrastRedControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.Desktop.ContrastGreenControl.T != this.sDisplaysColour.Desktop.ContrastGreenControl.D)
                {
                    this.sDisplaysColour.Desktop.ContrastGreenControl.T = this.sDisplaysColour.Desktop.ContrastGreenControl.D;
                    bPut = true;
                }
                if (this.sDisplaysColour.Desktop.ContrastBlueControl.T != this.sDisplaysColour.Desktop.ContrastBlueControl.D)
                {
                    this.sDisplaysColour.Desktop.ContrastBlueControl.T = this.sDisplaysColour.Desktop.ContrastBlueControl.D;
                    bPut = true;
                }

                // Something has changed, so store it
                if (bPut)
                {
                    // Sends the whole sDisplaysColour, with both targets, in one call rather than
                    // one Put per changed control.
                    this.sDisplaysColour.IAspect.Put(this.sDisplaysColour); 
                }
                bChangingValue = false;
                // Set even when nothing changed, so the views are marked for refresh after any
                // reset made while showing.
                bAllViewsUpdateNeeded = true;

            }
        }

        /// <summary>
        /// Connect to the Aspect
        /// </summary>
        /// <param name="myIDBAspect">The Aspect interface to use</param>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            // A null aspect goes to Services.ReportNullArgumentAndThrowException before the
            // showing flag is looked at.
            if (myIDBAspect == null)
            {
                Services.ReportNullArgumentAndThrowException(nameof(myIDBAspect));
            }
            
            // showing works as the connected flag: it is set here before subscribing, and a second
            // connect without a disconnect in between goes to the error path instead of adding the
            // handler twice.
            if (!this.showing)
            {
                this.showing = true;
                // The handler subscribed is DisplaysColourNotifyAspectValueChanges;
                // DBAspectDisconnect removes the same method, so the two must name the same
                // handler.
                myIDBAspect.ValueChanges += DisplaysColourNotifyAspectValueChanges;
            }
            else
            {
                // Reached on a connect while already showing; the handler is not added again.
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Disconnect from the Aspect
        /// </summary>
        /// <param name="myIDBAspect">The Aspect interface to use</param>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            // Same null rule as DBAspectConnect, applied before the connected state is checked.
            if (myIDBAspect == null)
            {
                Services.ReportNullArgumentAndThrowException(nameof(myIDBAspect));
            }
            // Only a connected control unsubscribes; showing is cleared first, so SetDefaults and
            // AspectValueChanges stop acting from here on.
            if (this.showing)
            {
                this.showing = false;
                myIDBAspect.ValueChanges -= DisplaysColourNotifyAspectValueChanges;
            }
            else
            {
                // Reached when disconnect is called while not showing, including a repeated
                // disconnect.
                Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// Called when the Aspect value changes.
        /// </summary>
        /// <param name="newSCCAA"></param>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // The as cast yields null both when newSCCAA is null and when it is some other SCCAA
            // type, and both cases end at the null check below.
            SAspect newSAspect = newSCCAA as SAspect;
            // The disposed check comes after the cast but before the null check, so a disposed
            // control throws ObjectDisposedException whatever it was sent.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                Services.ReportNullArgumentAndThrowException(nameof(newSAspect));
            }
            // While not connected the new value is ignored and the form keeps what it last showed.
            if (this.showing)
            {
                this.Populate(newSAspect); // Do not know what squeezing this value could do, so are updating the form.
            }
        }


        /// <summary>
        /// Clean up event.
        /// Allows this form to quit.
        /// Does not Dispose as there is not point
        /// </summary>
        private void CleanUp()
        {
            Hide();             // Make sure nothing gets changed by hiding it

            // Disconnect from the Output Aspect and existing observer
            sDisplaysColour = null;

            // Disconnect from the dashboard Aspect and existing observer
            IDBAspect myiDBAspect = iDBAspect;
            // iDBAspect is copied into myiDBAspect before being cleared, because
            // DBAspectDisconnect below still needs that aspect to remove the ValueChanges handler.
            iDBAspect = null;
            iRTAspect = null;
            nodeToShow = null;
            // Disconnect only if still connected, since DBAspectDisconnect takes its error path
            // when showing is already false; once it returns showing is false. If iDBAspect was
            // null while showing, DBAspectDisconnect takes its null-argument path instead.
            if (showing)
            {
                DBAspectDisconnect(myiDBAspect);
            }
        }

        /// <summary>
        /// Reads or writes the gamma for the target chosen by DisplaySelection: the Desktop
        /// controls when it equals Desktop, otherwise the FullScreen3D ones, with the channel taken
        /// from ColourModeDesktop or ColourMode3D respectively.
        /// </summary>
        public float Gamma
        {
            get
            {
                // Returned as is when the colour mode matches none of the cases below, so an
                // unhandled mode reads as 1.0 rather than failing.
                float gamma = 1.0f;
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        // In all-channel mode the red control's T is the value read for the three
                        // channels.
                        case ColourMode.Allchannels:
                        case ColourMode.Red:
                            gamma = sDisplaysColour.Desktop.GammaRedControl.T;
                            break;
                        case ColourMode.Green:
                            gamma = sDisplaysColour.Desktop.GammaGreenControl.T;
                            break;
                        case ColourMode.Blue:
                            gamma = sDisplaysColour.Desktop.GammaBlueControl.T;
                            break;
                    }
                }
                else
                {
                    // Any DisplaySelection other than Desktop lands here and reads the
                    // FullScreen3D controls.
                    switch (ColourMode3D)
                    {
                        case ColourMode.Allchannels:
                        case ColourMode.Red:
                            gamma = sDisplaysColour.FullScreen3D.GammaRedControl.T;
                            break;
                        case ColourMode.Green:
                            gamma = sDisplaysColour.FullScreen3D.GammaGreenControl.T;
                            break;
                        case ColourMode.Blue:
                            gamma = sDisplaysColour.FullScreen3D.GammaBlueControl.T;
                            break;
                    }
                }
                return gamma;
            }

            // Writes depend on the colour mode: a single channel sets that one T and Puts the
            // whole sDisplaysColour straight away, while all-channel mode is passed to
            // iRTAspect.SetAllChannel and does not touch sDisplaysColour here. For example,
            // Desktop with ColourModeDesktop Green and value 2.2 sets Desktop.GammaGreenControl.T
            // to 2.2 and then Puts; a mode that matches no case writes nothing.
            set
            {
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        case ColourMode.Allchannels:
                            // The string "Gamma" names the property for SetAllChannel; Brightness
                            // and Contrast pass their own names in the same position.
                            iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Gamma", value);
                            break;
                        case ColourMode.Red:
                            sDisplaysColour.Desktop.GammaRedControl.T = value;
                            // Every single-channel write Puts immediately, so each assignment to
                            // this property causes its own Put.
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Green:
                            sDisplaysColour.Desktop.GammaGreenControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Blue:
                            sDisplaysColour.Desktop.GammaBlueControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                    }
                }
                else
                {
                    switch (ColourMode3D)
                    {
                        case ColourMode.Allchannels:
                            // Passes FullScreen3D explicitly, matching the branch, rather than
                            // DisplaySelection itself.
                            iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Gamma", value);
                            break;
                        case ColourMode.Red:
                            sDisplaysColour.FullScreen3D.GammaRedControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Green:
                            sDisplaysColour.FullScreen3D.GammaGreenControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Blue:
                            sDisplaysColour.FullScreen3D.GammaBlueControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Brightness follows the same rules as Gamma, but for the brightness fields and
        /// "Brightness".
        /// </summary>
        public float Brightness
        {
            // Same target and channel choice as Gamma, over the brightness controls.
            get
            {
                // The local Brightness hides the property name inside this getter, so the
                // assignments below set the local, not the property; its 1.0 fallback matches
                // Gamma.
                float Brightness = 1.0f;
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        case ColourMode.Allchannels:
                        // As with Gamma, the red control is read in all-channel mode.
                        case ColourMode.Red:
                            Brightness = sDisplaysColour.Desktop.BrightnessRedControl.T;
                            break;
                        case ColourMode.Green:
                            Brightness = sDisplaysColour.Desktop.BrightnessGreenControl.T;
                            break;
                        case ColourMode.Blue:
                            Brightness = sDisplaysColour.Desktop.BrightnessBlueControl.T;
                            break;
                    }
                }
                else
                {
                    switch (ColourMode3D)
                    {
                        case ColourMode.Allchannels:
                        case ColourMode.Red:
                            Brightness = sDisplaysColour.FullScreen3D.BrightnessRedControl.T;
                            break;
                        case ColourMode.Green:
                            Brightness = sDisplaysColour.FullScreen3D.BrightnessGreenControl.T;
                            break;
                        case ColourMode.Blue:
                            Brightness = sDisplaysColour.FullScreen3D.BrightnessBlueControl.T;
                            break;
                    }
                }
                return Brightness;
            }

            // A single-channel write stores into one brightness T and Puts; all-channel mode calls
            // SetAllChannel with "Brightness" for the selected target.
            set
            {
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        case ColourMode.Allchannels:
                            iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Brightness", value);
                            break;
                        case ColourMode.Red:
                            sDisplaysColour.Desktop.BrightnessRedControl.T = value;
                            // Puts the whole sDisplaysColour, both targets included, after the one
                            // change.
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Green:
                            sDisplaysColour.Desktop.BrightnessGreenControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Blue:
                            sDisplaysColour.Desktop.BrightnessBlueControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                    }
                }
                else
                {
                    switch (ColourMode3D)
                    {
                        case ColourMode.Allchannels:
                            iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Brightness", value);
                            break;
                        case ColourMode.Red:
                            sDisplaysColour.FullScreen3D.BrightnessRedControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Green:
                            sDisplaysColour.FullScreen3D.BrightnessGreenControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Blue:
                            sDisplaysColour.FullScreen3D.BrightnessBlueControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Contrast follows the same rules as Gamma, but for the contrast fields and
        /// "Contrast".
        /// </summary>
        public float Contrast
        {
            get
            {
                // Contrast's fallback is 100.0, unlike the 1.0 used by Gamma and Brightness, when
                // no case matches; the local name again hides the property inside this getter.
                float Contrast = 100.0f;
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        // As with the other properties, the red control is read in all-channel
                        // mode.
                        case ColourMode.Allchannels:
                        case ColourMode.Red:
                            Contrast = sDisplaysColour.Desktop.ContrastRedControl.T;
                            break;
                        case ColourMode.Green:
                            Contrast = sDisplaysColour.Desktop.ContrastGreenControl.T;
                            break;
                        case ColourMode.Blue:
                            Contrast = sDisplaysColour.Desktop.ContrastBlueControl.T;
                            break;
                    }
                }
                else
                {
                    switch (ColourMode3D)
                    {
                        case ColourMode.Allchannels:
                        case ColourMode.Red:
                            Contrast = sDisplaysColour.FullScreen3D.ContrastRedControl.T;
                            break;
                        case ColourMode.Green:
                            Contrast = sDisplaysColour.FullScreen3D.ContrastGreenControl.T;
                            break;
                        case ColourMode.Blue:
                            Contrast = sDisplaysColour.FullScreen3D.ContrastBlueControl.T;
                            break;
                    }
                }
                return Contrast;
            }

            // Same write split as Gamma: one contrast T plus Put for a single channel,
            // SetAllChannel with "Contrast" for all channels.
            set
            {
                if (DisplaySelection == DisplaysColourSelection.Desktop)
                {
                    switch (ColourModeDesktop)
                    {
                        case ColourMode.Allchannels:
                            iRTAspect.SetAllChannel(DisplaysColourSelection.Desktop, "Contrast", value);
                            break;
                        case ColourMode.Red:
                            sDisplaysColour.Desktop.ContrastRedControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Green:
                            sDisplaysColour.Desktop.ContrastGreenControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Blue:
                            sDisplaysColour.Desktop.ContrastBlueControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                    }
                }
                else
                {
                    switch (ColourMode3D)
                    {
                        case ColourMode.Allchannels:
                            // FullScreen3D is passed explicitly here, as in the other properties'
                            // 3D branches.
                            iRTAspect.SetAllChannel(DisplaysColourSelection.FullScreen3D, "Contrast", value);
                            break;
                        case ColourMode.Red:
                            sDisplaysColour.FullScreen3D.ContrastRedControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Green:
                            sDisplaysColour.FullScreen3D.ContrastGreenControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                        case ColourMode.Blue:
                            sDisplaysColour.FullScreen3D.ContrastBlueControl.T = value;
                            sDisplaysColour.IAspect.Put(sDisplaysColour);
                            break;
                    }
                }
            }
        }

    } // class DB_DisplaysColourForm 

} // namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard 
