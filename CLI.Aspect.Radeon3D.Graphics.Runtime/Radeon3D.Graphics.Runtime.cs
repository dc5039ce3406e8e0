/*
 * Creates and runs Radeon3D runtime aspects for a graphics adapter. Check validates the adapter
 * and caste, looks up the DEM driver interfaces, and decides which bus/device/function addresses
 * get an aspect: one for a plain adapter, or up to two (integrated and discrete) when a
 * PowerXpress link is found. For each address it constructs an RT_Radeon3D and then calls Make,
 * SetAvailability, a refresh, DoPreNotify, and adds it to the adapter's AspectList. The
 * constructor holds LockCCAA while it either builds fresh SRadeon3D state from availability
 * queries or builds it from an existing cousin aspect's state. The hotkey actions and DoApply push
 * a requested quality level or pending settings through Put and IRTComponent.Apply.
 */
#pragma warning disable CS0169, CS0414
using System;
using System.Linq;
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;

using IDEMGraphics_0601 = VELVIVEX.DEM.Graphics.IDEMDriverSettings_0601;
using IDEMGraphics_1010 = VELVIVEX.DEM.Graphics.IDEMDriverSettings_1010;
using IDEMGraphics_1011 = VELVIVEX.DEM.Graphics.IDEMDriverSettings_1011;
using GDEMGraphics = VELVIVEX.DEM.Graphics.G;

using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

using CGPXLMethod = VELVIVEX.CLI.Caste.Graphics.Shared.PowerXpressLinkMethods;
using BDF = VELVIVEX.DEM.Graphics.BDFDataStruct;
using BDFADP = VELVIVEX.CLI.Caste.Graphics.Shared.BDFAdapter;
using CarinaBDF = VELVIVEX.CLI.Caste.Graphics.Shared.BDF;

using IGA = VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsAdapter;
using IGC = VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste;

