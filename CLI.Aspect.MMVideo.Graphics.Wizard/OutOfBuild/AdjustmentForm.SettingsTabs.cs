/*
 * A tabbed user control for the adjustments step, with an adjustments page and a video page that
 * contains a graphics settings control. Each Populate overload does nothing until ctl_Adjust has a
 * window handle, moves the work to the UI thread with Invoke when needed, and shows thread
 * exceptions in a message box while filling. The SMMVideo overload records the snapshot that
 * GetSaspect later copies; the sub-controls write their values into that copy, which is then
 * marked as a wizard change. Destroy drops the aspect references and resets the selected tab
 * between shows.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard
{
    public class AdjustmentForm : System.Windows.Forms.UserControl
    {
		private System.ComponentModel.Container components = null;
        /// <summary>
        /// Graphics for the whole screen, since FromHwnd gets a zero handle. It is held for the
        /// control's life and disposed in Dispose.
        /// </summary>
        public System.Drawing.Graphics hDC;

        /// <summary>
        /// Set only by PopulateInternal(SMMVideo); it stays null until that overload has run, and
        /// GetSaspect copies it.
        /// </summary>
        private SMMVideo s;

        IWZAspect iWZAspect;

        AspectCallback aspectCapability;

        private StringHolder s2;

        /// <summary>
        /// The setter updates both the video page and the settings control; the getter reads from
        /// the video page only.
        /// </summary>
        public string DeviceString
        {
            get
            {
                return this.ctl_MMVideoAdujst.DeviceString;
            }
            set
            {
                this.ctl_MMVideoAdujst.DeviceString = value;
                this.ctl_Settings.DeviceString = value;
            }
        }

		public AdjustmentForm(IWZAspect iWZAspect, StringHolder s)
        {
            InitializeComponent();
            
            this.iWZAspect = iWZAspect;
            this.aspectCapability = iWZAspect.AspectCapability;

            s2 = s;
            

            hDC = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);

            //Overriding...
            ctl_Adjust.BackColor = Color.White;
            ctl_MMVideoAdujst.BackColor = Color.White;
            this.SizeChanged += new System.EventHandler(this.AdjustmentForm_SizeChanged);
        }

        /// <summary>
        /// Repaints both pages and the control after a resize.
        /// </summary>
        private void AdjustmentForm_SizeChanged(object sender, System.EventArgs e)
        {
            ctl_Adjust.Refresh();
            ctl_MMVideoAdujst.Refresh();
            this.Refresh();
        }
        /// <summary>
        /// Selecting the adjustments page here means the next show opens on it.
        /// </summary>
        public void Destroy()
        {
            this.iWZAspect = null;
            this.aspectCapability = null;
            this.settingsTabCtl.SelectedTab = this.ctl_Adjust.tpAdjustments;//need to reset it first time.
            this.ctl_Settings.Deinitialize();
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
            // Disposed whatever the value of disposing, because it is created in every constructor
            // call.
            hDC.Dispose();
			base.Dispose( disposing );
		}
        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustmentForm));
            this.settingsTabCtl = new System.Windows.Forms.TabControl();
            this.ctl_Adjust = new VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard.Video_Adjustments();
            this.ctl_MMVideoAdujst = new VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard.MMVideoAdjustment();
            this.ctl_Settings = new VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard.GraphicsSettingsTab();
            this.settingsTabCtl.SuspendLayout();
            this.ctl_Adjust.SuspendLayout();
            this.ctl_MMVideoAdujst.SuspendLayout();
            this.SuspendLayout();
            // 
            // settingsTabCtl
            // 
            this.settingsTabCtl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            resources.ApplyResources(this.settingsTabCtl, "settingsTabCtl");
            this.settingsTabCtl.Controls.Add(this.ctl_Adjust.tpAdjustments);
            this.settingsTabCtl.Controls.Add(this.ctl_MMVideoAdujst.tpMMVideo);
            this.settingsTabCtl.Name = "settingsTabCtl";
            this.settingsTabCtl.SelectedIndex = 0;
            // 
            // ctl_Adjust
            // 
            this.ctl_MMVideoAdujst.SetAxisFulLRange = false;
            this.ctl_Adjust.BackColor = System.Drawing.Color.White;
            this.ctl_Adjust.BrightnessOverlay.Offset = new System.Drawing.Point(0, 0);
            this.ctl_Adjust.BrightnessOverlay.Visible = false;
            this.ctl_Adjust.BrightnessOverlay.ZoomFactor = 1.5F;
            this.ctl_Adjust.DeviceString = null;
            resources.ApplyResources(this.ctl_Adjust, "ctl_Adjust");
            this.ctl_Adjust.GammaOverlay.Offset = new System.Drawing.Point(0, 0);
            this.ctl_Adjust.GammaOverlay.Visible = false;
            this.ctl_Adjust.GammaOverlay.ZoomFactor = 1.5F;
            this.ctl_Adjust.Name = "ctl_Adjust";
            // 
            // ctl_MMVideoAdujst
            // 
            this.ctl_MMVideoAdujst.BackColor = System.Drawing.Color.White;
            this.ctl_MMVideoAdujst.Controls.Add(this.ctl_Settings);
            this.ctl_MMVideoAdujst.DeviceString = null;
            resources.ApplyResources(this.ctl_MMVideoAdujst, "ctl_MMVideoAdujst");
            this.ctl_MMVideoAdujst.Name = "ctl_MMVideoAdujst";
            // 
            // ctl_Settings
            // 
            this.ctl_Settings.CurrentGraphicsSettingsTask = VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared.GraphicsSettingsTask.SettingLoading;
            this.ctl_Settings.DeviceString = null;
            resources.ApplyResources(this.ctl_Settings, "ctl_Settings");
            this.ctl_Settings.Name = "ctl_Settings";
            // 
            // AdjustmentForm
            // 
            this.Controls.Add(this.settingsTabCtl);
            resources.ApplyResources(this, "$this");
            this.Name = "AdjustmentForm";
            this.settingsTabCtl.ResumeLayout(false);
            this.ctl_Adjust.ResumeLayout(false);
            this.ctl_MMVideoAdujst.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Does nothing for a non-SMMVideo value or before ctl_Adjust has a handle; the snapshot is
        /// not recorded in either case. Off the UI thread, InitializeTimer runs first, which also
        /// rereads the block duration. The unsubscribe works with a new delegate instance because
        /// delegates with the same target and method compare equal.
        /// </summary>
        public void Populate(SAspect sAspect)
        {
            SMMVideo s = sAspect as SMMVideo;
            if (s != null)
            {
                if (this.ctl_Adjust.IsHandleCreated)
                {
                    ExceptionHandling.BlockThreadException += new ExceptionHandling.ThreadExceptionHandler(this.BlockThreadExceptionHandler);
                    if (this.InvokeRequired)
                    {
                        if (this.iWZAspect != null && this.iWZAspect is WZ_MMVideo)
                        {
                            (this.iWZAspect as WZ_MMVideo).InitializeTimer();
                        }

                        object[] inv = new object[1];
                        inv[0] = s;

                        this.Invoke(new HandleSAspect(PopulateInternal), inv);
                    }
                    else
                    {
                        this.PopulateInternal(s);
                    }
                    ExceptionHandling.BlockThreadException -= new ExceptionHandling.ThreadExceptionHandler(this.BlockThreadExceptionHandler);
                }
            }
        }

        /// <summary>
        /// Fills both pages from the aspect without recording a snapshot. It then reloads the
        /// settings control and restyles the tabs, on the UI thread when needed.
        /// </summary>
        public void Populate(IWZAspect iWZAspect, bool isInjectedProperties)
        {
            if (null != iWZAspect)
            {
                if (this.ctl_Adjust.IsHandleCreated)
                {
                    ExceptionHandling.BlockThreadException += new ExceptionHandling.ThreadExceptionHandler(this.BlockThreadExceptionHandler);
                    if (this.InvokeRequired)
                    {
                        if (this.iWZAspect != null && this.iWZAspect is WZ_MMVideo)
                        {
                            (this.iWZAspect as WZ_MMVideo).InitializeTimer();
                        }

                        object[] inv = new object[1];
                        inv[0] = iWZAspect;

                        this.Invoke(new HandleIWZAspect(PopulateInternal), inv);
                    }
                    else
                    {
                        this.PopulateInternal(iWZAspect);
                    }

                    MethodInvoker reload = delegate
                    {
                        //reload settings.
                        if (this.ctl_Settings != null)
                        {
                            this.ctl_Settings.InvalidateMainTabs();
                            this.ctl_Settings.Refresh();
                        }
                        
                        // The field is replaced with whatever SetTabStyle returns.
                        this.settingsTabCtl = this.ctl_MMVideoAdujst.SetTabStyle(iWZAspect, this.settingsTabCtl, isInjectedProperties);
                    };
                    if (this.InvokeRequired)
                    {
                        this.Invoke(reload);
                    }
                    else
                    {
                        reload();
                    }

                    ExceptionHandling.BlockThreadException -= new ExceptionHandling.ThreadExceptionHandler(this.BlockThreadExceptionHandler);
                }
            }
        }

        /// <summary>
        /// Saves the adjustment page first, so its settings are stored before the copy is made. The
        /// video page writes its values into the copy and is then destroyed. If no snapshot was
        /// recorded, Copy throws, the catch logs it, and null is returned.
        /// </summary>
        public SMMVideo GetSaspect
        {
            get
            {
                SMMVideo sResults = null;

                ctl_Adjust.SaveAdjustmentSettings();

                try
                {
                    sResults = s.Copy() as SMMVideo;
                    if(sResults != null)
                    {
                        MMVideoAdjustment mmVideoAdujst = this.ctl_MMVideoAdujst;
                        if (null != mmVideoAdujst)
                        {
                            mmVideoAdujst.CollectUpdate(sResults);
                            mmVideoAdujst.Destroy();
                        }

                        // Only a snapshot that came from the runtime is accepted; it is marked as
                        // a wizard change.
                        if (s.Source == SAspectSource.Runtime)
                        {
                            sResults.Source = SAspectSource.Wizard;
                        }
                        else
                        {
                            LogMessages.ReportErrorAndThrowException("Invalid SAspectSource");
                        }
                    }

                    //clear adjustment app settings
                    ctl_Settings.AbandonCollectionOnApplyAtEnd();


                }
                catch (Exception exp)
                {
                    LogMessages.Exception(exp);
                }

                return sResults;
            }
        }

        /// <summary>
        /// The snapshot is recorded after both pages have been filled from it.
        /// </summary>
        private void PopulateInternal(SMMVideo s)
        {
            this.ctl_Adjust.Populate(s);
            this.ctl_MMVideoAdujst.PopulateInternal(s);
            this.s = s;
        }

        private void PopulateInternal(IWZAspect iWZAspect)
        {
            this.ctl_Adjust.Populate(iWZAspect);
            this.ctl_MMVideoAdujst.Populate(iWZAspect);
        }

        /// <summary>
        /// Shows the exception message over this control.
        /// </summary>
        private void BlockThreadExceptionHandler(object sender, System.Exception exp)
        {
            LanletraMessageBox.Show(this, exp.Message);
        }

        #region NEW_UI_CONTROLS
        private System.Windows.Forms.TabControl settingsTabCtl;
        private GraphicsSettingsTab ctl_Settings;
        private MMVideoAdjustment ctl_MMVideoAdujst;
        private Video_Adjustments ctl_Adjust;
        #endregion

        #region VariousDelegates
        /// <summary>
        /// Delegate types for passing the overload-specific PopulateInternal to Invoke.
        /// </summary>
        private delegate void HandleSAspect(SMMVideo s);
        private delegate void HandleIWZAspect(IWZAspect iWZAspect);
        #endregion
    }
}
