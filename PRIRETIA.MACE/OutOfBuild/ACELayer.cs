/*
 * Exposes a graphics runtime's colour settings and display mapping through simple float and int
 * calls, and swaps colour profiles as processes named ehshell start and stop. A 500 ms timer polls
 * for that process. When it appears, Init connects to the runtime and Refresh picks the colour
 * aspect version and active controller; current values are saved as originals and saved session
 * values are loaded. When it disappears, session values are stored and originals restored. The
 * colour methods branch on m_iDispVer and the display methods on m_ActiveController, which only
 * Refresh sets, so Init must run first.
 */
#define DEBUG

using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using Microsoft.Win32;


namespace PRIRETIA.MACE
{
    /// <summary>
    /// Autoroot class for handling ACE related.
    /// </summary>
    public class ACELayer:IObserveCasteValueChanges
    {

        /// <summary>
        /// Runs once, before the first instance is built or any static member is used, so that
        /// relative paths used later in the process resolve against the application's base folder
        /// rather than the launcher's working directory.
        /// </summary>
        static ACELayer()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }



        /// <summary>
        /// Object constructor.
        /// </summary>
        public ACELayer()
        {
            // The flag starts false, so a process already running when the object is built counts
            // as a fresh start on the first tick and triggers Init.
            m_bEHShellActive = false;

            // The timer first fires 500 ms after construction and then every 500 ms, passing this
            // instance as state. Its callbacks run on thread-pool threads, not the thread that
            // built the object.
            TimerCallback cb = new TimerCallback(TimerCallback);
            m_Timer = new System.Threading.Timer(cb, this, 500, 500); // run every 500 ms
         }

        /// <summary>
        /// Desktop and full-screen 3D colour features and the aspect interface for the first aspect
        /// version. They are used only while m_iDispVer is 1.
        /// </summary>
        private VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.SDisplaysColourFeature m_DispFeat=null;
        private VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.SDisplaysColourFeature m_DispFeat3D=null;
        private VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.IAspect_DisplaysColour m_iDispAspect=null;

        /// <summary>
        /// The same three references for the DisplaysColour2 aspect. They are used only while
        /// m_iDispVer is 2.
        /// </summary>
        private VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.SDisplaysColourFeature m_DispFeat2 = null;
        private VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.SDisplaysColourFeature m_DispFeat3D2 = null;
        private VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.IAspect_DisplaysColour2 m_iDispAspect2 = null;

        /// <summary>
        /// 0 means no colour aspect was found, 1 selects the DisplaysColour fields and 2 the
        /// DisplaysColour2 fields. Only Refresh assigns it, and every colour method returns early
        /// or returns 0 when it is 0.
        /// </summary>
        private int m_iDispVer = 0;

        /// <summary>
        /// The runtime connection and the cached graphics caste are filled lazily by Init. The
        /// adapter is taken from the caste by Refresh. The delegate is kept so Disconnect can
        /// remove the same instance it added.
        /// </summary>
        IComponent m_Runtime = null;
        SGraphicsAdapter m_GraphicAdapt = null;
        SGraphicsCaste m_SGraphicCaste = null;
        NotifyCaste notifyCasteValueChanges = null;

