using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// Graphics-adapter wizard aspect that offers one easy task and three or four quick tasks,
    /// built in Initialize_Client and exposed through EasyTasks_ and QuickTasks_.
    /// </summary>
    public sealed class WZ_DisplaysManager : WZAspect
    {
        /// <summary>
        /// Created in Initialize_Client and null before it, so DoExposeMe and DoNotExposeMe depend
        /// on that call having run first.
        /// </summary>
        private WZ_DisplaysManagerTaskE_EasySetup taskE1;
        private WZ_DisplaysManagerTaskQ_DisplaySettings         taskQ1;
        private WZ_DisplaysManagerTaskQ_DesktopModeSelection    taskQ2;
        private WZ_DisplaysManagerTaskQ_DesktopConfiguration    taskQ3;
        private WZ_DisplaysManagerTaskQ_DesktopRotation         taskQ4;

        private static StringHolder _stringHolder;
        /// <summary>
        /// One holder is shared by all instances and all tasks. The setter disposes the previous
        /// holder before replacing it, and the getter recreates it lazily, so assigning null
        /// releases it until the next read.
        /// </summary>
        private static StringHolder stringHolder
        {
            set
            {
                if (_stringHolder != null) _stringHolder.Dispose();
                _stringHolder = value;
            }
            get
            {
                if (_stringHolder == null) _stringHolder = new StringHolder();
                if (_stringHolder == null) LogMessages.ReportNullObjectAndThrowException("_stringHolder");
                return _stringHolder;
            }
        }
        
        /// <summary>
        /// Overwritten by every Check call with the last adapter's caste, whether or not an aspect
        /// was added for that adapter.
        /// </summary>
        private static IGraphicsCaste iGraphicsCaste;
	    
        private int destroyIndex = -1;

        // called by Check
        internal WZ_DisplaysManager(HAdapter adapter_, SGraphicsCaste sGraphicsCaste_)
            : base("DisplaysManager", adapter_, SGraphicsCaste.CasteName)
        {
            sGraphicsCaste = sGraphicsCaste_;
        }

        /// <summary>
        /// Records destroyIndex and runs the base initialization without building any tasks.
        /// </summary>
        private void Initialize_Client(int destroyIndex_)
        {
            destroyIndex = destroyIndex_;
            base.Initialize_Client();
        }

        // Must be present in all Wizards
        public sealed override void Initialize_Client(Panel plugInPanel_)
        {
            if (plugInPanel_ == null) LogMessages.ReportNullArgumentAndThrowException("plugInPanel");

            // Must be set before the FindExternalTask calls, because each matching aspect is
            // initialized with this panel.
            PlugInPanel_ = plugInPanel_;
            MenuText_ = stringHolder.lblStrMenuText.Text;
            // Requires the holder's image list to contain at least one image.
            MenuIcon_ = stringHolder.ilMenuIcon.Images[0];

            ITask extTask_DeviceTask         = null;
            ITask extTask_DeviceTask_Easy    = null;
            ITask extTask_DeviceTask_Quick   = null;

            // The results are ignored, and a task that is not found stays null, so the easy-setup
            // task must cope with any of the three being null.
            FindExternalTask(ref extTask_DeviceTask,       "MMVideo",                      "Video Adjustments");
            FindExternalTask(ref extTask_DeviceTask_Easy,  "DeviceCV,DeviceCV2",   "CV Settings EasyTask");
            FindExternalTask(ref extTask_DeviceTask_Quick, "DeviceTV,DeviceTV2",   "ContentViewing QuickTask");
            
            taskE1 = new WZ_DisplaysManagerTaskE_EasySetup(this, stringHolder,extTask_DeviceTask, extTask_DeviceTask_Easy, extTask_DeviceTask_Quick,base.Adapter.SAdapter.IAdapter);
            taskQ1 = new WZ_DisplaysManagerTaskQ_DisplaySettings(this, stringHolder);
            taskQ2 = new WZ_DisplaysManagerTaskQ_DesktopModeSelection(this, stringHolder);
            taskQ3 = new WZ_DisplaysManagerTaskQ_DesktopConfiguration(this, stringHolder);
            taskQ4 = new WZ_DisplaysManagerTaskQ_DesktopRotation(this, stringHolder);

            // The aspect exports no tasks of its own for other aspects to find.
            ExportedTasks_ = new Task[0];
	        destroyIndex = -1;
            // Must follow the task construction above, since DoExposeMe reads taskQ4.
            DoExposeMe();
            base.Initialize_Client();
        }

        internal void DoNotExposeMe()
        {
            // Empty arrays rather than null, so callers can always enumerate them.
            EasyTasks_ = new ITask[0];
            QuickTasks_ = new ITask[0];
        }

        internal void DoExposeMe()
        {
            EasyTasks_ = new ITask[] { taskE1 };

            // The rotation task is offered only when the adapter at this index allows at least one
            // rotation. For example, a count of zero yields just taskQ1 to taskQ3.
            if (0 < taskQ4.GetAllowableRotations(base.Adapter.SAdapter.Index).Count)
            {
                QuickTasks_ = new ITask[] { taskQ1, taskQ2, taskQ3, taskQ4 };
            }
            else
            {
                QuickTasks_ = new ITask[] { taskQ1, taskQ2, taskQ3 };
            }
        }

        // Must be present in all Wizards
        public static void Check(HAdapter adapter_)
        {
            if (adapter_ == null) LogMessages.ReportNullArgumentAndThrowException("adapter");
            
            try
            {
                SGraphicsCaste sGraphicsCaste = adapter_.Caste.SCaste as SGraphicsCaste;
                if (sGraphicsCaste == null) LogMessages.ReportNullObjectAndThrowException("sGraphicsCaste");

                IComponent iComponent = sGraphicsCaste.IComponent;
                if (iComponent == null) LogMessages.ReportNullObjectAndThrowException("iComponent");
                
                IGraphicsAdapter iGraphicsAdapter = adapter_.SAdapter.IAdapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null) LogMessages.ReportNullObjectAndThrowException("iGraphicsAdapter");

                SGraphicsAdapter sga = adapter_.SAdapter as SGraphicsAdapter;
                if (sga == null) LogMessages.ReportNullObjectAndThrowException("sga");

                // An aspect is added only when the adapter is PRIRETIA-specific, is marked visible
                // for it, and has an aspect list.
                if (sga.PRIRETIASpecific)
                {
                    if (sga.UsabilityDisplaysManager.VisibleToPRIRETIA)
                    {
                        if (adapter_.AspectList != null)
                        {
                            WZ_DisplaysManager sAspect = new WZ_DisplaysManager(adapter_, sGraphicsCaste);

                            // The wizard aspect has no server-side aspect object.
                            sAspect.SAspect = null;

                            adapter_.AspectList.Add(sAspect);
                        }
                    }
                }
                // The as-cast leaves the field null if the caste is not a graphics caste.
                iGraphicsCaste = adapter_.Caste.SCaste.ICaste as IGraphicsCaste;
            }
            catch (Exception e_)
            {
                // Any failure, including those raised by the null checks above, is logged and
                // rethrown.
                LogMessages.ReportExceptionAndThrowException(e_);
            }
        }

        public sealed override void Destroy()
        {
        }
        
        public static void Cleanup()
        {
            return;
        }

        private bool destroyed = false;
        internal SGraphicsCaste sGraphicsCaste;

        /// <summary>
        /// Searches the adapter's aspects in order for one whose instance name matches aspectName_,
        /// then looks for taskName_ among that aspect's exported tasks. A name with a comma matches
        /// either side. For example, "DeviceTV,DeviceTV2" matches an aspect named "DeviceTV" or
        /// "DeviceTV2", and also the full string. Only the first comma splits the name, so "A,B,C"
        /// matches "A" or "B,C".
        /// </summary>
        private bool FindExternalTask(ref ITask extTask_, string aspectName_, string taskName_)
        {
            bool found = false;
            try
            {
                IWZAspect iWZAspect;
                //look through the Aspects in the adapter for the Device's Q/E task
                foreach (Object o in base.Adapter.AspectList)
                {
                    iWZAspect = o as IWZAspect;
                    found = false;

                    if (iWZAspect != null)
                    {
                        if (iWZAspect.InstanceName.Equals(aspectName_) || (
                            0 <= aspectName_.IndexOf(',') && (
                            iWZAspect.InstanceName.Equals( aspectName_.Substring(0, aspectName_.IndexOf(',')) ) ||
                            iWZAspect.InstanceName.Equals( aspectName_.Substring(aspectName_.IndexOf(',') + 1) )
                            )))
                        {
                            //initialize the Aspect
                            IClientCCAA iClientCCAA = iWZAspect;
                            // Every matching aspect is initialized before its tasks are read, even
                            // if the task is then not found there.
                            iClientCCAA.Initialize_Client(PlugInPanel_);

                            //look through the Aspects exported tasks and verify that the Device's task exists
                            foreach (ITask iTask in iWZAspect.ExportedTasks)
                            {
                                // Null entries are skipped, and names are compared exactly, with
                                // case significant.
                                if ((iTask != null) && (iTask.InstanceName == taskName_))
                                {
                                    extTask_ = iTask;
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }

                    // Stops at the first aspect that holds the task. A matching aspect without it
                    // lets the search go on to the next aspect.
                    if (found) break;
                }
            }
            catch (Exception e_)
            {
                LogMessages.ReportExceptionAndThrowException(e_);
            }
            return found;
        }

        /// <summary>
        /// Releases the shared strings and each task type's static resources. A later
        /// Initialize_Client would create a fresh holder.
        /// </summary>
        public static void Cleanup_WZ()
        {
            // the string holder is disposed here and recreated on next use
            stringHolder = null;
            WZ_DisplaysManagerTaskE_EasySetup.Cleanup_WZ();
            WZ_DisplaysManagerTaskQ_DesktopModeSelection.Cleanup_WZ();
            WZ_DisplaysManagerTaskQ_DisplaySettings.Cleanup_WZ();
            WZ_DisplaysManagerTaskQ_DesktopConfiguration.Cleanup_WZ();
            WZ_DisplaysManagerTaskQ_DesktopRotation.Cleanup_WZ();
        }
    }
}
