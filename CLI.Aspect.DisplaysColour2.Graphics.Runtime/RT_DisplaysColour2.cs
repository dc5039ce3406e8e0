namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Runtime
{
    using VELVIVEX.CLI.Component.Runtime.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.NEWAEM.Foundation;
    using System.Collections.Generic;
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Threading;
#region RT_DisplaysColour2

    /// <summary>
    /// The constructor is private and Check is its only caller in this class, so instances come
    /// into being only through Check.
    /// </summary>
    sealed internal class RT_DisplaysColour2
        : RT_GraphicsAspect
        , IAspect_DisplaysColour2 
    {



#region RT_DisplaysColour2 - Constructors

        /// <summary>
        /// Sets up the driver interfaces and the validation band, receives every Secured holder
        /// from the SDisplaysColour2 constructor, seeds usability and links to a cousin instance's
        /// blocker list. It reads no driver values, so Check must call Make and GetDefaults
        /// afterwards. cousinAspect_ is set to false here and never changed.
        /// </summary>
        private RT_DisplaysColour2(HAdapter adapter_, IGraphicsAdapter iGA_, IGraphicsCaste iGC_, IDEMDriverSettings_0601 iDEM_ds_, IDEMDisplaysColourSettings_0601 iDEM_cs_, bool nd_, out bool cousinAspect_)
            : base(
                SDisplaysColour2.AspectName,
                adapter_,
                new object(),
                SGraphicsCaste.CasteName,
                iGC_,
                iGA_,
                false,
                true )
        {
            this.IGraphicsAdapter_ = iGA_;
            this.iDEM_ds = iDEM_ds_;
            this.iDEM_cs = iDEM_cs_;
            this.NullDriver = nd_;

            // Validate checks tables against the LUT_Min/LUT_Max band only when this is true. With
            // a null caste it is false, and every table passes.
            isOSTypeLHOrAbove = null != iGC_ && iGC_.IsOSTypeVistaOrAbove();

            cousinAspect_ = false;
            // Builds the band that Validate enforces: entry i allows about half the 16-bit range
            // on either side of the straight ramp value temp1. For i = 0, temp1 = 255, so the band
            // is 0..33022. For i = 127, temp1 = 32767 gives 0..65534. For i = 128, temp1 = 33023
            // gives 256..65535. For i = 255, temp1 = 65535 gives 32768..65535. The arrays are
            // static, so each construction rewrites them with the same values.
            for (int i = 0; 256 > i; ++i)
            {
                int temp1 = (i + 1) * clampLUT16 / 256;
                LUT_Max[i] = 32768 > temp1 ? (ushort)(temp1 + 32767) : (ushort)clampLUT16;
                LUT_Min[i] = 32767 < temp1 ? (ushort)(temp1 - 32767) : (ushort)0;
            }

            this.ProfileControlling_ = ProfileControllingOptions.Default;

            // The SDisplaysColour2 constructor hands back every Secured holder through out
            // parameters, which is how the readonly holder fields are assigned.
            this.s = new SDisplaysColour2(
                this,
                out this.Usability,
                out this.HasChanges,
                out this.HasUpdated,
                this.ProfileControlling_,
                nd_,
                out this.PRIRETIAModeDesktop_C,
                out this.PRIRETIAModeDesktop_D,
                out this.LUTDesktop_C,
                out this.LUTDesktop_D,
                out this.ColourSettingDesktop_C,
                out this.ColourSettingDesktop_D,
                out this.BlackAndWhite_C,
                out this.BlackAndWhite_D,
                out this.usabilityPRIRETIAModeDesktop,
                out this.usabilityLUTDesktop,
                out this.usabilityDesktop,
                out this.usabilityBlackAndWhite,
                out this.ColourSettingFullScreen3D_C,
                out this.ColourSettingFullScreen3D_D,
                out this.usabilityFullScreen3D);

            Usability                           f                 = new Usability(true);

            // Aspect-level usability is asked by aspect name alone. The per-feature blocks below
            // ask Supported by the feature's instance name and Accessible by the aspect name plus
            // that instance name.
            f.Supported                         = this.IGraphicsAdapter.Supported(SDisplaysColour2.AspectName);
            f.Accessible                        = this.IGraphicsAdapter.Accessible(SDisplaysColour2.AspectName);

            this.Usability.SetValue(f);

            f.Supported                         = this.IGraphicsAdapter.Supported(this.s.PRIRETIAModeDesktop.InstanceName);
            f.Accessible                        = this.IGraphicsAdapter.Accessible(SDisplaysColour2.AspectName, this.s.PRIRETIAModeDesktop.InstanceName);

            this.usabilityPRIRETIAModeDesktop.SetValue(f);

            f.Supported                         = this.IGraphicsAdapter.Supported(this.s.LUTDesktop.InstanceName);
            f.Accessible                        = this.IGraphicsAdapter.Accessible(SDisplaysColour2.AspectName, this.s.LUTDesktop.InstanceName);

            this.usabilityLUTDesktop.SetValue(f);

            f.Supported                         = this.IGraphicsAdapter.Supported(this.s.Desktop.InstanceName);
            f.Accessible                        = this.IGraphicsAdapter.Accessible(SDisplaysColour2.AspectName, this.s.Desktop.InstanceName);

            this.usabilityDesktop.SetValue(f);

            // Black/white usability is keyed by BlackAndWhite_Feature.MyName rather than by an
            // instance name from s. RefreshBlackAndWhite later overwrites its Supported flag with
            // the driver's answer.
            f.Supported                         = this.IGraphicsAdapter.Supported(BlackAndWhite_Feature.MyName);
            f.Accessible                        = this.IGraphicsAdapter.Accessible(SDisplaysColour2.AspectName, BlackAndWhite_Feature.MyName);

            this.usabilityBlackAndWhite.SetValue(f);

            f.Supported                         = this.IGraphicsAdapter.Supported(this.s.FullScreen3D.InstanceName);
            f.Accessible                        = this.IGraphicsAdapter.Accessible(SDisplaysColour2.AspectName, this.s.FullScreen3D.InstanceName);

            this.usabilityFullScreen3D.SetValue(f);
            
            // Make and Parse

            this.aL = new AspectSetting[1];

            // When another instance for the same aspect and adapter exists, the blocker list is
            // shared by reference. A blocker registered on either instance then suppresses
            // GraphicsDriverEventHandler on both, and clearing the list in DoDestroy empties it
            // for both.
            RT_DisplaysColour2 cousinAspect = base.FindCousinAspect(SDisplaysColour2.AspectName, adapter_, iGA_, true) as RT_DisplaysColour2;
            if (null == cousinAspect)
            {
                this.blockingGammaSetEventList = new List<IMBRO>();
            }
            else
            {
                this.blockingGammaSetEventList = cousinAspect.blockingGammaSetEventList;
            }
            // Binds the Gamma driver event now; DoReconstruct rebinds it and DoDestroy unbinds it.
            this.RegisterGraphicsDriverEvent();
            this.RefreshThreadLock = new object();
            // Baseline for NotifyeeAdapterValueUpdated, which reacts only to adapter snapshots
            // newer than this one.
            this.OldSAdapter = base.Adapter.SAdapter;
            this.NotifyAdapterValueUpdated_ = new NotifyCCAA(NotifyeeAdapterValueUpdated);
            // The delegate is kept in a field so that DoDestroy can detach it through the same
            // reference.
            this.IGraphicsAdapter_.ValueUpdated += this.NotifyAdapterValueUpdated_;
        }
#endregion RT_DisplaysColour2 - Constructors



#region RT_DisplaysColour2 - External

        /// <summary>
        /// Returns CheckType_Unknown without creating anything when the adapter, its graphics
        /// interface or its caste is missing, when the caste reports an Intel PowerXpress platform,
        /// or when a needed DEM interface cannot be located. Otherwise it creates and registers an
        /// instance if the adapter has an aspect list and one of the conditions further down holds,
        /// and it returns CheckType_Success once the instance is added.
        /// </summary>
        public static CheckType Check(
            HAdapter adapter,
            string aspectFilter,
            List<HAspect> hAspectCreateList,
            List<HAspect> hAspectDestroyList)
        {
            CheckType returnValue = CheckType.CheckType_Unknown;
            IDEMDriverSettings_0601 iDEM_ds_ = null;
            IDEMDisplaysColourSettings_0601 iDEM_cs_ = null;

            try
            {
                if (null == adapter)
                    return returnValue;
                IGraphicsAdapter iGA_ = adapter as IGraphicsAdapter;
                if (null == iGA_)
                    return returnValue;
                if (null == adapter.Caste)
                    return returnValue;
                IGraphicsCaste iGC_ = adapter.Caste as IGraphicsCaste;
                if (null == iGC_)
                    return returnValue;
				
				SGraphicsCaste sGraphicsCaste = adapter.Caste.SCaste as SGraphicsCaste;
	            if (sGraphicsCaste != null)
		        {
			        // Adapters on an Intel PowerXpress platform get no instance of this aspect.
			        if (sGraphicsCaste.PXPlatfom == PowerXpressPlatform.Intel)
				        return returnValue;
		        }
                

                // With a null driver the DEM interfaces are not looked up and reach the
                // constructor as null. GetDefaults, the Parse_ helpers, SetGamma and privateApply
                // check NullDriver before their driver calls.
                bool nd_ = CheckForNullDriver( adapter, SDisplaysColour2.AspectName );
                if (!nd_)
                {
                    iDEM_ds_ = InterfaceLocator.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                    if (null == iDEM_ds_)
                        return returnValue;

                    iDEM_cs_ = InterfaceLocator.GetIDEMI(typeof(IDEMDisplaysColourSettings_0601).ToString()) as IDEMDisplaysColourSettings_0601;
                    if (null == iDEM_cs_)
                        return returnValue;
                }
				bool checkResult = false;
                // Precedence is a null driver first, then any non-empty aspect filter, then the
                // adapter's own Available and Find answers; only the last consults the adapter.
                // aspectFilter is compared with Equals, so a null filter with a real driver throws
                // and goes to the catch block.
                if (nd_)
                {
                    checkResult = true;
                }
                else if (!aspectFilter.Equals(String.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    checkResult = true;
                }
                else if (iGA_.Available(SDisplaysColour2.AspectName) && iGA_.Find(SDisplaysColour2.AspectName))
                {
                    checkResult = true;
                }
                // Without an aspect list there is nowhere to register the instance, so none is
                // built.
                if (checkResult && null != adapter.AspectList)
                {
                    bool cousinAspect_;
                    RT_DisplaysColour2 rt_a = new RT_DisplaysColour2(
                        adapter,
                        iGA_,
                        iGC_,
                        iDEM_ds_,
                        iDEM_cs_,
                        nd_,
                        out cousinAspect_);

                    // double check number of features in s_ vs make/parse

                    int GraphicsAspectFeaturesLength = rt_a.s.Features.Length;

                    bool pass = true;

                    // nFeatures is 5 while Make builds 3 feature settings. The check compares
                    // against the feature count that SDisplaysColour2 reports.
                    if (nFeatures != GraphicsAspectFeaturesLength)
                    {
                        pass = false;
                        LogMessages.LogError("Expecting " + nFeatures + " features, but got " + GraphicsAspectFeaturesLength + " instead");
                    }

                    // Make must run before GetDefaults because Parse reads the property values
                    // that iDEM_ds.Get wrote into the lists Make created. RefreshBlackAndWhite
                    // runs in between and does nothing when iDEM_cs is null.
                    if (pass)
                    {

                        rt_a.Make();
                        rt_a.RefreshBlackAndWhite();
                        rt_a.GetDefaults();

                        adapter.AspectList.Add(rt_a);
                        returnValue = CheckType.CheckType_Success;
                        // cousinAspect_ comes from the constructor, which sets it to false and
                        // never changes it. Both dirty flags are therefore cleared every time an
                        // instance is added here.
                        if (!cousinAspect_)
                        {
                            rt_a.HasChanges.Dirty = false;
                            rt_a.HasUpdated.Dirty = false;
                        }
                        // Publishes the first snapshot into SAspect only after the defaults and
                        // the black/white level are loaded.
                        rt_a.DoPreNotify();
                    }

                }

            }
            catch (Exception ex)
            {
                // Exceptions from the constructor, Make, GetDefaults or DoPreNotify all end up in
                // LogMessages.ReportExceptionAndThrowException.
                LogMessages.ReportExceptionAndThrowException(ex);
            }
            return returnValue;
        }

        /// <summary>
        /// Detaches the driver event and the adapter notification first, then drops the DEM
        /// interfaces. The blocker list may be shared with a cousin instance, so clearing it here
        /// also empties the cousin's list. A running watch thread is stopped with Thread.Abort.
        /// </summary>
        override protected void DoDestroy()
        {
            this.UnRegisterGraphicsDriverEvent();
            this.IGraphicsAdapter_.ValueUpdated -= this.NotifyAdapterValueUpdated_;
            this.iDEM_ds = null;
            this.iDEM_cs = null;
            if (0 < this.blockingGammaSetEventList.Count)
            {
                this.blockingGammaSetEventList.Clear();
            }
            if (this.RefreshThread != null)
            {
                this.RefreshThread.Abort();
                this.RefreshThread = null;
            }

        }

        static public void Cleanup()
        {
        }
        /// <summary>
        /// At logon with PRIRETIA mode off, the stored LUT string is written to the hardware as is
        /// and no table is recomputed from the colour settings. A mode of false with an empty LUT
        /// string applies nothing.
        /// </summary>
        override protected void DoApply()
        {
            // Outside logon, every apply goes through privateApply. At logon, the requested mode
            // decides whether the table is rebuilt from the colour settings or taken from the
            // stored LUT string.
            if (null != this.IRTComponent && this.IRTComponent.AtLogon)
            {
                if (this.s.PRIRETIAModeDesktop.Control.Requested == true)
                {
                    this.privateApply();
                    return;
                }
                else
                {
                    if (this.s.PRIRETIAModeDesktop.Control.Requested == false &&
                        !this.s.LUTDesktop.Control.Requested.Equals(String.Empty))
                    {
                        // Keeping the parsed table in GammaTable_Desktop_C makes it the reference
                        // against which the watch thread compares the settled hardware table.
                        this.GammaTable_Desktop_C = this.ReadLUTFromString(this.s.LUTDesktop.Control.Requested);
                        this.iDEM_cs.SetGamma(base.Adapter.SAdapter.Index, this.GammaTable_Desktop_C);
                        // Only the applied LUT holder is updated on this path; the mode and colour
                        // holders are left as they are.
                        this.LUTDesktop_C.SetValue(s.LUTDesktop.Control.Requested);
                        return;
                    }
                }
            }
            else
            {
                this.privateApply();
            }
        }

        override protected void DoReconstruct()
        {
            ReRegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// The hardware is watched only while PRIRETIA mode is requested. A live watch thread is
        /// not replaced: setting EventReceived under the lock makes it drop its current comparison
        /// and wait again for a stable table.
        /// </summary>
        override protected void DoRefresh()
        {
            try
            {
                if (this.s.PRIRETIAModeDesktop.Control.Requested == true)
                {
                    if (this.RefreshThread != null && this.RefreshThread.IsAlive)
                    {
                        lock (this.RefreshThreadLock)
                        {
                            this.EventReceived = true;
                        }
                        return;
                    }
                    // A new thread is created only when none exists or the previous one has ended.
                    // It is kept in a field so that DoDestroy can abort it.
                    this.RefreshThread = new Thread(new ThreadStart(this.DoRefreshThread));
                    this.RefreshThread.Name = "Dashboard DisplayColour Refresh Thread";
                    this.RefreshThread.SetApartmentState(ApartmentState.STA);
                    if (null != this.RefreshThread && false == this.RefreshThread.IsAlive)
                    {
                        this.RefreshThread.Start();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Waits until the hardware ramp stays unchanged over one 500 ms interval with no new
        /// refresh request in between, and then compares it with GammaTable_Desktop_C. Each request
        /// that arrives during the wait restarts it, so a burst of driver changes is judged only
        /// once it has settled.
        /// </summary>
        private void DoRefreshThread()
        {
            try
            {
                ControllerGamma16Data Gamma16Data_Current = new ControllerGamma16Data();
                ControllerGamma16Data Gamma16Data_Check = new ControllerGamma16Data();
                string szCurrentTable = String.Empty;
                string szCheckTable = String.Empty;

                // The outer loop repeats only when a refresh request arrived after the inner loop
                // finished; otherwise it runs exactly once.
                while (true)
                {
                    // Keeps reading until two reads taken 500 ms apart give the same string, or
                    // until a read fails. If the first read fails, the inner loop is skipped
                    // altogether.
                    while (0 == this.iDEM_cs.GetGamma(base.Adapter.SAdapter.Index, ref Gamma16Data_Current))
                    {
                        szCurrentTable = WriteLUTToString(Gamma16Data_Current);
                        System.Threading.Thread.Sleep(500);
                        lock (this.RefreshThreadLock)
                        {
                            // A pending request means the snapshot may already be stale, so
                            // continue re-enters this inner loop with a fresh first read instead
                            // of comparing.
                            if (this.EventReceived)
                            {
                                this.EventReceived = false;
                                continue;
                            }
                        }
                        // A failed second read ends the wait, leaving the last successful snapshot
                        // in szCurrentTable.
                        if (0 != this.iDEM_cs.GetGamma(base.Adapter.SAdapter.Index, ref Gamma16Data_Check))
                        {
                            break;
                        }
                        szCheckTable = WriteLUTToString(Gamma16Data_Check);
                        if (szCurrentTable.Equals(szCheckTable))
                        {
                            break;
                        }
                    }

                    // A request that arrived between the last comparison and this point restarts
                    // the whole wait.
                    lock (this.RefreshThreadLock)
                    {
                        if (this.EventReceived)
                        {
                            this.EventReceived = false;
                            continue;
                        }
                        this.EventReceived = false;
                    }
                    break;
                }

                // If every channel of every entry is zero, the thread ends without changing any
                // state.
                bool allZero = true;
                for (int i = 0; i < 256; i++)
                {
                    if (Gamma16Data_Current.TriGamma16[i].RgbtRed != 0 ||
                        Gamma16Data_Current.TriGamma16[i].RgbtGreen != 0 ||
                        Gamma16Data_Current.TriGamma16[i].RgbtBlue != 0)
                    {
                        allZero = false;
                        break;
                    }
                }
                if (allZero)
                {
                    return;
                }

                string szNewTable = String.Empty;
                // Tables are compared as the comma-separated strings from WriteLUTToString, so
                // they match only if all 768 values are equal.
                szNewTable = WriteLUTToString(this.GammaTable_Desktop_C);

                // The table that settled differs from the one this aspect computed, so another
                // program changed the gamma. The raw table is adopted as the LUT and the PRIRETIA
                // mode is switched off, so the sliders no longer drive the output.
                if (!szCurrentTable.Equals(szNewTable))
                {
                    this.LUTDesktop_C.SetValue(szCurrentTable);
                    this.s.LUTDesktop.Control.Requested = szCurrentTable;
                    this.s.LUTDesktop.Control.Client = szCurrentTable;
                    this.PRIRETIAModeDesktop_C.SetValue(false);
                    this.s.PRIRETIAModeDesktop.Control.Requested = false;
                    this.s.PRIRETIAModeDesktop.Control.Client = false;
                    this.ChangeAndNotify();
                }
            }
            catch (Exception up)
            {
                LogMessages.Exception(up);
            }
        }

        /// <summary>
        /// Reverts every pending requested value to its current one. Only reverts of the mode, LUT
        /// or desktop colour set SubmitValue, so only those can lead to a hardware resubmit;
        /// black/white and full-screen 3D are reverted without one.
        /// </summary>
        override protected void DoCancel()
        {

            bool SubmitValue = false;
            if (this.s.PRIRETIAModeDesktop.Control.UnApplied())
            {
                this.s.PRIRETIAModeDesktop.Control.Requested = this.s.PRIRETIAModeDesktop.Control.Current;
                SubmitValue = true;
            }

            if (this.s.LUTDesktop.Control.UnApplied())
            {
                this.s.LUTDesktop.Control.Requested = this.s.LUTDesktop.Control.Current;
                SubmitValue = true;
            }

            if (this.s.Desktop.Control.UnApplied())
            {
                this.s.Desktop.Control.Requested = this.s.Desktop.Control.Current;
                SubmitValue = true;
            }
            if (this.s.BlackAndWhite.Control.UnApplied())
            {
                this.s.BlackAndWhite.Control.Requested = this.s.BlackAndWhite.Control.Current;
            }
            if (this.s.FullScreen3D.Control.UnApplied())
            {
                this.s.FullScreen3D.Control.Requested = this.s.FullScreen3D.Control.Current;
            }

            // When a desktop value was reverted, PRIRETIA mode is forced on in the applied holder
            // and in the requested and client values. While previewing, the table rebuilt from the
            // reverted request is pushed to the hardware.
            if (this.MadeChanges)
            {
                if (SubmitValue)
                {
                    this.PRIRETIAModeDesktop_C.SetValue(true);
                    this.s.PRIRETIAModeDesktop.Control.Requested = this.s.PRIRETIAModeDesktop.Control.Client = true;
                    if (this.Previewing)
                    {
                        Desktop_SubmitRequestedValue();
                    }
                }
            }

        }

        /// <summary>
        /// Drops pending edits through DoCancel first, so defaults are laid over the applied state.
        /// The LUT string is not reset here; privateApply regenerates it from the default colour
        /// setting when the desktop or mode value changed.
        /// </summary>
        override protected void DoFactory()
        {

            DoCancel();

            Boolean bSubmit = false;

            if (!this.s.Desktop.Control.AtDefault())
            {
                this.s.Desktop.Control.Requested = this.s.Desktop.Control.Default;
                bSubmit = true;
            }

            if (!this.s.PRIRETIAModeDesktop.Control.AtDefault())
            {
                this.s.PRIRETIAModeDesktop.Control.Requested = this.s.PRIRETIAModeDesktop.Control.Default;
                bSubmit = true;
            }

            if (!this.s.BlackAndWhite.Control.AtDefault())
            {
                this.s.BlackAndWhite.Control.Requested = this.s.BlackAndWhite.Control.Default;
            }
            if (!this.s.FullScreen3D.Control.AtDefault())
            {
                this.s.FullScreen3D.Control.Requested = this.s.FullScreen3D.Control.Default;
            }
            // While previewing, the default table is pushed before privateApply commits it,
            // because privateApply itself does not push while previewing.
            if (this.MadeChanges)
            {
                if (this.Previewing)
                {
                    if (bSubmit)
                    {
                        this.Desktop_SubmitRequestedValue();
                    }
                }
                this.privateApply();
            }

        }

        /// <summary>
        /// Takes requested values from a client's copy. The desktop colour setting is checked first
        /// with Validate. If its table leaves the band, the mode, LUT and desktop values are all
        /// ignored and HasChanges is marked dirty. Black/white is taken whenever it differs, and
        /// full-screen 3D only if its own table also passes Validate.
        /// </summary>
        override protected void DoPut(SCCAA clientSAspect_)
        {
            SDisplaysColour2 sDisplaysColour2 = clientSAspect_ as SDisplaysColour2;
            if (null != sDisplaysColour2)
            {
                bool SubmitValue = false;

                // The validity test looks only at the desktop colour setting; the client's LUT
                // string is not checked.
                ControllerGamma16Data requestedTable = this.GetGammaData(sDisplaysColour2.Desktop.Control.Requested);

                if (this.Validate(requestedTable))
                {
                    // A mode change is written to the applied holder at once, unlike LUT and
                    // colour values while in PRIRETIA mode.
                    if (this.s.PRIRETIAModeDesktop.Control.Requested != sDisplaysColour2.PRIRETIAModeDesktop.Control.Requested)
                    {
                        this.s.PRIRETIAModeDesktop.Control.Requested = sDisplaysColour2.PRIRETIAModeDesktop.Control.Requested;
                        this.PRIRETIAModeDesktop_C.SetValue(this.s.PRIRETIAModeDesktop.Control.Requested);
                        SubmitValue = true;
                    }

                    // In PRIRETIA mode, the requested values are only staged and the _C values
                    // stay unchanged until apply. With the mode off, the LUT and colour _C values
                    // are set immediately.
                    if (this.s.PRIRETIAModeDesktop.Control.Requested == true)
                    {
                        if (!this.s.LUTDesktop.Control.Requested.Equals(
                            sDisplaysColour2.LUTDesktop.Control.Requested))
                        {
                            this.s.LUTDesktop.Control.Requested = sDisplaysColour2.LUTDesktop.Control.Requested;
                            SubmitValue = true;
                        }


                        ColourSetting     requested  = this.s.Desktop.Control.Requested;

                        if (!requested.Equals(sDisplaysColour2.Desktop.Control.Requested))
                        {
                            this.s.Desktop.Control.Requested = sDisplaysColour2.Desktop.Control.Requested;
                            SubmitValue = true;
                        }
                    }
                    else
                    {
                        if (!this.s.LUTDesktop.Control.Requested.Equals(sDisplaysColour2.LUTDesktop.Control.Requested))
                        {
                            this.LUTDesktop_C.SetValue(sDisplaysColour2.LUTDesktop.Control.Requested);
                            this.s.LUTDesktop.Control.Requested = sDisplaysColour2.LUTDesktop.Control.Requested;
                            SubmitValue = true;
                        }

                        if (!this.s.Desktop.Control.Requested.Equals(sDisplaysColour2.Desktop.Control.Requested))
                        {
                            this.ColourSettingDesktop_C.SetValue(sDisplaysColour2.Desktop.Control.Requested);
                            this.s.Desktop.Control.Requested = sDisplaysColour2.Desktop.Control.Requested;
                            SubmitValue = true;
                        }

                    }
                }
                else
                {
                    this.HasChanges.Dirty = true;
                }

                if ((!this.s.BlackAndWhite.Control.Requested.Equals(sDisplaysColour2.BlackAndWhite.Control.Requested)))
                {
                    this.s.BlackAndWhite.Control.Requested = sDisplaysColour2.BlackAndWhite.Control.Requested;
                }

                if (!this.s.FullScreen3D.Control.Requested.Equals(sDisplaysColour2.FullScreen3D.Control.Requested) &&
                    this.Validate(this.GetGammaData(sDisplaysColour2.FullScreen3D.Control.Requested)))
                {
                    this.s.FullScreen3D.Control.Requested = sDisplaysColour2.FullScreen3D.Control.Requested;
                }

                // Preview pushes the requested table only if a mode, LUT or desktop value changed,
                // and Desktop_SubmitRequestedValue writes nothing unless the applied mode is on.
                if (this.Previewing)
                {
                    if (SubmitValue)
                    {
                        this.Desktop_SubmitRequestedValue();
                    }
                }
            }
            else
            {
                // Any other SCCAA type is reported through ReportNullArgumentAndThrowException.
                LogMessages.ReportNullArgumentAndThrowException("SAspect is not SDisplaysColour2");
            }
        }

        /// <summary>
        /// Hands out a new SDisplaysColour2 built from s, while DoRealGet returns s itself.
        /// </summary>
        override protected SCCAA DoGet()
        {
            return new SDisplaysColour2(s);
        }

        /// <summary>
        /// Returns the live state object, so callers see and change s directly, unlike the new
        /// object that DoGet returns.
        /// </summary>
        override sealed protected SCCAA DoRealGet()
        {
            return s;
        }

        override protected void DoPreNotify()
        {
            this.s.NoteChange();
            this.SAspect = this.DoGet() as SAspect;
        }

        override protected void SubmitCurrentValue()
        {
            Desktop_SubmitCurrentValue();
        }

        override protected void SubmitRequestedValue()
        {
            Desktop_SubmitRequestedValue();
        }

        /// <summary>
        /// Builds 256 window points for one channel of either the target table (Requested) or the
        /// applied table (any other type). During adapter destruction it returns 256 default points
        /// at (0, 0). Any ColourMode other than Green or Blue plots red.
        /// </summary>
        public Point[] GetCurvePoints(
            TypeSettings type_,
            ColourMode colourMode_,
            Rectangle rcBound_)
        {
            Point[] pointsList = new Point[256];
            if (!(base.Adapter as IRTAdapter).Destroying)
            {
                ControllerGamma16Data triGamma16;
                if (TypeSettings.Requested == type_)
                {
                    triGamma16 = this.GammaTable_Desktop_T;
                }
                else
                {
                    triGamma16 = this.GammaTable_Desktop_C;
                }
                try
                {
                    for (int i = 0; i < 256; ++i)
                    {
                        PointF temp1;
                        switch (colourMode_)
                        {
                            case ColourMode.Green:
                                temp1 = new PointF(i, triGamma16.TriGamma16[i].RgbtGreen);
                                break;
                            case ColourMode.Blue:
                                temp1 = new PointF(i, triGamma16.TriGamma16[i].RgbtBlue);
                                break;
                            default:
                                temp1 = new PointF(i, triGamma16.TriGamma16[i].RgbtRed);
                                break;
                        }
                        // MapOnWindow scales the index 0..255 across the width and the value
                        // 0..65535 up the height.
                        pointsList[i] = MapOnWindow(temp1, rcBound_);
                    }

                }
                catch (Exception ex)
                {
                    LogMessages.ReportExceptionAndThrowException(ex);
                }
            }
            return pointsList;
        }

        /// <summary>
        /// Sets black/white level 1 and applies it at once, but only when the feature is visible to
        /// anyone and the requested level is not already 1. The value 1 is also the default that
        /// RefreshBlackAndWhite records.
        /// </summary>
        public void SetPC_Standard_black_white()
        {
            if (!(base.Adapter as IRTAdapter).Destroying)
            {
                lock (this.LockCCAA)
                {
                    if (this.usabilityBlackAndWhite.Value.Value.VisibleToAnyone && 1 != this.s.BlackAndWhite.Control.Requested)
                    {
                        this.s.BlackAndWhite.Control.Requested = 1;
                        // the component applies by the state the aspect last handed out: renew it first
                        this.DoPreNotify();
                        this.IRTComponent.Apply();
                    }
                }
            }
        }

        /// <summary>
        /// Same flow as SetPC_Standard_black_white, but with level 0.
        /// </summary>
        public void SetMicrosoft_MCE_black_white()
        {
            if (!(base.Adapter as IRTAdapter).Destroying)
            {
                lock (this.LockCCAA)
                {
                    if (this.usabilityBlackAndWhite.Value.Value.VisibleToAnyone && 0 != this.s.BlackAndWhite.Control.Requested)
                    {
                        this.s.BlackAndWhite.Control.Requested = 0;
                        // the component applies by the state the aspect last handed out: renew it first
                        this.DoPreNotify();
                        this.IRTComponent.Apply();
                    }
                }
            }
        }

        /// <summary>
        /// Adds a blocker under LockCCAA. While the list has any entry, GraphicsDriverEventHandler
        /// ignores driver gamma events. A duplicate is logged and not added a second time, and
        /// calls during adapter destruction are ignored.
        /// </summary>
        public void RegisterBlockGammaSetEvent(IMBRO imbro)
        {
            if (!(base.Adapter as IRTAdapter).Destroying)
            {
                lock (this.LockCCAA)
                {
                    if (!this.blockingGammaSetEventList.Contains(imbro))
                    {
                        this.blockingGammaSetEventList.Add(imbro);
                    }
                    else
                    {
                        LogMessages.LogError("Try to Register BlockGammaSetEvent which is in the BlockGammaSetEvent list!");
                    }
                }
            }
        }

        /// <summary>
        /// Removing a blocker that is not in the list only logs an error; calls during adapter
        /// destruction are ignored.
        /// </summary>
        public void UnRegisterBlockGammaSetEvent(IMBRO imbro)
        {
            if (!(base.Adapter as IRTAdapter).Destroying)
            {
                lock (this.LockCCAA)
                {
                    if (this.blockingGammaSetEventList.Contains(imbro))
                    {
                        this.blockingGammaSetEventList.Remove(imbro);
                    }
                    else
                    {
                        LogMessages.LogError("Try to unregister BlockGammaSetEvent which is not in the BlockGammaSetEvent list!");
                    }
                }
            }
        }
#endregion RT_DisplaysColour2 - External
        /// <summary>
        /// Mode, LUT and colour values are committed first. If any of them changed, the target
        /// table is rebuilt from the requested colour setting, and it replaces the LUT string and
        /// turns the PRIRETIA mode back on. The hardware is written only when not previewing,
        /// because preview has already pushed the table. Black/white level is applied on its own
        /// and is committed only if the driver returns 0.
        /// </summary>
        private void privateApply()
        {
            bool hasChanged = false;
            try
            {
                // hasChanged records whether the mode, the LUT or the desktop colour had a pending
                // value; black/white and full-screen 3D are handled separately below.
                if (this.s.PRIRETIAModeDesktop.Control.UnApplied())
                {
                    this.PRIRETIAModeDesktop_C.SetValue(this.s.PRIRETIAModeDesktop.Control.Requested);
                    hasChanged = true;
                }

                if (this.s.LUTDesktop.Control.UnApplied())
                {
                    this.LUTDesktop_C.SetValue(this.s.LUTDesktop.Control.Requested);
                    hasChanged = true;
                }

                if (this.s.Desktop.Control.UnApplied())
                {
                    this.ColourSettingDesktop_C.SetValue(this.s.Desktop.Control.Requested);
                    hasChanged = true;
                }

                if (hasChanged)
                {
                    // The LUT string is regenerated from the new target table even if a LUT string
                    // was committed just above. Any change to a desktop value therefore replaces a
                    // client-supplied LUT with the computed ramp.
                    this.SetTable(TypeSettings.Requested);
                    this.LUTDesktop_C.SetValue(this.WriteLUTToString(GammaTable_Desktop_T));
                    this.s.LUTDesktop.Control.Requested =
                        this.s.LUTDesktop.Control.Client = this.WriteLUTToString(this.GammaTable_Desktop_T);

                    this.PRIRETIAModeDesktop_C.SetValue(true);
                    this.s.PRIRETIAModeDesktop.Control.Requested = this.s.PRIRETIAModeDesktop.Control.Client = true;

                }

                if (!this.Previewing)
                {
                    if (hasChanged)
                        this.Desktop_SubmitRequestedValue();
                }

                if (this.s.BlackAndWhite.Control.UnApplied())
                {
                    // A null driver counts as success, so the applied level follows the request
                    // without a driver call. A non-zero return leaves the applied level unchanged.
                    int ret = NullDriver ? 0 : this.iDEM_cs.SetBlackAndWhiteLevel(base.Adapter.SAdapter.Index, this.s.BlackAndWhite.Control.Requested);
                    if (ret == 0)
                    {
                        this.BlackAndWhite_C.SetValue(this.s.BlackAndWhite.Control.Requested);
                    }
                    else
                    {
                        LogMessages.LogError("Calling iDEM_cs.SetBlackAndWhiteLevel failed and return value is " + ret.ToString());
                    }
                }

                if (this.s.FullScreen3D.Control.UnApplied())
                {
                    // The full-screen 3D ramp is sent for broadcast (flag 0x1), as colour v1 sends it.
                    ControllerGamma16Data gammaTable3D = this.GetGammaData(this.s.FullScreen3D.Control.Requested);
                    gammaTable3D.UlFlags = 0x1;
                    // The full-screen table is built from its own colour setting, not from the
                    // desktop tables, and it is written whether or not a preview is active.
                    int ret = NullDriver ? 0 : this.iDEM_cs.SetGamma(base.Adapter.SAdapter.Index, gammaTable3D);
                    if (ret == 0)
                    {
                        this.ColourSettingFullScreen3D_C.SetValue(this.s.FullScreen3D.Control.Requested);
                    }
                    else
                    {
                        LogMessages.LogError("Calling iDEM_cs.SetGamma for full-screen 3D failed and return value is " + ret.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Reads the driver defaults into aL and parses them, then seeds full-screen 3D, both
        /// desktop tables, the mode and the LUT string from the desktop default. A failed read is
        /// logged and leaves everything as constructed, and with a null driver nothing is read at
        /// all.
        /// </summary>
        private void GetDefaults()
        {
            if (!NullDriver)
            {
                int ret = iDEM_ds.Get(base.Adapter.SAdapter.Index, aL);
                if (ret != 0)
                {
                    LogMessages.LogError("iDEM_ds.Get failed with " + ret);
                    return;
                }
                this.Parse();
                // Full-screen 3D starts from the desktop default, not from a driver value of its
                // own.
                this.ColourSettingFullScreen3D_C.SetValue(this.s.Desktop.Control.Default);
                this.ColourSettingFullScreen3D_D.SetValue(this.s.Desktop.Control.Default);
                this.s.FullScreen3D.Control.Requested = this.s.FullScreen3D.Control.Client = this.s.Desktop.Control.Default;
                // convert setting to gamma table
                this.GammaTable_Desktop_C = this.GetGammaData(this.s.Desktop.Control.Default);

                // T starts equal to C, so GraphicsDriverEventHandler has a target to compare
                // against before any apply.
                this.GammaTable_Desktop_T = this.GammaTable_Desktop_C;

                this.PRIRETIAModeDesktop_C.SetValue(true);
                this.PRIRETIAModeDesktop_D.SetValue(true);

                this.LUTDesktop_C.SetValue(this.WriteLUTToString(this.GammaTable_Desktop_C));

                this.s.PRIRETIAModeDesktop.Control.Requested = this.s.PRIRETIAModeDesktop.Control.Client = true;
                this.s.LUTDesktop.Control.Requested = this.s.LUTDesktop.Control.Client = this.WriteLUTToString(this.GammaTable_Desktop_C);
            }
        }

        /// <summary>
        /// Current rebuilds C from the applied colour setting; any other type rebuilds T from the
        /// requested one.
        /// </summary>
        private void SetTable(TypeSettings type_)
        {
            if (type_ == TypeSettings.Current)
            {
                this.GammaTable_Desktop_C = this.GetGammaData(this.s.Desktop.Control.Current);
            }
            else
            {
                this.GammaTable_Desktop_T = this.GetGammaData(this.s.Desktop.Control.Requested);
            }
        }

        /// <summary>
        /// Creates the property-name lists that iDEM_ds.Get fills. Only the three desktop features,
        /// gamma, brightness and contrast, are built, in that fixed order, and Parse relies on that
        /// order.
        /// </summary>
        private void Make()
        {
            this.aL[0].Name = SDisplaysColour2.AspectName;
            FeatureSetting[] fL = new FeatureSetting[3];
            this.aL[0].FeatureList = fL;

            this.Make_GammaDesktop(out fL[0]);
            this.Make_BrightnessDesktop(out fL[1]);
            this.Make_ContrastDesktop(out fL[2]);

            // Each Make_ helper assigns a list, so this loop throws only if one of them returns
            // without one.
            for (int i = 0; i < 3; ++i)
            {
                if (fL[i].PropertyList == null)
                {
                    String temp1 = "Not processing all " + nFeatures + " features - stopped at " + i;
                    LogMessages.LogError(temp1);
                    throw new Exception(temp1);
                }

            }
        }

        /// <summary>
        /// Reads the three features by position, so fL[0], fL[1] and fL[2] must be gamma,
        /// brightness and contrast, exactly as Make created them.
        /// </summary>
        private void Parse()
        {
            this.aL[0].Name = SDisplaysColour2.AspectName;
            FeatureSetting[] fL = this.aL[0].FeatureList;
            this.Parse_GammaDesktop(this.s, fL[0]);
            this.Parse_BrightnessDesktop(this.s, fL[1]);
            this.Parse_ContrastDesktop(this.s, fL[2]);

            Usability                       f   = new Usability(true);

            // The PRIRETIA mode's usability reuses the Accessible value computed for Desktop. Only
            // Supported is recomputed, and it uses the Desktop instance name.
            f.Supported                         = this.IGraphicsAdapter.Supported(this.s.Desktop.InstanceName); 
            f.Accessible                        = this.IGraphicsAdapter.Accessible(SDisplaysColour2.AspectName, this.s.Desktop.InstanceName);
            this.usabilityDesktop.SetValue(f);

            f.Supported							= this.IGraphicsAdapter.Supported(this.s.Desktop.InstanceName);
            this.usabilityPRIRETIAModeDesktop.SetValue(f);
        }


        /// <summary>
        /// pL[0] names the writable property and pL[1] the read-only default, with a _DEF suffix:
        /// here ColourDesktopGamma and ColourDesktopGamma_DEF. Only pL[1] is read back by the
        /// parser.
        /// </summary>
        private void Make_GammaDesktop(
            out FeatureSetting featureSetting_)
        {
            PropertySetting[] pL = new PropertySetting[2];

            pL[0].WriteRead.PropertyName = "ColourDesktopGamma";
            pL[1].ReadOnly.PropertyName = pL[0].WriteRead.PropertyName + "_DEF";

            featureSetting_ = new FeatureSetting();

            featureSetting_.Name = "GammaDesktop";
            featureSetting_.PropertyList = pL;
        }

        /// <summary>
        /// Starts from a copy of the desktop default with every gamma at 1.0 and replaces the three
        /// gammas when the driver's _DEF value has at least three comma-separated parts. For
        /// example, "2.2,2.2,2.0" gives red and green 2.2 and blue 2.0. Extra parts are ignored,
        /// and fewer parts leave 1.0. The result goes to both the applied and default holders, and
        /// the requested and client values are reset to the default.
        /// </summary>
        private void Parse_GammaDesktop(
            SDisplaysColour2 s_,
            FeatureSetting featureSetting_)
        {
            ColourSetting temp = new ColourSetting();
            temp.CopyFrom(s_.Desktop.Control.Default);
            temp.Gamma_Red = 1.0f;
            temp.Gamma_Green = 1.0f;
            temp.Gamma_Blue = 1.0f;

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] pL = featureSetting_.PropertyList;
                    // float.Parse uses the invariant culture, so a dot is always read as the
                    // decimal separator.
                    String[] temp1 = this.Split(pL[1].ReadOnly.PropertyValue, ",");
                    if (null != temp1 && 3 <= temp1.Length)
                    {
                        temp.Gamma_Red = float.Parse(temp1[0], CultureInfo.InvariantCulture);
                        temp.Gamma_Green = float.Parse(temp1[1], CultureInfo.InvariantCulture);
                        temp.Gamma_Blue = float.Parse(temp1[2], CultureInfo.InvariantCulture);
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.ReportExceptionAndThrowException(ex);
                }
            }
            ColourSettingDesktop_C.SetValue(temp);
            ColourSettingDesktop_D.SetValue(temp);
            s_.Desktop.Control.Requested = s_.Desktop.Control.Default;
            s_.Desktop.Control.Client = s_.Desktop.Control.Default;
        }



        private void Make_BrightnessDesktop(
            out FeatureSetting featureSetting_)
        {
            PropertySetting[] pL = new PropertySetting[2];

            pL[0].WriteRead.PropertyName = "ColourDesktopBrightness";
            pL[1].ReadOnly.PropertyName = pL[0].WriteRead.PropertyName + "_DEF";

            featureSetting_ = new FeatureSetting();

            featureSetting_.Name = "BrightnessDesktop";
            featureSetting_.PropertyList = pL;
        }

        /// <summary>
        /// Same flow as Parse_GammaDesktop, with every brightness falling back to 0.0. GetGammaData
        /// scales brightness by 0.002 of the full range, so 0.0 adds no offset.
        /// </summary>
        private void Parse_BrightnessDesktop(
            SDisplaysColour2 s_,
            FeatureSetting featureSetting_)
        {
            ColourSetting temp = new ColourSetting();
            temp.CopyFrom(s_.Desktop.Control.Default);
            temp.Brightness_Red = 0.0f;
            temp.Brightness_Green = 0.0f;
            temp.Brightness_Blue = 0.0f;

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] pL = featureSetting_.PropertyList;
                    String[] temp1 = this.Split(pL[1].ReadOnly.PropertyValue, ",");
                    if (null != temp1 && 3 <= temp1.Length)
                    {
                        temp.Brightness_Red = float.Parse(temp1[0]);
                        temp.Brightness_Green = float.Parse(temp1[1]);
                        temp.Brightness_Blue = float.Parse(temp1[2]);
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.ReportExceptionAndThrowException(ex);
                }
            }
            ColourSettingDesktop_C.SetValue(temp);
            ColourSettingDesktop_D.SetValue(temp);
            s_.Desktop.Control.Requested = s_.Desktop.Control.Default;
            s_.Desktop.Control.Client = s_.Desktop.Control.Default;
        }

        private void Make_ContrastDesktop(
            out FeatureSetting featureSetting_)
        {
            PropertySetting[] pL = new PropertySetting[2];

            pL[0].WriteRead.PropertyName = "ColourDesktopContrast";
            pL[1].ReadOnly.PropertyName = pL[0].WriteRead.PropertyName + "_DEF";

            featureSetting_ = new FeatureSetting();

            featureSetting_.Name = "ContrastDesktop";
            featureSetting_.PropertyList = pL;
        }

        /// <summary>
        /// Same flow with contrast falling back to 100.0, which GetGammaData maps to a factor of
        /// 100 * 0.005 + 0.5 = 1.0, leaving the ramp unscaled.
        /// </summary>
        private void Parse_ContrastDesktop(
            SDisplaysColour2 s_,
            FeatureSetting featureSetting_)
        {
            ColourSetting temp = new ColourSetting();
            temp.CopyFrom(s_.Desktop.Control.Default);
            temp.Contrast_Red = 100.0f;
            temp.Contrast_Green = 100.0f;
            temp.Contrast_Blue = 100.0f;

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] pL = featureSetting_.PropertyList;
                    String[] temp1 = this.Split(pL[1].ReadOnly.PropertyValue, ",");
                    if (null != temp1 && 3 <= temp1.Length)
                    {
                        temp.Contrast_Red = float.Parse(temp1[0]);
                        temp.Contrast_Green = float.Parse(temp1[1]);
                        temp.Contrast_Blue = float.Parse(temp1[2]);
                    }
                }
                catch (Exception ex)
                {
                    LogMessages.ReportExceptionAndThrowException(ex);
                }
            }
            ColourSettingDesktop_C.SetValue(temp);
            ColourSettingDesktop_D.SetValue(temp);
            s_.Desktop.Control.Requested = s_.Desktop.Control.Default;
            s_.Desktop.Control.Client = s_.Desktop.Control.Default;
        }


        /// <summary>
        /// Returns the string split at every delimiter character, empty parts included, or null
        /// when the string is null. It asks String.Split for 0, 1, 2, ... parts until the count
        /// passed exceeds the number of parts returned. For "1,2,3", counts 0 to 3 return 0, 1, 2
        /// and 3 parts; count 4 still returns 3 and ends the loop with ["1", "2", "3"]. A trailing
        /// delimiter, as in WriteLUTToString output, adds one empty last part.
        /// </summary>
        private String[] Split(String strSplit_, String delimiter_)
        {

            char[] charSplit = delimiter_.ToCharArray();
            String[] strArray = null;
            int nStart = 0;

            if (strSplit_ != null && delimiter_ != null)
            {
                try
                {
                    while (true)
                    {
                        strArray = strSplit_.Split(charSplit, nStart);
                        if (nStart > strArray.Length)
                            break;

                        nStart++;

                    }
                }
                catch (Exception ex)
                {
                    LogMessages.ReportExceptionAndThrowException(ex);
                }
            }//end if

            return strArray;
        }

        /// <summary>
        /// Rebuilds the chosen table from its colour setting, sets its UlFlags to 0 (the
        /// full-screen 3D write uses 0x1) and writes it unless a null driver is in use. Returns the
        /// driver's result, or -1 when nothing was written; the callers in this class ignore the
        /// value.
        /// </summary>
        private int SetGamma(TypeSettings typeSetting_)
        {
            int Ret = -1;

            this.SetTable(typeSetting_);

            if (typeSetting_ == TypeSettings.Current)
            {
                this.GammaTable_Desktop_C.UlFlags = 0;
                if (!NullDriver)
                {
                    Ret = this.iDEM_cs.SetGamma(base.Adapter.SAdapter.Index, this.GammaTable_Desktop_C);
                }
            }
            else
            {
                this.GammaTable_Desktop_T.UlFlags = 0;
                if (!NullDriver)
                {
                    Ret = iDEM_cs.SetGamma(base.Adapter.SAdapter.Index, this.GammaTable_Desktop_T);
                }
            }
            return Ret;
        }

        /// <summary>
        /// Builds each channel in two passes. The first is a power curve, (i / 255) ^ (1 / gamma) *
        /// 65535, rounded by adding 0.5 before the ushort cast and clamped to 0..65535. The second
        /// applies value * (contrast * 0.005 + 0.5) + brightness * 0.002 * 65535, rounded and
        /// clamped the same way. With gamma 1, brightness 0 and contrast 100, entry 128 is 128 *
        /// 257 = 32896 and the second pass leaves it unchanged; with gamma 2.0, entry 64 becomes
        /// about 32832.
        /// </summary>
        private ControllerGamma16Data GetGammaData(ColourSetting colourSetting)
        {
            ControllerGamma16Data Gamma16Data = new ControllerGamma16Data();
            Gamma16Data.TriGamma16 = new RGBTRPL16[256];
            float fRGamma = colourSetting.Gamma_Red;
            float fGGamma = colourSetting.Gamma_Green;
            float fBGamma = colourSetting.Gamma_Blue;

            // Brightness 100 gives an offset of 0.2 of the full range, 13107 units, added to every
            // entry before clamping.
            float fRBright = (float)(colourSetting.Brightness_Red * 0.002);
            float fGBright = (float)(colourSetting.Brightness_Green * 0.002);
            float fBBright = (float)(colourSetting.Brightness_Blue * 0.002);

            // Contrast 0 halves the curve, 100 keeps it and 200 multiplies it by 1.5, before
            // clamping at 65535.
            float fRContrast = (float)(colourSetting.Contrast_Red * 0.005 + 0.5);
            float fGContrast = (float)(colourSetting.Contrast_Green * 0.005 + 0.5);
            float fBContrast = (float)(colourSetting.Contrast_Blue * 0.005 + 0.5);

            try
            {
                double temp;
                for (int i = 0; i < 256; i++)
                {
                    temp = Math.Pow(i / 255.0, 1.0 / fRGamma) * (double)(clampLUT16);
                    temp += 0.5;
                    if (temp < 0.0)
                        temp = 0.0;
                    if (temp > clampLUT16)
                        temp = clampLUT16;
                    Gamma16Data.TriGamma16[i].RgbtRed = (ushort)temp;

                    temp = Math.Pow(i / 255.0, 1.0 / fGGamma) * (double)(clampLUT16);
                    temp += 0.5;
                    if (temp < 0.0)
                        temp = 0.0;
                    if (temp > clampLUT16)
                        temp = clampLUT16;
                    Gamma16Data.TriGamma16[i].RgbtGreen = (ushort)temp;

                    temp = Math.Pow(i / 255.0, 1.0 / fBGamma) * (double)(clampLUT16);
                    temp += 0.5;
                    if (temp < 0.0)
                        temp = 0.0;
                    if (temp > clampLUT16)
                        temp = clampLUT16;
                    Gamma16Data.TriGamma16[i].RgbtBlue = (ushort)temp;
                    // Reserved is zeroed in the first pass; the second pass does not touch it.
                    Gamma16Data.TriGamma16[i].Reserved = 0;
                }
                for (int i = 0; i < 256; i++)
                {
                    temp = Gamma16Data.TriGamma16[i].RgbtRed * fRContrast +
                        fRBright * (double)(clampLUT16);
                    temp += 0.5;
                    if (temp < 0.0)
                        temp = 0.0;
                    if (temp > clampLUT16)
                        temp = clampLUT16;
                    Gamma16Data.TriGamma16[i].RgbtRed = (ushort)temp;

                    temp = Gamma16Data.TriGamma16[i].RgbtGreen * fGContrast +
                        fGBright * (double)(clampLUT16);
                    temp += 0.5;
                    if (temp < 0.0)
                        temp = 0.0;
                    if (temp > clampLUT16)
                        temp = clampLUT16;
                    Gamma16Data.TriGamma16[i].RgbtGreen = (ushort)temp;

                    temp = Gamma16Data.TriGamma16[i].RgbtBlue * fBContrast +
                        fBBright * (double)(clampLUT16);
                    temp += 0.5;
                    if (temp < 0.0)
                        temp = 0.0;
                    if (temp > clampLUT16)
                        temp = clampLUT16;
                    Gamma16Data.TriGamma16[i].RgbtBlue = (ushort)temp;

                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }

            return Gamma16Data;
        }

        /// <summary>
        /// Fails the table as soon as any channel of any entry leaves LUT_Min[i]..LUT_Max[i]. When
        /// isOSTypeLHOrAbove is false, every table passes. The default ramp i * 257 stays inside
        /// the band: entry 0 is 0, within 0..33022, and entry 255 is 65535, within 32768..65535.
        /// </summary>
        private bool Validate(ControllerGamma16Data gammaTable)
        {
            bool isLUTValid = true;
            if (isOSTypeLHOrAbove)
            {
                for (int i = 0; i < 256; ++i)
                {
                    if (gammaTable.TriGamma16[i].RgbtRed < LUT_Min[i])
                    {
                        isLUTValid = false;
                        break;
                    }
                    else if (gammaTable.TriGamma16[i].RgbtRed > LUT_Max[i])
                    {
                        isLUTValid = false;
                        break;
                    }
                    if (gammaTable.TriGamma16[i].RgbtGreen < LUT_Min[i])
                    {
                        isLUTValid = false;
                        break;
                    }
                    else if (gammaTable.TriGamma16[i].RgbtGreen > LUT_Max[i])
                    {
                        isLUTValid = false;
                        break;
                    }
                    if (gammaTable.TriGamma16[i].RgbtBlue < LUT_Min[i])
                    {
                        isLUTValid = false;
                        break;
                    }
                    else if (gammaTable.TriGamma16[i].RgbtBlue > LUT_Max[i])
                    {
                        isLUTValid = false;
                        break;
                    }
                }
            }
            return isLUTValid;
        }

        /// <summary>
        /// Current returns the applied table; any other type returns the target table.
        /// </summary>
        public ControllerGamma16Data GetTable(TypeSettings type_)
        {
            ControllerGamma16Data result;
            if (type_ == TypeSettings.Current)
            {
                result = this.GammaTable_Desktop_C;
            }
            else
            {
                result = this.GammaTable_Desktop_T;
            }
            return result;
        }

        /// <summary>
        /// Maps the index 0..255 to x across the width and the value 0..65535 to y, then flips y so
        /// that high values sit near the top. Results at or beyond the width or height are pulled
        /// back to the last pixel. With a 256 x 200 rectangle, (255, 0) maps to (255, 199) and (0,
        /// 65535) maps to (0, 0).
        /// </summary>
        private Point MapOnWindow(PointF pointIn_, Rectangle rcBound_)
        {
            int x = (int)(Math.Floor(pointIn_.X * (double)rcBound_.Width / 255.0 + 0.5));
            int y = (int)(Math.Floor(pointIn_.Y * (double)rcBound_.Height / 65535.0 + 0.5));

            y = rcBound_.Height - y;

            if (x >= rcBound_.Width)
            {
                x = rcBound_.Width - 1;
            }
            if (y >= rcBound_.Height)
            {
                y = rcBound_.Height - 1;
            }
            Point pointOut = new Point(x, y);

            return pointOut;
        }

        /// <summary>
        /// Writes 256 red, green, blue triples as 768 decimal numbers, each followed by a comma, so
        /// the string always ends with a comma. Comparing these strings is how tables are compared
        /// throughout this class.
        /// </summary>
        private string WriteLUTToString(ControllerGamma16Data lutTable_)
        {
            string csvValues = String.Empty;
            for (int i = 0; i < 256;i++)
            {
                csvValues += lutTable_.TriGamma16[i].RgbtRed.ToString()+",";
                csvValues += lutTable_.TriGamma16[i].RgbtGreen.ToString()+",";
                csvValues += lutTable_.TriGamma16[i].RgbtBlue.ToString()+",";
            }
            return csvValues;
        }

        /// <summary>
        /// Parses the WriteLUTToString format back into triples. A full string splits into 769
        /// parts, and integer division by 3 gives 256 entries, so the trailing empty part is never
        /// parsed. A shorter string leaves the remaining entries at zero.
        /// </summary>
        private ControllerGamma16Data ReadLUTFromString(String strLUT_)
        {
            if (strLUT_ == null || strLUT_.Equals(String.Empty))
            {
                LogMessages.ReportNullArgumentAndThrowException("LookUpTable String");
            }

            ControllerGamma16Data returnData = new ControllerGamma16Data();
            returnData.TriGamma16 = new RGBTRPL16[256];

            String[] temp1 = this.Split(strLUT_, ",");

            for (int i = 0; i < temp1.Length / 3; i++)
            {
                returnData.TriGamma16[i].RgbtRed = UInt16.Parse(temp1[i * 3]);
                returnData.TriGamma16[i].RgbtGreen = UInt16.Parse(temp1[i * 3 + 1]);
                returnData.TriGamma16[i].RgbtBlue = UInt16.Parse(temp1[i * 3 + 2]);
            }
            return returnData;
        }

        /// <summary>
        /// Asks the driver whether a black/white level is supported and stores the answer in the
        /// feature's usability. When it is supported, the current level is read into the applied
        /// holder and the requested value, and 1 is recorded as the default. Nothing happens with a
        /// null driver, where iDEM_cs is null.
        /// </summary>
        private void RefreshBlackAndWhite()
        {
            if (null != this.iDEM_cs)
            {
                Value_Usability valueUsability = this.usabilityBlackAndWhite.Value;
                Usability current = valueUsability.Value;
                // Only Supported is updated here; the Accessible value set in the constructor is
                // kept.
                this.iDEM_cs.GetBlackAndWhiteLevelSupport(base.Adapter.SAdapter.Index, ref current.Supported);
                this.usabilityBlackAndWhite.SetValue(current);
                if (current.Supported)
                {
                    int currentValue = 0;
                    int defaultValue = 1;
                    this.iDEM_cs.GetBlackAndWhiteLevel(base.Adapter.SAdapter.Index, ref currentValue);

                    this.BlackAndWhite_C.SetValue(currentValue);
                    this.BlackAndWhite_D.SetValue(defaultValue);

                    this.s.BlackAndWhite.Control.Requested = currentValue;

                }

            }
        }

        /// <summary>
        /// Reacts only to adapter snapshots newer than the last one seen. Each accepted snapshot
        /// replaces OldSAdapter, re-reads the black/white level and notifies clients.
        /// </summary>
        private void NotifyeeAdapterValueUpdated(INamed sender,
            SCCAA newSCCAA)
        {
            if (newSCCAA.IsNewerThan(OldSAdapter))
            {
                OldSAdapter = newSCCAA as SAdapter;
                this.RefreshBlackAndWhite();
                this.ChangeAndNotify();
            }
        }


        /// <summary>
        /// Rewrites the applied table to the hardware only while the applied PRIRETIA mode is on;
        /// with the mode off, the hardware ramp is not overwritten here.
        /// </summary>
        private void Desktop_SubmitCurrentValue()
        {
            if (this.s.PRIRETIAModeDesktop.Control.Current)
            {
                this.SetGamma(TypeSettings.Current);
            }
        }

        /// <summary>
        /// The submit is gated on the applied PRIRETIA mode, Current, not the requested one. A
        /// pending mode switch therefore takes effect on the hardware only after it has been
        /// committed.
        /// </summary>
        private void Desktop_SubmitRequestedValue()
        {
            if (this.s.PRIRETIAModeDesktop.Control.Current)
            {
                this.SetGamma(TypeSettings.Requested);
            }
        }

        /// <summary>
        /// Unbinding first keeps DoReconstruct from leaving two bindings of the Gamma event.
        /// </summary>
        private void ReRegisterGraphicsDriverEvent()
        {
            UnRegisterGraphicsDriverEvent();
            RegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Does nothing unless both the action and the event exist. After deletion the fields still
        /// hold the deleted objects until RegisterGraphicsDriverEvent replaces them.
        /// </summary>
        private void UnRegisterGraphicsDriverEvent()
        {
            if (null != this.PrivateGDAction && null != privateGDEvent)
            {
                this.PrivateGDAction.Unbind(this.privateGDEvent);
                this.PrivateGDAction.Delete();
                this.privateGDEvent.Delete();
            }
        }

        /// <summary>
        /// Creates a fresh action and event for the descriptor named by EventDesc and binds them,
        /// replacing whatever the fields held before.
        /// </summary>
        private void RegisterGraphicsDriverEvent()
        {
            this.PrivateGDAction = new PrivateAction(GraphicsDriverEventHandler);
            VELVIVEX.AEM.Plugin.GD.Shared.GDEventDescriptor GDEventDesc = new VELVIVEX.AEM.Plugin.GD.Shared.GDEventDescriptor(EventDesc);
            privateGDEvent = new PrivateEvent(GDEventDesc);
            PrivateGDAction.Bind(privateGDEvent);
        }

        /// <summary>
        /// Ignored while any blocker is registered. Otherwise it rebuilds the applied table from
        /// the applied colour setting and compares the hardware ramp with the target table T. A
        /// mismatch sets the requested mode on and calls Refresh. A match records the target table
        /// as the applied LUT, turns the mode on and notifies. A failed GetGamma changes nothing
        /// beyond the rebuilt applied table.
        /// </summary>
        private void GraphicsDriverEventHandler(object sender, EventArgs eventArgs)
        {
            if (0 == this.blockingGammaSetEventList.Count)
            {
                ControllerGamma16Data Gamma16Data_Current = new ControllerGamma16Data();
                this.SetTable(TypeSettings.Current);
                if (0 == this.iDEM_cs.GetGamma(base.Adapter.SAdapter.Index, ref Gamma16Data_Current))
                {
                    string temp2 = WriteLUTToString(Gamma16Data_Current);
                    string temp3 = WriteLUTToString(this.GammaTable_Desktop_T);

                    if (!temp2.Equals(temp3))
                    {
                        s.PRIRETIAModeDesktop.Control.Requested = s.PRIRETIAModeDesktop.Control.Client = true;
                        this.Refresh();
                    }
                    else
                    {
                        this.LUTDesktop_C.SetValue(temp3);
                        this.s.LUTDesktop.Control.Requested = this.s.LUTDesktop.Control.Client = temp3;

                        this.PRIRETIAModeDesktop_C.SetValue(true);
                        s.PRIRETIAModeDesktop.Control.Requested = s.PRIRETIAModeDesktop.Control.Client = true;

                        this.ChangeAndNotify();
                    }
                }
            }
        }

#region Fields

        /// <summary>
        /// Per-entry band for Validate, filled by the constructor, whose loop shows example values.
        /// </summary>
        static private readonly ushort[] LUT_Max = new ushort[256];
        static private readonly ushort[] LUT_Min = new ushort[256];
        /// <summary>
        /// The number of features that SDisplaysColour2 must report for Check to register the
        /// instance; Make builds only three of them for the driver.
        /// </summary>
        static private readonly int nFeatures = 5;
        /// <summary>
        /// Largest 16-bit ramp value; every computed entry is clamped to 0..clampLUT16.
        /// </summary>
        static readonly       int   clampLUT16  = 65535;
        
        /// <summary>
        /// Descriptor name used when binding the graphics-driver event.
        /// </summary>
        private string EventDesc = "Gamma";

        private IDEMDriverSettings_0601 iDEM_ds;
        private IDEMDisplaysColourSettings_0601 iDEM_cs;
        /// <summary>
        /// Set once from IGraphicsCaste.IsOSTypeVistaOrAbove; it turns on Validate's band check.
        /// </summary>
        private readonly bool isOSTypeLHOrAbove;

        private readonly Secured<Usability, Value_Usability> usabilityPRIRETIAModeDesktop;
        private readonly Secured<Usability, Value_Usability> usabilityLUTDesktop;
        private readonly Secured<Usability, Value_Usability> usabilityDesktop;
        private readonly Secured<Usability, Value_Usability> usabilityBlackAndWhite;
        private readonly Secured<Usability, Value_Usability> usabilityFullScreen3D;

        /// <summary>
        /// The _C holders carry applied values and are written by the apply, put, refresh and event
        /// paths; the _D holders are written only while defaults are loaded.
        /// </summary>
        private readonly Secured<bool, Value_bool> PRIRETIAModeDesktop_C;
        private readonly Secured<bool, Value_bool> PRIRETIAModeDesktop_D;
        private readonly Secured<string, Value_string> LUTDesktop_C;
        private readonly Secured<string, Value_string> LUTDesktop_D;
        private readonly Secured<ColourSetting, Value_ColourSetting> ColourSettingDesktop_C;
        private readonly Secured<ColourSetting, Value_ColourSetting> ColourSettingDesktop_D;
        private readonly Secured<ColourSetting, Value_ColourSetting> ColourSettingFullScreen3D_C;
        private readonly Secured<ColourSetting, Value_ColourSetting> ColourSettingFullScreen3D_D;
        private readonly Secured<int, Value_int> BlackAndWhite_C;
        private readonly Secured<int, Value_int> BlackAndWhite_D;

        /// <summary>
        /// Live state that DoRealGet returns as is; DoGet hands out new objects built from it.
        /// </summary>
        private readonly SDisplaysColour2 s;

        /// <summary>
        /// One aspect setting whose feature lists Make creates, iDEM_ds.Get fills and Parse reads.
        /// </summary>
        AspectSetting[]  aL;
        /// <summary>
        /// Applied table, rebuilt from the applied colour setting by SetTable(Current) or parsed
        /// from the LUT string at logon. The watch thread compares the settled hardware ramp with
        /// it.
        /// </summary>
        ControllerGamma16Data GammaTable_Desktop_C;
        /// <summary>
        /// Target table, rebuilt from the requested colour setting. Preview and apply write it to
        /// the hardware, and driver events are compared with it.
        /// </summary>
        ControllerGamma16Data GammaTable_Desktop_T;
        
        private Thread RefreshThread;
        private object RefreshThreadLock;
        /// <summary>
        /// Set by DoRefresh while the watch thread runs and cleared by the thread. Every method
        /// here reads and writes it under RefreshThreadLock.
        /// </summary>
        private bool EventReceived = false;

        readonly private NotifyCCAA NotifyAdapterValueUpdated_;
        private IGraphicsAdapter IGraphicsAdapter_;

        private PrivateAction PrivateGDAction;
        private PrivateEvent privateGDEvent;

        /// <summary>
        /// Registered blockers, possibly shared with a cousin instance; Register and Unregister
        /// change the list only under LockCCAA.
        /// </summary>
        readonly private List<IMBRO> blockingGammaSetEventList;
        /// <summary>
        /// Last adapter snapshot accepted by NotifyeeAdapterValueUpdated.
        /// </summary>
        private SAdapter OldSAdapter;

#endregion Fields
    }

#endregion RT_DisplaysColour2
}
