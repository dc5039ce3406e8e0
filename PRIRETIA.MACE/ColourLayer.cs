/*
 * Adjusts the primary display's brightness, contrast and gamma through whichever colour aspect the
 * graphics caste offers, preferring DisplaysColour2 over DisplaysColour. It also swaps in a
 * separate set of those values while a process named ehshell runs. The constructor subscribes to
 * caste changes, calls Refresh to pick the aspect and set m_iDispVer, then starts a 500 ms poll.
 * Each getter and setter branches on m_iDispVer and converts between the caller's scale and the
 * aspect's raw values, and Apply then calls the caste component's Apply. Change notices replace
 * the cached structures only when they are newer, and Disconnect removes the subscriptions and
 * stops the poll.
 */
using System;
using System.Diagnostics;
using Microsoft.Win32;

using VELVIVEX;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;

namespace PRIRETIA.MACE
{
    /// <summary>
    /// Receives change notices for both the graphics caste and the colour aspect through one
    /// delegate, and owns the poll that switches colour sets while ehshell runs.
    /// </summary>
    public class ColourLayer : BaseLayer, IObserveCasteValueChanges, IObserveAspectValueChanges, IObserveValueChanges
    {
        /// <summary>
        /// Under the current user, this key holds two sets of values, each the caller's scale times
        /// 100, truncated to an integer: Orig* holds the values from before ehshell started, and
        /// Bright, Contrast and Gamma hold the values from the last ehshell session.
        /// </summary>
        private const string m_szRegKey = @"Software\PRIRETIA Technologies\Multimedia\MCE\Color";
        /// <summary>
        /// Polls for ehshell; it is created last in the constructor and disposed by Disconnect.
        /// </summary>
        private System.Threading.Timer m_Timer;

        public ColourLayer(IComponent runtime)
            : base(runtime)
        {
            m_Timer = null;
            m_DispFeat = null;
            m_DispFeat3D = null;
            m_iDispAspect = null;
            m_SDispAspect = null;
            m_DispFeat2 = null;
            m_iDispAspect2 = null;
            m_SDispAspect2 = null;
            m_iDispVer = 0;
            notifyCasteValueChanges = null;
            notifyAspectValueChanges = null;
            m_bAspect2Registered = false;
            m_bAspect1Registered = false;
            m_bEHShellActive = false;

            // instantiate caste call backs
            this.notifyCasteValueChanges = new NotifyCCAA(new ValueChanges(this).NotifyValueChanges);
            // Subscribed before Refresh, which reads this same caste to find the colour aspects.
            m_SGraphicCaste.ICaste.ValueChanges += this.notifyCasteValueChanges;

            // instantiate aspect call backs
            this.notifyAspectValueChanges = this.notifyCasteValueChanges;

            // go get the info after the aspect layer has been instantiated
            Refresh();

            // start timer
            System.Threading.TimerCallback timerDelegate = new System.Threading.TimerCallback(TimerCallback);
            // The first tick comes after 500 ms, then one every 500 ms, on a thread-pool thread;
            // the state argument is this layer, which the static callback casts back.
            m_Timer = new System.Threading.Timer(timerDelegate, this, 500, 500);
        }

        /// <summary>
        /// Unsubscribes and stops the poll if Disconnect was not already called.
        /// </summary>
        ~ColourLayer()
        {
            Disconnect();
        }

