using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using static VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    /// <summary>
    /// The Wizard component of the DisplaysManager2 aspect.
    /// </summary>
    public sealed class WZ_DisplaysManager2 : WZAspect
    {
        /// <summary>
        /// The LOC Strings class for the wizard.
        /// </summary>
        private static StringHolder _stringHolder;

        /// <summary>
        /// Country dependant strings holder property
        /// </summary>
        private static StringHolder stringHolder
        {
            get
            {
                // Created lazily on first use, so the strings are loaded only when the wizard
                // first needs them and again after Cleanup_WZ has reset the field.
                if (_stringHolder == null)
                    _stringHolder = new StringHolder();
                
                if (_stringHolder == null)
                    LogMessages.ReportNullObjectAndThrowException("_stringHolder"); 
                return _stringHolder;
            }
            set
            {
                // Any previous holder is disposed before it is replaced, so assigning null
                // releases the current strings.
                if (_stringHolder != null)
                    _stringHolder.Dispose();
                _stringHolder = value;
            }
        }
      
        /// <summary>
        /// Display manager caste for required plugin, we might use different versions
        /// </summary>
        private static IGraphicsCaste iGraphicsCaste;

        #region private variables

        /// <summary>
        /// The Easy Setup Easy Task.
        /// </summary>
        private WZ_DisplaysManagerTaskE_EasySetup taskE1;

        /// <summary>
        /// The Display Settings Quick Task.
        /// </summary>
        private WZ_DisplaysManagerTaskQ_DisplaySettings taskQ1;

        /// <summary>
        /// The Desktop Mode Selection Quick Task.
        /// </summary>
        private WZ_DisplaysManagerTaskQ_DesktopModeSelection taskQ2;

        /// <summary>
        /// The Desktop Configuration Quick Task.
        /// </summary>
        private WZ_DisplaysManagerTaskQ_DesktopConfiguration taskQ3;

        /// <summary>
        /// The Desktop Rotation Quick Task.
        /// </summary>
        private WZ_DisplaysManagerTaskQ_DesktopRotation taskQ4;

        private bool destroyed;

        #endregion private variables

        /// <summary>
        /// The graphics caste this wizard was created for.
        /// </summary>
        internal SGraphicsCaste sGraphicsCaste;

        #region IAspect
        /// <summary>
        /// Initializes an instance of a <see cref="WZAspect"/> class.
        /// </summary>
        /// <param name="adapter_">The UI Context in which the Wizard will initialize itself.</param>
        /// <param name="sGraphicsCaste_">The graphics caste of the adapter.</param>
        internal WZ_DisplaysManager2(HAdapter adapter_, SGraphicsCaste sGraphicsCaste_) 
            : base("DisplaysManager", adapter_, SGraphicsCaste.CasteName)
        {
         
            // Stored for the quick tasks, which read the graphics caste through this wizard.
            sGraphicsCaste = sGraphicsCaste_;
        }


        /// <summary>
        /// Minus one until the overload that takes an index sets it; the panel overload resets it
        /// to minus one.
        /// </summary>
        int destroyIndex = -1;
        private void Initialize_Client(int destroyIndex_)
        {
            destroyIndex = destroyIndex_;
            Initialize_Client();
        }
        #endregion IAspect

        #region public methods - to be removed - required by wizard infrastructure

        /// <summary>
        /// Checks if the current Wizard needs to expose itself in the interface,
        /// or not. The method acts in a passive manner, it just reports the interface. All the construction and exposure of
        /// the Aspect are decided in the startup scheme.
        /// </summary>
        public static void Check(HAdapter adapter_)
        {
            if (adapter_ == null)
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            try
            {
              
                WZ_DisplaysManager2 w;
                SGraphicsCaste sCaste = adapter_.Caste.SCaste as SGraphicsCaste;
                if (sCaste == null)
                    LogMessages.ReportNullObjectAndThrowException("sGraphicsCaste");
                IComponent iComponent = sCaste.IComponent;
                if (iComponent == null)
                    LogMessages.ReportNullObjectAndThrowException("iComponent");
                IGraphicsAdapter iGraphicsAdapter = adapter_.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                    LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");

                SGraphicsAdapter sga = adapter_.SAdapter as SGraphicsAdapter;
                if (sga == null)
                    LogMessages.ReportNullObjectAndThrowException("sga");

                // Check if the adapter is a vendor-specific one
                if (sga.PRIRETIASpecific)
                {
                    // The wizard is added to the adapter's aspect list only when the adapter is
                    // vendor-specific and the Displays Manager usability is visible; otherwise
                    // nothing is exposed.
                    if (sga.UsabilityDisplaysManager.VisibleToPRIRETIA) 
                    {
                        if (adapter_.AspectList != null)
                        {
                            w = new WZ_DisplaysManager2(adapter_, sCaste);
                            // The wizard is registered without an S-aspect of its own.
                            w.SAspect = null;
                            adapter_.AspectList.Add(w);
                        }
                    }
                }
              
                // Stored for every checked adapter, exposed or not, so the static field holds the
                // caste of the last adapter checked.
                iGraphicsCaste = adapter_.Caste.SCaste.ICaste as IGraphicsCaste;
            }
            catch (Exception ex)
            {
                // Any failure above, including the null checks, is logged and rethrown to the
                // caller.
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Nothing to release.
        /// </summary>
        public sealed override void Destroy()
        {
        }

        public static void Cleanup()
        {
        }

        #endregion public methods - to be removed - required by wizard infrastructure

        #region public methods - BaseClient's interface

        /// <summary>
        /// This function initializes the wizard. It should happen only once in the 
        /// lifetime of an application.
        /// </summary>
        /// <param name="plugInPanel_">The panel container on which the wizard will create UI</param>
        public sealed override void Initialize_Client(Panel plugInPanel_)
        {
            if (plugInPanel_ == null)
                LogMessages.ReportNullArgumentAndThrowException("plugInPanel");
            PlugInPanel_ = plugInPanel_;
            MenuText_ = stringHolder.lblStrMenuText.Text;
            // Takes the first image, so the menu icon list must hold at least one image.
            MenuIcon_ = stringHolder.ilMenuIcon.Images[0];
          
            ITask iTaskEasyTaskCLEasyTask = null;
            ITask iTaskEasyTaskCVEasyTask = null;
            ITask iTaskVCQuickTask = null;
            // A task that is not found leaves its variable null, and the easy-setup task is built
            // with that null.
            FindExternalTask(ref iTaskEasyTaskCLEasyTask, "MMVideo", "Video Adjustments");
            FindExternalTask(ref iTaskEasyTaskCVEasyTask, "DeviceCV,DeviceCV2", "CV Settings EasyTask");
            FindExternalTask(ref iTaskVCQuickTask, "DeviceTV,DeviceTV2", "ContentViewing QuickTask");
         
            taskE1 = new WZ_DisplaysManagerTaskE_EasySetup(this, stringHolder, iTaskEasyTaskCLEasyTask, iTaskEasyTaskCVEasyTask, iTaskVCQuickTask, Adapter.SAdapter.IAdapter);
            taskQ1 = new WZ_DisplaysManagerTaskQ_DisplaySettings(this, stringHolder);
            taskQ2 = new WZ_DisplaysManagerTaskQ_DesktopModeSelection(this, stringHolder);
            taskQ3 = new WZ_DisplaysManagerTaskQ_DesktopConfiguration(this, stringHolder);
            taskQ4 = new WZ_DisplaysManagerTaskQ_DesktopRotation(this, stringHolder);

            // This wizard exports no tasks for other aspects to find.
            ExportedTasks_ = new Component.Wizard.Shared.Private.Task[0];
            destroyIndex = -1;
            DoExposeMe();
            Initialize_Client();
        }

        internal void DoNotExposeMe()
        {         
            EasyTasks_ = new ITask[] { };
            QuickTasks_ = new ITask[] { };
        }

        internal void DoExposeMe()
        {        
            EasyTasks_ = new ITask[] { taskE1 };

            // The rotation quick task is listed only when the adapter reports at least one
            // supported rotation.
            if (0 < taskQ4.GetSupportedRotations(Adapter.SAdapter as SGraphicsAdapter).Count)
                QuickTasks_ = new ITask[] { taskQ1, taskQ2, taskQ3, taskQ4 };
            else
                QuickTasks_ = new ITask[] { taskQ1, taskQ2, taskQ3 };
        }
        
        private bool FindExternalTask(ref ITask extTask_, string aspectName_, string taskName_)
        {
            bool found = false;
            try
            {
                IWZAspect wzAsp = null;
                foreach (object oAsp in Adapter.AspectList)
                {
                    wzAsp = oAsp as IWZAspect;
                    found = false;
                    if (wzAsp != null)
                    {
                        // A name with a comma matches either the part before the first comma or
                        // everything after it, e.g. "DeviceTV,DeviceTV2" matches "DeviceTV" or
                        // "DeviceTV2".
                        if (wzAsp.InstanceName.Equals(aspectName_) ||
                            ((0 <= aspectName_.IndexOf(',')) && (wzAsp.InstanceName.Equals(aspectName_.Substring(0, aspectName_.IndexOf(',')))
                                || wzAsp.InstanceName.Equals(aspectName_.Substring(aspectName_.IndexOf(',') + 1)))))
                        {
                            // The other aspect is initialized on this wizard's panel before its
                            // exported tasks are read, so its task list is filled in when it is
                            // searched.
                            wzAsp.Initialize_Client(PlugInPanel_);
                            foreach (ITask task in wzAsp.ExportedTasks)
                            {
                                if(task != null && task.InstanceName == taskName_)
                                {
                                    extTask_ = task;
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Stops at the first aspect that exports a task with the given name.
                    if (found)
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
            return found;
        }

        public static void Cleanup_WZ()
        {
            // Setting the property disposes the shared strings; the next read creates a new
            // holder.
            stringHolder = null; //will dispose on setting smt on it
            WZ_DisplaysManagerTaskE_EasySetup.Cleanup_WZ();
            WZ_DisplaysManagerTaskQ_DesktopModeSelection.Cleanup_WZ();
            WZ_DisplaysManagerTaskQ_DisplaySettings.Cleanup_WZ();
            WZ_DisplaysManagerTaskQ_DesktopConfiguration.Cleanup_WZ();
            WZ_DisplaysManagerTaskQ_DesktopRotation.Cleanup_WZ();   
        }
        #endregion public methods - BaseClient's interface
    }
}
