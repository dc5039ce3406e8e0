/*
 * Builds a TV screen-adjustment page: the designer-style setup lays out group boxes, labels, a
 * track bar, and four position and four size buttons, and a runtime step adds a custom adjustment
 * control inside the inner group box. CreateScrAdjControl2 seeds that control with the device's
 * requested position and size, their limits, and fixed object-size bounds. It then picks a
 * background image from the package folder or from embedded resources. The two enable helpers
 * switch each button group together, and CheckAndUpdateScreenBoundary refreshes the form before
 * updating the control's position and size.
 */
#region Namespace_Inclusion
using System;
using System.Windows.Forms;

using System.Resources;

using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using System.ComponentModel;
using System.Drawing;
using System.IO;
#endregion

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    // ==================================================================================
    // CLASS: ScreenAdjustmentForm
    // ==================================================================================
    internal sealed partial class ScreenAdjustmentForm : UserControl, IScreenAdjustmentControl, VELVIVEX.CLI.Component.Dashboard.Shared.IDBPageForm
    {
        #region Class_Level_Declarations
        private static readonly string FORM_NAME = "ScreenAdjustmentForm";
        /// <summary>
        /// Package key passed to Settings.ReadPackage; only that package's Location is used, as the
        /// folder searched for the background image.
        /// </summary>
        private static readonly string CORE_STATIC = "Core-Static";

        #endregion

        #region Windows_Form_Control_Init
        private void CreateScrAdjControl2()
        {
            SDeviceTV DevTVStruct = sDeviceTV;
            int width = groupBoxInterUI.Width;
            // The 8 taken off matches the control's top offset of 8 set below, so its bottom edge
            // meets the group box's. For example, a box 200 high gets a control 192 high at y 8,
            // ending at 200.
            int height = groupBoxInterUI.Height - 8;

            // Argument order matters: host, pixel size, object width min/max, object height
            // min/max, requested horizontal/vertical position, requested horizontal/vertical size,
            // then size horizontal min/max and vertical min/max.
            this.uiScrAdj2 = new ScreenAdjustmentsControl2(this,
                                    width,
                                    height,
                                    SCRADJOBJECTWIDTHMIN,
                                    SCRADJOBJECTWIDTHMAX,
                                    SCRADJOBJECTHEIGHTMIN,
                                    SCRADJOBJECTHEIGHTMAX,
                                    DevTVStruct.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent,
                                    DevTVStruct.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent,
                                    DevTVStruct.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent,
                                    DevTVStruct.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent,
                                    DevTVStruct.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMin,
                                    DevTVStruct.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMax,
                                    DevTVStruct.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMin,
                                    DevTVStruct.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMax);
            // This manager serves only the fallback image when the file is absent.
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ScreenAdjustmentForm));
            //
            //uiScrAdj
            //
            this.uiScrAdj2.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.uiScrAdj2.Location = new System.Drawing.Point(0, 8);
            this.uiScrAdj2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.uiScrAdj2.Name = "uiScrAdj";
            this.uiScrAdj2.Size = new System.Drawing.Size(width, height);
            this.uiScrAdj2.TabIndex = 0;

            PackageInfo packageInfo = Settings.ReadPackage(ScreenAdjustmentForm.CORE_STATIC);
            // With a null or empty location, neither image branch runs, so the control keeps no
            // background image.
            if (packageInfo.Location != null && !packageInfo.Location.Equals(string.Empty))
            {
                string filePath = packageInfo.Location + "\\CCC_Background_transparent.jpg";
                if (File.Exists(filePath))
                {
                    // Each Image.FromFile call loads its own Image, so the group box and the
                    // control do not share one object.
                    groupBoxInterUI.BackgroundImage = Image.FromFile(filePath);
                    this.uiScrAdj2.BackgroundImage = Image.FromFile(filePath);
                }
                else
                {
                    // On fallback only the control gets the resource image; the group box keeps
                    // whatever ApplyResources gave it.
                    this.uiScrAdj2.BackgroundImage = (System.Drawing.Image)(resources.GetObject("groupBoxInterUI.BackgroundImage"));
                }
            }
            // Added after the four size buttons, so in WinForms z-order it lies behind them and
            // they stay clickable on top of it.
            groupBoxInterUI.Controls.Add(this.uiScrAdj2);
        }
        
        private void CheckAndUpdateScreenBoundary()
        {
            // The form GUI is refreshed first, and only then is the control synced to the values.
            this.UpdateFormGUI();

            this.UpdateScreenControlPosAndSizeWithTValues();
        }


        /// <summary>
        /// enable/disable the position control buttons
        /// </summary>
        /// <param name="enable">if true, enable; otherwise, do the opposite</param>
        private void ScrPositionButtonsEnable(Boolean enable)
        {
            this.buttonScrPosUp.Enabled = enable;
            this.buttonScrPosDown.Enabled = enable;
            this.buttonScrPosLeft.Enabled = enable;
            this.buttonScrPosRight.Enabled = enable;

            // Refresh repaints each button at once, rather than waiting for the next paint
            // message, so the new enabled state shows immediately.
            this.buttonScrPosUp.Refresh();
            this.buttonScrPosDown.Refresh();
            this.buttonScrPosLeft.Refresh();
            this.buttonScrPosRight.Refresh();
        }

        /// <summary>
        /// enable/disable the size control buttons
        /// </summary>
        /// <param name="enable">if true, enable; otherwise, do the opposite</param>
        private void ScrSizeButtonsEnable(Boolean enable)
        {
            this.buttonScrSizeHorShrink.Enabled = enable;
            this.buttonScrSizeVerShrink.Enabled = enable;
            this.buttonScrSizeHorStretch.Enabled = enable;
            this.buttonScrSizeVerStretch.Enabled = enable;

            // Same immediate repaint as the position buttons, for the four size buttons.
            this.buttonScrSizeHorShrink.Refresh();
            this.buttonScrSizeVerShrink.Refresh();
            this.buttonScrSizeHorStretch.Refresh();
            this.buttonScrSizeVerStretch.Refresh();
        }

        /// <summary>
        /// Initialize design widgets in the TV screen adjustment form
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ScreenAdjustmentForm));
            this.groupBoxVideoMode = new System.Windows.Forms.GroupBox();
            this.checkBoxVideoMode = new System.Windows.Forms.CheckBox();
            this.groupBoxScreenPosition = new System.Windows.Forms.GroupBox();
            this.lblOverscanScale = new System.Windows.Forms.Label();
            this.lblUnderscanScale = new System.Windows.Forms.Label();
            this.lblAutomaticSettings = new System.Windows.Forms.Label();
            this.checkBoxAutomaticSettings = new System.Windows.Forms.CheckBox();
            this.buttonScrPosDown = new System.Windows.Forms.Button();
            this.buttonScrPosUp = new System.Windows.Forms.Button();
            this.groupBoxInterUI = new System.Windows.Forms.GroupBox();
            this.buttonScrSizeVerStretch = new System.Windows.Forms.Button();
            this.buttonScrSizeVerShrink = new System.Windows.Forms.Button();
            this.buttonScrSizeHorStretch = new System.Windows.Forms.Button();
            this.buttonScrSizeHorShrink = new System.Windows.Forms.Button();
            this.lblOverscan = new System.Windows.Forms.Label();
            this.lblUnderscan = new System.Windows.Forms.Label();
            this.trackBarOverscan = new System.Windows.Forms.TrackBar();
            this.buttonScrPosLeft = new System.Windows.Forms.Button();
            this.buttonScrPosRight = new System.Windows.Forms.Button();
            this.groupBoxVideoMode.SuspendLayout();
            this.groupBoxScreenPosition.SuspendLayout();
            this.groupBoxInterUI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOverscan)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxVideoMode
            // 
            this.groupBoxVideoMode.Controls.Add(this.checkBoxVideoMode);
            this.groupBoxVideoMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxVideoMode, "groupBoxVideoMode");
            this.groupBoxVideoMode.Name = "groupBoxVideoMode";
            this.groupBoxVideoMode.TabStop = false;
            // 
            // checkBoxVideoMode
            // 
            resources.ApplyResources(this.checkBoxVideoMode, "checkBoxVideoMode");
            this.checkBoxVideoMode.Name = "checkBoxVideoMode";
            // 
            // groupBoxScreenPosition
            // 
            this.groupBoxScreenPosition.Controls.Add(this.lblOverscanScale);
            this.groupBoxScreenPosition.Controls.Add(this.lblUnderscanScale);
            this.groupBoxScreenPosition.Controls.Add(this.lblAutomaticSettings);
            this.groupBoxScreenPosition.Controls.Add(this.checkBoxAutomaticSettings);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosDown);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosUp);
            this.groupBoxScreenPosition.Controls.Add(this.groupBoxInterUI);
            this.groupBoxScreenPosition.Controls.Add(this.lblOverscan);
            this.groupBoxScreenPosition.Controls.Add(this.lblUnderscan);
            this.groupBoxScreenPosition.Controls.Add(this.trackBarOverscan);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosLeft);
            this.groupBoxScreenPosition.Controls.Add(this.buttonScrPosRight);
            this.groupBoxScreenPosition.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxScreenPosition, "groupBoxScreenPosition");
            this.groupBoxScreenPosition.Name = "groupBoxScreenPosition";
            this.groupBoxScreenPosition.TabStop = false;
            // 
            // lblOverscanScale
            // 
            this.lblOverscanScale.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblOverscanScale, "lblOverscanScale");
            this.lblOverscanScale.Name = "lblOverscanScale";
            // 
            // lblUnderscanScale
            // 
            this.lblUnderscanScale.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblUnderscanScale, "lblUnderscanScale");
            this.lblUnderscanScale.Name = "lblUnderscanScale";
            // 
            // lblAutomaticSettings
            // 
            resources.ApplyResources(this.lblAutomaticSettings, "lblAutomaticSettings");
            this.lblAutomaticSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblAutomaticSettings.Name = "lblAutomaticSettings";
            // 
            // checkBoxAutomaticSettings
            // 
            resources.ApplyResources(this.checkBoxAutomaticSettings, "checkBoxAutomaticSettings");
            this.checkBoxAutomaticSettings.Name = "checkBoxAutomaticSettings";
            // 
            // buttonScrPosDown
            // 
            resources.ApplyResources(this.buttonScrPosDown, "buttonScrPosDown");
            this.buttonScrPosDown.Name = "buttonScrPosDown";
            // 
            // buttonScrPosUp
            // 
            resources.ApplyResources(this.buttonScrPosUp, "buttonScrPosUp");
            this.buttonScrPosUp.Name = "buttonScrPosUp";
            // 
            // groupBoxInterUI
            // 
            this.groupBoxInterUI.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.groupBoxInterUI, "groupBoxInterUI");
            this.groupBoxInterUI.Controls.Add(this.buttonScrSizeVerStretch);
            this.groupBoxInterUI.Controls.Add(this.buttonScrSizeVerShrink);
            this.groupBoxInterUI.Controls.Add(this.buttonScrSizeHorStretch);
            this.groupBoxInterUI.Controls.Add(this.buttonScrSizeHorShrink);
            this.groupBoxInterUI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBoxInterUI.Name = "groupBoxInterUI";
            this.groupBoxInterUI.TabStop = false;
            // 
            // buttonScrSizeVerStretch
            // 
            resources.ApplyResources(this.buttonScrSizeVerStretch, "buttonScrSizeVerStretch");
            this.buttonScrSizeVerStretch.Name = "buttonScrSizeVerStretch";
            // 
            // buttonScrSizeVerShrink
            // 
            resources.ApplyResources(this.buttonScrSizeVerShrink, "buttonScrSizeVerShrink");
            this.buttonScrSizeVerShrink.Name = "buttonScrSizeVerShrink";
            // 
            // buttonScrSizeHorStretch
            // 
            resources.ApplyResources(this.buttonScrSizeHorStretch, "buttonScrSizeHorStretch");
            this.buttonScrSizeHorStretch.Name = "buttonScrSizeHorStretch";
            // 
            // buttonScrSizeHorShrink
            // 
            resources.ApplyResources(this.buttonScrSizeHorShrink, "buttonScrSizeHorShrink");
            this.buttonScrSizeHorShrink.Name = "buttonScrSizeHorShrink";
            // 
            // lblOverscan
            // 
            this.lblOverscan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblOverscan, "lblOverscan");
            this.lblOverscan.Name = "lblOverscan";
            // 
            // lblUnderscan
            // 
            this.lblUnderscan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblUnderscan, "lblUnderscan");
            this.lblUnderscan.Name = "lblUnderscan";
            // 
            // trackBarOverscan
            // 
            resources.ApplyResources(this.trackBarOverscan, "trackBarOverscan");
            this.trackBarOverscan.LargeChange = 1;
            this.trackBarOverscan.Maximum = 1;
            this.trackBarOverscan.Name = "trackBarOverscan";
            this.trackBarOverscan.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // buttonScrPosLeft
            // 
            resources.ApplyResources(this.buttonScrPosLeft, "buttonScrPosLeft");
            this.buttonScrPosLeft.Name = "buttonScrPosLeft";
            // 
            // buttonScrPosRight
            // 
            resources.ApplyResources(this.buttonScrPosRight, "buttonScrPosRight");
            this.buttonScrPosRight.Name = "buttonScrPosRight";
            // 
            // ScreenAdjustmentForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxScreenPosition);
            this.Controls.Add(this.groupBoxVideoMode);
            this.Name = "ScreenAdjustmentForm";
            this.groupBoxVideoMode.ResumeLayout(false);
            this.groupBoxScreenPosition.ResumeLayout(false);
            this.groupBoxScreenPosition.PerformLayout();
            this.groupBoxInterUI.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarOverscan)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
