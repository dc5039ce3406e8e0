using System;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Dashboard.Component.Tests")]

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The Dashboard: the control centre's window of pages. Each run it makes its window (DashboardView),
    /// builds the tree of pages from the aspects of the castes the manifest gives it, and shows the window
    /// until the user closes it. "LeafName=&lt;leaf&gt;;CasteName=&lt;caste&gt;" among the arguments opens
    /// that page. Where WPF is missing the window cannot be made: the tree is built all the same, the
    /// failure is logged, and the run ends.
    /// </summary>
    public sealed class Dashboard : ClientUIComponent, IDB
    {
        private static readonly string DASHBOARD = "Dashboard";
        private const string LEAF_NAME = "LeafName";
        private const string CASTE_NAME = "CasteName";

        private readonly DBUI Dbui_;
        private EventBrokerManager EventBrokerManager_;
        private DBDashboardDialogController Controller_;
        private DBTreeNodeRoot Tree_;
        private Panel Panel_;
        private string LeafName_;
        private string CasteName_;

        /// <summary>
        /// The window (DashboardView), kept as an object so that this class loads where WPF is missing.
        /// </summary>
        private object Window_;

        public Dashboard(string[] args, AutoResetEvent cccContext)
            : base(DASHBOARD, args, new object(), cccContext)
        {
            Dbui_ = new DBUI(IRuntime, DASHBOARD);
            foreach (string arg in args)
            {
                foreach (string pair in arg.Split(';'))
                {
                    string[] nameValue = pair.Split(new char[] { '=' }, 2);
                    if (2 == nameValue.Length && LEAF_NAME == nameValue[0].Trim())
                    {
                        LeafName_ = nameValue[1].Trim();
                    }
                    else if (2 == nameValue.Length && CASTE_NAME == nameValue[0].Trim())
                    {
                        CasteName_ = nameValue[1].Trim();
                    }
                }
            }
        }

        public DBComponentType DBComponentType
        {
            get { return DBComponentType.Dashboard; }
        }

        /// <summary>
        /// The tree of pages of the present run; null between runs.
        /// </summary>
        internal IDBTreeNodeRoot Tree
        {
            get { return Tree_; }
        }

        internal DBDashboardDialogController Controller
        {
            get { return Controller_; }
        }

        protected override void PreRun()
        {
        }

        /// <summary>
        /// Makes the window, builds the tree of pages, and moves to the page the arguments name.
        /// </summary>
        protected override void Create_UI()
        {
            EventBrokerManager_ = new EventBrokerManager();
            // The window's Windows Forms side, never shown: the Runtime's notices reach the window's thread
            // through it (ClientUIComponent, DBUI.IDBForm.Form), and it owns the pages' Windows Forms dialogs.
            control = new Form();
            IntPtr handle = control.Handle;
            // Aspects that draw with Windows Forms draw their pages in this panel.
            Panel_ = new Panel();
            Panel_.Dock = DockStyle.Fill;
            Controller_ = new DBDashboardDialogController(control);
            Dbui_.SetIDBForm(Controller_);
            try
            {
                CreateWindow();
            }
            catch (Exception exception)
            {
                Window_ = null;
                LogMessages.Exception(exception, "The Dashboard window cannot be made");
            }
            BuildTree();
            Controller_.SetTree(Tree_);
            if (null != Window_)
            {
                ShowTree();
            }
            if (null != LeafName_)
            {
                Controller_.SelectCurrentView(CasteName_, null, null, LeafName_);
            }
        }

        /// <summary>
        /// Apart from Create_UI, so that the WPF types are only loaded here.
        /// </summary>
        private void CreateWindow()
        {
            DashboardView window = new DashboardView(Controller_);
            Window_ = window;
            Dbui_.SetWPFWindow(window);
        }

        private void ForgetWindow()
        {
            Window_ = null;
            Dbui_.SetWPFWindow(null);
        }

        private void ShowTree()
        {
            ((DashboardView)Window_).ShowTree();
        }

        /// <summary>
        /// Each aspect of each adapter of each caste puts its pages in the tree; one that fails is logged
        /// and left out.
        /// </summary>
        private void BuildTree()
        {
            Tree_ = new DBTreeNodeRoot("Root", DBTreeNodes.USER_ADVANCED);
            Tree_.AspectPanel = Panel_;
            for (int index = 0; null != CasteList && index < CasteList.Count; index++)
            {
                ClientCaste caste = CasteList.Get(index).RefCaste as ClientCaste;
                if (null == caste)
                {
                    continue;
                }
                caste.Initialize_Client();
                foreach (HAdapter hAdapter in caste.AdapterList)
                {
                    ((ClientAdapter)hAdapter).Initialize_Client();
                    foreach (HAspect hAspect in hAdapter.AspectList)
                    {
                        // An aspect sets itself up for one kind of page or the other: the WPF pages with
                        // Initialize_Client(), the Windows Forms pages with the panel.
                        try
                        {
                            IDBAspect aspect = (IDBAspect)hAspect;
                            ((ClientAspect)hAspect).Initialize_Client();
                            aspect.Initialize_Client(Panel_);
                            Tree_.IDBAspect = aspect;
                            aspect.BuildTreeForAdvancedView(Tree_);
                        }
                        catch (Exception exception)
                        {
                            LogMessages.Exception(exception, "Aspect " + hAspect.InstanceName + " of " + caste.InstanceName);
                        }
                        finally
                        {
                            Tree_.IDBAspect = null;
                        }
                    }
                }
            }
            string pages = string.Empty;
            foreach (IDBTreePage page in Tree_.Pages)
            {
                pages += " " + page.PersistentData.LeafName + "(" + page.PersistentData.AspectName + ")";
            }
            LogMessages.LogDebug("Dashboard: the tree holds " + Tree_.Pages.Length + " pages:" + pages);
        }

        /// <summary>
        /// Shows the window until it is closed; without a window there is nothing to show.
        /// </summary>
        protected override void DerivedRun()
        {
            try
            {
                if (null != Window_)
                {
                    RunWindow();
                }
                else
                {
                    LogMessages.LogError("The Dashboard has no window to show");
                }
            }
            finally
            {
                Dbui_.Destroy();
            }
        }

        private void RunWindow()
        {
            ((DashboardView)Window_).RunUntilClosed();
        }

        protected override void DerivedDetection()
        {
        }

        /// <summary>
        /// Takes the controllers down (the page on show is hidden), then the aspects' client parts, the
        /// window's registration and the event brokers.
        /// </summary>
        protected override void Destroy_UI()
        {
            if (null != Controller_)
            {
                Controller_.TreeChanging();
                Controller_.Destroy();
                Controller_ = null;
            }
            if (null != Tree_)
            {
                for (int index = 0; null != CasteList && index < CasteList.Count; index++)
                {
                    HCaste caste = CasteList.Get(index).RefCaste;
                    if (null == caste)
                    {
                        continue;
                    }
                    foreach (HAdapter hAdapter in caste.AdapterList)
                    {
                        foreach (HAspect hAspect in hAdapter.AspectList)
                        {
                            try
                            {
                                ((ClientAspect)hAspect).Destroy_Client();
                            }
                            catch (Exception exception)
                            {
                                LogMessages.Exception(exception, "Aspect " + hAspect.InstanceName);
                            }
                        }
                        ((ClientAdapter)hAdapter).Destroy_Client();
                    }
                }
                Tree_ = null;
            }
            if (null != Window_)
            {
                ForgetWindow();
            }
            Dbui_.SetIDBForm(null);
            if (null != Panel_)
            {
                Panel_.Dispose();
                Panel_ = null;
            }
            if (null != control)
            {
                control.Dispose();
                control = null;
            }
            if (null != EventBrokerManager_)
            {
                EventBrokerManager_.Destroy();
                EventBrokerManager_ = null;
            }
        }

        protected override void ShowClient(string[] args)
        {
            if (null != Window_)
            {
                InvokeOnWindow(delegate { ((DashboardView)Window_).ForceShow(); });
            }
        }

        protected override void HideClient()
        {
            if (null != Window_)
            {
                InvokeOnWindow(delegate { ((DashboardView)Window_).ForceHide(); });
            }
        }

        protected override void DerivedPleaseExit()
        {
            if (null != Window_)
            {
                InvokeOnWindow(delegate { ((DashboardView)Window_).ForceExit(); });
            }
        }

        /// <summary>
        /// Runs the action on the window's thread.
        /// </summary>
        private void InvokeOnWindow(MethodInvoker action)
        {
            Control threadSwitch = control;
            if (null != threadSwitch && threadSwitch.InvokeRequired)
            {
                threadSwitch.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