        /// <summary>
        /// Acts only on a change in whether the process is present, using m_bEHShellActive as the
        /// last seen state, so a steady state costs one process lookup per tick. The state is cast
        /// back to the owning instance.
        /// </summary>
        public static void TimerCallback(Object state)
        {
            ACELayer myObject = state as ACELayer;
            

            Process[] pname = Process.GetProcessesByName("ehshell");
            // The flag is set before Init and the registry work, so later ticks skip this branch
            // while the process keeps running.
            if (pname.Length > 0 && !myObject.m_bEHShellActive)
            {
                myObject.m_bEHShellActive = true;
                myObject.Init();
                // CreateSubKey opens the key under the current user, or creates it if it is
                // missing.
                RegistryKey newKey = Registry.CurrentUser.CreateSubKey(m_szRegKey);
                if (newKey != null)
                {
                    // Values are scaled by 100 and truncated to an integer. A brightness of 50.0
                    // is stored as 5000, and a gamma of 16.666 as 1666.
                    newKey.SetValue("OrigBright",new System.IntPtr( (int)(myObject.getBrightness()*100)));
                    newKey.SetValue("OrigContrast",new System.IntPtr((int)(myObject.getContrast()*100)));
                    newKey.SetValue("OrigGamma",new System.IntPtr((int)(myObject.getGamma()*100)));

                    // The originals are written before the saved session values are applied, so
                    // the exit branch can return to the settings in force before the process
                    // started. SetValue stores an IntPtr as text, which is why the reads cast to
                    // String and parse.
                    object val;
                    val = newKey.GetValue("Bright");
                    if (val != null)
                    {
                        // 5000 read back becomes 50.0 after the division. A non-numeric string
                        // here makes int.Parse throw inside the timer callback.
                        int iCurBright = int.Parse((String)val);
                        myObject.setBrightness((float)iCurBright/100.0f);
                    }

                    val = newKey.GetValue("Contrast");
                    if (val != null)
                    {
                        int iCurContrast = int.Parse((String)val);
                        myObject.setContrast((float)iCurContrast / 100.0f);
                    }

                    val = newKey.GetValue("Gamma");
                    if (val != null)
                    {
                        int iCurGamma = int.Parse((String)val);
                        myObject.setGamma((float)iCurGamma / 100.0f);
                    }

                    newKey.Close();
                    // Apply runs only after all three setters, so the staged values are committed
                    // in a single call.
                    myObject.Apply();
                }
            }
            else if(pname.Length ==0 && myObject.m_bEHShellActive)
            {
                myObject.m_bEHShellActive = false;

                RegistryKey newKey = Registry.CurrentUser.CreateSubKey(m_szRegKey);
                if (newKey != null)
                {
                    // The current values are saved before the originals are restored, so the next
                    // start reloads what was in effect when the process closed.
                    newKey.SetValue("Bright", new System.IntPtr((int)(myObject.getBrightness() * 100)));
                    newKey.SetValue("Contrast", new System.IntPtr((int)(myObject.getContrast() * 100)));
                    newKey.SetValue("Gamma", new System.IntPtr((int)(myObject.getGamma() * 100)));

                    object val;
                    val = newKey.GetValue("OrigBright");
                    if (val != null)
                    {
                        int iCurBright = int.Parse((String)val);
                        myObject.setBrightness((float)iCurBright / 100.0f);
                    }

                    val = newKey.GetValue("OrigContrast");
                    if (val != null)
                    {
                        int iCurContrast = int.Parse((String)val);
                        myObject.setContrast((float)iCurContrast / 100.0f);
                    }

                    val = newKey.GetValue("OrigGamma");
                    if (val != null)
                    {
                        int iCurGamma = int.Parse((String)val);
                        myObject.setGamma((float)iCurGamma / 100.0f);
                    }
                    // Here Apply runs before Close; the order does not matter because the values
                    // have already been read from the key.
                    myObject.Apply();

                    newKey.Close();
                }
            }


        }


