using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.AForce.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Dashboard
{
	#region MainForm

	sealed internal partial class DB_AForceForm : UserControl, IDBPageForm
	{
		#region Construction

		internal DB_AForceForm()
		{
			showing = false;
			// The delegate is created once and kept, so the same instance is added in
			// DBAspectConnect and removed in DBAspectDisconnect.
			AForceNotifyAspectValueChanges = new NotifyCCAA(this.AspectValueChanges);

			InitializeComponent();
			ResourceManager.ApplyResources(this);
			// The page stays hidden until Show(IDBTreePage) is called.
			Hide();
		} //DB_AForceForm ()

		#endregion //Construction

		#region IDisposable

		protected override void Dispose(bool isDisposing_)
		{
			// The flag is set first, so a repeated Dispose does nothing. base.Dispose is in
			// finally, so it runs even if CleanUp throws.
			if (!disposed)
			{
				disposed = true;
				try
				{
					if (isDisposing_)
					{
						CleanUp();
						if (components != null)
						{
							components.Dispose();
							components = null;
						}
					} //if (isDisposing_)
				}
				finally
				{
					base.Dispose(isDisposing_);
				}
			} //if (!disposed)
		} //Dispose (isDisposing_)

		#endregion //IDisposable

		#region Instance Methods

		#region Helper Methods

		private void Populate(SAspect newSAspect)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

			if (newSAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");
				//the following line is unreachable technically but required to inform the compiler that execution
				//will not continue.
				return;
			}

			SAForce newSAForce = newSAspect as SAForce;
			if (newSAForce == null)
			{
				LogMessages.ReportNullObjectAndThrowException("newSAForce");
				//the following line is unreachable technically but required to inform the compiler that execution
				//will not continue.
				return;
			}

			// Only a newer snapshot replaces the stored one and redraws the UI. Older or repeated
			// notifications are dropped.
			if (newSAForce.IsNewerThan(sAForce))
			{
				try
				{
					sAForce = newSAForce;
					ArrangeUI();
				}
				catch (Exception ex_)
				{
					LogMessages.ReportExceptionAndThrowException(ex_);
				}
			}
		} //Populate (newSAspect_)

		private void ArrangeUI()
		{
			// The flag marks these writes as programmatic so the radio handler does not send them
			// back to the driver. Only the radio handler checks it; the checkbox handler relies on
			// its own Requested test instead.
			bArrangeUI = true;

			this.Enabled = sAForce.Active;

			gbAgreement.Visible = sAForce.NForce.VisibleToPRIRETIA;
			gbPerformanceModes.Visible = sAForce.AForce.VisibleToPRIRETIA;

			// The opt-out checkbox mirrors the applied (Current) state. Once that state is true,
			// the box is locked and only then can the performance modes be changed.
			cbDISABLEUNDERCLOCKING.Checked = sAForce.NForce.Control.Current;
			if (sAForce.NForce.Control.Current)
			{
				cbDISABLEUNDERCLOCKING.Enabled = false;
				gbPerformanceModes.Enabled = sAForce.AForce.Active;
			
				// The radio buttons show the requested value, not the current one, so a pending
				// request stays visible until it is applied.
				rbEnable.Checked = sAForce.AForce.Control.Requested;
				rbDisable.Checked = !sAForce.AForce.Control.Requested;
			}
			else
			{
				cbDISABLEUNDERCLOCKING.Enabled = sAForce.NForce.Active;
				gbPerformanceModes.Enabled = false;
			}

			bArrangeUI = false;
		} //ArrangeUI ()

		#endregion //Helper Methods

		#region UI Event Handling

		private void RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

			if (!bArrangeUI)
			{
				// The handler runs for both buttons when the choice switches, so the request may
				// be sent more than once. Each send uses rbEnable.Checked, so the last value wins.
				if (rbEnable.Checked)
				{
					rbDisable.Checked = false;
				}
				else if (rbDisable.Checked)
				{
					rbEnable.Checked = false;
				}

				// The request is stored with Put before Apply, so Apply acts on the new value.
				sAForce.AForce.Control.Requested = rbEnable.Checked;
				sAForce.IAspect.Put(sAForce);
				DBUI.Runtime.Apply();
			}
		} //RadioButton_CheckedChanged (sender_, e_)

		private void cbDISABLEUNDERCLOCKING_CheckedChanged(object sender, EventArgs e)
		{
			// This only ever sets Requested to true. Unchecking the box sends nothing. Once
			// Requested is true, later changes are ignored.
			if (!sAForce.NForce.Control.Requested)
			{
				sAForce.NForce.Control.Requested = true;
				sAForce.IAspect.Put(sAForce);
				DBUI.Runtime.Apply();
			} //if (!sAForce.NForce.Control.Requested)
		} //cbDISABLEUNDERCLOCKING_CheckedChanged (sender_, e_)

		#endregion //UI Event Handling

		#region DBInterface

		#region IDBForm

		#region DBInterface

		public void Show(IDBTreePage nodeToShow)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

			if (nodeToShow == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
				//the following line is unreachable technically but required to inform the compiler that execution
				//will not continue.
				return;
			}

            // The strings must load before Show so the text and tooltips are in place when the
            // page appears. The aspect is stored before connecting so CleanUp can disconnect it
            // later.
            CreateStringHolder();

			iDBAspect = nodeToShow.IDBAspect;
			Show();
			DBAspectConnect(iDBAspect);
		} //Show (nodeToShow_)
		
		/// <summary>
		/// The node being hidden is ignored. Showing depends only on the new node.
		/// </summary>
		public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
		{
			Show(nodeToShow);
		} //Show (nodeToShow_, nodeToHide_)
		
		public void Hide(IDBTreePage nodeToHide)
		{
			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

			if (nodeToHide == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
				//the following line is unreachable technically but required to inform the compiler that execution
				//will not continue.
				return;
			}

			CleanUp();
		} //Hide (nodeToHide_)
		
		/// <summary>
		/// The node being shown is ignored. Hiding only cleans up this page.
		/// </summary>
		public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
		{
			Hide(nodeToHide);
		} //Hide (nodeToHide_, nodeToShow_)
		
		public void SetDefaults()
		{
		} //SetDefaults ()

		#endregion DBInterface

		/// <summary>
		/// This page never asks to be shown by default.
		/// </summary>
		public bool ShowDefault()
		{
			return false;
		} //ShowDefault ()

		#endregion //IDBForm

		#region Helper Methods

		private void DBAspectConnect(IDBAspect myIDBAspect)
		{
			if (myIDBAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
				//the following line is unreachable technically but required to inform the compiler that execution
				//will not continue.
				return;
			}

			// The showing flag stops a second subscription, which would run Populate twice per
			// change. A repeated connect is logged and thrown instead.
			if (!showing)
			{
				showing = true;
				myIDBAspect.ValueChanges += AForceNotifyAspectValueChanges;
			} //if (!showing)
			else
			{
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
				//the following line is unreachable technically but required to inform the compiler that execution
				//will not continue.
				return;
			} //else []
		} //DBAspectConnect (myIDBAspect_)

		private void DBAspectDisconnect(IDBAspect myIDBAspect)
		{
			if (myIDBAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
				//the following line is unreachable technically but required to inform the compiler that execution
				//will not continue.
				return;
			}

			if (showing)
			{
				showing = false;
				myIDBAspect.ValueChanges -= AForceNotifyAspectValueChanges;
			} //if (showing)
			else
			{
				LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
				//the following line is unreachable technically but required to inform the compiler that execution
				//will not continue.
				return;
			} //else []
		} //DBAspectDisconnect (myIDBAspect_)

		private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
		{
			// The cast runs first. An argument that is not an SAspect is reported as a null
			// argument.
			SAspect newSAspect = newSCCAA as SAspect;

			if (disposed)
			{
				throw new ObjectDisposedException(FORM_NAME);
			}

			if (newSAspect == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");
				//the following line is unreachable technically but required to inform the compiler that execution
				//will not continue.
				return;
			}

			// Notifications that arrive while the page is hidden are ignored.
			if (showing)
			{
				Populate(newSAspect);
			}
		} //AspectValueChanges (newSCCAA_)

		/// <summary>
		/// This can run from both Hide and Dispose. The showing test makes the second call skip the
		/// disconnect instead of raising the "disconnect more than once" error.
		/// </summary>
		private void CleanUp()
		{
			Hide();
			// Clearing the snapshot means the first notification after the next Show is compared
			// against null in Populate.
			sAForce = null;
			// The reference is captured before the field is cleared, so the disconnect still
			// reaches the aspect it was subscribed to.
			IDBAspect myIDBAspect = iDBAspect;
			iDBAspect = null;
			if (showing)
			{
				DBAspectDisconnect(myIDBAspect);
			} //if (showing)
		} //CleanUp ()

        private void CreateStringHolder()
        {
            stringHolder = DB_AForce.stringHolder;
            if (stringHolder != null)
            {
                // The resources hold a literal backslash followed by n. For example, the text
                // "A\nB" (backslash, n) becomes the two lines "A" and "B".
                tbAgreement.Text = stringHolder.lblstrAgreement.Text.Replace(BSlash_BSlash_n, BSlash_n);
                lblPerformanceModes.Text = stringHolder.lblstrPerformanceModes.Text.Replace(BSlash_BSlash_n, BSlash_n); 

                // Tooltips are added only when a dashboard form is available. The texts above are
                // set either way.
                IDBForm dBForm = DBUI.IDBForm;
                if (dBForm != null)
                {
                    dBForm.AddToolTip(rbEnable, stringHolder.lblstrTTEnable.Text);
                    dBForm.AddToolTip(rbDisable, stringHolder.lblstrTTDisable.Text);
                }
            }
        } //CreateStringHolder ()

		#endregion //Helper Methods

		#endregion //DBInterface

		#endregion //Instance Methods

        private void tbAgreement_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
        {
            // The link text from the agreement is opened with Process.Start, which goes through
            // the shell.
            System.Diagnostics.Process.Start(e.LinkText);
        }   

		#region Instance Data

		private bool showing;
		private bool disposed;
		private SAForce sAForce;
		private IDBAspect iDBAspect;
		private readonly NotifyCCAA AForceNotifyAspectValueChanges;
        private StringHolder stringHolder;
        private bool bArrangeUI;

		#endregion //Instance Data

		#region Constants

		//Class Name
		private const string FORM_NAME = "DB_AForceForm";

        //Strings
        private const string BSlash_BSlash_n = @"\n";
        private const string BSlash_n       = "\n";

		#endregion //Constants
	} //DB_AForceForm

	#endregion //MainForm

    #region DB_AForce
          
    sealed public class DB_AForce : DBAspect
    {
        #region Construction

        /// <summary>
        /// The base constructor runs before this null check.
        /// </summary>
        internal DB_AForce(HAdapter adapter, SAForce sAForce)
            : base(
            SAForce.AspectName,
            adapter,
            SGraphicsCaste.CasteName)
        {
            if (sAForce == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sAForce");
                //the following line is unreachable technically but required to inform the compiler that execution
                //will not continue.
                return;
            }

            SAspect = sAForce;
            // One delegate instance is kept so Initialize_Client and Destroy_Client add and remove
            // the same handler.
            RequestRebootDialog = new RequestRebootDialog(this.RebootAfterComponentUpdated);
        } //DB_AForce ()

        /// <summary>
        /// The page is registered only when the adapter reports this aspect as visible. Otherwise
        /// nothing is added to AspectList.
        /// </summary>
        static public void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
                //the following line is unreachable technically but required to inform the compiler that execution
                //will not continue.
                return;
            }

            try
            {
                DB_AForce dB_AForce = null;
                SAForce sAForce = adapter.SAdapter.IAdapter.GetSAspect(SAForce.AspectName) as SAForce;
                if ((sAForce != null) && sAForce.VisibleToPRIRETIA)
                {
                    dB_AForce = new DB_AForce(adapter, sAForce);
                    adapter.AspectList.Add(dB_AForce);
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        } //Check (adapter_)

        #endregion //Construction

        #region HAspect

        public override void Destroy()
        {
        } //Destroy ()

        #region Static Methods

        static public void Cleanup()
        {
        } //Cleanup () 

        #endregion //Static Methods

        #endregion //HAspect

        #region HAspect DB_Client

        public override void Initialize_Client()
        {
            DBUI.IDBForm.RebootAfterComponentUpdated += this.RequestRebootDialog;
        } //Initialize_Client ()

        public override void Destroy_Client()
        {
            DBUI.IDBForm.RebootAfterComponentUpdated -= this.RequestRebootDialog;

            if (myDBControlMainController != null)
            {
                myDBControlMainController.Destroy_Client();
                myDBControlMainController = null;
            }
        } //Destroy_Client ()

        #region Static Methods

        /// <summary>
        /// Setting the holder to null disposes it through the setter. The shared form is disposed
        /// as well.
        /// </summary>
        static public void Cleanup_Client()
        {
            DB_AForce.stringHolder = null;
            DB_AForceControl.Cleanup_Client();
        } //Cleanup_Client ()

        #endregion //Static Methods

        #endregion //HAspect DB_Client

        #region DB_Client

        /// <summary>
        /// For the PRIRETIA user type, the page gets two leaves, one under Performance &gt; Clock
        /// controls and one under 3D &gt; 3D performance. For other users it gets one leaf directly
        /// under Performance. Both leaves share one controller.
        /// </summary>
        public sealed override void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
            if (treeRoot == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("treeRoot");
                //the following line is unreachable technically but required to inform the compiler that execution
                //will not continue.
                return;
            }

            IDBTreePage myLeafNode = null;
            IDBTreePage gamingLeafNode = null;

            try
            {
                // The controller must exist before the Add calls below, because it is passed to
                // each leaf.
                PrepareForBuild();

                // Add the common performance node on the root node
                IDBTreeNodeSub myParentNode = treeRoot.Add(DBTreeNodes.SUB_PERFORMANCE); 

                if (treeRoot.UserType == UserType.Advanced)
                {
                    
                    if (myParentNode != null) 
                    {
                        // Display the common performance node
                        myParentNode.Visible = true;

                        // Add the common clock control node under the performance node
                        myParentNode = myParentNode.Add(DBTreeNodes.SUB_CLOCKCONTROLS);
                    }

                    // Add the common 3D node on the root node
                    IDBTreeNodeSub _3DNode = treeRoot.Add(DBTreeNodes.SUB_3D);


                    if (_3DNode != null)
                    {
                        // Add the common performance node
                        _3DNode = _3DNode.Add(DBTreeNodes.SUB_3D_PERFORMANCE);

                        if (_3DNode != null)
                        {
                            // Display the common performance
                            _3DNode.Visible = true;

                            // Add the 3D clock control under the 3D Performance
                            gamingLeafNode  = _3DNode.Add(LEAF_AFORCE, this, myDBControlMainController, HELP_FILE_NAME);
                            
                            if (gamingLeafNode != null)
                            {
                                // Make this leaf visible, so that when the
                                // custom context navigator contextual tab 
                                // is displayed, this leaf will be in view
                                gamingLeafNode.Visible = true;
                                gamingLeafNode.LeafNode.Visible = true;

                                // The search keyword is attached only to the 3D leaf.
                                gamingLeafNode.AddKeyWord(VELVIVEX.Localization.Foundation.Private.AForce.PerformanceAForceKeyWord);
                            }
                        }
                    }
                }

                if(myParentNode != null)
                {
                    // Display the common performance
                    myParentNode.Visible = true;

                    // Add the clock control under the performance
                    myLeafNode = myParentNode.Add(LEAF_AFORCE, this, myDBControlMainController, HELP_FILE_NAME);

                    if (myLeafNode != null)
                    {
                        // Make this leaf visible, so that when the
                        // custom context navigator contextual tab 
                        // is displayed, this leaf will be in view
                        myLeafNode.Visible = true;
                        myLeafNode.LeafNode.Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any leaves added before the failure are hidden, so a half-built page is not left
                // in the tree. The error is then logged and rethrown wrapped.
                if (myLeafNode != null)
                {
                    myLeafNode.Visible = false;
                }

                if (gamingLeafNode != null)
                {
                    gamingLeafNode.Visible = false;
                }
                
                string messageString = "Building the tree failed";
                LogMessages.Exception(ex, messageString);
                throw new ApplicationException(messageString, ex);
            }
        } //BuildNavigationTree (treeRoot_)

        #region Helper Methods

        private void PrepareForBuild()
        {
            if (myDBControlMainController == null)
            {
                myDBControlMainController = new DB_AForceControl(MAIN_FORM);
            }            
        } //PrepareForBuild ()

        /// <summary>
        /// A prompt is requested only when the aspect reports that a reboot is required. Otherwise
        /// no action is taken.
        /// </summary>
        private RebootAction RebootAfterComponentUpdated()
        {
            RebootAction rebootAction = RebootAction.No;

            if (SAspect.IAspect.IsRebootRequire())
            {
                rebootAction = RebootAction.Yes;
            }
            
            return rebootAction;
        } //RebootAfterComponentUpdated ()  

        #endregion //Helper Methods

        #endregion //DB_Client

        #region Static Data

        private static StringHolder _stringHolder;
        /// <summary>
        /// The getter creates the holder on first use. Setting null disposes the current holder
        /// before clearing it.
        /// </summary>
        internal static StringHolder stringHolder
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
                    //the following line is unreachable technically but required to inform the compiler that execution
                    //will not continue.
                    return null;
                }

                return _stringHolder; 
            } //get
            set 
            {
                if ((value == null) && (_stringHolder != null))
                {
                    _stringHolder.Dispose();
                }
                
                _stringHolder = value; 
            } //set
        } //stringHolder

        #endregion //Static Data

        #region Data

        private const string MAIN_FORM  = "Main Form";
        private const string LEAF_AFORCE = "Leaf_AForce";
        private const string HELP_FILE_NAME = "cot1285098122939";

        private DB_AForceControl myDBControlMainController;

        readonly private RequestRebootDialog RequestRebootDialog;

        #endregion //Data
    } //DB_AForce

    #endregion //DB_AForce

    #region DBControls

    #region DB_AForceControl

    sealed internal class DB_AForceControl : DB_GraphicsAspectVMController
    {
        #region Construction

        /// <summary>
        /// If the view model is not a DBPageWinformHostViewModel, the field stays null and DoShow
        /// and DoHide do nothing.
        /// </summary>
        internal DB_AForceControl(string name)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string> { DB_Controller_Selector_Dictionary }, name, null, PageScopeLevel.Global)
        {
            DBPageWinformHostViewModel_ = this.ViewModel as DBPageWinformHostViewModel;
        } //DB_AForceControl ()

        #endregion //Construction

        #region Destroy

        internal void Destroy_Client()
        {
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        } //Destroy_Client ()

        static internal void Cleanup_Client()
        {
            if (mainForm != null)
            {
                mainForm.Dispose();
                mainForm = null;
            }
        } //Cleanup_Client ()

        #endregion //Destroy

        #region Helper Methods

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
                //the following line is unreachable technically but required to inform the compiler that execution
                //will not continue.
                return;
            }

            if (mainForm == null)
            {
                mainForm = new DB_AForceForm();
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                // The form is assigned before Show so the host shows this page.
                DBPageWinformHostViewModel_.IDBPageForm = (mainForm);
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        } //DoShow (nodeToShow)

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
                //the following line is unreachable technically but required to inform the compiler that execution
                //will not continue.
                return;
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        } //DoHide (nodeToHide)

        #endregion //Helper Methods

        #region Data

        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;
        /// <summary>
        /// This one form is static, so every controller and both tree leaves share it. It is
        /// disposed only in Cleanup_Client.
        /// </summary>
        private static DB_AForceForm mainForm;

        #endregion //Data

        #region Consts

        /// <summary>
        /// This pack URI points to a resource dictionary in the CLI.Caste.Graphics.Dashboard
        /// assembly, so that assembly must be loadable.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = @"pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #endregion //Consts
    } //DB_AForceControl

    #endregion DB_AForceControl

    #region StringHolder

    sealed internal partial class StringHolder : UserControl
    {
        #region Construction

        internal StringHolder()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
        } //StringHolder () 

        #endregion //Construction

        #region IDisposable

        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_ && (components != null))
            {
                components.Dispose();
            } //if (isDisposing_ && (components != null))

            base.Dispose(isDisposing_);
        } //Dispose (isDisposing_)

        #endregion //IDisposable
    } //StringHolder

    #endregion //StringHolder

    #endregion //DBControls
}
