using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Wizard
{
    /// <summary>
    /// The first wizard page: lists the easy and quick tasks of the current adapter's aspects.
    /// Next starts the selected task and moves to its first step.
    /// </summary>
    internal sealed class TaskSelectionPage : UserControl, IStep, INamed
    {
        private readonly WizardForm MainForm_;
        private readonly List<ITask> Tasks_ = new List<ITask>();
        private string PersistentID_ = String.Empty;
        private ListBox lbTasks;
        internal Panel plugInPanel;

        internal TaskSelectionPage(WizardForm mainForm)
        {
            MainForm_ = mainForm;
            Name = "TaskSelectionPage";
            lbTasks = new ListBox();
            lbTasks.Name = "lbTasks";
            lbTasks.Dock = DockStyle.Fill;
            lbTasks.SelectedIndexChanged += new EventHandler(lbTasks_SelectedIndexChanged);
            lbTasks.DoubleClick += new EventHandler(lbTasks_DoubleClick);
            plugInPanel = new Panel();
            plugInPanel.Name = "plugInPanel";
            plugInPanel.Visible = false;
            Controls.Add(lbTasks);
            // InfoCentre's steps show in this panel (WizardForm hands it to that aspect); it covers the steps' panel while one runs
            MainForm_.Controls.Add(plugInPanel);
        }

        internal bool IsTaskInfoAvailable
        {
            get { return Tasks_.Count > 0; }
        }

        /// <summary>
        /// Lists the tasks of every aspect of the adapter FindAspect picks, easy tasks first.
        /// </summary>
        internal void PopulateUI()
        {
            Tasks_.Clear();
            lbTasks.Items.Clear();
            MainForm_.FindAspect();
            if (MainForm_.WZAdapterItem == null)
            {
                return;
            }
            foreach (IWZAspect aspect in MainForm_.WZAdapterItem.AspectItems)
            {
                foreach (ITask[] tasks in new ITask[][] { aspect.EasyTasks, aspect.QuickTasks })
                {
                    if (tasks == null)
                    {
                        continue;
                    }
                    foreach (ITask task in tasks)
                    {
                        Tasks_.Add(task);
                        lbTasks.Items.Add(task.Title);
                    }
                }
            }
            if (lbTasks.Items.Count > 0)
            {
                lbTasks.SelectedIndex = 0;
            }
        }

        /// <summary>Selects the first task of the named aspect; the adapter index is not used.</summary>
        internal void SetForceShowView(int adapterIndex, string aspectName)
        {
            PopulateUI();
            for (int i = 0; i < Tasks_.Count; i++)
            {
                if (Tasks_[i].IWZAspect != null && Tasks_[i].IWZAspect.InstanceName == aspectName)
                {
                    lbTasks.SelectedIndex = i;
                    break;
                }
            }
        }

        private void lbTasks_SelectedIndexChanged(object sender, EventArgs e)
        {
            MainForm_.btnNext.Enabled = NextStepIsAvailable;
        }

        private void lbTasks_DoubleClick(object sender, EventArgs e)
        {
            MainForm_.Next();
        }

        #region IStep Members

        public void PrepareStep()
        {
        }

        public void UpdateStep()
        {
        }

        public string Title
        {
            get { return null; }
        }

        public string[] Description
        {
            get { return null; }
        }

        public Image Banner
        {
            get { return null; }
        }

        /// <value>The first step of the task started when this page was left forward; a task that its aspect
        /// doesn't offer in the current layout has none, and this page shows again.</value>
        public IStep NextStep
        {
            get { return MainForm_.CurTask == null ? null : MainForm_.CurTask.FirstStep ?? this; }
        }

        public IStep PrevStep
        {
            get { return MainForm_.WelStep; }
        }

        public bool NextStepIsAvailable
        {
            get { return lbTasks.SelectedIndex >= 0; }
        }

        public void ShowStep(ITask iTask)
        {
            Bounds = MainForm_.panelPlugIn.Bounds;
            plugInPanel.Visible = false;
            MainForm_.Controls.Add(this);
            BringToFront();
            Show();
            if (iTask == null || MainForm_.RefreshLater || Tasks_.Count == 0)
            {
                PopulateUI();
                MainForm_.RefreshLater = false;
            }
            // a step that is not a page hides Exit and Advanced; this page shows them again
            MainForm_.btnAdvanced.Visible = !MainForm_.HideAdvancedButton;
            MainForm_.btnExit.Visible = true;
            MainForm_.btnStartOver.Visible = false;
            MainForm_.btnFinish.Visible = false;
            MainForm_.btnBack.Visible = true;
            MainForm_.btnBack.Enabled = MainForm_.WelStep != null;
            MainForm_.btnNext.Visible = true;
            MainForm_.btnNext.Enabled = NextStepIsAvailable;
            lbTasks.Focus();
        }

        /// <summary>
        /// Leaving forward starts the selected task: the running one is discontinued first.
        /// </summary>
        public void HideStep(ITask iTask, bool movingForward)
        {
            Hide();
            MainForm_.Controls.Remove(this);
            if (movingForward && lbTasks.SelectedIndex >= 0)
            {
                ITask task = Tasks_[lbTasks.SelectedIndex];
                try
                {
                    if (MainForm_.CurTask != null)
                    {
                        MainForm_.CurTask.DiscontinueTask();
                    }
                    MainForm_.CurTask = task;
                    plugInPanel.Bounds = MainForm_.panelPlugIn.Bounds;
                    plugInPanel.Visible = task.IWZAspect != null && task.IWZAspect.PlugInPanel == plugInPanel;
                    plugInPanel.BringToFront();
                    task.PrepareTask();
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex, "Starting the selected task failed!");
                }
            }
        }

        #endregion

        #region INamed Members

        public string name
        {
            get { return Name; }
        }

        public string InstanceName
        {
            get { return Name; }
        }

        public string PersistentID
        {
            get { return PersistentID_; }
        }

        #endregion
    }
}