        /// <summary>
        /// Commits staged colour values: for the active aspect version it copies each gamma,
        /// brightness and contrast channel's T into C on both the desktop and the full-screen 3D
        /// feature, then asks the component to apply. With no aspect (version 0) it returns before
        /// the component Apply.
        /// </summary>
        public void Apply()
        {
            if(m_iDispVer == 0)
                return;
            if(m_iDispVer == 1)
            {
                m_DispFeat.GammaRedControl.C = m_DispFeat.GammaRedControl.T;
                m_DispFeat.GammaGreenControl.C = m_DispFeat.GammaGreenControl.T;
                m_DispFeat.GammaBlueControl.C = m_DispFeat.GammaBlueControl.T;

                m_DispFeat.BrightnessRedControl.C = m_DispFeat.BrightnessRedControl.T;
                m_DispFeat.BrightnessGreenControl.C = m_DispFeat.BrightnessGreenControl.T;
                m_DispFeat.BrightnessBlueControl.C = m_DispFeat.BrightnessBlueControl.T;

                m_DispFeat.ContrastRedControl.C = m_DispFeat.ContrastRedControl.T;
                m_DispFeat.ContrastGreenControl.C = m_DispFeat.ContrastGreenControl.T;
                m_DispFeat.ContrastBlueControl.C = m_DispFeat.ContrastBlueControl.T;

                m_DispFeat3D.GammaRedControl.C = m_DispFeat3D.GammaRedControl.T;
                m_DispFeat3D.GammaGreenControl.C = m_DispFeat3D.GammaGreenControl.T;
                m_DispFeat3D.GammaBlueControl.C = m_DispFeat3D.GammaBlueControl.T;

                m_DispFeat3D.BrightnessRedControl.C = m_DispFeat3D.BrightnessRedControl.T;
                m_DispFeat3D.BrightnessGreenControl.C = m_DispFeat3D.BrightnessGreenControl.T;
                m_DispFeat3D.BrightnessBlueControl.C = m_DispFeat3D.BrightnessBlueControl.T;

                m_DispFeat3D.ContrastRedControl.C = m_DispFeat3D.ContrastRedControl.T;
                m_DispFeat3D.ContrastGreenControl.C = m_DispFeat3D.ContrastGreenControl.T;
                m_DispFeat3D.ContrastBlueControl.C = m_DispFeat3D.ContrastBlueControl.T;
            }
            else if(m_iDispVer == 2)
            {
                m_DispFeat2.GammaRedControl.C = m_DispFeat2.GammaRedControl.T;
                m_DispFeat2.GammaGreenControl.C = m_DispFeat2.GammaGreenControl.T;
                m_DispFeat2.GammaBlueControl.C = m_DispFeat2.GammaBlueControl.T;

                m_DispFeat2.BrightnessRedControl.C = m_DispFeat2.BrightnessRedControl.T;
                m_DispFeat2.BrightnessGreenControl.C = m_DispFeat2.BrightnessGreenControl.T;
                m_DispFeat2.BrightnessBlueControl.C = m_DispFeat2.BrightnessBlueControl.T;

                m_DispFeat2.ContrastRedControl.C = m_DispFeat2.ContrastRedControl.T;
                m_DispFeat2.ContrastGreenControl.C = m_DispFeat2.ContrastGreenControl.T;
                m_DispFeat2.ContrastBlueControl.C = m_DispFeat2.ContrastBlueControl.T;

                m_DispFeat3D2.GammaRedControl.C = m_DispFeat3D2.GammaRedControl.T;
                m_DispFeat3D2.GammaGreenControl.C = m_DispFeat3D2.GammaGreenControl.T;
                m_DispFeat3D2.GammaBlueControl.C = m_DispFeat3D2.GammaBlueControl.T;

                m_DispFeat3D2.BrightnessRedControl.C = m_DispFeat3D2.BrightnessRedControl.T;
                m_DispFeat3D2.BrightnessGreenControl.C = m_DispFeat3D2.BrightnessGreenControl.T;
                m_DispFeat3D2.BrightnessBlueControl.C = m_DispFeat3D2.BrightnessBlueControl.T;

                m_DispFeat3D2.ContrastRedControl.C = m_DispFeat3D2.ContrastRedControl.T;
                m_DispFeat3D2.ContrastGreenControl.C = m_DispFeat3D2.ContrastGreenControl.T;
                m_DispFeat3D2.ContrastBlueControl.C = m_DispFeat3D2.ContrastBlueControl.T;
            }


            // Reached for versions 1 and 2 only, and needs m_SGraphicCaste from Init.
            m_SGraphicCaste.iComponent.Apply(true, false);
        }

