/*
 * A dashboard page that shows and edits the very-large-desktop setting of one graphics adapter.
 * Show(node) takes the aspect, adapter and caste from the leaf node, builds a per-adapter info
 * table and then calls DBConnect, which subscribes to the aspect's ValueChanges and the adapter's
 * ValueUpdated. Those handlers keep the newest aspect snapshot in S_ and refill the controls and
 * the VldArrCtrl_ preview. User edits copy the requested VeryLargeDesktopInfo, change one field
 * and Put the snapshot back through S_.IAspect. Populating_ keeps the handlers from reacting to
 * changes that Populate makes itself. Hide and Dispose both go through Reset, which unsubscribes
 * only while Showing_ is set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Controls;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Dashboard
{
    /// <summary>
    /// This class is the Control that will be placed in the Dashboard. This class is named by the convention GUI_AspectRole (this class is internal)
    /// </summary>
    internal sealed class GUI_VeryLargeDesktop : UserControl
    {
        #region Private

        #region Stub

        #region Dashboard UI Initialization/Finalization

        /// <summary>
        /// First segment of the settings path in DismissableRegistryLocation_; the caste name and
        /// the aspect name follow it.
        /// </summary>
        private static readonly string Dashboard_Name                                   = "Dashboard";
        /// <summary>
        /// Value name read and written under DismissableRegistryLocation_ to remember whether the
        /// enable/disable confirmation dialogs are hidden.
        /// </summary>
        private static readonly string HideVeryLargeDesktopWarning                      = "HideVeryLargeDesktopWarning";


        #endregion Dashboard UI Initialization/Finalization

        /// <summary>
        /// Supplies the localized texts for tooltips and participant entries; the constructor
        /// rejects null.
        /// </summary>
        private readonly StringHolder StringHolder_;

        IDBAspect IDBAspect_;
		/// <summary>
		/// Created once in the constructor, so the same delegate instance is added in DBConnect and
		/// removed in DBDisconnect.
		/// </summary>
		NotifyCCAA MyNotifyAspectValueChanges_;
        NotifyCCAA MyNotifyAdapterValueUpdated_;
        IDBAdapter IDBAdapter_;
        IDBForm IDBForm_;
        /// <summary>
        /// True only between DBConnect and DBDisconnect; Reset uses it to decide whether to
        /// unsubscribe, and AspectValueChanges only repopulates while it is set.
        /// </summary>
        private bool Showing_;
        /// <summary>
        /// Set by Show; while true, AdapterValueUpdated skips the preview refresh unless
        /// VLDSizeChanged_ is set. It is cleared after the first adapter update.
        /// </summary>
        private bool FirstAdapterShow_;
        /// <summary>
        /// Set after every adapter update and cleared by ChangeAdapter, so the first adapter update
        /// after a view switch does not refresh the preview.
        /// </summary>
        private bool VLDSizeChanged_;
        /// <summary>
        /// True while Populate writes to the controls; the event handlers ignore changes then, and
        /// Populate will not re-enter.
        /// </summary>
        private bool Populating_;
        /// <summary>
        /// Latest SVeryLargeDesktop snapshot accepted by AspectValueChanges; null before the first
        /// notification and after Reset.
        /// </summary>
        SVeryLargeDesktop S_;
        SGraphicsCaste SGraphicsCaste_;
        ICaste ICaste_;
        IVeryLargeDesktopAspect IVeryLargeDesktopAspect_;
        VldArrCtrl VldArrCtrl_;
        /// <summary>
        /// Loaded from settings in the constructor and updated by the warning dialogs; when true, a
        /// checkbox click applies the change without asking.
        /// </summary>
        private bool HideWarning_;
        private readonly string[] DismissableRegistryLocation_;
        /// <summary>
        /// Adapter index of the shown node. It is left out of the participant list, always placed
        /// first among the requested participants, and drawn in white by identify.
        /// </summary>
        int CurrentSelectiveIndex_;
        private bool Disposed_;
        IDBTreeNodeLeaf CurrentShowingLeafNode_;
        /// <summary>
        /// Mode and device name of the shown adapter, set by Show and by every graphics adapter
        /// update; used by the preview and by vldOnIdentify.
        /// </summary>
        ModeInfo ModeInfoCurrent_;
        string DispDeviceNameCurrent_;
        /// <summary>
        /// Indexed by adapter index, sized to all adapters in Show; only entries of present
        /// adapters are filled in.
        /// </summary>
        VldUIAdapterInfo[] AllAdaptersInfo_;
        private static readonly string FORM_NAME = "GUI_VeryLargeDesktop";

        /// <summary>
        /// Milliseconds the identify numbers stay on screen before the redraw.
        /// </summary>
        private static readonly int IDENTIFY_TIME = 2000;
        #endregion Stub

        #region Logic
        /// <summary>
        /// Constructor for GUI_AspectRole UI
        /// </summary>
        internal GUI_VeryLargeDesktop(StringHolder inStringHolder)
            : base()
        {
            /// Null arguments passed in
            if (inStringHolder == null)
            {
                // The argument is logged before the exception is thrown.
                LogMessages.LogError("Null Parameters: ");
                throw new System.ArgumentNullException("Null Parameters: ");
            }

            StringHolder_ = inStringHolder;

            IDBForm_ = DBUI.IDBForm;
            Showing_ = false;
            Populating_ = false;
            MyNotifyAspectValueChanges_ = new NotifyCCAA(AspectValueChanges);
            MyNotifyAdapterValueUpdated_ = new NotifyCCAA(AdapterValueUpdated);
            // Settings path used by the dismissable warning read and write below.
            DismissableRegistryLocation_ = new string[] { Dashboard_Name, SGraphicsCaste.CasteName, SVeryLargeDesktop.AspectName };
            // Read before InitializeComponent; the checkbox handler consults it on every click.
            HideWarning_ = ReadVeryLargeDesktopDismissableWarning();
            CurrentSelectiveIndex_ = 0;
            FirstAdapterShow_ = true;
            VLDSizeChanged_ = false;

            /// Initalize the components
            InitializeComponent();

            //translate
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            // The preview control takes the bounds of the designer picture box, so pbVldDispArr
            // only fixes its place. It is created after InitializeComponent so those bounds are
            // already set from resources.
            this.VldArrCtrl_ = new VldArrCtrl(StringHolder_, this, this.pbVldDispArr.Left, this.pbVldDispArr.Top, this.pbVldDispArr.Width, this.pbVldDispArr.Height);
            this.Controls.Add(VldArrCtrl_);

            IDBForm_.AddToolTip(checkedListBoxParticipants, StringHolder_.lblstrTTVeryLargeDesktopParticipants.Text);
            IDBForm_.AddToolTip(checkBoxVeryLargeDesktopFeature, StringHolder_.lblstrTTVeryLargeDesktopFeature.Text);
            IDBForm_.AddToolTip(cbArrangements, StringHolder_.lblstrTTVeryLargeDesktopArrangements.Text);
            IDBForm_.AddToolTip(btnIdentify, StringHolder_.lblstrTTVeryLargeDesktopIdentify.Text);
            IDBForm_.AddToolTip(btnHelp, StringHolder_.lblstrTTVeryLargeDesktopHelp.Text);
            IDBForm_.AddToolTip(btnDetect, StringHolder_.lblstrTTVeryLargeDesktopDetect.Text);

            this.Dock = DBUI.IDBForm.AspectUIDockStyle;
            // Stays hidden until Show(node) is called.
            this.Hide();
        }

        /// <summary>
        /// Fields are cleared before the disconnect, so the old references are saved first. The
        /// disconnect only happens while Showing_ is set, so Reset before any Show, or twice in a
        /// row, never reaches DBDisconnect's error branch.
        /// </summary>
        private void Reset()
        {
            /// Ensure Hide method hides the UI from view without the need to call Hide first
            this.Hide();

            /// Store old references
            IDBAspect oldIDBAspect = IDBAspect_;
            IDBAdapter oldIDBAdapter = IDBAdapter_;

            /// Delete references
            IDBAspect_ = null;
            IDBAdapter_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;
            S_ = null;

            /// Disconnect old references
            if (Showing_)
            {
                DBDisconnect(oldIDBAspect, oldIDBAdapter);
            }
        }
        #endregion Logic

        #region Dispose Logic
        /// <summary>
        /// Disposed_ is set first, so a second call does nothing and the public methods and
        /// handlers then throw ObjectDisposedException. base.Dispose sits in finally so it runs
        /// even if Reset throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!Disposed_)
            {
                Disposed_ = true;
                try
                {
                    if (disposing)
                    {
                        Reset();
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        #endregion Dispose Logic
        #endregion Private

        #region Internal
        #region API
        /// <summary>
        /// Allows informing the UI what to show
        /// </summary>
        /// <param name="nodeToShow">Leaf Node selected by the user</param>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);
            if (nodeToShow == null) LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            // Each reference is derived from the one before: leaf node, aspect, adapter, caste,
            // caste interface.
            IDBAspect_ = nodeToShow.Root.IDBAspect;
            IDBAdapter_ = IDBAspect_.Adapter as IDBAdapter;
            SGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste;
            ICaste_ = SGraphicsCaste_.ICaste;
            SAdapter[] AllAdapters = ICaste_.GetSAdapters();
            // One slot per adapter, present or not, so adapter indices can be used directly as
            // array indices.
            AllAdaptersInfo_ = new VldUIAdapterInfo[AllAdapters.GetLength(0)];
            FirstAdapterShow_ = true;
            // Looks up the shown adapter in the full list by its own index. If it is not a
            // graphics adapter, the mode and device name keep their earlier values.
            SGraphicsAdapter ga = AllAdapters[IDBAspect_.Adapter.SAdapter.Index] as SGraphicsAdapter;
            if (ga != null)
            {
                ModeInfoCurrent_ = ga.DisplaysManagerInfo.Mode.Control.Current;
                DispDeviceNameCurrent_ = ga.DispDeviceName;
            }
            for (int iLoop = 0; iLoop < AllAdapters.GetLength(0); iLoop++)
            {
                if (AllAdapters[iLoop].Present)
                {
                    AllAdaptersInfo_[iLoop].FriendlyName = AllAdapters[iLoop].FriendlyName;
                    AllAdaptersInfo_[iLoop].DisplayIndex = AllAdapters[iLoop].SurfaceIndex;        /// VLD has displayIndex starting from 1,2,3,...
                    AllAdaptersInfo_[iLoop].DEMIndex = AllAdapters[iLoop].Index;

                }
            }
            CurrentShowingLeafNode_ = nodeToShow;
            IVeryLargeDesktopAspect_ = IDBAspect_.SAspect.IAspect as IVeryLargeDesktopAspect;
            // A negative adapter index leaves CurrentSelectiveIndex_ at its earlier value.
            if (0 <= IDBAspect_.Adapter.SAdapter.Index)
            {
                CurrentSelectiveIndex_ = IDBAspect_.Adapter.SAdapter.Index;
            }
            this.Show();
            // DBConnect rejects a second connect, so Hide must run between two Show calls.
            DBConnect(IDBAspect_, IDBAdapter_);
        }

        /// <summary>
        /// Allows informing the UI that it should hide
        /// </summary>
        /// <param name="nodeToHide">Leaf Node selected by the user</param>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {

            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);
            /// Null arguments passed in
            if (nodeToHide == null) LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            // Reset hides the control, clears the references and unsubscribes.
            this.Reset();
        }

        /// <summary>
        /// Allows informing the UI that it should reset to its defaults
        /// </summary>
        internal void SetDefaults()
        {
            // Nothing to reset beyond the disposal check.
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);
        }

        /// <summary>
        /// The scroll bars are exposed so code holding this control can reach them; their Scroll
        /// events are forwarded to VldArrCtrl_ by the handlers below.
        /// </summary>
        internal HScrollBar HScrollbar
        {
            get
            {
                return this.hScrollBarVldArr;
            }
        }
        internal VScrollBar VScrollbar
        {
            get
            {
                return this.vScrollBarVldArr;
            }
        }
        #endregion API
        #region Logic
        /// <summary>
        /// Logic to populate the GUI Controls
        /// </summary>
        private void Populate()
        {
            try
            {
                if (Disposed_) throw new ObjectDisposedException(FORM_NAME);

                // If a large desktop is enabled on an adapter other than the shown one, the
                // dashboard switches to that adapter's view instead of filling the controls.
                // Example: shown adapter 0, result 2 gives ChangeAdapter(2); a result of -1
                // populates normally.
                int oldIndex = IVeryLargeDesktopAspect_.GetCurrentEnabledVeryLargeDesktop();
                if (oldIndex != -1 && CurrentSelectiveIndex_ != oldIndex)
                {
                    ChangeAdapter(oldIndex);
                }
                else if (!Populating_)
                {
                    Populating_ = true;
                    this.checkBoxVeryLargeDesktopFeature_V = S_.VeryLargeDesktop.VisibleToPRIRETIA;
                    this.checkBoxVeryLargeDesktopFeature.Checked = S_.VeryLargeDesktop.Control.Requested.Status;
                    this.checkBoxVeryLargeDesktopFeature.Enabled = true;

                    this.checkedListBoxParticipants.BeginUpdate();
                    this.checkedListBoxParticipants.Items.Clear();
                    // Sorting is off while adding, so Items.Count - 1 is the entry just added when
                    // SetItemChecked marks it. Sorting is switched back on after the loop.
                    this.checkedListBoxParticipants.Sorted = false;
                    int iMonitor = 0;
                    for (iMonitor = 0; iMonitor < S_.Participants.GetLength(0); iMonitor++)
                    {
                        // The shown adapter is left out because it is always added as the first
                        // participant in checkedListBoxParticipants_SelectedValueChanged.
                        if (CurrentSelectiveIndex_ != S_.Participants[iMonitor])
                        {

                            // The entry reads "[DisplayIndex] <lblstrOn> FriendlyName", e.g. "[2]
                            // On Name". The number in brackets is parsed back when selections
                            // change, so both places must keep the same format.
                            String s = "[" + this.AllAdaptersInfo_[S_.Participants[iMonitor]].DisplayIndex + "] " + StringHolder_.lblstrOn.Text + " " + this.AllAdaptersInfo_[S_.Participants[iMonitor]].FriendlyName;

                            this.checkedListBoxParticipants.Items.Add(s);

                            if (S_.VeryLargeDesktop.Control.Requested.CurrentParticipants.Contains(S_.Participants[iMonitor]))
                            {
                                this.checkedListBoxParticipants.SetItemChecked(this.checkedListBoxParticipants.Items.Count - 1, true);
                            }
                        }
                    }
                    this.checkedListBoxParticipants.Sorted = true;
                    // Participants can only be changed while the feature is not requested on.
                    this.checkedListBoxParticipants.Enabled = !S_.VeryLargeDesktop.Control.Requested.Status;
                    this.checkedListBoxParticipants.EndUpdate();

                    this.cbArrangements.BeginUpdate();
                    this.cbArrangements.Items.Clear();
                    for (iMonitor = 0; iMonitor < S_.Arrangements.GetLength(0); iMonitor++)
                    {
                        this.cbArrangements.Items.Add(S_.Arrangements[iMonitor]);
                    }
                    // FindString matches by prefix; -1 (no match) leaves the selection as it is.
                    iMonitor = this.cbArrangements.FindString(S_.VeryLargeDesktop.Control.Requested.CurrentArrangements);
                    if (0 <= iMonitor)
                    {
                        this.cbArrangements.SelectedIndex = iMonitor;
                    }
                    this.cbArrangements.Enabled = true;
                    this.cbArrangements.EndUpdate();
                    this.btnIdentify.Enabled = true;

                    // An inactive large desktop disables every editing control and identify,
                    // whatever the earlier lines set.
                    if (!S_.VeryLargeDesktop.Active)
                    {
                        this.checkBoxVeryLargeDesktopFeature.Enabled = false;
                        this.cbArrangements.Enabled = false;
                        this.checkedListBoxParticipants.Enabled = false;
                        this.btnIdentify.Enabled = false;
                    }
                    // The preview is refreshed with the same snapshot and the current mode and
                    // device name.
                    VldArrCtrl_.Populate(S_, AllAdaptersInfo_, ModeInfoCurrent_, DispDeviceNameCurrent_);
                    Populating_ = false;
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Logic to connect the UI with the Dashboard Auxilary objects
        /// </summary>
        /// <param name="myIDBAspect">IDBAspect to connect to</param>
		private void DBConnect(IDBAspect myIDBAspect, IDBAdapter myIDBAdapter)
		{
			// Showing_ records that both handlers are subscribed, which Reset relies on.
			if (!Showing_)
			{
				Showing_ = true;
                myIDBAspect.ValueChanges += this.MyNotifyAspectValueChanges_;
                myIDBAdapter.ValueUpdated += this.MyNotifyAdapterValueUpdated_;
            }
			else
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
		}

		/// <summary>
		/// Logic to disconnect the UI with the Dashboard Auxilary objects
		/// </summary>
		private void DBDisconnect(IDBAspect myIDBAspect, IDBAdapter myIDBAdapter)
		{
			// Removes the same delegate instances that DBConnect added.
			if (Showing_)
			{
				Showing_ = false;
                myIDBAspect.ValueChanges -= this.MyNotifyAspectValueChanges_;
                myIDBAdapter.ValueUpdated -= this.MyNotifyAdapterValueUpdated_;
            }
			else
				LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
		}

        /// <summary>
        /// Handler Logic for watchin for SAspect changes
        /// </summary>
		private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
		{
			SAspect newSAspect = newSCCAA as SAspect;

			if (Disposed_) throw new ObjectDisposedException(FORM_NAME);
			if (newSAspect == null) LogMessages.ReportNullArgumentAndThrowException("newSAspect");

			// Only a snapshot newer than the one held replaces S_, so stale notifications are
			// dropped; the first one is always taken.
			if (S_ == null || newSCCAA.IsNewerThan(S_))
			{
                S_ = newSAspect as SVeryLargeDesktop;
				// While hidden, the snapshot is still stored so the next Show has data.
				if (Showing_) Populate();
			}
		}

		/// <summary>
		/// Handler Logic for watching for SAdapter changes
		/// </summary>
		private void AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
		{
			SAdapter newSAdapter = newSCCAA as SAdapter;

			if (Disposed_) throw new ObjectDisposedException(FORM_NAME);
			/// Null arguments passed in
			if (newSAdapter == null) LogMessages.ReportNullArgumentAndThrowException("newSAdapter");

            SGraphicsAdapter newSGraphicsAdapter = newSAdapter as SGraphicsAdapter;
            // Updates from non-graphics adapters change nothing except the two flags below.
            if (newSGraphicsAdapter != null)
            {
                ModeInfoCurrent_ = newSGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current;
                DispDeviceNameCurrent_ = newSGraphicsAdapter.DispDeviceName;
                if (S_ != null)
                {
                    // The preview is refreshed for every update except the first one after Show,
                    // unless VLDSizeChanged_ is already set. Trace: after ChangeAdapter the first
                    // update is skipped, and both flags then allow every later one.
                    if ((!FirstAdapterShow_) ||
                        VLDSizeChanged_)
                    {
                        VldArrCtrl_.Populate(S_, AllAdaptersInfo_, ModeInfoCurrent_, DispDeviceNameCurrent_);
                    }
                }
            }
            // Set on every call, even when the adapter is not a graphics adapter.
            FirstAdapterShow_ = false;
            VLDSizeChanged_ = true;
		}

		/// <summary>
		/// Changes the active adapter
		/// </summary>
		/// <param name="adapterIndex"></param>
        void ChangeAdapter(int adapterIndex)
		{
			try
			{
                // Reselects the same caste, aspect and leaf, but under the adapter named by the
                // index string, e.g. "2".
                IDBForm_.SelectCurrentView
                (
                    UserType.ADMINISTRATOR,
                    IDBForm_.CasteName,
                    adapterIndex.ToString(),
                    IDBForm_.AspectName,
                    IDBForm_.LeafName
                );
                // Cleared so the first adapter update of the new view does not refresh the
                // preview.
                VLDSizeChanged_ = false;
            }
			catch (Exception exception)
			{
				LogMessages.Exception(exception);
			}
		}

		void vldOnIdentify()
		{
			try
			{
				IntPtr hdc, hFont, oldhFont;
				Int32 textColor, oldColor, x, y;
				User32API.DEVMODE devModeDEM = new User32API.DEVMODE();

				Gdi32API.SIZE textExtent = new Gdi32API.SIZE();

                string[] splitArrangements = new String[2];
                // The arrangement is "rows x columns", e.g. "2x3". It is split at the first 'x'
                // into at most two parts, and a malformed value makes int.Parse throw into the
                // outer catch, which logs it.
                String CurrentArrangement = S_.VeryLargeDesktop.Control.Current.CurrentArrangements;
                splitArrangements = CurrentArrangement.Split(new Char[] { 'x' }, 2);

                int row = int.Parse(splitArrangements[0]);
                int col = int.Parse(splitArrangements[1]);

				try
				{
                    Angle modeOrientation = this.ModeInfoCurrent_.Orientation;
                    // Cell size is the resolution divided by the grid. Example: 3840x2160 with
                    // "2x2" gives X = 1920 and Y = 1080.
                    int X = this.ModeInfoCurrent_.XRes / col;
                    int Y = this.ModeInfoCurrent_.YRes / row;
                    int XRes = this.ModeInfoCurrent_.XRes;
                    // For a rotated mode the axes are swapped, so the cells and the wrap width
                    // follow the rotated screen.
                    if ((modeOrientation == Angle.RotateLeft) || (modeOrientation == Angle.RotateRight))
                    {
                        X = this.ModeInfoCurrent_.YRes / col;
                        Y = this.ModeInfoCurrent_.XRes / row;
                        XRes = this.ModeInfoCurrent_.YRes;
                    }
                    int minXY = X;
                    if (Y < X)
                    {
                        minXY = Y;
                    }

                    // Font height is 7/8 of the smaller cell side, and the width passed to
                    // CreateFont is 15/36 of that height. Example: min 1080 gives height 945 and
                    // width 393.
                    int FONT_SIZE = (minXY * 7) / 8;
                    // Only the shown adapter's device is drawn on; the participants are laid out
                    // as cells of that one surface.
                    hdc = Gdi32API.CreateDC(null, this.DispDeviceNameCurrent_, null, ref devModeDEM);
                    if (IntPtr.Zero != hdc)
                    {

                        Gdi32API.SetBkMode(hdc, 1);

                        hFont = Gdi32API.CreateFont(FONT_SIZE, (FONT_SIZE * 15) / 36,
                                                    0, 0, Gdi32API.FW_BOLD, 0, 0, 0,
                                                    Gdi32API.ANSI_CHARSET, 0, 0, 0, 0, "Arial");

                        oldhFont = Gdi32API.SelectObject(hdc, hFont);

                        textColor = 0;
                        oldColor = Gdi32API.SetTextColor(hdc, textColor);

                        x = 0;
                        y = 0;
                        // Participants fill the grid left to right in list order and wrap when x
                        // reaches XRes. With X = 1920 and XRes = 3840, cells start at (0,0),
                        // (1920,0), (0,1080), (1920,1080).
                        foreach (int i in this.S_.VeryLargeDesktop.Control.Current.CurrentParticipants)
                        {
                            int displayIndex = AllAdaptersInfo_[i].DisplayIndex;
                            // The count argument is 1, so one character of the number is measured
                            // and drawn, centred in its cell.
                            Gdi32API.GetTextExtentPoint32(hdc, displayIndex.ToString(), 1, ref textExtent);
                            Gdi32API.TextOut(hdc, x + (X - textExtent.cx) / 2, y + (Y - textExtent.cy) / 2, displayIndex.ToString(), 1);
                            x += X;

                            if (x >= XRes)
                            {
                                x = 0;
                                y += Y;
                            }
                        }

                        // Second pass: the same numbers again in a font 10 units smaller, drawn
                        // over the black text in white for the shown adapter and the other colour
                        // for the rest.
                        hFont = Gdi32API.CreateFont(FONT_SIZE - 10, (FONT_SIZE * 15) / 36 - 10,
                                                    0, 0, Gdi32API.FW_BOLD, 0, 0, 0,
                                                    Gdi32API.ANSI_CHARSET, 0, 0, 0, 0, "Arial");

                        Gdi32API.SelectObject(hdc, hFont);

                        x = 0;
                        y = 0;
                        foreach (int i in this.S_.VeryLargeDesktop.Control.Current.CurrentParticipants)
                        {
                            if (i == CurrentSelectiveIndex_)
                            {
                                textColor = 0x00FFFFFF; //RGB(255,255,255)
                            }
                            else
                            {
                                textColor = 0x0080FFFF; //RGB(255, 255, 128)
                            }
                            Gdi32API.SetTextColor(hdc, textColor);

                            int displayIndex = AllAdaptersInfo_[i].DisplayIndex;

                            Gdi32API.GetTextExtentPoint32(hdc, displayIndex.ToString(), 1, ref textExtent);
                            Gdi32API.TextOut(hdc, x + (X - textExtent.cx) / 2, y + (Y - textExtent.cy) / 2, displayIndex.ToString(), 1);
                            x += X;

                            if (x >= XRes)
                            {
                                x = 0;
                                y += Y;
                            }
                        }

                        // Restores the DC's original font and text colour before deleting the DC.
                        Gdi32API.SelectObject(hdc, oldhFont);
                        Gdi32API.DeleteObject(hFont);

                        Gdi32API.SetTextColor(hdc, oldColor);
                        Gdi32API.SetBkMode(hdc, 2);

                        Gdi32API.DeleteDC(hdc);
                    }
                    else
                    {
                        // Returning here also skips the sleep and the screen redraw.
                        LogMessages.LogError("CreateDC Failed");
                        return;
                    }

                    // Blocks the calling thread, the UI thread when reached from the button, for
                    // IDENTIFY_TIME.
                    System.Threading.Thread.Sleep(IDENTIFY_TIME);

                    // A null window handle repaints the whole screen, which removes the drawn
                    // numbers.
                    User32API.RedrawWindow(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 0x85); //RDW_INVALIDATE | RDW_FRAME | RDW_ALLCHILDREN
                }
				catch (Exception exception)
				{
					LogMessages.Exception(exception);
				}
			}
			catch (Exception exception)
			{
				LogMessages.Exception(exception);
			}
		}

		/// <summary>
		/// With the feature off, each requested participant is its own screen, so one number is
		/// drawn centred on the full resolution of every active graphics adapter.
		/// </summary>
		void vldOffIdentify()
		{
			try
			{
				IntPtr hdc, hFont, oldhFont;
				Int32 textColor, oldColor;
				User32API.DEVMODE devModeDEM = new User32API.DEVMODE();
				Gdi32API.SIZE textExtent = new Gdi32API.SIZE();
                Int32 displayIndex = 0;

				try
				{
                    // The adapter list is fetched fresh, so activity and modes reflect the moment
                    // of the click.
                    SAdapter[] AllAdapters = ICaste_.GetSAdapters();
                    // Iterates the requested participants, while vldOnIdentify uses the current
                    // ones.
                    foreach (int i in S_.VeryLargeDesktop.Control.Requested.CurrentParticipants)
                    {
                        SGraphicsAdapter adapter = AllAdapters[i] as SGraphicsAdapter;

                        if ((adapter != null) && (adapter.Active))
                        {
                            Angle modeOrientation = adapter.DisplaysManagerInfo.Mode.Control.Current.Orientation;
                            int X = adapter.DisplaysManagerInfo.Mode.Control.Current.XRes;
                            int Y = adapter.DisplaysManagerInfo.Mode.Control.Current.YRes;
                            if ((modeOrientation == Angle.RotateLeft) || (modeOrientation == Angle.RotateRight))
                            {
                                Y = adapter.DisplaysManagerInfo.Mode.Control.Current.XRes;
                                X = adapter.DisplaysManagerInfo.Mode.Control.Current.YRes;
                            }
                            int minXY = X;
                            if (Y < X)
                            {
                                minXY = Y;
                            }
                            // Same 7/8 rule as vldOnIdentify, but from the whole screen: 1920x1080
                            // gives a font height of 945.
                            int FONT_SIZE = (minXY * 7) / 8;
                            displayIndex = AllAdaptersInfo_[i].DisplayIndex;
                            // A DC is opened per adapter on that adapter's own device name.
                            hdc = Gdi32API.CreateDC(null, adapter.DispDeviceName, null, ref devModeDEM);
                            if (IntPtr.Zero != hdc)
                            {

                                Gdi32API.SetBkMode(hdc, 1);

                                hFont = Gdi32API.CreateFont(FONT_SIZE, (FONT_SIZE * 15) / 36,
                                                            0, 0, Gdi32API.FW_BOLD, 0, 0, 0,
                                                            Gdi32API.ANSI_CHARSET, 0, 0, 0, 0, "Arial");

                                oldhFont = Gdi32API.SelectObject(hdc, hFont);

                                textColor = 0;
                                oldColor = Gdi32API.SetTextColor(hdc, textColor);

                                Gdi32API.GetTextExtentPoint32(hdc, displayIndex.ToString(), 1, ref textExtent);
                                Gdi32API.TextOut(hdc, (X - textExtent.cx) / 2, (Y - textExtent.cy) / 2, displayIndex.ToString(), 1);

                                hFont = Gdi32API.CreateFont(FONT_SIZE - 10, (FONT_SIZE * 15) / 36 - 10,
                                                            0, 0, Gdi32API.FW_BOLD, 0, 0, 0,
                                                            Gdi32API.ANSI_CHARSET, 0, 0, 0, 0, "Arial");

                                Gdi32API.SelectObject(hdc, hFont);
                                if (i == CurrentSelectiveIndex_)
                                {
                                    textColor = 0x00FFFFFF; //RGB(255,255,255)
                                }
                                else
                                {
                                    textColor = 0x0080FFFF; //RGB(255, 255, 128)
                                }
                                Gdi32API.SetTextColor(hdc, textColor);

                                Gdi32API.GetTextExtentPoint32(hdc, displayIndex.ToString(), 1, ref textExtent);
                                Gdi32API.TextOut(hdc, (X - textExtent.cx) / 2, (Y - textExtent.cy) / 2, displayIndex.ToString(), 1);

                                Gdi32API.SelectObject(hdc, oldhFont);
                                Gdi32API.DeleteObject(hFont);

                                Gdi32API.SetTextColor(hdc, oldColor);
                                Gdi32API.SetBkMode(hdc, 2);

                                Gdi32API.DeleteDC(hdc);
                            }
                            else
                            {
                                LogMessages.LogError("CreateDC Failed");
                                // A failed CreateDC stops the loop, so the remaining adapters, the
                                // sleep and the redraw are all skipped.
                                return;
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(IDENTIFY_TIME);

                    User32API.RedrawWindow(IntPtr.Zero, IntPtr.Zero, IntPtr.Zero, 0x85); //RDW_INVALIDATE | RDW_FRAME | RDW_ALLCHILDREN
				}
				catch (Exception exception)
				{
					LogMessages.Exception(exception);
				}
			}
			catch (Exception exception)
			{
				LogMessages.Exception(exception);
			}
		}
        /// <summary>
        /// Returns false when the read throws, so the warning dialogs are then shown.
        /// </summary>
        internal bool ReadVeryLargeDesktopDismissableWarning()
        {
            bool returnValue = false;
            try
            {
                returnValue = Settings.ReadDismissable(
                    DismissableRegistryLocation_,
                    HideVeryLargeDesktopWarning);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
            return returnValue;
        }

        /// <summary>
        /// Failures are only logged; HideWarning_ in memory keeps the new value either way.
        /// </summary>
        internal void WriteVeryLargeDesktopDismissableWarning(bool hideWarning)
        {
            try
            {
                Settings.WriteDismissable(
                    DismissableRegistryLocation_,
                    HideVeryLargeDesktopWarning,
                    hideWarning);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Wraps the checkbox visibility; Populate sets it from VisibleToPRIRETIA.
        /// </summary>
        Boolean checkBoxVeryLargeDesktopFeature_V
        {
            get { return this.checkBoxVeryLargeDesktopFeature.Visible; }
            set { this.checkBoxVeryLargeDesktopFeature.Visible = value; }
        }

        #endregion Logic
        #endregion Internal

        #region Auto-generated

        #region Layout Related

        private void hScrollBarVldArr_Scroll(object sender, ScrollEventArgs e)
        {
            // During Scroll the bar's Value still holds the old position, so the difference is the
            // step. Example: Value 10, NewValue 25 gives ScrollX(15).
            VldArrCtrl_.ScrollX(e.NewValue - this.hScrollBarVldArr.Value);
        }

        private void vScrollBarVldArr_Scroll(object sender, ScrollEventArgs e)
        {
            VldArrCtrl_.ScrollY(e.NewValue - this.vScrollBarVldArr.Value);
        }
        #endregion Layout Related

        #region Event Handling
        private void checkedListBoxParticipants_SelectedValueChanged(object sender, EventArgs e)
		{
			if (Disposed_) throw new ObjectDisposedException(FORM_NAME);

			try
			{
				if (!Populating_)
				{
                    // The requested state is copied, its participants are rebuilt from scratch,
                    // and the copy replaces Requested.
                    VeryLargeDesktopInfo temp = new VeryLargeDesktopInfo(S_.VeryLargeDesktop.Control.Requested);
                    temp.CurrentParticipants.Clear();
                    // The shown adapter is always the first participant, because it has no entry
                    // in the list.
                    temp.CurrentParticipants.Add(CurrentSelectiveIndex_);

                    for (int lv_UIIndex = 0; lv_UIIndex < this.checkedListBoxParticipants.Items.Count; lv_UIIndex++)
                    {
                        if (this.checkedListBoxParticipants.GetItemChecked(lv_UIIndex))
                        {
                            String s = this.checkedListBoxParticipants.GetItemText(this.checkedListBoxParticipants.Items[lv_UIIndex]);
                            // Recovers the display index from "[n] ...". Example: "[3] On Name"
                            // gives iStart 1 and iEnd 1, so Substring(1, 1) = "3".
                            int iStart = s.IndexOf("[");
                            int iEnd = s.IndexOf("]");
                            iStart += 1;
                            iEnd -= 1;
                            s = s.Substring(iStart, iEnd - iStart + 1);
                            int iIndex = int.Parse(s);

                            // Values below 1 become 1, matching display indices that start at 1.
                            if (iIndex < 1)
                            {
                                iIndex = 1;
                            }
                            bool bHasFound = false;
                            // The first adapter whose DisplayIndex matches supplies its DEMIndex.
                            // An entry with no match is left out of the participants.
                            for (int i = 0; i < this.AllAdaptersInfo_.GetLength(0); i++)
                            {
                                if (iIndex == AllAdaptersInfo_[i].DisplayIndex)
                                {
                                    iIndex = AllAdaptersInfo_[i].DEMIndex;
                                    bHasFound = true;
                                    break;
                                }
                            }

                            if (bHasFound)
                            {
                                temp.CurrentParticipants.Add(iIndex);
                            }
                        }   
                    }
                    S_.VeryLargeDesktop.Control.Requested = temp;
                    // The whole snapshot is written back through the aspect interface.
                    S_.IAspect.Put(S_);
				}
			}
			catch (Exception exception)
			{
				LogMessages.Exception(exception);
            }
        }

        private void cbArrangements_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);

            try
            {
                if (!Populating_)
                {
                    VeryLargeDesktopInfo temp = new VeryLargeDesktopInfo(S_.VeryLargeDesktop.Control.Requested);
                    // The selected item is one of the S_.Arrangements strings added by Populate.
                    temp.CurrentArrangements = this.cbArrangements.SelectedItem as String;
                    S_.VeryLargeDesktop.Control.Requested = temp;
                    S_.IAspect.Put(S_);
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

		/// <summary>
		/// When Click fires, Checked already holds the new state.
		/// </summary>
		private void checkBoxVeryLargeDesktopFeature_Click(object sender, EventArgs e)
        {
            bool tempTrue = true;
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);

            try
            {
                if (!Populating_)
                {
                    // Yes by default, so with warnings hidden the change is applied without a
                    // dialog.
                    DialogResult result = DialogResult.Yes;
                    VeryLargeDesktopGeneralWarningEnableDlg vldEnableDlg;
                    VeryLargeDesktopGeneralWarningDisableDlg vldDisableDlg;
                    bool bVal = this.checkBoxVeryLargeDesktopFeature.Checked;

                    if (!HideWarning_)
                    {
                        if (bVal == false)
                        {
                            vldDisableDlg = new VeryLargeDesktopGeneralWarningDisableDlg(HideWarning_);
                            vldDisableDlg.ShowDialog();

                            result = vldDisableDlg.DialogResult;
                            // The dialog's checkbox state is kept in memory and saved, so later
                            // clicks skip the dialog if it was ticked.
                            HideWarning_ = vldDisableDlg.hideWarning;
                            WriteVeryLargeDesktopDismissableWarning(HideWarning_);
                        }
                        else if (bVal == tempTrue)
                        {
                            vldEnableDlg = new VeryLargeDesktopGeneralWarningEnableDlg(HideWarning_);
                            vldEnableDlg.ShowDialog();

                            result = vldEnableDlg.DialogResult;
                            HideWarning_ = vldEnableDlg.hideWarning;
                            WriteVeryLargeDesktopDismissableWarning(HideWarning_);
                        }
                    }

                    if (DialogResult.Yes == result)
                    {
                        VeryLargeDesktopInfo temp = new VeryLargeDesktopInfo(S_.VeryLargeDesktop.Control.Requested);
                        temp.Status = this.checkBoxVeryLargeDesktopFeature.Checked;
                        S_.VeryLargeDesktop.Control.Requested = temp;
                        S_.IAspect.Put(S_);
                        // After Put, the caste component is told to Apply, so the on/off change
                        // takes effect right away.
                        SGraphicsCaste_.IComponent.Apply();
                    }
                    else
                    {
                        // On any answer but Yes, Populate resets the checkbox from the unchanged
                        // requested status.
                        this.Populate();
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
		{
            IDBForm_.ShowHelp(CurrentShowingLeafNode_);
		}

		private void btnDetect_Click(object sender, EventArgs e)
		{
            // Asks the aspect to refresh; the new state comes back through AspectValueChanges.
            IVeryLargeDesktopAspect_.requestRefreshNow();
		}

		private void btnIdentify_Click(object sender, EventArgs e)
		{
            bool tempTrue = true;
            bool valCheck = this.checkBoxVeryLargeDesktopFeature.Checked;
            // The checkbox state, not S_, decides which identify routine runs.
            if (valCheck == tempTrue)
            {
                vldOnIdentify();
            }
            else
            {
                vldOffIdentify();
            }
        }
        #endregion Event Handling

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_VeryLargeDesktop));
            this.checkBoxVeryLargeDesktopFeature = new System.Windows.Forms.CheckBox();
            this.pbVldDispArr = new System.Windows.Forms.PictureBox();
            this.checkedListBoxParticipants = new VELVIVEX.CLI.Foundation.Controls.CustomCheckedListBox();
            this.label01 = new System.Windows.Forms.Label();
            this.labelMessage01 = new System.Windows.Forms.Label();
            this.label02 = new System.Windows.Forms.Label();
            this.cbArrangements = new System.Windows.Forms.ComboBox();
            this.label03 = new System.Windows.Forms.Label();
            this.labelMessage02 = new System.Windows.Forms.Label();
            this.label04 = new System.Windows.Forms.Label();
            this.labelMessage03 = new System.Windows.Forms.Label();
            this.btnIdentify = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnDetect = new System.Windows.Forms.Button();
            this.hScrollBarVldArr = new System.Windows.Forms.HScrollBar();
            this.vScrollBarVldArr = new System.Windows.Forms.VScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.pbVldDispArr)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxVeryLargeDesktopFeature
            // 
            resources.ApplyResources(this.checkBoxVeryLargeDesktopFeature, "checkBoxVeryLargeDesktopFeature");
            this.checkBoxVeryLargeDesktopFeature.Name = "checkBoxVeryLargeDesktopFeature";
            this.checkBoxVeryLargeDesktopFeature.Click += new System.EventHandler(this.checkBoxVeryLargeDesktopFeature_Click);
            // 
            // pbVldDispArr
            // 
            this.pbVldDispArr.BackColor = System.Drawing.Color.Blue;
            resources.ApplyResources(this.pbVldDispArr, "pbVldDispArr");
            this.pbVldDispArr.Name = "pbVldDispArr";
            this.pbVldDispArr.TabStop = false;
            // 
            // checkedListBoxParticipants
            // 
            resources.ApplyResources(this.checkedListBoxParticipants, "checkedListBoxParticipants");
            this.checkedListBoxParticipants.CheckOnClick = true;
            this.checkedListBoxParticipants.Name = "checkedListBoxParticipants";
            this.checkedListBoxParticipants.SelectedValueChanged += new System.EventHandler(this.checkedListBoxParticipants_SelectedValueChanged);
            // 
            // label01
            // 
            this.label01.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label01, "label01");
            this.label01.Name = "label01";
            // 
            // labelMessage01
            // 
            this.labelMessage01.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMessage01, "labelMessage01");
            this.labelMessage01.Name = "labelMessage01";
            // 
            // label02
            // 
            this.label02.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label02, "label02");
            this.label02.Name = "label02";
            // 
            // cbArrangements
            // 
            resources.ApplyResources(this.cbArrangements, "cbArrangements");
            this.cbArrangements.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbArrangements.Name = "cbArrangements";
            this.cbArrangements.SelectionChangeCommitted += new System.EventHandler(this.cbArrangements_SelectionChangeCommitted);
            // 
            // label03
            // 
            this.label03.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label03, "label03");
            this.label03.Name = "label03";
            // 
            // labelMessage02
            // 
            this.labelMessage02.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMessage02, "labelMessage02");
            this.labelMessage02.Name = "labelMessage02";
            // 
            // label04
            // 
            this.label04.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.label04, "label04");
            this.label04.Name = "label04";
            // 
            // labelMessage03
            // 
            this.labelMessage03.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelMessage03, "labelMessage03");
            this.labelMessage03.Name = "labelMessage03";
            // 
            // btnIdentify
            // 
            resources.ApplyResources(this.btnIdentify, "btnIdentify");
            this.btnIdentify.Name = "btnIdentify";
            this.btnIdentify.Click += new System.EventHandler(this.btnIdentify_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnDetect
            // 
            resources.ApplyResources(this.btnDetect, "btnDetect");
            this.btnDetect.Name = "btnDetect";
            this.btnDetect.Click += new System.EventHandler(this.btnDetect_Click);
            // 
            // hScrollBarVldArr
            // 
            resources.ApplyResources(this.hScrollBarVldArr, "hScrollBarVldArr");
            this.hScrollBarVldArr.Name = "hScrollBarVldArr";
            this.hScrollBarVldArr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hScrollBarVldArr_Scroll);
            // 
            // vScrollBarVldArr
            // 
            resources.ApplyResources(this.vScrollBarVldArr, "vScrollBarVldArr");
            this.vScrollBarVldArr.Name = "vScrollBarVldArr";
            this.vScrollBarVldArr.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBarVldArr_Scroll);
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.vScrollBarVldArr);
            this.Controls.Add(this.hScrollBarVldArr);
            this.Controls.Add(this.btnDetect);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnIdentify);
            this.Controls.Add(this.labelMessage03);
            this.Controls.Add(this.label04);
            this.Controls.Add(this.labelMessage02);
            this.Controls.Add(this.label03);
            this.Controls.Add(this.cbArrangements);
            this.Controls.Add(this.label02);
            this.Controls.Add(this.labelMessage01);
            this.Controls.Add(this.label01);
            this.Controls.Add(this.checkedListBoxParticipants);
            this.Controls.Add(this.pbVldDispArr);
            this.Controls.Add(this.checkBoxVeryLargeDesktopFeature);
            this.Name = "GUI_VeryLargeDesktop";
            ((System.ComponentModel.ISupportInitialize)(this.pbVldDispArr)).EndInit();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.CheckBox checkBoxVeryLargeDesktopFeature;
        /// <summary>
        /// Only fixes the bounds of VldArrCtrl_, which the constructor places over it.
        /// </summary>
        private System.Windows.Forms.PictureBox pbVldDispArr;
        private VELVIVEX.CLI.Foundation.Controls.CustomCheckedListBox checkedListBoxParticipants;
        private System.Windows.Forms.Label label01;
        private System.Windows.Forms.Label labelMessage01;
        private System.Windows.Forms.Label label02;
        private System.Windows.Forms.ComboBox cbArrangements;
        private System.Windows.Forms.Label label03;
        private System.Windows.Forms.Label labelMessage02;
        private System.Windows.Forms.Label label04;
        private System.Windows.Forms.Label labelMessage03;
        private System.Windows.Forms.Button btnIdentify;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnDetect;
        private System.Windows.Forms.VScrollBar vScrollBarVldArr;
        private System.Windows.Forms.HScrollBar hScrollBarVldArr;
        /// <summary>
        /// Disposed and cleared in Dispose when not null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #endregion Component Designer generated code

        #endregion Auto-generated
    }
}
