/*
 * Exposes a graphics adapter's global frame-rate cap settings (an AC pair and a DC pair, each an
 * enabled flag plus a current, default, minimum and maximum cap) as a runtime aspect, using either
 * the ADL entry points or, for a null driver, values kept in Settings. Check validates the adapter
 * and creates the instance, whose constructor either builds a fresh SFPS or builds one from the
 * first instance on the same adapter. The SFPS constructor hands back the Secured fields through
 * out parameters, and DoRefresh fills them from the driver. Client edits arrive through DoPut as
 * Requested values, DoApply writes them to the driver and DoCancel copies Current back into
 * Requested. A driver event named Powerplay triggers DoRefresh until the adapter is being
 * destroyed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Security;
using System.Collections.Generic;
using VELVIVEX;

using VELVIVEX.ADL;
using VELVIVEX.AEM;
using VELVIVEX.AEM.Plugin.GD.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.FPS.Graphics.Shared;
using NEWAEM = VELVIVEX.NEWAEM;

namespace VELVIVEX.CLI.Aspect.FPS.Graphics.Runtime
{
    /// <summary>
    /// Implements the FPS class.
    /// <para>(sealed)</para> 
    /// </summary>
    /// <remarks>
    /// <para>For detailed FPS list, please see <see cref="VELVIVEX.CLI.Aspect.FPS.Graphics.Shared.SFPS"/>.</para>
    /// </remarks>    
    internal sealed class RT_FPS : RT_GraphicsAspect
    {
        /// <summary>
        /// The Secured fields are assigned only through the out parameters of the SFPS constructor
        /// calls; this class writes them with SetValue and reads them through Value.Value.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAspect;
        private readonly Secured<Usability, Value_Usability> UsabilityGlobalACFPSSettings;
        private readonly Secured<bool, Value_bool> GACFPSEnabled_Current;
        private readonly Secured<bool, Value_bool> GACFPSEnabled_Default;
        /// <summary>
        /// Current, Default, Minimum and Maximum come from the driver or Settings, and DoRefresh
        /// sets Step to 1 on each successful read.
        /// </summary>
        private readonly Secured<int, Value_int> GACFPS_Current;
        private readonly Secured<int, Value_int> GACFPS_Default;
        private readonly Secured<int, Value_int> GACFPS_Minimum;
        private readonly Secured<int, Value_int> GACFPS_Maximum;
        private readonly Secured<int, Value_int> GACFPS_Step;
        private readonly Secured<Usability, Value_Usability> UsabilityGlobalDCFPSSettings;
        private readonly Secured<bool, Value_bool> GDCFPSEnabled_Current;
        private readonly Secured<bool, Value_bool> GDCFPSEnabled_Default;
        private readonly Secured<int, Value_int> GDCFPS_Current;
        private readonly Secured<int, Value_int> GDCFPS_Default;
        private readonly Secured<int, Value_int> GDCFPS_Minimum;
        private readonly Secured<int, Value_int> GDCFPS_Maximum;
        private readonly Secured<int, Value_int> GDCFPS_Step;
        /// <summary>
        /// The SFPS for this instance, created in the constructor and returned directly by
        /// DoRealGet; a cousin instance builds its own from the first instance's SFPS.
        /// </summary>
        private readonly CLI.Aspect.FPS.Graphics.Shared.SFPS S;
        /// <summary>
        /// This action and event are created together by RegisterGraphicsDriverEvent and released
        /// together by UnRegisterGraphicsDriverEvent.
        /// </summary>
        private NEWAEM.Foundation.PrivateAction PrivateGDActionPowerPlay_;
        private NEWAEM.Foundation.PrivateEvent powerPlayGDEvent_;

        /// <summary>
        /// Check compares this with S.Features.Length and throws on a mismatch before the new
        /// aspect is added to the adapter's list.
        /// </summary>
        static private readonly int nFeatures = 2;


        /// <summary>
        /// This constructor instantiates a RT_FPS object.
        /// <para>(private)</para> 
        /// </summary>
        /// <remarks>
        /// <para>Called from the runtime static Check() method.</para>
        /// <para>The input parameters are from the runtime static Check() method.</para>
        /// <para>The first RT_FPS instance on an adapter will have cousinAspect as false and will directly read from display driver API.</para>
        /// <para>The following RT_FPS instances on an adapter will have cousinAspect as true</para>
        /// <para>    and will read from the first RT_FPS instance on that adapter to maintain consistency for all.</para>
        /// </remarks>    
        private RT_FPS(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, bool nullDriver, out bool cousinAspect)
            : base(SFPS.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            // NullDriver is set before the SFPS constructor, because the first-instance branch
            // passes it in.
            NullDriver = nullDriver;
            this.ProfileControlling_ = default(ProfileControllingOptions);  

            // LockCCAA is held across the cousin lookup, the SFPS construction and the event
            // registration.
            lock (this.LockCCAA)
            {
                // The as cast yields null both when there is no cousin and when the cousin is not
                // an RT_FPS; either way this instance takes the first-instance path.
                RT_FPS cousinRT_FPS = this.GetCousinAspect() as RT_FPS;
                
                if (cousinRT_FPS == null)
                {
                    cousinAspect = false;
                    // The first instance on an adapter builds SFPS on its own, passing NullDriver,
                    // and then seeds the three usability entries from the adapter.
                    this.S = new CLI.Aspect.FPS.Graphics.Shared.SFPS(
                        this, out this.UsabilityAspect, out this.HasChanges, out this.HasUpdated, ProfileControlling_, NullDriver, 
                        out this.GACFPSEnabled_Current, out this.GACFPSEnabled_Default,
                        out this.GACFPS_Current, out this.GACFPS_Default,
                        out this.GACFPS_Minimum, out this.GACFPS_Maximum, out this.GACFPS_Step,
                        out this.UsabilityGlobalACFPSSettings,

                        out this.GDCFPSEnabled_Current, out this.GDCFPSEnabled_Default,
                        out this.GDCFPS_Current, out this.GDCFPS_Default,
                        out this.GDCFPS_Minimum, out this.GDCFPS_Maximum, out this.GDCFPS_Step,
                        out this.UsabilityGlobalDCFPSSettings);

                    // One local is reused for all three entries; Supported and Accessible are
                    // overwritten before each SetValue.
                    Usability usability = new Usability(true);

                    usability.Supported = iGraphicsAdapter.Supported(SFPS.AspectName);
                    usability.Accessible = iGraphicsAdapter.Accessible(SFPS.AspectName);
                    UsabilityAspect.SetValue(usability);

                    // Supported is queried with the setting name alone, while Accessible uses the
                    // overload taking both the aspect name and the setting name.
                    usability.Supported = iGraphicsAdapter.Supported(SFPS.ACFPSSettings_Name);
                    usability.Accessible = iGraphicsAdapter.Accessible(SFPS.AspectName, SFPS.ACFPSSettings_Name);
                    UsabilityGlobalACFPSSettings.SetValue(usability);

                    usability.Supported = iGraphicsAdapter.Supported(SFPS.DCFPSSettings_Name);
                    usability.Accessible = iGraphicsAdapter.Accessible(SFPS.AspectName, SFPS.DCFPSSettings_Name);
                    UsabilityGlobalDCFPSSettings.SetValue(usability);
                }
                else
                {
                    cousinAspect = true;
                    // A later instance passes the first instance's S as the last argument and sets
                    // no usability here; it does not pass NullDriver to SFPS.
                    this.S = new CLI.Aspect.FPS.Graphics.Shared.SFPS(
                        this, out this.UsabilityAspect, out this.HasChanges, out this.HasUpdated, ProfileControlling_, 
                        out this.GACFPSEnabled_Current, out this.GACFPSEnabled_Default,
                        out this.GACFPS_Current, out this.GACFPS_Default,
                        out this.GACFPS_Minimum, out this.GACFPS_Maximum, out this.GACFPS_Step,
                        out this.UsabilityGlobalACFPSSettings,

                        out this.GDCFPSEnabled_Current, out this.GDCFPSEnabled_Default,
                        out this.GDCFPS_Current, out this.GDCFPS_Default,
                        out this.GDCFPS_Minimum, out this.GDCFPS_Maximum, out this.GDCFPS_Step,
                        out this.UsabilityGlobalDCFPSSettings, cousinRT_FPS.S);
                }

                // Both branches register the Powerplay handler, so every instance, cousin or not,
                // refreshes on that event.
                this.RegisterGraphicsDriverEvent();
            }

            // A null S throws from the constructor, which Check's catch logs, so no aspect is
            // added.
            if (this.S == null)
            {
                LogMessages.ReportErrorAndThrowException("Constructor failed to create an SFPS instance");
            }
        }




        /// <summary>
        /// This method implements the runtime interface to check and report any FPS on an adaptor.
        /// <para>(public)(static)</para> 
        /// </summary>
        /// <remarks>
        /// <para>Called by runtime.</para>
        /// </remarks>    
        static public CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // The result stays default(CheckType) on every path, including success and caught
            // exceptions.
            CheckType checkType_Result = default(CheckType);

            try
            {
                //Check input parameters
                if (adapter == null)
                {
                    // Each validation failure logs an error and returns before any aspect is
                    // created.
                    LogMessages.LogError("adapter equals to null.");
                    return checkType_Result;
                }

                IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.LogError("adapter typecast as GraphicsAdapter equals to null.");
                    return checkType_Result;
                }

                if (adapter.Caste == null)
                {
                    LogMessages.LogError("adapter.caste equals to null.");
                    return checkType_Result;
                }

                IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
                if (iGraphicsCaste == null)
                {
                    LogMessages.LogError("adapter.caste typecast to IGraphicsCaste equals to null.");
                    return checkType_Result;
                }

                
                // The null-driver decision is made once here and stored on the instance, choosing
                // between ADL calls and Settings for the instance's whole lifetime.
                bool nullDriver = CheckForNullDriver(adapter, SFPS.AspectName);

                if (!nullDriver)
                {
                    // With a real driver, all four ADL FPS entry points must be loaded; if any is
                    // null, Check returns quietly without logging.
                    if ((ADL.ADL.ADL2_FPS_Caps == null) || (ADL.ADL.ADL2_FPS_Settings_Get == null) ||
                        (ADL.ADL.ADL2_FPS_Settings_Set == null) || (ADL.ADL.ADL2_FPS_Settings_Reset == null))
                        return checkType_Result;
                }

                // The aspect is needed for a null driver, for any non-empty aspectFilter, or when
                // the adapter reports the aspect available. A null aspectFilter makes Equals
                // throw, and the catch below logs it.
                bool isNeeded = false;

                //Determine if needed
                if (nullDriver)
                {
                    isNeeded = true;
                }
                else if (!aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase) &&
                    !aspectFilter.Equals("", StringComparison.InvariantCultureIgnoreCase))
                {
                    isNeeded = true;
                }
                else if (iGraphicsAdapter.Available(SFPS.AspectName))
                {
                    isNeeded = true;
                }

                // A null AspectList skips creation even when the aspect is needed.
                if (isNeeded && adapter.AspectList != null)
                {
                    bool cousinAspect;
                    // cousinAspect reports which constructor branch ran and selects the start-up
                    // path below.
                    RT_FPS newAspect = new RT_FPS(adapter, iGraphicsAdapter, iGraphicsCaste, nullDriver, out cousinAspect);

                    // A feature-count mismatch throws here, before the Add, so the adapter never
                    // holds a half-checked instance.
                    int nNewFeatures = newAspect.S.Features.Length;
                    if (RT_FPS.nFeatures != nNewFeatures)
                        LogMessages.ReportErrorAndThrowException("Expecting " + nFeatures + " features, but got " + nNewFeatures + " instead");

					adapter.AspectList.Add(newAspect);

                    // The first instance reads the driver through DoRefresh, marks both flags
                    // dirty and calls ChangeAndNotify; a cousin, built from the first instance's
                    // SFPS, only runs PreNotify.
                    if (!cousinAspect)
                    {
                        newAspect.DoRefresh();
                        newAspect.HasChanges.Dirty = true;
                        newAspect.HasUpdated.Dirty = true;
                        newAspect.ChangeAndNotify();
                    }
                    else
                    {
                        newAspect.PreNotify();
                    }
                }

            }
            catch (Exception fatalException)
            {
                // Exceptions from validation, construction or the first refresh are logged and not
                // rethrown.
                LogMessages.Exception(fatalException);
            }

            return checkType_Result;
        }




        /// <summary>
        /// This class method implements the runtime interface to cleanup FPS runtime - maybe called upon releasing.
        /// <para>(public)(static)</para> 
        /// </summary>
        /// <remarks>
        /// <para>Called by runtime.</para>
        /// </remarks>    
        static public void Cleanup()
        {
        }




        /// <summary>
        /// This method overrides the base class destroy routine to destroy this RT_FPS instance.
        /// <para>(protected)(virtual)</para> 
        /// </summary>
        /// <remarks>
        /// <para>Called from public Destroy().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>    
        protected override void DoDestroy()
        {
            // The only cleanup is releasing the Powerplay action and event.
            this.UnRegisterGraphicsDriverEvent();
        }


        
        
        
        /// <summary>
        /// This method overrides the base class cancel routine to cancel applying any uncommitted changes
        /// back to prior state or latest actual state.
        /// <para>(protected)(virtual)</para>
        /// </summary>
        /// <remarks>
        /// <para>Called from Cancel().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>
        unsafe protected override void DoCancel()
        {
            // For each settings group with unapplied changes, both Requested values are set back
            // to Current. For example, Want Requested 60 with Current 144 becomes 144.
            if (this.S.GlobalACFPSSettings.UnApplied())
            {
                this.S.GlobalACFPSSettings.Want.Requested = this.S.GlobalACFPSSettings.Want.Current;
                this.S.GlobalACFPSSettings.CheckedStatus.Requested = this.S.GlobalACFPSSettings.CheckedStatus.Current;
            }

            if (this.S.GlobalDCFPSSettings.UnApplied())
            {
                this.S.GlobalDCFPSSettings.Want.Requested = this.S.GlobalDCFPSSettings.Want.Current;
                this.S.GlobalDCFPSSettings.CheckedStatus.Requested = this.S.GlobalDCFPSSettings.CheckedStatus.Current;
            }
        }




        /// <summary>
        /// This method overrides the base class factory routine to reset applying any uncommitted changes
        /// to factory settings.
        /// <para>(protected)(virtual)</para>
        /// </summary>
        /// <remarks>
        /// <para>Called from Factory().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>
        unsafe protected override void DoFactory()
        {
            // Pending edits are dropped first so that AtDefault below and the later refresh work
            // from the committed state.
            DoCancel();

            // The driver is reset only when at least one group differs from its default; with a
            // null driver nothing happens beyond the cancel.
            if ((!this.S.GlobalACFPSSettings.AtDefault() || (!this.S.GlobalDCFPSSettings.AtDefault())))
            {
                if (!this.NullDriver)
                {
                    // After the reset, DoRefresh reloads the now-default values and syncs
                    // Requested to them.
                    ADL.ADL.ADL2_FPS_Settings_Reset(base.Adapter.SAdapter.Index);
                    DoRefresh();
                }
            }
        }




        /// <summary>
        /// This method overrides the base class apply routine to apply changes to non-volatile storage.
        /// <para>(protected)(virtual)</para>
        /// </summary>
        /// <remarks>
        /// <para>Called from Apply().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>
        unsafe protected override void DoApply()
        {
            int ADLRet = -1;

            // Nothing is written unless a group has unapplied changes, but DoRefresh at the end
            // runs in every case.
            if (this.S.GlobalACFPSSettings.UnApplied()
                || this.S.GlobalDCFPSSettings.UnApplied())
            {
                // When both groups are at default, a reset is issued instead of a set.
                if (this.S.GlobalACFPSSettings.AtDefault() && this.S.GlobalDCFPSSettings.AtDefault())
                {
                    if (!this.NullDriver)
                    {
                        ADLRet = ADL.ADL.ADL2_FPS_Settings_Reset(base.Adapter.SAdapter.Index);
                    }
                    else
                    {
                        ADLRet = this.NullDriver_ADL2_FPS_Settings_Reset(base.Adapter.SAdapter.Index);
                    }
                }
                else
                {
                    ADLFPSSettingsInput ADLFPSSettingsInput;
                    ADLFPSSettingsInput = new ADLFPSSettingsInput();

                    // iGlobalSettings is set to 1 for every set call in this class.
                    ADLFPSSettingsInput.iGlobalSettings = 1;

                    // An unchecked group is sent as a cap of 0, which
                    // NullDriver_ADL2_FPS_Settings_Set treats as disabling. For example, AC
                    // checked with Want 60 and DC unchecked sends iACFPSCurrent 60 and
                    // iDCFPSCurrent 0.
                    if (this.S.GlobalACFPSSettings.CheckedStatus.Requested)
                    {
                        ADLFPSSettingsInput.iACFPSCurrent = this.S.GlobalACFPSSettings.Want.Requested;
                    }
                    else
                    {
                        ADLFPSSettingsInput.iACFPSCurrent = 0;
                    }

                    if (this.S.GlobalDCFPSSettings.CheckedStatus.Requested)
                    {
                        ADLFPSSettingsInput.iDCFPSCurrent = this.S.GlobalDCFPSSettings.Want.Requested;
                    }
                    else
                    {
                        ADLFPSSettingsInput.iDCFPSCurrent = 0;
                    }


                    if (!this.NullDriver)
                    {
                        ADLRet = ADL.ADL.ADL2_FPS_Settings_Set(base.Adapter.SAdapter.Index, ADLFPSSettingsInput);
                    }
                    else
                    {
                        ADLRet = this.NullDriver_ADL2_FPS_Settings_Set(base.Adapter.SAdapter.Index, ADLFPSSettingsInput);
                    }
                }

                // A failed reset or set is only logged; DoRefresh below then reloads whatever the
                // driver holds.
                if (ADLRet != ADL.ADLReturn.ADL_OK)
                {
                    LogMessages.LogError("FPS: Failed to Set FPS Global Settings");
                }
            }

            // Refreshing after the write makes Current hold what the driver reports, and the
            // DoCancel inside DoRefresh sets Requested to match.
            this.DoRefresh();
        }




        /// <summary>
        /// This method overrides the base class refresh routine to refresh things from actual state.
        /// <para>(protected)(virtual)</para>
        /// </summary>
        /// <remarks>
        /// <para>Called from Refresh().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>
        unsafe protected override void DoRefresh()
        {
            int ADLRet = -1;
            // supported starts at -1, so if the caps call leaves it unchanged the aspect is marked
            // unsupported.
            int supported = -1;
            int version = -1;
            
            if (!this.NullDriver)
            {
                ADLRet = ADL.ADL.ADL2_FPS_Caps(base.Adapter.SAdapter.Index, ref supported, ref version);
            }
            else
            {
                ADLRet = this.NullDriver_ADL2_FPS_Caps(base.Adapter.SAdapter.Index, ref supported, ref version);
            }

            Usability tmpUsability;
            {
                // The stored usability is copied first so that Accessible, set in the constructor,
                // is kept and only Supported is replaced.
                var value_Usability = UsabilityAspect.Value;
                tmpUsability = value_Usability.Value;
            }
            tmpUsability.Supported = (supported == 1);
            this.UsabilityAspect.SetValue(tmpUsability);

            // Settings are read only while the aspect is supported; otherwise the stored values
            // stay as they were and DoCancel is not run.
            if (tmpUsability.Supported)
            {
                ADLFPSSettingsOutput adlFPSSettingsOutput;
                adlFPSSettingsOutput = new ADLFPSSettingsOutput();

                if (!this.NullDriver)
                {
                    ADLRet = ADL.ADL.ADL2_FPS_Settings_Get(base.Adapter.SAdapter.Index, ref adlFPSSettingsOutput);
                }
                else
                {
                    ADLRet = this.NullDriver_ADL2_FPS_Settings_Get(base.Adapter.SAdapter.Index, ref adlFPSSettingsOutput);
                }

                if (ADLRet == ADL.ADLReturn.ADL_OK)
                {
                    // The existing DC usability is read back so that its Accessible flag is kept.
                    tmpUsability = this.UsabilityGlobalDCFPSSettings.Value.Value;
                    // Battery-power settings are marked supported only when the caste is an
                    // SGraphicsCaste whose current platform is a mobile one. This test overrides the
                    // value set in the constructor.
                    tmpUsability.Supported = (this.Adapter.Caste.SCaste as SGraphicsCaste != null) && ((this.Adapter.Caste.SCaste as SGraphicsCaste).Platform.Platform.Current == Platform.Mobile);
                    this.UsabilityGlobalDCFPSSettings.SetValue(tmpUsability);

                    // Enabled flags are true only for a driver value of exactly 1.
                    this.GACFPSEnabled_Current.SetValue(adlFPSSettingsOutput.iACFPSEnabled == 1);
                    this.GACFPS_Current.SetValue(adlFPSSettingsOutput.iACFPSCurrent);
                    this.GACFPS_Minimum.SetValue(adlFPSSettingsOutput.iACFPSMinimum);
                    this.GACFPS_Maximum.SetValue(adlFPSSettingsOutput.iACFPSMaximum);
                    this.GACFPS_Step.SetValue(1);

                    this.GDCFPSEnabled_Current.SetValue(adlFPSSettingsOutput.iDCFPSEnabled == 1);
                    this.GDCFPS_Current.SetValue(adlFPSSettingsOutput.iDCFPSCurrent);
                    this.GDCFPS_Minimum.SetValue(adlFPSSettingsOutput.iDCFPSMinimum);
                    this.GDCFPS_Maximum.SetValue(adlFPSSettingsOutput.iDCFPSMaximum);
                    this.GDCFPS_Step.SetValue(1);

                    // ReadDefaults runs after the current values are stored, because it compares
                    // the defaults it reads against them.
                    this.ReadDefaults();
                }
                else
                {
                    LogMessages.LogError("FPS: Failed to Get FPS Global Settings");
                }

                // Setting Requested to the fresh Current values discards any edits that are not
                // yet applied, which also happens after every DoApply.
                this.DoCancel();
            }
        }



        /// <summary>
        /// This method overrides the base class reconstruct routine to reconstruct things from actual state.
        /// <para>(protected)(virtual)</para>
        /// </summary>
        /// <remarks>
        /// <para>Called from ReConstruct().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>
        unsafe protected override void DoReconstruct()
        {
            // Reconstruction is the same as a full refresh from the driver or Settings.
            DoRefresh();
        }




        /// <summary>
        /// This method overrides the base class prenotify routine to handle things before changes are notified.
        /// <para>(protected)(virtual)</para>
        /// </summary>
        /// <remarks>
        /// <para>Called from Notify().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>
        unsafe protected override void DoPreNotify()
        {
            // The change is noted on the live SFPS before a new copy is taken through DoGet, so
            // the published SAspect reflects it.
            this.S.NoteChange();
            this.SAspect = this.DoGet() as SAspect;
        }




        /// <summary>
        /// This method overrides the base class put routine to create a committed collection of changes.
        /// <para>(protected)(virtual)</para>
        /// </summary>
        /// <remarks>
        /// <para>Called from Put().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>
        unsafe protected override void DoPut(SCCAA clientSAspect)
        {
            // The client object must be an SFPS; a null or a different type throws.
            CLI.Aspect.FPS.Graphics.Shared.SFPS s_FPS_Dest = clientSAspect as CLI.Aspect.FPS.Graphics.Shared.SFPS;
            if (s_FPS_Dest == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SFPS");
            }

            // Only the four Requested values are copied; Current values are left alone and reach
            // the driver only through DoApply.
            if (this.S.GlobalACFPSSettings.CheckedStatus.Requested != s_FPS_Dest.GlobalACFPSSettings.CheckedStatus.Requested)
            {
                this.S.GlobalACFPSSettings.CheckedStatus.Requested = s_FPS_Dest.GlobalACFPSSettings.CheckedStatus.Requested;
            }

            if (this.S.GlobalDCFPSSettings.CheckedStatus.Requested != s_FPS_Dest.GlobalDCFPSSettings.CheckedStatus.Requested)
            {
                this.S.GlobalDCFPSSettings.CheckedStatus.Requested = s_FPS_Dest.GlobalDCFPSSettings.CheckedStatus.Requested;
            }

            if (this.S.GlobalACFPSSettings.Want.Requested != s_FPS_Dest.GlobalACFPSSettings.Want.Requested)
            {
                this.S.GlobalACFPSSettings.Want.Requested = s_FPS_Dest.GlobalACFPSSettings.Want.Requested;
            }

            if (this.S.GlobalDCFPSSettings.Want.Requested != s_FPS_Dest.GlobalDCFPSSettings.Want.Requested)
            {
                this.S.GlobalDCFPSSettings.Want.Requested = s_FPS_Dest.GlobalDCFPSSettings.Want.Requested;
            }
        }




        /// <summary>
        /// This method overrides the base class get routine for the mode to create an instantaneous copy of the object.
        /// <para>(protected)(virtual)</para>
        /// </summary>
        /// <remarks>
        /// <para>Called from Get().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>
        protected override SCCAA DoGet()
        {
            // Returns a new SFPS built from S, so callers get a separate object rather than S
            // itself.
            return new SFPS(this.S);
        }




        /// <summary>
        /// This method overrides the base class get routine for the mode to create an instantaneous pointer of the real object.
        /// <para>(protected)(virtual)</para>
        /// </summary>
        /// <remarks>
        /// <para>Called from Get().</para>
        /// <para>Implementation in RT_FPS.</para>
        /// </remarks>
        protected sealed override SCCAA DoRealGet()
        {
            // Returns the live S; changes made through it act directly on this aspect's state.
            return this.S;
        }




#region RegisterGraphicsDriverEvent
        /// <summary>
        /// The lock is static and passed to the base constructor, so all RT_FPS instances use the
        /// same object.
        /// </summary>
        static private readonly object MyAspectLock = new object();
        static private readonly string POWERPLAYEVENT = "Powerplay";

        private void RegisterGraphicsDriverEvent()
        {
            // The null check keeps a repeated call from creating a second action and event pair.
            if (this.PrivateGDActionPowerPlay_ == null)
            {
                this.PrivateGDActionPowerPlay_ = new NEWAEM.Foundation.PrivateAction(this.GraphicsDriverEventHandlerPowerPlay);
                GDEventDescriptor gDEventDescriptorPowerPlay = new GDEventDescriptor(POWERPLAYEVENT);
                this.powerPlayGDEvent_ = new NEWAEM.Foundation.PrivateEvent(gDEventDescriptorPowerPlay);
                // Binding connects the event named Powerplay to
                // GraphicsDriverEventHandlerPowerPlay.
                this.PrivateGDActionPowerPlay_.Bind(this.powerPlayGDEvent_);
            }
        }

        private void UnRegisterGraphicsDriverEvent()
        {
            if (this.PrivateGDActionPowerPlay_ != null)
            {
                // The event is unbound before it is deleted, and the action is deleted last. Each
                // field is set to null so that a second call does nothing.
                if (this.powerPlayGDEvent_ != null)
                {
                    this.PrivateGDActionPowerPlay_.Unbind(this.powerPlayGDEvent_);

                    this.powerPlayGDEvent_.Delete();
                    this.powerPlayGDEvent_ = null;
                }

                this.PrivateGDActionPowerPlay_.Delete();
                this.PrivateGDActionPowerPlay_ = null;
            }
        }

        private void GraphicsDriverEventHandlerPowerPlay(object sender, EventArgs eventArgs)
        {
            // The refresh is skipped while the adapter is being destroyed.
            if (!((IRTAdapter)this.Adapter).Destroying)
            {
                this.DoRefresh();
            }
        }

#endregion RegisterGraphicsDriverEvent

        private void ReadDefaults()
        {
            ADLFPSSettingsOutput adlFPSSettingsOutput;
            ADLFPSSettingsInput ADLFPSSettingsInput;

            // With a real driver, defaults are found by resetting the driver and reading it back.
            // With a null driver, they are read from Settings.
            if (!this.NullDriver)
            {
                // The probe runs only while both stored default caps are 0, so it repeats on each
                // successful refresh until one default is nonzero.
                if (this.GACFPS_Default.Value.Value == 0 && this.GDCFPS_Default.Value.Value == 0)
                {
                    // After a successful reset, the values read next are the driver's defaults.
                    if (ADL.ADL.ADL2_FPS_Settings_Reset != null && ADL.ADL.ADL2_FPS_Settings_Reset(this.Adapter.SAdapter.Index) == ADL.ADLReturn.ADL_OK)
                    {
                        adlFPSSettingsOutput = new ADLFPSSettingsOutput();

                        if (ADL.ADL.ADL2_FPS_Settings_Get != null && ADL.ADL.ADL2_FPS_Settings_Get(this.Adapter.SAdapter.Index, ref adlFPSSettingsOutput) == ADL.ADLReturn.ADL_OK)
                        {
                            this.GACFPSEnabled_Default.SetValue((adlFPSSettingsOutput.iACFPSEnabled == 1 ? true : false));
                            this.GACFPS_Default.SetValue(adlFPSSettingsOutput.iACFPSCurrent);

                            this.GDCFPSEnabled_Default.SetValue((adlFPSSettingsOutput.iDCFPSEnabled == 1 ? true : false));
                            this.GDCFPS_Default.SetValue(adlFPSSettingsOutput.iDCFPSCurrent);



                            // When the defaults differ from the current values read before the
                            // reset, the earlier caps are written back so that the probe does not
                            // change the user's settings. A disabled limit is sent back as a cap
                            // of 0.
                            if (this.GACFPS_Default.Value.Value != this.GACFPS_Current.Value.Value || this.GDCFPS_Default.Value.Value != this.GDCFPS_Current.Value.Value
                                || this.GACFPSEnabled_Default.Value.Value != this.GACFPSEnabled_Current.Value.Value || this.GDCFPSEnabled_Default.Value.Value != this.GDCFPSEnabled_Current.Value.Value)
                            {
                                ADLFPSSettingsInput = new ADLFPSSettingsInput();

                                // A disabled group is written back as 0, matching the convention
                                // DoApply uses.
                                ADLFPSSettingsInput.iACFPSCurrent = this.GACFPSEnabled_Current.Value.Value ? this.GACFPS_Current.Value.Value : 0;
                                ADLFPSSettingsInput.iDCFPSCurrent = this.GDCFPSEnabled_Current.Value.Value ? this.GDCFPS_Current.Value.Value : 0;
                                ADLFPSSettingsInput.iGlobalSettings = 1;
                                // A missing set entry point counts as a failure and is logged the
                                // same way as a failed call.
                                if (ADL.ADL.ADL2_FPS_Settings_Set == null || ADL.ADL.ADL2_FPS_Settings_Set(this.Adapter.SAdapter.Index, ADLFPSSettingsInput) != ADL.ADLReturn.ADL_OK)
                                {
                                    LogMessages.LogError("FPS: Failed to Set FPS Global Settings");
                                }
                            }
                        }
                        else
                        {
                            LogMessages.LogError("FPS: Failed to Get FPS Global Settings");
                        }
                    }
                    else
                    {
                        LogMessages.LogError("FPS: Failed to Reset FPS Global Settings");
                    }
                }
            }
            else
            {
                // The defaults come from the same Settings path that the NullDriver_ADL2 methods
                // use.
                string[] path = { "Runtime", SGraphicsCaste.CasteName, SFPS.AspectName, "Global Settings" };

                // A parse or read failure ends the remaining reads silently; defaults set before
                // the failure stay in place.
                try
                {
                    this.GACFPSEnabled_Default.SetValue(((Int32.Parse(Settings.ReadSetting(path, "FPS_ACEnabledDef")) == 1) ? true : false));
                    this.GACFPS_Default.SetValue(Int32.Parse(Settings.ReadSetting(path, "FPS_ACDefault")));

                    this.GDCFPSEnabled_Default.SetValue(((Int32.Parse(Settings.ReadSetting(path, "FPS_DCEnabledDef")) == 1) ? true : false));
                    this.GDCFPS_Default.SetValue(Int32.Parse(Settings.ReadSetting(path, "FPS_DCDefault")));
                }
                catch
                {
                }
            }
        }

        private int NullDriver_ADL2_FPS_Caps(int adapterIndex, ref int supported, ref int version)
        {
            // The path does not include adapterIndex, so every adapter on the null driver reads
            // the same entries.
            string[] path = { "Runtime", SGraphicsCaste.CasteName, SFPS.AspectName, "Global Settings" };

            try
            {
                // If FPS_Supported cannot be parsed, supported keeps the caller's value, -1 from
                // DoRefresh, and the aspect is treated as unsupported. ADL_OK is returned either
                // way.
                supported = Int32.Parse(Settings.ReadSetting(path, "FPS_Supported"));
                version = Int32.Parse(Settings.ReadSetting(path, "FPS_Version"));
            }
            catch
            {
            }

            return ADLReturn.ADL_OK;
        }

        private int NullDriver_ADL2_FPS_Settings_Get(int adapterIndex, ref ADLFPSSettingsOutput outputStruct)
        {
            string[] path = { "Runtime", SGraphicsCaste.CasteName, SFPS.AspectName, "Global Settings" };

            try
            {
                // Fields are filled in order until a parse fails; the rest keep the values they
                // had in the struct the caller passed.
                outputStruct.iACFPSEnabled = Int32.Parse(Settings.ReadSetting(path, "FPS_ACEnabled"));
                outputStruct.iACFPSCurrent = Int32.Parse(Settings.ReadSetting(path, "FPS_ACCurrent"));
                outputStruct.iACFPSMinimum = Int32.Parse(Settings.ReadSetting(path, "FPS_ACMinimum"));
                outputStruct.iACFPSMaximum = Int32.Parse(Settings.ReadSetting(path, "FPS_ACMaximum"));

                outputStruct.iDCFPSEnabled = Int32.Parse(Settings.ReadSetting(path, "FPS_DCEnabled"));
                outputStruct.iDCFPSCurrent = Int32.Parse(Settings.ReadSetting(path, "FPS_DCCurrent"));
                outputStruct.iDCFPSMinimum = Int32.Parse(Settings.ReadSetting(path, "FPS_DCMinimum"));
                outputStruct.iDCFPSMaximum = Int32.Parse(Settings.ReadSetting(path, "FPS_DCMaximum"));
            }
            catch
            {
            }

            return ADLReturn.ADL_OK;
        }

        private int NullDriver_ADL2_FPS_Settings_Set(int adapterIndex, ADLFPSSettingsInput inputStruct)
        {
            string[] path = { "Runtime", SGraphicsCaste.CasteName, SFPS.AspectName, "Global Settings" };
            // These are the 1 and 0 values written for the enabled entries.
            int enable = 1;
            int disable = 0;

            try
            {
                // A nonzero cap stores the value and marks the group enabled. A zero cap writes
                // only the disabled flag, so the stored current value survives and is read back by
                // NullDriver_ADL2_FPS_Settings_Get.
                if (inputStruct.iACFPSCurrent != 0)
                {
                    Settings.WriteSetting(path, "FPS_ACCurrent", inputStruct.iACFPSCurrent.ToString());
                    Settings.WriteSetting(path, "FPS_ACEnabled", enable.ToString());
                }
                else
                {
                    Settings.WriteSetting(path, "FPS_ACEnabled", disable.ToString());
                }

                if (inputStruct.iDCFPSCurrent != 0)
                {
                    Settings.WriteSetting(path, "FPS_DCCurrent", inputStruct.iDCFPSCurrent.ToString());
                    Settings.WriteSetting(path, "FPS_DCEnabled", enable.ToString());
                }
                else
                {
                    Settings.WriteSetting(path, "FPS_DCEnabled", disable.ToString());
                }
            }
            catch
            {
            }

            return ADLReturn.ADL_OK;
        }

        /// <summary>
        /// Each default is copied into its live entry (EnabledDef to Enabled, Default to Current)
        /// in its own try block, so one missing or malformed entry does not stop the others.
        /// </summary>
        private int NullDriver_ADL2_FPS_Settings_Reset(int adapterIndex)
        {
            string[] path = { "Runtime", SGraphicsCaste.CasteName, SFPS.AspectName, "Global Settings" };
            int result;
            
            try
            {
                result = Int32.Parse(Settings.ReadSetting(path, "FPS_ACEnabledDef"));
                Settings.WriteSetting(path, "FPS_ACEnabled", result.ToString());
            }
            catch
            {
            }

            try
            {
                result = Int32.Parse(Settings.ReadSetting(path, "FPS_DCEnabledDef"));
                Settings.WriteSetting(path, "FPS_DCEnabled", result.ToString());
            }
            catch
            {
            }

            try
            {
                result = Int32.Parse(Settings.ReadSetting(path, "FPS_ACDefault"));
                Settings.WriteSetting(path, "FPS_ACCurrent", result.ToString());
            }
            catch
            {
            }

            try
            {
                result = Int32.Parse(Settings.ReadSetting(path, "FPS_DCDefault"));
                Settings.WriteSetting(path, "FPS_DCCurrent", result.ToString());
            }
            catch
            {
            }

            return ADLReturn.ADL_OK;
        }
    }
}
