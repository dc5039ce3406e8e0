/*
 * Builds wizard entries for a per-display device aspect on a graphics adapter and decides whether
 * its quick task is offered. The static Check walks the adapter's available displays. For each
 * display of the device type whose indexed aspect exists, it creates an instance and adds it to
 * the adapter's aspect list. Initialize_Client(Panel) sets menu text, icon and tasks from a lazily
 * created shared StringHolder, then the parameterless Initialize_Client rebuilds the quick task
 * list from display and mapping state. A ValueUpdated handler takes in newer aspect data and
 * reruns that rebuild when the display state changes, and Cleanup_WZ disposes the shared strings
 * and cleans up both task types.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    public sealed class WZ_DeviceCV2 : WZAspect
    {
        #region Task
        /// <summary>
        /// The quick task is listed only when Initialize_Client() finds the display usable; the
        /// settings task is always exported. Both are created in Initialize_Client(Panel).
        /// </summary>
        private WZ_DeviceCV2TaskQ_ContentViewing taskQ1 = null;
        private WZ_DeviceCV2TaskE_CVSettings taskE1 = null;
        #endregion Task

        #region DataMember
        /// <summary>
        /// Static, so a single holder is shared by every instance and by both task types it is
        /// handed to.
        /// </summary>
        private static StringHolder _stringHolder = null;
        private bool destroyed = false;
        #endregion DataMember

        /// <summary>
        /// The getter creates the holder on first use. The setter disposes any current holder
        /// before replacing it, so assigning null releases it and the next get builds a fresh one.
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

        /// <summary>
        /// Throws on a null adapter. It returns without adding anything if the aspect is not
        /// available for the client shell, the caste has no ICaste, or the adapter is not an
        /// SGraphicsAdapter. Any exception raised inside is passed to
        /// Services.ReportExceptionAndThrowException.
        /// </summary>
        public static void Check(HAdapter adapter_)
        {
            if (adapter_ == null)
            {
                Services.ReportNullArgumentAndThrowException("adapter");
            }
            try
            {
                SAdapter sAdapter = adapter_.SAdapter;
                if (sAdapter == null)
                {
                    Services.ReportNullObjectAndThrowException("sAdapter");
                }

                IGraphicsAdapter iAdapter = sAdapter.IAdapter as IGraphicsAdapter;
                if (iAdapter == null)
                {
                    Services.ReportNullObjectAndThrowException("iAdapter");
                }
                if (iAdapter.Available(SDeviceCV2.AspectName, ShellType.Client) == false)
                {
                    return;
                }
                SCaste sCaste = adapter_.Caste.SCaste;
                ICaste iCaste = sCaste.ICaste;
                if (iCaste == null)
                {
                    Services.LogError("There is no SCaste.ICaste!");
                    return;
                }
                SGraphicsAdapter sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
                if (sGraphicsAdapter == null)
                {
                    return;
                }
                // Per-display aspects are looked up by name plus index, e.g. display index 2 gives
                // SDeviceCV2.AspectName + ".2".
                int displayIndex = -1;
                System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> displayInfoList = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                for (int i = 0; i < displayInfoList.Count; i++)
                {
                    DisplayInfo displayInfo = displayInfoList[i];
                    // Displays of any other type are skipped, so only displays matching
                    // SDeviceCV2.DeviceType get an instance.
                    if (SDeviceCV2.DeviceType != displayInfo.DisplayType)
                    {
                        continue;
                    }
                    displayIndex = displayInfo.DisplayIndex;
                    // A matching display with no registered aspect under its indexed name is
                    // skipped silently.
                    SAspect sAspect = adapter_.SAdapter.IAdapter.GetSAspect(SDeviceCV2.AspectName + "." + displayIndex);
                    if (sAspect == null)
                    {
                        continue;
                    }
                    SDeviceCV2 sDeviceCV2 = sAspect as SDeviceCV2;
                    if (sDeviceCV2 == null)
                    {
                        Services.LogError("SAspect for DeviceTV is not of type SDeviceTV!");
                        continue;
                    }
                    // One wizard instance is made per matching display, each bound to that
                    // display's aspect and index.
                    WZ_DeviceCV2 dbDeviceCV2 = new WZ_DeviceCV2(adapter_, sDeviceCV2, displayIndex);
                    if (dbDeviceCV2 != null)
                    {
                        adapter_.AspectList.Add(dbDeviceCV2);
                    }
                    else
                    {
                        Services.LogError("Object of the DB_DeviceTV class has not been created!!!");
                    }
                }
            }
            catch (Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
            }
        }

        /// <summary>
        /// Nothing is released per instance; the shared StringHolder is released through
        /// Cleanup_WZ.
        /// </summary>
        public sealed override void Destroy()
        {
        }

        public static void Cleanup()
        {
        }

        #region NotifyEvent
        // The displaystate might have been changed, need to re-activate the plugin.
        private readonly NotifyCCAA cvNotifyAspectValueUpdated = null;
        /// <summary>
        /// Keeps the handler from being subscribed twice if Initialize_Client(Panel) runs more than
        /// once.
        /// </summary>
        private bool hasRegisteredAspectValueUpdated = false;

        /// <summary>
        /// The display index this instance was created for, fixed in the constructor.
        /// </summary>
        internal readonly int sDisplayIndex;
        #endregion NotifyEvent

        #region Constructor

        /// <summary>
        /// The base receives the plain aspect name and the graphics caste name. The update delegate
        /// is built here but subscribed only in Initialize_Client(Panel).
        /// </summary>
        internal WZ_DeviceCV2(HAdapter adapter_, SDeviceCV2 sDeviceCV2_, int displayIndex_) : base(SDeviceCV2.AspectName, adapter_, SGraphicsCaste.CasteName)
        {
            if (sDeviceCV2_ == null)
            {
                Services.ReportNullArgumentAndThrowException("sDeviceCV2");
            }

            this.SAspect = sDeviceCV2_;
            this.sDisplayIndex = displayIndex_;
            this.cvNotifyAspectValueUpdated = new NotifyCCAA(this.AspectValueUpdatedHandler);
        }
        #endregion Constructor

        /// <summary>
        /// Both tasks must exist before the parameterless Initialize_Client runs, because it places
        /// taskQ1 in the quick task list.
        /// </summary>
        public sealed override void Initialize_Client(Panel plugInPanel_)
        {
            if (plugInPanel_ == null)
            {
                Services.ReportNullArgumentAndThrowException("plugInPanel");
            }

            this.PlugInPanel_ = plugInPanel_;

            MenuText_ = stringHolder.lblStrMenuText.Text;
            MenuIcon_ = stringHolder.iMenuIcon.Image;

            this.taskQ1 = new WZ_DeviceCV2TaskQ_ContentViewing(this, stringHolder);
            this.taskE1 = new WZ_DeviceCV2TaskE_CVSettings(this, stringHolder);

            // There are no easy tasks, and only the settings task is exported; quick tasks are
            // chosen separately.
            this.EasyTasks_ = new ITask[] {};
            this.ExportedTasks_ = new Task[] { taskE1 };

            Initialize_Client();

            if (!hasRegisteredAspectValueUpdated)
            {
                ValueUpdated += cvNotifyAspectValueUpdated;
                hasRegisteredAspectValueUpdated = true;
            }
        }

        /// <summary>
        /// The task starts visible and is hidden if the adapter is missing or inactive. It is also
        /// hidden if this aspect's display sits on another adapter or has a false status. Finally
        /// it is hidden unless the requested mapping manner is Clone.
        /// </summary>
        public sealed override void Initialize_Client()
        {
            SGraphicsAdapter sGraphicsAdapter = this.Adapter.SAdapter as SGraphicsAdapter;
            bool showTheTask = true;
            int currentAdaperIndex = this.Adapter.SAdapter.Index;
            SDeviceCV2 sDeviceCV2 = this.SAspect as SDeviceCV2;
            if (sGraphicsAdapter == null || sGraphicsAdapter.Active == false)
            {
                showTheTask = false;
            }
            else
            {
                System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> displayInfoList = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                for (int i = 0; i < displayInfoList.Count; i++)
                {
                    DisplayInfo displayInfo = displayInfoList[i];
                    // Only the display whose index matches this aspect's DeviceInfo is examined.
                    // If none matches, showTheTask stays true.
                    if (displayInfo.DisplayIndex != sDeviceCV2.DeviceInfo.DisplayIndex)
                    {
                        continue;
                    }
                    // The adapter and controller indices are copied into DeviceInfo before the
                    // checks, so they are updated even when the task ends up hidden.
                    sDeviceCV2.DeviceInfo.ActualAdapterIndex = displayInfo.AdapterIndex;
                    sDeviceCV2.DeviceInfo.ControllerIndex = displayInfo.ControllerIndex;
                    // For example, with this adapter at index 0 and the display reporting
                    // AdapterIndex 1, the task is hidden.
                    if (currentAdaperIndex != displayInfo.AdapterIndex || displayInfo.DisplayStatus == false)
                    {
                        showTheTask = false;
                        break;
                    }
                }
            }

            if (showTheTask)
            {
                // sGraphicsAdapter is non-null here, because showTheTask can still be true only
                // after the null and Active check passed.
                Mannerism previousSetting = sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested.Manner;
                showTheTask = Mannerism.Clone == previousSetting;
            }

            if (showTheTask)
            {
                this.QuickTasks_ = new ITask[] { this.taskQ1 };
            }
            else
            {
                this.QuickTasks_ = new ITask[] { };
            }
        }

        /// <summary>
        /// Assigning null goes through the setter, which disposes the shared holder.
        /// </summary>
        public static void Cleanup_WZ()
        {
            stringHolder = null;

            WZ_DeviceCV2TaskQ_ContentViewing.Cleanup_WZ();
            WZ_DeviceCV2TaskE_CVSettings.Cleanup_WZ();
        }

        #region NotifyEvent function
        // The displaystate might have been changed, need to re-activate the plugin.
        private void AspectValueUpdatedHandler(INamed sender, SCCAA newSCCAA_)
        {
            // Acts only when the new value is an SAspect newer than the stored one; older or
            // non-aspect values are ignored.
            try
            {
                SAspect newSAspect = newSCCAA_ as SAspect;
                if (newSAspect != null && newSAspect.IsNewerThan(this.SAspect))
                {
                    SDeviceCV2 oldSDeviceCV2 = this.SAspect as SDeviceCV2;
                    SDeviceCV2 newSDeviceCV2 = newSAspect as SDeviceCV2;
                    if (oldSDeviceCV2 != null && newSDeviceCV2 != null)
                    {
                        // Tasks are refreshed only on a DisplayState change. SAspect is replaced
                        // first because Initialize_Client reads DeviceInfo from this.SAspect.
                        if (newSDeviceCV2.DeviceInfo.DisplayState != oldSDeviceCV2.DeviceInfo.DisplayState)
                        {
                            this.SAspect = newSAspect;
                            Initialize_Client();
                            WZUI.IWZForm.UpdateTask();
                        }
                    }
                    // Newer data without a display state change still replaces the stored aspect,
                    // but the task list is left as it was.
                    this.SAspect = newSAspect;
                }
            }
            catch (System.Exception exception)
            {
                // Failures are passed to Services.Exception with this message.
                string errorInfo = "aspect value update failed!";
                Services.Exception(exception, errorInfo);
            }
        }
        #endregion NotifyEvent function
    }
}
