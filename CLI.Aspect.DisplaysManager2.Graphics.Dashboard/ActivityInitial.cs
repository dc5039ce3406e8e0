/*
 * Runs the idle state of the displays-manager dashboard: it installs a SurfacesArranger canvas and
 * a DisplaysPalette, wires their events and the context's change event, and builds context menus
 * for surfaces and displays. Each menu item's string Tag goes through MenuItemOnClick to
 * InvokeActivity, which starts the matching child activity from a table built once in the
 * constructor. Only one child runs at a time, held in ControllingActivity_. While it runs, menus
 * come from the child, palette hover highlighting is skipped, and a modal child keeps the canvas
 * and application modal until ControllingActivity__OnFinished clears it. Start adds every handler
 * and Abort removes them again, so the two are paired.
 */
using System;
using System.Drawing;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;

using VELVIVEX.CLI.Caste.Graphics;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Gets its shared UI pieces (both contexts, the content panel, both instruction areas, the
    /// palette and the string holder) through the base constructor, and hands those same references
    /// to every child activity it creates.
    /// </summary>
    internal class ActivityInitial : Activity
    {
        /// <summary>
        /// The child activity now running, or null when idle. It is set before the child's Start
        /// runs and cleared in ControllingActivity__OnFinished. GetMenu, both palette hover
        /// handlers and the context-change handler all branch on it.
        /// </summary>
        private Activity ControllingActivity_ = null;
        /// <summary>
        /// Maps a menu Tag string to a child activity instance. Instances are created once and
        /// reused for every invocation, so any state a child keeps carries over from one run to the
        /// next unless the child clears it.
        /// </summary>
        private Dictionary< string, Activity > Activities_ = null;
        /// <summary>
        /// Opacity given to every drop-down built in this class: the top-level context menus and
        /// the rotate and display-group submenus alike.
        /// </summary>
        private static double MenuOpacity = 0.9f;

        /// <summary>
        /// Typed view of the content panel's canvas. A missing canvas, or one of another type, is
        /// handed to LogMessages.ReportErrorAndThrowException instead of being returned quietly.
        /// Code that may meet another canvas therefore tests the type first, as Abort and the
        /// context-change handler do.
        /// </summary>
        private SurfacesArranger SurfacesArranger
        {
            get
            {
                if( ContentPanel_.Canvas == null )
                {
                    LogMessages.ReportErrorAndThrowException( "No SurfaceArranger" );
                }
                else if( false == ( ContentPanel_.Canvas is SurfacesArranger ) )
                {
                    LogMessages.ReportErrorAndThrowException( "Unexpected Canvas type" );
                }

                return ContentPanel_.Canvas as SurfacesArranger;
            }
        }

        /// <summary>
        /// The base constructor stores the shared objects first. InitializeActivityDictionary then
        /// passes those stored fields to each child, so every child shares the parent's panel,
        /// instruction areas, palette and strings.
        /// </summary>
        public ActivityInitial( IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, 
                                ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, 
                                CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, 
                                StringHolder1 stringHolder )
            : base( dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder )
        {
            InitializeActivityDictionary();
            InitializeMGPUSLSSupport();
        }

        /// <summary>
        /// Starts the child registered under activityName and refuses while another child runs. A
        /// null or unknown name is logged and ignored. For a child that requires a modal canvas,
        /// the arranger and application go modal and the Detect button is hidden before Start;
        /// ControllingActivity__OnFinished reverses all three.
        /// </summary>
        public void InvokeActivity( string activityName )
        {
            if( ControllingActivity_ == null )
            {
                // The null test keeps a null name away from ContainsKey, which throws
                // ArgumentNullException for a null key.
                Activity leafActivity = null != activityName && Activities_.ContainsKey( activityName ) ? Activities_[ activityName ] : null;

                if( leafActivity == null )
                {
                    LogMessages.LogError( "No activity " + activityName );
                    return;
                }

                try
                {
                    // ControllingActivity_ is set and OnFinished hooked before Start. A child that
                    // finishes while still inside Start is therefore found by the handler and
                    // cleared.
                    ControllingActivity_ = leafActivity;

                    ControllingActivity_.OnFinished += new EventHandler< ActivityFinishedEventArgs >( ControllingActivity__OnFinished );

                    if( true == ControllingActivity_.RequiresCanvasEnterModal )
                    {
                        // If SurfacesArranger reports a bad canvas by throwing,
                        // ControllingActivity_ is already set at this point, and the catch below
                        // unwinds the half-started child.
                        SurfacesArranger.StateModal = true;
                        DmUIContext_.ApplicationModalState = true;
                        PaletteInstructionArea_.ShowDetectButton = false;
                    }

                    leafActivity.Start();
                }
                catch( Exception e )
                {
                    LogMessages.Exception( e );
                    // The handler runs only if the child is still current. If the child already
                    // finished during Start, ControllingActivity_ is null, and the handler would
                    // dereference it when reading RequiresCanvasEnterModal.
                    if( leafActivity == ControllingActivity_ )
                    {
                        ControllingActivity__OnFinished( leafActivity, null );
                    }
                }
            }
            else
            {
                LogMessages.LogError( "Another activity in progress" );
            }
        }
        
        /// <summary>
        /// Brings the dashboard into its idle layout. It creates the arranger canvas only when none
        /// exists, so a canvas from an earlier run is reused. It then resets both instruction
        /// areas, creates or re-initialises the palette, hooks every handler and fills the palette
        /// with the context's displays. The arranger handlers are hooked only after the canvas
        /// exists, because SubscribeArrangerEvents goes through the SurfacesArranger property.
        /// </summary>
        public override void Start()
        {
            if( ContentPanel_.Canvas == null )
            {
                ContentPanel_.Canvas = new SurfacesArranger( DmCCAAContext_, DmUIContext_, StringHolder_ );
            }

            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            PaletteInstructionArea_.ShowDefaultText();

            // An existing palette is re-initialised with the current contexts rather than
            // replaced. The children captured this palette reference at construction, so they keep
            // sharing the same object.
            if( null == DisplaysPalette_ )
            {
                DisplaysPalette_ = new DisplaysPalette( DmCCAAContext_, DmUIContext_ );
            }
            else
            {
                DisplaysPalette_.Initialize( DmCCAAContext_, DmUIContext_ );
            }

            // Handlers are added with +=, so a second Start without an Abort in between hooks them
            // again, and each event then runs its handler twice.
            DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler( DmContext__OnGraphicsCasteValueChanges );

            PaletteInstructionArea_.DetectPressed += new PaletteInstructionArea.DetectPressedDelegate( PaletteInstructionArea__DetectPressed );

            CanvasInstructionArea_.AbortPressed += new CanvasInstructionArea.AbortPressedDelegate( CanvasInstructionArea__AbortPressed );

            SubscribeDisplaysPaletteEvents();

            SubscribeArrangerEvents();

            // The palette is refilled from the context's list of attached displays, and
            // CIAShowDefaultText resets the canvas area's text.
            DisplaysPalette_.ShowDisplays( DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU() );

            CIAShowDefaultText();
            
            // The abort button stays hidden while idle, since CanvasInstructionArea__AbortPressed
            // has nothing to abort without a child.
            CanvasInstructionArea_.ShowAbortButton = false;
        }

        /// <summary>
        /// Unhooks what Start hooked, then stops any running child. Removing a handler with a fresh
        /// delegate instance works because delegates compare equal when their target and method
        /// match. Arranger handlers are removed only while the canvas is still an arranger, since
        /// the SurfacesArranger property reports an error for any other canvas.
        /// </summary>
        public override void Abort()
        {
            DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler( DmContext__OnGraphicsCasteValueChanges );
            PaletteInstructionArea_.DetectPressed -= new PaletteInstructionArea.DetectPressedDelegate( PaletteInstructionArea__DetectPressed );
            CanvasInstructionArea_.AbortPressed -= new CanvasInstructionArea.AbortPressedDelegate( CanvasInstructionArea__AbortPressed );

            UnSubscribeDisplaysPaletteEvents();

            if( ContentPanel_.Canvas is SurfacesArranger )
            {
                UnSubscribeArrangerEvents();
            }

            if( null != ControllingActivity_ )
            {
                // OnFinished is unhooked before the child's Abort, so a finish the child raises
                // while aborting does not reach the handler. The handler is then called directly,
                // exactly once, to undo modal state. It must run while ControllingActivity_ is
                // still set, because it reads that field.
                ControllingActivity_.OnFinished -= new EventHandler< ActivityFinishedEventArgs >( ControllingActivity__OnFinished );
                ControllingActivity_.Abort();
                ControllingActivity__OnFinished( ControllingActivity_, null );
                ControllingActivity_ = null;
            }
        }

        /// <summary>
        /// Abort button handler. It only asks the child to abort and leaves ControllingActivity_
        /// alone. Clearing the child and leaving modal state depend on the child raising
        /// OnFinished, which is still hooked at this point.
        /// </summary>
        private void CanvasInstructionArea__AbortPressed()
        {
            if( null != ControllingActivity_ )
            {
                ControllingActivity_.Abort();
            }
        }

        /// <summary>
        /// The palette's mouse-entered and mouse-left events drive the SLS grid highlight on the
        /// canvas. UnSubscribeDisplaysPaletteEvents removes the same pair.
        /// </summary>
        private void SubscribeDisplaysPaletteEvents()
        {
            DisplaysPalette_.OnDisplayMouseEntered += new EventHandler< DisplayWithMouseActionEventArgs >( DisplaysPalette_OnDisplayMouseEntered );
            DisplaysPalette_.OnDisplayMouseLeft += new EventHandler< DisplayWithMouseActionEventArgs >( DisplaysPalette_OnDisplayMouseLeft );
        }

        private void UnSubscribeDisplaysPaletteEvents()
        {
            DisplaysPalette_.OnDisplayMouseEntered -= new EventHandler< DisplayWithMouseActionEventArgs >( DisplaysPalette_OnDisplayMouseEntered );
            DisplaysPalette_.OnDisplayMouseLeft -= new EventHandler<DisplayWithMouseActionEventArgs>( DisplaysPalette_OnDisplayMouseLeft );
        }

        /// <summary>
        /// Hooks five arranger events. A finished move goes to
        /// SurfacesArranger_OnSurfacePositionChanged, and the mouse and keyboard start/end pairs
        /// switch the canvas instruction text. Each access goes through the SurfacesArranger
        /// property, so the canvas must already be an arranger.
        /// </summary>
        private void SubscribeArrangerEvents()
        {
            SurfacesArranger.OnSurfacePositionChanged += new EventHandler< SurfaceMovedEventArgs >( SurfacesArranger_OnSurfacePositionChanged );
            SurfacesArranger.OnRepositioningWithMouseStart += new EventHandler( SurfacesArranger_OnRepositioningWithMouseStart );
            SurfacesArranger.OnRepositioningWithMouseEnd += new EventHandler( SurfacesArranger_OnRepositioningWithMouseEnd );
            SurfacesArranger.OnRepositioningWithKeyboardStart += new EventHandler( SurfacesArranger_OnRepositioningWithKeyboardStart );
            SurfacesArranger.OnRepositioningWithKeyboardEnd += new EventHandler( SurfacesArranger_OnRepositioningWithKeyboardEnd );
        }

        /// <summary>
        /// Mirror of SubscribeArrangerEvents. Abort calls it only after checking the canvas type.
        /// </summary>
        private void UnSubscribeArrangerEvents()
        {
            SurfacesArranger.OnSurfacePositionChanged -= new EventHandler< SurfaceMovedEventArgs >( SurfacesArranger_OnSurfacePositionChanged );
            SurfacesArranger.OnRepositioningWithMouseStart -= new EventHandler( SurfacesArranger_OnRepositioningWithMouseStart );
            SurfacesArranger.OnRepositioningWithMouseEnd -= new EventHandler( SurfacesArranger_OnRepositioningWithMouseEnd );
            SurfacesArranger.OnRepositioningWithKeyboardStart -= new EventHandler( SurfacesArranger_OnRepositioningWithKeyboardStart );
            SurfacesArranger.OnRepositioningWithKeyboardEnd -= new EventHandler( SurfacesArranger_OnRepositioningWithKeyboardEnd );
        }

        private void InitializeActivityDictionary()
        {
            // Builds the name-to-activity table with 25 entries. Some types appear more than once,
            // with a constructor argument picking the variant: four ActivityRotateSurface
            // instances (one per Angle), two ActivitySwapSurface instances told apart by a bool,
            // and two ActivityEnableDisableDisplayGroup instances given their own key. The extend
            // key maps to an ActivityExtendDisplay2 instance. The collection initializer calls
            // Add, so two equal key constants would throw ArgumentException from the constructor.
            // Every menu Tag set below must equal one of these keys, or InvokeActivity logs it and
            // does nothing.
            Activities_ = new Dictionary< string, Activity >

            {
                { ActivityDisableSurface.DISABLE_SURFACE_NAME,              new ActivityDisableSurface( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_,
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivitySwitchPrimarySurface.PRIMARY_SURFACE_NAME,        new ActivitySwitchPrimarySurface( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityRotateSurface.ROTATE_SURFACE_NAME_0,              new ActivityRotateSurface( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_, Angle.Angle0) 
                                                                            },

                { ActivityRotateSurface.ROTATE_SURFACE_NAME_90,             new ActivityRotateSurface( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_, Angle.Angle90) 
                                                                            },

                { ActivityRotateSurface.ROTATE_SURFACE_NAME_180,            new ActivityRotateSurface( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_, Angle.Angle180) 
                                                                            },

                { ActivityRotateSurface.ROTATE_SURFACE_NAME_270,            new ActivityRotateSurface( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_, Angle.Angle270) 
                                                                            },

                { ActivitySwapSurface.SWAP_SURFACE_WITH_SETTINGS_NAME,      new ActivitySwapSurface( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_, false) 
                                                                            },

                { ActivitySwapSurface.SWAP_SURFACE_DISPLAYS_ORDER,          new ActivitySwapSurface( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_,
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_, true) 
                                                                            },

                { ActivityIdentifyAllDesktops.IDENTIFY_ALL_DESKTOPS,        new ActivityIdentifyAllDesktops( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityIdentifyDesktop.IDENTIFY_DESKTOP,                 new ActivityIdentifyDesktop( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityDisableDisplay.DISABLE_DISPLAY_NAME,              new ActivityDisableDisplay( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityUncloneDisplay.UNCLONE_DISPLAY_NAME,              new ActivityUncloneDisplay( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityCloneDisplay.CLONE_DISPLAY_NAME,                  new ActivityCloneDisplay( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityExtendDisplay.EXTEND_DISPLAY_NAME,                  new ActivityExtendDisplay2( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityReplaceDisplay.REPLACE_DISPLAY_NAME,              new ActivityReplaceDisplay( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityCreateDisplayGroup.CREATE_DISPLAY_GROUP_SURFACE_NAME, new ActivityCreateDisplayGroup( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityArrangeDisplayGroup.ARRANGE_DISPLAY_GROUP_SURFACE_NAME, new ActivityArrangeDisplayGroup( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivitySetPreferedDisplay.SET_PREFERED_DISPLAY_NAME,     new ActivitySetPreferedDisplay( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityEnableDisableDisplayGroup.DISABLE_DISPLAY_GROUP_SURFACE_NAME, new ActivityEnableDisableDisplayGroup( 
                                                                                DmCCAAContext_, DmUIContext_, 
                                                                                ContentPanel_, PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_, ActivityEnableDisableDisplayGroup.DISABLE_DISPLAY_GROUP_SURFACE_NAME) 
                                                                            },

                { ActivityEnableDisableDisplayGroup.ENABLE_DISPLAY_GROUP_SURFACE_NAME, new ActivityEnableDisableDisplayGroup( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_, ActivityEnableDisableDisplayGroup.ENABLE_DISPLAY_GROUP_SURFACE_NAME) 
                                                                            },

                { ActivityIdentifyDisplay.IDENTIFY_DISPLAY_NAME,            new ActivityIdentifyDisplay( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityChangeMannerToExtended.MANNER_CHANGE_CLONED_TO_EXTENDED, new ActivityChangeMannerToExtended( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            }, 

                { ActivityChangeMannerToCloned.MANNER_CHANGE_TO_CLONED,     new ActivityChangeMannerToCloned( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { ActivityConfigureBezelCompensation.CONFIGURE_BEZEL_COMPENSATION, new ActivityConfigureBezelCompensation( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            },

                { CONFIGURE_DISPLAY_NAME,                                   new ActivityConfigureDisplay( 
                                                                                DmCCAAContext_,DmUIContext_, 
                                                                                ContentPanel_,PaletteInstructionArea_, 
                                                                                CanvasInstructionArea_, DisplaysPalette_, 
                                                                                StringHolder_) 
                                                                            }
            };
        }

        /// <summary>
        /// Restores the idle state after a child ends, whether it finished by itself, through the
        /// catch in InvokeActivity, or through Abort. It unhooks from the sender and then undoes
        /// modal state based on ControllingActivity_, not on the sender, so ControllingActivity_
        /// must be non-null when it is called. The event arguments are never read, which lets the
        /// direct calls pass null.
        /// </summary>
        private void ControllingActivity__OnFinished( object sender, ActivityFinishedEventArgs e )
        {
            ( sender as Activity ).OnFinished -= new EventHandler< ActivityFinishedEventArgs >( ControllingActivity__OnFinished );

            if( true == ControllingActivity_.RequiresCanvasEnterModal )
            {
                SurfacesArranger.StateModal = false;
                DmUIContext_.ApplicationModalState = false;
                PaletteInstructionArea_.ShowDetectButton = true;
            }

            ControllingActivity_ = null;
        }

        /// <summary>
        /// Runs when the context reports a configuration change. A running child is aborted first.
        /// If that abort raises OnFinished, ControllingActivity_ is null by the third check and the
        /// palette and texts are rebuilt here. If the child is still set after aborting, they are
        /// not touched.
        /// </summary>
        private void DmContext__OnGraphicsCasteValueChanges( object sender, EventArgs e )
        {
            if( null != ControllingActivity_ )
            {
                ControllingActivity_.Abort();
            }

            // The canvas type is tested rather than assumed, since the SurfacesArranger property
            // reports an error for any other canvas.
            if( ContentPanel_.Canvas is SurfacesArranger )
            {
                SurfacesArranger.RefreshContent();
            }

            if( null == ControllingActivity_ )
            {
                PaletteInstructionArea_.ShowNotification = false;
                CanvasInstructionArea_.ShowNotification = false;
                CIAShowDefaultText();

                DisplaysPalette_.ShowDisplays( DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU() );

                // Clears the Tag of every display now in the palette. This drops the
                // DisplayApplicationsInfo that ShowCloneDisplayMenuItem and
                // ShowExtendDisplayMenuItem keep there, so the greyed-out Clone and Extend state
                // starts fresh after each configuration change.
                foreach( Display display in DisplaysPalette_.GetAllDisplaysInPalette() )
                {
                    display.Tag = null;
                }
            }
        }

        /// <summary>
        /// Detect button handler. It asks the context to detect displays and changes nothing
        /// locally.
        /// </summary>
        private void PaletteInstructionArea__DetectPressed()
        {
            DmCCAAContext_.DetectDisplays();
        }

        /// <summary>
        /// Highlights, on the canvas, the grid cell of an SLS surface that holds the hovered
        /// palette display. It acts only while idle and only for enabled (not Available) displays.
        /// The matching surface is the arranger control whose adapter has the same SurfaceIndex as
        /// the display's adapter.
        /// </summary>
        private void DisplaysPalette_OnDisplayMouseEntered( object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs )
        {
            Surface surfaceWithHoveredDisplay = null;
            int gridPositionOfHoveredDisplay = -1;

            try
            {
                if( null == ControllingActivity_ )
                {
                    Display hoveredDisplay = DisplayMouseActionEventArgs.DisplayWithMouseAction;

                    if( false == hoveredDisplay.Available )
                    {
                        SGraphicsAdapter sGraphicsAdapter = DmCCAAContext_.GetAdapter( hoveredDisplay.DisplayInfo );
                        if( null == sGraphicsAdapter )
                        {
                            LogMessages.ReportErrorAndThrowException( "Graphics adapter is null for enabled display!" );
                        }

                        // Only adapters the context reports as SLS desktops have a grid to
                        // highlight; for any other adapter nothing changes.
                        if( DmCCAAContext_.IsSLSDesktop( sGraphicsAdapter ) )
                        {
                            for( int i = 0; i < SurfacesArranger.Controls.Count; i++ )
                            {
                                Surface surface = SurfacesArranger.Controls[ i ] as Surface;
                                if( surface.Adapter.SurfaceIndex.Equals( sGraphicsAdapter.SurfaceIndex ) )
                                {
                                    surfaceWithHoveredDisplay = surface;
                                    break;
                                }
                            }

                            if( null == surfaceWithHoveredDisplay )
                            {
                                LogMessages.LogError( "Can't find surface the hovered display belongs to!" );
                            }
                            else
                            {
                                int gridCount = sGraphicsAdapter.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.SLSDisplayIDList.Count;
                                if( 0 == gridCount )
                                {
                                    LogMessages.ReportErrorAndThrowException( "SLSDisplayIDInfo list is null!" );
                                }

                                List< SLSDisplayIDInfo > slsDisplayIDInfoList = sGraphicsAdapter.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.SLSDisplayIDList;

                                for( int i = 0; i < gridCount; i++ )
                                {
                                    if( slsDisplayIDInfoList[ i ].DisplayID.Equals( hoveredDisplay.DisplayInfo.DisplayID ) )
                                    {
                                        // Cells are numbered row by row: index = grid width
                                        // (Grid.X) times row (PositionInGrid.Y) plus column
                                        // (PositionInGrid.X). In a grid 3 wide, the display at
                                        // column 2, row 1 gets 3 * 1 + 2 = 5.
                                        gridPositionOfHoveredDisplay = sGraphicsAdapter.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.X * slsDisplayIDInfoList[ i ].PositionInGrid.Y
                                                                      + slsDisplayIDInfoList[ i ].PositionInGrid.X;
                                        break;
                                    }
                                }

                                // When no entry matches, the -1 start value is kept and assigned
                                // below. That is the same value the mouse-left handler assigns.
                                if( -1 == gridPositionOfHoveredDisplay )
                                {
                                    LogMessages.LogError( "The hovered display is not in the SLSDisplayIDInfo list!" );
                                }

                                surfaceWithHoveredDisplay.GridPositionToHighlight = gridPositionOfHoveredDisplay;
                            }
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LogMessages.Exception( e );
            }
            finally
            {
                // The finally block assigns the highlight again whenever a surface was found. An
                // exception thrown after the surface lookup therefore still leaves
                // GridPositionToHighlight set, to -1 if no cell had been computed yet.
                if( null != surfaceWithHoveredDisplay )
                {
                    surfaceWithHoveredDisplay.GridPositionToHighlight = gridPositionOfHoveredDisplay;
                }
            }
        }

        /// <summary>
        /// Counterpart of the mouse-entered handler: it finds the same SLS surface by SurfaceIndex
        /// and resets its highlight to -1. Like that handler, it acts only while idle and only for
        /// enabled displays, and any exception is logged and swallowed.
        /// </summary>
        private void DisplaysPalette_OnDisplayMouseLeft( object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs )
        {
            Surface surfaceWithHoveredDisplay = null;

            try
            {
                if( null == ControllingActivity_ )
                {
                    Display hoveredDisplay = DisplayMouseActionEventArgs.DisplayWithMouseAction;

                    if( false == hoveredDisplay.Available )
                    {
                        SGraphicsAdapter sGraphicsAdapter = DmCCAAContext_.GetAdapter( hoveredDisplay.DisplayInfo );
                        if( null == sGraphicsAdapter )
                        {
                            LogMessages.ReportErrorAndThrowException( "Graphics adapter is null for enabled display!" );
                        }

                        if( DmCCAAContext_.IsSLSDesktop( sGraphicsAdapter ) )
                        {
                            for( int i = 0; i < SurfacesArranger.Controls.Count; i++ )
                            {
                                Surface surface = SurfacesArranger.Controls[ i ] as Surface;
                                if( surface.Adapter.SurfaceIndex.Equals( sGraphicsAdapter.SurfaceIndex ) )
                                {
                                    surfaceWithHoveredDisplay = surface;
                                    break;
                                }
                            }

                            if( null == surfaceWithHoveredDisplay )
                            {
                                LogMessages.LogError( "Can't find surface the hovered display belongs to!" );
                            }
                            else
                            {
                                surfaceWithHoveredDisplay.GridPositionToHighlight = -1;
                            }
                        }
                    }
                }
            }
            catch( Exception e )
            {
                LogMessages.Exception( e );
            }
        }

        /// <summary>
        /// Turns a dragged surface into a layout request. For every present adapter it builds a
        /// DMInfo from the adapter's current primary and mapping state and its requested mode. Only
        /// the moved adapter, matched by Index, gets the recommended OS location as XPos/YPos and
        /// primarySurfaceResize set to true. The whole list goes to
        /// RequestRecalculateDisplayArrangement.
        /// </summary>
        private void SurfacesArranger_OnSurfacePositionChanged( object sender, SurfaceMovedEventArgs e )
        {
            SAdapter dmSpecificVirtualAdapter = e.Surface.Adapter;

            List< DMInfo > projectedAdapters = new List< DMInfo >();
            List< DMInfo > projectedAdapters2 = null;

            foreach( SGraphicsAdapter sGraphicsAdapter in DmCCAAContext_.GetPresentAdapters() )
            {
                DisplaysManagerInfo dmInfo = sGraphicsAdapter.DisplaysManagerInfo;
                ModeInfo projectedModeInfoOnReDock = dmInfo.Mode.Control.Requested;
                bool primarySurfaceResize = false;

                if( sGraphicsAdapter.Index == dmSpecificVirtualAdapter.Index )
                {
                    projectedModeInfoOnReDock.XPos = e.RecommendedOsLlocation.X;
                    projectedModeInfoOnReDock.YPos = e.RecommendedOsLlocation.Y;
                    primarySurfaceResize = true;
                }

                DMInfo tempInfoManager = new DMInfo(
                    sGraphicsAdapter.Index,                                                 //Index
                    sGraphicsAdapter.OSAdapterIndex,                                        //OSAdapterIndex
                    sGraphicsAdapter.Present,                                               //Present
                    sGraphicsAdapter.Active,                                                //Active
                    dmInfo.Primary.Control.Current,                                         //Primary
                    projectedModeInfoOnReDock,                                              //Mode
                    dmInfo.Mapping.Control.Current,                                         //Mapping
                    primarySurfaceResize);                                                  //PrimarySurfaceResize

                projectedAdapters.Add( tempInfoManager );
            }

            // Only a false result is acted on, by refreshing the arranger's content; a true result
            // ends the handler with nothing more done here.
            if( false == DmCCAAContext_.RequestRecalculateDisplayArrangement( projectedAdapters, out projectedAdapters2, true ) )
            {
                SurfacesArranger.RefreshContent();
            }
        }

        /// <summary>
        /// Ends a mouse reposition: hides the notification, restores the default text, then resumes
        /// the layout that the start handler suspended.
        /// </summary>
        private void SurfacesArranger_OnRepositioningWithMouseEnd( object sender, EventArgs e )
        {
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
            CanvasInstructionArea_.Parent.ResumeLayout();
        }

        /// <summary>
        /// Suspends layout of the instruction area's parent for the whole mouse drag. The matching
        /// ResumeLayout is in the mouse-end handler, so a start with no end leaves that parent's
        /// layout suspended.
        /// </summary>
        private void SurfacesArranger_OnRepositioningWithMouseStart( object sender, EventArgs e )
        {
            CanvasInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.Parent.SuspendLayout();
            CanvasInstructionArea_.ShowText( StringHolder_.lblRepositioningWithMouseStart.Text );
        }

        private void SurfacesArranger_OnRepositioningWithKeyboardEnd( object sender, EventArgs e )
        {
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
        }

        /// <summary>
        /// Keyboard repositioning shows its own message while it lasts and, unlike the mouse case,
        /// does not suspend layout.
        /// </summary>
        private void SurfacesArranger_OnRepositioningWithKeyboardStart( object sender, EventArgs e )
        {
            CanvasInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowText( StringHolder_.lblRepositioningWithKeyboardStart.Text );
        }

        /// <summary>
        /// Shared click handler for every menu item built here; the item's Tag string names the
        /// activity. Create-display-group is the only special case. When MGPUSLSSupported is set,
        /// it switches the dashboard to the view named by the two literal identifiers instead of
        /// starting ActivityCreateDisplayGroup, and the click has no effect if DBUI.IDBForm is
        /// null. Every other Tag, and create-display-group without MGPUSLSSupported, goes to
        /// InvokeActivity.
        /// </summary>
        private void MenuItemOnClick( object obj, EventArgs ea )
        {
            string menuItemId = ( obj as ToolStripItem ).Tag as string;

            if( true == menuItemId.Equals( ActivityCreateDisplayGroup.CREATE_DISPLAY_GROUP_SURFACE_NAME ) )
            {
                if( MGPUSLSSupported )
                {
                    // The form's own UserType, CasteName and AdapterName are passed back
                    // unchanged, together with the two view names.
                    IDBForm dbUI = DBUI.IDBForm;
                    if( null != dbUI )
                    {
                        dbUI.SelectCurrentView( dbUI.UserType, dbUI.CasteName, dbUI.AdapterName, 
                                                "DB_DisplaysManager", "Leaf_DM_SLSCreate" );
                        return;
                    }
                }
                else
                {
                    InvokeActivity( menuItemId );
                    return;
                }
            }
            else
            {
                InvokeActivity( menuItemId );
            }
        }

        /// <summary>
        /// Context-menu entry point. A running child supplies its own menu, so this class's menus
        /// appear only while idle. Otherwise a Surface gets the surface menu and a Display gets the
        /// display menu. Any other object is reported as an error, and null is returned if that
        /// report returns.
        /// </summary>
        public override ToolStripDropDown GetMenu( object o )
        {
            ToolStripDropDown menu = null;

            if( ControllingActivity_ != null )
            {
                menu = ControllingActivity_.GetMenu( o );
            }
            else if( o is Surface )
            {
                menu = CreateSurfaceMenu( o as Surface );
            }
            else if( o is Display )
            {
                menu = CreateDisplayMenu( o as Display );
            }
            else
            {
                LogMessages.ReportErrorAndThrowException( "Cannot return context menu for object: " + o.ToString() );
            }

            return menu;
        }

        /// <summary>
        /// Builds the surface menu in a fixed order: disable, make primary, rotate, swap, identify
        /// all, identify desktop, display group. Each Show helper returns null when its item does
        /// not apply, and null results are skipped. The primary, swap and display-group items test
        /// the arranger's SelectedSurface rather than the surface argument.
        /// </summary>
        private ToolStripDropDown CreateSurfaceMenu( Surface surface )
        {
            var contextMenu = new ToolStripDropDownMenu();
            contextMenu.Opacity = MenuOpacity;
            ToolStripDropDownItem menuItem = new ToolStripMenuItem();

            menuItem = ShowDisableSurfaceMenuItem( surface );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowPrimarySurfaceMenuItem( surface );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowRotateSurfaceMenuItem( surface );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowSwapSurfaceMenuItem( surface );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowIdentifyAllMenuItem( surface );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowIdentifyDesktopMenuItem( surface );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowDisplayGroupSurfaceMenuItem( surface );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            return contextMenu;
        }

        /// <summary>
        /// Picks the display menu by kind. A ghost display gets the ghost menu whatever its
        /// availability. Otherwise an Available display gets clone, extend and replace, and a
        /// non-Available one gets the enabled-display menu.
        /// </summary>
        private ToolStripDropDown CreateDisplayMenu( Display display )
        {
            ToolStripDropDown contextMenu = null;

            if( false == display.IsGhostDisplay )
            {
                if( true == display.Available )
                {
                    contextMenu = CreateAvailableDisplayMenu( display );
                }
                else
                {
                    contextMenu = CreateEnabledDisplayMenu( display );
                }
            }
            else
            {
                contextMenu = CreateGhostDisplayMenu( display );
            }

            return contextMenu;
        }

        /// <summary>
        /// Menu for an enabled display: disable, unclone, set preferred, identify, extend and
        /// clone, in that order, each only when its helper returns an item. The configure entry
        /// follows and is always added.
        /// </summary>
        private ToolStripDropDown CreateEnabledDisplayMenu( Display display )
        {
            var contextMenu = new ToolStripDropDownMenu();
            contextMenu.Opacity = MenuOpacity;
            ToolStripDropDownItem menuItem = new ToolStripMenuItem();

            menuItem = ShowDisableDisplayMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowUncloneDisplayMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowSetPreferedDisplayMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowIdesntifyDisplayMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowMannerChangeToExtendMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowMannerChangeToClonedMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            // the display's own property page (ActivityConfigureDisplay)
            menuItem = new ToolStripMenuItem( StringHolder_.lblMenuConfigureDisplay.Text ) { Tag = CONFIGURE_DISPLAY_NAME };
            menuItem.Click += new EventHandler( MenuItemOnClick );
            contextMenu.Items.Add( menuItem );

            return contextMenu;
        }

        /// <summary>
        /// Menu for an Available display. Clone can be omitted, Extend is always present though
        /// possibly disabled, and Replace appears only when the palette's selected display has
        /// replace candidates.
        /// </summary>
        private ToolStripDropDown CreateAvailableDisplayMenu( Display display )
        {
            var contextMenu = new ToolStripDropDownMenu();
            contextMenu.Opacity = MenuOpacity;
            ToolStripDropDownItem menuItem = new ToolStripMenuItem();

            menuItem = ShowCloneDisplayMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowExtendDisplayMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowReplaceDisplayMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            return contextMenu;
        }

        /// <summary>
        /// Ghost display menu: the disable item when ShowDisableDisplayMenuItem offers one, then
        /// identify all, which is always built and always shown disabled. Setting Enabled before
        /// the null test works because ShowIdentifyAllDisplayMenuItem never returns null.
        /// </summary>
        private ToolStripDropDown CreateGhostDisplayMenu( Display display )
        {
            var contextMenu = new ToolStripDropDownMenu();
            contextMenu.Opacity = MenuOpacity;
            ToolStripDropDownItem menuItem = new ToolStripMenuItem();

            menuItem = ShowDisableDisplayMenuItem( display );
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            menuItem = ShowIdentifyAllDisplayMenuItem( display );
            menuItem.Enabled = false;
            if( null != menuItem )
            {
                contextMenu.Items.Add( menuItem );
            }

            return contextMenu;
        }

        /// <summary>
        /// Offered only when the canvas holds more than one control. With a single surface on the
        /// canvas, the surface menu has no Disable item.
        /// </summary>
        private ToolStripDropDownItem ShowDisableSurfaceMenuItem( Surface surface )
        {
            ToolStripMenuItem disableDesktop = null;

            if( ContentPanel_.Canvas.Controls.Count > 1 )
            {
                disableDesktop = new ToolStripMenuItem( StringHolder_.lblMenuDisableDesktop.Text );
                disableDesktop.Click += new EventHandler( MenuItemOnClick );
                disableDesktop.Tag = ActivityDisableSurface.DISABLE_SURFACE_NAME;
            }

            return disableDesktop;
        }

        /// <summary>
        /// Offers make-primary for the arranger's selected surface when its adapter is not already
        /// primary and the context says it can be. Every step of the lookup tolerates null: a
        /// missing panel, a canvas of another type or no selection all yield no item.
        /// </summary>
        private ToolStripDropDownItem ShowPrimarySurfaceMenuItem( Surface surface )
        {
            ToolStripMenuItem primarySurface = null;

            SurfacesArranger surfaceArranger = null;
            if( null != ContentPanel_ )
            {
                surfaceArranger = ContentPanel_.Canvas as SurfacesArranger;
            }

            Surface selectedSurface = null;
            if( null != surfaceArranger )
            {
                selectedSurface = surfaceArranger.SelectedSurface;
            }

            SGraphicsAdapter sGraphicsAdapter = null;
            if( null != selectedSurface )
            {
                sGraphicsAdapter = selectedSurface.Adapter;
            }

            if( null != sGraphicsAdapter && false == DmCCAAContext_.IsAdapterPrimary( sGraphicsAdapter ) && DmCCAAContext_.CanBePrimary( sGraphicsAdapter ) )
            {
                primarySurface = new ToolStripMenuItem( StringHolder_.lblMenuPrimary.Text );
                primarySurface.Click += new EventHandler( MenuItemOnClick );
                primarySurface.Tag = ActivitySwitchPrimarySurface.PRIMARY_SURFACE_NAME;
            }

            return primarySurface;
        }

        /// <summary>
        /// Display-group entries apply only when MixedModeSlsSupported is false and the selected
        /// surface's adapter passes IsSLSGridCanBeCreated. A negative SLSMapIndex means no group
        /// exists yet and yields a single Create item. Otherwise a Display group submenu is built.
        /// It holds Arrange, an optional bezel item and Disable when the map is active, or Enable
        /// when it is not, and always ends with Create.
        /// </summary>
        private ToolStripDropDownItem ShowDisplayGroupSurfaceMenuItem( Surface surface )
        {
            ToolStripDropDownItem createDisplayGroupMenuItem = null;

            if( false == DmCCAAContext_.MixedModeSlsSupported() )
            {
                Surface selectedSurface = ( ContentPanel_.Canvas as SurfacesArranger ).SelectedSurface;
                if( null != selectedSurface )
                {
                    SGraphicsAdapter sGraphicsAdapter = selectedSurface.Adapter;

                    if( IsSLSGridCanBeCreated( sGraphicsAdapter ) )
                    {
                        if( 0 > sGraphicsAdapter.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex.Current )
                        {
                            createDisplayGroupMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuCreateDG.Text );
                            createDisplayGroupMenuItem.Click += new EventHandler( MenuItemOnClick );
                            createDisplayGroupMenuItem.Tag = ActivityCreateDisplayGroup.CREATE_DISPLAY_GROUP_SURFACE_NAME;
                        }
                        else
                        {
                            createDisplayGroupMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuDisplayGroup.Text );
                            ToolStripDropDown createDisplayGroupMenuDD = createDisplayGroupMenuItem.DropDown;
                            createDisplayGroupMenuDD.Opacity = MenuOpacity;

                            if( sGraphicsAdapter.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current )
                            {
                                ToolStripMenuItem arrangeDisplayGroupMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuArrangeDG.Text );
                                arrangeDisplayGroupMenuItem.Click += new EventHandler( MenuItemOnClick );
                                createDisplayGroupMenuDD.Items.Add( arrangeDisplayGroupMenuItem );
                                arrangeDisplayGroupMenuItem.Tag = ActivityArrangeDisplayGroup.ARRANGE_DISPLAY_GROUP_SURFACE_NAME;

                                if( (int)VELVIVEX.LOG.Foundation.Private.Utilities.OSVersion > 2 &&
                                    DmCCAAContext_.GetBezelSupport( sGraphicsAdapter ) )
                                {
                                    bool pinVisibleWithPopularHardware = sGraphicsAdapter.DisplaysManagerInfo.SLSMapInfo.CompensationType.Current == CompensationType.PIN_VISIBLE;
                                    bool noBezelModes = sGraphicsAdapter.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count == 0;

                                    // The bezel item also needs OSVersion above 2 and bezel
                                    // support on the adapter. It is hidden only when the
                                    // compensation type is PIN_VISIBLE and the bezel mode list is
                                    // non-empty. PIN_VISIBLE with no modes still shows it, as does
                                    // any other type.
                                    if( false == pinVisibleWithPopularHardware || noBezelModes )
                                    {
                                        // The label depends on BezelModesExist: the configure
                                        // wording when modes exist, the add wording when none do.
                                        // Both labels lead to the same activity key.
                                        ToolStripMenuItem configureBezelCompMenuItem = new ToolStripMenuItem( ( true == DmCCAAContext_.BezelModesExist( sGraphicsAdapter ) ) ? StringHolder_.lblMenuConfigureBezelCompensationDG.Text : StringHolder_.lblMenuAddBezelCompensationDG.Text );
                                        configureBezelCompMenuItem.Click += new EventHandler( MenuItemOnClick );
                                        createDisplayGroupMenuDD.Items.Add( configureBezelCompMenuItem );
                                        configureBezelCompMenuItem.Tag = ActivityConfigureBezelCompensation.CONFIGURE_BEZEL_COMPENSATION;
                                    }
                                }

                                ToolStripMenuItem disableDisplayGroupMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuDisableDG.Text );
                                disableDisplayGroupMenuItem.Click += new EventHandler( MenuItemOnClick );
                                createDisplayGroupMenuDD.Items.Add( disableDisplayGroupMenuItem );
                                disableDisplayGroupMenuItem.Tag = ActivityEnableDisableDisplayGroup.DISABLE_DISPLAY_GROUP_SURFACE_NAME;
                            }
                            else
                            {
                                ToolStripMenuItem enableDisplayGroupMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuEnableDG.Text );
                                enableDisplayGroupMenuItem.Click += new EventHandler( MenuItemOnClick );
                                createDisplayGroupMenuDD.Items.Add( enableDisplayGroupMenuItem );
                                enableDisplayGroupMenuItem.Tag = ActivityEnableDisableDisplayGroup.ENABLE_DISPLAY_GROUP_SURFACE_NAME;
                            }

                            ToolStripMenuItem createNewDisplayGroupMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuCreateDG.Text );
                            createNewDisplayGroupMenuItem.Click += new EventHandler( MenuItemOnClick );
                            createDisplayGroupMenuDD.Items.Add( createNewDisplayGroupMenuItem );
                            createNewDisplayGroupMenuItem.Tag = ActivityCreateDisplayGroup.CREATE_DISPLAY_GROUP_SURFACE_NAME;
                        }
                    }
                }
            }

            return createDisplayGroupMenuItem;
        }

        /// <summary>
        /// True only when the context lists at least one capable grid for the adapter's BDF and
        /// also reports the map as SLS capable. The second query is skipped when the list is empty.
        /// </summary>
        private bool IsSLSGridCanBeCreated( SGraphicsAdapter sGraphicsAdapter )
        {
            bool SLSGridCanBeCreated = false;

            if( DmCCAAContext_.GetCapableGridList( sGraphicsAdapter.BDF ).Count > 0 )
            {
                if( true == DmCCAAContext_.IsTheMapSLSCapable( sGraphicsAdapter ) )
                {
                    SLSGridCanBeCreated = true;
                }
            }

            return SLSGridCanBeCreated;
        }

        /// <summary>
        /// Returns true when B has no more entries than A and each entry of B is found in A by the
        /// list's Contains equality. Example: A = {1, 2, 3} with B = {3, 1} gives true; B = {4}
        /// gives false; an empty B gives true for any A.
        /// </summary>
        private bool IsTheMapInthePosisbleGrid( List< DisplayIDInfo > displayIDListA, List< DisplayIDInfo > displayIDListB )
        {
            bool IsIn = false;

            if( displayIDListA.Count >= displayIDListB.Count )
            {
                IsIn = true;

                foreach( DisplayIDInfo displayID in displayIDListB )
                {
                    if( !displayIDListA.Contains( displayID ) )
                    {
                        IsIn = false;
                        break;
                    }
                }
            }

            return IsIn;
        }

        /// <summary>
        /// Builds the rotate submenu. For an active PRIRETIASpecific adapter, the item needs the
        /// displays-manager rotation flag visible and OnDeviceNotConnected false. For any other
        /// adapter, both the GDI and the displays-manager rotation flags must be visible. It also
        /// needs at least two orientations from GetSupportedRotations, since with only one there is
        /// nothing to rotate to.
        /// </summary>
        private ToolStripDropDownItem ShowRotateSurfaceMenuItem( Surface surface )
        {
            bool IsRotationVisible = true;

            if( surface.Adapter.PRIRETIASpecific && surface.Adapter.Active )
            {
                if( surface.Adapter.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA &&
                    false == surface.Adapter.DisplaysManagerInfo.OnDeviceNotConnected )
                {
                    IsRotationVisible = true;
                }
                else
                {
                    IsRotationVisible = false;
                }
            }
            else
            {
                IsRotationVisible = surface.Adapter.UsabilityGDIRotation.VisibleToPRIRETIA &&
                                    surface.Adapter.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA;
            }

            if( false == IsRotationVisible )
            {
                return null;
            }
            
            List< Angle > supportedAngleList = null;
            GetSupportedRotations( ref supportedAngleList );

            if( supportedAngleList.Count <= 1 )
            {
                return null;
            }

            ToolStripMenuItem rotateSurface = new ToolStripMenuItem( StringHolder_.lblMenuRotate.Text );
            ToolStripDropDown rotateMenu = rotateSurface.DropDown;
            rotateMenu.Opacity = MenuOpacity;

            // Angles come from the selected surface, not the surface argument. Reaching this point
            // means GetSupportedRotations found a selected surface, because with none the list
            // stays empty and the method has already returned; so selectedSurface is not null
            // below.
            Surface selectedSurface = ( ContentPanel_.Canvas as SurfacesArranger ).SelectedSurface;

            if( supportedAngleList.Contains( Angle.Angle0 ) )
            {
                ToolStripMenuItem rotateSurface0 = new ToolStripMenuItem( StringHolder_.lblMenuRotateLandscape.Text );
                rotateSurface0.Click += new EventHandler( MenuItemOnClick );
                rotateSurface0.Tag = ActivityRotateSurface.ROTATE_SURFACE_NAME_0;
                // Each angle item is disabled when it matches the selected surface's current
                // Orientation. Example: with supported {Angle0, Angle90} and the surface at
                // Angle90, the landscape item is enabled and the portrait item is disabled.
                rotateSurface0.Enabled = selectedSurface.Orientation == Angle.Angle0 ? false : true;
                rotateMenu.Items.Add( rotateSurface0 );
            }
            
            if( supportedAngleList.Contains( Angle.Angle90 ) )
            {
                ToolStripMenuItem rotateSurface90 = new ToolStripMenuItem( StringHolder_.lblMenuRotatePortrait.Text );
                rotateSurface90.Click += new EventHandler( MenuItemOnClick );
                rotateSurface90.Tag = ActivityRotateSurface.ROTATE_SURFACE_NAME_90;
                rotateSurface90.Enabled = selectedSurface.Orientation == Angle.Angle90 ? false : true;
                rotateMenu.Items.Add( rotateSurface90 );
            }

            if( supportedAngleList.Contains( Angle.Angle180 ) )
            {
                ToolStripMenuItem rotateSurface180 = new ToolStripMenuItem( StringHolder_.lblMenuRotateLandscapeFlipped.Text );
                rotateSurface180.Click += new EventHandler( MenuItemOnClick );
                rotateSurface180.Tag = ActivityRotateSurface.ROTATE_SURFACE_NAME_180;
                rotateSurface180.Enabled = selectedSurface.Orientation == Angle.Angle180 ? false : true;
                rotateMenu.Items.Add( rotateSurface180 );
            }

            if( supportedAngleList.Contains( Angle.Angle270 ) )
            {
                ToolStripMenuItem rotateSurface270 = new ToolStripMenuItem( StringHolder_.lblMenuRotatePortraitFlipped.Text );
                rotateSurface270.Click += new EventHandler( MenuItemOnClick );
                rotateSurface270.Tag = ActivityRotateSurface.ROTATE_SURFACE_NAME_270;
                rotateSurface270.Enabled = selectedSurface.Orientation == Angle.Angle270 ? false : true;
                rotateMenu.Items.Add( rotateSurface270 );
            }

            return rotateSurface;
        }

        private ToolStripDropDownItem ShowSwapSurfaceMenuItem( Surface surface )
        {
            ToolStripDropDownItem swapMenu = null;

            // Swap needs more than one surface. The count test runs first, so SwapSupported, which
            // logs when nothing is selected, is reached only when there are several surfaces.
            if( ( ContentPanel_.Canvas.Controls.Count > 1 ) && SwapSupported() )
            {
                swapMenu = GetSwapMenu();                
            }

            return swapMenu;
        }

        /// <summary>
        /// Always builds the with-settings swap variant, as a single item with no submenu.
        /// </summary>
        private ToolStripDropDownItem GetSwapMenu()
        {
            ToolStripMenuItem swapSurface = new ToolStripMenuItem( StringHolder_.lblMenuSwap.Text );
            swapSurface.Click += new EventHandler( MenuItemOnClick );
            swapSurface.Tag = ActivitySwapSurface.SWAP_SURFACE_WITH_SETTINGS_NAME;

            return swapSurface;
        }

        /// <summary>
        /// Returns the adapter's UsabilitySwapDeviceMaintainOrder visibility. Any other manner, or
        /// no selection, gives false, and no selection is also logged.
        /// </summary>
        private bool SwapDisplaysOrderSupported()
        {
            bool supported = false;
            Surface selectedSurface = ( ContentPanel_.Canvas as SurfacesArranger ).SelectedSurface;
            if( null != selectedSurface )
            {
                //We can only allow swap displays order on Extened Desktop
                if( selectedSurface.Mannerism == Mannerism.Extended )
                {
                    supported = selectedSurface.Adapter.DisplaysManagerInfo.UsabilitySwapDeviceMaintainOrder.VisibleToPRIRETIA;
                }
            }
            else
            {
                LogMessages.LogError( "No selected surface" );
            }

            return supported;
        }

        /// <summary>
        /// Delegates to the context for the selected surface's adapter. With no selection it logs
        /// and returns false.
        /// </summary>
        private bool SwapSupported()
        {
            bool supported = false;
            Surface selectedSurface = ( ContentPanel_.Canvas as SurfacesArranger ).SelectedSurface;
            if( null != selectedSurface )
            {
                supported = DmCCAAContext_.SwapSupported( selectedSurface.Adapter );
            }
            else
            {
                LogMessages.LogError( "No selected surface" );
            }

            return supported;
        }

        /// <summary>
        /// From the surface menu, identify-all is offered only with more than one control on the
        /// canvas, while ShowIdentifyAllDisplayMenuItem builds the same key with no condition.
        /// </summary>
        private ToolStripDropDownItem ShowIdentifyAllMenuItem( Surface surface )
        {
            ToolStripMenuItem identifyAllMenuItem = null;

            if( ContentPanel_.Canvas.Controls.Count > 1 )
            {
                identifyAllMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuIdentifyAll.Text );
                identifyAllMenuItem.Click += new EventHandler( MenuItemOnClick );
                identifyAllMenuItem.Tag = ActivityIdentifyAllDesktops.IDENTIFY_ALL_DESKTOPS;
            }

            return identifyAllMenuItem;
        }

        /// <summary>
        /// Identify-desktop has no condition and always appears in the surface menu.
        /// </summary>
        private ToolStripDropDownItem ShowIdentifyDesktopMenuItem( Surface surface )
        {
            ToolStripMenuItem identifyDesktopMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuIdentifyDesktop.Text );
            identifyDesktopMenuItem.Click += new EventHandler( MenuItemOnClick );
            identifyDesktopMenuItem.Tag = ActivityIdentifyDesktop.IDENTIFY_DESKTOP;

            return identifyDesktopMenuItem;
        }

        /// <summary>
        /// For an enabled display, Disable needs more than one surface on the canvas and the
        /// context's approval as a disable candidate. An Available display gets the item with no
        /// checks; of the menus built here, only the ghost menu can pass such a display.
        /// </summary>
        private ToolStripDropDownItem ShowDisableDisplayMenuItem( Display display )
        {
            ToolStripMenuItem disableDisplayMenuItem = null;
            if( false == display.Available )
            {
                if( 1 < ContentPanel_.Canvas.Controls.Count )
                {                    
                    if( true == DmCCAAContext_.IsDisplayCandidateForDisable( display.DisplayInfo ) )
                    {
                        disableDisplayMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuDisableDisplay.Text );
                        disableDisplayMenuItem.Click += new EventHandler( MenuItemOnClick );
                        disableDisplayMenuItem.Tag = ActivityDisableDisplay.DISABLE_DISPLAY_NAME;
                    }
                }
            }
            else
            {                
                disableDisplayMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuDisableDisplay.Text );
                disableDisplayMenuItem.Click += new EventHandler( MenuItemOnClick );
                disableDisplayMenuItem.Tag = ActivityDisableDisplay.DISABLE_DISPLAY_NAME;
            }

            return disableDisplayMenuItem;
        }

        /// <summary>
        /// Unclone is offered when the context reports the display's adapter as Cloned.
        /// </summary>
        private ToolStripDropDownItem ShowUncloneDisplayMenuItem( Display display )
        {
            ToolStripMenuItem uncloneDisplayMenuItem = null;

            SGraphicsAdapter sGraphicsAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay( display.DisplayInfo );

            if( DmCCAAContext_.GetManner( sGraphicsAdapter ) == Mannerism.Cloned )
            {
                uncloneDisplayMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuUnclone.Text );
                uncloneDisplayMenuItem.Click += new EventHandler( MenuItemOnClick );
                uncloneDisplayMenuItem.Tag = ActivityUncloneDisplay.UNCLONE_DISPLAY_NAME;
            }

            return uncloneDisplayMenuItem;
        }

        /// <summary>
        /// Reuses the IDENTIFY_ALL_DESKTOPS key, so it starts the same activity as the surface
        /// menu's identify-all item. The ghost menu shows it disabled.
        /// </summary>
        private ToolStripDropDownItem ShowIdentifyAllDisplayMenuItem( Display display )
        {

            ToolStripMenuItem identifyAllDisplaysMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuIdentifyAll.Text );
            identifyAllDisplaysMenuItem.Click += new EventHandler( MenuItemOnClick );
            identifyAllDisplaysMenuItem.Tag = ActivityIdentifyAllDesktops.IDENTIFY_ALL_DESKTOPS;

            return identifyAllDisplaysMenuItem;
        }

        /// <summary>
        /// Extend for an enabled display, shown only when its adapter is found. For an SLS adapter
        /// it is always shown, and disabled once the SLS-to-extended educational message has been
        /// dismissed. For any other adapter it is shown, enabled, only when the context allows the
        /// cloned-to-extended change.
        /// </summary>
        private ToolStripDropDownItem ShowMannerChangeToExtendMenuItem( Display display )
        {
            ToolStripMenuItem mannerChangeToExtendedMenuItem = null;

            // no conditions for Extend menu except on disabled displays
            if( false == display.Available )
            {
                SGraphicsAdapter sGraphicsAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay( display.DisplayInfo );
                
                if( null != sGraphicsAdapter )
                {
                    bool canChangeMenu = false;
                    bool enabled = true;

                    // Extenede menu on SLS display
                    if( Mannerism.SLS == DmCCAAContext_.GetManner( sGraphicsAdapter ) )
                    {
                        canChangeMenu = true;

                        if( IsEducationalMessageDismissed( EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_EXTENDED ) )
                            enabled = false;
                    }

                    // Normal case (everything disabled), e.g. possible to extend
                    else if( true == DmCCAAContext_.CanChangeMannerFromClonedToExtended( display.DisplayInfo ) )
                        canChangeMenu = true;
                    

                    if( true == canChangeMenu )
                    {
                        mannerChangeToExtendedMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuExtend.Text );
                        mannerChangeToExtendedMenuItem.Click += new EventHandler( MenuItemOnClick );
                        mannerChangeToExtendedMenuItem.Tag = ActivityChangeMannerToExtended.MANNER_CHANGE_CLONED_TO_EXTENDED;
                        mannerChangeToExtendedMenuItem.Enabled = enabled;
                    }
                }
            }

            return mannerChangeToExtendedMenuItem;
        }

        /// <summary>
        /// Identify is offered only for enabled (not Available) displays.
        /// </summary>
        private ToolStripDropDownItem ShowIdesntifyDisplayMenuItem( Display display )
        {
            ToolStripMenuItem identifyDisplayMenuItem = null;

            if( false == display.Available )
            {
                identifyDisplayMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuIdentifyDisplay.Text );
                identifyDisplayMenuItem.Click += new EventHandler( MenuItemOnClick );
                identifyDisplayMenuItem.Tag = ActivityIdentifyDisplay.IDENTIFY_DISPLAY_NAME;
            }

            return identifyDisplayMenuItem;
        }

        /// <summary>
        /// Decides whether Clone appears for an enabled display and, through showDisabled, whether
        /// it appears greyed. It returns false for an Available display or for fewer than two
        /// surfaces. Otherwise the first matching blocked case picks an educational message: SLS
        /// manner without isPXAIPlatform, a GPU with only one active adapter, or a primary adapter
        /// in Extended manner. In these cases the item still shows.
        /// </summary>
        private bool CheckConditionsForMannerChangeToCloneMenu( Display display, out bool showDisabled )
        {
            bool conditionsOK = true;
            showDisabled = false;

            if( true == display.Available )
            {
                conditionsOK = false;
            }
            else
            {
                SGraphicsAdapter sGraphicsAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay( display.DisplayInfo );

                if( ContentPanel_.Canvas.Controls.Count < 2 )
                {
                    conditionsOK = false;
                }
                else if( null != sGraphicsAdapter )
                {
                    EducationalDismissableMessage.EducationalMessageId educationalMessageId = EducationalDismissableMessage.EducationalMessageId.NONE;

                    //manner change from SLS to CLONED is not supported
                    //only for PXAI platforms this option will be enabled
                    if( Mannerism.SLS == DmCCAAContext_.GetManner( sGraphicsAdapter ) && isPXAIPlatform == false )
                    {
                        educationalMessageId = EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_CLONED;
                    }
                    // error because the adapter is the only w/ the state Enabled for the gpu
                    else if( DmCCAAContext_.GetActiveAdaptersForGPU( display.DisplayInfo ).Count == 1 )
                    {
                        educationalMessageId = EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_SINGLE_TO_CLONE;
                    }
                    else if( DmCCAAContext_.IsAdapterPrimary( sGraphicsAdapter ) &&
                             DmCCAAContext_.GetManner( sGraphicsAdapter ) == Mannerism.Extended )
                    {
                        educationalMessageId = EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_EXTENDED_PRIMARY_TO_CLONED;
                    }
                    else
                    {
                        // With no blocked case, the candidate list decides. An empty list with
                        // itemBecauseOfSLS set picks the all-SLS message, an empty list otherwise
                        // hides the item, and a non-empty list shows it enabled.
                        bool itemBecauseOfSLS = true;
                        List< SGraphicsAdapter > candidates = DmCCAAContext_.GetCandidatesForMannerChangeToCloned( display.DisplayInfo, out itemBecauseOfSLS );

                        if( ( 0 == candidates.Count ) && ( true == itemBecauseOfSLS ) )
                        {
                            educationalMessageId = EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_TO_CLONED_ALL_SLS;
                        }
                        else if( 0 == candidates.Count )
                        {
                            conditionsOK = false;
                        }
                    }

                    // showDisabled becomes true only when a message was chosen and
                    // IsEducationalMessageDismissed reports it dismissed. Until then the item
                    // stays enabled.
                    if( EducationalDismissableMessage.EducationalMessageId.NONE != educationalMessageId )
                    {
                        if( true == IsEducationalMessageDismissed( educationalMessageId ) )
                            showDisabled = true;
                    }
                }
                else
                {
                    LogMessages.LogError( "ChackConditionsForMannerChangeToCloneMneu no adapter" );
                }
            }

            return conditionsOK;
        }

        private ToolStripDropDownItem ShowMannerChangeToClonedMenuItem( Display display )
        {
            ToolStripMenuItem mannerChangeToClonedMenuItem = null;
            bool showDisabled = true;

            // The out parameter overwrites the initial true, so showDisabled always holds the
            // value from CheckConditionsForMannerChangeToCloneMenu.
            if( true == CheckConditionsForMannerChangeToCloneMenu( display, out showDisabled ) )
            {
                {
                    mannerChangeToClonedMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuClone.Text );
                    mannerChangeToClonedMenuItem.Click += new EventHandler( MenuItemOnClick );
                    mannerChangeToClonedMenuItem.Tag = ActivityChangeMannerToCloned.MANNER_CHANGE_TO_CLONED;

                    mannerChangeToClonedMenuItem.Enabled = !showDisabled;
                }
            }

            return mannerChangeToClonedMenuItem;
        }

        /// <summary>
        /// Set preferred is offered when the display can be preferred and is not already the
        /// preferred one.
        /// </summary>
        private ToolStripDropDownItem ShowSetPreferedDisplayMenuItem( Display display )
        {
            ToolStripMenuItem setPreferedDisplayMenuItem = null;

            if( true == DmCCAAContext_.CanBePrefered( display.DisplayInfo ) && false == DmCCAAContext_.IsPrefered( display.DisplayInfo ) )
            {
                setPreferedDisplayMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuSetPreferedDisplay.Text );
                setPreferedDisplayMenuItem.Click += new EventHandler( MenuItemOnClick );
                setPreferedDisplayMenuItem.Tag = ActivitySetPreferedDisplay.SET_PREFERED_DISPLAY_NAME;
            }

            return setPreferedDisplayMenuItem;
        }

        /// <summary>
        /// Clone for an Available display. Its state is kept across menu openings in display.Tag as
        /// a DisplayApplicationsInfo, and the context-change handler clears these Tags. Once
        /// GreyOutClone is set and HasCloneBeenClicked is true, the item is shown disabled without
        /// asking the context again. This class only reads HasCloneBeenClicked.
        /// </summary>
        private ToolStripDropDownItem ShowCloneDisplayMenuItem( Display display )
        {
            ToolStripMenuItem cloneDisplayMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuClone.Text );
            cloneDisplayMenuItem.Click += new EventHandler( MenuItemOnClick );
            cloneDisplayMenuItem.Tag = ActivityCloneDisplay.CLONE_DISPLAY_NAME;

            DisplayApplicationsInfo displayApplicationsInfo = display.Tag as DisplayApplicationsInfo;
            if( null == displayApplicationsInfo )
            {
                displayApplicationsInfo = new DisplayApplicationsInfo();
            }

            //if the clicked state of clone is true and now we need to disable it, it means that we
            //should disable the clone
            if( displayApplicationsInfo.GreyOutClone && displayApplicationsInfo.HasCloneBeenClicked )
                cloneDisplayMenuItem.Enabled = false;
            else
            {                
                bool itemBecauseOfSLS = false;
                bool itemBecauseOfDMSupport = true;                
                List< SGraphicsAdapter > candidates = null;
               
                candidates = DmCCAAContext_.GetCloneSurfaceCandidates( display.DisplayInfo, out itemBecauseOfDMSupport );
                // The item is hidden entirely, and the Tag is left untouched, when there are no
                // candidates, itemBecauseOfDMSupport is false and every active adapter belongs to
                // this display's GPU (the two counts are equal).
                if( candidates.Count == 0 
                    && itemBecauseOfDMSupport == false
                    && DmCCAAContext_.GetActiveAdapters().Count == DmCCAAContext_.GetActiveAdaptersForGPU(display.DisplayInfo).Count)
                    return null;

                if( candidates.Count > 0 )
                {
                    itemBecauseOfSLS = true;
                }

                // Having no candidates sets GreyOutClone, but the item stays enabled on this
                // opening. Example: no candidates with itemBecauseOfDMSupport true sets the flag;
                // once HasCloneBeenClicked is also true, the next opening shows Clone disabled.
                // GreyOutClone is never reset here, so it lasts until the Tag is cleared.
                if( false == itemBecauseOfSLS )
                {
                    displayApplicationsInfo.GreyOutClone = true;
                }
                display.Tag = displayApplicationsInfo;
            }

            return cloneDisplayMenuItem;
        }

        /// <summary>
        /// Extend for an Available display is always returned. Unlike GreyOutClone, GreyOutExtend
        /// is recomputed on every opening. It becomes true when the context finds no displays to
        /// disable for the extend and either ItemBecauseOfDM is set or IsExtendAvailable is false.
        /// The item is disabled only when that flag and HasExtendBeenClicked are both true.
        /// </summary>
        private ToolStripDropDownItem ShowExtendDisplayMenuItem( Display display )
        {
            ToolStripMenuItem extendDisplayMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuExtend.Text );
            extendDisplayMenuItem.Click += new EventHandler( MenuItemOnClick );
            extendDisplayMenuItem.Tag = ActivityExtendDisplay.EXTEND_DISPLAY_NAME;

            // A new info object is stored only when the Tag is empty. An existing
            // DisplayApplicationsInfo is updated in place and keeps its clone fields.
            DisplayApplicationsInfo displayApplicationsInfo = display.Tag as DisplayApplicationsInfo;
            if( null == display.Tag )
            {
                displayApplicationsInfo = new DisplayApplicationsInfo();
                display.Tag = displayApplicationsInfo;
            }

            displayApplicationsInfo.GreyOutExtend = false;
            bool ItemBecauseOfDM;
            if( DmCCAAContext_.GetCandidatesForDisablingWhenExtend( display.DisplayInfo, out ItemBecauseOfDM ).Count == 0)
            {
                if( ItemBecauseOfDM||(!DmCCAAContext_.IsExtendAvailable(display.DisplayInfo)))
                {
                    displayApplicationsInfo.GreyOutExtend = true;
                }
            }

            if( displayApplicationsInfo.GreyOutExtend && displayApplicationsInfo.HasExtendBeenClicked )
                extendDisplayMenuItem.Enabled = false;

            return extendDisplayMenuItem;
        }

        /// <summary>
        /// Replace is decided for the palette's SelectedItem rather than the display argument. With
        /// no selection it logs and returns no item; otherwise the item appears when ReplaceAllowed
        /// finds at least one replace candidate.
        /// </summary>
        private ToolStripDropDownItem ShowReplaceDisplayMenuItem( Display display )
        {
            ToolStripMenuItem replaceMenuItem = null;
            Display selectedDisplay = DisplaysPalette_.SelectedItem;

            if( null != selectedDisplay )
            {
                if( true == ReplaceAllowed( selectedDisplay ) )
                {
                    replaceMenuItem = new ToolStripMenuItem( StringHolder_.lblMenuReplace.Text );
                    replaceMenuItem.Click += new EventHandler( MenuItemOnClick );
                    replaceMenuItem.Tag = ActivityReplaceDisplay.REPLACE_DISPLAY_NAME;
                }
            }
            else
            {
                LogMessages.LogError( "No selected display" );
            }

            return replaceMenuItem;
        }

        private bool ReplaceAllowed( Display display )
        {
            bool allowed = false;

            if( DmCCAAContext_.GetReplaceCandidates( display.DisplayInfo ).Count > 0 )
            {
                allowed = true;
            }

            return allowed;
        }

        /// <summary>
        /// Collects the orientations reachable from the selected surface's current mode by a
        /// one-step change. The ref list is always replaced with a new one, so the caller's null is
        /// fine, and an empty list comes back when the canvas is not an arranger or nothing is
        /// selected. Each mode is compared with the current mode in four groups: resolution, colour
        /// depth, refresh rate or mode flag, and orientation.
        /// </summary>
        private void GetSupportedRotations( ref List< Angle > supportedAngleList )
        {
            supportedAngleList = new List< Angle >();
            SurfacesArranger surfaceArranger = null;
            surfaceArranger = ContentPanel_.Canvas as SurfacesArranger;

            if( null != surfaceArranger )
            {
                Surface selectedSurface = surfaceArranger.SelectedSurface;
                if( null != selectedSurface )
                {
                    SGraphicsAdapter sGraphicsAdapter = selectedSurface.Adapter;
                    ModeInfo projectedModeInfoOnReDock = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current;

                    ReadOnlyCollection< ModeInfo > allModes = sGraphicsAdapter.DisplaysManagerInfo.GetModeList();

                    List< ModeInfo > sameModes = new List< ModeInfo >();
                    int numberOfSame = 0;

                    for( int i = 0; i < allModes.Count; i++ )
                    {
                        ModeInfo mi = allModes[ i ];
                        if( ( projectedModeInfoOnReDock.XRes != mi.XRes ) || ( projectedModeInfoOnReDock.YRes != mi.YRes ) )
                            numberOfSame++;

                        if( projectedModeInfoOnReDock.ColourDepth != mi.ColourDepth )
                            numberOfSame++;

                        if( ( projectedModeInfoOnReDock.RefreshRate != mi.RefreshRate ) || ( projectedModeInfoOnReDock.ModeFlag != mi.ModeFlag ) )
                            numberOfSame++;

                        if( projectedModeInfoOnReDock.Orientation != mi.Orientation )
                            numberOfSame++;

                        // Only modes that differ in exactly one group are kept, so the current
                        // mode itself (no differences) is not. Example, current 1920x1080, 32-bit,
                        // 60 Hz, Angle0: a mode equal except for Angle90 adds Angle90; 1280x720 at
                        // Angle0 adds Angle0; 1280x720 at Angle90 differs twice and adds nothing.
                        // A changed refresh rate and mode flag together count as one difference.
                        if( 1 == numberOfSame )
                            sameModes.Add( mi );

                        numberOfSame = 0;
                    }

                    // Orientations are added once each, in the order their first kept mode appears
                    // in the mode list.
                    for( int i = 0; i < sameModes.Count; i++ )
                    {
                        if( false == supportedAngleList.Contains( sameModes[ i ].Orientation ) )
                        {
                            supportedAngleList.Add( sameModes[ i ].Orientation );
                        }
                    }
                }
            }
        }
    }
}