        /// <summary>
        /// Mirrors Apply in the other direction: it copies each channel's C back into TT on both
        /// features and turns both previews on, without calling the component. With version 0 it
        /// does nothing.
        /// </summary>
        public void Cancel()
        {
            if (m_iDispVer == 1)
            {
                m_DispFeat.GammaRedControl.TT = m_DispFeat.GammaRedControl.C;
                m_DispFeat.GammaGreenControl.TT = m_DispFeat.GammaGreenControl.C;
                m_DispFeat.GammaBlueControl.TT = m_DispFeat.GammaBlueControl.C;

                m_DispFeat.BrightnessRedControl.TT = m_DispFeat.BrightnessRedControl.C;
                m_DispFeat.BrightnessGreenControl.TT = m_DispFeat.BrightnessGreenControl.C;
                m_DispFeat.BrightnessBlueControl.TT = m_DispFeat.BrightnessBlueControl.C;

                m_DispFeat.ContrastRedControl.TT = m_DispFeat.ContrastRedControl.C;
                m_DispFeat.ContrastGreenControl.TT = m_DispFeat.ContrastGreenControl.C;
                m_DispFeat.ContrastBlueControl.TT = m_DispFeat.ContrastBlueControl.C;

                m_DispFeat3D.GammaRedControl.TT = m_DispFeat3D.GammaRedControl.C;
                m_DispFeat3D.GammaGreenControl.TT = m_DispFeat3D.GammaGreenControl.C;
                m_DispFeat3D.GammaBlueControl.TT = m_DispFeat3D.GammaBlueControl.C;

                m_DispFeat3D.BrightnessRedControl.TT = m_DispFeat3D.BrightnessRedControl.C;
                m_DispFeat3D.BrightnessGreenControl.TT = m_DispFeat3D.BrightnessGreenControl.C;
                m_DispFeat3D.BrightnessBlueControl.TT = m_DispFeat3D.BrightnessBlueControl.C;

                m_DispFeat3D.ContrastRedControl.TT = m_DispFeat3D.ContrastRedControl.C;
                m_DispFeat3D.ContrastGreenControl.TT = m_DispFeat3D.ContrastGreenControl.C;
                m_DispFeat3D.ContrastBlueControl.TT = m_DispFeat3D.ContrastBlueControl.C;

                m_iDispAspect.PreviewDesktop = true;
                m_iDispAspect.Preview3D = true;

            }
            else if (m_iDispVer == 2)
            {
                m_DispFeat2.GammaRedControl.TT = m_DispFeat2.GammaRedControl.C;
                m_DispFeat2.GammaGreenControl.TT = m_DispFeat2.GammaGreenControl.C;
                m_DispFeat2.GammaBlueControl.TT = m_DispFeat2.GammaBlueControl.C;

                m_DispFeat2.BrightnessRedControl.TT = m_DispFeat2.BrightnessRedControl.C;
                m_DispFeat2.BrightnessGreenControl.TT = m_DispFeat2.BrightnessGreenControl.C;
                m_DispFeat2.BrightnessBlueControl.TT = m_DispFeat2.BrightnessBlueControl.C;

                m_DispFeat2.ContrastRedControl.TT = m_DispFeat2.ContrastRedControl.C;
                m_DispFeat2.ContrastGreenControl.TT = m_DispFeat2.ContrastGreenControl.C;
                m_DispFeat2.ContrastBlueControl.TT = m_DispFeat2.ContrastBlueControl.C;

                m_DispFeat3D2.GammaRedControl.TT = m_DispFeat3D2.GammaRedControl.C;
                m_DispFeat3D2.GammaGreenControl.TT = m_DispFeat3D2.GammaGreenControl.C;
                m_DispFeat3D2.GammaBlueControl.TT = m_DispFeat3D2.GammaBlueControl.C;

                m_DispFeat3D2.BrightnessRedControl.TT = m_DispFeat3D2.BrightnessRedControl.C;
                m_DispFeat3D2.BrightnessGreenControl.TT = m_DispFeat3D2.BrightnessGreenControl.C;
                m_DispFeat3D2.BrightnessBlueControl.TT = m_DispFeat3D2.BrightnessBlueControl.C;

                m_DispFeat3D2.ContrastRedControl.TT = m_DispFeat3D2.ContrastRedControl.C;
                m_DispFeat3D2.ContrastGreenControl.TT = m_DispFeat3D2.ContrastGreenControl.C;
                m_DispFeat3D2.ContrastBlueControl.TT = m_DispFeat3D2.ContrastBlueControl.C;

                m_iDispAspect2.PreviewDesktop = true;
                m_iDispAspect2.Preview3D = true;
            }
        }

