/*
 * Creates one wizard aspect for each LCD-type display on a graphics adapter and decides whether
 * each one offers the image-resizing quick task. Check walks the adapter's available displays,
 * finds the aspect stored under the aspect name plus "." plus the display index, and adds a
 * WZ_DeviceLCD2 for it to the adapter's aspect list. Initialize_Client(Panel) creates TaskQ1 and
 * subscribes to value changes, and the parameterless Initialize_Client then places TaskQ1 into the
 * quick tasks only when the display belongs to this adapter. Later value updates that change the
 * display state rebuild the quick tasks. Destroy_Client undoes the setup, and Cleanup_WZ releases
 * the string holder that all instances share.
 */
using System;
using System.Windows.Forms;
using System.Collections.ObjectModel;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Wizard
{
    public sealed class WZ_DeviceLCD2 : WZAspect
    {
        #region ACF&ACP
        /// <summary>
        /// Settings folder that CheckIntegratedLCD reads when the driver registry value does not
        /// mark the LCD as integrated.
        /// </summary>
        private const string Dashboard_Name = "Dashboard";

        /// <summary>
        /// The only quick task this aspect can offer; it is created in Initialize_Client(Panel) and
        /// destroyed and nulled in Destroy_Client.
        /// </summary>
        private WZ_DeviceLCD2TaskQ_ImageResizing TaskQ1 = null;

        private static StringHolder _stringHolder = null;
        /// <summary>
        /// Created lazily on the first read and shared by every instance; the setter disposes the
        /// previous holder before replacing it, so assigning null frees it and a later read builds
        /// a new one.
        /// </summary>
        private static StringHolder stringHolder
        {
            get
            {
                if (null == _stringHolder)
                {
                    _stringHolder = new StringHolder();
                }
                if (null == _stringHolder)
                {
                    Services.ReportNullObjectAndThrowException("_stringHolder");
                }
                return _stringHolder;
            }
            set
            {
                if (null != _stringHolder)
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }

        /// <summary>
        /// Makes Destroy_Client run its teardown once; later calls do nothing.
        /// </summary>
        private bool Destroyed = false;

        /// <summary>
        /// Computed once in the constructor; it picks the menu text, the menu icon index and the
        /// mode passed to the resizing task.
        /// </summary>
        private bool BIntegratedLCD = false;

        /// <summary>
        /// Kept as a field so that the delegate removed from ValueChanges is the same instance that
        /// was added.
        /// </summary>
        private readonly NotifyCCAA LCD2NotifyAspectValueUpdated;

        /// <summary>
        /// Stops a second Initialize_Client(Panel) call from subscribing twice, and lets
        /// Destroy_Client unsubscribe only when a subscription exists.
        /// </summary>
        private bool HasRegisteredAspectValueUpdated = false;
        #endregion ACF&ACP

        #region ACF
        /// <summary>
        /// Does nothing unless the aspect is available on the client shell; a null adapter throws,
        /// and any exception raised inside is reported and rethrown.
        /// </summary>
        public static void Check(HAdapter adapter_)
        {
            if (null == adapter_)
            {
                Services.ReportNullArgumentAndThrowException("adapter");
            }

            try
            {
                SAdapter sAdapter = adapter_.SAdapter;
                if (null == sAdapter)
                {
                    Services.ReportNullObjectAndThrowException("sAdapter");
                }

                IGraphicsAdapter iAdapter = sAdapter.IAdapter as IGraphicsAdapter;
                if (null == iAdapter)
                {
                    Services.ReportNullObjectAndThrowException("iAdapter");
                }

                if (iAdapter.Available(SDeviceLCD2.AspectName, ShellType.Client))
                {
                    SCaste sCaste = adapter_.Caste.SCaste;
                    ICaste iCaste = sCaste.ICaste;
                    if (null != iCaste)
                    {
                        SGraphicsAdapter sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
                        
                        if (null != sGraphicsAdapter)
                        {
                            // Overwritten for each LCD display found, so it only ever holds the
                            // index of the display currently being handled.
                            int displayIndex = -1;
                            
                            ReadOnlyCollection<DisplayInfo> displayInfo = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                            for (int ctr = 0; ctr < displayInfo.Count; ++ctr)
                            {
                                DisplayInfo item = displayInfo[ctr];

                                if (DisplayType.LCD == item.DisplayType)
                                {
                                    displayIndex = item.DisplayIndex;

                                    // The key joins the aspect name and the display index, so
                                    // display 2 looks up AspectName + ".2"; an LCD display with no
                                    // stored aspect is skipped without logging.
                                    SAspect sAspect = adapter_.SAdapter.IAdapter.GetSAspect(SDeviceLCD2.AspectName + "." + displayIndex);
                                    if (null != sAspect)
                                    {
                                        SDeviceLCD2 sDeviceLCD2 = sAspect as SDeviceLCD2;
                                        if (null != sDeviceLCD2)
                                        {
                                            WZ_DeviceLCD2 wZDeviceLCD2 = new WZ_DeviceLCD2(adapter_, sDeviceLCD2, SDeviceLCD2.AspectName + "." + displayIndex);
                                            if (null != wZDeviceLCD2)
                                            {
                                                adapter_.AspectList.Add(wZDeviceLCD2);
                                            }
                                            else
                                            {
                                                Services.LogError("Object of the WZ_DeviceLCD2 class has not been created!!!");
                                            }
                                        }
                                        else
                                        {
                                            Services.LogError("SAspect for DeviceLCD2 is not of type SDeviceLCD2!");
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Services.LogError("There is no SCaste.ICaste!");
                    }
                }
            }
            catch (Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
            }
        }

        public sealed override void Destroy()
        {
        }

        public static void Cleanup()
        {
        }
        #endregion ACF

        #region ACP
        /// <summary>
        /// Per-display name such as AspectName + ".2", unlike the shared aspect name that the
        /// constructor passes to the base class.
        /// </summary>
        internal readonly string AspectName = String.Empty;
        internal WZ_DeviceLCD2(HAdapter adapter_, SDeviceLCD2 sDeviceLCD2_, string name_)
            : base(SDeviceLCD2.AspectName, adapter_, SGraphicsCaste.CasteName)
        {
            if (null == sDeviceLCD2_)
            {
                Services.ReportNullArgumentAndThrowException("sDeviceLCD2");
            }

            SAspect = sDeviceLCD2_;
            AspectName = name_;

            #region ACP
            // Evaluated once here; a later change to the registry or setting is not picked up by
            // this instance.
            BIntegratedLCD = CheckIntegratedLCD();
            LCD2NotifyAspectValueUpdated = new NotifyCCAA(AspectValueUpdatedHandler);
            #endregion ACP
        }

        public sealed override void Initialize_Client(Panel plugInPanel_)
        {
            if (null == plugInPanel_)
            {
                Services.ReportNullArgumentAndThrowException("plugInPanel_");
            }
            PlugInPanel_ = plugInPanel_;

            // Index 1 of the icon list is used for an integrated LCD and index 0 otherwise,
            // matching the two menu texts.
            MenuText_ = BIntegratedLCD ? stringHolder.lblStrMenuTextIntegratedLCD.Text : stringHolder.lblStrMenuText.Text;
            MenuIcon_ = BIntegratedLCD ? stringHolder.ilMenuIcon.Images[1] : stringHolder.ilMenuIcon.Images[0];

            TaskQ1 = new WZ_DeviceLCD2TaskQ_ImageResizing(this, stringHolder, BIntegratedLCD);

            // Easy and exported tasks stay empty; the parameterless Initialize_Client call below
            // fills the quick tasks.
            EasyTasks_ = new ITask[] { };
            ExportedTasks_ = new Task[] { };
            Initialize_Client();
            if (!HasRegisteredAspectValueUpdated)
            {
                ValueChanges += LCD2NotifyAspectValueUpdated;
                HasRegisteredAspectValueUpdated = true;
            }
        }

        /// <summary>
        /// Rebuilds QuickTasks_ from the current display list; called at setup and again when the
        /// display state changes.
        /// </summary>
        public sealed override void Initialize_Client() // used by AspectValueUpdate...
        {
            SGraphicsAdapter sGraphicsAdapter = Adapter.SAdapter as SGraphicsAdapter;
            SDeviceLCD2 sDeviceLCD2 = SAspect as SDeviceLCD2;
            {
                bool bMine = true;
                int nAdapterIndex = Adapter.SAdapter.Index;

                if (null != sGraphicsAdapter && sGraphicsAdapter.Active)
                {
                    ReadOnlyCollection<DisplayInfo> displayInfo = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                    for (int ctr = 0; ctr < displayInfo.Count; ++ctr)
                    {
                        DisplayInfo item = displayInfo[ctr];

                        if (item.DisplayIndex == sDeviceLCD2.DeviceInfo.DisplayIndex)
                        {
                            // These indices are written before the ownership test, so they are
                            // recorded even when the display belongs to another adapter.
                            sDeviceLCD2.DeviceInfo.ActualAdapterIndex = item.AdapterIndex;
                            sDeviceLCD2.DeviceInfo.ControllerIndex = item.ControllerIndex;
                            if ((nAdapterIndex != item.AdapterIndex) || (false == item.DisplayStatus))
                            {
                                bMine = false;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    bMine = false;
                }

                if (bMine)
                {
                    // Uses whatever TaskQ1 holds at this moment, so Initialize_Client(Panel) has
                    // to create it before this runs.
                    QuickTasks_ = new ITask[] { TaskQ1 };
                }
                else
                {
                    QuickTasks_ = new ITask[] { };
                }
            }
        }

        /// <summary>
        /// Destroys the task, clears the task lists and panel, and unsubscribes from value changes,
        /// in that order, and only on the first call.
        /// </summary>
        public sealed override void Destroy_Client()
        {
            if (false == Destroyed)
            {
                if (null != TaskQ1)
                {
                    TaskQ1.Destroy_WZ();
                    TaskQ1 = null;
                }

                SetTasksToZeroTasks();

                PlugInPanel_ = null;

                if (HasRegisteredAspectValueUpdated)
                {
                    ValueChanges -= LCD2NotifyAspectValueUpdated;
                    HasRegisteredAspectValueUpdated = false;
                }

                Destroyed = true;
            }
        }

        /// <summary>
        /// Static teardown: assigning null through the property disposes the shared string holder,
        /// then the resizing task class releases its own shared resources.
        /// </summary>
        public static void Cleanup_WZ()
        {
            stringHolder = null;
            WZ_DeviceLCD2TaskQ_ImageResizing.Cleanup_WZ();
        }

        #region ACP support
        /// <summary>
        /// Returns true when the driver registry value for this adapter index, or failing that the
        /// system setting under the Dashboard folder, equals "1" or "true" in any letter case. A
        /// missing value counts as false, and any exception is logged and also gives false.
        /// </summary>
        private bool CheckIntegratedLCD()
        {
            bool bIntegratedLCD = false;

            try
            {
                IGraphicsCaste sGraphicsCaste = Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                int nAdapterIndex = Adapter.SAdapter.Index;
                // Driver registry is checked first; it can only turn the flag on and never blocks
                // the fallback when it is absent.
                string strValueRC = sGraphicsCaste.ReadRegistryFromDriverPath(nAdapterIndex, SGraphicsCaste.integratedLCD_Name);
                
                if (null != strValueRC)
                {
                    strValueRC = strValueRC.ToLower();
                    switch (strValueRC)
                    {
                        case "1":
                        case "true":
                            {
                                bIntegratedLCD = true;
                            }
                            break;
                    }
                }

                // Fallback source, read only when the driver value did not already mark the LCD as
                // integrated.
                if (false == bIntegratedLCD)
                {
                    string[] DashboardDir = new string[] { Dashboard_Name };


                    strValueRC = Services.ReadSettingFromSystem(DashboardDir, SGraphicsCaste.integratedLCD_Name);

                    if (null != strValueRC)
                    {
                        strValueRC = strValueRC.ToLower();
                        switch (strValueRC)
                        {
                            case "1":
                            case "true":
                                {
                                    bIntegratedLCD = true;
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A read failure in either source gives false instead of stopping construction.
                bIntegratedLCD = false;
                Services.Exception(e);
            }

            return bIntegratedLCD;
        }

        /// <summary>
        /// Capture all aspect value updated notifications
        /// </summary>
        /// <param name="newSCCAA_">new value of the aspect</param>
        private void AspectValueUpdatedHandler(INamed sender, SCCAA newSCCAA_)
        {
            try
            {
                SAspect newSAspect = newSCCAA_ as SAspect;
                if (null != newSAspect)
                {
                    if (newSAspect.IsNewerThan(SAspect))
                    {
                        SDeviceLCD2 sThisDeviceLCD2 = SAspect as SDeviceLCD2;
                        SDeviceLCD2 sNewDeviceLCD2 = newSAspect as SDeviceLCD2;
                        if (null != sThisDeviceLCD2 && null != sNewDeviceLCD2)
                        {
                            if (sNewDeviceLCD2.DeviceInfo.DisplayState != sThisDeviceLCD2.DeviceInfo.DisplayState)
                            {
                                // The new aspect is stored first, so Initialize_Client reads its
                                // display index and writes the adapter and controller indices onto
                                // the new aspect's DeviceInfo.
                                SAspect = newSAspect;
                                Initialize_Client();
                                // Refreshes the wizard form so that it shows the rebuilt
                                // quick-task list.
                                WZUI.IWZForm.UpdateTask();
                            }
                        }
                        // Runs for every newer aspect, including ones whose DisplayState is
                        // unchanged or that are not SDeviceLCD2, so the stored aspect always
                        // follows the newest value.
                        SAspect = newSAspect;
                    }
                }
            }
            catch (Exception e)
            {
                string msg = "aspect value update failed!";
                Services.Exception(e, msg);
            }
        }
        #endregion ACP support
        #endregion ACP
    }
}
