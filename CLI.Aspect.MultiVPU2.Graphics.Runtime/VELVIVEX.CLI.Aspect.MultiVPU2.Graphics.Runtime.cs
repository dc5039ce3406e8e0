#pragma warning disable 1591
namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Runtime
{
    using System;
    using System.Runtime.InteropServices;
    using System.Linq;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading;
    using AEM.Actions.CCAA.Shared;
    using AEM.Plugin.GD.Shared;
    using ADL;
    using AEM.Plugin.WinMessages.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Foundation.Private;
    using VELVIVEX.CLI.Component.Runtime.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using DMContext = VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
    using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;
    using VELVIVEX.NEWAEM.Foundation;
    using VELVIVEX.DEM.Graphics;
    
    /// <summary>
    /// RTMultiVPU2 class 
    /// </summary>
    internal sealed class RT_MultiVPU2 : RT_GraphicsAspect, IMultiVPU2Aspect
    {
        #region -- Members --

        #region -- Private Variables --
        private static readonly string AspectName_Overdrive = "Overdrive";
        private static readonly string AspectName_Radeon3D = "Radeon3D";
        /// <summary>
        /// MVPU name value
        /// </summary>
        private static readonly string MVPU_Name = "MVPU";

        /// <summary>
        /// MVPU on name value
        /// </summary>
        private static readonly string MVPU_On_Name = "MVPU_ON";

        /// <summary>
        /// D3D reg sub key name value
        /// </summary>
        private static readonly string D3D_Subkey_Name = "UMD";

        /// <summary>
        /// Success code value
        /// </summary>
        private static readonly int SUCCESS = 0;

        /// <summary>
        /// Request refresh wait value
        /// </summary>
        private static readonly int REQUEST_REFRESH_WAIT = 200;

        /// <summary>
        /// Start name value
        /// </summary>
        private static readonly string Start_Name = "Start";

        /// <summary>
        /// String value of EEU Name
        /// </summary>
        private static readonly string EEU_NAME = "Eeu";

        /// <summary>
        /// String value of EEUACE3 Name
        /// </summary>
        private static readonly string EEU_ACE3_NAME = "ace3";

        /// <summary>
        /// String value of DualGraphics
        /// </summary>
        private static readonly string DUALGRAPHICS = "DualGraphics";

        /// <summary>
        /// Number of features in MultiVPU2 Aspect
        /// </summary>
        private static readonly int nFeatures = 3;

        private static readonly string MVPUEventName = "MVPU";
        
        /// <summary>
        /// My Aspect Lock
        /// </summary>
        private static readonly object MyAspectLock_ = new object();

        /// <summary>
        /// Lock the hotkey handler to make sure no re-entry to our own handler
        /// </summary>
        private static readonly object HotkeyHandlerLock_ = new object();

        /// <summary>
        /// The Var is used to make sure we received the hotkey pressed 
        /// event only once
        /// </summary>
        private static BaseAEMEvent LastProcessedHotkey_ = null;
        /// <summary>
        /// This is static, so it is shared by every instance. It turns true when any adapter
        /// supports MGPU displays and stays true until Cleanup.
        /// </summary>
        private static bool MGPUSLSSupported_ = false;

        /// <summary>
        /// use to set the registery key value for the Activate/Deactivate status
        /// </summary>
        private static readonly string[] CrossFire_Prefix = {"Graphics", "CrossFire"};
        /// <summary>
        /// Holds bool.ToString text, "True" or "False". It is moved only from False to True after
        /// an MVPU apply.
        /// </summary>
        private static readonly string CrossFireStateChanged_Key = "CrossFireStateChange_MGPUSLSSystem";
        private const string CF_MODE_NON_APPPROFILE_APPLICATIONS_NAME = "EnableCrossfireForNonProfileApps";

        /// <summary>
        /// This is static and only ever set to true, in the first aspect's adapter scan.
        /// </summary>
        private static bool LocalDisplayCapable = false;
        
        //Install reg values:
        private string[] regLocation_;
        private string InstallEnableKey;

        /// <summary>
        /// DEM Driver Settings interface reference
        /// </summary>
        private IDEMDriverSettings_0601 IDEMDriverSettings_;

        /// <summary>
        /// DEM Driver Settings interface reference
        /// </summary>
        private IDEMMultiVPUSettings_0601 IDEMMultiVPUSettings_;
        
        /// <summary>
        /// DEM Driver Settings interface reference
        /// </summary>
        private IDEMDriverSettings_1010 IDEMDriverSettings1010_;
        
        /// <summary>
        /// S form of GraphicsCaste
        /// </summary>
        private SGraphicsCaste SGraphicsCaste_;

        /// <summary>
        /// RT form of the Graphics Caste interface reference.
        /// </summary>
        private IGraphicsCaste IGraphicsCaste_;

        private RTCaste RTCaste_;
        /// <summary>
        /// When true, a rejected or successful set takes the request as Current instead of
        /// re-reading the driver.
        /// </summary>
        private bool NoRefreshApply_;
        private PrivateAction PrivateGDAction_;
        private PrivateEvent privateGDEvent_;
        private Secured<bool, Value_bool> currentCFModeNonAppProfileState_;
        private Secured<bool, Value_bool> defaultCFModeNonAppProfileState_;
        private Secured<Usability, Value_Usability> UsabilityMultiVPU2AppProfile_;
        private BDFDataStruct BDF_;
        private AspectSetting[] aL = new AspectSetting[1];
        public RTCaste.RequestPreApplyValueChanges requestPreApplyValueChanges;
        public RTCaste.RequestPostApplyValueChanges requestPostApplyValueChanges;
        /// <summary>
        /// This is true only during DoPutForPreApply's refresh, so that DoCancel keeps the local
        /// display request.
        /// </summary>
        private bool IsPreApplying;
        #endregion

        #region -- Spec Variables --
        private readonly Secured<Usability, Value_Usability> UsabilityAspect_;
        private readonly Secured<MultiVPU2Info, Value_MultiVPU2Info> MultiVPU2InfoCurrent_;
        private readonly Secured<MultiVPU2Info, Value_MultiVPU2Info> MultiVPU2InfoDefault_;
        private readonly Secured<Usability, Value_Usability> UsabilityMultiVPU2Info_;
        private readonly Secured<int, Value_int> MVPUState_;
        private readonly Secured<int, Value_int> MVPUFBSize_;
        private readonly Secured<int, Value_int> MVPUFBBankSize_;
        private readonly Secured<int, Value_int> MVPUVisibleFBSize_;
        private readonly Secured<int, Value_int> MVPUPipes_;
        private readonly Secured<bool, Value_bool> SDIState_;
        private readonly List<int> MastersList_;
        private readonly List<SlaveAdapterStruct> SlavesList_;
        private Secured<int, Value_int> currentMasterAdapterIndex_;
        private Secured<int, Value_int> TitleStyle_;
        private Secured<int, Value_int> DescriptionStyle_;
        private bool IsWorkStation_;
        private bool IsFusionGPUType_;
        private Secured<bool, Value_bool> MasterGPUIsFusionType_;
        private Secured<bool, Value_bool> SlaveGPUIsFusionType_;
        private readonly Secured<Usability, Value_Usability> UsabilityLocalDisplaySupport_;
        private Secured<int, Value_int> LocalDisplaySupport_Current_;
        private Secured<int, Value_int> LocalDisplaySupport_Default_;
        private Secured<int, Value_int> LocalDisplaySupport_Min_;
        private Secured<int, Value_int> LocalDisplaySupport_Max_;
        private Secured<int, Value_int> LocalDisplaySupport_Step_;
        #endregion
        /// <summary>
        /// A cousin aspect builds its S_ from the first aspect's S_.
        /// </summary>
        readonly SMultiVPU2 S_;

        /// <summary>
        /// The element is copied out, changed and stored back, as needed when DisplayIDInfo is a
        /// value type. The position is not range-checked.
        /// </summary>
        private void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {
            DisplayIDInfo di = dmInfo.MapInfo.DisplayIDList[displayIndex];
            di.DisplayIndex = newDisplayIndex;
            dmInfo.MapInfo.DisplayIDList[displayIndex] = di;
        }

        /// <summary>
        /// Same copy-change-store pattern on a bare MapInfo. The position is not range-checked.
        /// </summary>
        private void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            DisplayIDInfo di = mapInfo.DisplayIDList[displayIndex];
            di.DisplayIndex = newDisplayIndex;
            mapInfo.DisplayIDList[displayIndex] = di;
        }
        #endregion

        #region -- Constructor/Init/Destroy --
        /// <summary>
        /// Instantiate a MultiVPU2 object.
        /// </summary>
        private RT_MultiVPU2(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, RTCaste rtCastes, IDEMDriverSettings_0601 iDEMDriverSettings, IDEMMultiVPUSettings_0601 iDEMMultiVPUSettings, IDEMDriverSettings_1010 iDEMDriverSettings1010, bool nd, out bool cousinAspect) :
            base(SMultiVPU2.AspectName, adapter, MyAspectLock_, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            
            IDEMDriverSettings_ = iDEMDriverSettings;
            IDEMMultiVPUSettings_ = iDEMMultiVPUSettings;
            IDEMDriverSettings1010_ = iDEMDriverSettings1010;
            BDFAdapter BDFId = new BDFAdapter();
            BDFId.BDF = ((SGraphicsAdapter)adapter.SAdapter).BDF;
            BDFId.Index = adapter.SAdapter.Index;
            BDF_.BusNo = BDFId.BDF.BusNo;
            // BDF_ is handed to the DEM 1010 get and set calls. Its DriverNo takes the device
            // number.
            BDF_.DriverNo = BDFId.BDF.DeviceNo;
            BDF_.FunctionNo = BDFId.BDF.FunctionNo;
            this.NullDriver = nd;
            this.SGraphicsCaste_ = adapter.Caste.SCaste as SGraphicsCaste;
            this.IGraphicsCaste_ = iGraphicsCaste;
            this.RTCaste_ = rtCastes;
            requestPreApplyValueChanges = RTCastes_PreApplyValueChanges;
            requestPostApplyValueChanges = RTCastes_PostApplyValueChanges;
            this.NoRefreshApply_ = false;
            // The pre-apply handler stays subscribed for the aspect's life. DoDestroy removes it.
            this.RTCaste_.PreApplyValueChanges += requestPreApplyValueChanges;

            SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
            if (sGraphicsAdapter != null)
            {
                this.IsWorkStation_ = sGraphicsAdapter.IsWorkstation;
            }

            try
            {
                Monitor.Enter(LockCCAA);

                // The cousin lookup happens under LockCCAA so that two aspects being built at the
                // same time cannot both see no cousin.
                var cousin = base.GetCousinAspect() as RT_MultiVPU2;

                ProfileControlling_ = ProfileControllingOptions.UnControlled;

                // The first aspect builds its own SMultiVPU2 and sets the usabilities. A cousin
                // aspect passes the cousin's S_ to the SMultiVPU2 constructor and sets no
                // usability here.
                if (cousin == null)
                {
                    cousinAspect = false;
                    this.S_ = new SMultiVPU2(this, out UsabilityAspect_, out HasChanges, out HasUpdated, ProfileControlling_, nd,
                        out MultiVPU2InfoCurrent_, out MultiVPU2InfoDefault_, out UsabilityMultiVPU2Info_, out MVPUState_, out MVPUFBSize_, out MVPUFBBankSize_, out MVPUVisibleFBSize_, out MVPUPipes_, out SDIState_,
                        out MastersList_, out SlavesList_, out currentMasterAdapterIndex_, out TitleStyle_, out DescriptionStyle_, out MasterGPUIsFusionType_,
                        out SlaveGPUIsFusionType_,
                        out this.currentCFModeNonAppProfileState_,
                        out this.defaultCFModeNonAppProfileState_,
                        out this.UsabilityMultiVPU2AppProfile_, out UsabilityLocalDisplaySupport_,out LocalDisplaySupport_Current_, out LocalDisplaySupport_Default_, out LocalDisplaySupport_Min_, out LocalDisplaySupport_Max_, out LocalDisplaySupport_Step_);
                    this.UsabilityAspect_.SetValue(this.UpdateUsability(true, IGraphicsAdapter.Supported(SMultiVPU2.AspectName), ((IAdapter)this.IGraphicsAdapter).Accessible(SMultiVPU2.AspectName)));
                    this.UsabilityMultiVPU2Info_.SetValue(this.UpdateUsability(true, this.IGraphicsAdapter.Supported(MultiVPU2Info_Feature.MyName), ((IAdapter)this.IGraphicsAdapter).Accessible(SMultiVPU2.AspectName, MultiVPU2Info_Feature.MyName)));
                    this.SetMultiVPU2AppProfileUsability(true, true);
                }
                else
                {
                    cousinAspect = true;
                    this.S_ = new SMultiVPU2(this, out UsabilityAspect_, out HasChanges, out HasUpdated, ProfileControlling_,
                        out MultiVPU2InfoCurrent_, out MultiVPU2InfoDefault_, out UsabilityMultiVPU2Info_, out MVPUState_, out MVPUFBSize_, out MVPUFBBankSize_, out MVPUVisibleFBSize_, out MVPUPipes_, out SDIState_,
                        out MastersList_, out SlavesList_, out currentMasterAdapterIndex_, out TitleStyle_, out DescriptionStyle_, out MasterGPUIsFusionType_,
                        out SlaveGPUIsFusionType_,
                        out this.currentCFModeNonAppProfileState_,
                        out this.defaultCFModeNonAppProfileState_,
                        out this.UsabilityMultiVPU2AppProfile_, out UsabilityLocalDisplaySupport_,out LocalDisplaySupport_Current_, out LocalDisplaySupport_Default_, out LocalDisplaySupport_Min_, out LocalDisplaySupport_Max_, out LocalDisplaySupport_Step_, cousin.S_);
                }

                if (this.S_ == null)
                {
                    LogMessages.ReportErrorAndThrowException("Constructor failed to create an SMultiVPU2 instance");
                }

                // Both static flags only move from false to true in this scan. Cleanup resets
                // MGPUSLSSupported_, and LocalDisplayCapable is not reset in this class.
                if (cousinAspect == false)
                {
                    SAdapter[] adapters = iGraphicsCaste.GetSAdapters();
                    
                    foreach (SAdapter ad in adapters)
                    {
                        SGraphicsAdapter sga = ad as SGraphicsAdapter;
                        
                        if ((MGPUSLSSupported_ == false) && sga.IsMGPUDisplaySupported)
                        {
                            MGPUSLSSupported_ = true;
                        }

                        if ((LocalDisplayCapable == false) && sga.IsLDADisplayCapable)
                        {
                            //need to make sure the PXMode of the CMD is Level 0. If we are in EG mode, that is not supported
                            SGraphicsCaste cmd = adapter.Caste.SCaste as SGraphicsCaste;
                            if ((cmd != null) && (cmd.PXMode == PowerXpressMode.LevelZero))
                            {
                                LocalDisplayCapable = true; 
                            }
                        }
                    }

                    // This usability is provisional, because privateRefresh replaces it with the
                    // driver probe result.
                    UsabilityLocalDisplaySupport_.SetValue(new Usability(LocalDisplayCapable));
                }

                //set an initial key for the MGPU SLS system
                //(installer should have written this to the registery, just secure ...)
                if ((MGPUSLSSupported_ == true) && string.IsNullOrEmpty(Settings.ReadSetting(CrossFire_Prefix, CrossFireStateChanged_Key)))
                {
                    //Set it false:
                    Settings.WriteSetting(CrossFire_Prefix, CrossFireStateChanged_Key, false.ToString());
                }
            }
            finally
            {
                Monitor.Exit(LockCCAA);
            }
        }

        /// <summary>
        /// Check for the presence of a MultiVPU2
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // Every early exit and every caught exception returns Irrelevant. BuiltNew is set only
            // after the aspect has been added to the list.
            CheckType retCode = CheckType.Irrelevant;
            IDEMDriverSettings_0601 iDEMDriverSettings = null;
            IDEMMultiVPUSettings_0601 iDEMMultiVPUSettings = null;
            IDEMDriverSettings_1010 iDEMDriverSettings1010 = null;

            try
            {
                if (adapter == null)
                {
                     LogMessages.LogError("adapter equals to null.");
                    return retCode;
                }

                IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;

                if (iGraphicsAdapter == null)
                {
                     LogMessages.LogError("adapter typecast as GraphicsAdapter equals to null.");
                    return retCode;
                }

                if (adapter.Caste == null)
                {
                     LogMessages.LogError("adapter.caste equals to null.");
                    return retCode;
                }

                IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;

                if (iGraphicsCaste == null)
                {
                     LogMessages.LogError("adapter.caste typecast to IGraphicsCaste equals to null.");
                    return retCode;
                }

                RTCaste rtCaste = adapter.Caste as RTCaste;

                if (rtCaste == null)
                {
                     LogMessages.LogError("adapter.caste typecast to RTCaste equals to null.");
                    return retCode;
                }

                // Under the null driver, the three DEM interfaces stay null. Methods that call
                // them check NullDriver first.
                bool nd = CheckForNullDriver(adapter, SMultiVPU2.AspectName);

                if (nd == false)
                {
                    iDEMDriverSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                    if (iDEMDriverSettings == null)
                    {
                         LogMessages.LogError("IDEMDriverSettings equals to null after GetIDEMI.");
                        return retCode;
                    }

                    iDEMMultiVPUSettings = G.GetIDEMI(typeof(IDEMMultiVPUSettings_0601).ToString()) as IDEMMultiVPUSettings_0601;
                    if (iDEMMultiVPUSettings == null)
                    {
                         LogMessages.LogError("IDEMMultiVPUSettings equals to null after GetIDEMI.");
                        return retCode;
                    }
                    
                    iDEMDriverSettings1010 = G.GetIDEMI(typeof(IDEMDriverSettings_1010).ToString()) as IDEMDriverSettings_1010;
                    if (iDEMDriverSettings1010 == null)
                    {
                         LogMessages.LogError("IDEMDriverSettings1010 equals to null after GetIDEMI.");
                        return retCode;
                    }
                }

                // The aspect is built under the null driver, for any non-empty aspect filter, or
                // when the adapter both lists and finds the aspect.
                bool build = false;

                if (nd == true)
                {
                    build = true;
                }
                else if (!aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
                {
                    build = true;
                }
                else if (iGraphicsAdapter.Available(SMultiVPU2.AspectName) && iGraphicsAdapter.Find(SMultiVPU2.AspectName))
                {
                    build = true;
                }

                if ((build == true) && (adapter.AspectList != null))
                {
                    bool cousinAspect = false;
                    RT_MultiVPU2 aspect = new RT_MultiVPU2(adapter, iGraphicsAdapter, iGraphicsCaste, rtCaste, iDEMDriverSettings, iDEMMultiVPUSettings, iDEMDriverSettings1010, nd, out cousinAspect);

                    // There must be exactly nFeatures features, which is 3. Otherwise an exception
                    // is thrown, caught below, and the aspect is not added.
                    int expectedFeatures = RT_MultiVPU2.nFeatures;

                    if (aspect.S_.Features.Length != expectedFeatures)
                    {
                        LogMessages.ReportErrorAndThrowException(
                            "Expecting " + expectedFeatures + " features, but got " + aspect.S_.Features.Length + " instead");
                    }

                    adapter.AspectList.Add(aspect);
                    retCode = CheckType.BuiltNew;
                    // Only the first aspect of a cousin group makes the registry buffer,
                    // refreshes, posts the Launchpad task, registers driver events and checks the
                    // install flag. A cousin only pre-notifies.
                    if (cousinAspect == false)
                    {
                        aspect.Make();
                        // false means this first refresh does not call Reconstruct.
                        aspect.DoRefresh(false);
                        if (nd == false)
                        {
                            string[] tSPath1 = new string[3];
                            tSPath1[0] = "Runtime";
                            tSPath1[1] = SGraphicsCaste.CasteName;
                            tSPath1[2] = SMultiVPU2.AspectName;
                            string tSSubSubS = "Supported";

                            string[] tHKCUPath1 = new string[2];
                            tHKCUPath1[0] = "LaunchPad";
                            tHKCUPath1[1] = "Tasks";
                            string tDynamicData = "Launchpad_MultiVPUDescription_CFX;";
                            // Style 0 gives the CrossFire text and style 1 the Dual Graphics text.
                            // Any other value is logged and keeps the CrossFire text.
                            if (aspect.S_.DescriptionStyle == 0)
                            {
                                tDynamicData = "Launchpad_MultiVPUDescription_CFX;";
                            }
                            else if (aspect.S_.DescriptionStyle == 1)
                            {
                                tDynamicData = "Launchpad_MultiVPUDescription_DG;";
                            }
                            else
                            {
                                LogMessages.LogError("Unknown MultiVPU Text Style! " + aspect.S_.DescriptionStyle);
                            }
                            //DynamicData format
                            // 0 = AspectName
                            // 1 = ";Launchpad_MultiVPUItem;"
                            // 2 = tDynamicData
                            // 3 = "True;LeafName=Leaf_MultiVPU2;AspectName="
                            // 4 = AspectName
                            string tDynamicData1 = SMultiVPU2.AspectName + ";Launchpad_MultiVPUItem;" + tDynamicData + "True;LeafName=Leaf_MultiVPU2;AspectName=" + SMultiVPU2.AspectName;

                            string[] tHKCUPath3 = new string[2];
                            tHKCUPath3[0] = "Launchpad";
                            tHKCUPath3[1] = "Tasks";
                            string tHideAspectName = "Hide" + SMultiVPU2.AspectName;
                            //Need to check if the info has already been displayed
                            if (!Settings.DismissibleFound(tSPath1, tSSubSubS) || Settings.ReadDismissable(tSPath1, tSSubSubS))
                            {
                                //Yes: Check if the user has asked us not to notify about info anymore
                                if (!Settings.ReadDismissable(tHKCUPath3, tHideAspectName))
                                {
                                    // The value name is the current Stopwatch tick count, so every
                                    // load adds a new task entry instead of overwriting the last
                                    // one.
                                    Settings.WriteSetting(tHKCUPath1, System.Diagnostics.Stopwatch.GetTimestamp().ToString(), tDynamicData1);
                                }
                            }
                        }

                        aspect.RegisterGraphicsDriverEvent();
                        // When the install flag turned MVPU on, Put and Apply have already run, so
                        // the change is notified.
                        if (aspect.EnableMVPUIfNeeded() == false)
                        {
                            // The initial refresh marked both flags dirty. They are cleared so
                            // that construction alone is not reported as a change.
                            aspect.HasChanges.Dirty = false;
                            aspect.HasUpdated.Dirty = false;

                            aspect.DoPreNotify();
                        }
                        else
                        {
                            aspect.ChangeAndNotify();
                        }
                    }
                    else
                    {
                        aspect.DoPreNotify();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return retCode;
        }

        /// <summary>
        /// Override runtime Spec Destroy
        /// </summary>
        protected override void DoDestroy()
        {
            // This removes the handler added in the constructor.
            this.RTCaste_.PreApplyValueChanges -= requestPreApplyValueChanges;
            this.UnRegisterGraphicsDriverEvent();
            this.IDEMDriverSettings_ = null;
            this.IDEMMultiVPUSettings_ = null;
        }

        public static void Cleanup()
        {
            // Resets the static SLS flag so that the next load scans the adapters again.
            MGPUSLSSupported_ = false;
        }
        #endregion

        #region - RT Spec Methods -

        /// <summary>
        /// Override runtime Cancel
        /// </summary>
        protected override void DoCancel()
        {
            // An unapplied MVPU request is reverted, and MVPU_ON is rewritten to match the
            // reverted value.
            if (S_.MultiVPU2.Control.Current.Equals(S_.MultiVPU2.Control.Requested) == false)
            {
                S_.MultiVPU2.Control.Requested = S_.MultiVPU2.Control.Current;
                //Update the registery key:
                UpdateMVPUOnRegisterkey(S_.MultiVPU2.Control.Requested.Status);
            }
            //App profile part:

            this.DoCancel_AppProfile();

            // This is skipped during DoPutForPreApply's refresh, so the user's local display
            // choice survives until DoApply sends it.
            if ((IsPreApplying == false) && this.S_.LocalDisplaySupport.UnApplied())
            {
                S_.LocalDisplaySupport.Want.Requested = S_.LocalDisplaySupport.Want.Current;
            }
        }

        private void DoCancel_AppProfile()
        {
            if (S_.MultiVPU2AppProfile.UnApplied())
            {
                S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested = S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Current;
            }
        }

        /// <summary>
        /// Override runtime Factory Diff
        /// </summary>
        protected override void DoFactory()
        {
            // Factory reset here only cancels unapplied requests.
            this.DoCancel();
        }

        /// <summary>
        /// Override runtime Apply
        /// </summary>
        protected override void DoApply()
        {
            //If the localdisplay setting is changed, we need to call ADL asap to make the driver apply the security in time!
            if (this.S_.LocalDisplaySupport.UnApplied())
            {
                this.SetLocalDisplaySupportToDriver();
            }

            // The app-profile value is written whenever the feature is active, whether it changed
            // or not.
            if (this.S_.MultiVPU2AppProfile.Active)
            {
                this.SetCFModeNonAppProfileToRegistry();
            }
            
            //For DG, ACE calls SetDisplaysDevicePrimary(), MultiVPU2.RTCastes_PreApplyValueChanges() and DisplayManager.RTCastes_PreApplyValueChanges() before the actual DM aspect
            //RT runs in RTCastes_PreApplyValueChanges. The three interleaves APPLY and NEW SCENARIO jobs steps in such a way that the DM move and disable are sneaked
            //between NEW SCENARIO and the MVPU steps and override the desired MVPU job. For that reason we need to run last at RTCastes_PostApplyValueChanges.
            if ((S_.MasterAdapterIndex == base.Adapter.SAdapter.Index) || !IsDualViewSupport())
            {
                // The master, or any adapter when dual displays are not allowed, runs its MVPU set
                // after the other pre-apply steps.
                RTCaste_.PostApplyValueChanges += requestPostApplyValueChanges;
            }
            // This is called on every apply, whether or not MVPU changed.
            IGraphicsCaste.RequestNoRevertApplyLater();
        }

        /// <summary>
        /// Override runtime Refresh
        /// </summary>
        protected override void DoRefresh()
        {
            this.DoRefresh(true);
        }

        /// <summary>
        /// Order matters here. The app profile is read first, the driver refresh then ends with a
        /// cancel, and only after that are the links, the MVPU value and the masters updated from
        /// the fresh Current.
        /// </summary>
        private void DoRefresh(bool needReconstruct)
        {
            //Read the setting from the registery and update:
            this.GetCFModeNonAppProfileFromRegistry();

            privateRefresh();
            // we need to update the usability setting between the related adapters 
            // after the muiltiVPU setting refreshed to avoid the memory issue.
            this.UpdateLinkAdapters(false);
            //Update the registery value:
            string tLogicValue = "0";
            if (this.MultiVPU2InfoCurrent_.Value.Value.Status)
            {
                tLogicValue = "1";
            }

            // The stored MVPU value follows the driver's current status. SetMVPU decides whether a
            // "1" actually overwrites it.
            this.SetMVPU(tLogicValue);

            // With requestRefreshAdapterLater false, no adapter refresh is queued, and only the
            // related aspects are refreshed or reconstructed.
            this.PostApplyrefresh_masters(((RTAdapter)base.Adapter).SAdapter.Index, false, needReconstruct);

            // Both flags are marked dirty on every refresh, whether or not a value changed.
            HasChanges.Dirty = true;
            HasUpdated.Dirty = true;
        }

        /// <summary>
        /// override runtime Reconstruct
        /// </summary>
        protected override void DoReconstruct()
        {
            // On Vista and above the Radeon3D and Overdrive aspects are refreshed here. Before
            // Vista, PostApplyrefresh_masters refreshes them directly.
            if (IGraphicsCaste.IsOSTypeVistaOrAbove())
            {
                this.RefreshOtherRTAspect(base.Adapter as RTAdapter, AspectName_Radeon3D);
                this.RefreshOtherRTAspect(base.Adapter as RTAdapter, AspectName_Overdrive);
            }

            // The old binding is removed before a new action and event are created.
            this.ReRegisterGraphicsDriverEvent();
        }

        /// <summary>
        /// Put client changes into MultiVPU2 aspect that must match clientSAspect
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect)
        {
            SMultiVPU2 client = clientSAspect as SMultiVPU2;

            if (client == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SMultiVPU2");
            }

            // The MVPU request is always taken from the client, even when it equals the current
            // one.
            S_.MultiVPU2.Control.Requested = client.MultiVPU2.Control.Requested;

            if (S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested != client.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested)
            {
                S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested = client.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested;
            }

            // The local display request is taken only while that feature is visible. Otherwise the
            // client's value is ignored.
            if (this.UsabilityLocalDisplaySupport_.Value.Value.VisibleToPRIRETIA)
            {
                this.S_.LocalDisplaySupport.Want.Requested = client.LocalDisplaySupport.Want.Requested;
            }
        }

        /// <summary>
        /// Pre Put client changes into MultiVPU2 aspect that must match clientSAspect
        /// </summary>
        private void DoPutForPreApply()
        {
            MultiVPU2Info cachedRequested = S_.MultiVPU2.Control.Requested;
            // Requested is parked at Current while the refresh runs. The caller's value lives only
            // in cachedRequested and is put back below, and only when the change passes the
            // usability and peer-to-peer checks.
            S_.MultiVPU2.Control.Requested = S_.MultiVPU2.Control.Current;
            MultiVPU2Info cachedMVPUInfo = S_.MultiVPU2.Control.Current;

            bool cachedAppProfile = S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested;
            
            //need refresh the MVPU setting to make sure the MVPU setting get the right master id, slave id, etc
            //This Refreh won't commit into HW
            IsPreApplying = true;
            // The refresh runs with the slave the caller asked for, so the driver reports master,
            // slave and state data for that pairing rather than the applied one. IsPreApplying
            // keeps the DoCancel at the end of privateRefresh from dropping the local display
            // request. DoCancel may still reset the app-profile request, which is why that value
            // was cached first and is restored right after.
            privateRefresh(cachedRequested.CurrentSlaveIndex);
            IsPreApplying = false;


            //Restore the app profile setting 
            this.S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested = cachedAppProfile;

            // we need to update the usability setting between the related adapters 
            // after the muiltiVPU setting refreshed to avoid the memory issue. 
            this.UpdateLinkAdapters(false);
            // Requested now holds the pre-refresh Current. The comparison below measures the
            // caller's request against what was applied before this pass, not against what the
            // refresh just read.
            S_.MultiVPU2.Control.Requested = cachedMVPUInfo;

            this.UpdateMVPUOnRegisterkey(S_.MultiVPU2.Control.Requested.Status);

            bool isMosaicEnableChgOnVista = IGraphicsCaste.IsOSTypeVistaOrAbove();
            bool isMVPUDesktopChg = false;

            if (isMosaicEnableChgOnVista)
            {
                // On Vista and above, only a flip of Status counts as a desktop change. A
                // different slave with the same status goes to the else branch below.
                isMVPUDesktopChg = ((cachedRequested.Status != S_.MultiVPU2.Control.Requested.Status) ? true : false);
            }
            else
            {
                // Before Vista, any difference reported by Equals with the second argument true
                // counts as a change, so a slave switch alone is enough.
                isMVPUDesktopChg = (!S_.MultiVPU2.Control.Requested.Equals(cachedRequested, true));
            }

            if (isMVPUDesktopChg == true)
            {
                //Check for P2P
                if (UsabilityMultiVPU2Info_.Value.Value.Active == false ||
                    (this.MVPUState_.Value.Value & SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED) == SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED)
                {
                    //CFX not enabled
                    if (cachedRequested.Status == true)
                    {
                        // The message appears only when the refused request would have turned MVPU
                        // on. A refused turn-off returns silently, and Requested keeps the
                        // pre-refresh Current, so the request is dropped.
                        this.PopUpACEMessage(EEU_ACE3_NAME);
                    }

                    LogMessages.LogError("MultiVPU2 feature supported is not supported, private Cancel called");

                    //Need to let otherHWApspect know that the multiVPU feature won't proceed
                    this.HasChanges.Dirty = true;

                    return;
                }

                // The checks passed, so the caller's request is restored and its status is
                // mirrored to the MVPU_ON driver value before the mappings are rearranged.
                this.S_.MultiVPU2.Control.Requested = cachedRequested;
                this.UpdateMVPUOnRegisterkey(S_.MultiVPU2.Control.Requested.Status);

                if (cachedRequested.Status == true)
                {
                    //only master needs to update mappings
                    this.UpdateMasterMappingForRT_N(S_.MasterAdapterIndex);

                    // Before Vista, the slave and its cousins are also queued for deactivation. On
                    // Vista and above only the master mapping is queued.
                    if (!IGraphicsCaste.IsOSTypeVistaOrAbove())
                    {
                        this.DeactivateSlaves(cachedRequested.CurrentSlaveIndex);
                    }
                }
            }
            else if ((S_.MultiVPU2.Control.Requested.Status == false) && (S_.MultiVPU2.Control.Requested.CurrentSlaveIndex != cachedRequested.CurrentSlaveIndex))
            {
                // the purpose of this check is to reset the CurrentSlaveIndex or CurrentMaterIndex to the valid value 
                // in the case of usability being lost. one is the user opens XPM and disables MVPU, and then goes
                // to My Display tab to move displays around, which would cause usability lost; then Hit Apply, which
                // calls Diff for each aspect, during which for MVPU aspect, it's obvious that CFX is disabled with 
                // usability being changed. if the CurrentSlaveIndex is not reset, then if the user choses to close
                // XPM without doing Hit Apply, then the current value would be an invalid one since display index changed,
                // and XPM would hit an exception because it's not able to retrieve the MVPU structure without master/slave
                // indexes. So need to reset the value here, be it CFX disabled or enabled, so that XPM can handle cases accordingly.
                this.S_.MultiVPU2.Control.Requested = cachedRequested;

                // Current is set to the cached request as well, so Requested and Current carry the
                // same slave index after the mappings change.
                MultiVPU2Info infoCurrent = new MultiVPU2Info(cachedRequested.Status, cachedRequested.CurrentSlaveIndex);
                this.MultiVPU2InfoCurrent_.SetValue(infoCurrent);
            }
        }

        private void UpdateMVPUOnRegisterkey(bool mvpuStatus)
        {
            if (NullDriver == false)
            {
                // The same "1" or "0" string is written for on and off. The null driver writes
                // nothing.
                IDEMDriverSettings_.Set(base.Adapter.SAdapter.Index, 4, D3D_Subkey_Name, MVPU_On_Name, (mvpuStatus == true) ? "1" : "0");
            }
        }

        /// <summary>
        /// override runtime Get
        /// </summary>
        protected override SCCAA DoGet()
        {
            // Callers get a copy, so their edits reach this aspect only through Put.
            return new SMultiVPU2(S_);
        }

        protected sealed override SCCAA DoRealGet()
        {
            // This returns the live instance, and changes to it bypass Put.
            return S_;
        }

        /// <summary>
        /// Override runtime Pre-Notify
        /// </summary>
        protected override void DoPreNotify()
        {
            // SAspect is replaced with a fresh copy after the change is noted.
            S_.NoteChange();
            SAspect = new SMultiVPU2(S_);
        }

        public void requestRefreshNow()
        {
            // While the adapter is being destroyed, the request is ignored.
            if (!(base.Adapter as IRTAdapter).Destroying)
            {
                //Call this method after a required wait time to update the status that just got changed by ADL_AdapterCrossOver_Cap_Set(int iAdapterIndex, int iMode);
                Thread.Sleep(RT_MultiVPU2.REQUEST_REFRESH_WAIT);
                IRTComponent.Refresh(new object[] { "caste=Graphics", "adapter=" + (IGraphicsCaste_.GetSAdapter(base.Adapter.SAdapter.Index) as SGraphicsAdapter).DispDeviceName, "aspect=MultiVPU2" });
                //Don't call Apply, otherwise the rtApply won't recognize the MVPU changes and won't update related info 
                //and also may set the MVPU status wrong.
            }
        }

        public int GetMVPUStateInfo(int slaveIndex)
        {
            int state = 0;
            if (!(base.Adapter as IRTAdapter).Destroying)
            {
                lock (LockCCAA)
                {
                    try
                    {
                        //Don't need to refresh the MVPU struct, since this function is called in refreshnow, which assures the latest MVPU structure.
                        DEM.Graphics.MultiVPUInfoStruct tMVPUStruct = new DEM.Graphics.MultiVPUInfoStruct();
                        GetMVPUStatInfoCheck(ref tMVPUStruct, slaveIndex);
                        // The driver status code is ignored. The result is 0 when destroying or
                        // after an exception.
                        state = tMVPUStruct.State;
                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }
                }
            }

            return state;
        }

        /// <summary>
        /// Under the null driver, the fixed stub answers instead of DEM.
        /// </summary>
        private int GetMVPUStatInfoCheck(ref DEM.Graphics.MultiVPUInfoStruct multiVPUStruct, int slaveIndex)
        {
            int result;
            if (!this.NullDriver)
            {
                result = this.IDEMMultiVPUSettings_.GetMultiVPUInfo(base.Adapter.SAdapter.Index, ref multiVPUStruct,slaveIndex);
            }
            else
            {
                result = GetMultiVPUInfo(base.Adapter.SAdapter.Index, ref multiVPUStruct, slaveIndex);
            }
            return result;
        }

        /// <summary>
        /// Stub data: the call always succeeds with MVPU on, masters and slaves {1, 2}, a default
        /// slave of 1 and state 0. The adapter argument is not used.
        /// </summary>
        private int GetMultiVPUInfo(int p, ref MultiVPUInfoStruct multiVPUStruct, int slaveIndex)
        {
            int result = 0;

            Int32[] possibleMastersSlaves = new Int32[2] { 1, 2 };

            multiVPUStruct.CurrentSlaveIndex = slaveIndex;
            multiVPUStruct.CurrentStatus = true;
            multiVPUStruct.DefaultSlaveIndex = possibleMastersSlaves[0];
            multiVPUStruct.DefaultStatus = true;
            multiVPUStruct.DeviceIndex = 0;
            multiVPUStruct.MaxBanks = 0;
            multiVPUStruct.MaxFBSize = 0;
            multiVPUStruct.MaxVisFBSize = 0;
            multiVPUStruct.MaxPipes = 0;
            multiVPUStruct.PossibleMasters = possibleMastersSlaves;
            multiVPUStruct.PossibleSlaves = possibleMastersSlaves;
            multiVPUStruct.State = 0;
            multiVPUStruct.Supported = true;

            return result;
        }

        /// <summary>
        /// This is a one-shot flag, cleared at the end of the next post-apply pass.
        /// </summary>
        public void requestNoRefreshApply()
        {
            if (!(base.Adapter as IRTAdapter).Destroying)
            {
                this.NoRefreshApply_ = true;
            }
        }

        [HotKeyAction("Toggle CrossFire", true, true)]
        public void Action_ToggleCrossFire(object source, EventArgs eventArgs)
        {
            //The Pre_Load will be called only once, it's too early to decide what the W7 or higher system we'll have!
            //So, check current settings to disallow the hotkey if not vista or above OS
            if (eventArgs is ActionFilterringEventArgs)
            {
                ((ActionFilterringEventArgs)eventArgs).Ignored = (!IGraphicsCaste.IsOSTypeVistaOrAbove());
                // The filter pass only decides whether the hotkey is ignored, which happens below
                // Vista. The real press arrives in a later call.
                return;
            }

            ProcessTogglingEvent(eventArgs);
        }

        /// <summary>
        /// process the CTRL + ALT + C toggling event
        /// </summary>
        /// <param name="EventArgs"></param>
        private void ProcessTogglingEvent(EventArgs eventArgs)
        {
            try
            {
                // The lock is static, so hotkey handling is serialized across every instance of
                // this aspect.
                Monitor.Enter(HotkeyHandlerLock_);
                EventsCollection eventsCollection = eventArgs as EventsCollection;

                if (eventsCollection == null)
                {
                    LogMessages.LogError("Failed to cast eventsArgs to EventsCollection");
                    return;
                }

                List<EventsCollectionItem> eventCollectionList = eventsCollection.Events;

                if (eventCollectionList.Count > 0)
                {
                    BaseAEMEvent eventReceived = eventCollectionList[0].EventArgs as BaseAEMEvent;

                    // Several aspects receive the same hotkey event. Remembering the last event
                    // handled means the toggle is acted on once.
                    if (LastProcessedHotkey_ == null || LastProcessedHotkey_ != eventReceived)
                    {
                        LastProcessedHotkey_ = eventReceived;
                        //Find our aspect's other activated adapter and get the opposite of its MVPU enable status.
                        //If there is no other adapter, then get the opposite of default. It should be the start of the
                        //system, and the MVPU is on, and because no hardware aspect is supposed to be searching for MVPU,
                        //the Hotkey press should have gotten here.

                        int nAdapters = IGraphicsCaste.GetNumberOfAdapters();
                        List<int> mvpuMasterList = new List<int>();
                        int i;

                        // This collects the distinct master adapters of every adapter that has an
                        // MVPU aspect.
                        for (i = 0; i < nAdapters; ++i)
                        {
                            SMultiVPU2 mvpuaspect = IGraphicsCaste.GetSAspect(i, SMultiVPU2.AspectName) as SMultiVPU2;
                            if (mvpuaspect == null)
                            {
                                continue;
                            }
                            int masterIndex = GetMVPUAdapterIndexForRT_N(IGraphicsCaste.GetSAdapter(i) as SGraphicsAdapter);
                            if (masterIndex != -1)
                            {
                                if (!mvpuMasterList.Contains(masterIndex))
                                {
                                    mvpuMasterList.Add(masterIndex);
                                }
                            }
                        }
                        // The master on the primary desktop is preferred, and otherwise the first
                        // one found. With no master, the hotkey does nothing.
                        int validMasterIndex = -1;
                        //First, the master is the driver on primary desktop; otherwise just select the first one.
                        foreach (int index in mvpuMasterList)
                        {
                            if (IsThisDriverPrimaryDesktop(index))
                            {
                                validMasterIndex = index;
                                break;
                            }
                        }

                        if (validMasterIndex == -1 && mvpuMasterList.Count > 0)
                        {
                            validMasterIndex = mvpuMasterList[0];
                        }

                        if (validMasterIndex != -1)
                        {
                            SMultiVPU2 mvpuaspect = IGraphicsCaste.GetSAspect(validMasterIndex, SMultiVPU2.AspectName) as SMultiVPU2;
                            bool aStatus = mvpuaspect.MultiVPU2.Control.Current.Status;
                            int currentSlaveIndex = mvpuaspect.MultiVPU2.Control.Current.CurrentSlaveIndex;
                            // When MVPU is off, the toggle turns it on with that master's first
                            // slave.
                            if (aStatus == false && mvpuaspect.SlavesList.Length > 0)
                            {
                                //It's NOT supposed to get here 
                                currentSlaveIndex = mvpuaspect.SlavesList[0].SlaveAdapterIndex;
                            }

                            // This local S_ hides the field. It is a copy from Get, and Put hands
                            // its request back to this aspect.
                            SMultiVPU2 S_ = this.Get() as SMultiVPU2;
                            // The new status is the opposite of the chosen master's current
                            // status, but it is applied through this aspect.
                            MultiVPU2Info info = new MultiVPU2Info(!aStatus, currentSlaveIndex);
                            S_.MultiVPU2.Control.Requested = info;
                            base.Put(S_);
                            this.IRTComponent.Apply();
                        }
                    }
                }
                else
                {
                    LogMessages.LogError("No hotkey even found");
                }
            }
            finally
            {
                Monitor.Exit(HotkeyHandlerLock_);
            }
        }

        /// <summary>
        /// Make sure our Aspect exists
        /// </summary>
        private void Make()
        {
            // Each call rebuilds the buffer, so every registry read starts with empty values.
            // Entry 0 is the current value, entry 1 the "_NA" flag and entry 2 the "_DEF" default,
            // and the readers and writer index them that way.
            if (this.S_ != null)
            {
                this.aL[0].Name = SMultiVPU2.AspectName;
                this.aL[0].FeatureList = new FeatureSetting[1];

                PropertySetting[] propSettingAL = new PropertySetting[3];
                propSettingAL[0].WriteRead.SubKeyName = D3D_Subkey_Name;
                propSettingAL[1].ReadOnly.SubKeyName = D3D_Subkey_Name;
                propSettingAL[2].ReadOnly.SubKeyName = D3D_Subkey_Name;

                propSettingAL[0].WriteRead.PropertyName = CF_MODE_NON_APPPROFILE_APPLICATIONS_NAME;

                propSettingAL[1].ReadOnly.PropertyName = CF_MODE_NON_APPPROFILE_APPLICATIONS_NAME + "_NA";
                propSettingAL[2].ReadOnly.PropertyName = CF_MODE_NON_APPPROFILE_APPLICATIONS_NAME + "_DEF";

                this.aL[0].FeatureList[0] = new FeatureSetting(CF_MODE_NON_APPPROFILE_APPLICATIONS_NAME, propSettingAL);
            }
        }

        /// <summary>
        /// Read the abilities data structure
        /// </summary>
        private bool privateRefresh()
        {
            return privateRefresh(this.S_.MultiVPU2.Control.Requested.CurrentSlaveIndex);
        }

        /// <summary>
        /// Read the abilities data structure
        /// </summary>
        private bool privateRefresh(int slaveIndex)
        {
            bool needRefresh = true;
            bool localDisplaySupportCapable = false;
            try
            {
                int status = SUCCESS;
                DEM.Graphics.MultiVPUInfoStruct MVPUStruct = new DEM.Graphics.MultiVPUInfoStruct();

                // Availability is first forced to true. Every later step below can only lower it.
                UsabilityMultiVPU2Info_.SetValue(UpdateUsability(true, UsabilityMultiVPU2Info_.Value.Value.Supported, UsabilityMultiVPU2Info_.Value.Value.Accessible));

                MVPUStruct = new DEM.Graphics.MultiVPUInfoStruct();

                // Under the null driver this is the fixed stub in GetMultiVPUInfo, which always
                // reports success.
                status = GetMVPUStatInfoCheck(ref MVPUStruct, slaveIndex);

                MVPUFBSize_.SetValue(MVPUStruct.MaxFBSize);
                MVPUFBBankSize_.SetValue(MVPUStruct.MaxBanks);
                MVPUVisibleFBSize_.SetValue(MVPUStruct.MaxVisFBSize);
                MVPUPipes_.SetValue(MVPUStruct.MaxPipes);
                MVPUState_.SetValue(MVPUStruct.State);

                if (SMultiVPU2.CIMVPUSTATE_SDI_ENABLED == (MVPUState_.Value.Value & SMultiVPU2.CIMVPUSTATE_SDI_ENABLED))
                {
                    SDIState_.SetValue(true);
                }
                else
                {
                    SDIState_.SetValue(false);
                }

                // Availability follows the driver's Supported flag. The Supported and Accessible
                // parts are carried over unchanged.
                UsabilityMultiVPU2Info_.SetValue(this.UpdateUsability(MVPUStruct.Supported, this.UsabilityMultiVPU2Info_.Value.Value.Supported, this.UsabilityMultiVPU2Info_.Value.Value.Accessible));

                TitleStyle_.SetValue(0);
                DescriptionStyle_.SetValue(0);

                MasterGPUIsFusionType_.SetValue(false);
                SlaveGPUIsFusionType_.SetValue(false);

                // Only the first matching state bit is acted on, in this order: 3D active, SDI, no
                // primary view, error getting status.
                if (SMultiVPU2.MVPUSTATE_3DACTIVE == (MVPUState_.Value.Value & SMultiVPU2.MVPUSTATE_3DACTIVE))
                {
                    //if in 3D, we  do not want to allowed changes.
                    UsabilityMultiVPU2Info_.SetValue(this.UpdateUsability(false, this.UsabilityMultiVPU2Info_.Value.Value.Supported, this.UsabilityMultiVPU2Info_.Value.Value.Accessible));
                }
                else if (SDIState_.Value.Value)
                {
                    //if we are in SDI, no valid MVPU2 configuration, so say as much to disable the feature
                    UsabilityMultiVPU2Info_.SetValue(this.UpdateUsability(false, this.UsabilityMultiVPU2Info_.Value.Value.Supported, this.UsabilityMultiVPU2Info_.Value.Value.Accessible));
                }
                else if (SMultiVPU2.MVPUSTATE_NOPRIMARYVIEW == (MVPUState_.Value.Value & SMultiVPU2.MVPUSTATE_NOPRIMARYVIEW))
                {
                    //if we are enabled, and we are in a no primary view state, then we need to switch to the primary desktop ...
                    if (MVPUStruct.CurrentStatus == true)
                    {
                        if (!NullDriver)
                        {
                            // The primary adapter is moved only when the caste allows it. A
                            // missing ADL entry point counts as a failure and is only logged.
                            if (IGraphicsCaste.SetToPrimaryAvailable(base.Adapter.SAdapter.Index))
                            {
                                //Set cached callback primary adapter
                                if ((ADL.ADL_Adapter_Primary_Set == null) || (ADL.ADL_Adapter_Primary_Set(base.Adapter.SAdapter.Index) != 0))
                                {
                                    LogMessages.LogError("FAILED: ADL.ADL.ADL_Adapter_Primary_Set");
                                }
                            }

                            // Every active adapter gets a mode switch. One that fails is logged,
                            // and the loop goes on with the rest.
                            SAdapter[] tSAs = IGraphicsCaste.GetSAdapters();
                            //Do mode switch on primary
                            foreach (SAdapter sA in tSAs)
                            {
                                if (sA.Active)
                                {
                                    if (ADL.ADL_Adapter_ModeSwitch != null)
                                    {
                                        if (ADL.ADL_Adapter_ModeSwitch(sA.Index) != 0)
                                        {
                                            LogMessages.LogError("FAILED :ADL_Adapter_ModeSwitch");
                                        }
                                    }
                                }
                            }

                            Utilities.CleanUnattachedDevicesModeInRegistery();
                        }

                        // The adapter refresh is queued even under the null driver, where none of
                        // the driver calls above were made.
                        IGraphicsCaste.RequestRefreshAdapterLater(base.Adapter.SAdapter.Index);
                    }
                }
                else if (SMultiVPU2.MVPUSTATE_ERRORGETTINGSTATUS == (MVPUState_.Value.Value & SMultiVPU2.MVPUSTATE_ERRORGETTINGSTATUS))
                {
                    // when the adapter is not accessible the MVPU instanec state to MVPUSTATE_ERRORGETTINGSTATUS value, must set at least usability to inaccessible
                    UsabilityMultiVPU2Info_.SetValue(this.UpdateUsability(false, this.UsabilityMultiVPU2Info_.Value.Value.Supported, this.UsabilityMultiVPU2Info_.Value.Value.Accessible));
                }

                // On a failed read, both current and default become an empty MultiVPU2Info. The
                // master and slave lists keep what the last successful read left in them.
                if (SUCCESS != status)
                {
                    this.UsabilityMultiVPU2Info_.SetValue(this.UpdateUsability(false, this.UsabilityMultiVPU2Info_.Value.Value.Supported, this.UsabilityMultiVPU2Info_.Value.Value.Accessible));
                    MultiVPU2Info empty = new MultiVPU2Info();
                    MultiVPU2InfoCurrent_.SetValue(empty);
                    MultiVPU2InfoDefault_.SetValue(empty);
                }
                else
                {
                    // masterIndex serves only as the loop counter for both the masters list and
                    // the slaves list.
                    int masterIndex = 0;
                    int possibleSlaveIndex = -1;
                    bool foundCurrentSlave = false;
                    bool foundDefaultSlave = false;
                    MultiVPU2Info current = new MultiVPU2Info(MVPUStruct.CurrentStatus, MVPUStruct.CurrentSlaveIndex);
                    MultiVPU2Info temp = new MultiVPU2Info(MVPUStruct.DefaultStatus, MVPUStruct.DefaultSlaveIndex);

                    this.MastersList_.Clear();

                    for (masterIndex = 0; masterIndex < MVPUStruct.PossibleMasters.Length; masterIndex++)
                    {
                        this.MastersList_.Add(MVPUStruct.PossibleMasters[masterIndex]);
                    }

                    this.SlavesList_.Clear();
                    for (masterIndex = 0; masterIndex < MVPUStruct.PossibleSlaves.Length; masterIndex++)
                    {
                        //For now get rid of any negative values in slaves list ... 
                        possibleSlaveIndex = MVPUStruct.PossibleSlaves[masterIndex];

                        // Negative slave indexes are dropped. They never reach SlavesList_ or the
                        // local display probe.
                        if (0 <= possibleSlaveIndex)
                        {
                            SlaveAdapterStruct oneSlaveAdapter = new SlaveAdapterStruct();
                            oneSlaveAdapter.SlaveAdapterIndex = possibleSlaveIndex;

                            // Local display support counts as capable when any one slave reports a
                            // maximum above zero.
                            localDisplaySupportCapable |= GetLocalDisplaySupportFromDriver(base.Adapter.SAdapter.Index, ref oneSlaveAdapter);
                            
                            this.SlavesList_.Add(oneSlaveAdapter);

                            // A negative driver index never matches, so it always falls through to
                            // the first-slave fallback below.
                            if (0 <= current.CurrentSlaveIndex)
                            {
                                if (current.CurrentSlaveIndex == possibleSlaveIndex)
                                {
                                    foundCurrentSlave = true;
                                }
                            }

                            if (0 <= temp.CurrentSlaveIndex)
                            {
                                if (temp.CurrentSlaveIndex == possibleSlaveIndex)
                                {
                                    foundDefaultSlave = true;
                                }
                            }
                        }
                    }

                    // The fallback reads the driver array, not the filtered list. For example,
                    // with PossibleSlaves {1, 2}, a driver current slave of 3 and a default of 2,
                    // current becomes 1 and default stays 2.
                    if (MVPUStruct.PossibleSlaves.Length > 0)
                    {
                        if (foundCurrentSlave == false)
                        {
                            current.CurrentSlaveIndex = MVPUStruct.PossibleSlaves[0];
                        }

                        if (foundDefaultSlave == false)
                        {
                            temp.CurrentSlaveIndex = MVPUStruct.PossibleSlaves[0];
                        }
                    }

                    this.MultiVPU2InfoCurrent_.SetValue(current);
                    this.MultiVPU2InfoDefault_.SetValue(temp);

                    SGraphicsAdapter SGa = this.IGraphicsCaste.GetSAdapter(base.Adapter.SAdapter.Index) as SGraphicsAdapter;

                    // This may be -1 when no adapter in the cousin group has an MVPU-valid
                    // display.
                    this.currentMasterAdapterIndex_.SetValue(GetMVPUAdapterIndexForRT_N(SGa));

                    SetMultiVPUStyle(this.currentMasterAdapterIndex_.Value.Value, this.MultiVPU2InfoCurrent_.Value.Value.CurrentSlaveIndex);
                }

                // This replaces the usability set in the constructor from the static
                // LocalDisplayCapable flag with the result of the probe just made.
                if (!localDisplaySupportCapable)
                {
                    this.UsabilityLocalDisplaySupport_.SetValue(new Usability(false));
                }
                else
                {
                    this.UsabilityLocalDisplaySupport_.SetValue(new Usability(true));
                    // SlavesList_ is not empty here, because capability was only set while adding
                    // a slave. The entry whose slave adapter index matches the current slave is read.
                    int currentSlave = this.MultiVPU2InfoCurrent_.Value.Value.CurrentSlaveIndex;
                    int index = this.SlavesList_.FindIndex(s => s.SlaveAdapterIndex == currentSlave);

                    // Example: with two list entries and a current slave index of 4, entry 0 is
                    // read.
                    if(index < 0)
                    {
                        index = 0;
                    }

                    this.LocalDisplaySupport_Default_.SetValue(this.SlavesList_[index].LocalDisplaySupport_Default);
                    this.LocalDisplaySupport_Current_.SetValue(this.SlavesList_[index].LocalDisplaySupport_Current);
                }
                
                // Every refresh ends by cancelling. Unapplied requests fall back to the freshly
                // read Current, so a caller that needs its request must cache it first.
                DoCancel();
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            // This is always true, including after an exception.
            return needRefresh;
        }

        /// <summary>
        /// Apply private MultiVPU2 runtime commands - should be in Apply at RT semantic time
        /// </summary>
        private bool RTCastes_PreApplyValueChanges()
        {
            bool needRecordApply = false;
            try
            {
                lock (LockCCAA)
                {
                    // The comparison has to happen before DoPutForPreApply rewrites Requested. Its
                    // result tells the caste whether this aspect has a change to record.
                    if (!MultiVPU2InfoCurrent_.Value.Equals(S_.MultiVPU2.Control.Requested))
                    {
                        needRecordApply = true;
                    }
                    DoPutForPreApply();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return needRecordApply;

        }

        /// <summary>
        /// Apply private MultiVPU2 runtime commands - should be called from within Apply
        /// </summary>
        private bool RTCastes_PostApplyValueChanges()
        {
            bool needRecordApply = false;
            // The handler removes itself first. Each subscription made in DoApply therefore
            // produces exactly one run, even when the body below throws.
            RTCaste_.PostApplyValueChanges -= requestPostApplyValueChanges;
            try
            {
                lock (LockCCAA)
                {
                    // The app-profile value was already written in DoApply. Re-reading it and
                    // dropping any unapplied app-profile request keeps Requested from showing a
                    // pending change afterwards.
                    this.GetCFModeNonAppProfileFromRegistry();
                    this.DoCancel_AppProfile();

                    if (!MultiVPU2InfoCurrent_.Value.Equals(S_.MultiVPU2.Control.Requested))
                    {
                        needRecordApply = true;

                        // Stale registry modes of unattached devices are cleaned only when turning
                        // MVPU on with a real driver.
                        if ((S_.MultiVPU2.Control.Requested.Status == true) && (NullDriver == false))
                        {
                            Utilities.CleanUnattachedDevicesModeInRegistery();
                        }

                        int adlReturn = SUCCESS;
                        MultiVPUInfoStruct MVPUStruct = new MultiVPUInfoStruct();

                        MVPUStruct.CurrentStatus = S_.MultiVPU2.Control.Requested.Status;
                        MVPUStruct.CurrentSlaveIndex = S_.MultiVPU2.Control.Requested.CurrentSlaveIndex;

                        if (NullDriver == false)
                        {
                            adlReturn = IDEMMultiVPUSettings_.SetMultiVPUInfo(base.Adapter.SAdapter.Index, ref MVPUStruct);

                            if (SUCCESS != adlReturn)
                            {
                                // When the driver rejects the set, the driver state is re-read.
                                // With NoRefreshApply_ set, the request is taken as the new
                                // Current instead, and the DoCancel below then sees no difference.
                                if (!NoRefreshApply_)
                                {
                                    //This refresh will get the accurate value from the driver.
                                    privateRefresh();
                                }
                                else
                                {
                                    MultiVPU2InfoCurrent_.SetValue(S_.MultiVPU2.Control.Requested);
                                }
                            }
                        }
                        
                        //Notify user interface to update itself:
                        IGraphicsCaste.Keep();

                        string logicValue = "0";
                        if (adlReturn == SUCCESS)
                        {
                            if (S_.MultiVPU2.Control.Requested.Status == true)
                            {
                                logicValue = "1";
                            }

                            // Reached on success, and always under the null driver, because
                            // adlReturn stays SUCCESS when no driver call is made.
                            SetMVPU(logicValue);

                            IGraphicsAdapter.RequestModeSwitchLater();
                            IGraphicsCaste.RequestRefreshAdapterLater(base.Adapter.SAdapter.Index);

                            //This function includes refreshing the other aspects of all the slaves
                            this.PostApplyrefresh_masters(base.Adapter.SAdapter.Index);

                            // Before Vista the driver is re-read to pick up the real result. On
                            // Vista and above, or when a refresh was declined, the request is
                            // trusted as Current, and DoCancel aligns Requested with it.
                            if ((NoRefreshApply_ == false) && (IGraphicsCaste != null) && !IGraphicsCaste.IsOSTypeVistaOrAbove())
                            {
                                //This refresh will get the accurate value from the driver.
                                privateRefresh();
                            }
                            else
                            {
                                MultiVPU2InfoCurrent_.SetValue(S_.MultiVPU2.Control.Requested);
                                this.DoCancel();
                            }
                        }
                        else
                        {
                            if (NoRefreshApply_)
                            {
                                //Assume the driver rejects the change and the new value change will be old before the driver coming back to ACE,
                                //update the current immediately before the returnning to DoCancel to make sure the comparing part get the 
                                //right current value. Otherwise, the comparing part will be confused by the content of the new value and the requested value.
                                MultiVPU2InfoCurrent_.SetValue(S_.MultiVPU2.Control.Requested);
                            }

                            this.DoCancel();

                            // On failure the MVPU value follows whatever Current holds after the
                            // cancel, not the rejected request.
                            if (this.MultiVPU2InfoCurrent_.Value.Value.Status == true)
                            {
                                logicValue = "1";
                            }

                            this.SetMVPU(logicValue);
                            this.PostApplyrefresh_masters(base.Adapter.SAdapter.Index);
                            LogMessages.LogError("MultiVPU2 Set failed with error");
                        }

                        //Reset the crossfire setting on master desktop, only reset it FALSE -> TRUE
                        if ((MGPUSLSSupported_ == true) && !string.IsNullOrEmpty(Settings.ReadSetting(CrossFire_Prefix, CrossFireStateChanged_Key)) &&
                             Services.FALSE(Settings.ReadSetting(CrossFire_Prefix, CrossFireStateChanged_Key)))
                        {
                            // The CrossFire state key is only moved from False to True. A missing
                            // key, or one already True, is left as it is.
                            Settings.WriteSetting(CrossFire_Prefix, CrossFireStateChanged_Key, true.ToString());
                        }

                        HasChanges.Dirty = true;
                        HasUpdated.Dirty = true;

                        // we need to update the usability setting between the related adapters 
                        // after the muiltiVPU setting applied to avoid the memory issue.
                        this.UpdateLinkAdapters(false);

                        this.ChangeAndNotify();
                    }

                    // NoRefreshApply_ is reset after every pass, changed or not, so
                    // requestNoRefreshApply affects only the next apply.
                    NoRefreshApply_ = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return needRecordApply;
        }

        private void PostApplyrefresh_masters(int adapterIndex)
        {
            this.PostApplyrefresh_masters(adapterIndex, true);
        }

        private void PostApplyrefresh_masters(int adapterIndex, bool requestRefreshAdapterLater)
        {
            this.PostApplyrefresh_masters(adapterIndex, requestRefreshAdapterLater, true);
        }

        /// <summary>
        /// The adapter itself is appended after its enabled cousins. Each one gets an optional
        /// adapter refresh, then a direct aspect refresh before Vista, or a component Reconstruct
        /// on Vista and above when asked.
        /// </summary>
        private void PostApplyrefresh_masters(int adapterIndex, bool requestRefreshAdapterLater, bool needReconstruct)
        {           
            List<int> cousinIndexList = null;
            this.IGraphicsCaste.GetEnabledCousins(adapterIndex, out cousinIndexList);
            cousinIndexList.Add(adapterIndex);

            for (int i = 0; i < cousinIndexList.Count; i++)
            {
                int index = cousinIndexList[i];
                if (requestRefreshAdapterLater == true)
                {   
                    //This refresh will get the accurate value from the driver.
                    IGraphicsCaste.RequestRefreshAdapterLater(index);
                }

                RTAdapter tempRtAdapter = this.Adapter.Caste.AdapterList[index] as RTAdapter;
                if (tempRtAdapter != null)
                {
                    if (IGraphicsCaste.IsOSTypeVistaOrAbove() != true)
                    {
                        RefreshOtherRTAspect(tempRtAdapter, AspectName_Overdrive);
                        RefreshOtherRTAspect(tempRtAdapter, AspectName_Radeon3D);
                    }
                    else if (needReconstruct == true)
                    {
                        // Reconstruct runs once per adapter in the list that has an RTAdapter, not
                        // once in total.
                        IRTComponent.Reconstruct();
                    }
                }
            }
        }

        private void RefreshOtherRTAspect(RTAdapter rtadapters, string aspectName)
        {
            RTAspect[] RTAL = rtadapters.FindRTAspects(aspectName);
            int length = RTAL.Length;

            for (int ctr = 0; ctr < length; ctr++)
            {
                RTAspect RTA = RTAL[ctr];
                if (RTA != null)
                {
                    // Cancel follows Refresh, so requested values fall back to the freshly read
                    // state.
                    RTA.Refresh();
                    RTA.Cancel();
                }
            }
        }
        /// <summary>
        /// 1 sets MVPU, 0 clears MVPU
        /// </summary>
        private int SetMVPU(string mvpuStatus)
        {
            // A null driver writes nothing and returns 0.
            int adlReturn = 0; //SUCCESS

            if (NullDriver == false)
            {
                try
                {
                    AspectSetting[] mvpuAL = new AspectSetting[1];
                    mvpuAL[0].FeatureList = new FeatureSetting[1];
                    mvpuAL[0].FeatureList[0].PropertyList = new PropertySetting[1];
                    mvpuAL[0].FeatureList[0].PropertyList[0].WriteRead = new PropertyEntity();
                    mvpuAL[0].FeatureList[0].PropertyList[0].WriteRead.PropertyName = MVPU_Name;
                    mvpuAL[0].FeatureList[0].PropertyList[0].WriteRead.SubKeyName = D3D_Subkey_Name;

                    if (IDEMDriverSettings_.Get(base.Adapter.SAdapter.Index, mvpuAL) == 0)
                    {
                        // "1" replaces only a stored "0". For example, a stored "2" with a request
                        // of "1" is written back as "2".
                        if ((mvpuStatus == "1") && (mvpuAL[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue == "0"))
                        {
                            mvpuAL[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue = mvpuStatus;
                        }

                        // "0" always overwrites the stored value.
                        if (mvpuStatus == "0")
                        {
                            mvpuAL[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue = mvpuStatus;
                        }
                    }
                    else
                    {
                        // When the read fails, the value is written exactly as given.
                        mvpuAL[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue = mvpuStatus;
                    }

                    adlReturn = IDEMDriverSettings_.Set(base.Adapter.SAdapter.Index, mvpuAL);
                }
                catch (Exception ex)
                {
                    // An exception is logged, and 0 is still returned when it happens before Set.
                    LogMessages.Exception(ex);
                }
            }

            return adlReturn;
        }

        /// <summary>
        /// pop up ACE message when ACE Eeu and CPL behavior is changed, e.g. in RT_MultiVPU2
        /// </summary>
        /// <param name="aceMessage"></param>
        private void PopUpACEMessage(string aceMessage)
        {
            string dynamicData = "";

            Value_int tmpValue = TitleStyle_.Value;

            // Title style 1 passes DualGraphics as the fourth argument. Any other style passes no
            // style name.
            if (tmpValue.Value == 1)
            {
                dynamicData = DUALGRAPHICS;
            }

            Communications.CallMOM(new string[] { Start_Name, EEU_NAME, aceMessage, dynamicData });
        }

        /// <summary>
        /// Returns the first adapter whose MVPU is active and on, or -1 when there is none.
        /// </summary>
        public int GetCurrentEnabledMultiVPU2()
        {
            int adapterIndex = -1;
            int nAdapters = IGraphicsCaste.GetNumberOfAdapters();
            int i;
            for (i = 0; i < nAdapters; ++i)
            {
                SAspect aSA = IGraphicsCaste.GetSAspect(i, SMultiVPU2.AspectName);
                if (aSA != null)
                {
                    SMultiVPU2 mvpuaspect = aSA as SMultiVPU2;

                    if (mvpuaspect != null)
                    {
                        if (mvpuaspect.MultiVPU2.Active == true && mvpuaspect.MultiVPU2.Control.Current.Status == true)
                        {
                            adapterIndex = i;
                            break;
                        }
                    }
                }
            }
            return adapterIndex;
        }
        
        /// <summary>
        /// Identify whether or not MultiVPU2 is enabled between this MultiVPU2 and all the related MultiVPU2s.
        /// </summary>
        private bool IsMultiVPU2Enabled(bool checkCurrentValue)
        {
            bool isMosaicEnabled = false;

            // With checkCurrentValue true, this aspect's Current is tested, otherwise its
            // Requested. Other adapters are always tested on Current.
            if ((MultiVPU2InfoCurrent_.Value.Value.Status == true && checkCurrentValue == true) ||
               (S_.MultiVPU2.Control.Requested.Status == true && checkCurrentValue == false))
            {
                isMosaicEnabled = true;
            }
            else
            {
                int nAdapters = IGraphicsCaste.GetNumberOfAdapters();
                int i;
                for (i = 0; i < nAdapters; ++i)
                {
                    if (i != base.Adapter.SAdapter.Index)
                    {
                        SAspect aSA = IGraphicsCaste.GetSAspect(i, SMultiVPU2.AspectName);

                        if (aSA != null)
                        {
                            SMultiVPU2 mvpuaspect = aSA as SMultiVPU2;

                            if (mvpuaspect != null)
                            {
                                if (mvpuaspect.MultiVPU2.Active == true && mvpuaspect.MultiVPU2.Control.Current.Status == true)
                                {
                                    isMosaicEnabled = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return isMosaicEnabled;
        }
        
        /// <summary>
        /// Update Usability based on input parameters
        /// </summary>
        /// <returns></returns>
        private Usability UpdateUsability(bool available, bool supported, Privilege accessible)
        {
            return new Usability(true)
            {
                Available = available,
                Supported = supported,
                Accessible = accessible
            };
        }

        private void SetMultiVPU2AppProfileUsability(bool available, bool supported)
        {
            // The fallback-mode feature is usable only on W7 and W8. It is supported only when the
            // caller, the OS and the adapter all agree.
            bool isNeededOS = ((Utilities.OSVersion == Utilities.OSType.W7) || (Utilities.OSVersion == Utilities.OSType.W8));

            this.UsabilityMultiVPU2AppProfile_.SetValue(this.UpdateUsability((available == false) ? false : isNeededOS, 
                                                                          (supported == false || isNeededOS == false) ? false : this.IGraphicsAdapter.Supported(MultiVPU2AppProfileFeature.MyName), 
                                                                          ((IAdapter)this.IGraphicsAdapter).Accessible(SMultiVPU2.AspectName, MultiVPU2AppProfileFeature.MyName)));
        }

        void Quiesce()
        {
            // The quiesce call is made on Vista and above only.
            if (IGraphicsCaste.IsOSTypeVistaOrAbove())
            {
                string[] trapQuiesce1 = new string[1];
                trapQuiesce1[0] = "quiesce";
                Communications.CallMOM(trapQuiesce1);
            }
        }

        private void UpdateLinkAdapters(bool sendNotification)
        {
            List<int> adapterList = new List<int>();
            bool isMaster = false;
            // When MVPU is on, only the current slave is linked, with the master flag set. When it
            // is off, every listed slave is linked without it.
            if (this.S_.MultiVPU2.Control.Current.Status == true)
            {
                adapterList.Add(this.S_.MultiVPU2.Control.Current.CurrentSlaveIndex);
                isMaster = true;
            }
            else
            {
                foreach (SlaveAdapterStruct slaveItem in this.SlavesList_)
                {
                    adapterList.Add(slaveItem.SlaveAdapterIndex);
                }
            }

            IGraphicsCaste.SetAdaptersLinkStatus(adapterList, isMaster, sendNotification);
        }

        /// <summary>
        /// Get the CF state from the registry
        /// </summary>
        private int GetCFModeNonAppProfileFromRegistry()
        {
            int adlReturn = 0;

            // Make clears the values left from the last read before the DEM Get fills them.
            Make();

            PropertySetting[] propSettingAL = aL[0].FeatureList[0].PropertyList;

            if (this.IDEMDriverSettings1010_ != null)
            {
                // The fallback mode exists only on W7 and W8. Other systems leave both values and
                // the usability untouched.
                if (Utilities.OSVersion == Utilities.OSType.W7 || Utilities.OSVersion == Utilities.OSType.W8)
                {
                    // The DEM status is returned to the caller but does not steer the parsing
                    // below.
                    adlReturn = this.IDEMDriverSettings1010_.Get(this.Adapter.SAdapter.Index, this.BDF_, aL);

                    // An empty "_NA" reads as 0. Any other number marks the feature as not
                    // applicable and hides it.
                    int na = 0;
                    if (!string.IsNullOrEmpty(propSettingAL[1].ReadOnly.PropertyValue))
                    {
                        na = Convert.ToInt32(propSettingAL[1].ReadOnly.PropertyValue);
                    }

                    //Only step in if not Not Applicable
                    if(na == 0)
                    {
                        //Get default
                        int defaultReg = 0;
                        bool defaultRegPresented = false;

                        // The default is true only for the number 1. A missing or unparsable
                        // default reads as false.
                        if (!string.IsNullOrEmpty(propSettingAL[2].ReadOnly.PropertyValue) &&
                            int.TryParse(propSettingAL[2].ReadOnly.PropertyValue, out defaultReg))
                        {
                            defaultRegPresented = true;
                            this.defaultCFModeNonAppProfileState_.SetValue(1 == defaultReg);
                        }
                        else
                        {
                            this.defaultCFModeNonAppProfileState_.SetValue(false);
                        }

                        //Get current
                        int currentReg = 0;
                        // A parsable current value makes the feature usable.
                        if (!string.IsNullOrEmpty(propSettingAL[0].WriteRead.PropertyValue) && 
                            int.TryParse(propSettingAL[0].WriteRead.PropertyValue, out currentReg))
                        {
                            this.currentCFModeNonAppProfileState_.SetValue(1 == currentReg);
                            this.SetMultiVPU2AppProfileUsability(true, true);
                        }
                        else if(defaultRegPresented)
                        {
                            //Set it to default:
                            this.currentCFModeNonAppProfileState_.SetValue(this.S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Default);
                            // When the current value is missing but a default exists, the default
                            // is adopted and written back, so the registry holds a value from then
                            // on.
                            this.S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested = this.S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Default;
                            this.SetCFModeNonAppProfileToRegistry();
                        }
                        else
                        {
                            // With neither value present, the feature is shown as unavailable and
                            // unsupported.
                            this.SetMultiVPU2AppProfileUsability(false, false);
                        }
                    }
                    else
                    {
                        this.SetMultiVPU2AppProfileUsability(false, false);
                    }
                }
            }

            return adlReturn;
        }

        /// <summary>
        /// Set the CF state to the registry
        /// </summary>
        private int SetCFModeNonAppProfileToRegistry()
        {
            // The result is -1 off W7 and W8 or without the 1010 interface. Otherwise it is the
            // DEM status.
            int adlReturn = -1;

            if (Utilities.OSVersion == Utilities.OSType.W7 || Utilities.OSVersion == Utilities.OSType.W8)
            {
                Make();

                PropertySetting[] propSettingAL = aL[0].FeatureList[0].PropertyList;

                // The requested state is stored as "1" or "0".
                propSettingAL[0].WriteRead.PropertyValue = (this.S_.MultiVPU2AppProfile.CFModeNonAppProfileState.Requested == true) ? "1" : "0";

                if (this.IDEMDriverSettings1010_ != null)
                {
                    adlReturn = this.IDEMDriverSettings1010_.Set(this.Adapter.SAdapter.Index, this.BDF_, aL);
                }
            }

            return adlReturn;
        }
        
        private bool GetLocalDisplaySupportFromDriver(int masterAdapterIndex, ref SlaveAdapterStruct oneSlaveAdapter)
        {
            // When the local display feature is not visible, the driver is not probed at all.
            if (!UsabilityLocalDisplaySupport_.Value.Value.VisibleToPRIRETIA)
            { 
                return false;
            }

            int ReturnStatus = -1;
            bool returnValue = false;

            if (ADL.ADL_Adapter_LocalDisplayConfig_Get != null)
            {
                int localDisplaySupportType_minimum = 0;
                int localDisplaySupportType_default = 0;
                int localDisplaySupportType_current = 0;

                IntPtr adlProduceBDFPtr = IntPtr.Zero;
                IntPtr adlProducedLocalDisplayTypesPTr = IntPtr.Zero;

                // One BDF goes in and one supported type comes out. The buffer sizes and the Copy
                // count below depend on this staying in step.
                int consume = 1;
                int arraySize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(ADLBDF));

                //Allocate an unmanged array with the right size to fill in the BDF data.
                try
                {
                    // This buffer is owned here and freed with FreeCoTaskMem in finally. The types
                    // buffer comes from ADL and is released with ADL_Main_Memory_Free instead.
                    adlProduceBDFPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(arraySize * consume);

                    //Fill in the unmanaged array with all related adapter slave index and copies them into an C++ char array.
                    for (int index = 0; index < consume; index++)
                    {
                        SGraphicsAdapter oneSGA = this.RTCaste_.GetSAdapter(oneSlaveAdapter.SlaveAdapterIndex) as SGraphicsAdapter;
                        // Each entry sits at index times the ADLBDF size. With one entry, the
                        // offset is 0.
                        IntPtr processLocation = new IntPtr(adlProduceBDFPtr.ToInt64() + (index * arraySize));
                        ADLBDF bdf_AD = new ADLBDF();
                        bdf_AD.BusID = oneSGA.BDF.BusNo;
                        // The ADL field DriverID takes the device number.
                        bdf_AD.DriverID = oneSGA.BDF.DeviceNo;
                        bdf_AD.FunctionID = oneSGA.BDF.FunctionNo;
                        System.Runtime.InteropServices.Marshal.StructureToPtr(bdf_AD, processLocation, false);
                    }

                    //call the API to get a pointer of supported types back. 
                    ReturnStatus = ADL.ADL_Adapter_LocalDisplayConfig_Get(masterAdapterIndex, consume, adlProduceBDFPtr, ref localDisplaySupportType_minimum, ref adlProducedLocalDisplayTypesPTr, ref localDisplaySupportType_default, ref localDisplaySupportType_current);

                    //Copy the unmanaged code array to the managed array.  The required Marshal wrapper only takes managed arrays, unfortunate.
                    if (ReturnStatus == (int)ADL.ADLStatus.ADL_OK)
                    {
                        int[] producedLocalDisplayTypesManaged = new int[consume];
                        System.Runtime.InteropServices.Marshal.Copy(adlProducedLocalDisplayTypesPTr, producedLocalDisplayTypesManaged, 0, consume);
                        // With a single element, the maximum is that element itself.
                        int localDisplaySupportType_maximum = producedLocalDisplayTypesManaged.Max();

                        oneSlaveAdapter.LocalDisplaySupport_Min = localDisplaySupportType_minimum;
                        oneSlaveAdapter.LocalDisplaySupport_Max = localDisplaySupportType_maximum;
                        oneSlaveAdapter.LocalDisplaySupport_Default = localDisplaySupportType_default;
                        oneSlaveAdapter.LocalDisplaySupport_Current = localDisplaySupportType_current;

                        // Min, max, default and current are written into the slave struct only on
                        // ADL_OK. On failure or exception, the struct keeps its previous values
                        // and false is returned.
                        returnValue = localDisplaySupportType_maximum > 0;
                    }
                }
                catch (Exception e)
                {
                    // Exceptions are logged, and the probe reports no capability.
                    LogMessages.LogError(e.Message);
                }
                finally
                {
                    if (System.IntPtr.Zero != adlProduceBDFPtr)
                    {
                        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(adlProduceBDFPtr);
                    }

                    if (System.IntPtr.Zero != adlProducedLocalDisplayTypesPTr)
                    {
                        ADL.ADL_Main_Memory_Free(adlProducedLocalDisplayTypesPTr);
                    }
                }
            }

            return returnValue;
        }

        private int SetLocalDisplaySupportToDriver()
        {
            // The result is -1 when the feature is not visible, when the display count blocks the
            // change, or when the ADL entry point is missing.
            if (!UsabilityLocalDisplaySupport_.Value.Value.VisibleToPRIRETIA)
            {
                return -1;
            }

            int status = -1;

            if (NeedtoBlockLocalDisplayoperation() == false)
            {
                //If it's a disable operation, it should call ADL to disable LDA
                bool bDisableLDASupport = !this.S_.MultiVPU2.Control.UnApplied();

                // The third argument is true when the MultiVPU2 control has no unapplied change.
                if (ADL.ADL_Adapter_LocalDisplayConfig_Set != null)
                {
                    status = ADL.ADL_Adapter_LocalDisplayConfig_Set(this.S_.MasterAdapterIndex, this.S_.LocalDisplaySupport.Want.Requested, bDisableLDASupport);
                }
            }

            return status;
        }

        private bool NeedtoBlockLocalDisplayoperation()
        {
            //--------------------------------------------------
            //create connection for display manager
            DMContext.IRuntimeConnector IDMC;
            DMContext.IDisplayManagerCCAAContext DMCA_ = new DMContext.DisplayManagerCCAANContext(out IDMC);
            List<SGraphicsAdapter> SGAList = new List<SGraphicsAdapter>();

            foreach (HAdapter oneHA in RTCaste_.AdapterList)
            {
                SGAList.Add(oneHA.SAdapter as SGraphicsAdapter);
            }

            // The display manager connector is refreshed with the current adapters before any
            // enabled display is queried.
            IDMC.Update(this.SGraphicsCaste_, SGAList, this.IGraphicsCaste_);

            //--------------------------------------------------
            BDF tMasterBDF = (RTCaste_.GetSAdapter(S_.MultiVPU2.Control.Requested.CurrentSlaveIndex) as SGraphicsAdapter).BDF;
            //get all the enabled display
            List<DisplayInfo> DIE = new List<DisplayInfo>(DMCA_.GetEnabledDisplays(S_.MasterAdapterIndex));
            // This counts enabled displays on the master adapter whose BDF equals that of the
            // adapter at the requested CurrentSlaveIndex.
            int count = 0;

            foreach (DisplayInfo oneDisplayInfo in DIE)
            {
                DisplayIDInfo DID = oneDisplayInfo.DisplayID;
                if (tMasterBDF.Equals(DID.BDFInfo))
                {
                    count++;
                }
            }

            // Example: with 3 matching displays and a requested limit of 2, the change is blocked
            // and the message shown. With a limit of 3 it goes through.
            if (count > this.S_.LocalDisplaySupport.Want.Requested)
            {
                string[] debugtrap1 = new string[3];
                debugtrap1[0] = "Start";
                debugtrap1[1] = "Eeu";
                debugtrap1[2] = "localdisplay_block";
                Communications.CallMOM(debugtrap1);
                return true;
            }
            return false;
        }
        private bool EnableMVPUIfNeeded()
        {
            bool returnValue = false;
            SMultiVPU2 sa = DoGet() as SMultiVPU2;
            // The install flag is reset to "False" before anything else. It acts once, even when
            // the apply below fails.
            bool tlog = Services.TRUE(Settings.ReadSetting(this.regLocation_, this.InstallEnableKey));
            if (tlog == true)
            {
                //set it to false:
                Settings.WriteSetting(this.regLocation_, this.InstallEnableKey, "False");
                //Check if the mvpu status is off, we'll turn it on!
                if (sa.MultiVPU2.Control.Current.Status == false && sa.SlavesList.Length > 0)
                {
                    // MVPU is turned on only when it is currently off and a slave exists. The
                    // first slave is used.
                    MultiVPU2Info toDo = sa.MultiVPU2.Control.Requested;
                    toDo.CurrentSlaveIndex = sa.SlavesList[0].SlaveAdapterIndex;
                    toDo.Status = true;
                    sa.MultiVPU2.Control.Requested = toDo;
                    this.Put(sa);
                    this.IRTComponent.Apply();

                    returnValue = true;
                }
            }

            return returnValue;
        }

        #region GraphicsDriverEvent
        private void ReRegisterGraphicsDriverEvent()
        {
            UnRegisterGraphicsDriverEvent();
            RegisterGraphicsDriverEvent();
        }

        private void UnRegisterGraphicsDriverEvent()
        {
            // Both objects must exist to unbind. On the first registration there is nothing to
            // remove.
            if (PrivateGDAction_ != null && privateGDEvent_ != null)
            {
                PrivateGDAction_.Unbind(privateGDEvent_);
                PrivateGDAction_.Delete();
                privateGDEvent_.Delete();
            }          
        }

        private void RegisterGraphicsDriverEvent()
        {
            PrivateGDAction_ = new PrivateAction(GraphicsDriverEventHandler);
            GDEventDescriptor GDED = new GDEventDescriptor(MVPUEventName);
            privateGDEvent_ = new PrivateEvent(GDED);
            PrivateGDAction_.Bind(privateGDEvent_);           
        }

        private void GraphicsDriverEventHandler(object sender, EventArgs eventArgs)
        {
            // The driver event is passed to the component with the caste name, the adapter index
            // and the aspect instance name. The refresh then runs in GDEventInvokeHandler.
            if (base.Adapter.Caste.Component is IComponent)
            {
                ((IComponent)base.Adapter.Caste.Component).Invoke(false,
                        ((INamed)base.Adapter.Caste).InstanceName,                                      //The HC or HM (Caste) instance name
                        base.Adapter.SAdapter.Index,                                                    //The Adapter index
                        this.InstanceName,                                                              //The HA (Adapter) instance name
                        GDEventInvokeHandler, null);//To be invoked
            }
        }

        private void GDEventInvokeHandler(object[] arguments)
        {
            // The refresh and the notify run together under the aspect lock.
            lock (LockCCAA)
            {
                DoRefresh();
                ChangeAndNotify();
            }
        }
        #endregion  

        private bool IsDualViewSupport()
        {
            // This is true only when the dual-displays-allowed bit is set in the MVPU state.
            if ((S_.MVPUState & SMultiVPU2.CIMVPUSTATE_DUALDISPLAYSALLOWED) != SMultiVPU2.CIMVPUSTATE_DUALDISPLAYSALLOWED)
            {
                return false;
            }

            return true;
        }

          /// <summary>
        /// This is to get the cousin adapter, based on the adapter index. If the adapterIndex is sga's index, then the
        /// method returns sga's cousin's index (e.g. if sga is 0, and the cousin is 1, then the method returns 1).
        /// However, if the adapterIndex is not the sga's index, which happens when the primary desktop is a cousin, and
        /// is in this case, when the adapter index is the cousin's index, it's changed to sga instead (because this method
        /// is trying to always return(which is the cousin index) to indicate the primary desktop. In this case the method
        /// would return 0 instead of 1.
        /// Secondly, the old logic assumes the high light adater has only one cousin. e.g. master -> slave, however, with 3
        /// adapters, master/salve/dual-view, the high light adapter can have 2 cousins. In this case, we need to return the
        /// adapter index based on what's the master adapter for the driver which has the primary desktop.
	///
	///The challenge here is, we don't know are we are getting done with it pretty fast (during Apply). I mean, the primary
	///desktop got changed, but our refresh didn't happen, and here just passes it, the logic may not hold true, because the
	///primary adapter is in the middle of change and our data structures isn't updated yet. So, it's pretty risky here. Worst
	///case scenario is to not allow primary adapter to change, but we need to know it's NECESSARY to move ... for MVPU
	/// </summary>
        int GetCousinAdapterIndex(SGraphicsAdapter sga, int adapterIndex)
        {
            // A cousin is returned only when adapterIndex equals sga.Index. That cousin is the
            // first associated adapter, or -1 when there is none. Any other adapterIndex gives -1,
            // so with sga 0 and associated adapters {1, 3}, passing 0 gives 1 and passing 2 gives
            // -1.
            int cousinAdapterIndex = -1;

            int[] cousinIndexes = sga.GetAssociatedAllAdapters();
            if (adapterIndex == sga.Index)
            {
                if (cousinIndexes.Length > 0)
                {
                    cousinAdapterIndex = cousinIndexes[0];
                }
            }
            else
            {
                adapterIndex = sga.Index;
            }
            return cousinAdapterIndex;

        }

        /// Determines whether the primary desktop or any other adapter or DG aspect on the primary desktop is enabled on the same master and the adapter
        /// for which mvpu is going to set to enable.
        /// --MVPU+EEU3 doesn't need change to primary desktop, one is because DM can deal with the redundent change, another is because nobody
        /// should be on the primary desktop before MVPU gets enabled, a typical case is  the Extend HG from DM changes primary desktop first, 
        /// before MVPU2 feature gets Apply. In this case, if our check is just for foreground, we find nobody, but actually we need to move 
        /// primary -- MVPU+EEU3 currently won't support DG (CFX on DG switching), so this function actually will take the easy path and return
        /// value bypassing the dual graphics check in the end. In my view, because we don't know the exact scenario in MVPU circle, if MVPU cuts 
        /// off the primary desktop in DG, that means MVPU can be enabled on the dual display, which we don't allow. 
        /// The check is as the following:
        /// 1. if this adapter has a display that is displayed on the primary desktop, then we are fine
        /// 2. else, if there's no other adapters or other DG adapters are on the primary desktop and the MVPU gets enabled across cousins, then
        /// it's also fine, which means, we need to change the primary adapter later.
        private bool NeedTochangeTheAdpterToPrimaryDesktop(SGraphicsAdapter sga, int MVPUAdapterIndex)
        {
            // The result is true only when the MVPU adapter is not primary and no other active
            // adapter has MVPU on with its master, or that master's first cousin, on the primary
            // desktop.
            bool ret = false;

            ret = IsThisDriverPrimaryDesktop(MVPUAdapterIndex);

            bool masterOccpuied = false;

            if (ret == false)
            {
                SAdapter[] SAL = this.IGraphicsCaste_.GetSAdapters();
                int adapterIndex = this.Adapter.SAdapter.Index;
                // This adapter and its first cousin are left out of the scan below.
                int cousinAdapterIndex = GetCousinAdapterIndex(sga, adapterIndex);

                foreach (SAdapter SA in SAL)
                {
                    if (SA.Active == false)
                        continue;

                    if (SA.Index == adapterIndex || SA.Index == cousinAdapterIndex)
                        continue;

                    RTAdapter RTA = this.Adapter.Caste.AdapterList[SA.Index] as RTAdapter;

                    int primaryAdapterIndex = IGraphicsCaste.GetPrimary();

                    if (RTA != null)
                    {
                        RTAspect[] RTAspectList = RTA.FindRTAspects(SMultiVPU2.AspectName);

                        foreach (RTAspect RTAspec in RTAspectList)
                        {
                            if (RTAspec == null)
                            {
                                continue;
                            }

                            SMultiVPU2 SM = (SMultiVPU2)RTAspec.Get();

                            if (SM.MultiVPU2.Control.Current.Status == true)
                            {
                                int cmas = SM.MasterAdapterIndex;
                                int cousinIndex = GetCousinAdapterIndex(IGraphicsCaste.GetSAdapter(cmas) as SGraphicsAdapter, cmas);
                                
                                if (cmas == primaryAdapterIndex || cousinIndex == primaryAdapterIndex)
                                {
                                    // Current value of MVPU setting is enabled on the primary desktop
                                    masterOccpuied = true;
                                }
                            }
                        }
                    }
                }

            }

            return (ret == false && masterOccpuied == false);
        }

        private void RevertOtherMVPURequestedSettings()
        {
            // Without the caste interface, nothing is reverted.
            if (this.IGraphicsCaste_ == null)
            {
                return;
            }

            SAdapter[] SAL = this.IGraphicsCaste_.GetSAdapters();
            int adapterIndex = this.Adapter.SAdapter.Index;
            SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;
            int cousinAdapterIndex = GetCousinAdapterIndex(sga, adapterIndex);

            foreach (SAdapter SA in SAL)
            {
                if (SA.Active == false)
                    continue;

                if (SA.Index == adapterIndex || SA.Index == cousinAdapterIndex)
                    continue;

                RTAdapter RTA = this.Adapter.Caste.AdapterList[SA.Index] as RTAdapter;

                if (RTA != null)
                {
                    RTAspect[] RTAspectList = RTA.FindRTAspects(SMultiVPU2.AspectName);

                    foreach (RTAspect RTAspec in RTAspectList)
                    {
                        if (RTAspec == null)
                        {
                            continue;
                        }
                        // This cancels unapplied MVPU requests on every other active adapter
                        // outside this adapter and its first cousin.
                        RTAspec.Cancel();
                    }
                }
            }
        }

        private bool IsDisplayMVPUValidForTheDriver(SGraphicsAdapter sga, int adapterIndex)
        {
            bool valid = false;

            // Only the first two controller slots are checked. An adapter found in neither gives
            // false.
            if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex) == true)
                {
                    valid = true;
                }
            }
            else if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1])
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex) == true)
                {
                    valid = true;
                }
            }

            return valid;
        }

        private bool IsDisplayMVPUValidForTheController(SGraphicsAdapter sga, int controllerIndex)
        {
            bool valid = false;

            // Controller indexes other than 0 and 1 give false.
            if (controllerIndex == 0)
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex) == true)
                {
                    valid = true;
                }
            }
            else if (controllerIndex == 1)
            {
                if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex) == true)
                {
                    valid = true;
                }
            }

            return valid;
        }

        private bool IsMappedToPrimaryController(SGraphicsAdapter sga, int theFirstDriverAdapterIndex)
        {
            // This is true only when the adapter sits in controller slot 0.
            if (theFirstDriverAdapterIndex != sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
            {
                //The displayIndex is mapped to the secondary adapter
                return false;
            }

            return true;
        }

        private bool IsThisDriverPrimaryDesktop(int adapterIndex)
        {
            // The primary adapter is read from the caste on every call.
            if (adapterIndex != this.IGraphicsCaste.GetPrimary())
            {
                return false;
            }

            return true;
        }

        private int SelectOneValidDeviceIndexInOneDriver(DisplaysManagerInfo dmInfo)
        {
            // Controller 0 is tried first, then controller 1, then any available display. The
            // result is -1 when nothing qualifies.
            int displayIndex = -1;

            GetMVPUValidDisplayIndex(dmInfo, 0, ref displayIndex);

            if (displayIndex == -1)
            {
                GetMVPUValidDisplayIndex(dmInfo, 1, ref displayIndex);
            }

            if (displayIndex == -1)
            {
                GetMVPUValidDisplayIndex(dmInfo, -1, ref displayIndex);
            }

            return displayIndex;
        }

        private int SelectOneValidDeviceIndexInTwoDrivers(DisplaysManagerInfo dmInfo, int currentAdapterIndex, ref int disabledAdapterIndex)
        {
            // The current adapter's controller slot is tried first, then the other slot, then any
            // available display. The result is -1 when nothing qualifies.
            int displayIndex = -1;

            // Example: controllers {3, 5} and current adapter 5. A valid display on slot 1 is
            // returned with adapter 3 to disable. A fallback to slot 0 disables 5.
            disabledAdapterIndex = -1;

            if (currentAdapterIndex == dmInfo.ControllerDEMAdapterIndexList[0])  //the first adapter is the current adapter
            {
                GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, 0, ref displayIndex, ref disabledAdapterIndex);

                if (displayIndex == -1)
                {
                    GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, 1, ref displayIndex, ref disabledAdapterIndex);
                }
            }
            else  //the second adapter is the current adapter
            {
                GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, 1, ref displayIndex, ref disabledAdapterIndex);

                if (displayIndex == -1)
                {
                    GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, 0, ref displayIndex, ref disabledAdapterIndex);
                }
            }

            if (displayIndex == -1)
            {
                GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, -1, ref displayIndex, ref disabledAdapterIndex);
            }

            return displayIndex;
        }

        private void GetMVPUValidDisplayIndex(DisplaysManagerInfo dmInfo, int controllerIndex, ref int displayIndex)
        {
            // Only displayIndex is used, so the placeholder adapter values do not matter.
            int currentAdapterIndex = 0, disabledAdapterIndex = 0;    //Not need something meaningful, since we don't care the results about disabledAdapterIndex. 

            GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(dmInfo, currentAdapterIndex, controllerIndex, ref displayIndex, ref disabledAdapterIndex);
        }

        /// <summary>
        /// Both ref values are left untouched when no display qualifies.
        /// </summary>
        private void GetMVPUValidDisplayIndexAndDisabledAdpaterIndex(DisplaysManagerInfo dmInfo, int currentAdapterIndex, int controllerIndex, ref int displayIndex, ref int disabledAdapterIndex)
        {
            if (controllerIndex == 0) //only consider the first adapter
            {
                if (IsMVPUValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex) == true)
                {
                    displayIndex = dmInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
                    disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[1];  //the second adapter will be disabled.
                    return;
                }
            }
            else if (controllerIndex == 1)  //only consider the second adapter
            {
                if (IsMVPUValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex) == true)
                {
                    displayIndex = dmInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
                    disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[0];  //the first adapter will be disabled.
                    return;
                }
            }
            else  //consider both adapters
            {
                if (GetOnePossibleValidMVPUDisplay(dmInfo, ref displayIndex) == true)
                {
                    if (dmInfo.ControllerDEMAdapterIndexList[1] == currentAdapterIndex) //the second adapter is the current adapter
                    {
                        disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[0]; //the first adapter will be disabled.
                    }
                    else
                    {
                        disabledAdapterIndex = dmInfo.ControllerDEMAdapterIndexList[1];  //the second adapter will be disabled.
                    }
                    return;
                }
            }

            //Can't find any available MVPU candidate, leave the values as they were.
        }

        private bool IsMVPUValidDisplay(DisplaysManagerInfo dmInfo, int displayIndex)
        {
            // A display qualifies only when it is in the available list, MVPU-supported and its
            // status is true.
            bool isValidDisplay = false;
            ReadOnlyCollection<DisplayInfo> tDevList = dmInfo.GetAvailableDisplays(); 
            for (Int32 dIndex = 0; dIndex < tDevList.Count; dIndex++)
            {
                if (tDevList[dIndex].DisplayIndex != displayIndex)
                    continue;
                    
				if (tDevList[dIndex].MVPUSupported && tDevList[dIndex].DisplayStatus)
                {
                    isValidDisplay = true;
                    break;
                }
            }

            return isValidDisplay;
        }

        private bool GetOnePossibleValidMVPUDisplay(DisplaysManagerInfo dmInfo, ref int displayIndexNew)
        {
            // This returns the first qualifying available display. displayIndexNew is untouched
            // when none qualifies.
            bool foundValidDisplay = false;

            ReadOnlyCollection<DisplayInfo> tDevList = dmInfo.GetAvailableDisplays();
            for (Int32 dIndex = 0; dIndex < tDevList.Count; dIndex++)
            {
                if (tDevList[dIndex].MVPUSupported && tDevList[dIndex].DisplayStatus)
                {
                    foundValidDisplay = true;
                    displayIndexNew = tDevList[dIndex].DisplayIndex;
                    break;
                }
            }

            return foundValidDisplay;
        }

        private void DeactivateSlaves(int adapterIndex)
        {
            //For DG HWS, the caller won't be able to get the cousin adapter, which is supposed, we need to deactivate slave adapters
            if (0 > adapterIndex)
            {
                // A negative index has no cousins to deactivate.
                return;
            }

            List<int> adapterIndexList = null;
            IGraphicsCaste.GetAllCousins(adapterIndex, out adapterIndexList);

            if (adapterIndexList != null)   //Assure slaveAdapterIndex is not -1
            {
                // The adapter itself is handled along with its cousins.
                adapterIndexList.Add(adapterIndex);

                for (int i = 0; i < adapterIndexList.Count; i++)
                {
                    int index = adapterIndexList[i];
                    SGraphicsAdapter sga = IGraphicsCaste.GetSAdapter(index) as SGraphicsAdapter;

                    if (sga == null)
                    {
                        continue;
                    }

                    // Only adapters whose requested state is active are queued, and the
                    // deactivation happens later, not here.
                    if (sga.DisplaysManagerInfo.Active.Control.Requested == true)
                    {
                        IGraphicsCaste.RequestDeactivateLater(sga.Index);
                    }
                }
            }
        }

        //Get the MVPU adapter index which we want it to be 0 in RT_N. This is checked from three aspects: whether it's enabled;
        //whether the cousin is enabled first; whether the primary desktop or cousin are in getting enabled condition; whether
        //there's display on this controller.
        //This method is used to get the valid index for the master mvpu adapter. Used by SMVPU2. If the value is not right,
        //Displaymanager master index and dual cap would be messed up.
        private int GetMVPUAdapterIndexForRT_N(SGraphicsAdapter sga)
        {
            // The result is the adapter in this cousin group that should act as MVPU master. An
            // adapter with no enabled cousins is its own master. Otherwise an adapter holding the
            // primary desktop is preferred, and the result is -1 when no candidate has an
            // MVPU-valid display.
            int returnValue = -1;
            List<int> cousinAdapterIndexList = null;

            //if the result is 0, then sga is single display available, else if the result is -1, then both adapters are available.
            int len = IGraphicsCaste.GetEnabledCousins(sga.Index, out cousinAdapterIndexList);

            //If the mvpu is invalid, then there's no need to get the cousin.
            if (len <= 0)
            {
                // The existing note names 0 and -1 as cases. Both are handled here in the same way
                // as any non-positive count.
                returnValue = sga.Index;
            }
            else
            {
                // Example: this adapter is 0, its enabled cousins are {1}, and the primary is 1.
                // If adapter 1 has no MVPU-valid display but adapter 0 has one, the result is 0.
                bool primaryDesktopAvailable = false;
                //Find the valid enabled adapter which has a invalid display mapping (most likely the other cousin disabled).
                if (IsThisDriverPrimaryDesktop(sga.Index))
                {
                    primaryDesktopAvailable = true;
                    //first, check this sga
                    if (IsDisplayMVPUValidForTheDriverForRT_N(sga, sga.Index))
                    {
                        returnValue = sga.Index;
                    }
                    else
                    {
                        //check the enabled cousins
                        for (int i = 0; i < len; i++)
                        {
                            SGraphicsAdapter aSHA = this.IGraphicsCaste_.GetSAdapter(cousinAdapterIndexList[i]) as SGraphicsAdapter;

                            if (IsDisplayMVPUValidForTheDriverForRT_N(aSHA, cousinAdapterIndexList[i]))
                            {
                                returnValue = cousinAdapterIndexList[i];
                                break;
                            }
                        }
                    }
                }
                else
                {
                    //first, find out if one cousin is in the primary adapter
                    for (int i = 0; i < len; i++)
                    {
                        if (IsThisDriverPrimaryDesktop(cousinAdapterIndexList[i]))
                        {
                            primaryDesktopAvailable = true;

                            SGraphicsAdapter aSHA = this.IGraphicsCaste_.GetSAdapter(cousinAdapterIndexList[i]) as SGraphicsAdapter;

                            if (IsDisplayMVPUValidForTheDriverForRT_N(aSHA, cousinAdapterIndexList[i]))
                            {
                                returnValue = cousinAdapterIndexList[i];
                                break;
                            }
                        }
                    }
                    // This adapter is tried only after a primary cousin failed. If no cousin is
                    // primary, the block below tries this adapter first and then the cousins.
                    if (primaryDesktopAvailable && returnValue == -1)
                    {
                        //last check this adapter
                        if (IsDisplayMVPUValidForTheDriverForRT_N(sga, sga.Index))
                        {
                            returnValue = sga.Index;
                        }
                    }
                }

                // When nobody in the group holds the primary desktop, this adapter wins over its
                // cousins.
                if (!primaryDesktopAvailable)
                {
                    //Find the valid enabled adapter which has a invalid display mapping (most likely the other cousin disabled).
                    //first, it's the one that has the primary desktop
                    if (IsDisplayMVPUValidForTheDriverForRT_N(sga, sga.Index))
                    {
                        returnValue = sga.Index;
                    }
                    else
                    {
                        //check the enabled cousins
                        for (int i = 0; i < len; i++)
                        {
                            SGraphicsAdapter aSHA = this.IGraphicsCaste_.GetSAdapter(cousinAdapterIndexList[i]) as SGraphicsAdapter;

                            if (IsDisplayMVPUValidForTheDriverForRT_N(aSHA, cousinAdapterIndexList[i]))
                            {
                                returnValue = cousinAdapterIndexList[i];
                                break;
                            }
                        }
                    }
                }
            }
            return returnValue;
        }


        private bool IsDisplayMVPUValidForTheDriverForRT_N(SGraphicsAdapter sga, int adapterIndex)
        {
            bool valid = false;
            if (sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count > 0)
            {
                for (int i = 0; i < sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList.Count; i++)
                {
                    // Positions in the controller adapter list line up with positions in the
                    // requested DisplayIDList. A match at position i tests the display mapped at
                    // position i.
                    if (adapterIndex == sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[i])
                    {
                        if (IsMVPUValidDisplay(sga.DisplaysManagerInfo, sga.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex) == true)
                        {
                            valid = true;
                            break;
                        }
                    }
                }
            }

            return valid;
        }

        private bool NeedTochangeTheAdpterToPrimaryDesktopForRT_N(SGraphicsAdapter sga, int MVPUAdapterIndex)
        {
            // This mirrors NeedTochangeTheAdpterToPrimaryDesktop but skips all enabled cousins,
            // not just the first associated adapter.
            bool ret = false;

            ret = IsThisDriverPrimaryDesktop(MVPUAdapterIndex);

            bool masterOccpuied = false;

            if (ret == false)  //This driver/adapter is not the primary desktop
            {
                SAdapter[] SAL = this.IGraphicsCaste_.GetSAdapters();
                int adapterIndex = this.Adapter.SAdapter.Index;

                //Support Eyefinity and DG: in Eyefinity + MVPU, because the two mvpu must be in 2 different unites, in order to let the master mvpu adapter be 0,
                //the safe way is to go to the other cousin adapters and check whether the primary desktop in them or not.
                List<int> cousinIndexList = null;
                this.IGraphicsCaste_.GetEnabledCousins(adapterIndex, out cousinIndexList);

                // With no enabled cousins, the first associated adapter is used. When there is
                // none it is -1, which matches no adapter index.
                if (cousinIndexList.Count == 0)
                {
                    cousinIndexList.Add(GetCousinAdapterIndex(sga, adapterIndex));
                }

                foreach (SAdapter SA in SAL)
                {
                    if (SA.Active == false)
                        continue;

                    if (SA.Index == adapterIndex || cousinIndexList.Contains(SA.Index))
                        continue;

                    RTAdapter RTA = this.Adapter.Caste.AdapterList[SA.Index] as RTAdapter;

                    int primaryAdapterIndex = this.IGraphicsCaste.GetPrimary();

                    if (RTA != null)
                    {
                        RTAspect[] RTAspectList = RTA.FindRTAspects(SMultiVPU2.AspectName);

                        foreach (RTAspect RTAspec in RTAspectList)
                        {
                            if (RTAspec == null)
                            {
                                continue;
                            }

                            SMultiVPU2 SM = (SMultiVPU2)RTAspec.Get();

                            if (SM.MultiVPU2.Control.Current.Status == true)
                            {
                                int cmas = SM.MasterAdapterIndex;
                                
                                List<int> cousinIndexList2 = null;
                                this.IGraphicsCaste_.GetEnabledCousins(cmas, out cousinIndexList2);

                                if (cousinIndexList2.Count == 0)
                                {
                                    cousinIndexList2.Add(GetCousinAdapterIndex(IGraphicsCaste.GetSAdapter(cmas) as SGraphicsAdapter, cmas));
                                }

                                if (cmas == primaryAdapterIndex || cousinIndexList2.Contains(primaryAdapterIndex))
                                {
                                    // Current value of MVPU setting is enabled on the primary desktop
                                    masterOccpuied = true;
                                    // The break leaves only the aspect loop. The result is already
                                    // settled once this flag is set.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return (ret == false && masterOccpuied == false);
        }

        private int SelectOneValidDeviceIndexInOneDriverForRT_N(DisplaysManagerInfo dmInfo)
        {
            // The requested mapping is tried in order first. Failing that, any qualifying
            // available display is taken, and the result is -1 when nothing qualifies.
            int displayIndex = -1;
            MapInfo InputMapInfo = dmInfo.Mapping.Control.Requested;

            //first consider the whole display list, in the future, we need to consider the other drivers
            if (InputMapInfo.DisplayIDList.Count > 0) // if there's DG display mapping, then try it first:
            {
                for (int i = 0; i < dmInfo.Mapping.Control.Requested.DisplayIDList.Count; i++)
                {
                    if (IsMVPUValidDisplay(dmInfo, dmInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex) == true)
                    {
                        MapInfo outputMapInfo = dmInfo.Mapping.Control.Requested;

                        displayIndex = outputMapInfo.DisplayIDList[i].DisplayIndex;

                        break;
                    }
                }
            }
            if (displayIndex == -1)
            {
                GetOnePossibleValidMVPUDisplay(dmInfo, ref displayIndex);
            }

            return displayIndex;
        }

        private void SetDisplayIDListForRT_N(int displayIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {
            // Positions at or past Count are ignored here.
            if (displayIndex < dmInfo.MapInfo.DisplayIDList.Count)
            {
                DisplayIDInfo dii = dmInfo.MapInfo.DisplayIDList[displayIndex];
                dii.DisplayIndex = newDisplayIndex;
                dmInfo.MapInfo.DisplayIDList[displayIndex] = dii;
            }
        }

        private void SetDisplayIDListForRT_N(int displayIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            // Positions at or past Count are ignored here.
            if (displayIndex < mapInfo.DisplayIDList.Count)
            {
                DisplayIDInfo dii = mapInfo.DisplayIDList[displayIndex];
                dii.DisplayIndex = newDisplayIndex;
                mapInfo.DisplayIDList[displayIndex] = dii;
            }
        }

        private void UpdateMasterMappingForRT_N(int adapterIndex)
        {
            SGraphicsAdapter tempSGA = this.IGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;  
            DMInfo newMasterDMInfo = null;
            List<DMInfo> dmInfoList = new List<DMInfo>();
            int masterIndex = S_.MasterAdapterIndex;
            bool needToChangePrimaryAdapterIndex = false;

            // The info is built from the adapter's requested display state, but it carries
            // S_.MasterAdapterIndex as its index.
            newMasterDMInfo = new DMInfo(masterIndex, tempSGA.OSAdapterIndex, tempSGA.Present, tempSGA.DisplaysManagerInfo.Active.Control.Requested,
                tempSGA.DisplaysManagerInfo.Primary.Control.Requested, tempSGA.DisplaysManagerInfo.Mode.Control.Requested, tempSGA.DisplaysManagerInfo.Mapping.Control.Requested, false);

            newMasterDMInfo.IsActive = true;

            List<int> enabledCousinList = null;
            int leftLen = this.IGraphicsCaste.GetEnabledCousins(adapterIndex, out enabledCousinList);

            int DispCtr;
            //Change the attached dpy_IDs and controllers to -1 
            for (DispCtr = 0; DispCtr < newMasterDMInfo.MapInfo.DisplayIDList.Count; DispCtr++)
            {
                // Every slot is cleared to -1 first. Only the slots written below carry a display
                // into the assignment.
                SetDisplayIDListForRT_N(DispCtr, -1, ref newMasterDMInfo);
            }

            //and the new manner, everything else would be MOVE
            newMasterDMInfo.MapInfo.Manner = tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.Manner;

            //clear the orientation
            newMasterDMInfo.ModeInfo.Orientation = 0;

            //There's only one device which has to be the primary device, set the manner to SetPrimary if it's the only one
            if (leftLen <= 0 && newMasterDMInfo.MapInfo.DisplayIDList.Count <= 1)
            {
                // Manner 0 is used when this adapter has no enabled cousins and at most one
                // display slot.
                newMasterDMInfo.MapInfo.Manner = 0;
            }

            //after we move mvpu to new adapter, we need to check if we should change the primary adapter
            if (IGraphicsCaste.SetToPrimaryAvailable(masterIndex))
            {
                // Whether to move the primary is decided before the mapping changes. The move
                // itself is queued only after them.
                needToChangePrimaryAdapterIndex = NeedTochangeTheAdpterToPrimaryDesktopForRT_N(tempSGA, masterIndex);
            }
            //------------------------
            int displayIndex = SelectOneValidDeviceIndexInOneDriverForRT_N(tempSGA.DisplaysManagerInfo);

            bool isPrimaryDisplay = false;
            if (displayIndex == tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
            {
                isPrimaryDisplay = true;

                // Before Vista, the full requested mapping is restored. On Vista and above this
                // branch queues nothing.
                if (!IGraphicsCaste.IsOSTypeVistaOrAbove())
                {
                    //just swap the first adapter with the other one, and make sure the first
                    //one is the one that will be enabled
                    SetDisplayIDListForRT_N(0, tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, ref newMasterDMInfo);

                    for (int i = 1; i < tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; i++)
                    {
                        SetDisplayIDListForRT_N(i, tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex, ref newMasterDMInfo);
                    }

                    dmInfoList.Add(newMasterDMInfo);
                }

            }
            else
            {
                // for the 3-way case: CF + DG HDDA
                MapInfo OriginalMapInfo = tempSGA.DisplaysManagerInfo.Mapping.Control.Requested;
                if (OriginalMapInfo.DisplayIDList.Count > 1)
                {
                    for (Int32 j = 1; j < tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; j++)
                    {
                        if (displayIndex == tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[j].DisplayIndex)
                        {                            
                            isPrimaryDisplay = true;
                            for (Int32 cnt = 1; cnt < tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; cnt++)
                            {
                                SetDisplayIDListForRT_N(cnt, tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[cnt].DisplayIndex, ref newMasterDMInfo);
                            }
                            SetDisplayIDListForRT_N(0, displayIndex, ref newMasterDMInfo);
                            SetDisplayIDListForRT_N(j, tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, ref newMasterDMInfo);
                            break;
                        }
                    }
                    if (isPrimaryDisplay)
                    {
                        dmInfoList.Add(newMasterDMInfo);
                    }
                }
            }

            // for CF-only and DH-only
            if (!isPrimaryDisplay && displayIndex != -1)
            {
                // Slot 0 takes the chosen display, and the remaining slots keep their requested
                // values.
                SetDisplayIDListForRT_N(0, displayIndex, ref newMasterDMInfo);
                for (Int32 cnt = 1; cnt < tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; cnt++)
                {
                    SetDisplayIDListForRT_N(cnt, tempSGA.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[cnt].DisplayIndex, ref newMasterDMInfo);
                }

                dmInfoList.Add(newMasterDMInfo);
            }
            //------------------------
            
            if (needToChangePrimaryAdapterIndex)
            {
                //Switch primary device happens after changing the new MVPU master's displayMapping
                IGraphicsCaste.RequestSetPrimaryLater(masterIndex);
            }

            // Update the master's dpy:
            if (dmInfoList.Count != 0)
            {
                // Nothing is sent when no branch added an entry.
                IGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
            }
        }

        private bool IsFusionGPUType()
        {
            bool returnValue = false;

            try
            {
                if (SGraphicsCaste_ != null)
                {
                    // Exceptions are logged, and the result is false.
                    int numberOfAdapters = IGraphicsCaste.GetNumberOfAdapters();

                    for (int index = 0; index < numberOfAdapters; index++)
                    {
                        SGraphicsAdapter sAdapter = this.SGraphicsCaste_.ICaste.GetSAdapter(index) as SGraphicsAdapter;

                        if ((sAdapter != null) && (sAdapter.IsGPUTypeFusion == true))
                        {
                            returnValue = true;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return returnValue;
        }

        private void SetMultiVPUStyle(int masterIndex, int slaveIndex)
        {
            this.TitleStyle_.SetValue(0);
            this.DescriptionStyle_.SetValue(0);
            this.MasterGPUIsFusionType_.SetValue(false);
            this.SlaveGPUIsFusionType_.SetValue(false);

            // The styles are reset to 0 each time, and style 1 with the per-adapter Fusion flags
            // is set only when some adapter is Fusion type and this is not a workstation.
            this.IsFusionGPUType_ = IsFusionGPUType();

            if (this.IsFusionGPUType_ && !IsWorkStation_)
            {
                this.TitleStyle_.SetValue(1);
                this.DescriptionStyle_.SetValue(1);
                this.MasterGPUIsFusionType_.SetValue(this.IsFusionGPUAdapter(masterIndex));
                this.SlaveGPUIsFusionType_.SetValue(this.IsFusionGPUAdapter(slaveIndex));
            }
        }

        //Keep in case the scenario about Fusion + Discrete will revive
        private void SetFusionGPUTypeStyle(int masterIndex, int slaveIndex)
        {
            bool isMasterFusionGPUType = false;
            bool isSlaveFusionGPUType = false;

            if ((this.SlavesList_ != null) && (this.IsFusionGPUType_ == true) && !IsWorkStation_)
            {
                if (0 <= masterIndex)
                {
                    isMasterFusionGPUType = this.IsFusionGPUAdapter(masterIndex);
                }

                if (0 <= slaveIndex)
                {
                    isSlaveFusionGPUType = this.IsFusionGPUAdapter(slaveIndex);
                }

                this.TitleStyle_.SetValue(0);
                this.DescriptionStyle_.SetValue(0);

                if (this.SlavesList_.Count < 2)
                {
                    if ((isMasterFusionGPUType || isSlaveFusionGPUType) && !IsWorkStation_ )
                    {
                        this.TitleStyle_.SetValue(1);
                        this.DescriptionStyle_.SetValue(1);

                        return;
                    }
                }
                else
                {
                    this.TitleStyle_.SetValue(2);
                    if (isMasterFusionGPUType || isSlaveFusionGPUType)
                    {
                        this.DescriptionStyle_.SetValue(1);
                        return;
                    }
                    else
                    {
                        this.DescriptionStyle_.SetValue(0);
                        return;
                    }
                }
            }
        }

        private bool IsFusionGPUAdapter(int adapterIndex)
        {
            bool returnValue = false;

            // A negative index or an unknown adapter gives false.
            if ((this.SGraphicsCaste_ != null) && (0 <= adapterIndex))
            {
                SGraphicsAdapter sAdapter = this.SGraphicsCaste_.ICaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;

                if ((sAdapter != null) && (sAdapter.IsGPUTypeFusion == true))
                {
                    returnValue = true;
                }
            }

            return returnValue;
        }
        #endregion
    }
}
#pragma warning restore 1591