        /// <summary>
        /// Stops the shell poll and removes the same delegate instance that Init added, so it must
        /// follow an Init that subscribed.
        /// </summary>
        public void Disconnect()
        {
            // Disposing the timer stops further ticks, but a callback already running may still
            // finish.
            if (m_Timer != null)
                m_Timer.Dispose();
            m_Timer = null;
            m_SGraphicCaste.iCaste.CasteValueChanges -= notifyCasteValueChanges;
        }

        /// <summary>
        /// Rebuilds all cached state from the primary adapter of the current caste. Both aspects
        /// are looked up, and DisplaysColour2 wins when both are present. Turning Preview on is
        /// part of selecting an aspect.
        /// </summary>
        private void Refresh()
        {
                IGraphicsCaste pIGraphicsCaste = m_SGraphicCaste.iCaste as IGraphicsCaste;
                m_GraphicAdapt = pIGraphicsCaste.GetSAdapter(pIGraphicsCaste.GetPrimary()) as SGraphicsAdapter;

                SDisplaysColour displaysColour = pIGraphicsCaste.GetSAspect(pIGraphicsCaste.GetPrimary(), "DisplaysColour") as SDisplaysColour;
                SDisplaysColour2 displaysColour2 = pIGraphicsCaste.GetSAspect(pIGraphicsCaste.GetPrimary(), "DisplaysColour2") as SDisplaysColour2;

                if (displaysColour2 != null)
                {
                    m_iDispAspect2 = displaysColour2.iAspect as IAspect_DisplaysColour2;
                    m_iDispAspect2.Preview = true;
                    m_DispFeat2 = displaysColour2.Desktop;
                    m_DispFeat3D2 = displaysColour2.FullScreen3D;
                    m_iDispVer = 2;
                }
                else if(displaysColour != null)
                {
                    m_iDispAspect = displaysColour.iAspect as IAspect_DisplaysColour;
                    m_iDispAspect.Preview = true;
                    m_DispFeat = displaysColour.Desktop;
                    m_DispFeat3D = displaysColour.FullScreen3D;
                    m_iDispVer = 1;
                }
                else
                {
                    m_iDispVer = 0;
                }



                // The first controller is preferred whenever its current mapping list is
                // non-empty. If both lists are empty, the display methods that depend on the
                // controller return 0.
                if (m_GraphicAdapt.displaysManagerInfo.mapping.Control.C.firstController.Count > 0)
                    m_ActiveController = ContList.FIRST;
                else if (m_GraphicAdapt.displaysManagerInfo.mapping.Control.C.secondController.Count > 0)
                    m_ActiveController = ContList.SECOND;
                else
                    m_ActiveController = ContList.NONE;
        }


        /// <summary>
        /// Marks which controller list setPrimDisp edits and getDispStatus reads.
        /// </summary>
        private enum ContList{NONE, FIRST, SECOND};

        private ContList m_ActiveController = ContList.NONE;
        
