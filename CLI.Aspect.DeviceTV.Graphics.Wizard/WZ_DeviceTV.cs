/*
 * Builds and manages the wizard-side aspect for the TV display devices of a graphics adapter. The
 * static Check scans the adapter's available displays, looks up an aspect for each display of the
 * TV device type, and adds a WZ_DeviceTV to the adapter's aspect list for each match.
 * Initialize_Client(Panel) creates the two tasks, subscribes the value-updated handler and
 * registers a previewer. The parameterless Initialize_Client decides, from the current display and
 * mapping state, whether those tasks are offered as quick tasks. Destroy_Client undoes these steps
 * once, and Cleanup_WZ releases the shared static string holder and the tasks' static data.
 */
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Wizard
{
    public sealed class WZ_DeviceTV : WZAspect
    {
        #region Static Functions

        /// <summary>
        /// Logs and throws when the adapter is null. Inside the try, a missing SAdapter or a
        /// non-graphics IAdapter also throws, and the catch below reports any exception and throws
        /// again. A non-SGraphicsAdapter adapter adds nothing and raises no error.
        /// </summary>
        public static void Check(HAdapter adapter_)
        {
            if (adapter_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            try
            {
                SAdapter sAdapter = adapter_.SAdapter;
                if (sAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("sAdapter");
                }

                IGraphicsAdapter iGraphicsAdapter = sAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iAdapter");
                }

                SCaste sCaste = adapter_.Caste.SCaste;
                ICaste iCaste = sCaste.ICaste;
                if (iCaste == null)
                {
                    // Only logged, without throwing, so Check returns normally and adds no aspect.
                    LogMessages.LogError("There is no SCaste.ICaste!");

                }
                else
                {
                    SGraphicsAdapter sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
                    if (sGraphicsAdapter != null)
                    {
                        // Overwritten with the display index before each read, so the -1 start
                        // value is never used.
                        int targetedType = -1;
                        System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> displaysAvailable = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                        for (int i = 0; i < displaysAvailable.Count; i++)
                        {
                            DisplayInfo displayInfo = displaysAvailable[i];

                            if (SDeviceTV.DeviceType == displayInfo.DisplayType)
                            {
                                targetedType = displayInfo.DisplayIndex;

                                // The lookup key joins the aspect name and the display index with
                                // a dot, so a TV on display index 2 is looked up under the aspect
                                // name followed by ".2". A display with no such aspect is skipped
                                // without logging.
                                SAspect sAspect = adapter_.SAdapter.IAdapter.GetSAspect(SDeviceTV.AspectName + "." + targetedType.ToString());
                                if (sAspect != null)
                                {
                                    SDeviceTV sDeviceTV = sAspect as SDeviceTV;
                                    // Aspects not visible to PRIRETIA are skipped, and they are
                                    // logged the same way as a wrong type.
                                    if (sDeviceTV != null && sDeviceTV.VisibleToPRIRETIA)
                                    {
                                        WZ_DeviceTV wZ_DeviceTV = new WZ_DeviceTV(adapter_, sDeviceTV);
                                        if (wZ_DeviceTV != null)
                                        {
                                            // One wizard aspect is added for each matching
                                            // display, so two TV displays give two entries, each
                                            // bound to its own SDeviceTV.
                                            adapter_.AspectList.Add(wZ_DeviceTV);
                                        }
                                        else
                                        {
                                            LogMessages.LogError("Object of the DB_DeviceTV class has not been created!!!");
                                        }
                                    }
                                    else
                                    {
                                        LogMessages.LogError("SAspect for DeviceTV is not of type SDeviceTV!");
                                    }
                                }
                            }

                        }

                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.ReportExceptionAndThrowException(exception);
            }
        }

        #endregion

        #region Implementations

        public sealed override void Destroy()
        {
        }

        public static void Cleanup()
        {
        }

        #endregion

        /// <summary>
        /// Created in Initialize_Client(Panel), and destroyed and set to null in Destroy_Client.
        /// </summary>
        private WZ_DeviceTVTaskQ_ContentViewing taskQ1;
        private WZ_DeviceTVTaskQ_Format taskQ2;
        /// <summary>
        /// Keeps the previewer registered at most once, and lets Destroy_Client unregister it only
        /// after it was registered.
        /// </summary>
        private bool PreviewModeRegistered;

        /// <summary>
        /// Stands for this aspect among the runtime aspect's previewers: the runtime takes a reference to it, which
        /// it can't take to the wizard aspect itself under Mono (WZAspect names WPF's Window, which Mono lacks).
        /// </summary>
        private readonly IMBRO previewer = new Previewer();

        private sealed class Previewer : MBRO
        {
        }

        #region Data

        private static StringHolder _stringHolder;

        /// <summary>
        /// Creates the holder lazily on first read and shares it across all instances and, through
        /// the task constructors, with both tasks. Assigning disposes the current holder first, so
        /// setting null disposes it and the next read builds a fresh one.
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
                    LogMessages.ReportNullObjectAndThrowException("_stringHolder");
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

        #endregion

        private bool destroyed;
        /// <summary>
        /// The same delegate instance is added in Initialize_Client(Panel) and removed in
        /// Destroy_Client.
        /// </summary>
        private readonly NotifyCCAA tvNotifyAspectValueUpdated;
        /// <summary>
        /// Keeps ValueUpdated to a single subscription even when Initialize_Client(Panel) runs more
        /// than once.
        /// </summary>
        private bool hasRegisteredAspectValueUpdated;

        #region Constructor

        /// <summary>
        /// The null check logs and throws before anything is stored. Otherwise the given SDeviceTV
        /// becomes the aspect value that the initializers and the handler read.
        /// </summary>
        internal WZ_DeviceTV(HAdapter adapter, SDeviceTV sDeviceTV)
            : base(SDeviceTV.AspectName, adapter, SGraphicsCaste.CasteName)
        {
            if (sDeviceTV == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sDeviceTV");
            }

            this.SAspect = sDeviceTV;

            tvNotifyAspectValueUpdated = AspectValueUpdatedHandler;

        }

        #endregion

        #region Initializers

        /// <summary>
        /// Requires a non-null panel. Menu text and icon come from the shared string holder. The
        /// tasks must exist before the parameterless Initialize_Client runs, because that method
        /// places them in QuickTasks_.
        /// </summary>
        public sealed override void Initialize_Client(Panel plugInPanel_)
        {
            if (plugInPanel_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("plugInPanel");
            }

            PlugInPanel_ = plugInPanel_;
            MenuText_ = stringHolder.lblStrMenuText.Text;
            MenuIcon_ = stringHolder.iMenuIcon.Image;

            // Initializes all Tasks with handlers.
            this.taskQ1 = new WZ_DeviceTVTaskQ_ContentViewing(this, stringHolder);
            this.taskQ2 = new WZ_DeviceTVTaskQ_Format(this, stringHolder);

            // Easy Tasks
            this.EasyTasks_ = new ITask[] { };

            // Exported Tasks
            this.ExportedTasks_ = new Task[] { this.taskQ1, this.taskQ2 };

            Initialize_Client();

            if (!hasRegisteredAspectValueUpdated)
            {
                this.ValueUpdated += tvNotifyAspectValueUpdated;
                hasRegisteredAspectValueUpdated = true;
            }

            //so that the form could start a preview whenever active.
            if (this.SAspect != null && !PreviewModeRegistered)
            {
                (this.SAspect.IAspect as IGraphicsAspect).RegisterPreviewMode(previewer);
                PreviewModeRegistered = true;
            }
        }

        /// <summary>
        /// Assumes that it could be called more than once.
        /// </summary>
        public sealed override void Initialize_Client()
        {
            // Offers the two tasks as quick tasks only when three conditions hold: the graphics
            // adapter is active; the listed display with this TV's display index, if any, is on
            // this adapter and enabled; and the requested mapping manner is NotActive or Single.
            // While scanning, it also copies the matching display's adapter and controller indexes
            // into the TV's device info.
            SGraphicsAdapter sGraphicsAdapter = this.Adapter.SAdapter as SGraphicsAdapter;
            SDeviceTV sDeviceTV = this.SAspect as SDeviceTV;
            bool validateDisplayIndex = true;
            int AdapterIndex = this.Adapter.SAdapter.Index;

            Thread.Sleep(100);

            if (sGraphicsAdapter != null && sGraphicsAdapter.Active)
            {
                System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> displaysAvailable = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                for (int i = 0; i < displaysAvailable.Count; i++)
                {
                    DisplayInfo displayInfo = displaysAvailable[i];

                    // Example: with this adapter's Index at 0, a matching display reported on
                    // adapter 1, or one with DisplayStatus false, clears validation and ends the
                    // scan. If no display matches the index, validation stays true.
                    if (displayInfo.DisplayIndex == sDeviceTV.DeviceInfo.DisplayIndex)
                    {
                        sDeviceTV.DeviceInfo.ActualAdapterIndex = displayInfo.AdapterIndex;
                        sDeviceTV.DeviceInfo.ControllerIndex = displayInfo.ControllerIndex;

                        if (AdapterIndex != displayInfo.AdapterIndex || !displayInfo.DisplayStatus)
                        {
                            validateDisplayIndex = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                validateDisplayIndex = false;
            }

            if (validateDisplayIndex)
            {
                // Reached only when the adapter is active and the scan passed, so sGraphicsAdapter
                // is non-null here. Any requested manner other than NotActive or Single hides the
                // tasks.
                MapInfo mapInfo = sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested;
                validateDisplayIndex = mapInfo.Manner == Mannerism.NotActive || Mannerism.Single == sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested.Manner;
            }

            if (validateDisplayIndex)
            {
                this.QuickTasks_ = new ITask[] { this.taskQ1, this.taskQ2 };
            }
            else
            {
                // Leaves an empty array rather than null when the tasks are hidden.
                this.QuickTasks_ = new Task[] { };
            }

        }

        #endregion

        #region Finalizers

        /// <summary>
        /// The body runs only once; later calls do nothing because destroyed stays true. The
        /// previewer is unregistered and both tasks are destroyed and nulled before the task lists
        /// are cleared and the panel and ValueUpdated subscription are dropped.
        /// </summary>
        public sealed override void Destroy_Client()
        {
            if (destroyed == false)
            {
                if (this.SAspect != null && PreviewModeRegistered)
                {
                    // invoke unregistration when clean up the parent panel
                    (this.SAspect.IAspect as IGraphicsAspect).UnregisterPreviewMode(previewer);
                    PreviewModeRegistered = false;
                }

                if (this.taskQ1 != null)
                {
                    this.taskQ1.Destroy_WZ();
                    this.taskQ1 = null;
                }
                if (this.taskQ2 != null)
                {
                    this.taskQ2.Destroy_WZ();
                    this.taskQ2 = null;
                }

                // Clear the quick and exported tasks.
                this.SetTasksToZeroTasks();

                PlugInPanel_ = null;

                if (hasRegisteredAspectValueUpdated)
                {
                    this.ValueUpdated -= tvNotifyAspectValueUpdated;
                    hasRegisteredAspectValueUpdated = false;
                }

                destroyed = true;
            }
        }

        /// <summary>
        /// Static counterpart of Destroy_Client. Assigning null to the property disposes the shared
        /// holder, and each task type then releases its own static data. An instance created later
        /// builds a new holder on first use.
        /// </summary>
        public static void Cleanup_WZ()
        {
            // Dispose the string holders for this class and all the tasks as well.
            stringHolder = null;
            WZ_DeviceTVTaskQ_ContentViewing.Cleanup_WZ();
            WZ_DeviceTVTaskQ_Format.Cleanup_WZ();
        }

        #endregion

        #region Notification Handlers

        /// <summary>
        /// Exceptions are logged here and not thrown again.
        /// </summary>
        private void AspectValueUpdatedHandler(INamed sender, SCCAA newSCCAA_)
        {
            try
            {
                SAspect newDeviceTV = newSCCAA_ as SAspect;

                // An update that isn't newer than the current value, or isn't an SAspect, is
                // ignored.
                if (newDeviceTV != null && ((SCCAA)newDeviceTV).IsNewerThan(SAspect))
                {
                    SDeviceTV oldDeviceTV = this.SAspect as SDeviceTV;
                    SDeviceTV newDeimeDeviceTV = newDeviceTV as SDeviceTV;

                    // The quick tasks are rebuilt and the form reloaded only when the TV's
                    // DisplayState changed. Otherwise only the stored value is replaced below.
                    if (oldDeviceTV != null && newDeimeDeviceTV != null && newDeimeDeviceTV.DeviceInfo.DisplayState != oldDeviceTV.DeviceInfo.DisplayState)
                    {
                        // The newer aspect is stored first, so the rebuild reads the device info of
                        // the new value together with the freshly queried display list.
                        this.SAspect = newDeviceTV;
                        Initialize_Client();        // Do as much of the client initialization work we can.
                        WZUI.IWZForm.UpdateTask();  // Reload the form to display the current state of the CCC.
                    }
                    this.SAspect = newDeviceTV;
                }
            }
            catch (Exception exception)
            {
                string errMessage = "aspect value update failed!";
                LogMessages.Exception(exception, errMessage);
            }
        }

        #endregion
    }
}
