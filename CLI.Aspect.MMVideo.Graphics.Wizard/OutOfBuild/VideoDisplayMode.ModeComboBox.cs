/*
 * User control for the display-mode step: a combo box offering normal, theater and stack-order
 * modes, with the item matching the aspect's current feature settings preselected. Each Populate
 * overload waits until both the group box and the combo box have handles, uses Invoke off the UI
 * thread, and shows thread exceptions in a message box while filling. Item texts come from this
 * control's resources when a positive int "Count" resource exists; otherwise they come from
 * StringHolder. Nothing changes unless both the theater and stack-order features exist and are
 * visible.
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
    public class VideoDisplayMode : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Recorded only by the SMMVideo Populate overload; GetSaspect copies it.
        /// </summary>
        private SMMVideo s;

        /// <summary>
        /// Rebuilt on each fill of the combo box.
        /// </summary>
        private ComponentResourceManager globalResoureManager;

        /// <summary>
        /// Cleared by Destroy between shows.
        /// </summary>
        public IWZAspect iWZAspect;

		public VideoDisplayMode(IWZAspect iWZAspect, StringHolder s)
        {
            InitializeComponent();
            this.iWZAspect = iWZAspect;
        }

        public void Destroy()
        {
            this.iWZAspect = null;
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
			base.Dispose( disposing );
		}

        #region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoDisplayMode));
            this.panelVideo = new System.Windows.Forms.Panel();
            this.groupBox_VideoDisplayMode = new System.Windows.Forms.GroupBox();
            this.lblDisplayMode = new System.Windows.Forms.Label();
            this.comboBoxVideoDisplayMode = new System.Windows.Forms.ComboBox();
            this.panelVideo.SuspendLayout();
            this.groupBox_VideoDisplayMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelVideo
            // 
            this.panelVideo.Controls.Add(this.groupBox_VideoDisplayMode);
            resources.ApplyResources(this.panelVideo, "panelVideo");
            this.panelVideo.Name = "panelVideo";
            // 
            // groupBox_VideoDisplayMode
            // 
            this.groupBox_VideoDisplayMode.Controls.Add(this.lblDisplayMode);
            this.groupBox_VideoDisplayMode.Controls.Add(this.comboBoxVideoDisplayMode);
            resources.ApplyResources(this.groupBox_VideoDisplayMode, "groupBox_VideoDisplayMode");
            this.groupBox_VideoDisplayMode.Name = "groupBox_VideoDisplayMode";
            this.groupBox_VideoDisplayMode.TabStop = false;
            // 
            // lblDisplayMode
            // 
            resources.ApplyResources(this.lblDisplayMode, "lblDisplayMode");
            this.lblDisplayMode.Name = "lblDisplayMode";
            // 
            // comboBoxVideoDisplayMode
            // 
            this.comboBoxVideoDisplayMode.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.comboBoxVideoDisplayMode, "comboBoxVideoDisplayMode");
            this.comboBoxVideoDisplayMode.Name = "comboBoxVideoDisplayMode";
            // 
            // VideoDisplayMode
            // 
            this.Controls.Add(this.panelVideo);
            resources.ApplyResources(this, "$this");
            this.Name = "VideoDisplayMode";
            this.panelVideo.ResumeLayout(false);
            this.groupBox_VideoDisplayMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private System.Windows.Forms.Panel panelVideo;
        private System.Windows.Forms.GroupBox groupBox_VideoDisplayMode;
        private System.Windows.Forms.Label lblDisplayMode;
        private System.Windows.Forms.ComboBox comboBoxVideoDisplayMode;

        /// <summary>
        /// Fills the combo box from the aspect without recording a snapshot.
        /// </summary>
        public void Populate(IWZAspect iWZAspect, bool isInjectedProperties)
        {
			if (null != iWZAspect)
			{
                if ((this.groupBox_VideoDisplayMode.IsHandleCreated) && (this.comboBoxVideoDisplayMode.IsHandleCreated))
				{
					ExceptionHandling.BlockThreadException += new ExceptionHandling.ThreadExceptionHandler(this.BlockThreadExceptionHandler);
					if(this.InvokeRequired)
					{
                        object[] inv = new object[1];
                        inv[0] = iWZAspect;

                        this.Invoke(new HandleIWZAspect(PopulateInternal_VideoMode), inv);
					}
					else
					{
						this.PopulateInternal_VideoMode(iWZAspect);
					}
					ExceptionHandling.BlockThreadException -= new ExceptionHandling.ThreadExceptionHandler(this.BlockThreadExceptionHandler);
				}
			}
        }

        /// <summary>
        /// Fills the combo box and records the snapshot; values of other types are ignored.
        /// </summary>
        public void Populate(SAspect sAspect)
        {
            SMMVideo s = sAspect as SMMVideo;
            if (null != s)
            {
                if ((this.groupBox_VideoDisplayMode.IsHandleCreated) && (this.comboBoxVideoDisplayMode.IsHandleCreated))
                {
                    ExceptionHandling.BlockThreadException += new ExceptionHandling.ThreadExceptionHandler(this.BlockThreadExceptionHandler);
                    if(this.InvokeRequired)
                    {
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
        /// Returns a copy of the recorded snapshot, marked as a wizard change when it came from the
        /// runtime. If no snapshot was recorded, Copy throws, the catch logs it, and null is
        /// returned.
        /// </summary>
        public SMMVideo GetSaspect()
        {
            SMMVideo sResults = null;
            try
            {
                sResults = s.Copy() as SMMVideo;    
                if (null != sResults)
                {
                    if (s.Source == SAspectSource.Runtime)
                    {
                        sResults.Source = SAspectSource.Wizard;
                    }
                    else
                    {
                         LogMessages.ReportErrorAndThrowException("Invalid SAspectSource");
                    }
                }
            }
            catch(Exception exp)
            {
                 LogMessages.Exception(exp);
            }
            return sResults;
        }

        private void PopulateInternal(SMMVideo s)
        {
            this.PopulateVideoDisplayMode(s, true);
            this.s = s;
        }

        private void PopulateInternal_VideoMode(IWZAspect iWZAspect)
        {
            SMMVideo sMMVideo;
            // A WZAspect supplies its own settings snapshot; any other value goes through the
            // SMMVideo cast.
            if (iWZAspect is WZAspect)
            {
                sMMVideo = (iWZAspect as WZAspect).SAspect as SMMVideo;
                this.PopulateVideoDisplayMode(sMMVideo, true);
            }
            else
            {
                sMMVideo = iWZAspect as SMMVideo;
                this.PopulateVideoDisplayMode(sMMVideo, true);
            }
        }

        private void BlockThreadExceptionHandler(object sender, System.Exception exp)
        {
            LanletraMessageBox.Show(this, exp.Message);
        }

		/// <summary>
		/// Returns without touching the combo box when either feature is missing or hidden, so
		/// earlier items and selection remain.
		/// </summary>
		private void PopulateVideoDisplayMode(SMMVideo sAspect, bool populate)
		{
            VideoML_theater theaterFeature = sAspect.theaterFeature;

			if (theaterFeature == null)
			{
				return;
			}

            VideoML_StackOrder stackOrderFeature = sAspect.stackOrderFeature;

			// Veto this tab if not both features are visible...
			if (stackOrderFeature == null || theaterFeature.VisibleToPRIRETIA == false || stackOrderFeature.VisibleToPRIRETIA == false)
			{
				return;
			}

            // Clearing first keeps repeated fills from duplicating items.
            this.comboBoxVideoDisplayMode.Items.Clear();

            globalResoureManager = new ComponentResourceManager(typeof(VideoDisplayMode));


            // Only a boxed int counts. A missing resource or another type gives 0, which selects
            // the StringHolder texts.
            object countValue = globalResoureManager.GetObject("Count");
            int NoofDescriptions = (countValue is int) ? (int)countValue : 0;

            string[] UIstrings = null;

            // The label keeps its designer text when the header resource is missing or empty.
            string Description = globalResoureManager.GetString("DescriptionHeader");

            if (!string.IsNullOrEmpty(Description))
            {
                lblDisplayMode.Text = Description;
            }
        
            if (NoofDescriptions <= 0)
            {

                    // Order matters: the mode logic below assumes index 0 is normal, 1 is theater
                    // and 2 is stack order.
                    UIstrings = new string[]
                                        {
                                        StringHolder.GetString("strNormal"),
                                        StringHolder.GetString("strTheateerMode"),
                                        StringHolder.GetString("strStackOrder")
                                        };
            }

            else
            {
                    UIstrings = new string[]
                                        {
                                        globalResoureManager.GetString("Normal"),
                                        globalResoureManager.GetString("strTheateerMode"),
                                        globalResoureManager.GetString("strStackOrder")
                                        };
            }

            if (null != UIstrings)
            {
                this.comboBoxVideoDisplayMode.Items.AddRange(UIstrings);
            }

            // Get the video displaymode 
            this.comboBoxVideoDisplayMode.SelectedIndex = 0;

            VideoMLSetting<Boolean> theaterEnabled;
            VideoMLSetting<Boolean> stackOrderEnabled;
            VideoMLSetting<Boolean> stackOrderVideoUnderGraphics;
            // Current values for all target displays decide which mode is preselected.
            theaterFeature.theaterEnabled.GetCurrent(TargetDisplay.All, out theaterEnabled);
            stackOrderFeature.enabled.GetCurrent(TargetDisplay.All, out stackOrderEnabled);
            stackOrderFeature.videoUnderGraphics.GetCurrent(TargetDisplay.All, out stackOrderVideoUnderGraphics);

            // Theater needs theater on, stack order on and video over graphics. Stack order needs
            // stack order on with video under graphics, whatever the theater value. Anything else
            // is normal. For example, theater on, stack on, video under graphics false gives index
            // 1; theater off with the same stack values gives 0.
            if ((true == theaterEnabled.Value) &&
                (true == stackOrderEnabled.Value) &&
                (false == stackOrderVideoUnderGraphics.Value)
                )
            {
                this.comboBoxVideoDisplayMode.SelectedIndex = 1;
            }
            else if ((true == stackOrderEnabled.Value) &&
                     (true == stackOrderVideoUnderGraphics.Value)
                    )
            {
                this.comboBoxVideoDisplayMode.SelectedIndex = 2;
            }
            else
            {
                this.comboBoxVideoDisplayMode.SelectedIndex = 0;
            }
        }

        #region VariousDelegates
        /// <summary>
        /// Delegate types for passing the PopulateInternal variants to Invoke.
        /// </summary>
        private delegate void HandleIWZAspect(IWZAspect iWZAspect);
        private delegate void HandleSAspect(SMMVideo s);
        #endregion
    }
}
