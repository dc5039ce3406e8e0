/*
 * Lets the user choose between two viewing choices for a graphics adapter's output, each tied to a
 * display mode, and writes the chosen mode back to that adapter. The constructor builds two fixed
 * tables of eight modes each: a "standard" table and an "optimized" table that pairs each standard
 * entry with a mode of the same refresh rate, smaller except for 576 lines. Populate reads the
 * requested mode, matches it against both tables to set the radio buttons and the current pair,
 * and falls back to defaults from the connection type and format flags. rb_CheckedChanged writes
 * the selected side of the pair back and calls Put, and the bPopulating flag keeps Populate's own
 * changes from reaching the adapter.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;

#endregion

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
    internal sealed partial class WZ_DeviceCVFormContentViewing : UserControl
    {
        /// <summary>
        /// Set by Populate and cleared by Destroy; rb_CheckedChanged reads it to reach the adapter,
        /// so Populate must run before the user can change a selection.
        /// </summary>
        private IWZAspect iWZAspect;
        /// <summary>
        /// The aspect's state cast to SDeviceCV in Populate; it supplies the adapter index, the
        /// connection type and the format flags used to pick defaults.
        /// </summary>
        private SDeviceCV sDeviceCV;

        /// <summary>
        /// Standard table, filled once in the constructor and only read afterwards. Each entry is a
        /// width, height and refresh rate, for example 1280x720 at 60 for standardMode720p60.
        /// </summary>
        private readonly ModeInfo standardMode480i;
        private readonly ModeInfo standardMode480p60;
        private readonly ModeInfo standardMode576i25;
        private readonly ModeInfo standardMode576p50;
        private readonly ModeInfo standardMode720p60;
        private readonly ModeInfo standardMode720p50;
        private readonly ModeInfo standardMode1080i30;
        private readonly ModeInfo standardMode1080i25;

        /// <summary>
        /// Optimized table, index for index the pair of the standard table: 720x480 becomes
        /// 640x432, 1280x720 becomes 1152x648, and 1920x1080 becomes 1776x1000. The 576-line
        /// entries keep 720x576.
        /// </summary>
        private readonly ModeInfo optimizedMode480i;
        private readonly ModeInfo optimizedMode480p60;
        private readonly ModeInfo optimizedMode576i25;
        private readonly ModeInfo optimizedMode576p50;
        private readonly ModeInfo optimizedMode720p60;
        private readonly ModeInfo optimizedMode720p50;
        private readonly ModeInfo optimizedMode1080i30;
        private readonly ModeInfo optimizedMode1080i25;

        /// <summary>
        /// The pair currently in effect. Populate always assigns the two together, so rbVideo
        /// writes curStandardMode and rbDesktop writes the matching curOptimizedMode.
        /// </summary>
        private ModeInfo curStandardMode;
        private ModeInfo curOptimizedMode;

        /// <summary>
        /// True only while Populate sets the radio buttons, so the CheckedChanged handler returns
        /// early and nothing is put to the adapter during setup.
        /// </summary>
        private bool bPopulating;

        #region Windows Form Designer generated code
        private System.Windows.Forms.Label lblCurrentSetting;
        private System.Windows.Forms.Label lblExpVideo;
        private System.Windows.Forms.Label lblExpDesktop;
        private System.Windows.Forms.PictureBox pbVideo;
        private System.Windows.Forms.PictureBox pbDesktop;
        private System.Windows.Forms.RadioButton rbVideo;
        private System.Windows.Forms.RadioButton rbDesktop;
        private System.Windows.Forms.Label lblSelectViewing;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ImageList ilContentViewing;
        /// <summary>
        /// Container for designer components such as the image list; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// stringHolder_ is used only for the Help button's tooltip text.
        /// </summary>
        internal WZ_DeviceCVFormContentViewing(StringHolder stringHolder_) :
            base()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so the controls already exist when resources are
            // applied.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
            
            // Load the images from the image list:
            pbDesktop.Image = ilContentViewing.Images[0];
            // Index 0 of the image list is shown for the desktop choice and index 1 for the video
            // choice, so the order of the image stream matters.
            pbVideo.Image = ilContentViewing.Images[1];

            // Keep the Help button in case we get any feedback that it's useful

            btnHelp.Visible = false;
            // The tooltip is registered even though the button is hidden, so making it visible
            // again needs no other change.
            IWZForm.AddToolTip(btnHelp, stringHolder_.lblStrTTHelp.Text);

            // Populate standardMode480i;
            standardMode480i.XRes = 720;
            standardMode480i.YRes = 480;
            standardMode480i.RefreshRate = 30;

            // Populate standardMode480p60;
            standardMode480p60.XRes = 720;
            standardMode480p60.YRes = 480;
            standardMode480p60.RefreshRate = 60;

            // Populate standardMode576i25;
            standardMode576i25.XRes = 720;
            standardMode576i25.YRes = 576;
            standardMode576i25.RefreshRate = 25;

            // Populate standardMode576p50;
            standardMode576p50.XRes = 720;
            standardMode576p50.YRes = 576;
            standardMode576p50.RefreshRate = 50;

            // Populate standardMode720p60;
            standardMode720p60.XRes = 1280;
            standardMode720p60.YRes = 720;
            standardMode720p60.RefreshRate = 60;

            // Populate standardMode720p50;
            standardMode720p50.XRes = 1280;
            standardMode720p50.YRes = 720;
            standardMode720p50.RefreshRate = 50;

            // Populate standardMode1080i30;
            standardMode1080i30.XRes = 1920;
            standardMode1080i30.YRes = 1080;
            standardMode1080i30.RefreshRate = 30;

            // Populate standardMode1080i25;
            standardMode1080i25.XRes = 1920;
            standardMode1080i25.YRes = 1080;
            standardMode1080i25.RefreshRate = 25;
            // End: Standard modes

            curStandardMode = standardMode480i;

            // Populate optimizedMode480i;
            optimizedMode480i.XRes = 640;
            optimizedMode480i.YRes = 432;
            optimizedMode480i.RefreshRate = 30;

            // Populate optimizedMode480p60;
            optimizedMode480p60.XRes = 640;
            optimizedMode480p60.YRes = 432;
            optimizedMode480p60.RefreshRate = 60;

            // Populate optimizedMode576i25;
            optimizedMode576i25.XRes = 720;
            optimizedMode576i25.YRes = 576;
            // This optimized mode keeps the 720x576 size and the refresh rate of 25 of its
            // standard pair.
            optimizedMode576i25.RefreshRate = 25;

            // Populate optimizedMode576p50;
            optimizedMode576p50.XRes = 720;
            optimizedMode576p50.YRes = 576;
            // Here the refresh rate is 50, the same as the standard pair.
            optimizedMode576p50.RefreshRate = 50;

            // Populate optimizedMode720p60;
            optimizedMode720p60.XRes = 1152;
            optimizedMode720p60.YRes = 648;
            optimizedMode720p60.RefreshRate = 60;

            // Populate optimizedMode720p50;
            optimizedMode720p50.XRes = 1152;
            optimizedMode720p50.YRes = 648;
            optimizedMode720p50.RefreshRate = 50;

            // Populate optimizedMode1080i30;
            optimizedMode1080i30.XRes = 1776;
            optimizedMode1080i30.YRes = 1000;
            optimizedMode1080i30.RefreshRate = 30;

            // Populate optimizedMode1080i25;
            optimizedMode1080i25.XRes = 1776;
            optimizedMode1080i25.YRes = 1000;
            optimizedMode1080i25.RefreshRate = 25;
            // End: Optimized modes

            curOptimizedMode = optimizedMode480i;

            this.Dock = DockStyle.Fill;
            // The page starts hidden; Populate brings it to the front and shows it.
            this.Hide();
        }
        /// <summary>
        /// Fills the page from the adapter's current state. It has to be called before user
        /// interaction and again after Destroy. It throws through LogMessages when the aspect is
        /// null or does not hold an SDeviceCV.
        /// </summary>
        internal void Populate(IWZAspect iWZAspect_, bool showControls_)
        {
            if (iWZAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("_iWZAspect");
            }
            iWZAspect = iWZAspect_;

            // The "as" cast yields null for any other aspect type, and the following check turns
            // that into the same exception as a null argument.
            sDeviceCV = iWZAspect.SAspect as SDeviceCV;
            if (sDeviceCV == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            bool standardModeFound = false;
            bool optimizedModeFound = false;

            // Raised before any Checked property is touched and lowered only at the end, so every
            // CheckedChanged event raised in between is ignored.
            bPopulating = true;

            // Initialize our Content Viewing variables to what's currently in Displays Manager
            IGraphicsCaste iGraphicsCaste = iWZAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            // Finds the adapter this device is attached to by its actual adapter index; its
            // DisplaysManagerInfo holds the mode both read here and written by the handler.
            SGraphicsAdapter sGraphicsAdapter = iGraphicsCaste.GetSAdapter(sDeviceCV.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
            DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter.DisplaysManagerInfo;

            ModeInfo dmMode = new ModeInfo();
            // The freshly constructed value is replaced right away; only the requested mode read
            // here is used for matching.
            dmMode = displaysManagerInfo.Mode.Control.Requested;

            // See if we're currently in a standard mode
            ModeInfo[] arrStandardModes = { standardMode480i, 
                                            standardMode480p60, 
                                            standardMode576i25, 
                                            standardMode576p50, 
                                            standardMode720p60, 
                                            standardMode720p50, 
                                            standardMode1080i30, 
                                            standardMode1080i25 };
            // All eight standard entries differ in size or rate, so at most one matches, and
            // having no break does not change the result.
            foreach (ModeInfo mode in arrStandardModes)
            {
                if (mode.XRes == dmMode.XRes &&
                    mode.YRes == dmMode.YRes &&
                    mode.RefreshRate == dmMode.RefreshRate)
                {
                    standardModeFound = true;
                    // Example: a requested 1280x720 at 50 matches standardMode720p50 here.
                    curStandardMode = mode;
                }
            }

            // See if we're currently in an optimized mode
            ModeInfo[] arrOptimizedModes = { optimizedMode480i, 
                                             optimizedMode480p60, 
                                             optimizedMode720p60, 
                                             optimizedMode720p50, 
                                             optimizedMode1080i30, 
                                             optimizedMode1080i25 };
            // The 576-line optimized modes are left out. Their size and rate equal the standard
            // ones, so such a mode is matched by the loop above and takes the video branch.
            foreach (ModeInfo mode in arrOptimizedModes)
            {
                if (mode.XRes == dmMode.XRes &&
                    mode.YRes == dmMode.YRes &&
                    mode.RefreshRate == dmMode.RefreshRate)
                {
                    optimizedModeFound = true;
                    curOptimizedMode = mode;
                }
            }

            // Initialize our radio buttons according to what's currently in Displays Manager
            rbVideo.Checked = false;
            // Both buttons are cleared first so that only the branch below decides which one ends
            // up checked.
            rbDesktop.Checked = false;

            // A standard match wins over an optimized one; with the lists above the two cannot
            // both match.
            if (standardModeFound)
            {
                rbVideo.Checked = true;
                lblCurrentSetting.Visible = true;
                // Places the "current setting" label 4 pixels to the right of the checked button,
                // aligned with its top.
                lblCurrentSetting.Location = new Point(rbVideo.Right + 4, rbVideo.Top);

                // Initialize our current mode variables
                if (curStandardMode.Equals(standardMode480i))
                {
                    // From here on each branch only picks the paired entry. Continuing the 720p50
                    // example, curOptimizedMode becomes 1152x648 at 50, which the desktop choice
                    // would write.
                    curOptimizedMode = optimizedMode480i;
                }
                else if (curStandardMode.Equals(standardMode480p60))
                {
                    curOptimizedMode = optimizedMode480p60;
                }
                else if (curStandardMode.Equals(standardMode576i25))
                {
                    curOptimizedMode = optimizedMode576i25;
                }
                else if (curStandardMode.Equals(standardMode576p50))
                {
                    curOptimizedMode = optimizedMode576p50;
                }
                else if (curStandardMode.Equals(standardMode720p60))
                {
                    curOptimizedMode = optimizedMode720p60;
                }
                else if (curStandardMode.Equals(standardMode720p50))
                {
                    curOptimizedMode = optimizedMode720p50;
                }
                else if (curStandardMode.Equals(standardMode1080i30))
                {
                    curOptimizedMode = optimizedMode1080i30;
                }
                else if (curStandardMode.Equals(standardMode1080i25))
                {
                    curOptimizedMode = optimizedMode1080i25;
                }
            }
            else if (optimizedModeFound)
            {
                rbDesktop.Checked = true;
                lblCurrentSetting.Visible = true;
                // Same label placement, next to the desktop button this time.
                lblCurrentSetting.Location = new Point(rbDesktop.Right + 4, rbDesktop.Top);

                // Initialize our current mode variables
                if (curOptimizedMode.Equals(optimizedMode480i))
                {
                    curStandardMode = standardMode480i;
                }
                else if (curOptimizedMode.Equals(optimizedMode480p60))
                {
                    curStandardMode = standardMode480p60;
                }
                else if (curOptimizedMode.Equals(optimizedMode576i25))
                {
                    curStandardMode = standardMode576i25;
                }
                else if (curOptimizedMode.Equals(optimizedMode576p50))
                {
                    curStandardMode = standardMode576p50;
                }
                else if (curOptimizedMode.Equals(optimizedMode720p60))
                {
                    curStandardMode = standardMode720p60;
                }
                else if (curOptimizedMode.Equals(optimizedMode720p50))
                {
                    curStandardMode = standardMode720p50;
                }
                else if (curOptimizedMode.Equals(optimizedMode1080i30))
                {
                    curStandardMode = standardMode1080i30;
                }
                else if (curOptimizedMode.Equals(optimizedMode1080i25))
                {
                    curStandardMode = standardMode1080i25;
                }
            }
            else
            {
                // No table holds the requested mode, so no setting is marked as current and the
                // pair is chosen from the device's format settings instead.
                lblCurrentSetting.Visible = false;

                // Initialize our current mode variables
                curStandardMode = standardMode480i;
                curOptimizedMode = optimizedMode480i;

                // Connection types not listed here keep the 480i pair set just above.
                switch (sDeviceCV.Connection_Type.DongleType)
                {
                    // Uses the custom format flags when UseCustomSettings is requested, otherwise
                    // the dongle's own flags.
                    case ConnectType.HDSDI:
                        // Is the "use Custom Settings" checkbox checked
                        if (sDeviceCV.UseCustomSettings.Control.Requested)
                        {
                            // Let's see which format is available
                            // Go with the largest available format
                            if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p50)
                            {
                                // Flags are tested in a fixed order: 720p50, 720p60, 1080i25,
                                // 1080i30, then 480p60. If both F_720p50 and F_1080i30 are set,
                                // 720p50 is taken. If none is set, the 480i defaults stay.
                                curStandardMode = standardMode720p50;
                                curOptimizedMode = optimizedMode720p50;
                            }
                            else if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p60)
                            {
                                curStandardMode = standardMode720p60;
                                curOptimizedMode = optimizedMode720p60;
                            }
                            else if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i25)
                            {
                                curStandardMode = standardMode1080i25;
                                curOptimizedMode = optimizedMode1080i25;
                            }
                            else if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i30)
                            {
                                curStandardMode = standardMode1080i30;
                                curOptimizedMode = optimizedMode1080i30;
                            }
                            else if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_480p60)
                            {
                                curStandardMode = standardMode480p60;
                                curOptimizedMode = optimizedMode480p60;
                            }
                        }
                        else
                        {
                            // Let's see which format is available
                            // Go with the largest available format
                            if (sDeviceCV.FormatSettings.DongleSettings.F_720p50)
                            {
                                curStandardMode = standardMode720p50;
                                curOptimizedMode = optimizedMode720p50;
                            }
                            else if (sDeviceCV.FormatSettings.DongleSettings.F_720p60)
                            {
                                curStandardMode = standardMode720p60;
                                curOptimizedMode = optimizedMode720p60;
                            }
                            else if (sDeviceCV.FormatSettings.DongleSettings.F_1080i25)
                            {
                                curStandardMode = standardMode1080i25;
                                curOptimizedMode = optimizedMode1080i25;
                            }
                            else if (sDeviceCV.FormatSettings.DongleSettings.F_1080i30)
                            {
                                curStandardMode = standardMode1080i30;
                                curOptimizedMode = optimizedMode1080i30;
                            }
                            else if (sDeviceCV.FormatSettings.DongleSettings.F_480p60)
                            {
                                curStandardMode = standardMode480p60;
                                curOptimizedMode = optimizedMode480p60;
                            }
                        }
                        // The dongle-settings branch below repeats the same order of tests.
                        break;
                    // Unlike HDSDI, this case reads the custom flags whether or not
                    // UseCustomSettings is requested.
                    case ConnectType.COMPONENT:
                        {
                            // Let's see which format is available
                            // Go with the largest available format
                            if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p50)
                            {
                                curStandardMode = standardMode720p50;
                                curOptimizedMode = optimizedMode720p50;
                            }
                            else if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p60)
                            {
                                curStandardMode = standardMode720p60;
                                curOptimizedMode = optimizedMode720p60;
                            }
                            else if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i25)
                            {
                                curStandardMode = standardMode1080i25;
                                curOptimizedMode = optimizedMode1080i25;
                            }
                            else if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i30)
                            {
                                curStandardMode = standardMode1080i30;
                                curOptimizedMode = optimizedMode1080i30;
                            }
                            else if (sDeviceCV.FormatSettings.CustomSettings.Requested.F_480p60)
                            {
                                curStandardMode = standardMode480p60;
                                curOptimizedMode = optimizedMode480p60;
                            }
                        }
                        break;
                    case ConnectType.COMPOSITE_COMPONENT:
                        {
                            // The UseCustomSettings request selects between the custom and the
                            // dongle value of the single JapaneseFormats setting.
                            JapaneseFormats japaneseFormats = sDeviceCV.UseCustomSettings.Control.Requested ?
                                sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested : sDeviceCV.JapaneseFormatSettings.DongleSettings;

                            // Only three formats are mapped; any other value keeps the 480i
                            // defaults.
                            switch (japaneseFormats)
                            {
                                case JapaneseFormats.F_480p60:
                                    curStandardMode = standardMode480p60;
                                    curOptimizedMode = optimizedMode480p60;
                                    break;
                                case JapaneseFormats.F_1080i30:
                                    curStandardMode = standardMode1080i30;
                                    curOptimizedMode = optimizedMode1080i30;
                                    break;
                                case JapaneseFormats.F_720p60:
                                    curStandardMode = standardMode720p60;
                                    curOptimizedMode = optimizedMode720p60;
                                    break;
                            }
                            break;
                        }
                    // Always reads the custom JapaneseFormats value, whatever UseCustomSettings
                    // holds.
                    case ConnectType.NI_COMPOSITE:
                        switch (sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested)
                        {
                            case JapaneseFormats.F_480p60:
                                curStandardMode = standardMode480p60;
                                curOptimizedMode = optimizedMode480p60;
                                break;
                            case JapaneseFormats.F_1080i30:
                                curStandardMode = standardMode1080i30;
                                curOptimizedMode = optimizedMode1080i30;
                                break;
                            case JapaneseFormats.F_720p60:
                                curStandardMode = standardMode720p60;
                                curOptimizedMode = optimizedMode720p60;
                                break;
                        }
                        break;
                }
            
                // With no mode matched, the desktop choice is preselected. Because bPopulating is
                // still true, the chosen pair is not put to the adapter until the user changes the
                // selection.
                rbDesktop.Checked = true;
            }
            
            BringToFront();
            Show();

            // From here on, clicks on either radio button reach rb_CheckedChanged.
            bPopulating = false;
        }
        /// <summary>
        /// Hides the page and drops both references. The CheckedChanged handler dereferences them,
        /// so Populate must run again before the page is used.
        /// </summary>
        internal void Destroy()
        {
            Hide();
            iWZAspect = null; 
            sDeviceCV = null;
        }

        /// <summary>
        /// Standard dispose pattern: managed components are released only when disposing_ is true,
        /// and the base class always runs.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing_);
        }
        /// <summary>
        /// Wired to CheckedChanged on both radio buttons, so it can run once for each button whose
        /// state changes in one click. The Equals test below skips the Put when a later call
        /// computes the mode already requested.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made by Populate must not be applied to the adapter.
            if (bPopulating)
            {
                return;
            }

            IGraphicsCaste iGraphicsCaste = iWZAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            SGraphicsAdapter sGraphicsAdapter = iGraphicsCaste.GetSAdapter(sDeviceCV.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;
            DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter.DisplaysManagerInfo;

            // Only the width, height and refresh rate are overwritten below; every other field
            // keeps the value read here.
            ModeInfo dmMode = displaysManagerInfo.Mode.Control.Requested;

            // rbVideo applies the standard mode of the current pair and rbDesktop the optimized
            // one. With both unchecked, the mode is left as read.
            if (rbVideo.Checked)
            {
                dmMode.XRes = curStandardMode.XRes;
                dmMode.YRes = curStandardMode.YRes;
                dmMode.RefreshRate = curStandardMode.RefreshRate;
            }
            else if (rbDesktop.Checked)
            {
                // Example: after Populate matched 1920x1080 at 30, choosing rbDesktop writes
                // 1776x1000 at 30.
                dmMode.XRes = curOptimizedMode.XRes;
                dmMode.YRes = curOptimizedMode.YRes;
                dmMode.RefreshRate = curOptimizedMode.RefreshRate;
            }

            // Writing the requested mode and calling Put happen only when the comparison reports a
            // difference, so selecting the mode already in effect sends nothing.
            if (!displaysManagerInfo.Mode.Control.Requested.Equals(dmMode, true))
            {
                // Only set and PUT if the settings changed and need to be applied
                displaysManagerInfo.Mode.Control.Requested = dmMode;
                // Sends the whole adapter state, including the new requested mode, back through
                // the adapter's own interface.
                sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
            }
        }
    }
}
