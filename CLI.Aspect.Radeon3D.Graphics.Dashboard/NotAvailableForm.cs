using System;
using System.Windows.Forms;


using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
	/// <summary>
	/// Page shown when the 3D settings are not available.
	/// </summary>
    // ReSharper disable once ClassWithVirtualMembersNeverInherited.Global
    internal sealed partial class NotAvailableForm : UserControl, IDBPageForm
    {
        #region Private Data
        /// <summary>
        /// Used as the object name in the ObjectDisposedException thrown by Populate.
        /// </summary>
        private const string FORM_NAME = "3D Not Available";
        private bool isDisposed;
        private IDBAspect iDBAspect;
        /// <summary>
        /// Last processed aspect state; Populate compares incoming states against it to drop stale
        /// updates.
        /// </summary>
        private SRadeon3D sRadeon3D;//permanent state
        private readonly NotifyCCAA NotAvailableNotifyAspectValueChanges;
        /// <summary>
        /// True only while subscribed to ValueChanges; it guards against a double subscribe or
        /// unsubscribe.
        /// </summary>
        private bool showing;
        #endregion
        #region Lifetime Management
        internal NotAvailableForm(IDBAspect inIDBAspect)
        {
            this.iDBAspect = inIDBAspect;
            this.showing = false;
            this.InitializeComponent();
            ResourceManager.ApplyResources(this);

            // Null if the aspect state is not an SRadeon3D, and ArrangeUI would then throw when
            // reading Active.
            this.sRadeon3D = iDBAspect.SAspect as SRadeon3D;

            // The delegate is created once and kept, so the same instance can be removed from
            // ValueChanges on hide.
            this.NotAvailableNotifyAspectValueChanges = new NotifyCCAA(this.AspectValueChanges);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DBAspectDisconnect();
            }
            // Set before base disposal so any late Populate call fails fast with
            // ObjectDisposedException.
            this.isDisposed = true;
            base.Dispose(disposing);
        }

        #endregion


        #region NotAvailableForm Members

        /// <summary>
		/// Arrange the user interface
		/// </summary>
		public void ArrangeUI()
		{
            //enable the form only while the aspect is active
            Enabled = sRadeon3D.Active;
		}

		#endregion


        #region IDBPageForm Members

		/// <summary>
		/// Show this FF form.
		/// </summary>
		/// <param name="nodeToShow">not use this parameter.</param>
		/// <param name="nodeToHide">not use this parameter.</param>
		public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
		{
			// Only nodeToShow is used; the node being hidden is ignored.
			this.Show(nodeToShow);
		}

		/// <summary>
		/// Show this FF form.
		/// </summary>
		/// <param name="nodeToShow">the node to show this form.</param>
		public void Show(IDBTreePage nodeToShow)
		{
			base.Show();

		    // Throws InvalidCastException if the node's aspect is not an HAspect.
		    SAspect a = nodeToShow.IDBAspect.SAspect;

            // Subscribe before the forced populate so that changes arriving after the initial read
            // are still delivered.
            this.DBAspectConnect();

		    // Forced so the page refreshes on every show, even when the state is not newer than
		    // the cached one.
		    this.Populate(a, true);
		}

		/// <summary>
		/// Hide this form.
		/// </summary>
		/// <param name="nodeToHide">not use this parameter.</param>
		/// <param name="nodeToShow">not use this parameter.</param>
		public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
		{
			this.Hide(nodeToHide);
		}

		/// <summary>
		/// Hide this form
		/// </summary>
		/// <param name="nodeToHide">the node to hide this form</param>
		public void Hide(IDBTreePage nodeToHide)
		{
            // Unsubscribe before hiding so no change events reach a hidden page.
            this.DBAspectDisconnect();
			base.Hide();
		}

        /// <summary>
        /// Sets values to their default state.
        /// </summary>
        public void SetDefaults()
        {    
        }

        public bool ShowDefault()
        {
            return false;
        }

        #endregion

        #region Private Members


        /// <summary>
        /// Hook the aspect.
        /// </summary>
        private void DBAspectConnect()
        {
            // Show can run repeatedly without a hide; without this check the handler would be
            // added twice and fire twice.
            if (!this.showing)
            {
                this.iDBAspect.ValueChanges += this.NotAvailableNotifyAspectValueChanges;

                this.showing = true;
            }
        }

        /// <summary>
        /// Unhook the aspect.
        /// </summary>
        private void DBAspectDisconnect()
        {
            if (this.showing)
            {
                this.iDBAspect.ValueChanges -= this.NotAvailableNotifyAspectValueChanges;

                this.showing = false;
            }
        }


        /// <summary>
        /// Aspect value changes handler.
        /// </summary>
        /// <param name="sender">sender object is IDBAspect</param>
        /// <param name="newSCCAA">the new aspect debug setting</param>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SAspect a = newSCCAA as SAspect;
            // Events can still arrive just after a hide, so they are ignored unless the page is
            // showing.
            if (this.showing) 
            {
                this.Populate(a, false);
            }
        }

        /// <summary>
        /// Populate the UI 
        /// </summary>
        /// <param name="newSAspect">the new aspect debug setting</param>
        /// <param name="isForced">forced updating or not</param>
        private void Populate(SAspect newSAspect, bool isForced)
        {
            if (this.isDisposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                // Logs and throws, so the code below never runs with a null aspect.
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            SRadeon3D aSRadeon3D = newSAspect as SRadeon3D;

            if (aSRadeon3D == null)
            {
                // A non-Radeon3D state is logged and ignored rather than thrown, leaving the
                // cached state unchanged.
                LogMessages.LogError(@"Invalid SRadeon3D Aspect");
                return;
            }

            //Check if this SCCAA has not been processed yet, see if we should process this event, or exit 
            if (false == aSRadeon3D.IsNewerThan(this.sRadeon3D) && false == isForced)
            {
                return;//not ready to process, exit
            }
            //From here, we process this event of SRadeon3D

            this.sRadeon3D = aSRadeon3D;

            // Runs only after the cache is updated, because ArrangeUI reads Active from the cached
            // state.
            this.ArrangeUI();
        }
        #endregion


    }
}
