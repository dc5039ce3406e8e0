/*
 * Runs the idle state of the display manager canvas and palette and hands user commands to a fixed
 * set of child activities. The constructor fills a dictionary of children keyed by activity name
 * constants. Start subscribes to context, palette, instruction-area and arranger events, and Abort
 * removes them and tears down any running child. Context menus for desktops and displays are built
 * on demand; each item carries an activity name in its Tag, and a click sends that name through
 * MenuItemOnClick to InvokeActivity. While ControllingActivity_ is set, the running child supplies
 * menus, hover highlighting is skipped and no other activity can start.
 */
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceSPDIFAudio.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.DeviceSPDIFAudio.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// A root activity that owns the canvas, palette and instruction areas while idle. The child
    /// activities it creates receive the same context, panels, palette and string holder it was
    /// built with.
    /// </summary>
    internal class ActivityInitial : Activity
    {
        /// <summary>
        /// Both steps run before Start. The dictionary has to exist before any menu click can reach
        /// InvokeActivity.
        /// </summary>
        public ActivityInitial(IDisplayManagerCCAAContext dmContext,
            IDisplayManagerUIContext dmUIContext,
            ContentPanel contentPanel,
            PaletteInstructionArea paletteInstructionArea,
            CanvasInstructionArea canvasInstructionArea,
            DisplaysPalette displaysPalette,
            StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
            // The children are built from the base fields as they stand at this point, so each one
            // receives the same context, panel, instruction areas, palette and string holder
            // objects as this activity.
            InitializeActivityDictionary();
            InitializeMGPUSLSSupport();
        }

        /// <summary>
        /// Looks up a child activity by name and starts it as the controlling activity. A null or
        /// unknown name is logged and ignored, and a name mapped to a null entry does nothing. If
        /// Start throws, the exception is logged. If the child is still in control at that point,
        /// the finish handler is run by hand to unhook it, lift any modal lock and clear
        /// ControllingActivity_.
        /// </summary>
        public void InvokeActivity(string activityName)
        {
            // Only one activity can run at a time; a second request while one is running is logged
            // and ignored.
            if (ControllingActivity_ == null)
            {
                // The null test comes first because Dictionary.ContainsKey throws on a null key.
                if (activityName != null && Activities_.ContainsKey(activityName))
                {
                    // The same instance is reused on every invocation. Any state a child keeps in
                    // fields carries over from one run to the next unless its Start overwrites it,
                    // as the extend activity does with the display it captures.
                    var newActivity = Activities_[activityName];
                    if (newActivity != null)
                    {
                        try
                        {
                            // Set before Start so that menus and hover handlers already see the
                            // activity as in control while it starts.
                            ControllingActivity_ = newActivity;
                            // The handler removes itself and clears ControllingActivity_ when the
                            // activity finishes.
                            ControllingActivity_.OnFinished += ControllingActivity__OnFinished;
                            // Modal activities lock the arranger and the application and hide
                            // Detect until OnFinished restores them.
                            if (ControllingActivity_.RequiresCanvasEnterModal)
                            {
                                SurfacesArranger.StateModal = true;
                                DmUIContext_.ApplicationModalState = true;
                                // Hiding Detect keeps PaletteInstructionArea__DetectPressed from
                                // calling DetectDisplays while a modal child holds the canvas.
                                PaletteInstructionArea_.ShowDetectButton = false;
                            }
                            // Start may finish the child before it returns, which clears
                            // ControllingActivity_ through the handler. It may also return with
                            // the child still in control, waiting for user input such as a palette
                            // click.
                            newActivity.Start();
                        }
                        catch (Exception e)
                        {
                            LogMessages.Exception(e);
                            // If Start had already finished the child before throwing,
                            // ControllingActivity_ is null or another object by now. The handler
                            // then does not run a second time, so the modal state is not reset
                            // twice and the field is not cleared twice.
                            if (newActivity == ControllingActivity_)
                            {
                                // The event args are null here; the handler only reads the sender
                                // and ControllingActivity_.
                                ControllingActivity__OnFinished(newActivity, null);
                            }
                        }
                    }
                }
                else
                {
                    // A null name also lands here, and string concatenation turns it into an empty
                    // suffix in the logged text.
                    LogMessages.LogError("No activity " + activityName);
                    return;
                }
            }
            else
            {
                // The request is dropped, not queued. The command has to be chosen again after the
                // running child finishes.
                LogMessages.LogError("Another activity in progress");
            }
        }

        /// <summary>
        /// Creates the canvas and palette when missing, subscribes to context, palette and arranger
        /// events, and fills the palette with the attached displays.
        /// </summary>
        public override void Start()
        {
            if (ContentPanel_.Canvas == null)
            {
                // SurfacesArranger throws if the canvas is missing or of another type, so the
                // canvas has to exist before the arranger events are subscribed below.
                ContentPanel_.Canvas = new SurfacesArranger(DmCCAAContext_, DmUIContext_, StringHolder_);
            }
            // Notifications are switched off and default text is shown so both instruction areas
            // start in their idle look. The extend activity's ShowInitialActivityState restores
            // this same look when it ends.
            PaletteInstructionArea_.ShowNotification = false;
            CanvasInstructionArea_.ShowNotification = false;
            PaletteInstructionArea_.ShowDefaultText();
            // An existing palette is rebound to the current contexts with Initialize instead of
            // being replaced. The instance already handed to the child activities therefore stays
            // the one on screen.
            if (DisplaysPalette_ == null)
            {
                DisplaysPalette_ = new DisplaysPalette(DmCCAAContext_, DmUIContext_);
            }
            else
            {
                DisplaysPalette_.Initialize(DmCCAAContext_, DmUIContext_);
            }
            // Each subscription made here is removed in Abort; starting again without an Abort in
            // between would add every handler twice.
            DmCCAAContext_.OnGraphicsCasteValueChanges += DmContext__OnGraphicsCasteValueChanges;
            PaletteInstructionArea_.DetectPressed += PaletteInstructionArea__DetectPressed;
            // AbortPressed lets the Abort button that a child turns on, as the extend activity
            // does in its second step, abort the controlling activity.
            CanvasInstructionArea_.AbortPressed += CanvasInstructionArea__AbortPressed;

            SubscribeDisplaysPaletteEvents();
            SubscribeArrangerEvents();
            // The palette lists every display the context returns, enabled and available alike.
            // CreateDisplayMenu later tells them apart by IsGhostDisplay and Available.
            DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
            CIAShowDefaultText();
            // The Abort button only matters while a child runs. Children that need it switch it on
            // themselves and switch it off again when they reset their state.
            CanvasInstructionArea_.ShowAbortButton = false;

        }

        /// <summary>
        /// Undoes every subscription made by Start, then aborts and releases a running activity.
        /// </summary>
        public override void Abort()
        {
            DmCCAAContext_.OnGraphicsCasteValueChanges -= DmContext__OnGraphicsCasteValueChanges;
            PaletteInstructionArea_.DetectPressed -= PaletteInstructionArea__DetectPressed;
            CanvasInstructionArea_.AbortPressed -= CanvasInstructionArea__AbortPressed;
            UnSubscribeDisplaysPaletteEvents();
            // Checked first because the SurfacesArranger property throws when the canvas is not an
            // arranger.
            if (ContentPanel_.Canvas is SurfacesArranger)
            {
                UnSubscribeArrangerEvents();
            }
            if (ControllingActivity_ != null)
            {
                // Unhooked before Abort so the finish handler does not run while this activity is
                // being torn down.
                ControllingActivity_.OnFinished -= ControllingActivity__OnFinished;
                // The child's own Abort may try to finish through OnFinished, but the handler was
                // unhooked above. The modal reset and field clearing therefore happen only through
                // the direct call below.
                ControllingActivity_.Abort();
                // Called while ControllingActivity_ still refers to the child, because the handler
                // reads its RequiresCanvasEnterModal flag before clearing the field.
                ControllingActivity__OnFinished(ControllingActivity_, null);
                ControllingActivity_ = null;
            }
        }

        #region PRIVATE

        /// <summary>
        /// Forwards the canvas Abort button to the running child. The child's Abort ends it, and
        /// the finish handler then clears ControllingActivity_. With no child running, a press does
        /// nothing.
        /// </summary>
        private void CanvasInstructionArea__AbortPressed()
        {
            if (ControllingActivity_ != null)
            {
                ControllingActivity_.Abort();
            }
        }

        ///<summary>
        /// Subscribes events of a Palette
        ///</summary>
        private void SubscribeDisplaysPaletteEvents()
        {
            // Only hover events are handled at this level. Selection changes are left to child
            // activities such as the extend activity, which subscribe to them while they wait for
            // a choice.
            DisplaysPalette_.OnDisplayMouseEntered += DisplaysPalette_OnDisplayMouseEntered;
            DisplaysPalette_.OnDisplayMouseLeft += DisplaysPalette_OnDisplayMouseLeft;
        }

        ///<summary>
        ///Unsubscribes events of a Palette
        ///</summary>
        private void UnSubscribeDisplaysPaletteEvents()
        {
            DisplaysPalette_.OnDisplayMouseEntered -= DisplaysPalette_OnDisplayMouseEntered;
            DisplaysPalette_.OnDisplayMouseLeft -= DisplaysPalette_OnDisplayMouseLeft;
        }

        ///<summary>
        /// Subscribes for events coming from SurfaceArranger
        ///</summary>
        private void SubscribeArrangerEvents()
        {
            // OnSurfacePositionChanged drives the rearrangement request. The four start and end
            // events only switch the canvas instruction text and layout suspension.
            SurfacesArranger.OnSurfacePositionChanged += SurfacesArranger_OnSurfacePositionChanged;
            SurfacesArranger.OnRepositioningWithMouseStart += SurfacesArranger_OnRepositioningWithMouseStart;
            SurfacesArranger.OnRepositioningWithMouseEnd += SurfacesArranger_OnRepositioningWithMouseEnd;
            SurfacesArranger.OnRepositioningWithKeyboardStart += SurfacesArranger_OnRepositioningWithKeyboardStart;
            SurfacesArranger.OnRepositioningWithKeyboardEnd += SurfacesArranger_OnRepositioningWithKeyboardEnd;
        }

        ///<summary>
        /// Unsubscribes from events coming from SurfaceArranger
        ///</summary>
        private void UnSubscribeArrangerEvents()
        {
            SurfacesArranger.OnSurfacePositionChanged -= SurfacesArranger_OnSurfacePositionChanged;
            SurfacesArranger.OnRepositioningWithMouseStart -= SurfacesArranger_OnRepositioningWithMouseStart;
            SurfacesArranger.OnRepositioningWithMouseEnd -= SurfacesArranger_OnRepositioningWithMouseEnd;
            SurfacesArranger.OnRepositioningWithKeyboardStart -= SurfacesArranger_OnRepositioningWithKeyboardStart;
            SurfacesArranger.OnRepositioningWithKeyboardEnd -= SurfacesArranger_OnRepositioningWithKeyboardEnd;
        }

        ///<summary>
        /// Initializes activity objects
        ///</summary>
        private void InitializeActivityDictionary()
        {
            // Keys are the activity name constants that the menu items carry in their Tag;
            // MenuItemOnClick passes the tag to InvokeActivity to pick the entry. Dictionary.Add
            // throws if two constants are equal.
            Activities_ = new Dictionary<string, Activity>();
            // Every child receives the same constructor arguments. A new activity needs both an
            // entry here and a menu item whose Tag holds its key, or MenuItemOnClick will log that
            // no such activity exists.
            Activities_.Add(Activity.DISABLE_SURFACE_NAME,
                new ActivityDisableSurface(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            Activities_.Add(Activity.PRIMARY_SURFACE_NAME,
                new ActivitySwitchPrimarySurface(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            // One rotation activity is created for each angle, and each rotate menu item selects
            // it by its own constant.
            Activities_.Add(Activity.ROTATE_SURFACE_NAME_0,
                new ActivityRotateSurface(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, Angle.angle0));
            Activities_.Add(Activity.ROTATE_SURFACE_NAME_90,
                new ActivityRotateSurface(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, Angle.angle90));
            Activities_.Add(Activity.ROTATE_SURFACE_NAME_180,
                new ActivityRotateSurface(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, Angle.angle180));
            Activities_.Add(Activity.ROTATE_SURFACE_NAME_270,
                new ActivityRotateSurface(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, Angle.angle270));
            // The flag is false for the swap with settings and true for the one keeping display
            // order.
            Activities_.Add(Activity.SWAP_SURFACE_WITH_SETTINGS_NAME,
                new ActivitySwapSurface(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, false));
            Activities_.Add(Activity.SWAP_SURFACE_DISPLAYS_ORDER, new ActivitySwapSurface(DmCCAAContext_, DmUIContext_, ContentPanel_,
                PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, true));
            // IDENTIFY_ALL_DESKTOPS is reached both from the desktop menu and from the ghost
            // display menu, where the entry is shown disabled.
            Activities_.Add(Activity.IDENTIFY_ALL_DESKTOPS,
                new ActivityIdentifyAllDesktops(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            Activities_.Add(Activity.IDENTIFY_DESKTOP,
                new ActivityIdentifyDesktop(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));

            // The same disable-display instance serves the enabled display menu and the ghost
            // display menu.
            Activities_.Add(Activity.DISABLE_DISPLAY_NAME,
                new ActivityDisableDisplay(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            Activities_.Add(Activity.UNCLONE_DISPLAY_NAME,
                new ActivityUncloneDisplay(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            Activities_.Add(Activity.CLONE_DISPLAY_NAME,
                new ActivityCloneDisplay(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            // This is the extend activity whose Start sets HasExtendBeenClicked on the selected
            // display's tag. ShowExtendDisplayMenuItem reads that flag to decide whether a
            // greyed-out extend entry becomes unclickable.
            Activities_.Add(Activity.EXTEND_DISPLAY_NAME,
                new ActivityExtendDisplay2(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            Activities_.Add(Activity.REPLACE_DISPLAY_NAME,
                new ActivityReplaceDisplay(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            // The local create activity runs only when MGPUSLSSupported is false. Otherwise
            // MenuItemOnClick opens the dashboard creation view instead.
            Activities_.Add(Activity.CREATE_DISPLAY_GROUP_SURFACE_NAME, new ActivityCreateDisplayGroup(DmCCAAContext_, DmUIContext_, ContentPanel_,
                PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            Activities_.Add(Activity.ARRANGE_DISPLAY_GROUP_SURFACE_NAME, new ActivityArrangeDisplayGroup(DmCCAAContext_, DmUIContext_, ContentPanel_,
                PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            Activities_.Add(Activity.SET_PREFERED_DISPLAY_NAME,
                new ActivitySetPreferedDisplay(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            // One class serves both disable and enable; the name passed in picks which of the two
            // it does.
            Activities_.Add(Activity.DISABLE_DISPLAY_GROUP_SURFACE_NAME, new ActivityEnableDisableDisplayGroup(DmCCAAContext_, DmUIContext_, ContentPanel_,
                 PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, Activity.DISABLE_DISPLAY_GROUP_SURFACE_NAME));
            Activities_.Add(Activity.ENABLE_DISPLAY_GROUP_SURFACE_NAME, new ActivityEnableDisableDisplayGroup(DmCCAAContext_, DmUIContext_, ContentPanel_,
                PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_, Activity.ENABLE_DISPLAY_GROUP_SURFACE_NAME));
            Activities_.Add(Activity.IDENTIFY_DISPLAY_NAME,
                new ActivityIdentifyDisplay(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            // This key is also used in display-group mode. There ShowMannerChangeToExtendMenuItem
            // creates the extend item whatever the clone state is.
            Activities_.Add(Activity.MANNER_CHANGE_CLONED_TO_EXTENDED,
                new ActivityChangeMannerToExtended(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            Activities_.Add(Activity.MANNER_CHANGE_TO_CLONED,
                new ActivityChangeMannerToCloned(DmCCAAContext_, DmUIContext_, ContentPanel_,
                    PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
            // The display-group submenu uses this one key for both its configure and its add bezel
            // labels.
            Activities_.Add(Activity.CONFIGURE_BEZEL_COMPENSATION, new ActivityConfigureBezelCompensation(DmCCAAContext_, DmUIContext_, ContentPanel_,
                PaletteInstructionArea_, CanvasInstructionArea_, DisplaysPalette_, StringHolder_));
        }

        /// <summary>
        /// Direct calls in this class pass the activity itself as sender, so the cast succeeds.
        /// ControllingActivity_ must still be set when this runs, since its flag is read before the
        /// field is cleared.
        /// </summary>
        private void ControllingActivity__OnFinished(object sender, ActivityFinishedEventArgs e)
        {
            (sender as Activity).OnFinished -= ControllingActivity__OnFinished;
            // Reads ControllingActivity_ before it is cleared below, so the modal state is undone
            // only for activities that set it when they were invoked.
            if (ControllingActivity_.RequiresCanvasEnterModal)
            {
                // Each of the three values that InvokeActivity sets for a modal child is reset
                // here, unlocking the arranger and the application and showing Detect again.
                SurfacesArranger.StateModal = false;
                DmUIContext_.ApplicationModalState = false;
                PaletteInstructionArea_.ShowDetectButton = true;
            }
            // Clearing this lets InvokeActivity start another activity and lets the menus and
            // hover handlers act again.
            ControllingActivity_ = null;
        }

        private void DmContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
        {
            // A caste value change invalidates whatever the running activity was working on, so it
            // is aborted first; its Abort may raise OnFinished and clear ControllingActivity_.
            if (ControllingActivity_ != null)
            {
                ControllingActivity_.Abort();
            }
            if (ContentPanel_.Canvas is SurfacesArranger)
            {
                SurfacesArranger.RefreshContent();
            }
            // Checked again after the abort: the palette and text are refreshed only when no
            // activity is still in control.
            if (ControllingActivity_ == null)
            {
                PaletteInstructionArea_.ShowNotification = false;
                CanvasInstructionArea_.ShowNotification = false;
                CIAShowDefaultText();
                DisplaysPalette_.ShowDisplays(DmCCAAContext_.GetAllDisplaysAttachedToAMDGPU());
                // Clearing the tags drops the cached clone and extend grey-out state, so the next
                // menu build checks again against the new configuration.
                foreach (Display display in DisplaysPalette_.GetAllDisplaysInPalette())
                {
                    display.Tag = null;
                }
            }
        }

        /// <summary>
        /// This runs only while the Detect button is visible, which InvokeActivity prevents for
        /// modal children.
        /// </summary>
        private void PaletteInstructionArea__DetectPressed()
        {
            DmCCAAContext_.DetectDisplays();
        }

        /// <summary>
        /// Highlights, on the arranger, the grid cell of a hovered display that belongs to a
        /// display-group desktop. It does nothing while a child is in control, so hover marking
        /// done by the child, like the extend activity's, is not disturbed.
        /// </summary>
        private void DisplaysPalette_OnDisplayMouseEntered(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {

            // This stays null unless a control on the arranger matches the display's surface
            // index. The finally block writes the highlight only to a found surface.
            Surface selectedSurface = null;
            // -1 means no grid cell is highlighted; it stays -1 if the hovered display is missing
            // from the grid list.
            int posToHighlight = -1;
            try
            {
                if (ControllingActivity_ == null)
                {
                    Display display = DisplayMouseActionEventArgs.DisplayWithMouseAction;
                    // Only displays that are not Available are in use on a desktop; the others
                    // have no surface to highlight.
                    if (!display.Available)
                    {
                        // The adapter of an enabled display is needed to find its desktop. A null
                        // adapter is reported and thrown, and the catch below logs it.
                        SGraphicsAdapter Adapter = DmCCAAContext_.GetAdapter(display.DisplayInfo);
                        if (Adapter == null)
                        {
                            LogMessages.ReportErrorAndThrowException("Graphics adapter is null for enabled display!");
                        }
                        // Grid highlighting applies only to display-group desktops; for other
                        // desktops hovering does nothing.
                        if (DmCCAAContext_.IsSLSDesktop(Adapter))
                        {
                            // Surfaces are matched by SurfaceIndex. The first control whose
                            // adapter shares the hovered display's surface index is taken.
                            for (int inx = 0; inx < SurfacesArranger.Controls.Count; inx++)
                            {
                                // The cast assumes every control on the arranger is a Surface; a
                                // control of another type yields null and the next line throws,
                                // which the catch below logs.
                                Surface otherSurface = SurfacesArranger.Controls[inx] as Surface;
                                if (otherSurface.Adapter.SurfaceIndex.Equals(Adapter.SurfaceIndex))
                                {
                                    selectedSurface = otherSurface;
                                    break;
                                }
                            }
                            // With no matching surface the error is only logged, and the finally
                            // block has nothing to update.
                            if (selectedSurface == null)
                            {
                                LogMessages.LogError("Can't find surface the hovered display belongs to!");
                            }
                            else
                            {
                                // The current grid is read twice through the same property path.
                                // The entry count comes from this read, and the ID list used in
                                // the loop comes from the second one.
                                SLSMapGridInfo slsMapGrid = Adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current;

                                int slsMapCurrentSize = slsMapGrid.SLSDisplayIDList.Count;
                                // An empty grid list here throws, which ends the lookup and is
                                // logged by the catch; the highlight is then reset through the
                                // finally block.
                                if (slsMapCurrentSize == 0)
                                {
                                    LogMessages.ReportErrorAndThrowException("SLSDisplayIDInfo list is null!");
                                }
                                SLSMapGridInfo cMapGrid = Adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current;
                                List<SLSDisplayIDInfo> cMapIdList = cMapGrid.SLSDisplayIDList;
                                // Displays are matched by DisplayID. The first grid entry with the
                                // hovered display's ID supplies the cell position.
                                for (int inx = 0; inx < slsMapCurrentSize; inx++)
                                {
                                    if (cMapIdList[inx].DisplayID.Equals(display.DisplayInfo.DisplayID))
                                    {
                                        // Row-major index into the display-group grid: Grid.X is
                                        // the column count, so with a 3-wide grid a display at
                                        // column 1, row 1 maps to 3 * 1 + 1 = 4.
                                        posToHighlight = Adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid.Current.Grid.X * cMapIdList[inx].PositionInGrid.Y + cMapIdList[inx].PositionInGrid.X;
                                        break;
                                    }
                                }
                                // A display that is not in the grid is logged but not thrown. The
                                // -1 is still written below, which leaves nothing highlighted on
                                // that surface.
                                if (-1 == posToHighlight)
                                {
                                    LogMessages.LogError("The hovered display is not in the SLSDisplayIDInfo list!");
                                }
                                selectedSurface.GridPositionToHighlight = posToHighlight;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                // Runs even after an exception, so the surface always ends up with the last
                // computed index; -1 leaves nothing highlighted when the display was not found or
                // the lookup threw.
                if (selectedSurface != null)
                {
                    selectedSurface.GridPositionToHighlight = posToHighlight;
                }
            }
        }

        /// <summary>
        /// Clears the hover highlight. It finds the surface the same way as the enter handler and
        /// sets its highlight to -1. There is no finally block, so if the lookup throws, the
        /// previous highlight stays as it was and the error is only logged.
        /// </summary>
        private void DisplaysPalette_OnDisplayMouseLeft(object sender, DisplayWithMouseActionEventArgs DisplayMouseActionEventArgs)
        {
            Surface selectedSurface = null;
            try
            {
                if (ControllingActivity_ == null)
                {
                    Display display = DisplayMouseActionEventArgs.DisplayWithMouseAction;
                    if (!display.Available)
                    {
                        SGraphicsAdapter Adapter = DmCCAAContext_.GetAdapter(display.DisplayInfo);
                        if (Adapter == null)
                        {
                            LogMessages.ReportErrorAndThrowException("Graphics adapter is null for enabled display!");
                        }
                        if (DmCCAAContext_.IsSLSDesktop(Adapter))
                        {
                            for (int inx = 0; inx < SurfacesArranger.Controls.Count; inx++)
                            {
                                Surface otherSurface = SurfacesArranger.Controls[inx] as Surface;
                                if (otherSurface.Adapter.SurfaceIndex.Equals(Adapter.SurfaceIndex))
                                {
                                    selectedSurface = otherSurface;
                                    break;
                                }
                            }
                            if (selectedSurface == null)
                            {
                                LogMessages.LogError("Can't find surface the hovered display belongs to!");
                            }
                            else
                            {
                                // Clears any highlight set when the mouse entered this display.
                                selectedSurface.GridPositionToHighlight = -1;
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


        /// <summary>
        /// Rebuilds the requested layout for every present adapter, with the dragged one at its
        /// recommended OS position, and asks the context to recalculate the arrangement.
        /// </summary>
        private void SurfacesArranger_OnSurfacePositionChanged(object sender, SurfaceMovedEventArgs e)
        {
            // The dragged surface's adapter. Only its Index is used, to pick which adapter
            // receives the new position.
            SAdapter ChangedAdapterIndex = e.Surface.Adapter;
            List<DMInfo> newAdaptersInfo = new List<DMInfo>();

            // Every present adapter is sent, not only the moved one, so the context recalculates
            // against the whole layout.
            foreach (SGraphicsAdapter adapter in DmCCAAContext_.GetPresentAdapters())
            {
                var dmInfo = adapter.DisplaysManagerInfo;
                // The requested mode is used rather than the current one. A position that was
                // requested but not yet applied is therefore kept for adapters that did not move.
                ModeInfo dmMode = dmInfo.Mode.Control.Requested;
                bool isMoved = false;
                // Only the surface that was dragged gets a new position and is flagged as moved;
                // the other adapters are sent with their requested mode unchanged.
                if (adapter.Index == ChangedAdapterIndex.Index)
                {
                    // The position carried by the event becomes the X and Y of the moved adapter's
                    // requested mode.
                    Point adapterOSLocationToUpdate = e.RecommendedOsLlocation;
                    dmMode.XPos = adapterOSLocationToUpdate.X;
                    dmMode.YPos = e.RecommendedOsLlocation.Y;
                    isMoved = true;
                }
                // Primary and mapping come from current values, while the mode is the requested
                // one. isMoved marks only the dragged adapter.
                DMInfo dmInfoToMake = new DMInfo(adapter.Index,
                                                 adapter.OSAdapterIndex,
                                                 adapter.Present,
                                                 adapter.Active,
                                                 dmInfo.Primary.Control.Current,
                                                 dmMode,
                                                 dmInfo.Mapping.Control.Current,
                                                 isMoved);
                newAdaptersInfo.Add(dmInfoToMake);
            }
            List<DMInfo> recommendedLayout;

            // When the recalculation is refused, the arranger is refreshed so the surface goes
            // back to its current place.
            if (!DmCCAAContext_.RequestRecalculateDisplayArrangement(newAdaptersInfo, out recommendedLayout, true))
            {
                SurfacesArranger.RefreshContent();
            }
        }

        private void SurfacesArranger_OnRepositioningWithMouseEnd(object sender, EventArgs e)
        {
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
            // Pairs with SuspendLayout in the mouse start handler; layout of the parent stays
            // suspended for the whole drag.
            CanvasInstructionArea_.Parent.ResumeLayout();
        }

        /// <summary>
        /// SuspendLayout runs before the text changes, so the instruction text shown during the
        /// drag does not trigger a parent relayout until the mouse end handler resumes it.
        /// </summary>
        private void SurfacesArranger_OnRepositioningWithMouseStart(object sender, EventArgs e)
        {
            CanvasInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.Parent.SuspendLayout();
            CanvasInstructionArea_.ShowText(StringHolder_.lblRepositioningWithMouseStart.Text);
        }

        private void SurfacesArranger_OnRepositioningWithKeyboardEnd(object sender, EventArgs e)
        {
            CanvasInstructionArea_.ShowNotification = false;
            CIAShowDefaultText();
        }

        /// <summary>
        /// Keyboard repositioning shows the same kind of notification but does not suspend the
        /// parent's layout.
        /// </summary>
        private void SurfacesArranger_OnRepositioningWithKeyboardStart(object sender, EventArgs e)
        {
            CanvasInstructionArea_.ShowNotification = true;
            CanvasInstructionArea_.ShowText(StringHolder_.lblRepositioningWithKeyboardStart.Text);
        }

        /// <summary>
        /// Every menu item built in this class routes here. The item's Tag holds the activity name
        /// that is passed on to InvokeActivity.
        /// </summary>
        private void MenuItemOnClick(object obj, EventArgs ea)
        {
            var menuItem = obj as ToolStripItem;
            var menuItemTag = menuItem.Tag as string;
            // When multi-GPU display groups are supported, creating a group opens the dashboard's
            // own creation view instead of running the local activity.
            if (menuItemTag.Equals(Activity.CREATE_DISPLAY_GROUP_SURFACE_NAME))
            {
                if (MGPUSLSSupported)
                {
                    // When the dashboard form is null, the click does nothing and no activity
                    // starts.
                    var IDBForm = DBUI.IDBForm;
                    if (IDBForm != null)
                    {
                        // The current user type, caste and adapter name are passed back as they
                        // are, so only the selected view changes, to the display-group creation
                        // leaf named here.
                        IDBForm.SelectCurrentView(IDBForm.UserType, IDBForm.CasteName, IDBForm.AdapterName, "DB_DisplaysManager", "Leaf_DM_SLSCreate");
                    }
                }
                else
                {
                    InvokeActivity(menuItemTag);
                }
            }
            else
            {
                InvokeActivity(menuItemTag);
            }
        }

        /// <summary>
        /// While a child is in control, its menu is returned. For the extend activity that menu is
        /// always null, so no menu appears during its selection step.
        /// </summary>
        public override ToolStripDropDown GetMenu(object o)
        {
            ToolStripDropDown returnedMenu = null;
            // While an activity runs, it supplies the context menu, so the menus below are built
            // only when idle.
            if (ControllingActivity_ != null)
            {
                returnedMenu = ControllingActivity_.GetMenu(o);
            }
            else
            {
                if (o is Surface)
                {
                    returnedMenu = CreateSurfaceMenu(o as Surface);
                }
                else if (o is Display)
                {
                    returnedMenu = CreateDisplayMenu(o as Display);
                }
                else
                {
                    // Only surfaces and displays have menus; any other object throws.
                    LogMessages.ReportErrorAndThrowException("Cannot return context menu for object: " + o.ToString());
                }
            }
            return returnedMenu;
        }


        /// <summary>
        /// Builds the desktop menu in a fixed order. Each Show helper returns null when its item
        /// does not apply, and null items are skipped, so the menu can end up with only the
        /// identify entry.
        /// </summary>
        private ToolStripDropDown CreateSurfaceMenu(Surface surface)
        {
            ToolStripDropDown returnedMenu = new ToolStripDropDownMenu()
            {
                Opacity = MenuOpacity,
            };

            ToolStripDropDownItem currentItem = new ToolStripMenuItem();
            currentItem = ShowDisableSurfaceMenuItem(surface);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowPrimarySurfaceMenuItem(surface);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowRotateSurfaceMenuItem(surface);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowSwapSurfaceMenuItem(surface);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowIdentifyAllMenuItem(surface);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }
            
            currentItem = ShowIdentifyDesktopMenuItem(surface);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowDisplayGroupSurfaceMenuItem(surface);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }
            return returnedMenu;
        }

        private ToolStripDropDown CreateDisplayMenu(Display display)
        {
            // Ghost displays get their own menu; for real displays, not Available means in use, so
            // the menu for enabled displays applies.
            if (!display.IsGhostDisplay)
            {
                if (!display.Available)
                {
                    return CreateEnabledDisplayMenu(display);
                }
                else
                {
                    return CreateAvailableDisplayMenu(display);
                }
            }
            else
            {
                return CreateGhostDisplayMenu(display);
            }

        }

        /// <summary>
        /// Menu for a display in use on a desktop: disable, unclone, set preferred, identify and
        /// the two manner changes, each added only when its helper returns an item.
        /// </summary>
        private ToolStripDropDown CreateEnabledDisplayMenu(Display display)
        {
            ToolStripDropDown returnedMenu = new ToolStripDropDownMenu()
            {
                Opacity = MenuOpacity,
            };

            ToolStripDropDownItem currentItem = new ToolStripMenuItem();
            currentItem = ShowDisableDisplayMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowUncloneDisplayMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowSetPreferedDisplayMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowIdesntifyDisplayMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowMannerChangeToExtendMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowMannerChangeToClonedMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            return returnedMenu;
        }

        /// <summary>
        /// Menu for an available display. Extend is always created, though possibly disabled. Clone
        /// may be hidden entirely. Replace appears only when the palette's selected display has
        /// replace candidates.
        /// </summary>
        private ToolStripDropDown CreateAvailableDisplayMenu(Display display)
        {
            ToolStripDropDown returnedMenu = new ToolStripDropDownMenu()
            {
                Opacity = MenuOpacity,
            };

            ToolStripDropDownItem currentItem = new ToolStripMenuItem();
            currentItem = ShowCloneDisplayMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowExtendDisplayMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowReplaceDisplayMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            return returnedMenu;
        }

        /// <summary>
        /// Menu for a ghost display: an optional disable entry and an identify-all entry that is
        /// always disabled.
        /// </summary>
        private ToolStripDropDown CreateGhostDisplayMenu(Display display)
        {
            ToolStripDropDown returnedMenu = new ToolStripDropDownMenu()
            {
                Opacity = MenuOpacity,
            };

            ToolStripDropDownItem currentItem = new ToolStripMenuItem();
            // For a ghost display that is Available, ShowDisableDisplayMenuItem creates the item
            // without checking the desktop count or the context.
            currentItem = ShowDisableDisplayMenuItem(display);
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            currentItem = ShowIdentifyAllDisplayMenuItem(display);
            // Always shown but disabled on ghost displays.
            currentItem.Enabled = false;
            if (currentItem != null)
            {
                returnedMenu.Items.Add(currentItem);
            }

            return returnedMenu;
        }

        private ToolStripDropDownItem ShowDisableSurfaceMenuItem(Surface surface)
        {
            ToolStripMenuItem returnedMenu = null;
            // Disabling a desktop is offered only when more than one desktop is on the canvas, so
            // the last one cannot be disabled.
            if (ContentPanel_.Canvas.Controls.Count > 1)
            {
                returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuDisableDesktop.Text);
                returnedMenu.Click += new EventHandler(MenuItemOnClick);
                returnedMenu.Tag = Activity.DISABLE_SURFACE_NAME;
            }
            return returnedMenu;
        }

        /// <summary>
        /// Reads the arranger's selected surface rather than the argument. Each link in the chain
        /// is null-checked, so a missing panel, a canvas of another type or no selection yields no
        /// item.
        /// </summary>
        private ToolStripDropDownItem ShowPrimarySurfaceMenuItem(Surface surface)
        {
            ToolStripMenuItem returnedMenu = null;
            SurfacesArranger currentArranger = null;
            Surface selectedSurface = null;
            SGraphicsAdapter selectedAdapter = null;
            if (ContentPanel_ != null)
            {
                currentArranger = ContentPanel_.Canvas as SurfacesArranger;
            }
            if (currentArranger != null)
            {
                selectedSurface = currentArranger.SelectedSurface;
            }
            if (selectedSurface != null)
            {
                selectedAdapter = selectedSurface.Adapter;
            }
            // Offered only when the selected adapter is not already primary and the context says
            // it can become primary.
            if (selectedAdapter != null && !DmCCAAContext_.IsAdapterPrimary(selectedAdapter) && DmCCAAContext_.CanBePrimary(selectedAdapter))
            {
                returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuPrimary.Text);
                returnedMenu.Click += new EventHandler(MenuItemOnClick);
                returnedMenu.Tag = Activity.PRIMARY_SURFACE_NAME;
            }
            return returnedMenu;
        }

        /// <summary>
        /// Returns either a single Create item or a Display Group submenu. A null return leaves the
        /// entry out of the desktop menu.
        /// </summary>
        private ToolStripDropDownItem ShowDisplayGroupSurfaceMenuItem(Surface surface)
        {
            ToolStripDropDownItem returnedMenu = null;

            // The create, arrange and enable or disable group entries are built only when
            // mixed-mode display groups are not supported.
            if (!DmCCAAContext_.MixedModeSlsSupported())
            {
                SurfacesArranger currentArranger = ContentPanel_.Canvas as SurfacesArranger;
                Surface selectedSurface = currentArranger.SelectedSurface;

                if (selectedSurface != null)
                {
                    SGraphicsAdapter selectedAdapter = selectedSurface.Adapter;
                    if (IsSLSGridCanBeCreated(selectedAdapter)) //SLSGrid capable
                    {
                        // A negative map index means no group exists yet, so only Create is
                        // offered; otherwise the submenu manages the existing group and also
                        // offers creating another.
                        if (selectedAdapter.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex.Current < 0) //SLS Map is not created
                        {
                            // Create goes through MenuItemOnClick, which may open the dashboard
                            // view instead of the local activity.
                            returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuCreateDG.Text);
                            returnedMenu.Click += new EventHandler(MenuItemOnClick);
                            returnedMenu.Tag = Activity.CREATE_DISPLAY_GROUP_SURFACE_NAME;
                        }
                        else
                        {
                            returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuDisplayGroup.Text);
                            // Reading DropDown gives the item its submenu. That submenu's opacity
                            // is set to match the parent menu.
                            ToolStripDropDown innerMenu = returnedMenu.DropDown;
                            innerMenu.Opacity = MenuOpacity;
                            // An active group gets arrange, optional bezel compensation and
                            // disable. An inactive group gets only enable. Create is appended in
                            // both cases.
                            if (selectedAdapter.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current == true) // SLS Map is active
                            {
                                var returnedInnerMenu = new ToolStripMenuItem(StringHolder_.lblMenuArrangeDG.Text);
                                returnedInnerMenu.Click += new EventHandler(MenuItemOnClick);
                                innerMenu.Items.Add(returnedInnerMenu);
                                returnedInnerMenu.Tag = Activity.ARRANGE_DISPLAY_GROUP_SURFACE_NAME;
                                // Bezel compensation needs an OS newer than the Vista level named
                                // here and bezel support on the adapter.
                                if (((int)Utilities.OSVersion > (int)OSType.VistaNtbasedNoDwmNoDpi)
                                    && DmCCAAContext_.GetBezelSupport(selectedAdapter))
                                {
                                    // The entry is hidden only when compensation is Single and
                                    // bezel modes are already listed.
                                    if (selectedAdapter.DisplaysManagerInfo.SLSMapInfo.CompensationType.Current !=
                                            CompensationType.Single
                                        || selectedAdapter.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count ==
                                            0)
                                    {
                                        // The label depends on whether bezel modes exist:
                                        // configure them, or add them.
                                        string text = DmCCAAContext_.BezelModesExist(selectedAdapter)
                                                          ? StringHolder_.lblMenuConfigureBezelCompensationDG.Text
                                                          : StringHolder_.lblMenuAddBezelCompensationDG.Text;
                                        ToolStripMenuItem returnedInnerMenu2 = new ToolStripMenuItem(text);
                                        returnedInnerMenu2.Click += new EventHandler(MenuItemOnClick);
                                        innerMenu.Items.Add(returnedInnerMenu2);
                                        returnedInnerMenu2.Tag = Activity.CONFIGURE_BEZEL_COMPENSATION;
                                    }
                                }
                                ToolStripMenuItem returnedInnerMenu3 = new ToolStripMenuItem(StringHolder_.lblMenuDisableDG.Text);
                                returnedInnerMenu3.Click += new EventHandler(MenuItemOnClick);
                                innerMenu.Items.Add(returnedInnerMenu3);
                                returnedInnerMenu3.Tag = Activity.DISABLE_DISPLAY_GROUP_SURFACE_NAME;
                            }
                            else
                            {
                                var returnedInnerMenu = new ToolStripMenuItem(StringHolder_.lblMenuEnableDG.Text);
                                returnedInnerMenu.Click += new EventHandler(MenuItemOnClick);
                                innerMenu.Items.Add(returnedInnerMenu);
                                returnedInnerMenu.Tag = Activity.ENABLE_DISPLAY_GROUP_SURFACE_NAME;


                            }
                            // Create goes last, after the entries that manage the existing group.
                            var returnedInnerMenu1 = new ToolStripMenuItem(StringHolder_.lblMenuCreateDG.Text);
                            returnedInnerMenu1.Click += new EventHandler(MenuItemOnClick);
                            innerMenu.Items.Add(returnedInnerMenu1);
                            returnedInnerMenu1.Tag = Activity.CREATE_DISPLAY_GROUP_SURFACE_NAME;
                        }
                    }
                }
            }
            return returnedMenu;
        }

        /// <summary>
        /// True only when the adapter's BDF has at least one capable grid and the context reports
        /// its map as group-capable.
        /// </summary>
        private bool IsSLSGridCanBeCreated(SGraphicsAdapter sGraphicsAdapter)
        {
            bool isCreationAbility = false;
            // The capable grid list is looked up by the adapter's BDF. The context's map check
            // runs only when that list is not empty.
            ReadOnlyCollection<XY> possibleGridList = DmCCAAContext_.GetCapableGridList(sGraphicsAdapter.BDF);
            if (possibleGridList.Count > 0)
            {
                if (DmCCAAContext_.IsTheMapSLSCapable(sGraphicsAdapter))
                {
                    isCreationAbility = true;
                }
            }
            return isCreationAbility;
        }
        /// <summary>
        /// True when list B is a subset of list A; an empty B always gives true.
        /// </summary>
        private bool IsTheMapInthePosisbleGrid(List<DisplayIDInfo> displayIDListA, List<DisplayIDInfo> displayIDListB)
        {
            // Example: A = {1,2,3} and B = {2,3} gives true, while B = {2,4} gives false when it
            // reaches 4. A B longer than A gives false without any items being compared.
            // Membership uses List.Contains, so the equality of DisplayIDInfo decides what
            // matches.
            bool retVal = false;

            if (displayIDListA.Count >= displayIDListB.Count)
            {
                retVal = true;

                foreach (DisplayIDInfo displayID in displayIDListB)
                {
                    if (!displayIDListA.Contains(displayID))
                    {
                        retVal = false;
                        break;
                    }
                }
            }

            return retVal;
        }

        private ToolStripDropDownItem ShowRotateSurfaceMenuItem(Surface surface)
        {
            // Every branch below assigns this, so the initial value never decides the result.
            bool enableRotationItem = true;
            Usability usabilityMask;

            // Active vendor-specific adapters use the display-manager rotation mask and are not
            // rotatable while their device is not connected; all others need both the GDI and the
            // display-manager rotation masks.
            if (surface.Adapter.PRIRETIASpecific && ((SAdapter)surface.Adapter).Active)
            {
                // The mask is used only for its VisibleToPRIRETIA flag, together with the
                // device-connected state.
                usabilityMask = surface.Adapter.UsabilityDisplaysManagerRotation;

                if (usabilityMask.VisibleToPRIRETIA && !surface.Adapter.DisplaysManagerInfo.OnDeviceNotConnected)
                {
                    enableRotationItem = true;
                }
                else
                {
                    enableRotationItem = false;
                }
            }
            else
            {
                usabilityMask = surface.Adapter.UsabilityGDIRotation;
                // Both the GDI and the display-manager masks must be visible. If either one is
                // hidden, the Rotate entry is left out.
                enableRotationItem = usabilityMask.VisibleToPRIRETIA && surface.Adapter.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA;
            }
            if (!enableRotationItem)
            {
                return null;
            }

            List<Angle> supportedAngleList = null;
            // The angles come from the arranger's selected surface, not from the surface argument.
            GetSupportedRotations(ref supportedAngleList);
            // With one angle or none there is nothing to rotate to, so the submenu is left out.
            if (supportedAngleList.Count <= 1)
            {
                return null;
            }

            // Each angle that some mode allows becomes an entry. The labels map 0, 90, 180 and 270
            // to landscape, portrait, landscape flipped and portrait flipped.
            ToolStripDropDownItem returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuRotate.Text);
            ToolStripDropDown innerMenu = returnedMenu.DropDown;
            innerMenu.Opacity = MenuOpacity;
            SurfacesArranger currentArranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface selectedSurface = currentArranger.SelectedSurface;

            if (supportedAngleList.Contains(Angle.angle0))
            {
                var menuItemRotate0 = new ToolStripMenuItem(StringHolder_.lblMenuRotateLandscape.Text);
                menuItemRotate0.Click += new EventHandler(MenuItemOnClick);
                menuItemRotate0.Tag = Activity.ROTATE_SURFACE_NAME_0;
                // The current orientation stays listed but disabled.
                menuItemRotate0.Enabled = (selectedSurface.Orientation != Angle.angle0);
                innerMenu.Items.Add(menuItemRotate0);
            }
            if (supportedAngleList.Contains(Angle.angle90))
            {
                var menuItemRotate90 = new ToolStripMenuItem(StringHolder_.lblMenuRotatePortrait.Text);
                menuItemRotate90.Click += new EventHandler(MenuItemOnClick);
                menuItemRotate90.Tag = Activity.ROTATE_SURFACE_NAME_90;
                menuItemRotate90.Enabled = (selectedSurface.Orientation != Angle.angle90);
                innerMenu.Items.Add(menuItemRotate90);
            }
            if (supportedAngleList.Contains(Angle.angle180))
            {
                var menuItemRotate180 = new ToolStripMenuItem(StringHolder_.lblMenuRotateLandscapeFlipped.Text);
                menuItemRotate180.Click += new EventHandler(MenuItemOnClick);
                menuItemRotate180.Tag = Activity.ROTATE_SURFACE_NAME_180;
                menuItemRotate180.Enabled = (selectedSurface.Orientation != Angle.angle180);
                innerMenu.Items.Add(menuItemRotate180);
            }
            if (supportedAngleList.Contains(Angle.angle270))
            {
                var menuItemRotate270 = new ToolStripMenuItem(StringHolder_.lblMenuRotatePortraitFlipped.Text);
                menuItemRotate270.Click += new EventHandler(MenuItemOnClick);
                menuItemRotate270.Tag = Activity.ROTATE_SURFACE_NAME_270;
                menuItemRotate270.Enabled = (selectedSurface.Orientation != Angle.angle270);
                innerMenu.Items.Add(menuItemRotate270);
            }

            return returnedMenu;
        }

        /// <summary>
        /// Needs more than one desktop and the context's swap support for the selected surface.
        /// SwapSupported logs an error and returns false when nothing is selected.
        /// </summary>
        private ToolStripDropDownItem ShowSwapSurfaceMenuItem(Surface surface)
        {
            ToolStripDropDownItem returnedMenu = null;
            if (ContentPanel_.Canvas.Controls.Count > 1 && SwapSupported())
            {
                returnedMenu = GetSwapMenu();

            }
            return returnedMenu;
        }

        /// <summary>
        /// Builds the swap-with-settings item, which selects the swap activity created with the
        /// false flag.
        /// </summary>
        private ToolStripDropDownItem GetSwapMenu()
        {
            ToolStripDropDownItem returnedMenu = null;
            returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuSwap.Text);
            returnedMenu.Click += new EventHandler(MenuItemOnClick);
            returnedMenu.Tag = Activity.SWAP_SURFACE_WITH_SETTINGS_NAME;
            return returnedMenu;
        }
        /// <summary>
        /// True only for an extended selected surface whose adapter reports the maintain-order swap
        /// usability as visible. It logs an error when nothing is selected.
        /// </summary>
        private bool SwapDisplaysOrderSupported()
        {
            bool retVal = false;
            SurfacesArranger currentArranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface selectedSurface = currentArranger.SelectedSurface;
            if (selectedSurface != null)
            {
                if (selectedSurface.Mannerism == Mannerism.Extended)
                {
                    SGraphicsAdapter selectedAdapter = selectedSurface.Adapter;
                    retVal = selectedAdapter.DisplaysManagerInfo.UsabilitySwapDeviceMaintainOrder.VisibleToPRIRETIA;
                }
            }
            else
            {
                LogMessages.LogError("No selected surface");
            }
            return retVal;
        }
        private bool SwapSupported()
        {
            bool retVal = false;
            SurfacesArranger currentArranger = ContentPanel_.Canvas as SurfacesArranger;
            Surface selectedSurface = currentArranger.SelectedSurface;
            if (selectedSurface != null)
            {
                retVal = DmCCAAContext_.SwapSupported(selectedSurface.Adapter);
            }
            else
            {
                LogMessages.LogError("No selected surface");
            }
            return retVal;
        }

        /// <summary>
        /// Identify all, like disable desktop, needs more than one control on the canvas.
        /// </summary>
        private ToolStripDropDownItem ShowIdentifyAllMenuItem(Surface surface)
        {
            ToolStripMenuItem returnedMenu = null;
            if (ContentPanel_.Canvas.Controls.Count > 1)
            {
                returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuIdentifyAll.Text);
                returnedMenu.Click += new EventHandler(MenuItemOnClick);
                returnedMenu.Tag = Activity.IDENTIFY_ALL_DESKTOPS;
            }
            return returnedMenu;
        }
        /// <summary>
        /// Built without conditions, so every desktop menu has at least this entry.
        /// </summary>
        private ToolStripDropDownItem ShowIdentifyDesktopMenuItem(Surface surface)
        {
            ToolStripMenuItem returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuIdentifyDesktop.Text);
            returnedMenu.Click += new EventHandler(MenuItemOnClick);
            returnedMenu.Tag = Activity.IDENTIFY_DESKTOP;
            return returnedMenu;

        }

        /// <summary>
        /// For an enabled display, disable needs more than one desktop and the context's approval.
        /// For an available display, the item is created with no check at all.
        /// </summary>
        private ToolStripDropDownItem ShowDisableDisplayMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = null;
            if (!display.Available)
            {
                if (ContentPanel_.Canvas.Controls.Count > 1)
                {
                    if (DmCCAAContext_.IsDisplayCandidateForDisable(display.DisplayInfo))
                    {
                        returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuDisableDisplay.Text);
                        returnedMenu.Click += new EventHandler(MenuItemOnClick);
                        returnedMenu.Tag = Activity.DISABLE_DISPLAY_NAME;
                    }
                }
            }
            else
            {
                returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuDisableDisplay.Text);
                returnedMenu.Click += new EventHandler(MenuItemOnClick);
                returnedMenu.Tag = Activity.DISABLE_DISPLAY_NAME;

            }
            return returnedMenu;
        }

        /// <summary>
        /// Only displays whose adapter is in cloned manner get an unclone entry.
        /// </summary>
        private ToolStripDropDownItem ShowUncloneDisplayMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = null;
            SAdapter adapterForDisplay = DmCCAAContext_.GetAdapterForEnabledDisplay(display.DisplayInfo);
            SGraphicsAdapter gfxAdapterForDisplay = adapterForDisplay as SGraphicsAdapter;
            if (DmCCAAContext_.GetManner(gfxAdapterForDisplay) == Mannerism.Cloned)
            {
                returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuUnclone.Text);
                returnedMenu.Click += new EventHandler(MenuItemOnClick);
                returnedMenu.Tag = Activity.UNCLONE_DISPLAY_NAME;
            }
            return returnedMenu;
        }

        /// <summary>
        /// Built without conditions. CreateGhostDisplayMenu disables it after it is returned.
        /// </summary>
        private ToolStripDropDownItem ShowIdentifyAllDisplayMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = null;
            returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuIdentifyAll.Text);
            returnedMenu.Click += new EventHandler(MenuItemOnClick);
            returnedMenu.Tag = Activity.IDENTIFY_ALL_DESKTOPS;
            return returnedMenu;
        }
        /// <summary>
        /// Offered only for enabled displays whose adapter is found. Display-group mode always
        /// creates the item. Otherwise the item appears only when the context allows a change from
        /// cloned to extended, and it is then enabled.
        /// </summary>
        private ToolStripDropDownItem ShowMannerChangeToExtendMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = null;
            if (!display.Available)
            {
                SGraphicsAdapter gfxAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(display.DisplayInfo);
                if (gfxAdapter != null)
                {
                    bool createMenuItem = false;
                    bool enabledNow = true;
                    if (DmCCAAContext_.GetManner(gfxAdapter) == Mannerism.DispMgrMHwsSLSMode)
                    {
                        createMenuItem = true;
                        // In display-group mode the item is always created but is disabled once
                        // the matching message has been dismissed.
                        if (IsEducationalMessageDismissed(
                        EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_EXTENDED))
                        {
                            enabledNow = false;
                        }
                    }
                    else if (DmCCAAContext_.CanChangeMannerFromClonedToExtended(display.DisplayInfo))
                    {
                        createMenuItem = true;
                    }

                    if (createMenuItem)
                    {
                        returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuExtend.Text);
                        returnedMenu.Click += new EventHandler(MenuItemOnClick);
                        returnedMenu.Tag = Activity.MANNER_CHANGE_CLONED_TO_EXTENDED;
                        returnedMenu.Enabled = enabledNow;

                    }
                }
            }
            return returnedMenu;
        }

        /// <summary>
        /// Identify applies only to enabled displays; available ones get no item.
        /// </summary>
        private ToolStripDropDownItem ShowIdesntifyDisplayMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = null;
            if (!display.Available)
            {
                returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuIdentifyDisplay.Text);
                returnedMenu.Click += new EventHandler(MenuItemOnClick);
                returnedMenu.Tag = Activity.IDENTIFY_DISPLAY_NAME;
            }
            return returnedMenu;
        }

        /// <summary>
        /// Returns whether the Clone item should appear and, through showDisabled, whether it is
        /// greyed. The checks run in order: display-group mode, a single active adapter on the GPU,
        /// an extended primary adapter, then the clone candidates. The first blocking reason picks
        /// the educational message.
        /// </summary>
        private bool CheckConditionsForMannerChangeToCloneMenu(Display display, out bool showDisabled)
        {
            showDisabled = false;
            bool returnedValue = true;
            if (display.Available)
            {
                returnedValue = false;
            }
            else
            {
                SGraphicsAdapter gfxAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(display.DisplayInfo);
                // With fewer than two desktops the item is hidden outright, with no educational
                // message.
                if (ContentPanel_.Canvas.Controls.Count < 2)
                {
                    returnedValue = false;
                }
                else
                    if (gfxAdapter != null)
                    {
                        // NONE means nothing blocks cloning, so showDisabled stays false and the
                        // item stays enabled.
                        EducationalDismissableMessage.EducationalMessageId educationalId = EducationalDismissableMessage.EducationalMessageId.NONE;
                        // Display-group mode blocks cloning except on the platform flagged by
                        // isPXAIPlatform.
                        if (DmCCAAContext_.GetManner(gfxAdapter) == Mannerism.DispMgrMHwsSLSMode && !isPXAIPlatform)
                        {
                            educationalId = EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_CLONED;
                        }
                        else
                            if (DmCCAAContext_.GetActiveAdaptersForGPU(display.DisplayInfo).Count == 1)
                            {
                                educationalId = EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_SINGLE_TO_CLONE;
                            }
                            else
                                if (DmCCAAContext_.IsAdapterPrimary(gfxAdapter) && DmCCAAContext_.GetManner(gfxAdapter) == Mannerism.Extended)
                                {
                                    educationalId = EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_FROM_EXTENDED_PRIMARY_TO_CLONED;
                                }
                                else
                                {
                                    bool retVal = true;
                                    // The flag is an out value from the context, read only in the
                                    // two empty-list checks below.
                                    var adaptersForClone = DmCCAAContext_.GetCandidatesForMannerChangeToCloned(display.DisplayInfo, out retVal);
                                    // No candidates with the flag still true means every candidate
                                    // is in a display group, which has its own message; no
                                    // candidates with the flag false hides the item.
                                    if (adaptersForClone.Count == 0 && retVal != false)
                                    {
                                        educationalId = EducationalDismissableMessage.EducationalMessageId.MESSAGE_CANT_GO_TO_CLONED_ALL_SLS;
                                    }
                                    else
                                        if (adaptersForClone.Count == 0)
                                        {
                                            returnedValue = false;
                                        }
                                }
                        // A blocking reason keeps the item visible; it is disabled only after its
                        // message has been dismissed.
                        if (educationalId != EducationalDismissableMessage.EducationalMessageId.NONE
                            && IsEducationalMessageDismissed(educationalId))
                        {
                            showDisabled = true;

                        }
                    }
                    else
                    {
                        // Without an adapter the item still shows and is enabled, because
                        // returnedValue stays true and showDisabled stays false.
                        LogMessages.LogError("ChackConditionsForMannerChangeToCloneMneu no adapter");
                    }
            }
            return returnedValue;
        }

        /// <summary>
        /// The out value is showDisabled, so the item is enabled exactly when it is false.
        /// </summary>
        private ToolStripDropDownItem ShowMannerChangeToClonedMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = null;
            bool educationShowItem = true;
            bool shouldShow = CheckConditionsForMannerChangeToCloneMenu(display, out educationShowItem);
            if (shouldShow)
            {
                returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuClone.Text);
                returnedMenu.Click += new EventHandler(MenuItemOnClick);
                returnedMenu.Tag = Activity.MANNER_CHANGE_TO_CLONED;
                returnedMenu.Enabled = !educationShowItem;
            }
            return returnedMenu;
        }

        /// <summary>
        /// Set preferred appears when the display can be preferred and is not already preferred.
        /// </summary>
        private ToolStripDropDownItem ShowSetPreferedDisplayMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = null;
            if (DmCCAAContext_.CanBePrefered(display.DisplayInfo) && !DmCCAAContext_.IsPrefered(display.DisplayInfo))
            {
                returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuSetPreferedDisplay.Text);
                returnedMenu.Click += new EventHandler(MenuItemOnClick);
                returnedMenu.Tag = Activity.SET_PREFERED_DISPLAY_NAME;
            }
            return returnedMenu;
        }

        /// <summary>
        /// Returns null to hide Clone entirely. Otherwise it returns an item that is disabled only
        /// when a prior build marked it grey and HasCloneBeenClicked is also set on the tag.
        /// </summary>
        private ToolStripDropDownItem ShowCloneDisplayMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuClone.Text);
            returnedMenu.Click += new EventHandler(MenuItemOnClick);
            returnedMenu.Tag = Activity.CLONE_DISPLAY_NAME;

            // The tag caches grey-out state between menu builds; the palette refresh after a caste
            // change clears it.
            DisplayApplicationsInfo displayInfo = (DisplayApplicationsInfo)display.Tag;
            // A display without a tag gets a fresh info object. It is stored on the display only
            // when the candidate check below runs and does not hide the item.
            if (displayInfo == null)
            {
                displayInfo = new DisplayApplicationsInfo();
            }

            //If we've already done a check and it's greyed out, don't do the check again.
            if (displayInfo.GreyOutClone == true && displayInfo.HasCloneBeenClicked == true)
            {
                returnedMenu.Enabled = false;
            }
            else
            {
                bool isAbleToClone = false;
                bool customerGuessMessage = true;
                List<SGraphicsAdapter> cloneCandidates = null;

                // The out flag from the context is used only in the decision to hide the item.
                cloneCandidates = DmCCAAContext_.GetCloneSurfaceCandidates(display.DisplayInfo, out customerGuessMessage);
                // The item is hidden entirely when there are no candidates, no message to show,
                // and every active adapter is on this display's GPU.
                if (cloneCandidates.Count == 0 &&
                    customerGuessMessage == false &&
                    DmCCAAContext_.GetActiveAdapters().Count ==
                    DmCCAAContext_.GetActiveAdaptersForGPU(display.DisplayInfo).Count)
                {
                    return null;
                }


                if (cloneCandidates.Count > 0)
                {
                    isAbleToClone = true;
                }

                if (!isAbleToClone)
                {
                    // GreyOutClone is only ever set here, never cleared, until the tag itself is
                    // reset.
                    displayInfo.GreyOutClone = true;
                }
                display.Tag = displayInfo; //Save greyed out status all the time.
            }
            return returnedMenu;
        }

        /// <summary>
        /// Always returns an item. It is disabled only when extend looks impossible now and the
        /// extend activity has already run once for this display, which set HasExtendBeenClicked.
        /// </summary>
        private ToolStripDropDownItem ShowExtendDisplayMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuExtend.Text);
            returnedMenu.Click += new EventHandler(MenuItemOnClick);
            returnedMenu.Tag = Activity.EXTEND_DISPLAY_NAME;

            DisplayApplicationsInfo displayInfo = (DisplayApplicationsInfo)display.Tag;
            // Unlike clone, a new tag is stored right away, so the flags set below are kept on the
            // display.
            if (display.Tag == null)
            {
                displayInfo = new DisplayApplicationsInfo();
                display.Tag = displayInfo;
            }

            bool customerGuessMessage = false;

            // Reset on every build, unlike clone, so the extend state always reflects the current
            // candidates.
            displayInfo.GreyOutExtend = false;
            // This is the same context call the extend activity makes in Start, so the menu's
            // grey-out matches what the activity would find.
            List<DisplayInfo> disableableDisplays = DmCCAAContext_.GetCandidatesForDisablingWhenExtend(display.DisplayInfo, out customerGuessMessage);

            if (disableableDisplays.Count == 0)
            {
                // Without displays that could be disabled, extend is greyed out if a message
                // applies or extend is not available.
                if (customerGuessMessage || !DmCCAAContext_.IsExtendAvailable(display.DisplayInfo))
                {
                    displayInfo.GreyOutExtend = true;
                }
            }

            // Greyed-out extend is disabled only after it has been clicked once; before that it
            // stays clickable.
            if (displayInfo.GreyOutExtend && displayInfo.HasExtendBeenClicked)
            {
                returnedMenu.Enabled = false;
            }

            return returnedMenu;
        }

        /// <summary>
        /// The check uses the palette's selected display, not the display argument. With no
        /// selection the error is logged and no item is added.
        /// </summary>
        private ToolStripDropDownItem ShowReplaceDisplayMenuItem(Display display)
        {
            ToolStripMenuItem returnedMenu = null;
            Display selectedDisplay = DisplaysPalette_.SelectedItem;
            if (selectedDisplay != null)
            {
                if (ReplaceAllowed(selectedDisplay))
                {
                    returnedMenu = new ToolStripMenuItem(StringHolder_.lblMenuReplace.Text);
                    returnedMenu.Click += new EventHandler(MenuItemOnClick);
                    returnedMenu.Tag = Activity.REPLACE_DISPLAY_NAME;
                }
            }
            else
            {
                LogMessages.LogError("No selected display");
            }
            return returnedMenu;
        }

        /// <summary>
        /// True when the context lists at least one replace candidate for the display.
        /// </summary>
        private bool ReplaceAllowed(Display display)
        {
            bool successfulReplace = false;
            List<DisplayInfo> successfullyDisabled = DmCCAAContext_.GetReplaceCandidates(display.DisplayInfo);
            if (successfullyDisabled.Count > 0)
            {
                successfulReplace = true;
            }
            return successfulReplace;
        }

        /// <summary>
        /// A mode counts only if it differs from the current mode in exactly one of four groups:
        /// resolution, colour depth, refresh rate or mode flag, orientation. Those modes'
        /// orientations, without duplicates, are the supported angles; the current mode differs in
        /// nothing and adds no angle by itself.
        /// </summary>
        private void GetSupportedRotations(ref List<Angle> supportedAngleList)
        {
            // A new list is assigned before any check, so the caller always gets a list. It stays
            // empty when there is no arranger or no selection.
            supportedAngleList = new List<Angle>();
            SurfacesArranger currentArranger = ContentPanel_.Canvas as SurfacesArranger;
            if (currentArranger != null)
            {
                Surface selectedSurface = currentArranger.SelectedSurface;
                if (selectedSurface != null)
                {
                    SGraphicsAdapter surfaceAdapter = selectedSurface.Adapter;
                    ModeInfo adapterCurrentMode = surfaceAdapter.DisplaysManagerInfo.Mode.Control.Current;
                    ReadOnlyCollection<ModeInfo> adapterModeList = surfaceAdapter.DisplaysManagerInfo.GetModeList();

                    // The counter is reset at the end of each pass, so every mode is scored on its
                    // own.
                    int diffCounter = 0;
                    List<ModeInfo> enabledModeList = new List<ModeInfo>();
                    for (int inx = 0; inx < adapterModeList.Count; inx++)
                    {
                        var currentMode = adapterModeList[inx];
                        // Resolution counts as one group whether X, Y or both differ.
                        if (adapterCurrentMode.XRes != currentMode.XRes || adapterCurrentMode.YRes != currentMode.YRes)
                        {
                            diffCounter++;
                        }


                        if (adapterCurrentMode.ColourDepth != currentMode.ColourDepth)
                        {
                            diffCounter++;
                        }

                        // Refresh rate and mode flag together form a single group, so a mode
                        // differing in both still adds only one.
                        if (adapterCurrentMode.RefreshRate != currentMode.RefreshRate ||
                            adapterCurrentMode.ModeFlag != currentMode.ModeFlag)
                        {
                            diffCounter++;
                        }

                        // Example: with a current mode of 1920 by 1080 at 60 Hz in landscape, the
                        // same mode rotated to 90 scores 1 and adds angle90. A rotated mode at 75
                        // Hz scores 2 and adds nothing.
                        if (adapterCurrentMode.Orientation != currentMode.Orientation)
                        {
                            diffCounter++;
                        }

                        // Example: a mode equal to the current one except that it is turned 90
                        // degrees counts once and adds angle90; if the resolution also changes it
                        // counts twice and is left out.
                        if (diffCounter == 1)
                        {
                            enabledModeList.Add(currentMode);
                        }
                        diffCounter = 0;
                    }

                    // Angles are added in mode-list order without duplicates. The submenu order
                    // still follows the fixed checks in ShowRotateSurfaceMenuItem.
                    for (int inx = 0; inx < enabledModeList.Count; inx++)
                    {
                        if (!supportedAngleList.Contains(enabledModeList[inx].Orientation))
                        {
                            supportedAngleList.Add(enabledModeList[inx].Orientation);
                        }
                    }
                }
            }
        }

        #endregion

        #region MEMBERS

        /// <summary>
        /// Null while idle. InvokeActivity sets it and ControllingActivity__OnFinished clears it.
        /// Menus, hover handlers, the Abort button and the caste-change handler all check it.
        /// </summary>
        private Activity ControllingActivity_;
        /// <summary>
        /// Built once in the constructor and only read afterwards. Its keys are the Activity name
        /// constants that menu items carry in their Tag.
        /// </summary>
        private Dictionary<string, Activity> Activities_;
        /// <summary>
        /// Shared opacity for every menu and submenu built here.
        /// </summary>
        private static double MenuOpacity = 0.9f;

        /// <summary>
        /// A typed view of ContentPanel_.Canvas, used by the arranger subscriptions, hover
        /// handlers, refresh calls and position handling.
        /// </summary>
        private SurfacesArranger SurfacesArranger
        {
            get
            {
                // Accessing this property throws when the canvas is missing or not a
                // SurfacesArranger; callers that must not throw check the canvas type first.
                if (ContentPanel_.Canvas == null)
                {
                    LogMessages.ReportErrorAndThrowException("No SurfaceArranger");
                    return null;
                }
                if (!(ContentPanel_.Canvas is SurfacesArranger))
                {
                    LogMessages.ReportErrorAndThrowException("Unexpected Canvas type");

                }
                return ContentPanel_.Canvas as SurfacesArranger;
            }
        }

        #endregion
    }
}
