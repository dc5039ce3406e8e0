/*
 * Shows and edits one MultiVPU2 aspect's on/off setting as a dashboard page, with a checkbox, a
 * note label and info or warning icons. Show(page) resolves the page's aspect and caste, asks the
 * aspect for a refresh and subscribes AspectValueChanges; each later change stores the new
 * SMultiVPU2 in S_ and redraws through Populate while Showing_ is true. A checkbox click reads the
 * state flags for the chosen slave, may show a confirm or reboot dialog, then writes the request
 * back with Put and runs Apply on the caste component. Hide and Dispose both go through Reset,
 * which unsubscribes. Registering a reboot uses one static delegate shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
	internal sealed class GUI_MultiVPU : UserControl, IDBPageForm
	{
		#region Constructor, Dispose, and Cleanup

		internal GUI_MultiVPU()
		{
			// Cached form reference, later used to attach the checkbox tooltip in Show.
			IDBForm_         = DBUI.IDBForm;
			Showing_      = false;
			Populating_ = false;

			// One delegate instance is kept so the same object is added in DBAspectConnect and
			// removed in DBAspectDisconnect.
			MyNotifyAspectValueChanges_ = AspectValueChanges;

			// Key path passed to Settings.ReadDismissable and WriteDismissable; with
			// HideMultiVPUWarning it names where the "don't show again" choice for the general
			// warning dialogs is kept.
			DismissableRegistryLocation_ = new string[] {
				Dashboard_Name,
				SGraphicsCaste.CasteName,
				SMultiVPU2.AspectName
			};

			InitializeComponent();

			ResourceManager.ApplyResources(this);

			// The control starts hidden and only becomes visible through Show(IDBTreePage).
			Hide();
		}

		/// <summary>
		/// Returns the page to its unbound state: hides it, drops the aspect and caste references,
		/// and unsubscribes only if a connect happened, so calling it when never shown does not
		/// disconnect.
		/// </summary>
		private void Reset()
		{
			Hide();
			// Captured before the field is nulled, because the unsubscribe below needs the aspect
			// that was subscribed to.
			IDBAspect previousIDBAspect = IDBAspect_;

			IDBAspect_    = null;
			SGraphicsCaste_  = null;
			ICaste_ = null;

			if (Showing_)
			{
				DBAspectDisconnect(previousIDBAspect);
			}
		}

		/// <summary>
		/// Detaches a still pending reboot registration by running the same handler the form event
		/// would call; its RebootAction result is discarded here.
		/// </summary>
		internal void Cleanup()
		{
			if (null != RequestRebootDialog_)
			{
				Reboot_Event();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// The Disposed_ flag makes repeated Dispose calls no-ops, and the other public entry
			// points check it to throw ObjectDisposedException.
			if (!Disposed_)
			{
				Disposed_ = true;

				try
				{
					if (disposing)
					{
						// Reset runs only on explicit disposal, when the subscribed aspect is
						// still safe to touch; the finally block still lets the base class release
						// its handle if Reset throws.
						Reset();

						if (null != components)
						{
							components.Dispose();
							components = null;
						}
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
		#endregion Constructor, Dispose, and Cleanup
		#region Windows Form Designer generated code

		/// <summary>
		/// Builds the child controls. Layout is suspended on the group boxes and this control while
		/// properties and localized resources are applied, then resumed once at the end.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private void InitializeComponent()
		{
			components                    = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(GUI_MultiVPU));

			imageList                      = new ImageList(components);
			MultiVPUSettingsGB               = new GroupBox();
			groupBoxSpecial                 = new GroupBox();
			labelMultiVPUNote01             = new Label();
			pbInfo                           = new PictureBox();
			pbWarning                        = new PictureBox();
			labelMultiVPUNote                = new Label();
			labelMultiVPUMain3              = new Label();
			labelMultiVPUMain2              = new Label();
			labelMultiVPUMain1              = new Label();
			checkBoxMultiVPUFeature       = new CheckBox();


			MultiVPUSettingsGB.SuspendLayout();
			groupBoxSpecial.SuspendLayout();
			((ISupportInitialize)(pbInfo)).BeginInit();
			((ISupportInitialize)(pbWarning)).BeginInit();
			SuspendLayout();
			//
			// imageList
			//
			imageList.ImageStream          = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			imageList.TransparentColor     = Color.Transparent;
			imageList.Images.SetKeyName(0, "");
			imageList.Images.SetKeyName(1, "");
			//
			// MultiVPUSettingsGB
			//
			MultiVPUSettingsGB.Controls.Add(groupBoxSpecial);
			MultiVPUSettingsGB.Controls.Add(labelMultiVPUMain3);
			MultiVPUSettingsGB.Controls.Add(labelMultiVPUMain2);
			MultiVPUSettingsGB.Controls.Add(labelMultiVPUMain1);
			MultiVPUSettingsGB.Controls.Add(checkBoxMultiVPUFeature);
			MultiVPUSettingsGB.FlatStyle   = FlatStyle.System;
			resources.ApplyResources(MultiVPUSettingsGB, "MultiVPUSettingsGB");
			MultiVPUSettingsGB.Name        = "MultiVPUSettingsGB";
			MultiVPUSettingsGB.TabStop     = false;
			//
			// groupBoxSpecial
			//
			groupBoxSpecial.Controls.Add(labelMultiVPUNote01);
			groupBoxSpecial.Controls.Add(pbInfo);
			groupBoxSpecial.Controls.Add(pbWarning);
			groupBoxSpecial.Controls.Add(labelMultiVPUNote);
			groupBoxSpecial.FlatStyle   = FlatStyle.System;
			resources.ApplyResources(groupBoxSpecial, "groupBoxSpecial");
			groupBoxSpecial.Name        = "groupBoxSpecial";
			groupBoxSpecial.TabStop     = false;
			//
			// labelMultiVPUNote01
			//
			labelMultiVPUNote01.FlatStyle						= FlatStyle.System;
			resources.ApplyResources(labelMultiVPUNote01, "labelMultiVPUNote01");
			labelMultiVPUNote01.Name							= "labelMultiVPUNote01";
			//
			// pbInfo
			//
			resources.ApplyResources(pbInfo, "pbInfo");
			pbInfo.Name									 = "pbInfo";
			pbInfo.TabStop								 = false;
			//
			// pbWarning
			//
			resources.ApplyResources(pbWarning, "pbWarning");
			pbWarning.Name								 = "pbWarning";
			pbWarning.TabStop                             = false;
			//
			// labelMultiVPUNote
			//
			labelMultiVPUNote.FlatStyle						= FlatStyle.System;
			resources.ApplyResources(labelMultiVPUNote, "labelMultiVPUNote");
			labelMultiVPUNote.Name							= "labelMultiVPUNote";
			//
			// labelMultiVPUMain3
			//
			labelMultiVPUMain3.FlatStyle					= FlatStyle.System;
			resources.ApplyResources(labelMultiVPUMain3, "labelMultiVPUMain3");
			labelMultiVPUMain3.Name							= "labelMultiVPUMain3";
			//
			// labelMultiVPUMain2
			//
			labelMultiVPUMain2.FlatStyle					= FlatStyle.System;
			resources.ApplyResources(labelMultiVPUMain2, "labelMultiVPUMain2");
			labelMultiVPUMain2.Name							= "labelMultiVPUMain2";
			//
			// labelMultiVPUMain1
			//
			labelMultiVPUMain1.FlatStyle					= FlatStyle.System;
			resources.ApplyResources(labelMultiVPUMain1, "labelMultiVPUMain1");
			labelMultiVPUMain1.Name							= "labelMultiVPUMain1";
			//
			// checkBoxMultiVPUFeature
			//
			resources.ApplyResources(checkBoxMultiVPUFeature, "checkBoxMultiVPUFeature");
			checkBoxMultiVPUFeature.Name				 = "checkBoxMultiVPUFeature";			
			checkBoxMultiVPUFeature.Click += new EventHandler(checkBoxMultiVPUFeature_Click);
			//
			// GUI_MultiVPU
			//
			resources.ApplyResources(this, "$this");
			AutoScaleMode                                = AutoScaleMode.Dpi;
			Controls.Add(MultiVPUSettingsGB);
			Name                                        = "GUI_MultiVPU";			

			MultiVPUSettingsGB.ResumeLayout(false);
			groupBoxSpecial.ResumeLayout(false);
			((ISupportInitialize)(pbInfo)).EndInit();
			((ISupportInitialize)(pbWarning)).EndInit();		
			ResumeLayout(false);
		}

		/// <summary>
		/// Designer-owned container; Dispose releases it and the image list created inside it.
		/// </summary>
		private IContainer components;
		private ImageList imageList;
		private GroupBox MultiVPUSettingsGB;
		private CheckBox checkBoxMultiVPUFeature;
		private Label labelMultiVPUMain1;
		private Label labelMultiVPUMain2;
		private Label labelMultiVPUMain3;
		private GroupBox groupBoxSpecial;
		private Label labelMultiVPUNote;
		private PictureBox pbWarning;
		private PictureBox pbInfo;
		private Label labelMultiVPUNote01;
		#endregion Windows Form Designer generated code
		#region IDBForm interface

		/// <summary>
		/// Binds the page to an aspect. Order matters: the aspect and caste chain is resolved and a
		/// refresh is requested before the control is shown and subscribed, so later value changes
		/// find S_ and the caste fields set.
		/// </summary>
		public void Show(IDBTreePage pageToShow)
		{
			if (null == pageToShow)
			{
				LogMessages.ReportNullArgumentAndThrowException("pageToShow");
			}

			// The tooltip is attached only when both the shared form and the string holder exist.
			StringHolder myStringHolder = (StringHolder)DB_MultiVPU2.StringHolder_;

			if ((null != DBUI.IDBForm) && (null != myStringHolder))
			{
				IDBForm_.AddToolTip(checkBoxMultiVPUFeature, myStringHolder.lblstrTTMultiVPUFeature.Text);
			}

			IDBAspect_ = pageToShow.IDBAspect;
			SGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste;
			ICaste_ = SGraphicsCaste_.ICaste;

			// May stay null when the aspect is another type; later calls check it before use.
			IMultiVPU2Aspect_ = IDBAspect_.SAspect.IAspect as IMultiVPU2Aspect;

			if (null != IMultiVPU2Aspect_)
			{
				IMultiVPU2Aspect_.requestRefreshNow();
			}

			Show();
			// Connecting while Showing_ is already true goes to the error path in DBAspectConnect,
			// so each Show must be paired with a Hide.
			DBAspectConnect(IDBAspect_);
		}

		public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
		{
			Show(pageToShow);
		}

		/// <summary>
		/// Unbinds through Reset after the disposed and null checks; the page argument is only
		/// validated.
		/// </summary>
		public void Hide(IDBTreePage pageToHide)
		{
			if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }  

			if (null == pageToHide)
			{
				LogMessages.ReportNullArgumentAndThrowException("pageToHide");
			}

			Reset();
		}

		public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
		{
			Hide(pageToHide);
		}

		/// <summary>
		/// Only the disposed check runs here; this page has no defaults to restore.
		/// </summary>
		public void SetDefaults()
		{
			if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }  
		}

		/// <summary>
		/// Always reports that no default view is available.
		/// </summary>
		public bool ShowDefault()
		{
			return false;
		}
		#endregion IDBForm interface

		#region GUI

        /// <summary>
        /// Redraws the controls from S_. The Populating_ flag is set while controls are written, so
        /// the click handler ignores clicks in that window. Any exception is logged, not rethrown.
        /// </summary>
        private void Populate()
        {
            try
            {
                if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }

                StringHolder myStringHolder = (StringHolder)DB_MultiVPU2.StringHolder_;

                // The !Populating_ test keeps a nested call from drawing on top of a running one.
                if ((null != DBUI.IDBForm) && (null != myStringHolder) && !(Populating_))
                {
                    bool isVistaOrAbove = false;

                    IGraphicsCaste myIGraphicsCaste = ICaste_ as IGraphicsCaste;

                    if (null != myIGraphicsCaste)
                    {
                        isVistaOrAbove = myIGraphicsCaste.IsOSTypeVistaOrAbove();
                    }

                    // Visibility and enabled state come straight from the aspect, and the box
                    // shows the requested status, not the current one.
                    checkBoxMultiVPUFeature_V = S_.MultiVPU2.VisibleToPRIRETIA;
                    Populating_ = true;
                    checkBoxMultiVPUFeature.Enabled = S_.MultiVPU2.Active;

                    MultiVPU2Info myRequestedMultiVPUInfo = S_.MultiVPU2.Control.Requested;

                    checkBoxMultiVPUFeature.Checked = myRequestedMultiVPUInfo.Status;
                    // Cleared first so each branch below sets the note text fresh.
                    labelMultiVPUNote.Text = "";

                    bool isWarningShown = false;

                    // Flag test: a branch matches only when every bit of the constant is set in
                    // MVPUState. For example a constant of 0x4 against a state of 0x6 gives 0x6 &
                    // 0x4 = 0x4, a match; against 0x2 it gives 0, no match.
                    if (SMultiVPU2.MVPUSTATE_3DACTIVE == (SMultiVPU2.MVPUSTATE_3DACTIVE & S_.MVPUState))
                    {
                        groupBoxSpecial.Visible = true;
                        pbInfo.Visible = false;
                        pbWarning.Visible = true;
                        labelMultiVPUNote.Text = myStringHolder.lblstrWarning_3DACTIVE.Text;
                        isWarningShown = true;
                    }
                    else if (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED == (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED & S_.MVPUState))
                    {
                        groupBoxSpecial.Visible = true;
                        pbInfo.Visible = false;
                        pbWarning.Visible = true;
                        labelMultiVPUNote.Text = myStringHolder.lblstrWarning_PEERTOPEERFAIL.Text;
                        isWarningShown = true;
                    }
                    else if (SMultiVPU2.MVPUSTATE_ERRORGETTINGSTATUS == (SMultiVPU2.MVPUSTATE_ERRORGETTINGSTATUS & S_.MVPUState))
                    {
                        groupBoxSpecial.Visible = true;
                        pbInfo.Visible = false;
                        pbWarning.Visible = true;
                        labelMultiVPUNote.Text = myStringHolder.lblstrWarning_ERRORGETTINGSTATUS.Text;
                        isWarningShown = true;
                    }
                    else
                    {
                        // Downgraded states are checked only when IsOSTypeVistaOrAbove is false.
                        // They show the info icon only when the requested status is off. If it is
                        // on, isWarningShown stays false and the OK note below is shown instead.
                        if (   !isVistaOrAbove
                            && (   (SMultiVPU2.MVPUSTATE_MEMISDOWNGRADED == (SMultiVPU2.MVPUSTATE_MEMISDOWNGRADED & S_.MVPUState))
                                || (SMultiVPU2.MVPUSTATE_PIPESDOWNGRADED == (SMultiVPU2.MVPUSTATE_PIPESDOWNGRADED & S_.MVPUState))
                                || (SMultiVPU2.CIMVPUSTATE_MEMBANKSDOWNGRADED == (SMultiVPU2.CIMVPUSTATE_MEMBANKSDOWNGRADED & S_.MVPUState))
                                || (SMultiVPU2.MVPUSTATE_VISMEMISDOWNGRADED == (SMultiVPU2.MVPUSTATE_VISMEMISDOWNGRADED & S_.MVPUState))
                                || (SMultiVPU2.CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED == (SMultiVPU2.CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED & S_.MVPUState))
                               )
                           )
                        {
                            if (!myRequestedMultiVPUInfo.Status)
                            {
                                groupBoxSpecial.Visible = true;
                                pbInfo.Visible = true;
                                pbWarning.Visible = false;
                                labelMultiVPUNote.Text = myStringHolder.lblstrWarning_MEMISDOWNGRADED.Text;
                                isWarningShown = true;
                            }
                        }
                        else if (   !isVistaOrAbove
                                 && (   (SMultiVPU2.MVPUSTATE_DOWNGRADEMEM == (SMultiVPU2.MVPUSTATE_DOWNGRADEMEM & S_.MVPUState))
                                     || (SMultiVPU2.MVPUSTATE_DOWNGRADEPIPES == (SMultiVPU2.MVPUSTATE_DOWNGRADEPIPES & S_.MVPUState))
                                     || (SMultiVPU2.CIMVPUSTATE_DOWNGRADEMEMBANKS == (SMultiVPU2.CIMVPUSTATE_DOWNGRADEMEMBANKS & S_.MVPUState))
                                     || (SMultiVPU2.MVPUSTATE_DOWNGRADEVISMEM == (SMultiVPU2.MVPUSTATE_DOWNGRADEVISMEM & S_.MVPUState))
                                     || (SMultiVPU2.CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED == (SMultiVPU2.CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED & S_.MVPUState))
                                    )
                                )
                        {
                            groupBoxSpecial.Visible = true;
                            pbInfo.Visible = true;
                            pbWarning.Visible = false;
                            labelMultiVPUNote.Text = myStringHolder.lblstrWarning_DOWNGRADEMEM.Text;
                            isWarningShown = true;
                        }
                        else if (SMultiVPU2.MVPUSTATE_LESSTHAN8LANE_MASTER == (SMultiVPU2.MVPUSTATE_LESSTHAN8LANE_MASTER & S_.MVPUState))
                        {
                            if (myRequestedMultiVPUInfo.Status)
                            {
                                groupBoxSpecial.Visible = true;
                                pbInfo.Visible = true;
                                pbWarning.Visible = false;
                                labelMultiVPUNote.Text = myStringHolder.lblstrWarning_LESSTHAN8LANEMASTER.Text;
                                isWarningShown = true;
                            }
                        }
                        else if (SMultiVPU2.MVPUSTATE_LESSTHAN8LANE_SLAVE == (SMultiVPU2.MVPUSTATE_LESSTHAN8LANE_SLAVE & S_.MVPUState))
                        {
                            if (myRequestedMultiVPUInfo.Status)
                            {
                                groupBoxSpecial.Visible = true;
                                pbInfo.Visible = true;
                                pbWarning.Visible = false;
                                labelMultiVPUNote.Text = myStringHolder.lblstrWarning_LESSTHAN8LANESLAVE.Text;
                                isWarningShown = true;
                            }
                        }
                    }

                    // Fallback when no branch set a note: requested on shows the OK text with the
                    // info icon, requested off hides the whole group box.
                    if (!isWarningShown)
                    {
                        if (myRequestedMultiVPUInfo.Status)
                        {
                            groupBoxSpecial.Visible = true;
                            labelMultiVPUNote.Text = myStringHolder.lblstrWarning_OK.Text;
                            pbInfo.Visible = true;
                            pbWarning.Visible = false;
                        }
                        else
                        {
                            groupBoxSpecial.Visible = false;
                            labelMultiVPUNote.Text = "";
                            pbInfo.Visible = false;
                            pbWarning.Visible = false;

                        }
                    }
                    Populating_ = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
		#endregion GUI

		#region IDBAspect interface handlers

		/// <summary>
		/// Marks the page as showing and subscribes to value changes; a second connect without a
		/// disconnect takes the error path instead.
		/// </summary>
		private void DBAspectConnect(IDBAspect myIDBAspect)
		{
			if (!(Showing_))
			{
				Showing_ = true;
				myIDBAspect.ValueChanges += MyNotifyAspectValueChanges_;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}

		/// <summary>
		/// Reverses DBAspectConnect by removing the same delegate from the given aspect.
		/// </summary>
		private void DBAspectDisconnect(IDBAspect myIDBAspect)
		{
			if (Showing_)
			{
				Showing_ = false;
				myIDBAspect.ValueChanges -= MyNotifyAspectValueChanges_;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}
		#endregion IDBAspect interface handlers
		#region Event Handlers
		/// <summary>
		/// Called by the aspect on each value change. S_ is replaced even while hidden, but
		/// controls are redrawn only while the page is showing.
		/// </summary>
		private void AspectValueChanges(SCCAA newSCCAA)
		{
			SAspect newSAspect = newSCCAA as SAspect;

			if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }  

			if (null == newSAspect)
			{
				LogMessages.ReportNullArgumentAndThrowException("newSAspect");
			}

            S_ = newSAspect as SMultiVPU2;

			if (Showing_)
			{
				Populate();
			}
		}

		/// <summary>
		/// Reads the stored "hide warning" choice; on any exception it is logged and false is
		/// returned, so the warning is shown again.
		/// </summary>
		internal bool ReadMultiVPUDismissableWarning()
		{
			bool hideWarning = false;

			try
			{
				hideWarning = Settings.ReadDismissable(DismissableRegistryLocation_, HideMultiVPUWarning);
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}

			return hideWarning;
		}

		/// <summary>
		/// Stores the "hide warning" choice; a failure is only logged.
		/// </summary>
		internal void WriteMultiVPUDismissableWarning(bool hideWarning)
		{
			try
			{
				Settings.WriteDismissable(DismissableRegistryLocation_, HideMultiVPUWarning, hideWarning);
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}

		/// <summary>
		/// Wraps the checkbox's Visible property so Populate can set it from the aspect's
		/// VisibleToPRIRETIA value.
		/// </summary>
		private bool checkBoxMultiVPUFeature_V
		{
			get
			{
				return checkBoxMultiVPUFeature.Visible;
			}
			set
			{
				checkBoxMultiVPUFeature.Visible = value;
			}
		}

		/// <summary>
		/// Handles a user toggle of the checkbox. The new Checked value picks the enable or disable
		/// path. A dialog result other than Yes, or No in the disable reboot case, calls Populate,
		/// which puts the checkbox back to the requested status. Accepted changes are written with
		/// Put and then applied on the caste component.
		/// </summary>
		private void checkBoxMultiVPUFeature_Click(object sender, EventArgs e)
		{
			bool enable = true;
			int  state  = 0;

			if (Disposed_) { throw new ObjectDisposedException(FORM_NAME); }  

            try
			{
                bool isVistaOrAbove = false;

                IGraphicsCaste myIGraphicsCaste = ICaste_ as IGraphicsCaste;

                if (null != myIGraphicsCaste)
                {
                    isVistaOrAbove = myIGraphicsCaste.IsOSTypeVistaOrAbove();
                }

                // Clicks that arrive while Populate is writing the controls are ignored.
                if (!Populating_)
				{
					DialogResult dlgResult = DialogResult.Yes;

					// Any earlier uncommitted request is dropped by copying the current setting
					// over it before a new one is built.
					S_.MultiVPU2.Control.Requested = S_.MultiVPU2.Control.Current;

					HideWarning_ = ReadMultiVPUDismissableWarning();

					// handling the case for dual CF with Master and Slave card.
					bool newStatus = checkBoxMultiVPUFeature.Checked;
						
					// enable is always true, so this branch is taken when the checkbox has just
					// become checked.
					if (enable == newStatus)  // Warning Dialog when enabling
					{
                        // Enabling needs at least one slave; with an empty SlavesList the checkbox
                        // is just reverted.
                        if (0 < S_.SlavesList.Length)
					    {
                            // show dialog for selecting tough cards
                            int slaveListIndex = 0;

                            // Returns a position in SlavesList, not a slave value; the element at
                            // that position is what gets stored as CurrentSlaveIndex below.
                            slaveListIndex = GetSlaveListIndexFromUserSelection();

                            state = GetStateWithSlaveIndex(S_.SlavesList[slaveListIndex]);

							// The reboot dialog is shown only when IsOSTypeVistaOrAbove is false,
							// peer-to-peer has not failed, and at least one downgrade flag is set
							// for the chosen slave.
							if (   !isVistaOrAbove
								&& (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED != (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED & state))
								&& (   (SMultiVPU2.MVPUSTATE_DOWNGRADEMEM == (SMultiVPU2.MVPUSTATE_DOWNGRADEMEM & state))
									|| (SMultiVPU2.MVPUSTATE_DOWNGRADEPIPES == (SMultiVPU2.MVPUSTATE_DOWNGRADEPIPES & state))
									|| (SMultiVPU2.CIMVPUSTATE_DOWNGRADEMEMBANKS == (SMultiVPU2.CIMVPUSTATE_DOWNGRADEMEMBANKS & state))
									|| (SMultiVPU2.MVPUSTATE_DOWNGRADEVISMEM == (SMultiVPU2.MVPUSTATE_DOWNGRADEVISMEM & state))
									|| (SMultiVPU2.CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED == (SMultiVPU2.CIMVPUSTATE_ENABLE_CF_REBOOT_REQUIRED & state))
								   )
								)
							{
                                // Reboot - this is never vista
								MultiVPUGeneralWarningEnableDlg_Reboot myRebootDlg = new MultiVPUGeneralWarningEnableDlg_Reboot();
								
								myRebootDlg.ShowDialog(this);
								dlgResult = myRebootDlg.DialogResult;

								if (DialogResult.Yes == dlgResult)
								{
									// register reboot
									Reboot_Register();

									// Issued only on the reboot path, after the reboot is
									// registered and before the request is committed below.
									IMultiVPU2Aspect_.requestNoRefreshApply();
								}
							}
							else if (   !HideWarning_
									 && (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED != (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED & state)))
							{
								MultiVPUGeneralWarningEnableDlg myWarningDlg = new MultiVPUGeneralWarningEnableDlg(HideWarning_);
								myWarningDlg.ShowDialog(this);
								dlgResult = myWarningDlg.DialogResult;

								HideWarning_ = myWarningDlg.hideWarning;

								// The dialog's "hide" choice is saved whether or not the user
								// confirmed.
								WriteMultiVPUDismissableWarning(HideWarning_);
							}

							// end checks

							if (DialogResult.Yes != dlgResult)
							{
                                Populate();
							}
							else
							{
								// Requested is read into a local, changed, and assigned back as a
								// whole rather than changed in place.
								MultiVPU2Info myControl;

								myControl = S_.MultiVPU2.Control.Requested;

								myControl.Status = true;
								myControl.CurrentSlaveIndex = S_.SlavesList[slaveListIndex];
								S_.MultiVPU2.Control.Requested = myControl;

								S_.IAspect.Put(S_);

								// Apply
								SGraphicsCaste_.IComponent.Apply();
							}
						}
						else
						{
							Populate(); // return back to original state
						}
					}
					else
					{
						// Disabling looks up the state for the slave in the current request, not
						// for a newly chosen one.
						state = GetStateWithSlaveIndex(S_.MultiVPU2.Control.Requested.CurrentSlaveIndex);

						if (   !isVistaOrAbove
							&& (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED != (SMultiVPU2.MVPUSTATE_PEERTOPEERFAILED & state))
							&& (   (SMultiVPU2.MVPUSTATE_MEMISDOWNGRADED == (SMultiVPU2.MVPUSTATE_MEMISDOWNGRADED & state))
								|| (SMultiVPU2.MVPUSTATE_PIPESDOWNGRADED == (SMultiVPU2.MVPUSTATE_PIPESDOWNGRADED & state))
								|| (SMultiVPU2.CIMVPUSTATE_MEMBANKSDOWNGRADED == (SMultiVPU2.CIMVPUSTATE_MEMBANKSDOWNGRADED & state))
								|| (SMultiVPU2.MVPUSTATE_VISMEMISDOWNGRADED == (SMultiVPU2.MVPUSTATE_VISMEMISDOWNGRADED & state))
								|| (SMultiVPU2.CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED == (SMultiVPU2.CIMVPUSTATE_DISABLE_CF_REBOOT_REQUIRED & state))
							   )
							)
						{
							MultiVPUGeneralWarningDisableDlg_Reboot myRebootDlg = new MultiVPUGeneralWarningDisableDlg_Reboot();

							myRebootDlg.ShowDialog(this);
							dlgResult = myRebootDlg.DialogResult;

							// The disable reboot dialog has three outcomes: Yes commits and
							// registers a reboot, No commits without one, and anything else
							// reverts the checkbox.
							if(DialogResult.Yes == dlgResult)
							{
								MultiVPU2Info myControl;

								myControl = S_.MultiVPU2.Control.Requested;
								myControl.Status = false;						
								S_.MultiVPU2.Control.Requested = myControl;

								// Put comes before Reboot_Register and Apply, so the reboot
								// handler is already attached to RebootAfterComponentUpdated when
								// Apply runs.
								S_.IAspect.Put(S_);

								// register reboot
								Reboot_Register();

								// Apply
								SGraphicsCaste_.IComponent.Apply();
							}
							else if(DialogResult.No == dlgResult)
							{
								MultiVPU2Info myControl;

								myControl = S_.MultiVPU2.Control.Requested;
								myControl.Status = false;								
								S_.MultiVPU2.Control.Requested = myControl;

								S_.IAspect.Put(S_);

								// Apply
								SGraphicsCaste_.IComponent.Apply();
							}
							else
							{
								Populate();
							}
						}
						else
						{
							// When the warning was dismissed earlier, dlgResult stays Yes and the
							// disable is committed straight away.
							if (!HideWarning_)
							{
								MultiVPUGeneralWarningDisableDlg myWarningDlg = new MultiVPUGeneralWarningDisableDlg(HideWarning_);
								myWarningDlg.ShowDialog(this);
								dlgResult = myWarningDlg.DialogResult;

								HideWarning_ = myWarningDlg.hideWarning;

								WriteMultiVPUDismissableWarning(HideWarning_);
							}
                            
							if (DialogResult.Yes != dlgResult)
							{
								Populate();
							}
							else
							{
								MultiVPU2Info myControl;

								myControl = S_.MultiVPU2.Control.Requested;
								myControl.Status = false;						
								S_.MultiVPU2.Control.Requested = myControl;

								S_.IAspect.Put(S_);

								// Apply
								SGraphicsCaste_.IComponent.Apply();
							}
						}
					}
                }
			}
			catch (Exception ex)
			{
				LogMessages.Exception(ex);
			}
		}
		#endregion Event Handlers
		#region Utilities
        /// <summary>
        /// Finds the position of the requested slave in SlavesList, defaulting to 0 when it is
        /// absent. Only with more than one slave does it ask the user. For example, slaves [3, 5]
        /// with the requested slave 5 start the list at position 1. A Yes answer replaces that
        /// position with the dialog's index; any other answer keeps it.
        /// </summary>
        private int GetSlaveListIndexFromUserSelection()
        {
            int index = 0;

            // set index to current one to list box
            int currentSlaveIndex = 0;

            for (index = 0; index < S_.SlavesList.Length; ++index)
            {
                if (S_.MultiVPU2.Control.Requested.CurrentSlaveIndex == S_.SlavesList[index])
                {
                    currentSlaveIndex = index;
                    break;
                }
            }

            // if we really have many
            if (1 < S_.SlavesList.Length)
            {
                List<string> myCardNames = new List<string>();

                for (index = 0; index < S_.SlavesList.Length; ++index)
                {
                    // Each entry is labelled with the adapter's Index plus one, so Index 0 with
                    // name "X" becomes "1. X"; slaves whose adapter lookup returns null are left
                    // out of the list.
                    SAdapter myAdapter = ICaste_.GetSAdapter(S_.SlavesList[index]);

                    if (null != myAdapter)
                    {
                        int indexPlusOne = myAdapter.Index + 1;
                        string nameTxt = indexPlusOne + ". " + myAdapter.FriendlyName;

                        myCardNames.Add(nameTxt);
                    }
                }

                DialogResult dlgResult = DialogResult.Yes;

                MultiVPUAdvanceWarningEnableDlg myAdvanceWarningDlg = new MultiVPUAdvanceWarningEnableDlg(myCardNames, currentSlaveIndex);

                myAdvanceWarningDlg.ShowDialog(this);
                dlgResult = myAdvanceWarningDlg.DialogResult;

                if (DialogResult.Yes == dlgResult)
                {
                    currentSlaveIndex = myAdvanceWarningDlg.index;
                }
            }

            return currentSlaveIndex;
        }

        /// <summary>
        /// Returns 0 when no aspect interface is bound, and then every flag test with a nonzero
        /// constant in the click handler fails.
        /// </summary>
        private int GetStateWithSlaveIndex(int slaveIndex)
        {
            int state = 0;

            if (null != IMultiVPU2Aspect_)
            {
                state = IMultiVPU2Aspect_.GetMVPUStateInfo(slaveIndex);
            }

            return state;
        }

		#region Reboot
        /// <summary>
        /// Static, so one pending reboot registration is shared by every instance of this page.
        /// </summary>
        private static RequestRebootDialog RequestRebootDialog_ = null;
        /// <summary>
        /// Subscribes a new handler to the form's RebootAfterComponentUpdated event and remembers
        /// it so it can be removed later.
        /// </summary>
        private static void Reboot_Register()
        {
            RequestRebootDialog_ = new RequestRebootDialog(Reboot_Event);
            DBUI.IDBForm.RebootAfterComponentUpdated += RequestRebootDialog_;
        }

         /// <summary>
         /// Removes its own subscription and clears the field, so each registration runs at most
         /// once, then asks for an operating system reboot.
         /// </summary>
         private static RebootAction Reboot_Event(
        )
        {	
			DBUI.IDBForm.RebootAfterComponentUpdated -= RequestRebootDialog_;

            RequestRebootDialog_ = null;

            return RebootAction.WindowsReboot;
        }
		#endregion Reboot
		#endregion Utilities
		#region Data
		/// <summary>
		/// First element of the DismissableRegistryLocation_ path.
		/// </summary>
		private static readonly string Dashboard_Name = "Dashboard";

		private static readonly string HideMultiVPUWarning = "HideMultiVPUWarning";
		/// <summary>
		/// Object name passed to every ObjectDisposedException thrown here.
		/// </summary>
		private static readonly string FORM_NAME     = "GUI_MultiVPU";

		private IDBAspect IDBAspect_;

		private NotifyCCAA MyNotifyAspectValueChanges_;		
		private IDBForm       IDBForm_;

		/// <summary>
		/// True from DBAspectConnect until DBAspectDisconnect; it guards both the subscription and
		/// redraws.
		/// </summary>
		private bool Showing_;
		private bool Populating_;

		/// <summary>
		/// Latest aspect value from AspectValueChanges; Populate and the click handler read and
		/// change it.
		/// </summary>
		private SMultiVPU2 S_;
		private SGraphicsCaste SGraphicsCaste_;

		private ICaste ICaste_;

		/// <summary>
		/// Reloaded from settings at each click, then replaced by the dialog's choice.
		/// </summary>
		private bool HideWarning_;

		private string[] DismissableRegistryLocation_;
		private bool Disposed_;

		/// <summary>
		/// Set in Show and kept after Reset; it is used for refresh and apply requests and for
		/// state lookups.
		/// </summary>
		private IMultiVPU2Aspect IMultiVPU2Aspect_;
		#endregion Data
	}
}