        /// <summary>
        /// Acts only on transitions: on the first tick that finds ehshell, it stores the current
        /// values as Orig* and loads the session values; on the first tick after ehshell is gone,
        /// it stores the session values and restores Orig*.
        /// </summary>
        private static void TimerCallback(Object state)
        {
            ColourLayer dispLayer = state as ColourLayer;

            // Any process with this name counts; the number of instances does not matter.
            Process[] ehshell = Process.GetProcessesByName("ehshell");
            if (ehshell.Length > 0)
            {
                // The flag makes the swap happen once per run of ehshell rather than on every
                // tick.
                if (false == dispLayer.m_bEHShellActive)
                {
                    dispLayer.m_bEHShellActive = true;
                    RegistryKey key = Registry.CurrentUser.CreateSubKey(m_szRegKey);
                    if (key != null)
                    {
                        // For example, a brightness of 50.257 is stored as 5025; the cast drops
                        // the fraction.
                        key.SetValue("OrigBright", new IntPtr((int)(dispLayer.getBrightness() * 100)));
                        key.SetValue("OrigContrast", new IntPtr((int)(dispLayer.getContrast() * 100)));
                        key.SetValue("OrigGamma", new IntPtr((int)(dispLayer.getGamma() * 100)));
                        {
                            // A missing value leaves that setting unchanged; a stored 5000 becomes
                            // setBrightness(50).
                            Object valueObj = key.GetValue("Bright");
                            if (valueObj != null)
                            {
                                int valueInt = Int32.Parse((string)valueObj);
                                dispLayer.setBrightness((float)valueInt / 100);
                            }
                        }

                        {
                            Object valueObj = key.GetValue("Contrast");
                            if (valueObj != null)
                            {
                                int valueInt = Int32.Parse((string)valueObj);
                                dispLayer.setContrast((float)valueInt / 100);
                            }
                        }

                        {
                            Object valueObj = key.GetValue("Gamma");
                            if (valueObj != null)
                            {
                                int valueInt = Int32.Parse((string)valueObj);
                                dispLayer.setGamma((float)valueInt / 100);
                            }
                        }

                        key.Close();
                        dispLayer.Apply();
                    }
                }

                // While ehshell is running, this return keeps the tick from reaching the restore
                // branch below.
                return;
            }

            // no process
            if (dispLayer.m_bEHShellActive)
            {
                // Clearing the flag first means the next ehshell start will save and load the
                // values again.
                dispLayer.m_bEHShellActive = false;
                RegistryKey key = Registry.CurrentUser.CreateSubKey(m_szRegKey);
                if (key != null)
                {
                    // The values chosen during the session are kept here so the next session
                    // starts from them.
                    key.SetValue("Bright", new IntPtr ((int)(dispLayer.getBrightness() * 100)));
                    key.SetValue("Contrast", new IntPtr((int)(dispLayer.getContrast() * 100)));
                    key.SetValue("Gamma", new IntPtr((int)(dispLayer.getGamma() * 100)));
                    {
                        Object valueObj = key.GetValue("OrigBright");
                        if (valueObj != null)
                        {
                            int valueInt = Int32.Parse((string)valueObj);
                            dispLayer.setBrightness((float)valueInt / 100);
                        }
                    }

                    {
                        Object valueObj = key.GetValue("OrigContrast");
                        if (valueObj != null)
                        {
                            int valueInt = Int32.Parse((string)valueObj);
                            dispLayer.setContrast((float)valueInt / 100);
                        }
                    }

                    {
                        Object valueObj = key.GetValue("OrigGamma");
                        if (valueObj != null)
                        {
                            int valueInt = Int32.Parse((string)valueObj);
                            dispLayer.setGamma((float)valueInt / 100);
                        }
                    }

                    dispLayer.Apply();
                    key.Close();
                }
            }
        }
		/// <summary>
		/// Does nothing when Refresh found no colour aspect; setters only write the request, and
		/// this call passes it on through the caste's component.
		/// </summary>
		public void Apply()
		{
			if( m_iDispVer == 0 )
				return;
			m_SGraphicCaste.IComponent.Apply();
		}

