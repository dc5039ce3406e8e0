using System;

using System.Windows.Forms;

using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Dashboard
{
	sealed partial class DB_TransCodeForm : UserControl
	{
		private const string FORM_NAME = "DB_TransCodeForm";

        private static readonly string Start_Name = "Start";
        private static readonly string DASHBOARDWIZARD = "SingleTaskWizard";

        #region Custom Instance Fields

        private bool showing;
        private bool disposed;

        private IDBAspect iDBAspect;

        private readonly NotifyCCAA TransCodeNotifyAspectValueChanges;

		//Default Displays
		private readonly StringHolder stringHolder;

		/// <summary>
		/// Flag the indicates whether the UI widgets should be arranged or not
		/// </summary>
		private bool bArrangeUI;
		#endregion // Custom Instance Fields

		#region Custom Instance Methods

		internal DB_TransCodeForm(StringHolder stringHolder)
         {
			 // A null string holder is reported and throws, so the field is never null after
			 // construction.
			 if (stringHolder == null)
            {
			   LogMessages.ReportNullArgumentAndThrowException("stringHolder");
			}

			this.stringHolder = stringHolder;

            showing = false;

            // One delegate instance is created and kept so the -= in DBAspectDisconnect removes
            // the same handler that += added.
            TransCodeNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            InitializeComponent();

            //Localization Change
            ResourceManager.ApplyResources(this);

            // The dock style comes from the shared dashboard setting, so all aspect panels fill
            // their host in the same way.
            Dock = DBUI.IDBForm.AspectUIDockStyle;

            // The control starts hidden until Show is called with a tree node.
            Hide();
        }

        protected override void Dispose(bool isDisposing_)
         {
            if (!disposed)
            {
                // The flag is set first so that a repeated Dispose call, or a failure inside
                // CleanUp, never runs the cleanup twice.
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
                    }
                }
                finally
                {
                    // The base class is always disposed, even if CleanUp or the component disposal
                    // throws.
                    base.Dispose(isDisposing_);
                }
            }
        }

       /// <summary>
        /// This method updates the UI with the given Aspect. 
        /// This method is called everytime when there is an update in the Aspect values
        /// </summary>
        /// <param name="newSAspect">Aspect object of type Transcode Property</param>
		private void Populate(SAspect newSAspect)
         {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
			 
			if (newSAspect == null)
            {
			   LogMessages.ReportNullArgumentAndThrowException("newSAspect");
			}

        }

        /// <summary>
        /// Function to rearrange UI.
        /// </summary>
        private void ArrangeUI()
        {
           
        }

        /// <summary>
        /// This method will create a launch wizard object and launch the Dashboard Wizard.
        /// </summary>
        private void LaunchWizard()
        {
            // The first argument is the command name and the second names the wizard that the
            // message call starts.
            string[] myOArgs = new string[2];
            myOArgs[0] = Start_Name;
            myOArgs[1] = DASHBOARDWIZARD;
            LOG.Foundation.Communications.CallMOM(myOArgs);            
        }
		#endregion // Custom Instance Methods	

		#region Custom Instance Methods with Visibility from within Component

		internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

			if (nodeToShow == null)
            {
			   LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
			}

            // Only the root node's aspect is used, so every leaf of the same tree shows the same
            // values. The reference is kept so CleanUp can disconnect from this same aspect later.
            iDBAspect = nodeToShow.Root.IDBAspect;

            // The control is made visible before subscribing, so a notification that arrives
            // during connection already finds it shown.
            base.Show();
            DBAspectConnect(iDBAspect);
        }

         internal void Hide(IDBTreeNodeLeaf nodeToHide)
         {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

			 if (nodeToHide == null)
            {
			   LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
			}

            CleanUp();
        }

      /// <summary>
      ///  Method to Set the defaults of Dashboard
      /// </summary>
      internal void SetDefaults()
        {
            
        }

      /// <summary>
         /// Method to connect user controls to the Aspect m ethods.
      /// </summary>
      /// <param name="myIDBAspect"></param>
         private void DBAspectConnect(IDBAspect myIDBAspect)
         {
			if (myIDBAspect == null)
            {
			   LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
			}

            // The showing flag guards against subscribing twice. A second connect without a
            // disconnect throws instead of adding a duplicate handler.
            if (!showing)
            {
                showing = true;

                myIDBAspect.ValueChanges += TransCodeNotifyAspectValueChanges;
            }
            else
            {
			   LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Method to disconnect user controls from the Aspect methods.
        /// </summary>
        /// <param name="myIDBAspect"></param>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (showing)
            {
                showing = false;

                myIDBAspect.ValueChanges -= TransCodeNotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        #endregion Custom Instance Methods with Visibility from within Component

        #region Custom Instance Methods for Value Changed Event Handlers

        /// <summary>
        /// We get notified of changes of the wrapped Aspect's value with this method.
        /// </summary>
        /// <param name="newSCCAA">Transcode Property Aspect object</param>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // A value that is not an SAspect becomes null here and is reported the same way as a
            // null argument.
            SAspect newSAspect = newSCCAA as SAspect;

            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // Notifications that arrive after disconnection, or before the first Show, are ignored
            // rather than populating a hidden control.
            if (showing)
            {
                Populate(newSAspect);
            }
        }

        #endregion Custom Instance Methods for Value Changed Event Handlers

        #region Custom Instance Methods Clean up

        private void CleanUp()
        {
            Hide();

            // The field is cleared before disconnecting, so a failing disconnect still leaves no
            // stale aspect reference behind.
            IDBAspect tempIDBAspect = iDBAspect;
            iDBAspect = null;

            // CleanUp runs from both Hide and Dispose, possibly one after the other. Checking
            // showing here keeps the second call from reaching the "disconnect more than once"
            // error.
            if (showing)
            {
                DBAspectDisconnect(tempIDBAspect);
            }
        }

		#endregion // Custom Instance Methods

        #region Event Handlers

        /// <summary>
        /// Button to launch Dashboard wizard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLaunchVideoConverter_Click(object sender, EventArgs e)
        {
            LaunchWizard();                        
        }

        /// <summary>
        /// Event handler for drag and drop property change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkbxEnableAccelaration_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
           
            // The rearrangement runs only when bArrangeUI is set. Nothing in this class sets it,
            // so a check change alone does not rearrange the panel.
            if (bArrangeUI)
            {
                ArrangeUI();
            }
        }
        #endregion // Event Handlers
           
	}
}
