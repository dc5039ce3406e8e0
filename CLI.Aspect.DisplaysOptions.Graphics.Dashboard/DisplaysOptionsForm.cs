/*
 * Shows display options as a WinForms user control tied to two live data snapshots. The aspect
 * snapshot (SDisplaysOptions) holds the refresh rate override, mouse orientation tracking and
 * forced TV/CV detection. The caste snapshot (SGraphicsCaste) holds display detection and the
 * desktop panning mode. While the control is shown it subscribes to ValueChanges on both; each
 * newer snapshot is stored, written back to Args_.IDBAspect_ and pushed into the controls by
 * PopulateUIAspect or PopulateUICaste. User edits run the other way: control handlers copy the
 * control value into the snapshot's Requested field and send it through Put, while populating
 * flags and handler detachment keep refreshes from echoing back as edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
    /// <summary>
    /// Starts hidden; the owner calls Show(node) and Hide(node) to switch change notification on
    /// and off, and SetToDefault to reset accessible features to their defaults.
    /// </summary>
    internal sealed class DisplaysOptionsForm : UserControl
    {
        #region Const values
        /// <summary>
        /// Sentinel placed at index 0 of the refresh-rate list given to PopulateRefreshUI, and
        /// returned by ParseRefreshRateString for the "disabled" text.
        /// </summary>
        public static readonly int REFRESH_DISABLED = -1;
        /// <summary>
        /// Sentinel for index 1, the "same as desktop" entry; both sentinels are negative, so they
        /// cannot match a real rate in hertz.
        /// </summary>
        public static readonly int REFRESH_SAME_AS_DESKTOP = -2;
        #endregion Const values

        #region Fields
        /// <summary>
        /// Delegates are created once in InitEvents and kept, so RemoveEvents detaches the very
        /// same instances that SetupEvents attached.
        /// </summary>
        private EventHandler RefreshHandler_;
        private EventHandler DdHandler_;
        private EventHandler MouseTrackHandler_;
        private EventHandler PanHandler_;
        private EventHandler TVHandler_;
        private EventHandler CVHandler_;

        /// <summary>
        /// Supplies the aspect handle, its adapter and caste, and the StringHolder_ texts used for
        /// combo items, labels and tooltips.
        /// </summary>
        private readonly DB_DisplaysOptionsControlArgs Args_;
        /// <summary>
        /// Kept in fields so EnableNotification can unsubscribe the same delegate instances it
        /// subscribed.
        /// </summary>
        private readonly NotifyCCAA DoNotifyAspectValueChanges_;
        private readonly NotifyCCAA DoNotifyCasteValueChanges_;

        /// <summary>
        /// Latest aspect snapshot accepted by AspectValueChanges; null until the first notification
        /// arrives while shown, and every aspect edit handler writes into it.
        /// </summary>
        private SDisplaysOptions SDisplaysOptions_;
        /// <summary>
        /// Latest caste snapshot accepted by CasteValueChanges; ICaste_ is taken from it at the
        /// same moment and receives all caste Puts.
        /// </summary>
        private SGraphicsCaste SGraphicsCaste_;
        private ICaste ICaste_;

        /// <summary>
        /// The order here sets the order of cbPanning items filled in the constructor, so an item
        /// index maps straight to a mode in PopulateUICaste.
        /// </summary>
        private PanningMode[] DesktopPanningModes_;
        private DisplayDetection[] DisplayDetectionModes_;

        /// <summary>
        /// True while the six control handlers are attached; lets SetupEvents and RemoveEvents be
        /// called repeatedly without attaching or detaching twice.
        /// </summary>
        private bool EventsSetup_;
        /// <summary>
        /// Set once RearrangeUI has removed or collapsed any element; later calls then keep the
        /// current layout.
        /// </summary>
        private bool UiElementsRemoved_;
        /// <summary>
        /// True between Show(node) and Hide(node); the value-change callbacks ignore snapshots
        /// while it is false.
        /// </summary>
        private bool Showing_;
        private bool Disposed_;
        /// <summary>
        /// Raised while PopulateUIAspect fills the controls, so cbRefreshOvr_SelectionIndexChanged
        /// does not treat the programmatic selection as a user edit.
        /// </summary>
        private bool PopulatingAspect;
        /// <summary>
        /// Raised while PopulateUICaste runs; cbPanning_SelectionIndexChanged checks it.
        /// </summary>
        private bool PopulatingCaste;
        /// <summary>
        /// Tracks whether the two ValueChanges subscriptions are in place, so each is added and
        /// removed at most once.
        /// </summary>
        private bool NotificationEnabled_;
        #endregion Fields

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="args_">Control args used to intitialize Form</param>
        internal DisplaysOptionsForm( DB_DisplaysOptionsControlArgs args_ )
        {
            try
            {
                PopulatingAspect = false;
                PopulatingCaste = false;

                // The controls must exist before ApplyResources, InitEvents and the tooltip and
                // combo setup below touch them.
                InitializeComponent();

                ResourceManager.ApplyResources( this );
                // Creates the six handler delegates and attaches them before any snapshot has been
                // received.
                InitEvents();

                // A null argument and an argument whose fields AreFieldsNull reports as null are
                // both rejected. The exception is thrown inside the try, so the catch below logs
                // it and construction ends there.
                if ( ( null == args_ ) || ( args_.AreFieldsNull() ) )
                {
                    LogMessages.LogError( "Null Parameters: " );
                    throw new ArgumentNullException( "Null Parameters: " );
                }

                DoNotifyAspectValueChanges_ = new NotifyCCAA( AspectValueChanges );
                DoNotifyCasteValueChanges_ = new NotifyCCAA( CasteValueChanges );

                Args_ = args_;

                Showing_ = false;
                Disposed_ = false;
                NotificationEnabled_ = false;

                // The panning combo box lists items in this array's order; PopulateUICaste and
                // PopulateDesktopPanningUI depend on that match.
                DesktopPanningModes_ = new PanningMode[] { PanningMode.At_Least_One_No_Panning, PanningMode.Allow_Panning, PanningMode.No_Panning };
                DisplayDetectionModes_ = new DisplayDetection[] { DisplayDetection.Automatic, DisplayDetection.Manual };

                HAspect   aspectHandle = Args_.IDBAspect_;
                SAdapter  sAdapter     = aspectHandle.Adapter.SAdapter;
                int pipe = sAdapter.Index;

                InitToolTips();


                //DEPEND ON PRODUCT TYPE
                if ( Generations.ProductType == AppProductType.CCCPro )
                {
                    // For the CCCPro product type, the detection label and the automatic radio
                    // button take other texts; InitToolTips makes the same choice for the
                    // automatic tooltip.
                    lblDispDetect.Text = Args_.StringHolder_.lblDispDetect_CCCPro.Text;
                    rbAutoDetect.Text = Args_.StringHolder_.lblAutoDetect_CCCPro.Text;
                }

                //init the desktop panning comboBox
                for ( int i = 0; i < DesktopPanningModes_.Length; i++ )
                {
                    // Each item is the display text of the mode at the same index; DesktopPanning
                    // maps the selection back by comparing it with these same texts.
                    cbPanning.Items.Add( Args_.StringHolder_.GetPanningModeText( DesktopPanningModes_[i] ) );
                }

                // Docking follows the style the dashboard form defines for aspect pages.
                Dock = DBUI.IDBForm.AspectUIDockStyle;

                // The control starts hidden and becomes visible only through Show(node), which
                // also turns on change notification.
                Hide();
            }
            catch ( Exception e )
            {
                // Any failure during construction, including the null-argument exception above,
                // ends here and is only logged.
                string reason = "something is rotten in DisplaysOptionsForm()";
                LogMessages.Exception( e, reason );
            }
        } //DisplaysOptionsForm()

        /// <summary>
        /// The node argument is not read; what matters is showing the control and enabling
        /// notification.
        /// </summary>
        internal void Show( IDBTreeNodeLeaf nodeToShow )
        {
            if ( Disposed_ )
            {
                throw new ObjectDisposedException( "DisplaysOptionsForm" );
            }

            try
            {
                Show();

                // Showing_ is set before EnableNotification, so callbacks arriving after the
                // subscription pass the Showing_ check.
                Showing_ = true;
                EnableNotification( Showing_ );
            }
            catch ( Exception e )
            {
                string reason = "displays options show failed!";
                LogMessages.Exception( e, reason );
            }
        } //Show( node )

        internal void Hide( IDBTreeNodeLeaf nodeToShow )
        {
            if ( Disposed_ )
            {
                throw new ObjectDisposedException( "DisplaysOptionsForm" );
            }

            // Notification is turned off before the control is hidden, so no snapshot is applied
            // to hidden controls.
            Showing_ = false;
            EnableNotification( Showing_ );

            Hide();
        } //Hide( node )

        /// <summary>
        /// Resets each feature whose Accessible privilege is not Nobody and whose Requested differs
        /// from Default, then sends at most one Put per snapshot. Nothing happens until both
        /// snapshots have been received.
        /// </summary>
        internal void SetToDefault()
        {
            if ( Disposed_ )
            {
                throw new ObjectDisposedException( "DisplaysOptionsForm" );
            }

            try
            {
                if ( ( null != SDisplaysOptions_ ) && ( null != SGraphicsCaste_ ) )
                {
                    // Two flags are needed because display detection and panning mode live in the
                    // caste snapshot, while the other four features live in the aspect snapshot,
                    // and each has its own Put target.
                    bool casteNeedsUpdate = false;
                    bool aspectNeedsUpdate = false;

                    if ( ( Privilege.Nobody != SGraphicsCaste_.DisplaysOptionsInfo.DisplayDetection.Usability.Accessible ) &&
                        ( SGraphicsCaste_.DisplaysOptionsInfo.DisplayDetection.Control.Requested != SGraphicsCaste_.DisplaysOptionsInfo.DisplayDetection.Control.Default )
                        )
                    {
                        SGraphicsCaste_.DisplaysOptionsInfo.DisplayDetection.Control.Requested = SGraphicsCaste_.DisplaysOptionsInfo.DisplayDetection.Control.Default;
                        casteNeedsUpdate = true;
                    }

                    if ( ( Privilege.Nobody != SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.Usability.Accessible ) &&
                    ( SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.Control.Requested != SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.Control.Default )
                    )
                    {
                        SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.Control.Requested = SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.Control.Default;
                        casteNeedsUpdate = true;
                    }

                    if ( Privilege.Nobody != SDisplaysOptions_.RefreshRateOverride.Usability.Accessible ) 
                    {
                        if ( !SDisplaysOptions_.RefreshRateOverride.Control.Requested.Equals( SDisplaysOptions_.RefreshRateOverride.Control.Default ) )
                        {
                            SDisplaysOptions_.RefreshRateOverride.Control.Requested = SDisplaysOptions_.RefreshRateOverride.Control.Default;
                            aspectNeedsUpdate = true;
                        }
                    }

                    if ( Privilege.Nobody != SDisplaysOptions_.MouseTracksOrientation.Usability.Accessible &&
                        ( SDisplaysOptions_.MouseTracksOrientation.Control.Requested != SDisplaysOptions_.MouseTracksOrientation.Control.Default )
                        )
                    {
                        SDisplaysOptions_.MouseTracksOrientation.Control.Requested = SDisplaysOptions_.MouseTracksOrientation.Control.Default;
                        aspectNeedsUpdate = true;
                    }

                    if ( Privilege.Nobody != SDisplaysOptions_.ForceTVDetection.Usability.Accessible &&
                        ( SDisplaysOptions_.ForceTVDetection.Control.Requested != SDisplaysOptions_.ForceTVDetection.Control.Default )
                        )
                    {
                        SDisplaysOptions_.ForceTVDetection.Control.Requested = SDisplaysOptions_.ForceTVDetection.Control.Default;
                        aspectNeedsUpdate = true;
                    }

                    if ( Privilege.Nobody != SDisplaysOptions_.ForceCVDetection.Usability.Accessible &&
                        ( SDisplaysOptions_.ForceCVDetection.Control.Requested != SDisplaysOptions_.ForceCVDetection.Control.Default )
                        )
                    {
                        SDisplaysOptions_.ForceCVDetection.Control.Requested = SDisplaysOptions_.ForceCVDetection.Control.Default;
                        aspectNeedsUpdate = true;
                    }

                    // ICaste_ is set together with SGraphicsCaste_ in CasteValueChanges, so it is
                    // non-null whenever this branch is reached.
                    if ( casteNeedsUpdate )
                    {
                        ICaste_.Put( SGraphicsCaste_ );
                    }

                    if ( aspectNeedsUpdate )
                    {
                        // The aspect is put through the snapshot's own IAspect reference, as the
                        // aspect edit handlers do.
                        SDisplaysOptions_.IAspect.Put( SDisplaysOptions_ );
                    }
                }
            }
            catch ( Exception e )
            {
                string reason = "setting display options to its defaults failed!";
                LogMessages.Exception( e, reason );
            }
        } //SetToDefault()

        #region ui event handlers
        //just read the ui control values and assigns the corresponding
        //prologue to the same type S (or caste)
        private DisplayDetection DisplayDetectionMode
        {
            get
            {
                // Falls back to Automatic when neither radio button is checked, so the result is
                // always one of the two modes.
                DisplayDetection mode = DisplayDetection.Automatic;

                if ( rbManualDetect.Checked )
                {
                    mode = DisplayDetection.Manual;
                }
                else if ( rbAutoDetect.Checked )
                {
                    mode = DisplayDetection.Automatic;
                }

                return mode;
            }
        } //DisplayDetectionMode

        private int RefreshRateOverride
        {
            get
            {
                // Returns zero when nothing is selected or parsing fails;
                // cbRefreshOvr_SelectionIndexChanged then writes the Disabled type with rate 0.
                int refreshRate = 0;

                try
                {
                    string item = ( string )cbRefreshOvr.SelectedItem;
                    refreshRate = ParseRefreshRateString( item );
                }
                catch ( Exception e )
                {
                    LogMessages.Exception( e );
                }

                return refreshRate;
            }
        }

        private bool MouseTracksOrientation
        {
            get
            {
                return chbRotateMouse.Checked;
            }
        }

        private bool ForceTVDetection
        {
            get
            {
                return chbDetectTV.Checked;
            }
        }
        private bool ForceCVDetection
        {
            get
            {
                return chbDetectCV.Checked;
            }
        }

        private PanningMode DesktopPanning
        {
            get
            {
                // Maps the selected text back to a mode by comparing it with the same
                // StringHolder_ texts used to fill the combo box.
                string value = ( string )cbPanning.SelectedItem;

                // With no selection or no matching text, the result stays At_Least_One_No_Panning;
                // the three checks are independent, so if two modes shared a text the last match
                // would win.
                PanningMode pMode = PanningMode.At_Least_One_No_Panning;

                if ( Args_.StringHolder_.GetPanningModeText( PanningMode.At_Least_One_No_Panning ) == value )
                {
                    pMode = PanningMode.At_Least_One_No_Panning;
                }

                if ( Args_.StringHolder_.GetPanningModeText( PanningMode.Allow_Panning ) == value )
                {
                    pMode = PanningMode.Allow_Panning;
                }

                if ( Args_.StringHolder_.GetPanningModeText( PanningMode.No_Panning ) == value )
                {
                    pMode = PanningMode.No_Panning;
                }

                return pMode;
            }
        }

        #endregion ui event handlers

        #region Callbacks and changes monitoring

        /// <summary>
        /// Called with the new Showing_ value; a call that would not change the subscription state
        /// is logged as an error and returns, so subscriptions are never doubled.
        /// </summary>
        private void EnableNotification( bool enable )
        {
            if ( enable == NotificationEnabled_ )
            {
                LogMessages.LogError( "DisplaysOptionsForm::EnableNotification - No need, enable=" + enable.ToString() + ", NotificationEnabled_=" + NotificationEnabled_.ToString() );
                return;
            }

            if ( enable == true )
            {
                // Subscribes to the aspect and to the caste interface reached through
                // Adapter.Caste.SCaste.ICaste; the else branch unsubscribes through the same path.
                Args_.IDBAspect_.ValueChanges += DoNotifyAspectValueChanges_;
                Args_.IDBAspect_.Adapter.Caste.SCaste.ICaste.ValueChanges += DoNotifyCasteValueChanges_;
                NotificationEnabled_ = true;
            }
            else
            {
                Args_.IDBAspect_.ValueChanges -= DoNotifyAspectValueChanges_;
                Args_.IDBAspect_.Adapter.Caste.SCaste.ICaste.ValueChanges -= DoNotifyCasteValueChanges_;
                NotificationEnabled_ = false;
            }
        }

        /// <summary>
        /// Receives each new aspect snapshot. Disposal and a null cast are checked even while
        /// hidden. The snapshot is applied only while shown, and only if none is held yet or
        /// IsNewerThan reports it newer, so stale or repeated notifications leave the controls
        /// unchanged.
        /// </summary>
        public void AspectValueChanges( INamed sender, SCCAA newSCCAA )
        {
            // `as` yields null both for a null argument and for an SCCAA that is not an SAspect.
            SAspect newSAspect = newSCCAA as SAspect;

            if ( Disposed_ )
            {
                throw new ObjectDisposedException( "DisplaysOptionsForm" );
            }

            if ( null == newSAspect )
            {
                LogMessages.ReportNullArgumentAndThrowException( "newSAspect" );
            }

            if ( Showing_ )
            {
                try
                {
                    // A valid SAspect that is not an SDisplaysOptions is logged and ignored.
                    SDisplaysOptions sDispOpts = newSAspect as SDisplaysOptions;

                    if ( null == sDispOpts )
                    {
                        LogMessages.LogError( "Invalid SDisplaysOptions" );
                    }
                    else if ( ( null == SDisplaysOptions_ ) || ( sDispOpts.IsNewerThan( SDisplaysOptions_ ) ) )
                    {
                        SDisplaysOptions_ = sDispOpts;
                        // Written back so that Args_.IDBAspect_ holds the same snapshot the
                        // controls show.
                        Args_.IDBAspect_.SAspect = SDisplaysOptions_;

                        PopulateUIAspect( SDisplaysOptions_ );
                    }
                }
                catch ( Exception e )
                {
                    LogMessages.Exception( e );
                }
            }
        }

        /// <summary>
        /// Same pattern as AspectValueChanges for the caste snapshot: the same disposal, null and
        /// newer checks, then PopulateUICaste.
        /// </summary>
        public void CasteValueChanges( INamed sender, SCCAA newSCCAA )
        {
            SCaste newSCaste = newSCCAA as SCaste;

            if ( Disposed_ )
            {
                throw new ObjectDisposedException( "DisplaysOptionsForm" );
            }

            if ( null == newSCaste )
            {
                LogMessages.ReportNullArgumentAndThrowException( "newSCaste" );
            }

            if ( Showing_ )
            {
                try
                {
                    SGraphicsCaste sGfxCaste = newSCaste as SGraphicsCaste;

                    if ( null == sGfxCaste )
                    {
                        LogMessages.LogError( "Invalid SGraphicsCaste" );
                    }
                    else if ( ( null == SGraphicsCaste_ ) || ( sGfxCaste.IsNewerThan( SGraphicsCaste_ ) ) )
                    {
                        SGraphicsCaste_ = sGfxCaste;
                        // ICaste_ is refreshed together with the snapshot, so Puts from
                        // SetToDefault and the caste handlers go to the latest snapshot's
                        // interface.
                        ICaste_ = SGraphicsCaste_.ICaste;
                        Args_.IDBAspect_.Adapter.Caste.SCaste = SGraphicsCaste_;

                        PopulateUICaste( SGraphicsCaste_ );
                    }
                }
                catch ( Exception e )
                {
                    LogMessages.Exception( e );
                }
            }
        }

        #endregion Callbacks and changes monitoring

        #region PopulateUI
        /// <summary>
        /// Rebuilds the refresh-rate list, selects the requested entry, and sets visibility and
        /// enabled state for every aspect control, calling RearrangeUI if any feature is hidden. It
        /// also reads SGraphicsCaste_ for the panning feature; with no caste snapshot yet, that
        /// access throws and the catch logs it.
        /// </summary>
        private void PopulateUIAspect( SDisplaysOptions s )
        {
            try
            {
                PopulatingAspect = true;

                if ( Disposed_ )
                {
                    throw new ObjectDisposedException( "DisplaysOptionsForm" );
                }

                int selectedIndex = -1;

                int[] refreshRateList;
                int[] refreshRatesIncludingDisabled, refreshRatesIncludingDisabledAndDiagonal;

                refreshRateList = s.RefreshRateOverride.RefreshRateList;
                // Two extra slots are reserved: index 0 for REFRESH_DISABLED and index 1 for
                // REFRESH_SAME_AS_DESKTOP, followed by the supported rates.
                refreshRatesIncludingDisabledAndDiagonal = new int[refreshRateList.Length + 2];

                //first element is disabled, second is same as in desktop
                refreshRatesIncludingDisabled = refreshRatesIncludingDisabledAndDiagonal;
                // Both names refer to the same array, so these writes land in the list passed to
                // PopulateRefreshUI.
                refreshRatesIncludingDisabled[0] = REFRESH_DISABLED;
                refreshRatesIncludingDisabled[1] = REFRESH_SAME_AS_DESKTOP;

                List<int> rates = new List<int>();

                for ( int i = 0; i < refreshRateList.Length; i++ )
                {
                    rates.Add( refreshRateList[i] );
                }

                // Rates are copied and sorted, so the combo box lists them in ascending order
                // whatever order RefreshRateList uses.
                rates.Sort();

                selectedIndex = -1; //initially set that we don't know
                // An empty RefreshRateList makes rates[0] throw; the catch logs it and the combo
                // box keeps its previous items.
                int max = rates[0];
                int indexOfMax = 0;
                // Example: RefreshRateList {75, 60, 85} gives [-1, -2, 60, 75, 85]. A Requested
                // rate of 75 sets selectedIndex to 3, and max ends at 85 with indexOfMax 4.
                for ( int i = 2; i < refreshRatesIncludingDisabledAndDiagonal.Length; i++ )
                {
                    refreshRatesIncludingDisabledAndDiagonal[i] = rates[i - 2];
                    if ( s.RefreshRateOverride.Control.Requested.RefreshRate == refreshRatesIncludingDisabledAndDiagonal[i] )
                    {
                        selectedIndex = i;
                    }

                    //keep track of max in case we need to set to defaults
                    if ( refreshRatesIncludingDisabledAndDiagonal[i] > max )
                    {
                        max = refreshRatesIncludingDisabledAndDiagonal[i];
                        indexOfMax = i;
                    }
                }

                // The override type wins over any rate match: Disabled selects index 0 and
                // SameAsDesktop selects index 1, whatever RefreshRate holds.
                if ( s.RefreshRateOverride.Control.Requested.RefreshRateType == RefreshRateOvrType.Disabled )
                {
                    selectedIndex = 0;
                }
                else if ( RefreshRateOvrType.SameAsDesktop == s.RefreshRateOverride.Control.Requested.RefreshRateType )
                {
                    selectedIndex = 1;
                }

                //PopulateUI can't handle invalid selectedrefreshrateindex.. select max if invalid selectedIndex
                if ( -1 == selectedIndex )
                {
                    // Continuing the example, a Requested SelectedValue of 70 matches nothing, so
                    // entry 4 (85 Hz) is selected, RefreshRate becomes 85 and the corrected
                    // snapshot is put back through IAspect.
                    selectedIndex = indexOfMax; 
                    // The Requested value is copied, changed and assigned back, which also works
                    // if RefreshRateOverrideInfo is a value type.
                    RefreshRateOverrideInfo temp = s.RefreshRateOverride.Control.Requested;
                    temp.RefreshRate = max;
                    s.RefreshRateOverride.Control.Requested = temp;
                    s.IAspect.Put( s );
                   
                }

                // Each feature is visible when its VisibleToPRIRETIA is true, and enabled only
                // when it is also Active.
                PopulateRefreshUI( s.RefreshRateOverride.VisibleToPRIRETIA, ( true == s.RefreshRateOverride.Active ) && ( true == s.RefreshRateOverride.VisibleToPRIRETIA ), refreshRatesIncludingDisabledAndDiagonal, selectedIndex );
                PopulateMouseTrackUI( s.MouseTracksOrientation.VisibleToPRIRETIA, ( true == s.MouseTracksOrientation.Active ) && ( true == s.MouseTracksOrientation.VisibleToPRIRETIA ), s.MouseTracksOrientation.Control.Requested );
                // The force-detection group box shows if either the TV or the CV check box is
                // visible, and is enabled if either one is both Active and visible.
                UpdateVisibilityForceDetectControls(((true == s.ForceTVDetection.VisibleToPRIRETIA) || (true == s.ForceCVDetection.VisibleToPRIRETIA)), (( true == s.ForceTVDetection.Active ) && ( true == s.ForceTVDetection.VisibleToPRIRETIA ) || ( (true == s.ForceCVDetection.Active) && (true == s.ForceCVDetection.VisibleToPRIRETIA) )));
                chbDetectTV.Checked = (s.ForceTVDetection.Control.Requested == true);
                UpdateVisibilityDetectTVControll( s.ForceTVDetection.VisibleToPRIRETIA, ( true == s.ForceTVDetection.Active ) && ( true == s.ForceTVDetection.VisibleToPRIRETIA ) );
                chbDetectCV.Checked = (s.ForceCVDetection.Control.Requested == true );
                UpdateVisibilityDetectCVControll( s.ForceCVDetection.VisibleToPRIRETIA, (true == s.ForceCVDetection.Active) && (true == s.ForceCVDetection.VisibleToPRIRETIA) );
                // The display management box combines the caste panning feature with the aspect
                // mouse-tracking feature, so it stays visible while either one is visible.
                UpdateVisibilityDisplayManagementBox((( true == SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.VisibleToPRIRETIA ) || (true == s.MouseTracksOrientation.VisibleToPRIRETIA)),
                                                     ((true == s.MouseTracksOrientation.Active && (true == s.MouseTracksOrientation.VisibleToPRIRETIA)) ||
                                                     (true == SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.Active && true == SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.VisibleToPRIRETIA)));

                // Rearranging is tried whenever at least one of the five features is not visible;
                // RearrangeUI then uses Active and visibility to decide what to collapse.
                if ( false == s.ForceTVDetection.VisibleToPRIRETIA || false == s.ForceCVDetection.VisibleToPRIRETIA || false == s.RefreshRateOverride.VisibleToPRIRETIA || false == s.MouseTracksOrientation.VisibleToPRIRETIA || false == SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.VisibleToPRIRETIA )
                {
                    RearrangeUI( s );
                }

                // Cleared here and again in finally, so the flag is reset whether or not an
                // exception occurs.
                PopulatingAspect = false;
            }
            catch ( Exception e )
            {
                string reason = "PopulateUIAspect failed!!";
                LogMessages.Exception( e, reason );
            }
            finally
            {
                PopulatingAspect = false;
            }
        } //PopulateUI()

        /// <summary>
        /// Visible follows VisibleToPRIRETIA and Enabled follows Active combined with it; a visible
        /// but disabled check box shows its value without allowing edits.
        /// </summary>
        private void UpdateVisibilityDetectTVControll( bool showFeature, bool showFeatureActive )
        {
            chbDetectTV.Visible = showFeature;
            chbDetectTV.Enabled = showFeatureActive;
        }

        private void UpdateVisibilityDetectCVControll(bool showFeature, bool showFeatureActive)
        {
            chbDetectCV.Visible = showFeature;
            chbDetectCV.Enabled = showFeatureActive;
        }

        private void UpdateVisibilityForceDetectControls(bool showFeature, bool showFeatureActive)
        {
            forceDetectionBox.Visible = showFeature;
            forceDetectionBox.Enabled = showFeatureActive;
        }

        /// <summary>
        /// Detaches all control handlers while the panning combo box and detection radio buttons
        /// are set, so these programmatic changes do not Put the caste back; SetupEvents attaches
        /// them again afterwards.
        /// </summary>
        private void PopulateUICaste( SGraphicsCaste sgc )
        {
            try
            {
                PopulatingCaste = true;

                if ( Disposed_ )
                {
                    throw new ObjectDisposedException( "DisplaysOptionsForm" );
                }

                RemoveEvents();

                // A requested mode not found in DesktopPanningModes_ leaves the index at 0, the
                // first mode.
                int desktopPanningModeIndex = 0;
                PanningMode mode = sgc.DisplaysOptionsInfo.PanningMode.Control.Requested;

                for ( int i = 0; i < DesktopPanningModes_.Length; i++ )
                {
                    if ( mode == DesktopPanningModes_[i] )
                    {
                        desktopPanningModeIndex = i;
                        break;
                    }
                }

                PopulateDesktopPanningUI( desktopPanningModeIndex );
                PopulateDisplayDetectUI( sgc.DisplaysOptionsInfo.DisplayDetection.Control.Requested );

                SetupEvents();

                PopulatingCaste = false;
            }
            catch ( Exception e )
            {
                string reason = "PopulateUI for sCaste failed!";
                LogMessages.Exception( e, reason );
            }
        }

        /// <summary>
        /// Parse a string representing a refresh rate control value, 
        /// Use the parsed value to find an associated refresh rate index,
        /// param string s is a display related refresh rate control value, either –1, –2, or a positive integer
        /// which corresponds to s for: disabled, same as desktop, and one of the supported refresh rates.
        /// The result is the corresponding refresh rate index.    Used to ensure refresh rate combo box is populated correctly.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private int ParseRefreshRateString( string s )
        {
            // Returns REFRESH_DISABLED or REFRESH_SAME_AS_DESKTOP when the item contains the
            // matching text, otherwise the number before the hertz text, and 0 when nothing
            // matches or parsing fails.
            int refreshRate = 0;
            int i = -1;
            try
            {
                // The checks run in order by substring containment; a null item throws on IndexOf
                // and ends in the catch, returning 0.
                if ( 0 <= s.IndexOf( Args_.StringHolder_.GetDisabled() ) )
                {
                    refreshRate = REFRESH_DISABLED;
                }
                else if ( 0 <= s.IndexOf( Args_.StringHolder_.GetSameAsDesktop() ) )
                {
                    refreshRate = REFRESH_SAME_AS_DESKTOP;
                }
                else if ( ( i = s.IndexOf( Args_.StringHolder_.GetHz() ) ) > 0 )
                {
                    // Example: if the hertz text is "Hz", then in "60 Hz" it starts at 3,
                    // Substring(0, 3) is "60 ", and int.Parse accepts the trailing space, giving
                    // 60. An item that starts with the hertz text (position 0) is not parsed and
                    // yields 0.
                    refreshRate = int.Parse( s.Substring( 0, i ) ); //( substring up from [0] through value just before matches hz ) is equal value
                }
            }
            catch ( Exception e )
            {
                LogMessages.Exception( e );
            }

            return refreshRate;
        }

        private void PopulateRefreshUI( bool showFeature, bool showFeatureActive, int[] refreshRateList, int selectedRefreshRateIndex )
        {
            // Items are rebuilt on every populate to match the latest snapshot; PopulatingAspect
            // is set during this, which keeps the selection change below from being handled as an
            // edit.
            cbRefreshOvr.Items.Clear();

            for ( int i = 0; i < refreshRateList.Length; i++ )
            {
                if ( REFRESH_DISABLED == refreshRateList[i] )
                {
                    cbRefreshOvr.Items.Add( Args_.StringHolder_.GetDisabled() );
                }
                else if ( REFRESH_SAME_AS_DESKTOP == refreshRateList[i] )
                {
                    cbRefreshOvr.Items.Add( Args_.StringHolder_.GetSameAsDesktop() );
                }
                else
                {
                    // Rate items are formatted as number, space, hertz text, the format
                    // ParseRefreshRateString reads back.
                    cbRefreshOvr.Items.Add( refreshRateList[i].ToString() + " " + Args_.StringHolder_.GetHz() );
                }
            }

            // An index of -1 would clear the selection; PopulateUIAspect replaces -1 before
            // calling here.
            cbRefreshOvr.SelectedIndex = selectedRefreshRateIndex;

            UpdateVisibilityRefreshRateOverrideControls( showFeature, showFeatureActive );
        }

        private void UpdateVisibilityRefreshRateOverrideControls( bool showFeature, bool showFeatureActive )
        {
            refreshRateOvrBox.Visible = showFeature;
            refreshRateOvrBox.Enabled = showFeatureActive;
        }

        /// <summary>
        /// Any DisplayDetection value other than Manual or Automatic leaves both radio buttons
        /// unchanged. Visibility comes from the stored SGraphicsCaste_, which PopulateUICaste has
        /// already set before calling here.
        /// </summary>
        private void PopulateDisplayDetectUI( DisplayDetection ddMode )
        {
            if ( DisplayDetection.Manual == ddMode )
            {
                rbManualDetect.Checked = true;
                rbAutoDetect.Checked = false;
            }
            else if ( DisplayDetection.Automatic == ddMode )
            {
                rbManualDetect.Checked = false;
                rbAutoDetect.Checked = true;
            }

            //disable controls if so indicated in the Feature object associated with DisplayDetection
            UpdateVisibilityDetectTypeControl( SGraphicsCaste_.DisplaysOptionsInfo.DisplayDetection.VisibleToPRIRETIA, ( SGraphicsCaste_.DisplaysOptionsInfo.DisplayDetection.Active && SGraphicsCaste_.DisplaysOptionsInfo.DisplayDetection.VisibleToPRIRETIA ) );
        }

        private void PopulateDesktopPanningUI( int selectedDesktopPanningIndex )
        {
            // Out-of-range indexes fall back to the first item; the combo box holds exactly
            // DesktopPanningModes_.Length items from the constructor. Visibility then comes from
            // the stored caste snapshot.
            if ( ( 0 <= selectedDesktopPanningIndex ) && ( selectedDesktopPanningIndex < DesktopPanningModes_.Length ) )
            {
                cbPanning.SelectedIndex = selectedDesktopPanningIndex;
            }
            else
            {
                cbPanning.SelectedIndex = 0;
            }

            //turn control "on" if so indicated in the associated Feature object
            UpdateVisibiltyPanningModeControl( SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.VisibleToPRIRETIA, (SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.Active && SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.VisibleToPRIRETIA ) );
        }

        /// <summary>
        /// The label and the combo box share one visibility and one enabled state.
        /// </summary>
        private void UpdateVisibiltyPanningModeControl( bool showFeature, bool showFeatureActive )
        {
            lblLimitedRes.Visible = showFeature;
            cbPanning.Visible = showFeature;
            lblLimitedRes.Enabled = showFeatureActive;
            cbPanning.Enabled = showFeatureActive;
        }

        /// <summary>
        /// The check box value is set even when the feature is hidden or disabled, so it always
        /// mirrors the snapshot.
        /// </summary>
        private void PopulateMouseTrackUI( bool showFeature, bool showFeatureActive, bool mouseTracksOrientation )
        {
            UpdateVisibiltyMouseTrackControll( showFeature, showFeatureActive );
            chbRotateMouse.Checked = mouseTracksOrientation;
        }

        private void UpdateVisibiltyMouseTrackControll( bool showFeature, bool showFeatureActive )
        {
            chbRotateMouse.Visible = showFeature;
            lblRoateMouse.Visible = showFeature;
            chbRotateMouse.Enabled = showFeatureActive;
            lblRoateMouse.Enabled = showFeatureActive;
        }

        private void UpdateVisibilityDisplayManagementBox( bool showFeature, bool showFeatureActive )
        {
            dispMgmtBox.Visible = showFeature;
            dispMgmtBox.Enabled = showFeatureActive;
        }

        private void UpdateVisibilityDetectTypeControl( bool showFeature, bool showFeatureActive )
        {
            dispDetectionBox.Visible = showFeature;
            dispDetectionBox.Enabled = showFeatureActive;
        }

        /// <summary>
        /// Collapses the layout for features that are inactive or not visible: removes their
        /// controls, shrinks their group boxes and moves later boxes up by the accumulated
        /// yShiftAmount. The body runs only while UiElementsRemoved_ is false, so once something
        /// has been removed, later populates keep the current layout.
        /// </summary>
        private void RearrangeUI( SDisplaysOptions s )
        {
            // Gap added between group boxes when a whole box is collapsed.
            const int myPaddingY = 15;
            if ( Disposed_ )
            {
                throw new ObjectDisposedException( "DisplaysOptionsForm" );
            }

            if ( false == UiElementsRemoved_ )
            {
                Point p1 = new Point( -1, -1 );
                Point p2 = new Point( -1, -1 );
                int yShiftAmount = 0;
                int decreaseSizeAmount = 0;

                // TV and CV count as shown only when both Active and VisibleToPRIRETIA are true,
                // so a visible but inactive check box is removed here as well.
                bool tVIsVisible = s.ForceTVDetection.Active && s.ForceTVDetection.VisibleToPRIRETIA;
                bool cVIsVisible = s.ForceCVDetection.Active && s.ForceCVDetection.VisibleToPRIRETIA;
                decreaseSizeAmount = 0;
                if ((false == tVIsVisible) || (false == cVIsVisible))
                {
                    // Example: with forceDetectionBox 60 pixels high and both check boxes hidden,
                    // yShiftAmount becomes 75, the box height drops to 0 and refreshRateOvrBox
                    // moves up 75.
                    if ((false == tVIsVisible) && (false == cVIsVisible))
                    {
                        yShiftAmount += forceDetectionBox.Height + myPaddingY;
                        decreaseSizeAmount = forceDetectionBox.Height;
                        UiElementsRemoved_ = true;
                    }
                    else
                    {
                        if (false == tVIsVisible)
                        {
                            // The TV check box position is kept in p2, so the CV check box, if it
                            // stays, can take its place at the top of the box.
                            p2.X = chbDetectTV.Location.X;
                            p2.Y = chbDetectTV.Location.Y;
                            yShiftAmount += chbDetectTV.Size.Height;
                            decreaseSizeAmount = chbDetectTV.Size.Height;
                            forceDetectionBox.Controls.Remove(chbDetectTV);
                            UiElementsRemoved_ = true;
                        }
                        if (false == cVIsVisible)
                        {
                            yShiftAmount += chbDetectCV.Size.Height;
                            decreaseSizeAmount += chbDetectCV.Size.Height;
                            forceDetectionBox.Controls.Remove(chbDetectCV);
                            UiElementsRemoved_ = true;
                        }
                        else
                        {
                            // Reached only when TV was removed, so p2 holds TV's old position and
                            // CV moves up to it.
                            Point p3 = new Point(chbDetectCV.Location.X, p2.Y);
                            chbDetectCV.Location = new System.Drawing.Point(p3.X, p3.Y);
                        }
                    }
                }
                forceDetectionBox.Size = new System.Drawing.Size(forceDetectionBox.Size.Width, forceDetectionBox.Size.Height - decreaseSizeAmount);
                // refreshRateOvrBox moves by the shift from the force-detection section only; its
                // own collapse adds to yShiftAmount after this move.
                refreshRateOvrBox.Location = new Point(refreshRateOvrBox.Location.X, refreshRateOvrBox.Location.Y - yShiftAmount);

                decreaseSizeAmount = 0;
                if (false == s.RefreshRateOverride.Active || false == s.RefreshRateOverride.VisibleToPRIRETIA)
                {
                    //adjust
                    decreaseSizeAmount = 0;

                    // Only the combo box and label are removed; the group box stays where it is
                    // but shrinks to zero height.
                    refreshRateOvrBox.Controls.Remove(cbRefreshOvr);
                    refreshRateOvrBox.Controls.Remove(refreshOvrLabel);
                    yShiftAmount += refreshRateOvrBox.Height + myPaddingY;
                    decreaseSizeAmount = refreshRateOvrBox.Height;
                    UiElementsRemoved_ = true;
                }
                refreshRateOvrBox.Size = new System.Drawing.Size(refreshRateOvrBox.Size.Width, refreshRateOvrBox.Size.Height - decreaseSizeAmount);

                bool mouseTrackIsActive = s.MouseTracksOrientation.Active && s.MouseTracksOrientation.VisibleToPRIRETIA;
                bool panningModeIsActive = SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.Active && SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.VisibleToPRIRETIA;
                decreaseSizeAmount = 0;

                // dispMgmtBox moves by the total shift from both boxes above. Example: a collapsed
                // force box (75) and a collapsed 50-pixel refresh box (65) move it up 140.
                dispMgmtBox.Location = new Point( dispMgmtBox.Location.X, dispMgmtBox.Location.Y - yShiftAmount );

                // When mouse tracking and panning are both shown, the box keeps its size; when
                // both are hidden, it shrinks to zero height; otherwise only the missing pair of
                // controls is removed.
                if ( ( false == mouseTrackIsActive ) && ( false == panningModeIsActive ) )
                {
                    yShiftAmount += dispMgmtBox.Height + myPaddingY;
                    decreaseSizeAmount = dispMgmtBox.Height;
                    UiElementsRemoved_ = true;
                }
                else if ( mouseTrackIsActive &&
                           panningModeIsActive )
                {
                    //...no size adjust
                    decreaseSizeAmount = 0;
                }
                else
                {
                    p1.X = p1.Y = -1;
                    p2.X = p2.Y = -1;

                    if ( !mouseTrackIsActive )
                    {
                        // The mouse-tracking positions are kept so the panning label and combo box
                        // can move into the vacated row.
                        p1.X = lblRoateMouse.Location.X;
                        p1.Y = lblRoateMouse.Location.Y;
                        p2.X = chbRotateMouse.Location.X;
                        p2.Y = chbRotateMouse.Location.Y;
                        yShiftAmount += lblRoateMouse.Size.Height + chbRotateMouse.Size.Height;
                        decreaseSizeAmount = lblRoateMouse.Size.Height + chbRotateMouse.Size.Height;
                        dispMgmtBox.Controls.Remove( chbRotateMouse );
                        dispMgmtBox.Controls.Remove( lblRoateMouse );

                        //adjust the other control to where panning was
                        Point panningOrgUpperLeft = new Point( lblLimitedRes.Location.X, p1.Y );
                        Point panningOrgRHS = new Point( cbPanning.Location.X, p2.Y );
                        lblLimitedRes.Location = new Point( panningOrgUpperLeft.X, panningOrgUpperLeft.Y );
                        cbPanning.Location = new Point( panningOrgRHS.X, panningOrgRHS.Y );

                        UiElementsRemoved_ = true;
                    }
                    else
                    {
                        yShiftAmount += lblLimitedRes.Size.Height + cbPanning.Size.Height;
                        // This branch also takes myPaddingY off the box height, in addition to the
                        // heights of the removed controls.
                        decreaseSizeAmount = lblLimitedRes.Size.Height + cbPanning.Size.Height + myPaddingY;
                        dispMgmtBox.Controls.Remove( cbPanning );
                        dispMgmtBox.Controls.Remove( lblLimitedRes );
                        UiElementsRemoved_ = true;
                    }

                }
                // decreaseSizeAmount was reset before this section, so only this box's removals
                // shrink it.
                dispMgmtBox.Size = new System.Drawing.Size( dispMgmtBox.Size.Width, dispMgmtBox.Size.Height - decreaseSizeAmount );
            }
        }

        #endregion PopulateUI

        #region EventHandling
        /// <summary>
        /// Creates the handler delegates once; SetupEvents then attaches them to the controls.
        /// </summary>
        private void InitEvents()
        {
            RefreshHandler_ = new EventHandler( cbRefreshOvr_SelectionIndexChanged );
            DdHandler_ = new EventHandler( rbDetect_CheckedChanged );
            MouseTrackHandler_ = new EventHandler( chbRotateMouse_CheckedChanged );
            PanHandler_ = new EventHandler( cbPanning_SelectionIndexChanged );
            TVHandler_ = new EventHandler( chbDetectTV_CheckedChanged );
            CVHandler_ = new EventHandler( chbDetectCV_CheckedChanged );
            SetupEvents();
        }

        /// <summary>
        /// Guarded by EventsSetup_, so a second call attaches nothing twice.
        /// </summary>
        private void SetupEvents()
        {
            if ( false == EventsSetup_ )
            {
                cbRefreshOvr.SelectedIndexChanged += RefreshHandler_;
                cbPanning.SelectedIndexChanged += PanHandler_;
                // Only rbManualDetect is watched; the two radio buttons share dispDetectionBox, so
                // switching between them always changes rbManualDetect's Checked state too.
                rbManualDetect.CheckedChanged += DdHandler_;
                chbRotateMouse.CheckedChanged += MouseTrackHandler_;
                chbDetectTV.CheckedChanged += TVHandler_;
                chbDetectCV.CheckedChanged += CVHandler_;
                EventsSetup_ = true;
            }
        }

        /// <summary>
        /// Detaches the same delegate instances; a second call does nothing.
        /// </summary>
        private void RemoveEvents()
        {
            if ( EventsSetup_ )
            {
                cbRefreshOvr.SelectedIndexChanged -= RefreshHandler_;
                cbPanning.SelectedIndexChanged -= PanHandler_;
                rbManualDetect.CheckedChanged -= DdHandler_;
                chbRotateMouse.CheckedChanged -= MouseTrackHandler_;
                chbDetectTV.CheckedChanged -= TVHandler_;
                chbDetectCV.CheckedChanged -= CVHandler_;
                EventsSetup_ = false;
            }
        }

        /// <summary>
        /// Writes the selected entry into the aspect snapshot: REFRESH_DISABLED gives Disabled with
        /// rate 0, REFRESH_SAME_AS_DESKTOP gives SameAsDesktop with the adapter's current desktop
        /// rate, and a positive rate gives SelectedValue with that rate.
        /// </summary>
        private void cbRefreshOvr_SelectionIndexChanged( object sender, System.EventArgs e )
        {
            try
            {
                if ( PopulatingAspect == false )
                {
                    SDisplaysOptions spin = SDisplaysOptions_;
                    RefreshRateOvrType ty = RefreshRateOvrType.Disabled;
                    // A result of 0, from no selection or a parse failure, matches none of the
                    // branches and is written as Disabled with rate 0.
                    int val = 0;

                    if ( REFRESH_DISABLED == RefreshRateOverride )
                    {
                        val = 0;
                        ty = RefreshRateOvrType.Disabled;
                    }
                    else if ( REFRESH_SAME_AS_DESKTOP == RefreshRateOverride )
                    {
                        // The desktop rate is read from the adapter's current mode at the moment
                        // of selection; for a desktop running at 60, val becomes 60.
                        SGraphicsAdapter sa = Args_.IDBAspect_.Adapter.SAdapter as SGraphicsAdapter;
                        val = sa.DisplaysManagerInfo.Mode.Control.Current.RefreshRate;
                        ty = RefreshRateOvrType.SameAsDesktop;
                    }
                    else if ( 0 < RefreshRateOverride )
                    {
                        val = RefreshRateOverride;
                        ty = RefreshRateOvrType.SelectedValue;

                    }
                    // Same copy-change-assign pattern as in PopulateUIAspect for the Requested
                    // value.
                    RefreshRateOverrideInfo ro = spin.RefreshRateOverride.Control.Requested;
                    ro.RefreshRate = val;
                    ro.RefreshRateType = ty;
                    spin.RefreshRateOverride.Control.Requested = ro;

                    // Any exception here, including one from a snapshot not yet received, is
                    // caught and logged below.
                    spin.IAspect.Put( spin );
                }
            }      
            catch ( Exception eee ) 
            {
                LogMessages.Exception( eee );
            }
        }

        /// <summary>
        /// Writes the checked radio button's mode into the caste snapshot and puts it through
        /// ICaste_; this handler is detached during PopulateUICaste.
        /// </summary>
        private void rbDetect_CheckedChanged( object sender, System.EventArgs e )
        {
            SGraphicsCaste_.DisplaysOptionsInfo.DisplayDetection.Control.Requested = this.DisplayDetectionMode;
            ICaste_.Put( SGraphicsCaste_ );
        }

        /// <summary>
        /// Writes the check box state into the aspect snapshot and puts it at once; the TV and CV
        /// handlers below follow the same pattern.
        /// </summary>
        private void chbRotateMouse_CheckedChanged( object sender, System.EventArgs e )
        {
            SDisplaysOptions_.MouseTracksOrientation.Control.Requested = this.MouseTracksOrientation;
            SDisplaysOptions_.IAspect.Put( SDisplaysOptions_ );
        }

        private void cbPanning_SelectionIndexChanged( object sender, System.EventArgs e )
        {
            // Skipped while PopulatingCaste is set, on top of the handler being detached during
            // PopulateUICaste.
            if ( PopulatingCaste == false )
            {
                SGraphicsCaste_.DisplaysOptionsInfo.PanningMode.Control.Requested = this.DesktopPanning;
                ICaste_.Put( SGraphicsCaste_ );
            }
        }
        private void chbDetectTV_CheckedChanged( object sender, System.EventArgs e )
        {
            SDisplaysOptions_.ForceTVDetection.Control.Requested = this.ForceTVDetection;
            SDisplaysOptions_.IAspect.Put( SDisplaysOptions_ );
        }

        private void chbDetectCV_CheckedChanged(object sender, System.EventArgs e)
        {
            SDisplaysOptions_.ForceCVDetection.Control.Requested = this.ForceCVDetection;
            SDisplaysOptions_.IAspect.Put( SDisplaysOptions_ );
        }


        #endregion EventHandling

        #region ToolTips

        /// <summary>
        /// Registers tooltips through the dashboard form; the automatic-detection tooltip follows
        /// the same product-type choice as its label in the constructor.
        /// </summary>
        private void InitToolTips()
        {
            DBUI.IDBForm.AddToolTip( this.cbRefreshOvr, Args_.StringHolder_.GetRefreshToolTip() );
            DBUI.IDBForm.AddToolTip( this.rbManualDetect, Args_.StringHolder_.GetDisplayDetectionToolTip( DisplayDetection.Manual ) );
			DBUI.IDBForm.AddToolTip( this.chbDetectTV, Args_.StringHolder_.GetForceTVToolTip() );
			DBUI.IDBForm.AddToolTip( this.chbRotateMouse, Args_.StringHolder_.GetMouseTracksToolTip() );
			DBUI.IDBForm.AddToolTip( this.cbPanning, Args_.StringHolder_.GetPanningToolTip() );
			DBUI.IDBForm.AddToolTip( this.chbDetectCV, Args_.StringHolder_.GetForceCVToolTip() );

            string autoTip = (Generations.ProductType == AppProductType.CCCPro ) ? Args_.StringHolder_.lblDispDetectToolTipAuto_CCCPro.Text
                                                                                             : Args_.StringHolder_.GetDisplayDetectionToolTip( DisplayDetection.Automatic );
            DBUI.IDBForm.AddToolTip( this.rbAutoDetect, autoTip );
        }

        #endregion ToolTips

        #region Dispose
        /// <summary>
        /// Disposed_ is set first, so a second Dispose call does nothing, and the public methods
        /// throw ObjectDisposedException from then on.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( false == Disposed_ )
            {
                Disposed_ = true;
                try
                {
                    if ( disposing )
                    {
                        if ( null != components )
                        {
                            components.Dispose();
                        }

                        // Notification is on exactly while shown, so it is turned off only in that
                        // case; otherwise EnableNotification would log a no-change error.
                        if ( Showing_ )
                        {
                            EnableNotification( false );
                        }
                    }
                }
                catch ( Exception e )
                {
                    LogMessages.Exception( e );
                }

                // base.Dispose runs even if releasing components or unsubscribing failed, because
                // that failure is caught above.
                base.Dispose( disposing );
            }
        }

        #endregion Dispose

        #region Component Designer generated code

        /// <summary>
        /// Container for designer components; Dispose releases it when it is non-null.
        /// </summary>
        private System.ComponentModel.Container components;
        private System.Windows.Forms.GroupBox refreshRateOvrBox;
        private System.Windows.Forms.GroupBox dispDetectionBox;
        private System.Windows.Forms.GroupBox dispMgmtBox;
        private System.Windows.Forms.Label refreshOvrLabel;
        private System.Windows.Forms.ComboBox cbRefreshOvr;
        private System.Windows.Forms.Label lblDispDetect;
        private System.Windows.Forms.RadioButton rbAutoDetect;
        private System.Windows.Forms.RadioButton rbManualDetect;
        private System.Windows.Forms.Label lblLimitedRes;
        private System.Windows.Forms.Label lblRoateMouse;
        private System.Windows.Forms.CheckBox chbRotateMouse;
        private VELVIVEX.CLI.Foundation.Controls.AutoComboBox cbPanning;
        private System.Windows.Forms.GroupBox forceDetectionBox;
        private System.Windows.Forms.CheckBox chbDetectTV;
        private System.Windows.Forms.CheckBox chbDetectCV;

        //This method is required by the Windows Form Designer. Do not modify the followingmethod with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( DisplaysOptionsForm ) );
            this.refreshRateOvrBox = new System.Windows.Forms.GroupBox();
            this.cbRefreshOvr = new System.Windows.Forms.ComboBox();
            this.refreshOvrLabel = new System.Windows.Forms.Label();
            this.dispDetectionBox = new System.Windows.Forms.GroupBox();
            this.lblDispDetect = new System.Windows.Forms.Label();
            this.rbAutoDetect = new System.Windows.Forms.RadioButton();
            this.rbManualDetect = new System.Windows.Forms.RadioButton();
            this.dispMgmtBox = new System.Windows.Forms.GroupBox();
            this.chbRotateMouse = new System.Windows.Forms.CheckBox();
            this.lblRoateMouse = new System.Windows.Forms.Label();
            this.lblLimitedRes = new System.Windows.Forms.Label();
            this.forceDetectionBox = new System.Windows.Forms.GroupBox();
            this.chbDetectTV = new System.Windows.Forms.CheckBox();
            this.chbDetectCV = new System.Windows.Forms.CheckBox();
            this.cbPanning = new VELVIVEX.CLI.Foundation.Controls.AutoComboBox();
            this.refreshRateOvrBox.SuspendLayout();
            this.dispDetectionBox.SuspendLayout();
            this.dispMgmtBox.SuspendLayout();
            this.forceDetectionBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // refreshRateOvrBox
            // 
            this.refreshRateOvrBox.Controls.Add( this.cbRefreshOvr );
            this.refreshRateOvrBox.Controls.Add( this.refreshOvrLabel );
            this.refreshRateOvrBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources( this.refreshRateOvrBox, "refreshRateOvrBox" );
            this.refreshRateOvrBox.Name = "refreshRateOvrBox";
            this.refreshRateOvrBox.TabStop = false;
            // 
            // cbRefreshOvr
            // 
            resources.ApplyResources( this.cbRefreshOvr, "cbRefreshOvr" );
            this.cbRefreshOvr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRefreshOvr.Name = "cbRefreshOvr";
            // 
            // refreshOvrLabel
            // 
            this.refreshOvrLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources( this.refreshOvrLabel, "refreshOvrLabel" );
            this.refreshOvrLabel.Name = "refreshOvrLabel";
            // 
            // dispDetectionBox
            // 
            this.dispDetectionBox.Controls.Add( this.lblDispDetect );
            this.dispDetectionBox.Controls.Add( this.rbAutoDetect );
            this.dispDetectionBox.Controls.Add( this.rbManualDetect );
            this.dispDetectionBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources( this.dispDetectionBox, "dispDetectionBox" );
            this.dispDetectionBox.Name = "dispDetectionBox";
            this.dispDetectionBox.TabStop = false;
            // 
            // lblDispDetect
            // 
            this.lblDispDetect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources( this.lblDispDetect, "lblDispDetect" );
            this.lblDispDetect.Name = "lblDispDetect";
            // 
            // rbAutoDetect
            // 
            resources.ApplyResources( this.rbAutoDetect, "rbAutoDetect" );
            this.rbAutoDetect.Name = "rbAutoDetect";
            // 
            // rbManualDetect
            // 
            resources.ApplyResources( this.rbManualDetect, "rbManualDetect" );
            this.rbManualDetect.Name = "rbManualDetect";
            this.rbManualDetect.TabStop = true;
            // 
            // dispMgmtBox
            // 
            this.dispMgmtBox.Controls.Add( this.cbPanning );
            this.dispMgmtBox.Controls.Add( this.chbRotateMouse );
            this.dispMgmtBox.Controls.Add( this.lblRoateMouse );
            this.dispMgmtBox.Controls.Add( this.lblLimitedRes );
            this.dispMgmtBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources( this.dispMgmtBox, "dispMgmtBox" );
            this.dispMgmtBox.Name = "dispMgmtBox";
            this.dispMgmtBox.TabStop = false;
            // 
            // chbRotateMouse
            // 
            resources.ApplyResources( this.chbRotateMouse, "chbRotateMouse" );
            this.chbRotateMouse.Name = "chbRotateMouse";
            // 
            // lblRoateMouse
            // 
            this.lblRoateMouse.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources( this.lblRoateMouse, "lblRoateMouse" );
            this.lblRoateMouse.Name = "lblRoateMouse";
            // 
            // lblLimitedRes
            // 
            this.lblLimitedRes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources( this.lblLimitedRes, "lblLimitedRes" );
            this.lblLimitedRes.Name = "lblLimitedRes";
            // 
            // forceDetectionBox
            // 
            this.forceDetectionBox.Controls.Add( this.chbDetectTV );
            this.forceDetectionBox.Controls.Add(this.chbDetectCV);
            this.forceDetectionBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources( this.forceDetectionBox, "forceDetectionBox" );
            this.forceDetectionBox.Name = "forceDetectionBox";
            this.forceDetectionBox.TabStop = false;
            // 
            // chbDetectTV
            // 
            resources.ApplyResources( this.chbDetectTV, "chbDetectTV" );
            this.chbDetectTV.Name = "chbDetectTV";
            // 
            // chbDetectCV
            // 
            resources.ApplyResources(this.chbDetectCV, "chbDetectCV");
            this.chbDetectCV.Name = "chbDetectCV";
            this.chbDetectCV.CheckedChanged += new System.EventHandler(this.chbDetectCV_CheckedChanged);
            // 
            // cbPanning
            // 
            resources.ApplyResources(this.cbPanning, "cbPanning");
            this.cbPanning.AutoDropdownWidth = true;
            this.cbPanning.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPanning.Name = "cbPanning";
            // 
            // DisplaysOptionsForm
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add( this.forceDetectionBox );
            this.Controls.Add( this.dispMgmtBox );
            this.Controls.Add( this.dispDetectionBox );
            this.Controls.Add( this.refreshRateOvrBox );
            this.Name = "DisplaysOptionsForm";
            this.refreshRateOvrBox.ResumeLayout( false );
            this.dispDetectionBox.ResumeLayout( false );
            this.dispMgmtBox.ResumeLayout( false );
            this.forceDetectionBox.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion Component Designer generated code
    }
}