        //returns 1 if success
        public int setPrimDisp(int iDispBit)
        {
            if(m_ActiveController == ContList.NONE)
                return 0;
            // The dirty mark is set before the validity checks, so it stays true even when the
            // method returns 0, until a caste notification clears it.
            m_bIsDirty = true;
            int ret = 0;
            int iselDispType = -1;
            if((iDispBit & 0x2) == 0x2)
                iselDispType = 0; // crt
            else if((iDispBit & 0x4) == 0x4)
                iselDispType = 1; // dvi
            else if((iDispBit & 0x8) == 0x8)
                iselDispType = 4; // hdmi
            else if((iDispBit & 0x10) == 0x10)
                iselDispType = 3; // lcd
            else if((iDispBit & 0x20) == 0x20)
                iselDispType = 2; // tv

            if(iselDispType == -1)
                return 0;

            DisplaysManagerInfo iDispMan = m_GraphicAdapt.displaysManagerInfo;
            System.Collections.ArrayList pAvailDisps = iDispMan.availableDisplays;
            // Each enabled display of the chosen type replaces the active controller's list and
            // triggers its own apply. If several match, the last one in availableDisplays ends up
            // mapped, and ret is 1 if any matched.
            for (int i = 0; i < pAvailDisps.Count; i++)
            {
                DISPLAYINFO tDI = pAvailDisps[i] as DISPLAYINFO;
                int iCurDispType = tDI.displayType;
                if(iCurDispType == iselDispType && tDI.displayStatus == true)
                {
                    // The target mapping is copied into L, edited there, then assigned back to T
                    // before applying.
                    m_GraphicAdapt.displaysManagerInfo.mapping.Control.L = m_GraphicAdapt.displaysManagerInfo.mapping.Control.T;
                    if(m_ActiveController == ContList.FIRST)
                    {
                        m_GraphicAdapt.displaysManagerInfo.mapping.Control.L.firstController.Clear();
                        m_GraphicAdapt.displaysManagerInfo.mapping.Control.L.firstController.Add(tDI.displayIndex);
                    }
                    else if(m_ActiveController == ContList.SECOND)
                    {
                        m_GraphicAdapt.displaysManagerInfo.mapping.Control.L.secondController.Clear();
                        m_GraphicAdapt.displaysManagerInfo.mapping.Control.L.secondController.Add(tDI.displayIndex);
                    }
                    m_GraphicAdapt.displaysManagerInfo.mapping.Control.T = m_GraphicAdapt.displaysManagerInfo.mapping.Control.L;
                    m_SGraphicCaste.iComponent.Apply(true, false);
                    ret = 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads only the red channel of the desktop feature and maps its range to 0 to 100. A C of
        /// -100 gives 0, 0 gives 50 and 100 gives 100. Version 0 returns 0.
        /// </summary>
        public float getBrightness()
        {
            if(m_iDispVer == 1)
                return ((m_DispFeat.BrightnessRedControl.C + 100f) / 2);
            else if(m_iDispVer == 2)
                return ((m_DispFeat2.BrightnessRedControl.C + 100f) / 2);
            else
                return 0;

        }
        //returns 1 if success
        public int setBrightness(float fVal)
        {
            // Inverse of getBrightness: 50 becomes 0 and 100 becomes 100. It is written to every
            // channel of both desktop and full-screen 3D, with preview on, but it is not committed
            // until Apply.
            float fNewVal = fVal*2-100;
            if(m_iDispVer == 1)
            {
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.aDESKTOP, "Brightness", fNewVal);
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.aFULLSCREEN3D, "Brightness", fNewVal);
                m_iDispAspect.PreviewDesktop = true;
                m_iDispAspect.Preview3D = true;
            }
            else if (m_iDispVer == 2)
            {
                m_iDispAspect2.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.DisplaysColourSelection.aDESKTOP, "Brightness", fNewVal);
                m_iDispAspect2.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.DisplaysColourSelection.aFULLSCREEN3D, "Brightness", fNewVal);
                m_iDispAspect2.PreviewDesktop = true;
                m_iDispAspect2.Preview3D = true;
            }
            else
                return 0;
            return 1;
        }

        /// <summary>
        /// Maps a red-channel gamma of 0.5 to 3.5 onto 0 to 100. For example, 1.0 gives (0.5 / 3) *
        /// 100, about 16.67.
        /// </summary>
        public float getGamma()
        {
            if (m_iDispVer == 1)
                return ((m_DispFeat.GammaRedControl.C - 0.5f) / (3.5f - 0.5f) * 100);
            else if (m_iDispVer == 2)
                return ((m_DispFeat2.GammaRedControl.C - 0.5f) / (3.5f - 0.5f) * 100);
            else 
                return 0;
        }

        //returns 1 if success
        public int setGamma(float fVal)
        {
            // Inverse of getGamma: 16.67 gives 0.1667 * 3 + 0.5, about 1.0, and 100 gives 3.5.
            float fNewVal = fVal / 100 * 3 + 0.5f; // Hack to resolve the festering sore in PRIRETIA.

            if(m_iDispVer == 1)
            {
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.aDESKTOP, "Gamma", fNewVal);
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.aFULLSCREEN3D, "Gamma", fNewVal);
                m_iDispAspect.PreviewDesktop = true;
                m_iDispAspect.Preview3D = true;
            }
            else if (m_iDispVer == 2)
            {
                m_iDispAspect2.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.DisplaysColourSelection.aDESKTOP, "Gamma", fNewVal);
                m_iDispAspect2.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.DisplaysColourSelection.aFULLSCREEN3D, "Gamma", fNewVal);
                m_iDispAspect2.PreviewDesktop = true;
                m_iDispAspect2.Preview3D = true;
            }
            else
                return 0;
            return 1;
        }

        /// <summary>
        /// Halves the red-channel contrast and truncates toward zero, so a C of 101 reads as 50
        /// even though the return type is float.
        /// </summary>
        public float getContrast()
        {
            if(m_iDispVer == 1)
                return (int)(m_DispFeat.ContrastRedControl.C / 2);
            else if (m_iDispVer == 2)
                return (int)(m_DispFeat2.ContrastRedControl.C / 2);
            else
                return 0;
        }

        //returns 1 if success
        public int setContrast(float fVal)
        {
            // Doubles the value, the inverse of getContrast, except for the fraction getContrast
            // drops. Like the other setters, it reaches every channel of both features and needs
            // Apply to commit.
            float fNewVal = fVal*2;
            if(m_iDispVer == 1)
            {
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.aDESKTOP, "Contrast", fNewVal);
                m_iDispAspect.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared.DisplaysColourSelection.aFULLSCREEN3D, "Contrast", fNewVal);
                m_iDispAspect.PreviewDesktop = true;
                m_iDispAspect.Preview3D = true;
            }
            else if (m_iDispVer == 2)
            {
                m_iDispAspect2.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.DisplaysColourSelection.aDESKTOP, "Contrast", fNewVal);
                m_iDispAspect2.SetAllChannel(VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared.DisplaysColourSelection.aFULLSCREEN3D, "Contrast", fNewVal);
                m_iDispAspect2.PreviewDesktop = true;
                m_iDispAspect2.Preview3D = true;
            }
            else
                return 0;
            return 1;
        }

        // returns a bit mask of the display types driven by the active controller
        public int getDispStatus()
        {
            int ret = 0;
            if(m_ActiveController == ContList.NONE)
                return 0;
            DisplaysManagerInfo iDispMan = m_GraphicAdapt.displaysManagerInfo;
            System.Collections.ArrayList pAvailDisps = iDispMan.availableDisplays;
            System.Collections.ArrayList pCurDisps;

            // NONE has already returned above, so the else branch is always the second controller.
            if(m_ActiveController == ContList.FIRST)
                pCurDisps = m_GraphicAdapt.displaysManagerInfo.mapping.Control.C.firstController;
            else
                pCurDisps = m_GraphicAdapt.displaysManagerInfo.mapping.Control.C.secondController;
            int iCount = pCurDisps.Count;
            for(int j=0;j<iCount;j++)
            {
                for (int i = 0; i < pAvailDisps.Count; i++)
                {
                    DISPLAYINFO tDI = pAvailDisps[i] as DISPLAYINFO;
                    int t = (int)pCurDisps[j];
                    if (tDI.displayIndex == (int)pCurDisps[j])
                    {
                        switch (tDI.displayType)
                        {
                            case -1: //none
                                ret |= (1 << 0);
                                break;
                            case 0:
                                ret |= (1 << 1);
                                break;
                            case 1:
                                ret |= (1 << 2);
                                break;
                            case 4:
                                ret |= (1 << 3);
                                break;
                            case 3:
                                ret |= (1 << 4);
                                break;
                            case 2:
                                ret |= (1 << 5);
                                break;
                        }
                    }
                }
            }


            return ret;
        }


        /// <summary>
        /// Unlike getDispStatus, this ignores the controller mapping and m_ActiveController. It ORs
        /// the bits of every available display whose status is true. It needs m_GraphicAdapt, which
        /// Refresh sets.
        /// </summary>
        public int getAvailDisplays()
        {
            int ret = 0;
            DisplaysManagerInfo iDispMan = m_GraphicAdapt.displaysManagerInfo;
            System.Collections.ArrayList pAvailDisps = iDispMan.availableDisplays;
            for (int i = 0; i < pAvailDisps.Count; i++)
            {
                DISPLAYINFO tDI = pAvailDisps[i] as DISPLAYINFO;
                if(tDI.displayStatus == true)
                {
                    int iDisplayType = tDI.displayType;
                    switch(iDisplayType)
                    {
                        case -1: //none
                            ret |= (1 << 0);
                            break;
                        case 0:
                            ret |= (1 << 1);
                            break;
                        case 1:
                            ret |= (1 << 2);
                            break;
                        case 4:
                            ret |= (1 << 3);
                            break;
                        case 3:
                            ret |= (1 << 4);
                            break;
                        case 2:
                            ret |= (1 << 5);
                            break;
                    }
                }

            }
            return ret;
        }

        // lazy initialization
        public void Init()
        {
            if (m_Runtime == null)
                m_Runtime = Services.ConnectToObject("Runtime") as IComponent;
            if (m_SGraphicCaste == null)
            {
                m_SGraphicCaste = m_Runtime.GetSCaste("Graphics") as SGraphicsCaste;
                Refresh();
            }

            if(notifyCasteValueChanges == null)
            {
                // The handler wraps this instance in a CasteValueChanges object, whose
                // NotifyCasteValueChanges method receives the runtime's change events.
                notifyCasteValueChanges = new NotifyCaste(
                new CasteValueChanges(this).NotifyCasteValueChanges);
                m_SGraphicCaste.iCaste.CasteValueChanges += notifyCasteValueChanges;
            }
            else
            {
                m_bIsDirty = true;
                IGraphicsCaste tempGC = m_SGraphicCaste.iCaste as IGraphicsCaste;
                IComponent iComp = m_Runtime;
                iComp.Detect();
            }
        }


        //
        // IObserveCasteValueChanges implemetation
        //
        public void NotifyeeCasteValueChanges(SCaste newSCaste)
        {
            if (m_SGraphicCaste == null || newSCaste.isNewerThan(m_SGraphicCaste))
            {
                m_SGraphicCaste = newSCaste as SGraphicsCaste;
                Refresh();
            }
            m_bIsDirty = false;
        }


        /// <summary>
        /// Public flag set by setPrimDisp and by repeat calls to Init, and cleared only by
        /// NotifyeeCasteValueChanges.
        /// </summary>
        public bool m_bIsDirty;

        System.Threading.Timer m_Timer = null;

        /// <summary>
        /// Subkey under the current user that holds the Orig* values and the session Bright,
        /// Contrast and Gamma values.
        /// </summary>
        private const string m_szRegKey = @"Software\PRIRETIA Technologies\Multimedia\MCE\Color"; // key root

        /// <summary>
        /// Whether the watched process was found on the previous tick. The timer compares it with
        /// the current lookup to detect a start or a stop.
        /// </summary>
        private bool m_bEHShellActive;
    }
}
