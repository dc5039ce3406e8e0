/*
 * Shows a dashboard page where the user picks one of three fixed video presets, or sees an unknown
 * entry when the hardware values match none of them. The constructor builds the controls, loads
 * the presets and fills the combo box. Show then forces a Populate from the shown node's aspect
 * and subscribes to value-change notifications, and Hide unsubscribes. Populate keeps the latest
 * SVideoOverlay snapshot and calls UpdateUI, which selects the preset whose five requested values
 * match it. Choosing a preset sends only the values that differ, and a preview image follows the
 * selected index.
 */
namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
    //--- Namespaces ---
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;

    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared;
    using VELVIVEX.SYBEFEN.Graphics.VideoOverlay.Shared;

    //--- Class, Enum, Struct and Interface Definitions ---
    internal sealed class StdViewForm :  UserControl
    {
        //--- Constructor(s) ---
        internal StdViewForm(IDBAspect inIDBAspect)
        {
            // Any failure in the steps below is logged and swallowed, so construction does not
            // throw, but the later steps are skipped and the control may be left partly built.
            try
            {
                iDBAspect = inIDBAspect;
                newSAspect = iDBAspect.sAspect;

                iDBForm = DBUI.iDBForm;
                // Each activation of the dashboard form re-queries whether the hardware overlay is
                // adjustable, through OnGetFocus.
                iDBForm.form.Activated += new EventHandler(OnGetFocus);
                // The cast yields null when the aspect is not an SVideoOverlay. Populate replaces
                // this snapshot later.
                sVideoOverlay = (newSAspect as SVideoOverlay);
                InitializeComponent();
                // The following property must be enabled ONLY AFTER the form is Initialized.
                Initialized = true;
                singlePreview = new SinglePreview();
                Controls.Add(singlePreview);
                // Stored once so that connecting and disconnecting use the same delegate.
                StandardNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
                videoPresetList = new ArrayList();
                // LoadResources must run before SetupStandardView, which reads videoPresetList and
                // strVideoPresetUnknown to fill the combo box.
                LoadResources();
                SetupStandardView();
            }
            catch (Exception e)
            {
                Services.LogError("StdViewForm::StdViewForm Failed:" + e.Message);
            }
        }

        public string GetBannerText()
        {
            // Reads the string from the resources tied to the StdViewForm type, not from the
            // shared string holder used for the preset names.
            ResourceManager manager = new ResourceManager(typeof(StdViewForm));
            return manager.GetString("lblstrBannerText.Text");
        }
        internal void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            Show();
            // The aspect comes from the root of the node being shown, while change notifications
            // still come from the iDBAspect given to the constructor.
            newSAspect = nodeToShow.Root.IDBAspect.sAspect;
            // isForced is true, so the UI refreshes even when this snapshot is not newer than the
            // one already held.
            Populate(newSAspect, true);
            DBAspectConnect();
        }

        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
			Show();
            newSAspect = nodeToShow.Root.IDBAspect.sAspect;
            Populate(newSAspect, true);
            DBAspectConnect();
        }

        internal void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            // Unsubscribing first stops change notifications from repopulating a view that is
            // being hidden.
            DBAspectDisconnect();
            Hide();
        }

        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            DBAspectDisconnect();
            Hide();
        }

        internal void SetDefaults() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler from iDBAspect.ValueChanges so the aspect stops calling into
                // a disposed control.
                DBAspectDisconnect();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region VIEW EVENTS

        private void cbboxListPresets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The guard ignores selection events raised before the constructor sets Initialized.
            if (Initialized)
            {
                ComboBox combobox = (ComboBox)sender;
                try
                {
                    IVideoOverlayAspect aspectInterface = newSAspect.iAspect as IVideoOverlayAspect;
                    string selectedItem = combobox.SelectedItem as string;

                    // Presets are matched by display name. The unknown entry matches none, so
                    // selecting it sends no values and only changes the preview image.
                    foreach (VideoPreset preset in videoPresetList)
                    {
                        if (preset.name == selectedItem)
                        {
                            // Only differing values are sent. When SelectVideoPreset selects the
                            // preset that already matches the hardware, this handler therefore
                            // sends no updates.
                            if (sVideoOverlay.overlayFeature.brightness.DbBrightness.Requested != preset.brightness)
                            {                                
                                aspectInterface.SetTempOverlayItem(OVERLAYITEMS.BRIGHTNESS, preset.brightness);
                            }
                            if (sVideoOverlay.overlayFeature.contrast.DbContrast.Requested != preset.contrast)
                            {
                                aspectInterface.SetTempOverlayItem(OVERLAYITEMS.CONTRAST, preset.contrast);
                            }
                            if (sVideoOverlay.overlayFeature.saturation.DbSaturation.Requested != preset.saturation)
                            {
                                aspectInterface.SetTempOverlayItem(OVERLAYITEMS.SATURATION, preset.saturation);
                            }
                            if (sVideoOverlay.overlayFeature.gamma.DbGamma.Requested != preset.gamma)
                            {
                                aspectInterface.SetTempOverlayItem(OVERLAYITEMS.GAMMA, preset.gamma);
                            }
                            if (sVideoOverlay.overlayFeature.hue.DbHue.Requested != preset.hue)
                            {
                                aspectInterface.SetTempOverlayItem(OVERLAYITEMS.HUE, preset.hue);
                            }
                            break;
                        }
                    }
                    // Images are indexed by combo position: the three presets take 0 to 2, and the
                    // unknown entry takes 3, the fourth image in imglistStandard.
                    singlePreview.AssignPictureBoxPreview(imglistStandard.Images[combobox.SelectedIndex]);
                }
                catch (Exception f)
                {
                    Services.LogError("Failed:" + f.Message);
                }
            }
        }

        internal void UpdateUI()
        {
            SelectVideoPreset();
        }

        internal void OnGetFocus(object sender, EventArgs e)
        {
            (newSAspect.iAspect as IVideoOverlayAspect).GetHardwareOverlayAdjustable();
        }
        #endregion VIEW EVENTS

        #region VIEW METHODS
        /// <summary>
        /// Builds the VIDEO presets from included resource text.
        /// </summary>
        private void LoadResources()
        {
            videoPresetList.Clear();
            // Each listIndex is the list count before the Add, giving 0, 1 and 2. These are the
            // same positions SetupStandardView gives these names in the combo box.
            videoPresetList.Add(new VideoPreset(DB_VideoOverlay.stringHolder.lblstrStdViewFormCbBoxItem0.Text, videoPresetList.Count, 0, 100, 100, 1, 0));
            videoPresetList.Add(new VideoPreset(DB_VideoOverlay.stringHolder.lblstrStdViewFormCbBoxItem1.Text, videoPresetList.Count, -10, 100, 100,3, 0));
            videoPresetList.Add(new VideoPreset(DB_VideoOverlay.stringHolder.lblstrStdViewFormCbBoxItem2.Text, videoPresetList.Count, 7, 100, 100, 0, 0));
            // The unknown entry's text is kept apart from the presets, and SetupStandardView
            // appends it after them.
            strVideoPresetUnknown = DB_VideoOverlay.stringHolder.lblstrStdViewFormCbBoxItemLast.Text;
            iDBForm.AddToolTip(cbboxListPresets, DB_VideoOverlay.stringHolder.lblstrTTPresets.Text);
        }
        /// <summary>
        /// Updates the VIDEO Preset display with respect to the active hardware overlay settings.  
        /// Called from UpdateUI.
        /// </summary>
        private void SelectVideoPreset()
        {
            if (Initialized)
            {
                int i;
                SOverlayFeature aFeature = sVideoOverlay.overlayFeature;

                // The list can only be changed while the last adjustability query reported the
                // hardware overlay as adjustable.
                cbboxListPresets.Enabled = isAdjustable;
                // Defaults to the last item, the unknown entry (index 3 with three presets), which
                // is used when no preset matches.
                i = cbboxListPresets.Items.Count - 1;
                foreach (VideoPreset preset in videoPresetList) 
                { 
                    // A preset matches only when all five requested values are equal, and the
                    // first match in list order wins.
                    if ((preset.brightness == aFeature.brightness.DbBrightness.Requested) && 
                        (preset.contrast == aFeature.contrast.DbContrast.Requested) && 
                        (preset.saturation == aFeature.saturation.DbSaturation.Requested) && 
                        (preset.gamma == aFeature.gamma.DbGamma.Requested) && 
                        (preset.hue == aFeature.hue.DbHue.Requested)) 
                    {
                        i = preset.listIndex;
                        break;
                    }
                }
                // Setting SelectedIndex raises cbboxListPresets_SelectedIndexChanged, so it is set
                // only when the index actually changes.
                if (cbboxListPresets.SelectedIndex != i) { 
                    cbboxListPresets.SelectedIndex = i; 
                    singlePreview.AssignPictureBoxPreview(imglistStandard.Images[i]); 
                } 
            }
        }
        /// <summary>
        /// Fills the VIDEO Presets ComboBox.
        /// </summary>
        private bool SetupStandardView()
        {
            foreach (VideoPreset preset in videoPresetList)
            {
                cbboxListPresets.Items.Add(preset.name);
            }
            // Appended last so that its index equals the number of presets, which
            // SelectVideoPreset uses as its fallback.
            cbboxListPresets.Items.Add(strVideoPresetUnknown);
            return true;
        }
        private void DBAspectConnect()
        {
            // The showing flag makes repeated Show calls subscribe only once. It also lets Hide
            // and Dispose unsubscribe only when a subscription exists.
            if (!showing)
            {
                iDBAspect.ValueChanges += StandardNotifyAspectValueChanges;
                showing = true;
            }
        }

        private void DBAspectDisconnect()
        {
            if (showing)
            {
                iDBAspect.ValueChanges -= StandardNotifyAspectValueChanges;
                showing = false;
            }
        }
        private void AspectValueChanges(SCCAA newSCCAA)
        {
            // This local shadows the newSAspect field, so notifications never replace the field;
            // only sVideoOverlay changes, through Populate.
            SAspect newSAspect = newSCCAA as SAspect;
            if (showing)
            {
                // Not forced, so only a snapshot newer than the current sVideoOverlay refreshes
                // the UI.
                Populate(newSAspect, false);
            }
        }
        private void Populate(SAspect newSAspect, bool isForced)
        {
            SVideoOverlay newsVideoOverlay = (newSAspect as SVideoOverlay);
            // Adjustability is refreshed on every call, before the null check and whether or not
            // the UI is then updated.
            isAdjustable = (newSAspect.iAspect as IVideoOverlayAspect).GetHardwareOverlayAdjustable();

            if (newsVideoOverlay == null)
            {
                Services.LogError("Invalid sVideoOverlay Aspect");
            }
            else if (newsVideoOverlay.IsNewerThan(sVideoOverlay) || isForced)
            {
                // Kept so that later notifications are compared against it by IsNewerThan.
                sVideoOverlay = newsVideoOverlay;
                UpdateUI();
            }
        }
        #endregion VIEW METHODS
        internal void Destroy() { }
        #region WINDOWS PROPERTIES
        private IContainer components;
        private Label lblDescription;
        private Label lblPresets;
        private GroupBox grpboxStdSettings;
        private ImageList imglistStandard;
        private ComboBox cbboxListPresets;
        #endregion WINDOWS PROPERTIES

        #region WINDOWS METHODS...
        /// <summary>
        /// Builds the controls from the StdViewForm resources and loads the four preview images
        /// from a stored image stream. DropDownList style limits SelectedItem to one of the added
        /// strings.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(StdViewForm));
            grpboxStdSettings = new GroupBox();
            cbboxListPresets = new ComboBox();
            lblPresets = new Label();
            lblDescription = new Label();
            imglistStandard = new ImageList(components);
            grpboxStdSettings.SuspendLayout();
            SuspendLayout();
            //
            // grpboxStdSettings
            //
            grpboxStdSettings.Controls.Add(cbboxListPresets);
            grpboxStdSettings.Controls.Add(lblPresets);
            grpboxStdSettings.Controls.Add(lblDescription);
            grpboxStdSettings.FlatStyle = FlatStyle.System;
            resources.ApplyResources(grpboxStdSettings, "grpboxStdSettings");
            grpboxStdSettings.Name = "grpboxStdSettings";
            grpboxStdSettings.TabStop = false;
            //
            // cbboxListPresets
            //
            cbboxListPresets.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(cbboxListPresets, "cbboxListPresets");
            cbboxListPresets.ForeColor = SystemColors.WindowText;
            cbboxListPresets.Name = "cbboxListPresets";
            cbboxListPresets.SelectedIndexChanged += new EventHandler(cbboxListPresets_SelectedIndexChanged);
            //
            // lblPresets
            //
            lblPresets.FlatStyle = FlatStyle.System;
            resources.ApplyResources(lblPresets, "lblPresets");
            lblPresets.Name = "lblPresets";
            //
            // lblDescription
            //
            lblDescription.FlatStyle = FlatStyle.System;
            resources.ApplyResources(lblDescription, "lblDescription");
            lblDescription.Name = "lblDescription";
            //
            // imglistStandard
            //
            imglistStandard.ImageStream = (ImageListStreamer)resources.GetObject("imglistStandard.ImageStream");
            imglistStandard.TransparentColor = Color.Transparent;
            imglistStandard.Images.SetKeyName(0, "");
            imglistStandard.Images.SetKeyName(1, "");
            imglistStandard.Images.SetKeyName(2, "");
            imglistStandard.Images.SetKeyName(3, "");
            //
            // StdViewForm
            //
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(grpboxStdSettings);
            Name = "StdViewForm";
            MouseEnter += new EventHandler(StdViewForm_MouseEnter);
            grpboxStdSettings.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion WINDOWS METHODS...

        #region VARIABLES

        private readonly IDBAspect iDBAspect;
        private readonly IDBForm iDBForm;
        private bool showing;
        private readonly NotifyCCAA StandardNotifyAspectValueChanges;
        private SAspect newSAspect;
        private SVideoOverlay sVideoOverlay;
        private bool isAdjustable;
        private string strVideoPresetUnknown;
        internal ArrayList videoPresetList;
        internal SinglePreview singlePreview;
        /// <summary>
        /// Set once in the constructor after InitializeComponent. Handlers that touch the controls
        /// check it first.
        /// </summary>
        private bool Initialized;

        internal  IntPtr wndPreview = IntPtr.Zero;
        const string previewApp = "ACEProcAmp";
        #endregion VARIABLES

        /// <summary>
        /// Re-queries adjustability and reselects the matching preset whenever the mouse enters the
        /// control.
        /// </summary>
        private void StdViewForm_MouseEnter(object sender, EventArgs e)
        {
            isAdjustable = (newSAspect.iAspect as IVideoOverlayAspect).GetHardwareOverlayAdjustable();
            UpdateUI();
        }
    }
}