        /// <summary>
        /// Discards a pending request by copying each control's current value C into its target T
        /// and sending the structure back; it does nothing when m_iDispVer is 0.
        /// </summary>
        public void Cancel()
        {
            if (m_iDispVer == 1)
            {
                // These are the nine desktop controls: gamma, brightness and contrast, each for
                // red, green and blue.
                m_DispFeat.GammaRedControl.T = m_DispFeat.GammaRedControl.C;
                m_DispFeat.GammaGreenControl.T = m_DispFeat.GammaGreenControl.C;
                m_DispFeat.GammaBlueControl.T = m_DispFeat.GammaBlueControl.C;
                m_DispFeat.BrightnessRedControl.T = m_DispFeat.BrightnessRedControl.C;
                m_DispFeat.BrightnessGreenControl.T = m_DispFeat.BrightnessGreenControl.C;
                m_DispFeat.BrightnessBlueControl.T = m_DispFeat.BrightnessBlueControl.C;
                m_DispFeat.ContrastRedControl.T = m_DispFeat.ContrastRedControl.C;
                m_DispFeat.ContrastGreenControl.T = m_DispFeat.ContrastGreenControl.C;
                m_DispFeat.ContrastBlueControl.T = m_DispFeat.ContrastBlueControl.C;

                // The full-screen 3D controls are reset the same way, because the version 1
                // setters write to both selections.
                m_DispFeat3D.GammaRedControl.T = m_DispFeat3D.GammaRedControl.C;
                m_DispFeat3D.GammaGreenControl.T = m_DispFeat3D.GammaGreenControl.C;
                m_DispFeat3D.GammaBlueControl.T = m_DispFeat3D.GammaBlueControl.C;
                m_DispFeat3D.BrightnessRedControl.T = m_DispFeat3D.BrightnessRedControl.C;
                m_DispFeat3D.BrightnessGreenControl.T = m_DispFeat3D.BrightnessGreenControl.C;
                m_DispFeat3D.BrightnessBlueControl.T = m_DispFeat3D.BrightnessBlueControl.C;
                m_DispFeat3D.ContrastRedControl.T = m_DispFeat3D.ContrastRedControl.C;
                m_DispFeat3D.ContrastGreenControl.T = m_DispFeat3D.ContrastGreenControl.C;
                m_DispFeat3D.ContrastBlueControl.T = m_DispFeat3D.ContrastBlueControl.C;

                // Put hands the edited structure back to the aspect; preview is then switched on
                // for both desktop and 3D.
                m_iDispAspect.Put(m_SDispAspect);
                m_iDispAspect.PreviewDesktop = true;
                m_iDispAspect.Preview3D = true;
            }
            else if (m_iDispVer == 2)
            {
                // The second generation keeps the desktop's colour as one value and has no
                // full-screen 3D colour or preview: the request goes back to the current value.
                m_DispFeat2.Control.Requested = m_DispFeat2.Control.Current;
                m_iDispAspect2.Put(m_SDispAspect2);
            }
        }

        /// <summary>
        /// Only the red channel is read, since the setters write the same value to all three
        /// channels; (C + 100) / 2 maps C = -100 to 0, C = 0 to 50 and C = 100 to 100, and 0 is
        /// returned when no aspect is available.
        /// </summary>
        public float getBrightness()
        {
            if (m_iDispVer == 1)
            {
                return ((m_DispFeat.BrightnessRedControl.C + 100.0f) / 2.0f);
            }
            else if (m_iDispVer == 2)
            {
                return ((m_DispFeat2.Control.Current.Brightness_Red + 100.0f) / 2.0f);
            }
            
			return 0.0f;
        }

