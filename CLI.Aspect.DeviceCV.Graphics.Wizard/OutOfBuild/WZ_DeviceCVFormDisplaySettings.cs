/*
 * A settings page in a wizard that lists the video formats a connected component-video device may
 * use and lets the user switch to one or add a custom-sized variant. The constructor builds the
 * fixed format labels. Populate fills the combo box from the device's connection type and its
 * format settings, then appends any custom modes. It then preselects the entry for the current
 * display mode or a recommended one, and stages that mode on the adapter. A user pick in the combo
 * box parses the label back into a mode, writes it to the adapter and requests refreshes. The Add
 * button opens a custom-format dialog that calls back into IsCustomFormatValid, and the result
 * goes to AddTiming.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
    /// <summary>
    /// Wizard page control that also serves as the ICustomFormatValidator handed to the
    /// custom-format selection dialog, so the dialog's size checks come back to IsCustomFormatValid
    /// on this instance.
    /// </summary>
    internal sealed class WZ_DeviceCVFormDisplaySettings :
                System.Windows.Forms.UserControl, ICustomFormatValidator
    {
        //short description used for custom format dismissable in ini file
        const string FORMAT_DISMISSABLE = "HDTVCustomFormatWarning";
        /// <summary>
        /// First segment of the backslash-separated key that btnAdd_Click builds for the
        /// custom-format dialog arguments.
        /// </summary>
        private static readonly string RegistryPrefixes_Dashboard = "Dashboard";
        /// <summary>
        /// Wizard aspect passed to Populate; IsCustomFormatValid, the handlers and AddTiming reach
        /// the device and caste through it, so Populate must run before any of them.
        /// </summary>
        private IWZAspect iWZAspect = null;
        /// <summary>
        /// Device state taken from iWZAspect.SAspect in Populate; it supplies the format flags, the
        /// custom-format data and the connection type.
        /// </summary>
        private SDeviceCV sDeviceCV = null;
        /// <summary>
        /// Graphics adapter that drives this device, looked up by the device's actual adapter
        /// index; mode requests are written to its DisplaysManagerInfo.
        /// </summary>
        private SGraphicsAdapter sGraphicsAdapter = null;

        /// <summary>
        /// Builds the controls and the fixed label strings. Any exception is logged and swallowed,
        /// so a failure leaves the page only partly set up instead of stopping the wizard.
        /// </summary>
        internal WZ_DeviceCVFormDisplaySettings(StringHolder stringHolder_)
        {
            try
            {
                // Must come first, because the lines below touch pbCV, pbContent and the other
                // designer-created controls.
                this.InitializeComponent();

                ResourceManager.ApplyResources(this);

                ((Bitmap)this.pbCV.Image).MakeTransparent(Color.Yellow);
                // The Yellow-to-transparent change is made on the bitmap before reskinning, so the
                // reskinned picture box shows the transparent version.
                WZUI.IWZForm.ReSkinPictureBox(this.pbCV);

                // Places pbContent 30 pixels right of and 9 pixels below pbCV's top-left corner,
                // so it sits over the device picture; Populate later brings it to the front.
                pbContent.Location = new Point(pbCV.Left + 30, pbCV.Top + 9);

                // One instance is created here and overwritten by every IsCustomFormatValid call
                // instead of allocating a new one per check.
                dcms = new DisplayCustomizedMode();

                // Kept for later, because DisplayCustModeToListString and the colour-depth label
                // in Populate read more localized text from it.
                s = stringHolder_;
                // Every label follows "<name> <localized kind> ( W x H @ RR<Hz text> )".
                // StringToMode and the current-mode match in Populate parse exactly this layout,
                // so changing it breaks selection handling.
                standardModeText480i30 = "480i30 " + s.lblstrStandard.Text + " ( 720 x 480 @ 30" + s.lblstrHZ.Text + " )";
                standardModeText480i25 = "480i25 " + s.lblstrStandard.Text + " ( 720 x 480 @ 25" + s.lblstrHZ.Text + " )";
                standardModeText576p50 = "576p50 " + s.lblstrStandard.Text + " ( 720 x 576 @ 50" + s.lblstrHZ.Text + " )";
                standardModeText576i25 = "576i25 " + s.lblstrStandard.Text + " ( 720 x 576 @ 25" + s.lblstrHZ.Text + " )";
                optimizedModeText480i30 = "480i30 " + s.lblstrOptimized.Text + " ( 640 x 432 @ 30" + s.lblstrHZ.Text + " )";
                optimizedModeText480i25 = "480i25 " + s.lblstrOptimized.Text + " ( 640 x 432 @ 25" + s.lblstrHZ.Text + " )";
                standardModeText480p60 = "480p60 " + s.lblstrStandard.Text + " ( 720 x 480 @ 60" + s.lblstrHZ.Text + " )";
                standardModeText480p50 = "480p50 " + s.lblstrStandard.Text + " ( 720 x 480 @ 50" + s.lblstrHZ.Text + " )";
                optimizedModeText480p60 = "480p60 " + s.lblstrOptimized.Text + " ( 640 x 432 @ 60" + s.lblstrHZ.Text + " )";
                optimizedModeText480p50 = "480p50 " + s.lblstrOptimized.Text + " ( 640 x 432 @ 50" + s.lblstrHZ.Text + " )";
                standardModeText720p60 = "720p60 " + s.lblstrStandard.Text + " ( 1280 x 720 @ 60" + s.lblstrHZ.Text + " )";
                standardModeText720p50 = "720p50 " + s.lblstrStandard.Text + " ( 1280 x 720 @ 50" + s.lblstrHZ.Text + " )";
                optimizedModeText720p60 = "720p60 " + s.lblstrOptimized.Text + " ( 1152 x 648 @ 60" + s.lblstrHZ.Text + " )";
                optimizedModeText720p50 = "720p50 " + s.lblstrOptimized.Text + " ( 1152 x 648 @ 50" + s.lblstrHZ.Text + " )";
                standardModeText1080i30 = "1080i30 " + s.lblstrStandard.Text + " ( 1920 x 1080 @ 30" + s.lblstrHZ.Text + " )";
                standardModeText1080i25 = "1080i25 " + s.lblstrStandard.Text + " ( 1920 x 1080 @ 25" + s.lblstrHZ.Text + " )";
                optimizedModeText1080i30 = "1080i30 " + s.lblstrOptimized.Text + " ( 1776 x 1000 @ 30" + s.lblstrHZ.Text + " )";
                optimizedModeText1080i25 = "1080i25 " + s.lblstrOptimized.Text + " ( 1776 x 1000 @ 25" + s.lblstrHZ.Text + " )";
                standardModeText1080p60 = "1080p60 " + s.lblstrStandard.Text + " ( 1920 x 1080 @ 60" + s.lblstrHZ.Text + " )";
                optimizedModeText1080p60 = "1080p60 " + s.lblstrOptimized.Text + " ( 1776 x 1000 @ 60" + s.lblstrHZ.Text + " )";
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Rebuilds the page for the given aspect, then preselects and stages a mode. bVideoMode_
        /// reports whether the current resolution is one of the three standard video sizes.
        /// </summary>
        internal void Populate(IWZAspect iWZAspect_, bool showControls_, out bool bVideoMode_)
        {
            // A null aspect or a non-SDeviceCV aspect is reported through LogMessages before
            // anything else reads it.
            if (null == iWZAspect_)
            {
                LogMessages.ReportNullArgumentAndThrowException("_iWZAspect");
            }

            iWZAspect = iWZAspect_;
            sDeviceCV = iWZAspect.SAspect as SDeviceCV;

            if (null == sDeviceCV)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // The adapter is found through the caste, using the adapter index recorded in the
            // device info, not the wizard adapter itself.
            IGraphicsCaste iGraphicsCaste = iWZAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            sGraphicsAdapter = iGraphicsCaste.GetSAdapter(sDeviceCV.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;

            if (null == sGraphicsAdapter)
            {
                LogMessages.ReportNullArgumentAndThrowException("sGraphicsAdapter");
            }
            // Set before the try block so the out value is defined even when the body below fails
            // and the exception is only logged.
            bVideoMode_ = false;

            try
            {
                // Must block events so that Combobox popins events are blocked
                bPopulating = true;
                // bPopulating stays true until the end of the method, so
                // selDisplaySettings_dataChanged ignores anything raised while the list is
                // rebuilt. BeginUpdate/EndUpdate hold off repainting while items are added.
                cbCVModes.BeginUpdate();
                cbCVModes.Items.Clear();

                // Read up front. It is used twice: for the custom entries appended below, and for
                // the IsCurrentModeSupported check that enables the Add button.
                List<DisplayCustomizedMode> lsCustomModes = sDeviceCV.CustomFormats.Control.Requested.GetModeList();
                // Becomes the number of entries in the first format group added. Each later group
                // sees a positive value and leaves it alone. The entry at recommandModeIndex - 1
                // is preselected when the current mode is not listed.
                recommandModeIndex = 0;

                // With no dongle, the flags come from the user's custom settings when
                // UseCustomSettings is requested, and from DongleSettings otherwise. The format
                // order is the same in both branches.
                if (ConnectType.None == sDeviceCV.Connection_Type.DongleType)
                {
                    if (sDeviceCV.UseCustomSettings.Control.Requested)
                    {
                        FormatsInfo tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                        if (tempFormatInfo.F_480i30)
                        {
                            cbCVModes.Items.Add(standardModeText480i30);
                            cbCVModes.Items.Add(optimizedModeText480i30);

                            // Example: if F_480i30 is the first set flag, two items go in and the
                            // index becomes 2. Later groups leave it at 2, so index 1, the
                            // optimized 480i30 entry, is the fallback choice.
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                        if (tempFormatInfo.F_480p60)
                        {
                            cbCVModes.Items.Add(standardModeText480p60);
                            cbCVModes.Items.Add(optimizedModeText480p60);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                        if (tempFormatInfo.F_576p50)
                        {
                            // 576-line formats add only a standard entry. If one of these is the
                            // first group, the index becomes 1 and the standard entry itself is
                            // the fallback.
                            cbCVModes.Items.Add(standardModeText576p50);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 1;
                        }

                        tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                        if (tempFormatInfo.F_576i25)
                        {
                            cbCVModes.Items.Add(standardModeText576i25);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 1;
                        }

                        tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                        if (tempFormatInfo.F_720p60)
                        {
                            cbCVModes.Items.Add(standardModeText720p60);
                            cbCVModes.Items.Add(optimizedModeText720p60);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                        if (tempFormatInfo.F_720p50)
                        {
                            cbCVModes.Items.Add(standardModeText720p50);
                            cbCVModes.Items.Add(optimizedModeText720p50);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                        if (tempFormatInfo.F_1080i30)
                        {
                            cbCVModes.Items.Add(standardModeText1080i30);
                            cbCVModes.Items.Add(optimizedModeText1080i30);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                        if (tempFormatInfo.F_1080i25)
                        {
                            cbCVModes.Items.Add(standardModeText1080i25);
                            cbCVModes.Items.Add(optimizedModeText1080i25);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }
                    }
                    else
                    {
                        // Same sequence as the custom branch, but it reads the device's
                        // DongleSettings flags directly.
                        if (sDeviceCV.FormatSettings.DongleSettings.F_480i30)
                        {
                            cbCVModes.Items.Add(standardModeText480i30);
                            cbCVModes.Items.Add(optimizedModeText480i30);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        if (sDeviceCV.FormatSettings.DongleSettings.F_480p60)
                        {
                            cbCVModes.Items.Add(standardModeText480p60);
                            cbCVModes.Items.Add(optimizedModeText480p60);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        if (sDeviceCV.FormatSettings.DongleSettings.F_576p50)
                        {
                            cbCVModes.Items.Add(standardModeText576p50);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 1;
                        }

                        if (sDeviceCV.FormatSettings.DongleSettings.F_576i25)
                        {
                            cbCVModes.Items.Add(standardModeText576i25);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 1;
                        }

                        if (sDeviceCV.FormatSettings.DongleSettings.F_720p60)
                        {
                            cbCVModes.Items.Add(standardModeText720p60);
                            cbCVModes.Items.Add(optimizedModeText720p60);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        if (sDeviceCV.FormatSettings.DongleSettings.F_720p50)
                        {
                            cbCVModes.Items.Add(standardModeText720p50);
                            cbCVModes.Items.Add(optimizedModeText720p50);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        if (sDeviceCV.FormatSettings.DongleSettings.F_1080i30)
                        {
                            cbCVModes.Items.Add(standardModeText1080i30);
                            cbCVModes.Items.Add(optimizedModeText1080i30);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }

                        if (sDeviceCV.FormatSettings.DongleSettings.F_1080i25)
                        {
                            cbCVModes.Items.Add(standardModeText1080i25);
                            cbCVModes.Items.Add(optimizedModeText1080i25);
                            if (0 >= recommandModeIndex)
                                recommandModeIndex += 2;
                        }
                    }
                }
                else if (ConnectType.ComponentOnly == sDeviceCV.Connection_Type.DongleType)
                {
                    // Component-only connections use one JapaneseFormats value instead of
                    // independent flags. The dongle value is used unless custom settings are
                    // requested.
                    JapaneseFormats currFormat;

                    if (!(sDeviceCV.UseCustomSettings.Control.Requested))
                    {
                        currFormat = sDeviceCV.JapaneseFormatSettings.DongleSettings;
                    }
                    else
                    {
                        currFormat = sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested;
                    }

                    // Each higher format also lists the lower ones. A value not named in a case
                    // adds nothing and leaves recommandModeIndex at 0.
                    switch (currFormat)
                    {
                        case JapaneseFormats.F480p60:
                            cbCVModes.Items.Add(standardModeText480p60);
                            cbCVModes.Items.Add(optimizedModeText480p60);
                            recommandModeIndex = 2;
                            break;
                        case JapaneseFormats.F1080i30:
                            cbCVModes.Items.Add(standardModeText480p60);
                            cbCVModes.Items.Add(optimizedModeText480p60);
                            cbCVModes.Items.Add(standardModeText1080i30);
                            cbCVModes.Items.Add(optimizedModeText1080i30);
                            // Items are 480p60 standard and optimized, then 1080i30 standard and
                            // optimized. Index 4 makes the fallback index 3, which is optimized
                            // 1080i30.
                            recommandModeIndex = 4;
                            break;
                        case JapaneseFormats.F720p60:
                            cbCVModes.Items.Add(standardModeText480p60);
                            cbCVModes.Items.Add(optimizedModeText480p60);
                            cbCVModes.Items.Add(standardModeText720p60);
                            cbCVModes.Items.Add(optimizedModeText720p60);
                            cbCVModes.Items.Add(standardModeText1080i30);
                            cbCVModes.Items.Add(optimizedModeText1080i30);
                            // Six items, but the index is 4, so the fallback is index 3, which is
                            // optimized 720p60, not the 1080i30 pair added after it.
                            recommandModeIndex = 4;
                            break;
                    }
                }
                else if (ConnectType.TV_Encoders == sDeviceCV.Connection_Type.DongleType)
                {
                    // For TV encoders the custom-settings flags are always used, whatever
                    // UseCustomSettings holds.
                    FormatsInfo tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                    if (tempFormatInfo.F_480i30)
                    {
                        cbCVModes.Items.Add(standardModeText480i30);
                        cbCVModes.Items.Add(optimizedModeText480i30);
                        if (0 >= recommandModeIndex)
                            recommandModeIndex += 2;
                    }

                    tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                    if (tempFormatInfo.F_480p60)
                    {
                        cbCVModes.Items.Add(standardModeText480p60);
                        cbCVModes.Items.Add(optimizedModeText480p60);
                        if (0 >= recommandModeIndex)
                            recommandModeIndex += 2;
                    }

                    tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                    if (tempFormatInfo.F_576p50)
                    {
                        cbCVModes.Items.Add(standardModeText576p50);
                        if (0 >= recommandModeIndex)
                            recommandModeIndex += 1;
                    }

                    tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                    if (tempFormatInfo.F_576i25)
                    {
                        cbCVModes.Items.Add(standardModeText576i25);
                        if (0 >= recommandModeIndex)
                            recommandModeIndex += 1;
                    }

                    tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                    if (tempFormatInfo.F_720p60)
                    {
                        cbCVModes.Items.Add(standardModeText720p60);
                        cbCVModes.Items.Add(optimizedModeText720p60);
                        if (0 >= recommandModeIndex)
                            recommandModeIndex += 2;
                    }

                    tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                    if (tempFormatInfo.F_720p50)
                    {
                        cbCVModes.Items.Add(standardModeText720p50);
                        cbCVModes.Items.Add(optimizedModeText720p50);
                        if (0 >= recommandModeIndex)
                            recommandModeIndex += 2;
                    }

                    tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                    if (tempFormatInfo.F_1080i30)
                    {
                        cbCVModes.Items.Add(standardModeText1080i30);
                        cbCVModes.Items.Add(optimizedModeText1080i30);
                        if (0 >= recommandModeIndex)
                            recommandModeIndex += 2;
                    }

                    tempFormatInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                    if (tempFormatInfo.F_1080i25)
                    {
                        cbCVModes.Items.Add(standardModeText1080i25);
                        cbCVModes.Items.Add(optimizedModeText1080i25);
                        if (0 >= recommandModeIndex)
                            recommandModeIndex += 2;
                    }
                }
                else if (ConnectType.SupermacroVCR == sDeviceCV.Connection_Type.DongleType)
                {
                    // This connection type always reads the custom Japanese format, never the
                    // dongle one. The case layout matches the component-only branch.
                    JapaneseFormats currFormat = sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested;
                    switch (currFormat)
                    {
                        case JapaneseFormats.F480p60:
                            cbCVModes.Items.Add(standardModeText480p60);
                            cbCVModes.Items.Add(optimizedModeText480p60);
                            recommandModeIndex = 2;
                            break;
                        case JapaneseFormats.F1080i30:
                            cbCVModes.Items.Add(standardModeText480p60);
                            cbCVModes.Items.Add(optimizedModeText480p60);
                            cbCVModes.Items.Add(standardModeText1080i30);
                            cbCVModes.Items.Add(optimizedModeText1080i30);
                            recommandModeIndex = 4;
                            break;
                        case JapaneseFormats.F720p60:
                            cbCVModes.Items.Add(standardModeText480p60);
                            cbCVModes.Items.Add(optimizedModeText480p60);
                            cbCVModes.Items.Add(standardModeText720p60);
                            cbCVModes.Items.Add(optimizedModeText720p60);
                            cbCVModes.Items.Add(standardModeText1080i30);
                            cbCVModes.Items.Add(optimizedModeText1080i30);
                            recommandModeIndex = 4;
                            break;
                    }
                }
                //Add custom modes to the list
                if (sDeviceCV.CustomFormats.Active)
                {
                    // Custom modes go after the built-in entries and only when custom formats are
                    // active. A mode whose label equals an existing item, ignoring case, is
                    // skipped.
                    for (int i = 0; i < lsCustomModes.Count; i++)
                    {
                        DisplayCustomizedMode curMode = lsCustomModes[i];
                        try
                        {
                            if (false == TimingsListBoxContainsMode(curMode))
                            {
                                cbCVModes.Items.Add(DisplayCustModeToListString(curMode));
                            }
                        }
                        catch (Exception exMode)
                        {
                            // Failures are caught per mode, so a mode that GetModeString rejects
                            // (no standard base flag) is logged and left out while the rest are
                            // still listed.
                            LogMessages.Exception(exMode);
                        }
                    }
                }
                // Ends the update started above. If an exception skips this line, the combo box is
                // left in update mode.
                cbCVModes.EndUpdate();


                // Finds the first item whose bracketed part contains the current width, height and
                // refresh rate as text. The test is substring containment, not parsing.
                int foundIndex = -1;
                currentMode = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current;
                for (int i = 0; i < cbCVModes.Items.Count; i++)
                {
                    String str = cbCVModes.Items[i].ToString();
                    // The part before "(" is cut off so the name, e.g. "720p60", cannot match.
                    // Example: current 720x480@60 against "( 1280 x 720 @ 60…)": "720" and "60"
                    // are found but "480" is not, so no match.
                    str = str.Substring(str.IndexOf("("));
                    if (0 <= str.IndexOf(currentMode.XRes.ToString()) &&
                        0 <= str.IndexOf(currentMode.YRes.ToString()) &&
                        0 <= str.IndexOf(currentMode.RefreshRate.ToString()))
                    {
                        foundIndex = i;
                        break;
                    }
                }

                // Only the resolution decides this. The result picks pbContent's image: index 1
                // for a standard video size, index 0 otherwise.
                bVideoMode_ = IsStandardMode(currentMode);
                if (bVideoMode_)
                    pbContent.Image = ilContent.Images[1];
                else
                    pbContent.Image = ilContent.Images[0];

                pbContent.BringToFront();

                // When the current mode is absent, the recommended entry is chosen. With an empty
                // list recommandModeIndex is 0, so the index is -1 and nothing is selected.
                if (0 > foundIndex) //unsupported current mode, don't change and move on until user select a mode to change to.
                    cbCVModes.SelectedIndex = (recommandModeIndex - 1);
                else
                    cbCVModes.SelectedIndex = foundIndex;

                // Must set requested timings
                applyMode = (0 > cbCVModes.SelectedIndex) ? currentMode : StringToMode(cbCVModes.Text, currentMode);

                // applyMode was set just above: it is the current mode when nothing is selected,
                // otherwise the parsed selection. Apply is enabled only when width, height or
                // refresh differs from the current mode.
                btnApplyFormat.Enabled = (applyMode.XRes != currentMode.XRes) ||
                    (applyMode.YRes != currentMode.YRes) ||
                     (applyMode.RefreshRate != currentMode.RefreshRate);

                if (btnApplyFormat.Enabled)
                {
                    // The preselected mode is staged as both Client and Requested values. Unlike
                    // selDisplaySettings_dataChanged, no Put or refresh is issued here.
                    sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client = applyMode;
                    sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client;

                    SGraphicsCaste sGraphicsCaste = iWZAspect.Adapter.Caste.SCaste as SGraphicsCaste;
                    // Panning that is requested Off is changed to Default whenever a different
                    // mode is staged; other panning values are kept.
                    if (PanningMode.Off == sGraphicsCaste.DisplaysOptionsInfo.PanningMode.Control.Requested)
                    {
                        sGraphicsCaste.DisplaysOptionsInfo.PanningMode.Control.Requested = PanningMode.Default;
                    }
                }

                // The label shows the current mode's depth as low, medium or high for 8, 16 and 32
                // bpp. Any other depth hides the label.
                switch (currentMode.ColourDepth)
                {
                    case Bpp._8Bpp:
                        lblColorDepth.Text = s.lblstrColorDepth.Text + " " + s.lblstrLow.Text;
                        break;
                    case Bpp._16Bpp:
                        lblColorDepth.Text = s.lblstrColorDepth.Text + " " + s.lblstrMedium.Text;
                        break;
                    case Bpp._32Bpp:
                        lblColorDepth.Text = s.lblstrColorDepth.Text + " " + s.lblstrHigh.Text;
                        break;
                    default:
                        lblColorDepth.Hide();
                        break;
                }

                // Starts disabled and is enabled only when all four checks below pass in order,
                // each one skipped once an earlier one fails.
                btnAdd.Enabled = false;
                if (sDeviceCV.CustomFormats.Active)
                {
                    //Center timing needs to be enabled and the connecter needs to be SMV or other(which includes composite)
                    //The system needs to be able to support custom formats (again other encoders),
                    //Then try adding the mode to the list
                    bool bCanAdd = sDeviceCV.CenterTimingSupport.Control.Requested;
                    if (bCanAdd)
                        bCanAdd = (sDeviceCV.CustomFormats.NumOfAllowedCustomizedModes.Current > 0);
                    // The current mode must be a listed custom-format entry with matching base
                    // size and refresh, carrying both NotOverRideMode and StandardMode flags.
                    if (bCanAdd)
                        bCanAdd = IsCurrentModeSupported(lsCustomModes, currentMode);
                    if (bCanAdd)
                    {
                        // The current mode is offered as its own base, with the same size and base
                        // size, so the device validator is asked whether an unscaled custom mode
                        // at this timing is allowed.
                        CustomModeInfo curModeInfo = new CustomModeInfo();
                        curModeInfo.ModeWidth = currentMode.XRes;
                        curModeInfo.BaseModeWidth = currentMode.XRes;
                        curModeInfo.ModeHeight = currentMode.YRes;
                        curModeInfo.BaseModeHeight = currentMode.YRes;
                        curModeInfo.RefreshRate = currentMode.RefreshRate;
                        bCanAdd = IsCustomFormatValid(curModeInfo);
                    }
                    btnAdd.Enabled = bCanAdd;
                }
                // Shown only after a successful fill. On an exception the catch below skips these
                // lines.
                BringToFront();
                Show();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            // Reset outside the try block, so user selections are handled again even when
            // populating failed partway.
            bPopulating = false;
        }

        /// <summary>
        /// Hides the page and drops the aspect and device references. Populate must run again
        /// before the handlers can be used.
        /// </summary>
        internal void Destroy()
        {
            Hide();

            iWZAspect = null;

            sDeviceCV = null;
        }

        /// <summary>
        /// ICustomFormatValidator entry point, used by the selection dialog and by Populate. The
        /// shared dcms instance is overwritten with the five values and the device aspect judges
        /// it. Any exception gives false.
        /// </summary>
        public bool IsCustomFormatValid(CustomModeInfo mode_)
        {
            bool isValid = false;
            try
            {
                dcms.baseModeWidth = mode_.BaseModeWidth;
                dcms.baseModeHeight = mode_.BaseModeHeight;
                dcms.modeWidth = mode_.ModeWidth;
                dcms.modeHeight = mode_.ModeHeight;
                dcms.RefreshRate = mode_.RefreshRate;
                isValid = ((IDeviceCV)iWZAspect.SAspect.IAspect).IsComponentVideoCustomizedModeValid(dcms);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return isValid;
        }

        protected override void Dispose(bool disposing_)
        {
            if (disposing_ && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing_);
        }

        /// <summary>
        /// Parses a combo box label back into a mode. Other fields keep the values from
        /// currentMode_. Example: "720p60 Std ( 1280 x 720 @ 60Hz )" gives 1280, "720 " (the
        /// trailing space is allowed by int.Parse) and "60".
        /// </summary>
        private ModeInfo StringToMode(string str_, ModeInfo currentMode_)
        {
            ModeInfo mode = currentMode_;
            int firstIndex = str_.IndexOf(" ( ");
            int secondIndex = str_.IndexOf(" x ");
            int thirdIndex = str_.IndexOf("@ ");
            mode.XRes = int.Parse(str_.Substring(firstIndex + 3, secondIndex - firstIndex - 3));
            mode.YRes = int.Parse(str_.Substring(secondIndex + 3, thirdIndex - secondIndex - 3));
            // Exactly two characters after "@ " are read, so refresh rates must be two digits.
            mode.RefreshRate = int.Parse(str_.Substring(thirdIndex + 2, 2));
            mode.ModeFlag = RefreshRateModeFlagfromString(str_);//This needs to be set or will get a blank screen because underscan will be enabled when underscan is not supported
            return mode;
        }


        /// <summary>
        /// Returns 2 when an "i" appears after position 0 but before the first space, as in
        /// "1080i30 …". Otherwise it returns the progressive flag. The 2 is the same bit that
        /// VISTA_INTERLACED tests in btnAdd_Click.
        /// </summary>
        private int RefreshRateModeFlagfromString(string input)
        {
            int output = -1;

            // The first-space limit keeps letters in the localized kind text, such as an "i" in a
            // word after the name, from marking a progressive mode as interlaced.
            if (input.IndexOf("i") > 0 && input.IndexOf("i") < input.IndexOf(" "))//i should not be after the first space
            {
                output = 2;
            }
            else
            {
                output = (int)VideoModeFlags.ProgressiveMode;
            }

            return output;

        }
        /** @brief This method determines if the passed-in mode is already included in the list.
    *  @param return true if the list contains the current mode.
    *  @param return false otherwise.
    */
        private bool TimingsListBoxContainsMode(DisplayCustomizedMode modeInfo_)
        {
            // The mode is turned into its display label and compared case-insensitively with every
            // item, so duplicates are found by label text, not by mode fields.
            string customModeString = this.DisplayCustModeToListString(modeInfo_);
            bool isDuplicateMode = false;
            for (int index = 0; index < cbCVModes.Items.Count; index++)
            {
                if (((string)cbCVModes.Items[index]).
                    Equals(customModeString, StringComparison.InvariantCultureIgnoreCase))
                {
                    isDuplicateMode = true;
                    break;
                }
            }
            return isDuplicateMode;
        }// end function TimingsListBoxContainsMode


        /// <summary>
        /// Builds a label in the same layout as the constructor's strings, so StringToMode can
        /// parse custom entries too. Example: an interlaced 1080-base mode at 30 sized 1600x900
        /// gives "1080i30 &lt;custom text&gt; ( 1600 x 900 @ 30&lt;Hz text&gt; )".
        /// </summary>
        private string DisplayCustModeToListString(DisplayCustomizedMode modeInfo)
        {
            string modeString = ""; // this is the string that is displayed in the listbx
            string suffStr = "";
            modeString = GetModeString(modeInfo);

            // StandardMode gives the standard text. Bits 4 and 2 both set give optimized. Neither
            // set gives custom. Exactly one of 4 or 2 leaves the kind text empty.
            if (((uint)VideoModeFlags.StandardMode == (modeInfo.ModeFlag & (uint)VideoModeFlags.StandardMode)))
            {
                suffStr = s.lblstrStandard.Text;
            }
            else if ((4 == (modeInfo.ModeFlag & 4)) &&
                  (2 == (modeInfo.ModeFlag & 2)))
            {
                suffStr = s.lblstrOptimized.Text;
            }
            else if (4 != (modeInfo.ModeFlag & 4) &&
                  2 != (modeInfo.ModeFlag & 2))
            {
                suffStr = s.lblstrCustom.Text;
            }

            string outputStr = modeString + " " + suffStr;
            string resolutions = null;
            resolutions = modeInfo.modeWidth.ToString() + " x " + modeInfo.modeHeight.ToString();
            outputStr = outputStr + " ( " + resolutions + " @ " + modeInfo.RefreshRate.ToString() + s.lblstrHZ.Text + " )";
            return outputStr;
        }// end function DisplayCustModeToListString


        /// <summary>
        /// Builds the name part, such as "720p60", from the base height, an i or p letter, and the
        /// refresh rate. Throws when no standard flag can be found.
        /// </summary>
        private string GetModeString(DisplayCustomizedMode modeInfo)
        {
            string result = string.Empty;
            int vFlag = modeInfo.ModeFlag;
            // A mode without the StandardMode flag borrows the flag of the first supported base
            // format with the same base size and refresh rate. The interlaced test below then uses
            // the borrowed flag.
            if ((uint)VideoModeFlags.StandardMode != (modeInfo.ModeFlag & (uint)VideoModeFlags.StandardMode))
            {
                for (int i = 0; i < sDeviceCV.CustomFormats.SupportedBaseFormats.Count; i++)
                {
                    DisplayCustomizedMode basecustoMode = sDeviceCV.CustomFormats.SupportedBaseFormats[i];
                    if (modeInfo.baseModeHeight == basecustoMode.baseModeHeight &&
                        modeInfo.baseModeWidth == basecustoMode.baseModeWidth &&
                        modeInfo.RefreshRate == basecustoMode.RefreshRate)
                    {
                        vFlag = basecustoMode.ModeFlag;
                        break;
                    }
                }
            }

            // After any borrowing, the flag must carry StandardMode. Otherwise the exception below
            // is thrown, and Populate's per-mode catch drops that mode from the list.
            if ((uint)VideoModeFlags.StandardMode == (vFlag & (uint)VideoModeFlags.StandardMode))
            {
                if ((uint)VideoModeFlags.InterlacedMode == (vFlag & (uint)VideoModeFlags.InterlacedMode))
                {
                    result = modeInfo.baseModeHeight + "i" + modeInfo.RefreshRate.ToString();
                }
                else
                {
                    result = modeInfo.baseModeHeight + "p" + modeInfo.RefreshRate.ToString();
                }
            }
            else
            {
                //last step failsafe
                throw (new Exception("Not supported base mode!!!"));
            }
            return result;
        }

        /// <summary>
        /// Returns true when some list entry has the current mode's width, height and refresh rate
        /// as its base values and both NotOverRideMode and StandardMode set. A null list gives
        /// false.
        /// </summary>
        private bool IsCurrentModeSupported(List<DisplayCustomizedMode> modeList, ModeInfo CurrMode)
        {
            bool bRet = false;
            if (null != modeList)
            {
                for (int i = 0; i < modeList.Count; i++)
                {
                    if (CurrMode.XRes == modeList[i].baseModeWidth)
                    {
                        if (CurrMode.YRes == modeList[i].baseModeHeight)
                        {
                            if (CurrMode.RefreshRate == modeList[i].RefreshRate)
                            {
                                if ((uint)VideoModeFlags.NotOverRideMode == (modeList[i].ModeFlag & (uint)VideoModeFlags.NotOverRideMode))
                                {
                                    if ((uint)VideoModeFlags.StandardMode == (modeList[i].ModeFlag & (uint)VideoModeFlags.StandardMode))
                                    {
                                        bRet = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return bRet;
        }

        /// <summary>
        /// Handles SelectionChangeCommitted, which WinForms raises for user picks, not for code
        /// setting SelectedIndex. bPopulating is an extra guard while the list is rebuilt.
        /// </summary>
        private void selDisplaySettings_dataChanged(object sender, System.EventArgs e)
        {
            if (bPopulating) return;

            ComboBox cb = sender as ComboBox;

            // The combo box is a DropDownList, so Text is always one of the generated labels that
            // StringToMode can parse.
            applyMode = StringToMode(cb.Text, currentMode);

            btnApplyFormat.Enabled = (applyMode.XRes != currentMode.XRes) ||
                (applyMode.YRes != currentMode.YRes) ||
                 (applyMode.RefreshRate != currentMode.RefreshRate);

            // A changed mode is staged and committed with Put. Picking the entry for the current
            // mode writes nothing.
            if (btnApplyFormat.Enabled)
            {
                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client = applyMode;
                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Client;
                sGraphicsAdapter.Put();

                IGraphicsCaste iGraphicsCaste = iWZAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
                SGraphicsCaste sGraphicsCaste = iWZAspect.Adapter.Caste.SCaste as SGraphicsCaste;
                // The same Off-to-Default panning rule as in Populate, but committed here with a
                // caste Put.
                if (PanningMode.Off == sGraphicsCaste.DisplaysOptionsInfo.PanningMode.Control.Requested)
                {
                    sGraphicsCaste.DisplaysOptionsInfo.PanningMode.Control.Requested = PanningMode.Default;
                    sGraphicsCaste.Put();
                }


                //need to refresh now because if did so via a client timer, if a refresh is already in progress a second would be queued...
                //which is not necessary.            

                if (Generations.GraphicsCasteVersion == Generations.GraphicsCasteType.CAIL_6_9)
                {
                    // On this generation, when the first two controller adapter indices differ,
                    // both are refreshed. Otherwise only this adapter's index is queued.
                    if (sGraphicsAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0] != sGraphicsAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1])
                    {
                        iGraphicsCaste.RequestRefreshAdapterLater(sGraphicsAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0]);
                        iGraphicsCaste.RequestRefreshAdapterLater(sGraphicsAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]);
                    }
                    else
                    {
                        iGraphicsCaste.RequestRefreshAdapterLater(sGraphicsAdapter.Index);
                    }
                }
                else if (Generations.GraphicsCasteType.CAIL_11_1 == Generations.GraphicsCasteVersion)
                {
                    List<int> AdapterIdList = null;

                    // On this generation the adapter is always refreshed, and each enabled cousin
                    // index returned in AdapterIdList is refreshed as well.
                    int cousinCount = iGraphicsCaste.GetEnabledCousins(sGraphicsAdapter.Index, out AdapterIdList);

                    iGraphicsCaste.RequestRefreshAdapterLater(sGraphicsAdapter.Index);
                    
                    if (cousinCount > 0)
                    {
                        for (int i = 0; i < AdapterIdList.Count; i++)
                        {
                            int mirroredDisplayId = AdapterIdList[i];

                            iGraphicsCaste.RequestRefreshAdapterLater(mirroredDisplayId);

                        }
                    }
                }
            }
        }// end function: selDisplaySettings_dataChanged

        /// <summary>
        /// Commits pending wizard changes, such as a mode staged by a selection, only when the
        /// runtime reports unapplied changes. Failures are logged.
        /// </summary>
        private void btnApplyFormat_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (WZUI.Runtime.UnApplied())
                {
                    WZUI.Runtime.Apply();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Lets the user add a custom-sized mode based on the current mode. The dialog limits come
        /// from the matching base format, and the accepted size is saved through AddTiming.
        /// </summary>
        private void btnAdd_Click(object sender, System.EventArgs e)
        {
            bool bDisabled = false;

            //this code ported over from CPL files.

            try
            {
                // Stays 0 when no supported base format has the current width and height, and
                // refresh is not compared. A 0 flag fails both tests below and leads to the error
                // path.
                int meetsBaseModeReq = 0;
                for (int i = 0; i < sDeviceCV.CustomFormats.SupportedBaseFormats.Count; i++)
                {
                    DisplayCustomizedMode modeBase = (DisplayCustomizedMode)sDeviceCV.CustomFormats.SupportedBaseFormats[i];
                    if (currentMode.YRes == modeBase.baseModeHeight &&
                        currentMode.XRes == modeBase.baseModeWidth)
                    {
                        DisplayCustomizedMode modeTemp = (DisplayCustomizedMode)sDeviceCV.CustomFormats.SupportedBaseFormats[i];
                        meetsBaseModeReq = modeTemp.ModeFlag;
                        break;
                    }
                }
                int mDisplayIndex = ((WZ_DeviceCV)iWZAspect).sDisplayIndex;
                // Example: display index 2 gives "Dashboard\<caste name>\<aspect name>.2", passed
                // as the dialog argument key.
                string regKey = RegistryPrefixes_Dashboard + "\\" + SGraphicsCaste.CasteName + "\\" + SDeviceCV.AspectName + "." + mDisplayIndex.ToString();

                CustomFormatSelectionDialogArgs args = new CustomFormatSelectionDialogArgs(regKey);
                // An interlaced standard base uses the 1080i minimum size and a progressive
                // standard base uses the 720p minimums. A non-standard base logs an error,
                // disables Add and returns without a dialog.
                if ((((uint)VideoModeFlags.InterlacedMode) == (uint)(meetsBaseModeReq & (uint)VideoModeFlags.InterlacedMode)) &&
                    (((uint)VideoModeFlags.StandardMode) == (uint)(meetsBaseModeReq & (uint)VideoModeFlags.StandardMode)))
                {
                    args.MinWidth = sDeviceCV.CustomFormats.MIN_WIDTH_1080i;
                    args.MinHeight = sDeviceCV.CustomFormats.MIN_HEIGHT_1080i;
                }
                else if ((((uint)VideoModeFlags.InterlacedMode) != (uint)(meetsBaseModeReq & (uint)VideoModeFlags.InterlacedMode)) &&
                    (((uint)VideoModeFlags.StandardMode) == (uint)(meetsBaseModeReq & (uint)VideoModeFlags.StandardMode)))
                {
                    args.MinWidth = sDeviceCV.CustomFormats.MIN_WIDTH_720p;
                    args.MinHeight = sDeviceCV.CustomFormats.MIN_HEIGHT_720p;
                }
                else
                {
                    LogMessages.LogError("Attempting to add a custom mode in a non-supported base mode");
                    btnAdd.Enabled = false;
                    return;
                }
                args.CurrentMode = currentMode;
                args.iCustomFormatValidator = this;
                // This page is given as the validator, so the dialog can check sizes through
                // IsCustomFormatValid against the current aspect.
                ICustomFormatSelectionDialog dialog = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(args);
                ((IDeviceCV)(iWZAspect.SAspect.IAspect)).DisableUnderscanIfNeeded(ref bDisabled);
                // Underscan is turned off through the aspect just before the dialog when needed.
                // bDisabled records that, and both branches below restore it.
                if (DialogResult.OK == dialog.ShowFormatSelectionDialog())
                {
                    CustomModeInfo newSelectedModeInfo = dialog.GetAcceptedCustomFormat();
                    DisplayCustomizedMode curMode = new DisplayCustomizedMode();
                    curMode.baseModeHeight = currentMode.YRes;
                    curMode.baseModeWidth = currentMode.XRes;
                    curMode.modeHeight = newSelectedModeInfo.ModeHeight;
                    curMode.modeWidth = newSelectedModeInfo.ModeWidth;
                    curMode.RefreshRate = currentMode.RefreshRate;
                    // The new mode keeps the current base size and refresh rate and takes the
                    // accepted size. It is interlaced when bit 0x2 is set on the current mode's
                    // flag.
                    if ((uint)VISTA_INTERLACED == (currentMode.ModeFlag & (uint)VISTA_INTERLACED))
                    {
                        curMode.ModeFlag = (int)VideoModeFlags.InterlacedMode;
                    }
                    else
                    {
                        curMode.ModeFlag = (int)VideoModeFlags.ProgressiveMode;
                    }
                    if (bDisabled)
                    {
                        ((IDeviceCV)(iWZAspect.SAspect.IAspect)).RestoreUnderscan();
                    }
                    // A mode whose label is already listed is not added again. Apply still runs
                    // below, so a staged selection is committed either way.
                    if (!TimingsListBoxContainsMode(curMode))
                    {
                        AddTiming(curMode);
                    }
                }
                else
                {
                    if (bDisabled)
                    {
                        ((IDeviceCV)(iWZAspect.SAspect.IAspect)).RestoreUnderscan();
                    }
                }

                if (WZUI.Runtime.UnApplied())
                {
                    WZUI.Runtime.Apply();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }// end function: btnAdd_Click

        /// <summary>
        /// Shows the custom-format warning unless dismissed before. Only an OK result stores the
        /// dialog's HideMessage choice. The mode is then added only while the device still allows
        /// more custom modes.
        /// </summary>
        private void AddTiming(DisplayCustomizedMode modeToAdd_)
        {
            string[] regKeyPath = { iWZAspect.InstanceName };
            //display warning message
            if (false == Settings.ReadDismissable(regKeyPath, FORMAT_DISMISSABLE))
            {
                ICustomFormatSelectionWarningDialog warnDlg = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionWarningDialog();
                DialogResult res = warnDlg.ShowFormatSelectionWarningDialog();
                if (DialogResult.OK == res)
                {
                    Settings.WriteDismissable(regKeyPath, FORMAT_DISMISSABLE, warnDlg.HideMessage);
                }
            }

            // Modes are added only while the allowed count is above zero. At zero the call is
            // skipped without notice.
            if (sDeviceCV.CustomFormats.NumOfAllowedCustomizedModes.Current > 0)
            {
                ((IDeviceCV)(sDeviceCV.IAspect)).AddCustomFormatMode(modeToAdd_);
            }
        }

        /**************************************************
         * Description: This method determines if the passed-in mode is a standard video resolution
         * Input:	ModeInfo modeInfo_: This is the mode to check
         * return: true if the mode is 720x480, 1280x720 or 1920x1080, otherwise, false;
         **************************************************/
        private bool IsStandardMode(ModeInfo modeInfo_)
        {
            // Only width and height are compared, so 1280x720 at 50 and at 60 both count, and
            // interlacing is ignored.
            if (720 == modeInfo_.XRes && 480 == modeInfo_.YRes)
            {
                return true;
            }
            else if (1280 == modeInfo_.XRes && 720 == modeInfo_.YRes)
            {
                return true;
            }
            else if (1920 == modeInfo_.XRes && 1080 == modeInfo_.YRes)
            {
                return true;
            }
            else
            {
                return false;
            }
        }// end function: IsStandardMode

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer setup. It wires the Add and Apply clicks and the combo box's
        /// SelectionChangeCommitted to the handlers above, uses DropDownList so only listed labels
        /// can be chosen, and loads three images into ilContent, of which Populate uses indexes 0
        /// and 1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceCVFormDisplaySettings));
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblDisplay = new System.Windows.Forms.Label();
            this.lblResolution = new System.Windows.Forms.Label();
            this.lblColorDepth = new System.Windows.Forms.Label();
            this.pbContent = new System.Windows.Forms.PictureBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.cbCVModes = new System.Windows.Forms.ComboBox();
            this.lblDescription2 = new System.Windows.Forms.Label();
            this.lblDescription3 = new System.Windows.Forms.Label();
            this.btnApplyFormat = new System.Windows.Forms.Button();
            this.pbCV = new System.Windows.Forms.PictureBox();
            this.ilContent = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbContent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCV)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription1
            // 
            this.lblDescription1.AccessibleDescription = null;
            this.lblDescription1.AccessibleName = null;
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription1.Font = null;
            this.lblDescription1.Name = "lblDescription1";
            // 
            // lblDisplay
            // 
            this.lblDisplay.AccessibleDescription = null;
            this.lblDisplay.AccessibleName = null;
            resources.ApplyResources(this.lblDisplay, "lblDisplay");
            this.lblDisplay.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDisplay.Font = null;
            this.lblDisplay.Name = "lblDisplay";
            // 
            // lblResolution
            // 
            this.lblResolution.AccessibleDescription = null;
            this.lblResolution.AccessibleName = null;
            resources.ApplyResources(this.lblResolution, "lblResolution");
            this.lblResolution.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblResolution.Font = null;
            this.lblResolution.Name = "lblResolution";
            // 
            // lblColorDepth
            // 
            this.lblColorDepth.AccessibleDescription = null;
            this.lblColorDepth.AccessibleName = null;
            resources.ApplyResources(this.lblColorDepth, "lblColorDepth");
            this.lblColorDepth.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblColorDepth.Font = null;
            this.lblColorDepth.Name = "lblColorDepth";
            // 
            // pbContent
            // 
            this.pbContent.AccessibleDescription = null;
            this.pbContent.AccessibleName = null;
            resources.ApplyResources(this.pbContent, "pbContent");
            this.pbContent.BackgroundImage = null;
            this.pbContent.Font = null;
            this.pbContent.ImageLocation = null;
            this.pbContent.Name = "pbContent";
            this.pbContent.TabStop = false;
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleDescription = null;
            this.btnAdd.AccessibleName = null;
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.BackgroundImage = null;
            this.btnAdd.Font = null;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // cbCVModes
            // 
            this.cbCVModes.AccessibleDescription = null;
            this.cbCVModes.AccessibleName = null;
            resources.ApplyResources(this.cbCVModes, "cbCVModes");
            this.cbCVModes.BackgroundImage = null;
            this.cbCVModes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCVModes.Font = null;
            this.cbCVModes.Name = "cbCVModes";
            this.cbCVModes.SelectionChangeCommitted += new System.EventHandler(this.selDisplaySettings_dataChanged);
            // 
            // lblDescription2
            // 
            this.lblDescription2.AccessibleDescription = null;
            this.lblDescription2.AccessibleName = null;
            resources.ApplyResources(this.lblDescription2, "lblDescription2");
            this.lblDescription2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription2.Font = null;
            this.lblDescription2.Name = "lblDescription2";
            // 
            // lblDescription3
            // 
            this.lblDescription3.AccessibleDescription = null;
            this.lblDescription3.AccessibleName = null;
            resources.ApplyResources(this.lblDescription3, "lblDescription3");
            this.lblDescription3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription3.Font = null;
            this.lblDescription3.Name = "lblDescription3";
            // 
            // btnApplyFormat
            // 
            this.btnApplyFormat.AccessibleDescription = null;
            this.btnApplyFormat.AccessibleName = null;
            resources.ApplyResources(this.btnApplyFormat, "btnApplyFormat");
            this.btnApplyFormat.BackgroundImage = null;
            this.btnApplyFormat.Font = null;
            this.btnApplyFormat.Name = "btnApplyFormat";
            this.btnApplyFormat.Click += new System.EventHandler(this.btnApplyFormat_Click);
            // 
            // pbCV
            // 
            this.pbCV.AccessibleDescription = null;
            this.pbCV.AccessibleName = null;
            resources.ApplyResources(this.pbCV, "pbCV");
            this.pbCV.BackgroundImage = null;
            this.pbCV.Font = null;
            this.pbCV.ImageLocation = null;
            this.pbCV.Name = "pbCV";
            this.pbCV.TabStop = false;
            // 
            // ilContent
            // 
            this.ilContent.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilContent.ImageStream")));
            this.ilContent.TransparentColor = System.Drawing.Color.Transparent;
            this.ilContent.Images.SetKeyName(0, "");
            this.ilContent.Images.SetKeyName(1, "");
            this.ilContent.Images.SetKeyName(2, "");
            // 
            // WZ_DeviceCVFormDisplaySettings
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            this.Controls.Add(this.pbCV);
            this.Controls.Add(this.btnApplyFormat);
            this.Controls.Add(this.lblDescription3);
            this.Controls.Add(this.lblDescription2);
            this.Controls.Add(this.cbCVModes);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.pbContent);
            this.Controls.Add(this.lblColorDepth);
            this.Controls.Add(this.lblResolution);
            this.Controls.Add(this.lblDisplay);
            this.Controls.Add(this.lblDescription1);
            this.Font = null;
            this.Name = "WZ_DeviceCVFormDisplaySettings";
            ((System.ComponentModel.ISupportInitialize)(this.pbContent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCV)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Bit tested on the current mode's flag in btnAdd_Click to mark a new custom mode as
        /// interlaced. It has the same value that RefreshRateModeFlagfromString writes for "i"
        /// labels.
        /// </summary>
        private static readonly int VISTA_INTERLACED = 0x00000002;

        /// <summary>
        /// True only inside Populate's rebuild, so the selection handler returns early.
        /// </summary>
        private bool bPopulating = false;
        /// <summary>
        /// The adapter's current mode as read in Populate. Later selections are compared with it
        /// and the Add dialog builds from it; it is not re-read after a mode change.
        /// </summary>
        private ModeInfo currentMode;
        /// <summary>
        /// The most recently parsed or preselected mode that was compared with currentMode and
        /// possibly staged on the adapter.
        /// </summary>
        private ModeInfo applyMode;
        /// <summary>
        /// Localized text source given to the constructor; used for every combo box label and the
        /// colour-depth text.
        /// </summary>
        private StringHolder s;
        private string standardModeText576p50;
        private string standardModeText576i25;
        private String standardModeText480i30;
        private String standardModeText480i25;
        private String optimizedModeText480i30;
        private String optimizedModeText480i25;
        private string standardModeText480p60;
        private string standardModeText480p50;
        private string optimizedModeText480p60;
        private string optimizedModeText480p50;
        private string standardModeText720p60;
        private string standardModeText720p50;
        private string optimizedModeText720p60;
        private string optimizedModeText720p50;
        private string standardModeText1080i30;
        private string standardModeText1080i25;
        private string optimizedModeText1080i30;
        private string optimizedModeText1080i25;
        private string standardModeText1080p60;
        private string optimizedModeText1080p60;
        /// <summary>
        /// Count of entries in the first format group added during Populate; the fallback selection
        /// is the item just before this index.
        /// </summary>
        private int recommandModeIndex;
        /// <summary>
        /// Reused buffer for IsCustomFormatValid. Each call overwrites its size and refresh fields
        /// before it is passed to the device.
        /// </summary>
        private DisplayCustomizedMode dcms;
        private PictureBox pbCV;
        private Button btnAdd;
        /// <summary>
        /// Holds the generated mode labels. Its Text is parsed by StringToMode, and its labels are
        /// the keys for duplicate checks.
        /// </summary>
        private ComboBox cbCVModes;
        private Label lblDescription2;
        private Button btnApplyFormat;
        private Label lblDescription1;
        private Label lblDisplay;
        private Label lblResolution;
        private Label lblColorDepth;
        /// <summary>
        /// Overlay over pbCV whose image Populate switches by the standard-video-size test.
        /// </summary>
        private PictureBox pbContent;
        private Label lblDescription3;
        /// <summary>
        /// Images loaded from resources; Populate shows index 1 for standard video sizes and index
        /// 0 otherwise.
        /// </summary>
        private ImageList ilContent;
        private System.ComponentModel.IContainer components;


    }
}
