/*
 * A WinForms user control that lists the video formats a device reports as supported and lets the
 * user tick which of them are requested. PopulateUI stores the SDeviceCV and detaches the
 * ItemCheck handler. It then builds the list once from the supported flags, each item shaped
 * "<token> <label>", sets each check box from the requested flags, and reattaches the handler.
 * When the user clicks an item, the handler reads the token before the first space and calls the
 * matching per-format method. That method updates Requested, calls Put through the object's
 * IAspect and then copies Requested into Client. The handler refuses to uncheck the only checked
 * item, so at least one format stays selected once one is checked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;

using VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Controls;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
    /// <summary>
    /// UserControl for displaying a DDMDDeviceCV of Dumb NA device
    /// </summary>
    internal sealed class WZ_DeviceCVSelectControlDumbNA : UserControl
    {
        #region Private Constants

        /// <summary>
        /// OneSpace_ joins a format token to its label; both switches later cut each item's text at
        /// the first space, so a token must never contain a space.
        /// </summary>
        private static readonly string OneSpace_ = " ";
        /// <summary>
        /// These token values must match the string literals in the two switch statements exactly;
        /// an item whose token matches no case is neither initialised nor written back.
        /// </summary>
        private static readonly string S_480I30 = "480i30";
        private static readonly string S_480P60 = "480p60";
        private static readonly string S_576I25 = "576i25";
        private static readonly string S_576P50 = "576p50";
        private static readonly string S_720P60 = "720p60";
        private static readonly string S_720P50 = "720p50";
        private static readonly string S_1080I30 = "1080i30";
        private static readonly string S_1080I25 = "1080i25";
        private static readonly string S_16BY9 = "16:9";

        #endregion

        #region Private Members

        // Backing object
        private SDeviceCV sDeviceCV;

        // Setup events flag
        private Boolean eventsSetup;

        /// <summary>
        /// Supplies the label texts (lblNTSC, lblPAL) appended to items; assigned in the
        /// constructor, before PopulateUI reads it.
        /// </summary>
        private StringHolder StringHolder;

        #endregion

        #region Child Controls

        /// <summary>
        /// Holds one item per supported format; the item text is the only link between a row and
        /// its FormatsInfo flag.
        /// </summary>
        private CustomCheckedListBox clbCustomSettings;
        private Label lblDongleSetting;
        // Controls
        private Label lblNote;

        // Parent container
        private Container components;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the DDMDDeviceCV
        /// </summary>
        internal WZ_DeviceCVSelectControlDumbNA ( StringHolder stringHolder_ )
        {
            // Init
            InitializeComponent ( );

            // Apply manual resources
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources ( this );

            // With CheckOnClick a single click toggles an item, so ItemCheck fires on the first
            // click instead of needing selection first.
            clbCustomSettings.CheckOnClick = true;
            // Starting empty makes PopulateUI's Count == 0 branch build the items on its first
            // call.
            clbCustomSettings.Items.Clear();

            // Uses the parameter because the StringHolder field is assigned only on the next line.
            IWZForm.AddToolTip ( clbCustomSettings , stringHolder_.lblStrTTCustomSettings.Text );

            StringHolder = stringHolder_;

            // set up events
            SetupEvents ( );
        }

        #endregion

        /// <summary>
        /// Can be called repeatedly; items are built only while the list is empty, so a later call
        /// with another sDeviceCV_ keeps the existing items and only refreshes their check states.
        /// </summary>
        internal void PopulateUI ( SDeviceCV sDeviceCV_ )
        {
            // Any exception is logged and swallowed; if it is thrown after RemoveEvents,
            // SetupEvents is not reached and user clicks are ignored until a later call succeeds.
            try
            {
                // Stored first so the per-format methods write to this object once the handler is
                // attached again.
                sDeviceCV = sDeviceCV_;

                // Detaching stops the SetItemCheckState calls below from raising ItemCheck, which
                // would otherwise call Put once per item while loading.
                RemoveEvents ( );

                lblNote.Visible = false;

                //populating the items in the list box
                if ( clbCustomSettings.Items.Count == 0 )
                {
                    clbCustomSettings.CheckOnClick = true;

                    // Items are added in this fixed order, one for each supported flag; e.g. if
                    // only 480i30 and 576i25 are supported, the list is "480i30 <NTSC text>" then
                    // "576i25 <PAL text>".
                    if ( sDeviceCV_.FormatSettings.CustomSettings.Requested.F_480i30_supported )
                    {
                        clbCustomSettings.Items.Add( S_480I30 + OneSpace_ + StringHolder.lblNTSC.Text.Trim() );
                    }
                    if ( sDeviceCV_.FormatSettings.CustomSettings.Requested.F_480p60_supported )
                    {
                        clbCustomSettings.Items.Add( S_480P60 + OneSpace_ + StringHolder.lblNTSC.Text.Trim() );
                    }
                    // sDeviceCV is the same reference as sDeviceCV_ here, assigned at the top of
                    // the try block.
                    if ( sDeviceCV.FormatSettings.CustomSettings.Requested.F_576i25_supported )
                    {
                        clbCustomSettings.Items.Add( S_576I25 + OneSpace_ + StringHolder.lblPAL.Text.Trim() );
                    }
                    if ( sDeviceCV.FormatSettings.CustomSettings.Requested.F_576p50_supported )
                    {
                        clbCustomSettings.Items.Add( S_576P50 + OneSpace_ + StringHolder.lblPAL.Text.Trim() );
                    }
                    if ( sDeviceCV_.FormatSettings.CustomSettings.Requested.F_720p60_supported )
                    {
                        clbCustomSettings.Items.Add( S_720P60 + OneSpace_ + StringHolder.lblNTSC.Text.Trim() );
                    }
                    if ( sDeviceCV.FormatSettings.CustomSettings.Requested.F_720p50_supported )
                    {
                        clbCustomSettings.Items.Add( S_720P50 + OneSpace_ + StringHolder.lblPAL.Text.Trim() );
                    }
                    if ( sDeviceCV_.FormatSettings.CustomSettings.Requested.F_1080i30_supported )
                    {
                        clbCustomSettings.Items.Add( S_1080I30 + OneSpace_ + StringHolder.lblNTSC.Text.Trim() );
                    }
                    if ( sDeviceCV.FormatSettings.CustomSettings.Requested.F_1080i25_supported )
                    {
                        clbCustomSettings.Items.Add( S_1080I25 + OneSpace_ + StringHolder.lblPAL.Text.Trim() );
                    }
                    if ( sDeviceCV_.FormatSettings.CustomSettings.Requested.F_16by9_supported )
                    {
                        // The 16:9 item takes the NTSC label text.
                        clbCustomSettings.Items.Add( S_16BY9 + OneSpace_ + StringHolder.lblNTSC.Text.Trim() );
                    }
                }

                //At initialization, setting the value of the CheckedListBox
                for ( int i = 0 ; i < clbCustomSettings.Items.Count ; i++ )
                {
                    // OneSpace_ is always inserted, even when the trimmed label is empty, so every
                    // item added above contains a space and IndexOf does not return -1, which
                    // Remove would reject.
                    string strItemText = clbCustomSettings.Items [ i ].ToString ( );
                    strItemText = strItemText.Remove ( strItemText.IndexOf ( " " ) );

                    // Maps the token to the matching Requested flag; true becomes Checked, false
                    // Unchecked.
                    switch ( strItemText )
                    {
                        case "480i30":
                            clbCustomSettings.SetItemCheckState ( i , sDeviceCV_.FormatSettings.CustomSettings.Requested.F_480i30 ? CheckState.Checked : CheckState.Unchecked );
                            break;
                        case "480p60":
                            clbCustomSettings.SetItemCheckState ( i , sDeviceCV_.FormatSettings.CustomSettings.Requested.F_480p60 ? CheckState.Checked : CheckState.Unchecked );
                            break;
                        case "576i25":
                            clbCustomSettings.SetItemCheckState ( i , sDeviceCV_.FormatSettings.CustomSettings.Requested.F_576i25 ? CheckState.Checked : CheckState.Unchecked );
                            break;
                        case "576p50":
                            clbCustomSettings.SetItemCheckState ( i , sDeviceCV_.FormatSettings.CustomSettings.Requested.F_576p50 ? CheckState.Checked : CheckState.Unchecked );
                            break;
                        case "720p60":
                            clbCustomSettings.SetItemCheckState ( i , sDeviceCV_.FormatSettings.CustomSettings.Requested.F_720p60 ? CheckState.Checked : CheckState.Unchecked );
                            break;
                        case "720p50":
                            clbCustomSettings.SetItemCheckState ( i , sDeviceCV_.FormatSettings.CustomSettings.Requested.F_720p50 ? CheckState.Checked : CheckState.Unchecked );
                            break;
                        case "1080i30":
                            clbCustomSettings.SetItemCheckState ( i , sDeviceCV_.FormatSettings.CustomSettings.Requested.F_1080i30 ? CheckState.Checked : CheckState.Unchecked );
                            break;
                        case "1080i25":
                            clbCustomSettings.SetItemCheckState ( i , sDeviceCV_.FormatSettings.CustomSettings.Requested.F_1080i25 ? CheckState.Checked : CheckState.Unchecked );
                            break;
                        case "16:9":
                            clbCustomSettings.SetItemCheckState ( i , sDeviceCV_.FormatSettings.CustomSettings.Requested.F_16by9 ? CheckState.Checked : CheckState.Unchecked );
                            break;
                    }
                }

                // Reattached only after all check states are set, so only user changes reach the
                // handler.
                SetupEvents ( );
            }
            catch ( Exception ex )
            {
                LogMessages.Exception ( ex );
            }
        }

        #region Protected Methods

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing_"></param>
        protected override void Dispose ( bool disposing_ )
        {
            // Dispose of components.
            if ( disposing_ && ( components != null ) )
            {
                // components is only disposed when disposing is true; base.Dispose still runs in
                // both cases.
                components.Dispose ( );
            }
            base.Dispose ( disposing_ );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The eventsSetup flag keeps the handler from being attached twice, which would run every
        /// change and Put twice.
        /// </summary>
        private void SetupEvents ( )
        {
            if ( eventsSetup == false )
            {
                clbCustomSettings.ItemCheck += new ItemCheckEventHandler ( clbCustomSettings_ItemCheck );
                eventsSetup = true;
            }
        }

        private void RemoveEvents ( )
        {
            if ( eventsSetup == true )
            {
                // Removing with a new delegate works because delegates compare equal by target and
                // method.
                clbCustomSettings.ItemCheck -= new ItemCheckEventHandler ( clbCustomSettings_ItemCheck );
                eventsSetup = false;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handle changes in resolutions
        /// </summary>
        /// <param name="sender"> the sending control </param>
        /// <param name="e"> the event arguments </param>
        private void clbCustomSettings_ItemCheck ( object sender , ItemCheckEventArgs e )
        {
            // ItemCheck fires before the state changes, so the current state is the old one:
            // Checked means the item is being unchecked (bChecked false), and Unchecked or
            // Indeterminate means it is being checked (bChecked true).
            try
            {
                // Which way is the selection changing? 
                bool bChecked = ( ( clbCustomSettings.GetItemCheckState ( e.Index ) == CheckState.Checked ) ? false : true );

                // If unchecking the last selection, flip the checkbox back to checked and bail
                if ( !bChecked && IsLastFormatChecked ( ) )
                {
                    // NewValue is applied after the event returns, so forcing Checked cancels the
                    // uncheck. Because the old state is still in place, IsLastFormatChecked counts
                    // the clicked item; e.g. with 720p60 the only checked item, clicking it finds
                    // one checked item and reverts.
                    e.NewValue = CheckState.Checked;
                    return;
                }

                // Same token extraction as in PopulateUI; the item text is cut at its first space.
                string strItemText = clbCustomSettings.Items [ e.Index ].ToString ( );
                strItemText = strItemText.Remove ( strItemText.IndexOf ( " " ) );

                // Each token routes to one per-format method with the new state; no case matches
                // the label part.
                switch ( strItemText )
                {
                    case "480i30":
                        chb480i30Custom_CheckedChanged ( bChecked );
                        break;
                    case "480p60":
                        chb480p60Custom_CheckedChanged ( bChecked );
                        break;
                    case "576i25":
                        chb576i25Custom_CheckedChanged ( bChecked );
                        break;
                    case "576p50":
                        chb576p50Custom_CheckedChanged ( bChecked );
                        break;
                    case "720p60":
                        chb720p60Custom_CheckedChanged ( bChecked );
                        break;
                    case "720p50":
                        chb720p50Custom_CheckedChanged ( bChecked );
                        break;
                    case "1080i30":
                        chb1080i30Custom_CheckedChanged ( bChecked );
                        break;
                    case "1080i25":
                        chb1080i25Custom_CheckedChanged ( bChecked );
                        break;
                    case "16:9":
                        chb16by9Custom_CheckedChanged ( bChecked );
                        break;
                }
            }
            catch ( Exception ex )
            {
                LogMessages.Exception ( ex );
            }
        }
        
        /// <summary>
        /// Copies Requested into a local, changes one flag and assigns it back, a form that works
        /// whether FormatsInfo is a class or a struct. Put is called after the assignment so it
        /// sees the new flag, and Client is refreshed only after Put. Before PopulateUI has run,
        /// sDeviceCV is null and nothing is written.
        /// </summary>
        private void chb480i30Custom_CheckedChanged ( bool bChecked_ )
        {
            if ( sDeviceCV != null )
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_480i30 = bChecked_;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;

                ( ( SAspect ) sDeviceCV ).IAspect.Put ( sDeviceCV );

                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same read, modify, Put and Client sequence as the 480i30 method, for F_480p60.
        /// </summary>
        private void chb480p60Custom_CheckedChanged ( bool bChecked_ )
        {
            if ( sDeviceCV != null )
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_480p60 = bChecked_;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;

                ( ( SAspect ) sDeviceCV ).IAspect.Put ( sDeviceCV );

                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence for F_576i25.
        /// </summary>
        private void chb576i25Custom_CheckedChanged ( bool bChecked )
        {
            if ( sDeviceCV != null )
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_576i25 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;

                ( ( SAspect ) sDeviceCV ).IAspect.Put ( sDeviceCV );

                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence for F_576p50.
        /// </summary>
        private void chb576p50Custom_CheckedChanged ( bool bChecked )
        {
            if ( sDeviceCV != null )
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_576p50 = bChecked;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;

                ( ( SAspect ) sDeviceCV ).IAspect.Put ( sDeviceCV );

                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence for F_720p60.
        /// </summary>
        private void chb720p60Custom_CheckedChanged ( bool bChecked_ )
        {
            if ( sDeviceCV != null )
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_720p60 = bChecked_;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;

                ( ( SAspect ) sDeviceCV ).IAspect.Put ( sDeviceCV );

                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence for F_720p50.
        /// </summary>
        private void chb720p50Custom_CheckedChanged ( bool bChecked_ )
        {
            if ( sDeviceCV != null )
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_720p50 = bChecked_;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;

                ( ( SAspect ) sDeviceCV ).IAspect.Put ( sDeviceCV );

                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence for F_1080i30.
        /// </summary>
        private void chb1080i30Custom_CheckedChanged ( bool bChecked_ )
        {
            if ( sDeviceCV != null )
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_1080i30 = bChecked_;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;

                ( ( SAspect ) sDeviceCV ).IAspect.Put ( sDeviceCV );

                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence for F_1080i25.
        /// </summary>
        private void chb1080i25Custom_CheckedChanged ( bool bChecked_ )
        {
            if ( sDeviceCV != null )
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_1080i25 = bChecked_;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;

                ( ( SAspect ) sDeviceCV ).IAspect.Put ( sDeviceCV );

                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Same sequence for F_16by9.
        /// </summary>
        private void chb16by9Custom_CheckedChanged ( bool bChecked_ )
        {
            if ( sDeviceCV != null )
            {
                FormatsInfo formatsInfo = sDeviceCV.FormatSettings.CustomSettings.Requested;
                formatsInfo.F_16by9 = bChecked_;
                sDeviceCV.FormatSettings.CustomSettings.Requested = formatsInfo;

                ( ( SAspect ) sDeviceCV ).IAspect.Put ( sDeviceCV );

                sDeviceCV.FormatSettings.CustomSettings.Client = sDeviceCV.FormatSettings.CustomSettings.Requested;
            }
        }

        /// <summary>
        /// Returns true if exactly 1 format check is checked.
        /// </summary>
        private bool IsLastFormatChecked ( )
        {
            // Counts only Checked items; Indeterminate ones are not counted. Zero or two or more
            // checked gives false, and exactly one gives true.
            int iNumCheckedItms = 0;
            for ( int i = 0 ; i < clbCustomSettings.Items.Count ; i++ )
            {
                if ( clbCustomSettings.GetItemCheckState ( i ) == CheckState.Checked )
                {
                    iNumCheckedItms++;
                }
            }
            if ( iNumCheckedItms != 1 ) return false;

            return true;
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ( )
        {
            // Reads each control's size, position and text from this type's resources, keyed by
            // the names passed to ApplyResources below.
            ComponentResourceManager resources = new ComponentResourceManager ( typeof ( WZ_DeviceCVSelectControlDumbNA ) );
            this.lblDongleSetting = new Label ( );
            this.lblNote = new Label ( );
            this.clbCustomSettings = new CustomCheckedListBox ( );
            // Layout is suspended while properties are set and resumed at the end without forcing
            // an immediate layout pass.
            this.SuspendLayout ( );
            // 
            // lblDongleSetting
            // 
            this.lblDongleSetting.AccessibleDescription = null;
            this.lblDongleSetting.AccessibleName = null;
            resources.ApplyResources ( this.lblDongleSetting , "lblDongleSetting" );
            this.lblDongleSetting.FlatStyle = FlatStyle.System;
            this.lblDongleSetting.Font = null;
            this.lblDongleSetting.Name = "lblDongleSetting";
            // 
            // lblNote
            // 
            this.lblNote.AccessibleDescription = null;
            this.lblNote.AccessibleName = null;
            resources.ApplyResources ( this.lblNote , "lblNote" );
            this.lblNote.FlatStyle = FlatStyle.System;
            this.lblNote.Font = null;
            this.lblNote.Name = "lblNote";
            // 
            // clbCustomSettings
            // 
            this.clbCustomSettings.AccessibleDescription = null;
            this.clbCustomSettings.AccessibleName = null;
            resources.ApplyResources ( this.clbCustomSettings , "clbCustomSettings" );
            this.clbCustomSettings.BackgroundImage = null;
            this.clbCustomSettings.Font = null;
            this.clbCustomSettings.Name = "clbCustomSettings";
            // 
            // WZ_DeviceCVSelectControlDumbNA
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources ( this , "$this" );
            // Dpi scaling resizes the control and its children by the screen DPI relative to the
            // DPI it was designed at.
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImage = null;
            // Controls added first sit in front in the z-order, so the list box lies above the two
            // labels where they overlap.
            this.Controls.Add ( this.clbCustomSettings );
            this.Controls.Add ( this.lblNote );
            this.Controls.Add ( this.lblDongleSetting );
            this.Font = null;
            this.Name = "WZ_DeviceCVSelectControlDumbNA";
            this.ResumeLayout ( false );
        }

        #endregion
    }
}