        public int setBrightness(float fVal)
        {
            // This is the inverse of getBrightness: 50 gives 0, and 75 gives 50.
            float target = fVal * 2.0f - 100.0f;
            if (m_iDispVer == 1)
            {
                // Sets every channel of the named property on both the desktop and full-screen 3D
                // selections, so getBrightness and Cancel see them in step.
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.Desktop, "Brightness", target);
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.FullScreen3D, "Brightness", target);
                m_iDispAspect.PreviewDesktop = true;
                m_iDispAspect.Preview3D = true;
            }
            else if (m_iDispVer == 2)
            {
                // From the aspect's present structure: the notice of an earlier Put, which may come
                // later, is then no newer than the cache and leaves this request in it.
                AspectValue2Changes(m_iDispAspect2.Get() as SAspect);
                // The Requested setting is read, changed for all three channels and assigned back
                // before Put sends it.
                ColourSetting colour = m_DispFeat2.Control.Requested;
                colour.Brightness_Red = colour.Brightness_Green = colour.Brightness_Blue = target;
                m_DispFeat2.Control.Requested = colour;
                m_iDispAspect2.Put(m_SDispAspect2);
            }
            else
                return 0;

            // 1 means a colour aspect took the request; 0 means m_iDispVer was 0 and nothing was
            // written.
            return 1;
        }

        public float getGamma()
        {
            if (m_iDispVer == 1)
            {
                // (C - 0.5) / 3 * 100 maps C = 0.5 to 0 and C = 3.5 to 100; C = 1.0 gives about
                // 16.67.
                return ((m_DispFeat.GammaRedControl.C - 0.5f) / 3.0f * 100.0f);
            }
            else if (m_iDispVer == 2)
            {
                return ((m_DispFeat2.Control.Current.Gamma_Red - 0.5f) / 3.0f * 100.0f);
            }
            
			return 0.0f;
        }

        public int setGamma(float fVal)
        {
            // This is the inverse of getGamma: 16.67 gives about 1.0, and 100 gives 3.5.
            float target = fVal / 100.0f * 3.0f + 0.5f;
            if (m_iDispVer == 1)
            {
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.Desktop, "Gamma", target);
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.FullScreen3D, "Gamma", target);
                m_iDispAspect.PreviewDesktop = true;
                m_iDispAspect.Preview3D = true;
            }
            else if (m_iDispVer == 2)
            {
                // Uses the same refresh-then-edit order as setBrightness, so the request builds on
                // the aspect's present structure.
                AspectValue2Changes(m_iDispAspect2.Get() as SAspect);
                ColourSetting colour = m_DispFeat2.Control.Requested;
                colour.Gamma_Red = colour.Gamma_Green = colour.Gamma_Blue = target;
                m_DispFeat2.Control.Requested = colour;
                m_iDispAspect2.Put(m_SDispAspect2);
            }
            else
                return 0;

            return 1;
        }

        public float getContrast()
        {
            if (m_iDispVer == 1)
            {
                // The int cast drops the fraction, so C = 101 reads as 50, and setContrast(50)
                // then requests 100.
                return (int)(m_DispFeat.ContrastRedControl.C / 2.0f);
            }
            else if (m_iDispVer == 2)
            {
                return (int)(m_DispFeat2.Control.Current.Contrast_Red / 2.0f);
            }
            
			return 0.0f;
        }

        public int setContrast(float fVal)
        {
            // Contrast is stored at twice the caller's scale: 50 becomes 100.
            float target = fVal * 2.0f;
            if (m_iDispVer == 1)
            {
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.Desktop, "Contrast", target);
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.FullScreen3D, "Contrast", target);
                m_iDispAspect.PreviewDesktop = true;
                m_iDispAspect.Preview3D = true;
            }
            else if (m_iDispVer == 2)
            {
                AspectValue2Changes(m_iDispAspect2.Get() as SAspect);
                ColourSetting colour = m_DispFeat2.Control.Requested;
                colour.Contrast_Red = colour.Contrast_Green = colour.Contrast_Blue = target;
                m_DispFeat2.Control.Requested = colour;
                m_iDispAspect2.Put(m_SDispAspect2);
            }
            else
                return 0;

            return 1;
        }

        /// <summary>
        /// Called by the constructor and whenever a newer caste arrives; it looks up both colour
        /// aspects on the primary display and sets m_iDispVer to 2, 1 or 0.
        /// </summary>
        protected void Refresh()
        {
            IGraphicsCaste psGraphicCaste = m_SGraphicCaste.ICaste as IGraphicsCaste;

            // Both are cleared so that an aspect missing from the new caste is not kept from the
            // old one.
            m_SDispAspect = null;
            m_SDispAspect2 = null;
            // legacy, choose either one and preview
            m_SDispAspect = psGraphicCaste.GetSAspect(psGraphicCaste.GetPrimary(), "DisplaysColour") as SDisplaysColour;
            m_SDispAspect2 = psGraphicCaste.GetSAspect(psGraphicCaste.GetPrimary(), "DisplaysColour2") as SDisplaysColour2;
            
            // When both aspects exist, the second generation is used and the first is never
            // subscribed.
            if (m_SDispAspect2 != null)
            {
                // try new aspect
                m_iDispAspect2 = m_SDispAspect2.IAspect as IAspect_DisplaysColour2;
                // The flag keeps a repeated Refresh from adding a second handler to this aspect.
                if (!m_bAspect2Registered)
                {
                    m_iDispAspect2.ValueChanges += this.notifyAspectValueChanges;
                    m_bAspect2Registered = true;
                }

                m_DispFeat2 = m_SDispAspect2.Desktop;
                m_iDispVer = 2;
            }
            else if (m_SDispAspect != null)
            {
                // try old aspect
                m_iDispAspect = m_SDispAspect.IAspect as IAspect_DisplaysColour;
                if (!m_bAspect1Registered)
                {
                    m_iDispAspect.ValueChanges += this.notifyAspectValueChanges;
                    m_bAspect1Registered = true;
                }

                // Preview is switched on for both desktop and 3D up front, matching what the
                // version 1 setters do.
                m_iDispAspect.PreviewDesktop = m_iDispAspect.Preview3D = true;
                m_DispFeat = m_SDispAspect.Desktop;
                m_DispFeat3D = m_SDispAspect.FullScreen3D;
                m_iDispVer = 1;
            }
            else
            {
                // not supported
                m_iDispVer = 0;
            }
        }

        /// <summary>
        /// Stops the shell poll, unsubscribes the caste handler and whichever aspect handler Refresh
        /// registered, then clears the flag so a repeated call does nothing further. The finalizer
        /// calls it too.
        /// </summary>
        public void Disconnect()
        {
            if (m_Timer != null)
                m_Timer.Dispose();
            m_Timer = null;

            if (notifyCasteValueChanges != null)
                m_SGraphicCaste.ICaste.ValueChanges -= this.notifyCasteValueChanges;
            notifyCasteValueChanges = null;

            // Checked in the order Refresh prefers, so at most one aspect handler is removed per
            // call.
            if (m_SDispAspect2 != null && this.m_bAspect2Registered)
            {
                m_iDispAspect2.ValueChanges -= this.notifyAspectValueChanges;
                this.m_bAspect2Registered = false;
            }
            else if (m_SDispAspect != null && this.m_bAspect1Registered)
            {
                m_iDispAspect.ValueChanges -= this.notifyAspectValueChanges;
                this.m_bAspect1Registered = false;
            }

            notifyAspectValueChanges = null;
        }


        /// <summary>
        /// Callback function called when the caste of this GraphicsLayer has changed
        /// </summary>
        /// <param name="newSCaste"> The new Caste </param>
        public virtual void NotifyeeCasteValueChanges(SCaste newSCaste)
        {
            if (newSCaste == null)
                return;

            // A notice that is not newer than the cached caste is ignored, so an older one cannot
            // roll back the state.
            if (newSCaste.IsNewerThan(m_SGraphicCaste))
            {
                // get the pieces that this aspect layer needs for display information
                m_SGraphicCaste = (newSCaste as SGraphicsCaste);
                Refresh();
            }
        }

        /// <summary>
        /// Callback function called when the aspect of this GraphicsLayer has changed
        /// </summary>
        /// <param name="newSAspect"> The new Aspect </param>
        public virtual void NotifyeeAspectValueChanges(SAspect newSAspect)
        {
            if (newSAspect == null)
                return;

            // call appropriate version
            if (m_SDispAspect2 != null)
            {
                // Routing follows whichever structure Refresh found, version 2 first, as in the
                // getters and setters.
                AspectValue2Changes(newSAspect);
            }
            else if (m_SDispAspect != null)
            {
                AspectValueChanges(newSAspect);
            }
        }

        /// <summary>
        /// The caste's and the colour aspect's change notifications, handed to the callbacks above.
        /// </summary>
        public void NotifyeeValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // One delegate serves both subscriptions, so the structure's runtime type decides
            // which callback runs.
            if (newSCCAA is SCaste)
                NotifyeeCasteValueChanges(newSCCAA as SCaste);
            else
                NotifyeeAspectValueChanges(newSCCAA as SAspect);
        }

        private void AspectValueChanges(SAspect newSAspect)
        {
            // A newer structure replaces the cache, and both feature references are re-pointed to
            // it, because the getters and Cancel read from those references.
            SDisplaysColour newSotherAspect = newSAspect as SDisplaysColour;
            if (newSotherAspect.IsNewerThan(m_SDispAspect))
            {
                m_SDispAspect = newSotherAspect;
                m_DispFeat = m_SDispAspect.Desktop;
                m_DispFeat3D = m_SDispAspect.FullScreen3D;
            }
        }

        private void AspectValue2Changes(SAspect newSAspect)
        {
            // The setters also call this with the aspect's Get() result, so the same newer-than
            // check guards both paths.
            SDisplaysColour2 newSotherAspect = newSAspect as SDisplaysColour2;
            if (newSotherAspect.IsNewerThan(m_SDispAspect2))
            {
                m_SDispAspect2 = newSotherAspect;
                m_DispFeat2 = m_SDispAspect2.Desktop;
            }
        }

        /// <summary>
        /// Desktop colour controls for version 1, taken from m_SDispAspect.
        /// </summary>
        private VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.SDisplaysColourFeature m_DispFeat;
        /// <summary>
        /// Full-screen 3D controls for version 1, kept in step with the desktop by the setters and
        /// Cancel.
        /// </summary>
        private VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.SDisplaysColourFeature m_DispFeat3D;
        IAspect_DisplaysColour m_iDispAspect;
        SDisplaysColour m_SDispAspect;

        /// <summary>
        /// Desktop feature for version 2; its Control holds the Current and Requested settings.
        /// </summary>
        private DisplaysColour2_Feature m_DispFeat2;
        IAspect_DisplaysColour2 m_iDispAspect2;
        SDisplaysColour2 m_SDispAspect2;

        /// <summary>
        /// 0 means no colour aspect, 1 means DisplaysColour and 2 means DisplaysColour2; only
        /// Refresh sets it.
        /// </summary>
        int m_iDispVer;

        /// <summary>
        /// Whether the previous tick found ehshell, so that only a change in that state triggers a
        /// swap.
        /// </summary>
        bool m_bEHShellActive;

        // call back
        private NotifyCCAA notifyCasteValueChanges;
        /// <summary>
        /// Holds the same delegate as the caste subscription; Disconnect clears it after
        /// unsubscribing.
        /// </summary>
        private NotifyCCAA notifyAspectValueChanges;

        /// <summary>
        /// Set when Refresh adds the handler to the version 2 aspect, and cleared when Disconnect
        /// removes it.
        /// </summary>
        private bool m_bAspect2Registered;
        /// <summary>
        /// Set when Refresh adds the handler to the version 1 aspect, and cleared when Disconnect
        /// removes it.
        /// </summary>
        private bool m_bAspect1Registered;

        // end class
    }
}
