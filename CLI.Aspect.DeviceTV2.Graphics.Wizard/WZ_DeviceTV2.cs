using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Wizard
{
    /// <summary>
    /// The TV Device Wizard Aspect.
    /// </summary>
    public sealed class WZ_DeviceTV2
        : WZAspect
    {
        /// <summary>
        /// Check if device aspects are supported and create the device aspect components.
        /// 
        /// Note: this method has to be called by the discovery code if the CC is compiled inside the driver!!!
        /// </summary>
        /// <param name="adapter_">the Adapter</param>
        public static void Check(HAdapter adapter_)
        {
            if (adapter_ == null)
            {
                Services.ReportNullArgumentAndThrowException("adapter");
            }
            // Every exception in the body, including those raised by the null reports, is routed
            // through ReportExceptionAndThrowException in the catch below.
            try
            {
                WZ_DeviceTV2 wzDeviceTV2;

                SAdapter sAdapter = adapter_.SAdapter;
                if (sAdapter == null)
                {
                    Services.ReportNullObjectAndThrowException("sAdapter");
                }

                IGraphicsAdapter iGraphicsAdapter = sAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    Services.ReportNullObjectAndThrowException("iAdapter");
                }

                // Create the device aspect components:
                if (iGraphicsAdapter.Available("DeviceTV2", ShellType.Client))
                {
                    SCaste sCaste = adapter_.Caste.SCaste;
                    ICaste iCaste = sCaste.ICaste;
                    if (iCaste != null)
                    {
                        SGraphicsAdapter sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
                        if (sGraphicsAdapter != null)
                        {
                            #region Here we determine which device (or multiple devices) is to construct (compile accordingly)
                            // -1 means no TV has been seen yet. It is overwritten for each
                            // matching display, so each TV gets its own aspect, looked up by name,
                            // e.g. display index 2 gives "DeviceTV2.2".
                            Int32 displayIndex = -1;

                            ReadOnlyCollection<DisplayInfo> deviceInfos = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                            for (Int32 i = 0; i < deviceInfos.Count; ++i)
                            {
                                DisplayInfo deviceInfo = deviceInfos[i];
                                // Only displays of the TV device type get a wizard aspect. A
                                // display with no registered SAspect is skipped silently; one
                                // whose SAspect has the wrong type is logged.
                                if (SDeviceTV2.DeviceType == deviceInfo.DisplayType)
                                {
                                    displayIndex = deviceInfo.DisplayIndex;

                                    SAspect displaySAspect = adapter_.SAdapter.IAdapter.GetSAspect("DeviceTV2." + displayIndex.ToString());
                                    if (displaySAspect != null)
                                    {
                                        SDeviceTV2 sDeviceTV2 = displaySAspect as SDeviceTV2;
                                        if (sDeviceTV2 != null)
                                        {
                                            wzDeviceTV2 = new WZ_DeviceTV2(adapter_, sDeviceTV2);
                                            if (wzDeviceTV2 != null)
                                            {
                                                adapter_.AspectList.Add(wzDeviceTV2);
                                            }
                                            else
                                            {
                                                Services.LogError("Object of the DB_DeviceTV2 class has not been created!!!");
                                            }
                                        }
                                        else
                                        {
                                            Services.LogError("SAspect for DeviceTV2 is not of type SDeviceTV2!");
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                    }
                    else
                    {
                        Services.LogError("There is no SCaste.ICaste!");
                    }
                }
            }
            catch (System.Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
            }
        }

        /// <summary>
        /// No function implemented in v0.3.
        /// </summary>
        public override sealed void Destroy()
        {
        }

        /// <summary>
        /// An external method to call on all SHELL unload
        /// to clean up any external resources eg protocol plugins.
        /// </summary>
        public static void Cleanup()
        {
        }

        // Client tasks
        private WZ_DeviceTV2TaskQ_ContentViewing taskQ1 = null;

        // Timing of client connect and disconnect to CCAA events
        private bool hasRegisteredAspectValueUpdated = false;

        // String holder.
        private static StringHolder _stringHolder = null;
        /// <summary>
        /// One StringHolder is created lazily and shared by all instances. Setting the property
        /// disposes the previous holder, so assigning null releases its controls and the next get
        /// builds a new one.
        /// </summary>
        private static StringHolder stringHolder
        {
            get
            {
                if (_stringHolder == null)
                {
                    _stringHolder = new StringHolder();
                }
                if (_stringHolder == null)
                {
                    Services.ReportNullObjectAndThrowException("_stringHolder");
                }
                return _stringHolder;
            }
            set
            {
                if (_stringHolder != null)
                {
                    _stringHolder.Dispose();
                }
                _stringHolder = value;
            }
        }

        // Aspect destroyed flag.
        private bool destroyed;

        // Notification method.
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA tvNotifyAspectValueUpdated;

        /// <summary>
        /// Constructs instances of the TV Device Wizard Aspect class objects.
        /// </summary>
        /// <param name="adapter">defines the Adapter to which the WZAspect instance is to construct</param>
        internal WZ_DeviceTV2(HAdapter adapter, SDeviceTV2 sDeviceTV2)
            : base("DeviceTV2", adapter, SGraphicsCaste.CasteName)
        {
            if (sDeviceTV2 == null)
            {
                Services.ReportNullArgumentAndThrowException("sDeviceTV2");
            }
            SAspect = sDeviceTV2;

            // Kept in a field so Initialize_Client and Destroy_Client add and remove the same
            // handler.
            tvNotifyAspectValueUpdated = new VELVIVEX.CLI.Foundation.NotifyCCAA(this.AspectValueUpdatedHandler);
        }

        /// <summary>
        /// Initializes the TV Device Wizard Aspect instance.
        /// </summary>
        /// <param name="plugInPanel_">the tab page panel</param>
        public sealed override void Initialize_Client(Panel plugInPanel_)
        {
            if (plugInPanel_ == null)
            {
                Services.ReportNullArgumentAndThrowException("plugInPanel");
            }
            this.PlugInPanel_ = plugInPanel_;

            this.MenuText_ = stringHolder.lblStrMenuText.Text;
            this.MenuIcon_ = stringHolder.iMenuIcon.Image;

            // The task receives the shared holder, so its title and description come from the same
            // resources as the menu text.
            taskQ1 = new WZ_DeviceTV2TaskQ_ContentViewing(this, stringHolder);

            // no easy tasks for this aspect!
            this.EasyTasks_ = new ITask[] { };

            // The content-viewing task is always exported. Whether it is also offered as a quick
            // task is decided by the parameterless Initialize_Client.
            this.ExportedTasks_ = new Task[] { taskQ1 };

            Initialize_Client();

            // Guards against subscribing twice when Initialize_Client(Panel) runs again; a double
            // subscription would run AspectValueUpdatedHandler twice per update.
            if (!hasRegisteredAspectValueUpdated)
            {
                ValueUpdated += tvNotifyAspectValueUpdated;
                hasRegisteredAspectValueUpdated = true;
            }
        }

        /// <summary>
        /// Decides whether to have ZERO or ONE quick tasks
        /// </summary>
        public sealed override void Initialize_Client()
        {
            // Rebuilds the quick task list. The task qualifies only when the adapter is active,
            // this TV's display is on this adapter and active, and no scaling manner is requested.
            SGraphicsAdapter sGraphicsAdapter = this.Adapter.SAdapter as SGraphicsAdapter;
            SDeviceTV2 sDeviceTV2 = this.SAspect as SDeviceTV2;
            bool qualifyForQT = true;

            int currentAdapterIndex = this.Adapter.SAdapter.Index;

            if (sGraphicsAdapter != null && sGraphicsAdapter.Active == true)
            {
                // ZERO based index
                ReadOnlyCollection<DisplayInfo> deviceInfos = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                for (Int32 i = 0; i < deviceInfos.Count; ++i)
                {
                    DisplayInfo deviceInfo = deviceInfos[i];
                    // Only the entry for this aspect's own display index is examined, and it
                    // refreshes the stored adapter and controller indices. If no entry matches,
                    // the task still qualifies.
                    if (deviceInfo.DisplayIndex == sDeviceTV2.DeviceInfo.DisplayIndex)
                    {
                        // ZERO based index to be consistent with the Display Extension.
                        sDeviceTV2.DeviceInfo.ActualAdapterIndex = deviceInfo.AdapterIndex;
                        sDeviceTV2.DeviceInfo.ControllerIndex = deviceInfo.ControllerIndex;

                        // A TV listed on another adapter, or one that is not active, removes the
                        // quick task and ends the search.
                        if ((currentAdapterIndex != deviceInfo.AdapterIndex) || (deviceInfo.DisplayStatus != true))
                        {
                            qualifyForQT = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                qualifyForQT = false;
            }

            // Any requested manner other than the default value removes the quick task, because
            // scaling and this content choice are not offered together.
            if (qualifyForQT == true)
            {
                // NOTE: Scaling and desktop scaling are not supported at the same time.
                qualifyForQT = (default(Mannerism) == sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested.Manner);
            }

            if (qualifyForQT == true)
            {
                this.QuickTasks_ = new ITask[] { taskQ1 };
            }
            else
            {
                // An empty array, not null, is what leaves the wizard with zero quick tasks.
                this.QuickTasks_ = new Task[] { };
            }
        }

        /// <summary>
        /// Destroys the TV Device Wizard Aspect instance.
        /// </summary>
        public sealed override void Destroy_Client()
        {
            // The flag makes a second call do nothing, so the task is destroyed and the handler
            // removed only once.
            if (destroyed == false)
            {
                if (taskQ1 != null)
                {
                    taskQ1.Destroy_WZ();
                    taskQ1 = null;
                }

                SetTasksToZeroTasks();

                this.PlugInPanel_ = null;

                if (hasRegisteredAspectValueUpdated)
                {
                    ValueUpdated -= tvNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = false;
                }

                destroyed = true;
            }
        }

        /// <summary>
        /// Shuts down the TV Device Wizard component.
        /// </summary>
        public static void Cleanup_WZ()
        {
            // Assigning null disposes the shared StringHolder through the setter; a later access
            // would create a fresh one.
            stringHolder = null;

            WZ_DeviceTV2TaskQ_ContentViewing.Cleanup_WZ();
        }

        /// <summary>
        /// Handles updates of the aspect value.
        /// </summary>
        /// <param name="newSCCAA_"></param>
        private void AspectValueUpdatedHandler(INamed sender, SCCAA newSCCAA_)
        {
            try
            {
                SAspect newSAspect = newSCCAA_ as SAspect;
                // Notifications that are not newer than the current value are ignored, so SAspect
                // only ever moves forward.
                if (newSAspect != null && newSAspect.IsNewerThan(SAspect))
                {
                    SDeviceTV2 oldSDeviceTV2 = SAspect as SDeviceTV2;
                    SDeviceTV2 newSDeviceTV2 = newSAspect as SDeviceTV2;
                    // The quick task set is rebuilt only when the display state changes. Any other
                    // newer value just replaces SAspect.
                    if (oldSDeviceTV2 != null && newSDeviceTV2 != null &&
                        newSDeviceTV2.DeviceInfo.DisplayState != oldSDeviceTV2.DeviceInfo.DisplayState)
                    {
                        // The newer aspect is stored first, so Initialize_Client reads the new
                        // SDeviceTV2. It takes the display status from the displays manager, not
                        // from the aspect.
                        SAspect = newSAspect;
                        Initialize_Client();

                        WZUI.IWZForm.UpdateTask();
                    }

                    SAspect = newSAspect;
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so a failed update does not propagate
                // out of the notification.
                string s = "aspect value update failed!";

                VELVIVEX.LOG.Foundation.Services.Exception(e, s); ;
            }
        }
    }
}