using VELVIVEX.AEM.Actions.CCAA.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
   public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
   {
      #region methods:
      //***********************************************************************

      private RT_Radeon3D(
         HAdapter adapter,
         IGA _iGA, 
         IGC _iGC, IDEMGraphics_0601 _iDEM_ds, IDEMGraphics_1010 _iDEM_ds_1010, VELVIVEX.DEM.Graphics.IDEMMultiVPUSettings_0601 _iDEM_MVPU,
         VELVIVEX.DEM.Graphics.IDEMQuadVPUSettings_0709 _iDEM_QVPU,
         bool nd, string aspectNameExtra,
         BDFADP adapterBDF, bool isPXDyanmicMode,
         out bool cousinAspect)

         : base(SRadeon3D.AspectName + aspectNameExtra, adapter, MyAspectLock, SGraphicsCaste.CasteName, _iGC, _iGA, true, false)
      {
         // The out flag must be assigned before the try block can leave early; it becomes true
         // only when a cousin aspect's state is reused below.
         cousinAspect = false;

         BDF_.BusNo = adapterBDF.BDF.BusNo;
         // The DEM-side struct stores the adapter's DeviceNo in its DriverNo field, the same
         // mapping Check uses when it builds the ACE address.
         BDF_.DriverNo = adapterBDF.BDF.DeviceNo;
         BDF_.FunctionNo = adapterBDF.BDF.FunctionNo;

         // The suffix keeps the integrated and discrete aspects apart (empty or
         // SRadeon3D.DGPUFName, as chosen in Check); the same composed name is used for the
         // Supported and Accessible lookups further down.
         AspectName_ = SRadeon3D.AspectName + aspectNameExtra;
         IsPXDynamicMode_ = isPXDyanmicMode;

         iGA = _iGA;
         iGC = _iGC;

         // AdapterIndex_ is resolved from the BDF only when Check found an active PowerXpress
         // link; otherwise it keeps its field default.
         if (IsPXDynamicMode_)
         {
            AdapterIndex_ = GetOneAdapterIndexbasedOnBDF(BDF_);
         }

         // DEM drivers
         iDEM_ds = _iDEM_ds;
         iDEM_ds_1010 = _iDEM_ds_1010;
         iDEM_MVPU = _iDEM_MVPU;
         iDEM_QVPU = _iDEM_QVPU;

         NullDriver = nd;

         // The default profile-control option is handed to both SRadeon3D constructor overloads
         // below.
         ProfileControlling_ = ProfileControllingOptions.Default;

         var sGA = adapter.SAdapter;

         isLonghornOS = _iGC.IsOSTypeVistaOrAbove();


         // Monitor.Enter with a ref flag sets lockTaken only once the lock is held, so the finally
         // block releases LockCCAA only if it was actually acquired.
         bool lockTaken = false;

         // must be here because main 3d availability information is needed by HQAF and superAA
         try
         {
            System.Threading.Monitor.Enter(this.LockCCAA, ref lockTaken);

            var cousinAspect_ = GetCousinAspect();
            // GetCousinAspect may return any aspect type; the as-cast yields null for anything
            // that is not an RT_Radeon3D, and that sends construction down the fresh-state branch.
            RT_Radeon3D cousinRT = cousinAspect_ as RT_Radeon3D;

            var lse_Caste = adapter.Caste.AdapterList;

            if (cousinRT == null)
            {
               cousinAspect = false;


               // Fresh branch: the SmoothVision name and the API, OpenGL and no-preview
               // availability are queried here and passed into SRadeon3D, which fills every
               // current/default/usability field through out parameters.
               svName = GetSmoothVisionName();

               isAPISpecificSupported = GetAPISpecificAvailability();
               isOGLSpecificSupported = GetOGLSpecificAvailability();
               isNoPreviewSupported = GetNoPreviewAvailability();

               sRadeon3D = new SRadeon3D(
               this,
               aspectNameExtra,
               out this.Usability,
               ProfileControlling_,
               nd,
               svName,
               isOGLSpecificSupported,
               isAPISpecificSupported,
               isNoPreviewSupported,
               currentAvailablity,
               out HasChanges, out HasUpdated,
               out main3D_Current, out main3D_Default, out UsabilityMain3D,
               out AA_Current, out AA_Default, out AA_Samples_Current, out AA_Samples_Default, out AA_Set, out AA_Mapping_Set, out AA_MVPU_Current, out UsabilityAA,
               out EQAA_Current, out EQAA_Default, out EQAA_Set, out EQAA_Mapping_Set, out UsabilityEQAA,
               out AF_Current, out AF_Default, out AF_Samples_Current, out AF_Samples_Default, out HQAF_Current, out HQAF_Default, out AFSet, out UsabilityAF,
               out TL_Current, out TL_Default, out UsabilityTL,
               out VS_Current, out VS_Default, out UsabilityVS,
               out H3D_Current, out H3D_Default, out UsabilityH3D,
               out TB_Current, out TB_Default, out UsabilityTB,
               out TAA_Current, out TAA_D3D, out UsabilityTAA,
               out MLF_Current, out MLF_Default,out UsabilityMLF,
               out SurfaceFormatReplacements_Current, out SurfaceFormatReplacements_Default, out UsabilitySurfaceFormatReplacements,
               out TFQ_Current, out TFQ_Default, out UsabilityTFQ,
               out AI_Current, out AI_Default, out UsabilityAI,
               out GI_Current, out GI_Default, out UsabilityGI,
               out AAA_Current, out AAA_Default, out AAA_Method_Current, out AAA_Method_Default, out SSAAA_Level_Current, out SSAAA_Level_Default, 
               out MSAAA_Level_Current, out MSAAA_Level_Default, out UsabilityAAA, 
               out ASTT_Value_Current, out ASTT_Value_Default, out ASD_Value_Current, out ASD_Value_Default, out ASE_Value_Current, out ASE_Value_Default, out UsabilityAAMode,
               out AAF_Filter_Current, out AAF_Filter_Default, out AAF_Value_Set, out AAF_Mapping_Set, out UsabilityAAF,
               out MultiVPULogo_Current, out MultiVPULogo_Default, out UsabilityMultiVPULogo,
               out TessellationLanletraCtrl_Current, out TessellationLanletraCtrl_Default, out TessellationUseAppCtrl_Current, out TessellationUseAppCtrl_Default, out Tessellation_Samples_Current, out Tessellation_Samples_Default, out TessellationSet, out UsabilityTessellation,
               out CrossFireModeControl_Current, out CrossFireModeControl_Default,out CrossFireModeOtherApp_Current, out CrossFireModeOtherApp_Default, out CrossFireModes, out UsabilityCrossFireMode,
               out Application3DList, out UsabilityApplication3DList,
               out AntiStuttering_Current, out AntiStuttering_Default, out UsabilityAntiStuttering);

               // Overall usability is rebuilt from the adapter's static Supported and Accessible
               // answers for this aspect's full name, replacing what the SRadeon3D constructor put
               // in this.Usability.
               Usability new_usability = new Usability(true);

               new_usability.Supported = IGraphicsAdapter.Supported(AspectName_);
               new_usability.Accessible = IGraphicsAdapter.Accessible(AspectName_);

               Usability.SetValue(new_usability);

               // A freshly built aspect starts with no reboot pending.
               this.RebootRequire.SetValue(false);
            }
            else
            {
               // Cousin branch: the three availability flags are copied from the cousin instead of
               // being queried again, and the cousin's sRadeon3D is passed as the last argument to
               // the other SRadeon3D overload.
               isAPISpecificSupported = cousinRT.isAPISpecificSupported;
               isOGLSpecificSupported = cousinRT.isOGLSpecificSupported;
               isNoPreviewSupported = cousinRT.isNoPreviewSupported;

               sRadeon3D = new SRadeon3D(
               this,
               aspectNameExtra,
               out this.Usability,
               ProfileControlling_,
               svName,
               isOGLSpecificSupported,
               isAPISpecificSupported,
               isNoPreviewSupported,
               currentAvailablity,
               out HasChanges, out HasUpdated,
               out main3D_Current, out main3D_Default, out UsabilityMain3D,
               out AA_Current, out AA_Default, out AA_Samples_Current, out AA_Samples_Default, out AA_Set, out AA_Mapping_Set, out AA_MVPU_Current, out UsabilityAA,
               out EQAA_Current, out EQAA_Default, out EQAA_Set, out EQAA_Mapping_Set, out UsabilityEQAA,
               out AF_Current, out AF_Default, out AF_Samples_Current, out AF_Samples_Default, out HQAF_Current, out HQAF_Default, out AFSet, out UsabilityAF,
               out TL_Current, out TL_Default, out UsabilityTL,
               out VS_Current, out VS_Default, out UsabilityVS,
               out H3D_Current, out H3D_Default, out UsabilityH3D,
               out TB_Current, out TB_Default, out UsabilityTB,
               out TAA_Current, out TAA_D3D, out UsabilityTAA,
               out MLF_Current, out MLF_Default, out UsabilityMLF,
               out SurfaceFormatReplacements_Current, out SurfaceFormatReplacements_Default, out UsabilitySurfaceFormatReplacements,
               out TFQ_Current, out TFQ_Default, out UsabilityTFQ,
               out AI_Current, out AI_Default, out UsabilityAI,
               out GI_Current, out GI_Default, out UsabilityGI,
               out AAA_Current, out AAA_Default, out AAA_Method_Current, out AAA_Method_Default, out SSAAA_Level_Current, out SSAAA_Level_Default,
               out MSAAA_Level_Current, out MSAAA_Level_Default, out UsabilityAAA,
               out ASTT_Value_Current, out ASTT_Value_Default, out ASD_Value_Current, out ASD_Value_Default, out ASE_Value_Current, out ASE_Value_Default, out UsabilityAAMode,
               out AAF_Filter_Current, out AAF_Filter_Default, out AAF_Value_Set, out AAF_Mapping_Set, out UsabilityAAF,
               out MultiVPULogo_Current, out MultiVPULogo_Default, out UsabilityMultiVPULogo,
               out TessellationLanletraCtrl_Current, out TessellationLanletraCtrl_Default, out TessellationUseAppCtrl_Current, out TessellationUseAppCtrl_Default, out Tessellation_Samples_Current, out Tessellation_Samples_Default, out TessellationSet, out UsabilityTessellation,
               out CrossFireModeControl_Current, out CrossFireModeControl_Default, out CrossFireModeOtherApp_Current, out CrossFireModeOtherApp_Default, out CrossFireModes, out UsabilityCrossFireMode,
               out Application3DList, out UsabilityApplication3DList,
               out AntiStuttering_Current, out AntiStuttering_Default, out UsabilityAntiStuttering,
               cousinRT.sRadeon3D);

               // Takes over the cousin's RebootRequire instead of resetting it to false.
               this.RebootRequire = cousinRT.RebootRequire;

               // Check reads this flag and skips the initial DoRefresh and dirty-flag reset for
               // cousin aspects.
               cousinAspect = true;
            }



            // Registration runs only while neither VSyncAppREGAction nor VSyncAppREGEvent is set,
            // so it is skipped once either one exists.
            if (VSyncAppREGAction == null && VSyncAppREGEvent == null)
            {
               RegisterREGEvents();
            }


         }
         finally
         {
            if (lockTaken)
            {
               System.Threading.Monitor.Exit(this.LockCCAA);
            }
         }
      }
      /// <summary>
      /// Drops the adapter, caste and two DEM driver references, then unregisters the registry
      /// events that the constructor may have registered.
      /// </summary>
      protected override void DoDestroy()
      {
         this.aL = null;

         this.iGA = (IGA)null;
         this.iGC = (IGC)null;

         this.iDEM_ds = (IDEMGraphics_0601)null;
         this.iDEM_ds_1010 = (IDEMGraphics_1010)null;

         this.UnRegisterREGEvents();
      }
      /// <summary>
      /// Returns CheckType_Unknown when any precondition fails, and CheckType_Success once at least
      /// one aspect has been added. Exceptions are logged and swallowed, so if the first aspect is
      /// added and the second constructor throws, the result is still Success and the first aspect
      /// stays in AspectList.
      /// </summary>
      public static CheckType Check(
         HAdapter adapter, string aspectFilter,
         List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
      {
         CheckType whatHappeded = CheckType.CheckType_Unknown;


         IGraphicsAdapter iGA;
         IGraphicsCaste iGC;

         IDEMGraphics_0601 iDEM_ds = null;
         IDEMGraphics_1010 iDEM_ds_1010 = null;
         IDEMGraphics_1011 iDEM_ds_1011 = null;
         VELVIVEX.DEM.Graphics.IDEMMultiVPUSettings_0601 iDEM_MVPU = null;
         VELVIVEX.DEM.Graphics.IDEMQuadVPUSettings_0709 iDEM_QVPU = null;

         try
         {
            if (adapter == null)
            {
               LogMessages.LogError("Adapter is null");
               return whatHappeded;
            }

            iGA = adapter as IGraphicsAdapter;

            if (iGA == null)
            {
               return whatHappeded;
            }


            if (adapter.Caste == null)
            {
               LogMessages.LogError("Caste is null");
               return whatHappeded;
            }

            iGC = adapter.Caste as IGraphicsCaste;

            if (iGC == null)
            {
               return whatHappeded;
            }

            // With a null driver no DEM interfaces are looked up, so every iDEM argument reaches
            // the constructor as null.
            bool nullDriver = CheckForNullDriver(adapter, SRadeon3D.AspectName);

            if (nullDriver == false)
            {
               iDEM_ds_1011 = GDEMGraphics.GetIDEMI(typeof(IDEMGraphics_1011).ToString()) as IDEMGraphics_1011;

               // The 1010 interface is preferred; the 0601 interface is fetched only when 1010 is
               // missing, so iDEM_ds stays null whenever 1010 exists. Check gives up only when
               // both are absent.
               iDEM_ds_1010 = GDEMGraphics.GetIDEMI(typeof(IDEMGraphics_1010).ToString()) as IDEMGraphics_1010;

               if (iDEM_ds_1010 == null)
               {
                  iDEM_ds = GDEMGraphics.GetIDEMI(typeof(IDEMGraphics_0601).ToString()) as IDEMGraphics_0601;
                  if (iDEM_ds == null)
                  {
                     LogMessages.LogError("_iDEM_ds equals NULL");
                     return whatHappeded;
                  }
               }

               iDEM_MVPU = GDEMGraphics.GetIDEMI(typeof(VELVIVEX.DEM.Graphics.IDEMMultiVPUSettings_0601).ToString()) as VELVIVEX.DEM.Graphics.IDEMMultiVPUSettings_0601;
               // A missing multi-VPU or quad-VPU interface is only logged; the aspect is still
               // created, with a null reference passed in.
               if (iDEM_MVPU == null)
               {
                  LogMessages.LogError("_iDem_MVPU equals NULL");
               }

               iDEM_QVPU = GDEMGraphics.GetIDEMI(typeof(VELVIVEX.DEM.Graphics.IDEMQuadVPUSettings_0709).ToString()) as VELVIVEX.DEM.Graphics.IDEMQuadVPUSettings_0709;
               if (iDEM_QVPU == null)
               {
                  LogMessages.LogError("_iDem_QVPU equals NULL");
               }

            }

            bool isActive = false;

            // An aspect is created for a null driver or any non-empty aspectFilter; otherwise the
            // adapter must report the aspect as both available and found. A null aspectFilter
            // makes Equals throw, which the outer catch turns into a CheckType_Unknown result.
            if (nullDriver == true)
            {
               isActive = true;
            }
            else if (aspectFilter.Equals(String.Empty, StringComparison.InvariantCultureIgnoreCase) == false)
            {
               isActive = true;
            }
            else
            {
               bool avail = iGA.Available(SRadeon3D.AspectName);
               bool found = iGA.Find(SRadeon3D.AspectName);

               if (avail == true && found == true)
               {
                  isActive = true;
               }
            }
         
         
            if (isActive == true)
            {
               // PX related
               BDFADP iBdfADP = new BDFADP();
               BDFADP dBdfADP = new BDFADP();
               bool _isPxEnabled = false;

               bool isPXAdapterFound = false;

               CGPXLMethod _pxMethod = CGPXLMethod.NotAvailable;
               // GetPxLinkInfo fills the integrated (iBdfADP) and discrete (dBdfADP) addresses; PX
               // mode counts as enabled only if the call succeeds and a PX adapter was also found.
               _isPxEnabled = iGC.GetPxLinkInfo(ref _pxMethod, ref iBdfADP.BDF, ref dBdfADP.BDF, ref isPXAdapterFound);
               _isPxEnabled = _isPxEnabled && isPXAdapterFound;

               List<string> aspectNameExtraList = new List<string>();
               List<BDFADP> adapterList = new List<BDFADP>();

               if (_isPxEnabled == true)
               {
                  // The PX pair is split only when this adapter sits on the integrated GPU's bus.
                  // Example: if both BDFs are supported, two aspects are made, one named
                  // AspectName and one named AspectName plus DGPUFName. If neither is supported,
                  // both lists stay empty, no aspect is created and Unknown is returned.
                  if (iBdfADP.BDF.BusNo == (((SGraphicsAdapter)adapter.SAdapter).BDF.BusNo))
                  {
                     if (iGA != null)
                     {
                        if (iGA.Supported(adapter.SAdapter.Index, iBdfADP.BDF, SRadeon3D.AspectName))
                        {
                           aspectNameExtraList.Add(String.Empty);

                           adapterList.Add(iBdfADP);
                        }
                        if (iGA.Supported(adapter.SAdapter.Index, dBdfADP.BDF, SRadeon3D.AspectName))
                        {
                           aspectNameExtraList.Add(SRadeon3D.DGPUFName);

                           adapterList.Add(dBdfADP);
                        }
                     }

                     // The ACE setting on the discrete GPU is checked only when both the 1010 and
                     // 1011 interfaces were found.
                     if (iDEM_ds_1011 != null && iDEM_ds_1010 != null)
                     {
                        try
                        {
                           BDF _BDF;
                           _BDF.BusNo = dBdfADP.BDF.BusNo;
                           _BDF.FunctionNo = dBdfADP.BDF.FunctionNo;
                           _BDF.DriverNo = dBdfADP.BDF.DeviceNo;

                           string _ACErestored;
                           int _ACEvalue;

                           _ACEvalue = (iDEM_ds_1010.Get(adapter.SAdapter.Index, _BDF, ACE_Name, out _ACErestored));

                           
                           // Because || short-circuits, the returned string is inspected only when
                           // Get returned 0. Example: Get returns 0 with "0", or returns any
                           // non-zero code, and ACE is set to "1" and its defaults restored. Get
                           // returning 0 with "1" leaves it unchanged.
                           if (_ACEvalue != 0 || (_ACEvalue == 0 && _ACErestored.Equals("1") == false))
                           {
                              _ACErestored = "1";
                              _ACEvalue = iDEM_ds_1010.Set(adapter.SAdapter.Index, _BDF, ACE_Name, _ACErestored);

                              // The Set result is overwritten here, and neither call's result is
                              // checked afterwards.
                              _ACEvalue = iDEM_ds_1011.RestoreACEDefaults(adapter.SAdapter.Index, _BDF);
                           }

                           
                        }
                        catch
                        {
                           
                        }
                     }

                  }
                  else
                  {
                     // PX is active but this adapter is not on the integrated GPU's bus, so
                     // exactly one aspect is created, using the adapter's own BDF and index.
                     aspectNameExtraList.Add(String.Empty);
                     BDFADP _iBdfADP;
                     _iBdfADP.BDF = ((SGraphicsAdapter)adapter.SAdapter).BDF;
                     _iBdfADP.Index = adapter.SAdapter.Index;
                     adapterList.Add(_iBdfADP);
                  }
               }
               else
               {
                  // Without an active PX link, exactly one unsuffixed aspect is created for the
                  // adapter's own BDF and index.
                  aspectNameExtraList.Add(String.Empty);
                  BDFADP _iBdfADP;
                  _iBdfADP.BDF = ((SGraphicsAdapter)adapter.SAdapter).BDF;
                  _iBdfADP.Index = adapter.SAdapter.Index;
                  adapterList.Add(_iBdfADP);
               }

               // aspectNameExtraList and adapterList are always filled in pairs, so the same index
               // selects the name suffix and the address for one aspect.
               for (int aspectIndex = 0; aspectIndex < adapterList.Count; aspectIndex++)
               {
                  bool cousinAspect_;

                  // _isPxEnabled becomes the aspect's PX dynamic mode, which decides whether the
                  // constructor resolves an adapter index from the BDF.
                  RT_Radeon3D rt_Radeon3D = new RT_Radeon3D(adapter, iGA, iGC, iDEM_ds, iDEM_ds_1010, iDEM_MVPU, iDEM_QVPU, nullDriver, aspectNameExtraList[aspectIndex], adapterList[aspectIndex],
                                                _isPxEnabled, out cousinAspect_);

                  int subfeatureLength = rt_Radeon3D.sRadeon3D.Features.Length;

                  // A feature count other than TotalFeatures is reported through
                  // ReportErrorAndThrowException; any exception raised there lands in the outer
                  // catch and stops the loop.
                  if (TotalFeatures != subfeatureLength)
                  {
                     LogMessages.ReportErrorAndThrowException("Expecting " + TotalFeatures + " features, but got " +
                                                              subfeatureLength + " instead");
                  }

                  rt_Radeon3D.Make();

                  rt_Radeon3D.SetAvailability();

                  // Only aspects with their own state refresh from the driver. The dirty flags are
                  // then cleared so the initial read does not count as a change or an update.
                  if (cousinAspect_ == false)
                  {
                     rt_Radeon3D.DoRefresh();
                     rt_Radeon3D.HasChanges.Dirty = false;
                     rt_Radeon3D.HasUpdated.Dirty = false;
                  }

                  rt_Radeon3D.DoPreNotify();

                  adapter.AspectList.Add(rt_Radeon3D);

                  // Set on each pass, so any single aspect added is enough for Success.
                  whatHappeded = CheckType.CheckType_Success;
               }
            }
         }
         catch (Exception e)
         {
            LogMessages.Exception(e);
         }

         return whatHappeded;
      }


      public static void Cleanup()
      {
         // Releases the shared list of built-in 3D applications held by the class.
         BuiltIn3DApplications = null;
      }

      #endregion methods:
      //***********************************************************************

      //***********************************************************************
      #region action handlers:

      [VELVIVEX.AEM.Actions.CCAA.Shared.HotKeyAction("Restore optimal quality setting")]
      public void Action_RestoreOptQuality(object source, EventArgs eventArgs)
      {
         // Each hotkey action follows the same steps: take a snapshot, set the requested main
         // quality level, let Main3DPostProcessing adjust the snapshot by ref, store it with Put,
         // then commit with IRTComponent.Apply. The three actions differ only in the COPBQO value.
         SRadeon3D sRadeon3D_ = this.Get() as SRadeon3D;

         sRadeon3D_.Main.Control.Requested = COPBQO.OptQuality;

         // Post-processing runs before Put, so the stored snapshot already holds whatever
         // Main3DPostProcessing derives from the new request.
         Main3DPostProcessing(ref sRadeon3D_);

         Put(sRadeon3D_);

         IRTComponent.Apply();
      }

      [VELVIVEX.AEM.Actions.CCAA.Shared.HotKeyAction("Restore balanced setting")]
      public void Action_RestoreBalanced(object source, EventArgs eventArgs)
      {
         SRadeon3D sRadeon3D_ = this.Get() as SRadeon3D;

         // Same sequence as the optimal-quality action, requesting the balanced level.
         sRadeon3D_.Main.Control.Requested = COPBQO.Balanced;

         Main3DPostProcessing(ref sRadeon3D_);

         Put(sRadeon3D_);

         IRTComponent.Apply();
      }

      [VELVIVEX.AEM.Actions.CCAA.Shared.HotKeyAction("Restore optimal performance setting")]
      public void Action_RestoreOptPerformance(object source, EventArgs eventArgs)
      {
         SRadeon3D sRadeon3D_ = this.Get() as SRadeon3D;

         // Same sequence as the optimal-quality action, requesting the optimal-performance level.
         sRadeon3D_.Main.Control.Requested = COPBQO.OptPerformance;

         Main3DPostProcessing(ref sRadeon3D_);

         Put(sRadeon3D_);


         IRTComponent.Apply();
      }
      //***********************************************************************

      #endregion action handlers:
      //***********************************************************************

      //***********************************************************************
      #region virtual methods:

      protected override void DoApply()
      {
         this.ApplySettings();

         // When the applied settings need a reboot, HasChanges is set dirty again, so the aspect
         // still reports changes after applying.
         if (RebootRequire.Value.Value == true)
         {
            HasChanges.Dirty = true;
         }
      }

      #endregion virtual methods:
      //***********************************************************************
   }
}
