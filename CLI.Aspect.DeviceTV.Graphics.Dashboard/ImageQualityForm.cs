/*
 * Hosts the TV image-quality settings of an SDeviceTV aspect: a flicker-removal track bar and
 * composite and S-Video sharpness drop-downs, plus contrast and saturation track bars that stay
 * visible only when the aspect reports a null driver. Show binds the control to a tree page's
 * aspect, fills the lists, subscribes to the aspect's ValueChanges and calls PopulateUI. Hide and
 * Dispose both go through Reset, which unsubscribes and drops every reference. A user edit sets a
 * Requested value on the cached aspect and pushes the whole aspect through IAspect.Put. An
 * incoming change replaces the cache only when it is newer, and repaints the controls unless a
 * track-bar drag is in progress.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.ResourceManagement.Foundation.Private;

    /// <summary>
    /// Class that creates an Image Quality form
    /// </summary>
    internal sealed class ImageQualityForm
        : UserControl
        , IDBPageForm
    {
        #region Private Constants

        /// <summary>
        /// Used as the object name in every ObjectDisposedException thrown here and as the
        /// control's Name, so the two always match.
        /// </summary>
        private const string FORM_NAME = "ImageQualityForm";

        #endregion Private Constants

        #region Private Fields

        /// <summary>
        /// Cached copy of the aspect being edited. Every setter writes into it before Put, and
        /// AspectValueChanges swaps it for a newer copy. Null before Show, after Reset, or when the
        /// node's aspect is not an SDeviceTV; the write paths then do nothing.
        /// </summary>
        private SDeviceTV sDeviceTV;

        /// <summary>
        /// The aspect node associated with this form
        /// </summary>
        private IDBAspect iDBAspect;
        /// <summary>
        /// True while subscribed to the aspect's ValueChanges. It guards Show against subscribing
        /// twice and lets Reset unsubscribe only when a subscription exists.
        /// </summary>
        private bool showing;
        /// <summary>
        /// Throttle for AdjustmentChanged. It is true when a value may be pushed; a push clears it,
        /// and AspectValueChanges sets it again once a newer aspect arrives with the display
        /// enabled. Starts true so the first change is sent.
        /// </summary>
        private bool notified;
        /// <summary>
        /// True between the start of a drag or key adjustment and its final AdjustmentSet. While it
        /// is set, AspectValueChanges still caches the newer aspect but skips PopulateUI, so the
        /// track bar is not moved under the user.
        /// </summary>
        private bool changingValues;
        /// <summary>
        /// Set once by Dispose. The public entry points and the change handlers check it and throw
        /// ObjectDisposedException instead of touching released controls.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Built once in the constructor, so EnableAspectNotification adds and removes the same
        /// delegate instance on each aspect.
        /// </summary>
        private readonly NotifyCCAA tvNotifyAspectValueChanges;

        /// <summary>
        /// Copied from the aspect in Show and kept when the aspect is null. It selects which
        /// PopulateUI branch runs and whether Show requires an enabled display before populating.
        /// </summary>
        private bool nullDriver;
        /// <summary>
        /// Receives the Default_Button_IsEnabled result from AtDefault. Replaced on each Show and
        /// cleared by Reset, after which AtDefault skips it.
        /// </summary>
        private DBPageWinformHostViewModel myViewModel_;

        private PictureBox pictureBoxSDTV;
        private GroupBox groupBoxTVImageQuality;
        private Label lblContrast;
        private Label lblSaturation;
        private Label lblFlickerRemoval;
        private TrackBar trackBarContrast;
        private TrackBar trackBarSaturation;
        private TrackBar trackBarFlickerRemoval;
        private Label lblCompositeSharp;
        private ComboBox comboBoxCompositeSharp;
        private Label lblSVideoSharp;
        private ComboBox comboBoxSVideoSharp;
        private Label lblDotCrawl;
        private ComboBox comboBoxDotCrawl;
        private Label lblContrastMinus;
        private Label lblContrastPlus;
        private Label lblFlickerRemovalMinus;
        private Label lblSaturationMinus;
        private Label lblFlickerRemovalPlus;
        private Label lblSaturationPlus;
        private Container components;

        #endregion Private Fields

        #region Ctor

        /// <summary>
        /// Constructor
        /// </summary>
        internal ImageQualityForm(
            DB_DeviceTVControlArgs args,
            DBPageWinformHostViewModel _viewModel)
        {
            // The node's aspect is read right below, so a missing argument or missing fields are
            // logged and rejected before any state is set.
            if (args == null || args.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new
                    ArgumentNullException("Null Parameters: ");
            }

            // Controls must exist before resources are applied to them and before InitEvents
            // attaches handlers.
            this.InitializeComponent();

            ResourceManager.ApplyResources(this);

            this.iDBAspect = args.iDBAspect;
            // The cast yields null for an aspect of another type. Every later use of sDeviceTV
            // allows for that except PopulateUI, whose own catch logs the resulting exception.
            this.sDeviceTV = this.iDBAspect.SAspect as SDeviceTV;
            this.showing = false;
            // Starts as true so that the first AdjustmentChanged call can push a value before any
            // aspect notification has arrived.
            this.notified = true;
            this.changingValues = false;
            this.disposed = false;
            this.myViewModel_ = _viewModel;

            this.InitEvents();

            // The control starts hidden and unsubscribed; it subscribes to aspect changes only
            // when Show(IDBTreePage) runs.
            this.tvNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
            Hide();
        }

        #endregion Ctor

        #region IDBPageForm Implementation

        /// <summary>
        /// Show this Form and populate it for display
        /// </summary>
        /// <param name="nodeToShow">node to Show</param>
        public void Show(IDBTreePage nodeToShow)
        {
            // Rebinds the control to whichever node is being shown, so one instance can serve
            // successive tree pages.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // The aspect, the cached SDeviceTV and the view model all come from the new node,
            // replacing any values kept from the constructor or an earlier Show.
            this.iDBAspect = nodeToShow.IDBAspect;
            this.sDeviceTV = this.iDBAspect.SAspect as SDeviceTV;
            this.myViewModel_ = (DBPageWinformHostViewModel)((DB_GraphicsAspectVMController)nodeToShow.IDBAspectViewModelController).Create();

            // The lists are rebuilt before PopulateUI because PopulateUI selects entries by index.
            // For example, a CompositeSharp.Requested of 2 can only be selected once the list
            // holds at least three entries.
            this.FillCompositeSharpness();
            this.FillSVideoSharpness();

            this.InitToolTips();

            var bmp = this.pictureBoxSDTV.Image as Bitmap;
            // Yellow pixels in the picture box bitmap become transparent before the control is
            // made visible.
            bmp.MakeTransparent(Color.Yellow);
            Show();

            // The showing flag prevents a second subscription when Show is called again without an
            // intervening Hide.
            if (!this.showing)
            {
                this.showing = true;
                this.EnableAspectNotification(this.showing, this.iDBAspect);
            }

            if (this.sDeviceTV != null)
            {
                this.nullDriver = this.sDeviceTV.NullDriver;
            }

            // A real driver is populated only when the device display state is Enabled; otherwise
            // the controls keep their previous contents. A null driver is populated
            // unconditionally.
            if (!this.nullDriver)
            {
                if (this.sDeviceTV != null && DevicePropertyState.Enabled == this.sDeviceTV.DeviceInfo.DisplayState)
                {
                    this.PopulateUI();
                }
            }
            else
            {
                this.PopulateUI();
            }
        }

        /// <summary>
        /// Show this Form and populate it for display
        /// </summary>
        /// <param name="nodeToShow">node to Show</param>
        /// <param name="nodeToHide">node to Hide</param>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            // Only nodeToShow is used; nodeToHide is accepted for the interface and ignored.
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            this.Show(nodeToShow);
        }

        /// <summary>
        /// Hide this Form and depopulate it for display
        /// </summary>
        /// <param name="nodeToHide">node to Hide</param>
        public void Hide(IDBTreePage nodeToHide)
        {
            // Hiding clears all bindings through Reset, so the next Show must supply a node again.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            this.Reset();
        }

        /// <summary>
        /// Hide this form and populate a new form for display
        /// </summary>
        /// <param name="nodeToHide">node to Hide</param>
        /// <param name="nodeToShow">node to Show</param>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            // The node being shown next is ignored; this only hides the current node.
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            this.Hide(nodeToHide);
        }

        /// <summary>
        /// Resets this Node to Factory defaults
        /// </summary>
        public void SetDefaults()
        {
            // Resets flicker removal, composite sharpness, S-Video sharpness and dot crawl to
            // their Default values and sends the aspect. Contrast and saturation are left as they
            // are.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                var driverAspect = this.sDeviceTV;
                if (driverAspect != null)
                {
                    // Notifications are switched off around this Put and switched back on after
                    // it.
                    this.EnableAspectNotification(false, this.iDBAspect);

                    // Only set defaults for stuff the user owns.
                    if (driverAspect.ImageQuality.Usability.Accessible != Privilege.Nobody)
                    {
                        driverAspect.ImageQuality.FlickerRemoval.Requested = this.sDeviceTV.ImageQuality.FlickerRemoval.Default;
                        driverAspect.ImageQuality.CompositeSharp.Requested = this.sDeviceTV.ImageQuality.CompositeSharp.Default;
                        driverAspect.ImageQuality.VideoSharp.Requested = this.sDeviceTV.ImageQuality.VideoSharp.Default;
                        driverAspect.ImageQuality.DotCrawl.Requested = this.sDeviceTV.ImageQuality.DotCrawl.Default;
                    }

                    // Put runs even when the user has no access and nothing was changed, which
                    // resends the current values.
                    driverAspect.IAspect.Put(driverAspect);
                    this.EnableAspectNotification(true, this.iDBAspect);
                }
                else
                {
                    LogMessages.LogError("Unable to set defaults for Adjustments page, SDeviceTV is null");
                }
            }
            catch (Exception exception)
            {
                // Any failure, including one from Put, is logged and not rethrown to the caller.
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Are we displaying reset defaults?
        /// </summary>
        /// <returns>whether or not to Show Defaults for this page</returns>
        public bool ShowDefault()
        {
            // The page always offers a reset-to-defaults action; whether the button is enabled is
            // decided separately by AtDefault.
            return true;
        }

        /// <summary>
        /// Reports whether the four user-owned settings equal their defaults, and enables the view
        /// model's Default button only when they do not. For example, if only FlickerRemoval
        /// differs, the result is false and Default_Button_IsEnabled becomes true. With no aspect,
        /// or with Usability.Accessible equal to Privilege.Nobody, the result stays true and the
        /// button is disabled.
        /// </summary>
        private bool AtDefault()
        {
            var defaults = true;

            if (this.sDeviceTV != null)
            {
                // Only check for defaults on stuff the user owns
                if (this.sDeviceTV.ImageQuality.Usability.Accessible != Privilege.Nobody)
                {
                    defaults =
                        this.sDeviceTV.ImageQuality.FlickerRemoval.AtDefault() &&
                        this.sDeviceTV.ImageQuality.CompositeSharp.AtDefault() &&
                        this.sDeviceTV.ImageQuality.VideoSharp.AtDefault() &&
                        this.sDeviceTV.ImageQuality.DotCrawl.AtDefault();
                }
            }

            if (this.myViewModel_ != null)
            {
                this.myViewModel_.Default_Button_IsEnabled = !defaults;
            }

            return defaults;
        }

        #endregion IDBPageForm Implementation

        /// <summary>
        /// Perform application-defined tasks associated with freeing, releasing,
        /// or resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        /// Flag specifying if this is also allowed to dispose of managed resources
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Setting the flag first makes a repeated Dispose call a no-op. The entry points that
            // check it then refuse further work.
            if (!this.disposed)
            {
                this.disposed = true;
                try
                {
                    if (disposing)
                    {
                        // Managed cleanup goes through Reset so the aspect subscription is removed
                        // and the control stops reacting to notifications. base.Dispose runs in
                        // the finally even if this part throws.
                        this.Reset();
                        if (this.components != null)
                        {
                            this.components.Dispose();
                            this.components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Reset the form to be ready for display or Hidden
        /// </summary>
        private void Reset()
        {
            // Hides the control and forgets the node, aspect and view model. The aspect reference
            // is saved first because the subscription must be removed from it after the field is
            // cleared.
            this.Hide();
            this.myViewModel_ = null;
            this.sDeviceTV = null;
            IDBAspect myIDBAspect = this.iDBAspect;
            this.iDBAspect = null;

            // Unsubscribes only if Show had subscribed; showing is cleared before the call so the
            // flag reflects the new state.
            if (this.showing)
            {
                this.showing = false;
                this.EnableAspectNotification(this.showing, myIDBAspect);
            }
        }

        /// <summary>
        /// Initialize form ToolTips
        /// </summary>
        private void InitToolTips()
        {
            // The tooltips are attached only when the shared string holder exists. It is read
            // again on every Show.
            var stringHolder = DB_DeviceTV.stringHolder;
            if (stringHolder != null)
            {
                DBUI.IDBForm.AddToolTip(this.trackBarContrast, stringHolder.GetContrastToolTip());
                DBUI.IDBForm.AddToolTip(this.trackBarSaturation, stringHolder.GetSaturationToolTip());
                DBUI.IDBForm.AddToolTip(this.trackBarFlickerRemoval, stringHolder.GetFlickerRemovalToolTip());
                DBUI.IDBForm.AddToolTip(this.comboBoxCompositeSharp, stringHolder.GetCompositeSharpToolTip());
                DBUI.IDBForm.AddToolTip(this.comboBoxSVideoSharp, stringHolder.GetSVideoSharpToolTip());
                DBUI.IDBForm.AddToolTip(this.comboBoxDotCrawl, stringHolder.GetDotCrawlToolTip());
            }
        }

        /// <summary>
        /// Fills the Composite Sharpness ComboBox with a list of predetermined values.
        /// </summary>
        private void FillCompositeSharpness()
        {
            // Rebuilds the composite list while keeping the selected index. If the saved index is
            // past the end of the new list, the assignment throws and the catch logs it.
            try
            {
                // Save the value before the Combobox is reloaded.
                var saveCompositeSharpnessValue = this.comboBoxCompositeSharp.SelectedIndex;
                // BeginUpdate suspends repainting while the items are replaced; EndUpdate below
                // resumes it.
                this.comboBoxCompositeSharp.BeginUpdate();
                this.comboBoxCompositeSharp.Items.Clear();

                ArrayList compositeSharpness = new ArrayList();
                this.GetCompositeSharpnessList(ref compositeSharpness);

                for (int comboSharpVariableIterator = 0; comboSharpVariableIterator < compositeSharpness.Count; comboSharpVariableIterator++)
                {
                    this.comboBoxCompositeSharp.Items.Add(compositeSharpness[comboSharpVariableIterator]);
                }

                this.comboBoxCompositeSharp.SelectedIndex = saveCompositeSharpnessValue;
                this.comboBoxCompositeSharp.EndUpdate();
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Fills the S-Video Sharpness ComboBox with a list of predetermined values.
        /// </summary>
        private void FillSVideoSharpness()
        {
            // Same rebuild as the composite list, with the four-entry S-Video list. Any exception
            // is caught and logged here.
            try
            {
                // Save the value before the Combobox is reloaded.
                var saveSVideoSharpnessValue = this.comboBoxSVideoSharp.SelectedIndex;
                this.comboBoxSVideoSharp.BeginUpdate();
                this.comboBoxSVideoSharp.Items.Clear();

                ArrayList sVideoSharpness = new ArrayList();
                this.GetSVideoSharpnessList(ref sVideoSharpness);

                for (int comboSharpVariableIterator = 0; comboSharpVariableIterator < sVideoSharpness.Count; comboSharpVariableIterator++)
                {
                    this.comboBoxSVideoSharp.Items.Add(sVideoSharpness[comboSharpVariableIterator]);
                }

                this.comboBoxSVideoSharp.SelectedIndex = saveSVideoSharpnessValue;
                this.comboBoxSVideoSharp.EndUpdate();
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Fills the Dot Crawl ComboBox with a list of predetermined values.
        /// </summary>
        private void FillDotCrawl()
        {
            // Same rebuild pattern as the other two lists, applied to the two-entry dot-crawl
            // list.
            try
            {
                // Save the value before the Combobox is reloaded.
                var saveDotCrawlValue = this.comboBoxDotCrawl.SelectedIndex;
                this.comboBoxDotCrawl.BeginUpdate();
                this.comboBoxDotCrawl.Items.Clear();

                ArrayList dotCrawl = new ArrayList();
                this.GetDotCrawlList(ref dotCrawl);

                for (int comboDotCrawlVariableIterator = 0; comboDotCrawlVariableIterator < dotCrawl.Count; comboDotCrawlVariableIterator++)
                {
                    this.comboBoxDotCrawl.Items.Add(dotCrawl[comboDotCrawlVariableIterator]);
                }

                this.comboBoxDotCrawl.SelectedIndex = saveDotCrawlValue;
                this.comboBoxDotCrawl.SelectedIndex = 0;
                this.comboBoxDotCrawl.EndUpdate();
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Gets the list of predetermined Composite Sharpness values.
        /// </summary>
        /// <param name="strCSList">A list of predetermined Composite Sharpness values.</param>
        private void GetCompositeSharpnessList(ref ArrayList strCSList)
        {
            // Clearing first makes the method idempotent for a reused list. With no string holder
            // the list stays empty.
            strCSList.Clear();

            var stringHolder = DB_DeviceTV.stringHolder;

            if (stringHolder != null)
            {
                // The list position is the value written to CompositeSharp.Requested. Index 0 is
                // the first entry here, and index 4 is the last, black and white.
                strCSList.Add(stringHolder.lblLess.Text);
                strCSList.Add(stringHolder.lblStandard.Text);
                strCSList.Add(stringHolder.lblMore.Text);
                strCSList.Add(stringHolder.lblMaximum.Text);
                strCSList.Add(stringHolder.lblBlackAndWhite.Text);
            }
        }

        /// <summary>
        /// Gets the list of predetermined SVideo Sharpness values.
        /// </summary>
        /// <param name="strSVSList">A list of predetermined SVideo Sharpness values.</param>
        private void GetSVideoSharpnessList(ref ArrayList strSVSList)
        {
            // Clears and then refills the list passed in, or leaves it empty when no string holder
            // exists.
            strSVSList.Clear();

            var stringHolder = DB_DeviceTV.stringHolder;

            if (stringHolder != null)
            {
                // This list has four entries, so black and white sits at index 3 and is stored as
                // VideoSharp.Requested 3. In the composite list the same label is index 4.
                strSVSList.Add(stringHolder.lblLess.Text);
                strSVSList.Add(stringHolder.lblStandard.Text);
                strSVSList.Add(stringHolder.lblMore.Text);
                strSVSList.Add(stringHolder.lblBlackAndWhite.Text);
            }
        }

        /// <summary>
        /// Gets the list of predetermined Dot Crawl values.
        /// </summary>
        private ArrayList GetDotCrawlList(ref ArrayList strDotCrawlList)
        {
            // Fills the list passed by reference and also returns that same instance.
            strDotCrawlList.Clear();

            var stringHolder = DB_DeviceTV.stringHolder;

            if (stringHolder != null)
            {
                // Index 0 is written as DotCrawl.Requested 0 and index 1 as 1, following the order
                // of these two additions.
                strDotCrawlList.Add(stringHolder.lblStandard.Text);
                strDotCrawlList.Add(stringHolder.lblFrozen.Text);
            }

            return strDotCrawlList;
        }

        /// <summary>
        ///  initialize events
        /// </summary>
        private void InitEvents()
        {
            // Wires the flicker-removal track bar's key, scroll and mouse events to the handlers
            // below, then the two sharpness combos.
            this.trackBarFlickerRemoval.KeyPress += this.trackBarFlickerRemoval_KeyPress;
            this.trackBarFlickerRemoval.KeyUp += this.trackBarFlickerRemoval_KeyUp;
            this.trackBarFlickerRemoval.KeyDown += this.trackBarFlickerRemoval_KeyDown;
            this.trackBarFlickerRemoval.Scroll += this.trackBarFlickerRemoval_Scroll;
            this.trackBarFlickerRemoval.MouseUp += this.trackBarFlickerRemoval_MouseUp;
            this.trackBarFlickerRemoval.MouseDown += this.trackBarFlickerRemoval_MouseDown;

            this.RegisterComboBoxEvents(true);
        }

        /// <summary>
        /// Register Combobox events to avoid registering Aspect change.
        /// </summary>
        /// <param name="bToRegister">
        /// whether to register the combobox events or not
        /// </param>
        private void RegisterComboBoxEvents(bool bToRegister)
        {
            // PopulateUI unhooks these handlers while it sets SelectedIndex in code. Otherwise
            // each programmatic selection would raise SelectedIndexChanged and write back to the
            // aspect through Put.
            if (bToRegister)
            {
                this.comboBoxCompositeSharp.SelectedIndexChanged += this.comboBoxCompositeSharp_SelectedIndexChanged;
                this.comboBoxSVideoSharp.SelectedIndexChanged += this.comboBoxSVideoSharp_SelectedIndexChanged;
            }
            else
            {
                this.comboBoxCompositeSharp.SelectedIndexChanged -= this.comboBoxCompositeSharp_SelectedIndexChanged;
                this.comboBoxSVideoSharp.SelectedIndexChanged -= this.comboBoxSVideoSharp_SelectedIndexChanged;
            }
        }

        #region Track Bar Events

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarContrast_KeyDown(object sender, KeyEventArgs e)
        {
            // Arrow, Home and End keys start a keyboard adjustment by marking the control as
            // changing, matching the KeyUp handler that ends it.
            if (e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home ||
                e.KeyCode == Keys.End)
            {
                this.AdjustmentChangedStart();
            }
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key press event arguments.</param>
        private void trackBarContrast_KeyPress(object sender, KeyPressEventArgs e)
        {
            // If the pressed character's text matches one of the listed key names, the press is
            // treated as a scroll step.
            string keyPressed = e.KeyChar.ToString();

            if ((keyPressed == Keys.Up.ToString()) ||
                (keyPressed == Keys.Right.ToString()) ||
                (keyPressed == Keys.Down.ToString()) ||
                (keyPressed == Keys.Left.ToString()) ||
                (keyPressed == Keys.Home.ToString()) ||
                (keyPressed == Keys.End.ToString()))
            {
                this.trackBarContrast_Scroll(sender, e);
            }
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarContrast_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing a navigation key commits the final track-bar value and clears
            // changingValues through AdjustmentSet.
            if (e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home ||
                e.KeyCode == Keys.End)
            {
                this.AdjustmentSet(AdjustmentType.Contrast, this.trackBarContrast.Value);
            }
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Event handle.</param>
        private void trackBarContrast_Scroll(object sender, EventArgs e)
        {
            // Intermediate scroll positions go through the throttled AdjustmentChanged, so at most
            // one value is sent per aspect notification.
            this.AdjustmentChanged(AdjustmentType.Contrast, this.trackBarContrast.Value);
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Mouse event handle.</param>
        private void trackBarContrast_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing the mouse marks the start of a drag so aspect updates do not repaint the
            // control mid-drag.
            this.AdjustmentChangedStart();
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Mouse event handle.</param>
        private void trackBarContrast_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse always sends the final position, even if the throttle suppressed
            // the intermediate positions.
            this.AdjustmentSet(AdjustmentType.Contrast, this.trackBarContrast.Value);
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarSaturation_KeyDown(object sender, KeyEventArgs e)
        {
            // Same keyboard start handling as contrast, for saturation.
            if (e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home ||
                e.KeyCode == Keys.End)
            {
                this.AdjustmentChangedStart();
            }
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key press event arguments.</param>
        private void trackBarSaturation_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key-name text check as the contrast handler, forwarding to the saturation
            // scroll handler.
            string keyPressed = e.KeyChar.ToString();

            if ((keyPressed == Keys.Up.ToString()) ||
                (keyPressed == Keys.Right.ToString()) ||
                (keyPressed == Keys.Down.ToString()) ||
                (keyPressed == Keys.Left.ToString()) ||
                (keyPressed == Keys.Home.ToString()) ||
                (keyPressed == Keys.End.ToString()))
            {
                this.trackBarSaturation_Scroll(sender, e);
            }
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarSaturation_KeyUp(object sender, KeyEventArgs e)
        {
            // Commits the saturation value when the navigation key is released.
            if (e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home ||
                e.KeyCode == Keys.End)
            {
                this.AdjustmentSet(AdjustmentType.Saturation, this.trackBarSaturation.Value);
            }
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarSaturation_Scroll(object sender, EventArgs e)
        {
            // Throttled intermediate update for saturation through AdjustmentChanged.
            this.AdjustmentChanged(AdjustmentType.Saturation, this.trackBarSaturation.Value);
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarSaturation_MouseDown(object sender, MouseEventArgs e)
        {
            // Marks the start of a saturation mouse drag.
            this.AdjustmentChangedStart();
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Mouse event handle.</param>
        private void trackBarSaturation_MouseUp(object sender, MouseEventArgs e)
        {
            // Commits the saturation value when the mouse is released.
            this.AdjustmentSet(AdjustmentType.Saturation, this.trackBarSaturation.Value);
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarFlickerRemoval_KeyDown(object sender, KeyEventArgs e)
        {
            // Starts a flicker-removal keyboard adjustment for the same six navigation keys.
            if (e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home ||
                e.KeyCode == Keys.End)
            {
                this.AdjustmentChangedStart();
            }
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key press event arguments.</param>
        private void trackBarFlickerRemoval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same key-name text check, forwarding to the flicker-removal scroll handler.
            string keyPressed = e.KeyChar.ToString();

            if ((keyPressed == Keys.Up.ToString()) ||
                (keyPressed == Keys.Right.ToString()) ||
                (keyPressed == Keys.Down.ToString()) ||
                (keyPressed == Keys.Left.ToString()) ||
                (keyPressed == Keys.Home.ToString()) ||
                (keyPressed == Keys.End.ToString()))
            {
                this.trackBarFlickerRemoval_Scroll(sender, e);
            }
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarFlickerRemoval_KeyUp(object sender, KeyEventArgs e)
        {
            // Commits the flicker-removal value when the navigation key is released.
            if (e.KeyCode == Keys.Up ||
                e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home ||
                e.KeyCode == Keys.End)
            {
                this.AdjustmentSet(AdjustmentType.FlickerRemoval, this.trackBarFlickerRemoval.Value);
            }
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarFlickerRemoval_Scroll(object sender, EventArgs e)
        {
            // Flicker-removal scrolling goes through AdjustmentSet rather than the throttled path.
            // Each scroll step therefore pushes the value immediately and clears changingValues.
            this.AdjustmentSet(AdjustmentType.FlickerRemoval, this.trackBarFlickerRemoval.Value);
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Key event arguments.</param>
        private void trackBarFlickerRemoval_MouseDown(object sender, MouseEventArgs e)
        {
            // Marks the start of a flicker-removal mouse drag.
            this.AdjustmentChangedStart();
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="sender">Change handle.</param>
        /// <param name="e">Mouse event handle.</param>
        private void trackBarFlickerRemoval_MouseUp(object sender, MouseEventArgs e)
        {
            // Commits the final flicker-removal value when the mouse is released.
            this.AdjustmentSet(AdjustmentType.FlickerRemoval, this.trackBarFlickerRemoval.Value);
        }
        #endregion Track Bar Events

        #region ComboBox Events

        /// <summary>
        /// Handle Event when user changes the Composite Sharpness combobox
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void comboBoxCompositeSharp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is stored directly as CompositeSharp.Requested.
            this.ComboBoxSelectedIndexChanged(ComboBoxType.CompositeSharpness, this.comboBoxCompositeSharp.SelectedIndex);
        }

        /// <summary>
        /// Handle event when user changes the S-Video Sharpness combobox
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void comboBoxSVideoSharp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is stored directly as VideoSharp.Requested.
            this.ComboBoxSelectedIndexChanged(ComboBoxType.SVideoSharpness, this.comboBoxSVideoSharp.SelectedIndex);
        }

        /// <summary>
        /// Handle event when user changes the Dot Crawl combobox
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        private void comboBoxDotCrawl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is stored directly as DotCrawl.Requested.
            this.ComboBoxSelectedIndexChanged(ComboBoxType.DotCrawl, this.comboBoxDotCrawl.SelectedIndex);
        }

        #endregion ComboBox Events

        #region Private Change Methods

        /// <summary>
        /// Handles whenever the track bar is first changed.
        /// </summary>
        private void AdjustmentChangedStart()
        {
            // Only raises the changingValues flag; nothing is sent until a Scroll or Set call
            // follows.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            this.changingValues = true;
        }

        /// <summary>
        /// Handles whenever the track bar is changing.
        /// </summary>
        /// <param name="adjType">Type of adjustment to set.</param>
        /// <param name="val">Value to adjust to.</param>
        private void AdjustmentChanged(AdjustmentType adjType, int val)
        {
            // Sends a value only when the previous push has been acknowledged by a newer aspect
            // notification, then blocks further sends. For example, three scroll steps before the
            // next notification send only the first value. The matching KeyUp or MouseUp later
            // sends the final one.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (this.notified)
            {
                this.SetAdjustmentValue(adjType, val);

                this.notified = false;
            }
        }

        /// <summary>
        /// Handles whenever the track bar is first changed.
        /// </summary>
        /// <param name="adjType">Type of adjustment to set.</param>
        /// <param name="val">Value to adjust to.</param>
        private void AdjustmentSet(AdjustmentType adjType, int val)
        {
            // Sends the value unconditionally, whatever the notified flag says.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                this.SetAdjustmentValue(adjType, val);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }

            // Cleared after the send attempt, even a failed one, so incoming aspect changes can
            // repaint the controls again.
            this.changingValues = false;
        }

        /// <summary>
        /// Sets the appropriate IAspect.
        /// </summary>
        /// <param name="adjType">Type of adjustment to set.</param>
        /// <param name="val">Value to adjust to.</param>
        private void SetAdjustmentValue(AdjustmentType adjType, int val)
        {
            // Copies the requested value into the cached aspect and sends the whole aspect with
            // Put. With no cached aspect nothing happens. An unrecognised type throws inside the
            // try and is only logged.
            var driverAspect = this.sDeviceTV;
            try
            {
                if (driverAspect != null)
                {
                    switch (adjType)
                    {
                        case AdjustmentType.Contrast:
                            driverAspect.ImageQuality.Contrast.Requested = val;
                            break;

                        case AdjustmentType.Saturation:
                            driverAspect.ImageQuality.Saturation.Requested = val;
                            break;

                        case AdjustmentType.FlickerRemoval:
                            driverAspect.ImageQuality.FlickerRemoval.Requested = val;
                            break;

                        default:
                            throw new Exception("Unknown Trackbar type!");
                    }

                    // Put sends every field of the aspect, so any other pending Requested values
                    // go out along with this one.
                    driverAspect.IAspect.Put(driverAspect);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Handles whenever the track bar is first changed.
        /// </summary>
        /// <param name="comboBoxType">ComboBox Type.</param>
        /// <param name="iValue">Value to update to.</param>
        private void ComboBoxSelectedIndexChanged(ComboBoxType comboBoxType, int iValue)
        {
            // Writes a combo's selected index into the matching Requested field and sends the
            // aspect. As in SetAdjustmentValue, a null aspect is skipped and errors are logged,
            // not rethrown.
            var driverAspect = this.sDeviceTV;
            try
            {
                if (driverAspect != null)
                {
                    switch (comboBoxType)
                    {
                        case ComboBoxType.CompositeSharpness:
                            driverAspect.ImageQuality.CompositeSharp.Requested = iValue;
                            break;

                        case ComboBoxType.DotCrawl:
                            driverAspect.ImageQuality.DotCrawl.Requested = iValue;
                            break;

                        case ComboBoxType.SVideoSharpness:
                            driverAspect.ImageQuality.VideoSharp.Requested = iValue;
                            break;

                        default:
                            throw new Exception("Unknown ComboBox type!");
                    }

                    driverAspect.IAspect.Put(driverAspect);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        #region Populate, Notify and Init
         /// <summary>
        /// Populate the GUI
        /// </summary>
        private void PopulateUI()
        {
            // Copies the cached aspect's values, ranges and adjustability into the controls. A
            // real driver shows only what the aspect marks adjustable; a null driver shows the
            // contrast, saturation and flicker track bars and both sharpness lists.
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // Assumes sDeviceTV is set. A null aspect throws here and is caught by the handler
                // below.
                if (!nullDriver)
                {
                    // Hide Contrast and Saturation adjustments
                    this.trackBarContrast.Visible = false;
                    this.lblContrast.Visible = false;
                    this.lblContrastMinus.Visible = false;
                    this.lblContrastPlus.Visible = false;
                    this.trackBarSaturation.Visible = false;
                    this.lblSaturation.Visible = false;
                    this.lblSaturationMinus.Visible = false;
                    this.lblSaturationPlus.Visible = false;

                    // Flicker Removal
                    if (this.sDeviceTV.ImageQuality.FlickerRemoval.Adjustable)
                    {
                        // Maximum is set before Minimum and Value, so the bar takes the aspect's
                        // range before the requested value is applied. A Requested outside
                        // MinValue..MaxValue throws and is caught, which skips the rest of this
                        // method's updates.
                        this.trackBarFlickerRemoval.Maximum = this.sDeviceTV.ImageQuality.FlickerRemoval.MaxValue;
                        this.trackBarFlickerRemoval.Minimum = this.sDeviceTV.ImageQuality.FlickerRemoval.MinValue;
                        this.trackBarFlickerRemoval.Value = this.sDeviceTV.ImageQuality.FlickerRemoval.Requested;
                    }
                    else
                    {
                        // Disable Flicker Removal
                        this.trackBarFlickerRemoval.Enabled = false;
                        this.lblFlickerRemoval.Enabled = false;
                    }

                    // Composite Sharpness
                    this.RegisterComboBoxEvents(false);

                    // Combo handlers are detached, so this index assignment does not write back.
                    // The index must lie within the list FillCompositeSharpness built, or the
                    // assignment throws.
                    if (this.sDeviceTV.ImageQuality.CompositeSharp.Adjustable)
                    {
                        this.comboBoxCompositeSharp.SelectedIndex = this.sDeviceTV.ImageQuality.CompositeSharp.Requested;
                        this.comboBoxCompositeSharp.Visible = true;
                        this.lblCompositeSharp.Visible = true;
                    }
                    else
                    {
                        this.comboBoxCompositeSharp.Visible = false;
                        this.lblCompositeSharp.Visible = false;
                    }

                    // Video Sharpness
                    if (this.sDeviceTV.ImageQuality.VideoSharp.Adjustable)
                    {
                        // The stored VideoSharp value must be 0 to 3 to match the four-entry
                        // S-Video list.
                        this.comboBoxSVideoSharp.SelectedIndex = this.sDeviceTV.ImageQuality.VideoSharp.Requested;
                        this.comboBoxSVideoSharp.Visible = true;
                        this.lblSVideoSharp.Visible = true;
                    }
                    else
                    {
                        this.comboBoxSVideoSharp.Visible = false;
                        this.lblSVideoSharp.Visible = false;
                    }
                }
                else
                {
                    this.trackBarContrast.Visible = true;
                    this.trackBarSaturation.Visible = true;
                    this.trackBarFlickerRemoval.Visible = true;

                    // Composite Sharpness
                    this.RegisterComboBoxEvents(false);

                    // In the null-driver branch the sharpness lists are filled from the aspect
                    // without checking Adjustable.
                    this.comboBoxCompositeSharp.SelectedIndex = this.sDeviceTV.ImageQuality.CompositeSharp.Requested;
                    this.comboBoxCompositeSharp.Visible = true;
                    this.lblCompositeSharp.Visible = true;

                    // Video Sharpness
                    this.comboBoxSVideoSharp.SelectedIndex = this.sDeviceTV.ImageQuality.VideoSharp.Requested;
                    this.comboBoxSVideoSharp.Visible = true;
                    this.lblSVideoSharp.Visible = true;

                    // Dot Crawl
                    this.comboBoxDotCrawl.Visible = true;
                    this.lblDotCrawl.Visible = true;
                }
                // Dot Crawl
                this.comboBoxDotCrawl.Visible = false;
                this.lblDotCrawl.Visible = false;

                // Handlers are reattached only after every programmatic SelectedIndex change
                // above, so later selections come from the user.
                this.RegisterComboBoxEvents(true);

                // Set the Disable state of the 'Image Quality' Form.
                this.groupBoxTVImageQuality.Enabled = !this.sDeviceTV.ScreenAdjustment.VideoMode.Requested;
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }

            // Runs outside the try, so the Default button state is refreshed even when populating
            // failed part way.
            this.AtDefault();
        }

        /// <summary>
        /// Enable Aspect Notification if showing this form, disable if not showing this Form.
        /// </summary>
        /// <param name="enable">Enable b/c showing, disable b/c not showing</param>
        /// <param name="myIDBAspect">My node</param>
        private void EnableAspectNotification(bool enable, IDBAspect myIDBAspect)
        {
            // Adds or removes the stored delegate on the aspect passed in, which Reset uses to
            // detach from the aspect it has just released.
            if (enable)
            {
                myIDBAspect.ValueChanges += this.tvNotifyAspectValueChanges;
            }
            else
            {
                myIDBAspect.ValueChanges -= this.tvNotifyAspectValueChanges;
            }
        }

        /// <summary>
        /// Handle value changes in the TV Aspect
        /// </summary>
        /// <param name="newSCCAA">new SDeviceTV</param>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // The argument is cast before the disposed check so the null test below covers both a
            // null argument and one that is not an SAspect.
            SAspect newSAspect = newSCCAA as SAspect;

            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // Notifications that arrive while hidden are ignored. An aspect of the wrong type is
            // logged and dropped without changing state.
            if (this.showing)
            {
                try
                {
                    SDeviceTV newSDeviceTV = newSAspect as SDeviceTV;
                    if (newSDeviceTV == null)
                    {
                        LogMessages.LogError("Invalid SDeviceTV");
                        return;
                    }

                    // Only a strictly newer aspect replaces the cache, so older notifications
                    // cannot roll back values already shown.
                    if (newSDeviceTV.IsNewerThan(this.sDeviceTV))
                    {
                        this.sDeviceTV = newSDeviceTV;
                        // Writes the newer aspect back to the node, so later reads of the node see
                        // what this control displays.
                        this.iDBAspect.SAspect = this.sDeviceTV;

                        // With the display not enabled, the cache is updated but the controls and
                        // the notified flag stay as they were. Further throttled changes therefore
                        // stay blocked until an enabled notification arrives.
                        if (DevicePropertyState.Enabled == this.sDeviceTV.DeviceInfo.DisplayState)
                        {
                            // Skipped during a drag or key adjustment; the final AdjustmentSet
                            // sends the user's value instead.
                            if (!this.changingValues)
                            {
                                this.PopulateUI();
                            }

                            // Reopens the throttle in AdjustmentChanged now that the aspect has
                            // reported back.
                            this.notified = true;
                        }
                    }
                }
                catch (Exception exception)
                {
                    LogMessages.Exception(exception);
                }
            }
        }

        #endregion Populate, Notify and Init
        #endregion Private Change Methods

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ImageQualityForm));
            this.pictureBoxSDTV = new PictureBox();
            this.groupBoxTVImageQuality = new GroupBox();
            this.lblSaturationPlus = new Label();
            this.lblFlickerRemovalPlus = new Label();
            this.lblContrastPlus = new Label();
            this.comboBoxDotCrawl = new ComboBox();
            this.lblDotCrawl = new Label();
            this.comboBoxSVideoSharp = new ComboBox();
            this.comboBoxCompositeSharp = new ComboBox();
            this.lblCompositeSharp = new Label();
            this.trackBarFlickerRemoval = new TrackBar();
            this.trackBarSaturation = new TrackBar();
            this.trackBarContrast = new TrackBar();
            this.lblFlickerRemoval = new Label();
            this.lblSaturation = new Label();
            this.lblContrast = new Label();
            this.lblSVideoSharp = new Label();
            this.lblFlickerRemovalMinus = new Label();
            this.lblSaturationMinus = new Label();
            this.lblContrastMinus = new Label();
            ((ISupportInitialize)this.pictureBoxSDTV).BeginInit();
            this.groupBoxTVImageQuality.SuspendLayout();
            ((ISupportInitialize)this.trackBarFlickerRemoval).BeginInit();
            ((ISupportInitialize)this.trackBarSaturation).BeginInit();
            ((ISupportInitialize)this.trackBarContrast).BeginInit();
            this.SuspendLayout();
            //
            // pictureBoxSDTV
            //
            resources.ApplyResources(this.pictureBoxSDTV, "pictureBoxSDTV");
            this.pictureBoxSDTV.Name = "pictureBoxSDTV";
            this.pictureBoxSDTV.TabStop = false;
            //
            // groupBoxTVImageQuality
            //
            this.groupBoxTVImageQuality.Controls.Add(this.lblSaturationPlus);
            this.groupBoxTVImageQuality.Controls.Add(this.lblFlickerRemovalPlus);
            this.groupBoxTVImageQuality.Controls.Add(this.lblContrastPlus);
            this.groupBoxTVImageQuality.Controls.Add(this.comboBoxDotCrawl);
            this.groupBoxTVImageQuality.Controls.Add(this.lblDotCrawl);
            this.groupBoxTVImageQuality.Controls.Add(this.comboBoxSVideoSharp);
            this.groupBoxTVImageQuality.Controls.Add(this.comboBoxCompositeSharp);
            this.groupBoxTVImageQuality.Controls.Add(this.lblCompositeSharp);
            this.groupBoxTVImageQuality.Controls.Add(this.trackBarFlickerRemoval);
            this.groupBoxTVImageQuality.Controls.Add(this.trackBarSaturation);
            this.groupBoxTVImageQuality.Controls.Add(this.trackBarContrast);
            this.groupBoxTVImageQuality.Controls.Add(this.lblFlickerRemoval);
            this.groupBoxTVImageQuality.Controls.Add(this.lblSaturation);
            this.groupBoxTVImageQuality.Controls.Add(this.lblContrast);
            this.groupBoxTVImageQuality.Controls.Add(this.lblSVideoSharp);
            this.groupBoxTVImageQuality.Controls.Add(this.lblFlickerRemovalMinus);
            this.groupBoxTVImageQuality.Controls.Add(this.lblSaturationMinus);
            this.groupBoxTVImageQuality.Controls.Add(this.lblContrastMinus);
            this.groupBoxTVImageQuality.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxTVImageQuality, "groupBoxTVImageQuality");
            this.groupBoxTVImageQuality.Name = "groupBoxTVImageQuality";
            this.groupBoxTVImageQuality.TabStop = false;
            //
            // lblSaturationPlus
            //
            this.lblSaturationPlus.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblSaturationPlus, "lblSaturationPlus");
            this.lblSaturationPlus.Name = "lblSaturationPlus";
            //
            // lblFlickerRemovalPlus
            //
            this.lblFlickerRemovalPlus.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblFlickerRemovalPlus, "lblFlickerRemovalPlus");
            this.lblFlickerRemovalPlus.Name = "lblFlickerRemovalPlus";
            //
            // lblContrastPlus
            //
            this.lblContrastPlus.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblContrastPlus, "lblContrastPlus");
            this.lblContrastPlus.Name = "lblContrastPlus";
            //
            // comboBoxDotCrawl
            //
            resources.ApplyResources(this.comboBoxDotCrawl, "comboBoxDotCrawl");
            this.comboBoxDotCrawl.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxDotCrawl.DropDownWidth = 288;
            this.comboBoxDotCrawl.Name = "comboBoxDotCrawl";
            //
            // lblDotCrawl
            //
            this.lblDotCrawl.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblDotCrawl, "lblDotCrawl");
            this.lblDotCrawl.Name = "lblDotCrawl";
            //
            // comboBoxSVideoSharp
            //
            resources.ApplyResources(this.comboBoxSVideoSharp, "comboBoxSVideoSharp");
            this.comboBoxSVideoSharp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSVideoSharp.DropDownWidth = 288;
            this.comboBoxSVideoSharp.Name = "comboBoxSVideoSharp";
            //
            // comboBoxCompositeSharp
            //
            resources.ApplyResources(this.comboBoxCompositeSharp, "comboBoxCompositeSharp");
            this.comboBoxCompositeSharp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCompositeSharp.DropDownWidth = 288;
            this.comboBoxCompositeSharp.Name = "comboBoxCompositeSharp";
            //
            // lblCompositeSharp
            //
            this.lblCompositeSharp.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblCompositeSharp, "lblCompositeSharp");
            this.lblCompositeSharp.Name = "lblCompositeSharp";
            //
            // trackBarFlickerRemoval
            //
            resources.ApplyResources(this.trackBarFlickerRemoval, "trackBarFlickerRemoval");
            this.trackBarFlickerRemoval.Maximum = 100;
            this.trackBarFlickerRemoval.Name = "trackBarFlickerRemoval";
            this.trackBarFlickerRemoval.TickStyle = TickStyle.None;
            //
            // trackBarSaturation
            //
            resources.ApplyResources(this.trackBarSaturation, "trackBarSaturation");
            this.trackBarSaturation.Maximum = 200;
            this.trackBarSaturation.Name = "trackBarSaturation";
            this.trackBarSaturation.TickStyle = TickStyle.None;
            //
            // trackBarContrast
            //
            resources.ApplyResources(this.trackBarContrast, "trackBarContrast");
            this.trackBarContrast.Maximum = 100;
            this.trackBarContrast.Minimum = -100;
            this.trackBarContrast.Name = "trackBarContrast";
            this.trackBarContrast.TickStyle = TickStyle.None;
            //
            // lblFlickerRemoval
            //
            this.lblFlickerRemoval.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblFlickerRemoval, "lblFlickerRemoval");
            this.lblFlickerRemoval.Name = "lblFlickerRemoval";
            //
            // lblSaturation
            //
            this.lblSaturation.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblSaturation, "lblSaturation");
            this.lblSaturation.Name = "lblSaturation";
            //
            // lblContrast
            //
            this.lblContrast.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblContrast, "lblContrast");
            this.lblContrast.Name = "lblContrast";
            //
            // lblSVideoSharp
            //
            this.lblSVideoSharp.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblSVideoSharp, "lblSVideoSharp");
            this.lblSVideoSharp.Name = "lblSVideoSharp";
            //
            // lblFlickerRemovalMinus
            //
            this.lblFlickerRemovalMinus.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblFlickerRemovalMinus, "lblFlickerRemovalMinus");
            this.lblFlickerRemovalMinus.Name = "lblFlickerRemovalMinus";
            //
            // lblSaturationMinus
            //
            this.lblSaturationMinus.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblSaturationMinus, "lblSaturationMinus");
            this.lblSaturationMinus.Name = "lblSaturationMinus";
            //
            // lblContrastMinus
            //
            this.lblContrastMinus.FlatStyle = FlatStyle.Standard;
            resources.ApplyResources(this.lblContrastMinus, "lblContrastMinus");
            this.lblContrastMinus.Name = "lblContrastMinus";
            //
            // ImageQualityForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxTVImageQuality);
            this.Controls.Add(this.pictureBoxSDTV);
            this.Name = FORM_NAME;
            ((ISupportInitialize)this.pictureBoxSDTV).EndInit();
            this.groupBoxTVImageQuality.ResumeLayout(false);
            this.groupBoxTVImageQuality.PerformLayout();
            ((ISupportInitialize)this.trackBarFlickerRemoval).EndInit();
            ((ISupportInitialize)this.trackBarSaturation).EndInit();
            ((ISupportInitialize)this.trackBarContrast).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
