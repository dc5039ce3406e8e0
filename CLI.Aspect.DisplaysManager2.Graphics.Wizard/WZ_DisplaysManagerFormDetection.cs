/*
 * Builds a wizard panel that lists every display reported by the task's context and lets the user
 * pick a first display and, when the adapter allows it, a second one. Populate drives each
 * refresh: it copies the task's current selection into the requested fields, reloads
 * DisplayConnected, recreates one row of picture, radio button and label per display in each panel
 * through InitDisplays, then fills the rows with BuildDisplays. The radio-button handlers write
 * the user's choice back into the task's RequestedFirstDisplayInfo, RequestedSecondDisplayInfo and
 * UseSecondSelectedDisplay and rebuild the rows. The task's bPopulating flag is held true during a
 * refresh so the handlers ignore clicks while it runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    /// <summary>
    /// Displays Manager Detect Panel.
    /// </summary>
    internal sealed partial class WZ_DisplaysManagerFormDetection : UserControl
    {
        /// <summary>
        /// Strings that holds the pictures control.
        /// </summary>
        internal StringHolder StringHolder_;

        /// <summary>
        /// Flag that indicates that it's the first time that the form runs.
        /// </summary>
        private bool FirstRun_ = true;

        /// <summary>
        /// Vector that holds a list of type display.
        /// </summary>
        private List<DisplayInfo> DisplayConnected = new List<DisplayInfo>();

        /// <summary>
        /// Pointer to the current Task.
        /// </summary>
        private WZ_DisplaysManagerTaskE_EasySetup iTask;

        /// <summary>
        /// Max connected displays.
        /// </summary>
        private int maxConnectedDisplays;

        /// <summary>
        /// Second Display Supported.
        /// </summary>
        private Boolean SecondDisplaySupported_;

        /// <summary>
        /// Main panel location.
        /// </summary>
        private Int32 mainLocation;

        /// <summary>
        /// Store the iAdapter.
        /// </summary>
        private IAdapter iAdapter;

        /// <summary>
        /// Represents a display data structure.
        /// </summary>
        private struct DisplayData
        {
            /// <summary>
            /// Set to Generic when a slot is created and for the None slot, so BuildDisplays
            /// relabels the slot as soon as a real display type lands in it.
            /// </summary>
            public int DisplayType;             // Keep track of the type of the device, due to the fact that this listbox will not refresh it's data every time this panel get focused.
            /// <summary>
            /// DisplayIndex of the DisplayInfo shown in this slot; both click handlers match it
            /// against DisplayConnected entries to find the chosen display.
            /// </summary>
            public int DisplayIndex;            
            public Label DisplayName;
            /// <summary>
            /// True while the slot is shown; the trailing hide loop in BuildDisplays only touches
            /// slots with this set. Because DisplayData is a struct, fields are changed through the
            /// array element (device_[i].X); a copy taken by foreach would not write back.
            /// </summary>
            public bool Connected;
            public PictureBox Image;            // Holds a reference to the image.
            public RadioButton Selected;        // Holds a reference to the radio button.
        }

        /// <summary>
        /// Represents main displays.
        /// </summary>
        private DisplayData[] mainDisplays;

        /// <summary>
        /// Represents secondary displays.
        /// </summary>
        private DisplayData[] secondDisplays;

        /// <summary>
        /// Default constructor for the class, initializes the context and the strings.
        /// </summary>
        /// <param name="stringHolder_">Holds the display string and the spread sheet picture.</param>
        internal WZ_DisplaysManagerFormDetection(StringHolder stringHolder_, IAdapter iAdapter_)
        {
            iAdapter = iAdapter_;

            try
            {
                // Must run first: it creates panelMainDisplays, whose location is read further
                // down, and the controls that ApplyResources then works on.
                InitializeComponent();

                ResourceManager.ApplyResources(this);

                StringHolder_ = stringHolder_;

                IWZForm IWZForm_ = WZUI.IWZForm;

                //  Re-Skin Pictures.

                ((Bitmap)this.StringHolder_.pbCRTOn.Image).MakeTransparent(Color.Yellow);
                // Yellow in each bitmap is made transparent before the picture box is reskinned.
                // LoadImages later hands out these same Image objects, so every display slot shows
                // the transparent version.
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbCRTOn);
                ((Bitmap)this.StringHolder_.pbCRTOff.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbCRTOff);
                ((Bitmap)this.StringHolder_.pbTVOn.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbTVOn);
                ((Bitmap)this.StringHolder_.pbTVOff.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbTVOff);
                ((Bitmap)this.StringHolder_.pbLCDOn.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbLCDOn);
                ((Bitmap)this.StringHolder_.pbLCDOff.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbLCDOff);
                ((Bitmap)this.StringHolder_.pbIntegratedLCDOn.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbIntegratedLCDOn);
                ((Bitmap)this.StringHolder_.pbIntegratedLCDOff.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbIntegratedLCDOff);
                ((Bitmap)this.StringHolder_.pbDFPOn.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbDFPOn);
                ((Bitmap)this.StringHolder_.pbDFPOff.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbDFPOff);
                ((Bitmap)this.StringHolder_.pbCVOn.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbCVOn);
                ((Bitmap)this.StringHolder_.pbCVOff.Image).MakeTransparent(Color.Yellow);
                IWZForm_.ReSkinPictureBox(this.StringHolder_.pbCVOff);

                //  Initialize some variables

                this.mainLocation = this.panelMainDisplays.Location.X;
                // The main panel's starting X was captured just above; BuildDisplays restores it
                // when the second panel is shown and centres the panel otherwise.
                this.Dock = DockStyle.Fill;
                // Kept hidden until Populate shows it.
                this.Hide();
            }
            catch (Exception e)
            {
                // Errors are logged and not rethrown, so the caller may receive a control that is
                // only partly set up.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Once a new task is loaded, this will populate the current 
        /// values into the user interface
        /// </summary>
        /// <param name="iTask_">Pointer to the current task interface.</param>
        /// <param name="showControls_">Should show controls or not</param>
        internal void Populate(ITask iTask_, bool showControls_)
        {
            #region Validate Arguments
            //-----------------------------------
            if (null == iTask_)
            {
                // This check sits outside the try block, so whatever this call raises is not
                // caught by the handler below.
                LogMessages.ReportNullArgumentAndThrowException("iTask");
            }

            #endregion

            try
            {
                #region Populate user interface

                // Task and display lists are refreshed only while the wizard form is enabled;
                // otherwise the panel is just brought forward and shown.
                if (WZUI.IWZForm.Form.Enabled)
                {
                    iTask = iTask_ as WZ_DisplaysManagerTaskE_EasySetup;

                    // Held true until the end of Populate so the radio-button handlers return at
                    // once while rows are rebuilt.
                    iTask.bPopulating = true;

                    iTask.UpdateRuntimeConnector();

                    // The requested selection starts as the current one, so the rows first show
                    // what is active now.
                    iTask.RequestedFirstDisplayInfo = iTask.CurrentFirstDisplayInfo;
                    iTask.RequestedSecondDisplayInfo = iTask.CurrentSecondDisplayInfo;

                    // Needed because GetConnectedDisplay appends; without clearing, each Populate
                    // would add every display again.
                    DisplayConnected.Clear();

                    // With zero displays reported, InitDisplays and BuildDisplays are skipped and
                    // the rows from the previous run stay as they were.
                    if (GetConnectedDisplay())
                    {
                        InitDisplays();

                        SGraphicsAdapter sGraphicsAdapter = iTask.IDisplayManagerCCAAContext_.GetAdapter(iTask.CurrentFirstDisplayInfo);

                        // The second list is offered when the adapter of the current first display
                        // reports any of the extended, clone or stretch usabilities as
                        // VisibleToPRIRETIA.
                        this.SecondDisplaySupported_ = sGraphicsAdapter.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA ||
                                                       sGraphicsAdapter.UsabilityDisplaysManagerClone.VisibleToPRIRETIA ||
                                                       sGraphicsAdapter.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA;

                        // Main list first, then the second list; the second call also shows or
                        // hides panelSecondDisplays and places the main panel.
                        BuildDisplays(0);
                        BuildDisplays(1);
                    }
                }

                this.BringToFront();
                this.Show();

                // Cleared only after the panel is shown, so clicks raised while showing are
                // ignored too.
                iTask.bPopulating = false;

                #endregion
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Reset control.
        /// </summary>
        internal void Destroy()
        {
            // Drops the task reference; Populate must be called again before any radio button is
            // clicked, since both handlers read iTask.
            this.Hide();
            this.iTask = null;
        }

        /// <summary>
        /// Everytime this panel is disposed, this method will get triggered
        /// </summary>
        /// <param name="isDisposing_">true for disposing.</param>
        protected override void Dispose(bool isDisposing_)
        {
            // Only the designer container is disposed here; the base call disposes the child
            // controls still attached to this control.
            if (isDisposing_ && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// Initialize all displays.
        /// </summary>
        private void InitDisplays()
        {
            IWZForm IWZForm_ = WZUI.IWZForm;

            // Rows from an earlier Populate are detached from the panel before new ones are made,
            // so the panel never holds two sets.
            if (this.mainDisplays != null)
            {
                for (int i = 0; i < this.mainDisplays.Length; ++i)
                {
                    this.panelMainDisplays.Controls.Remove(this.mainDisplays[i].Image);
                    this.panelMainDisplays.Controls.Remove(this.mainDisplays[i].Selected);
                    this.panelMainDisplays.Controls.Remove(this.mainDisplays[i].DisplayName);
                }
            }

            // One main slot per connected display.
            this.mainDisplays = new DisplayData[this.maxConnectedDisplays];

            for (int i = 0; i < this.maxConnectedDisplays; ++i)
            {
                this.mainDisplays[i].DisplayType = DisplayType.Generic;
                this.mainDisplays[i].Connected = false;

                //  Monitor.

                this.mainDisplays[i].Image = new PictureBox();
                this.mainDisplays[i].Image.Size = new Size(70, 54);
                // Rows are 60 pixels apart. Row 2, for example, puts the picture at y = 136, the
                // radio button at 146 and the name label at 170.
                this.mainDisplays[i].Image.Location = new Point(0, i * 60 + 16);
                this.mainDisplays[i].Image.SizeMode = PictureBoxSizeMode.StretchImage;
                this.mainDisplays[i].Image.Visible = false;

                IWZForm_.ReSkinPictureBox(this.mainDisplays[i].Image);

                this.mainDisplays[i].Selected = new RadioButton();

                this.mainDisplays[i].Selected.Size = new Size(160, 24);
                this.mainDisplays[i].Selected.Location = new Point(80, i * 60 + 26);
                this.mainDisplays[i].Selected.Visible = false;
                // Slots start hidden, disabled and unchecked; BuildDisplays decides what each one
                // shows.
                this.mainDisplays[i].Selected.Enabled = false;
                this.mainDisplays[i].Selected.Checked = false;
                this.mainDisplays[i].Selected.TabStop = true;
                // Main radio buttons take tab indexes 0 to n-1; second-list buttons continue from
                // n, so tabbing runs down the main list first.
                this.mainDisplays[i].Selected.TabIndex = i;
                this.mainDisplays[i].Selected.FlatStyle = FlatStyle.System;
                // All main radio buttons share one handler, which finds the checked slot itself
                // instead of using the sender.
                this.mainDisplays[i].Selected.Click += new EventHandler(this.mainRadioButton_Clicked);

                this.mainDisplays[i].DisplayName = new Label();
                this.mainDisplays[i].DisplayName.Text = String.Empty;
                this.mainDisplays[i].DisplayName.Size = new Size(160, 16);
                this.mainDisplays[i].DisplayName.Location = new Point(94, i * 60 + 50);
                this.mainDisplays[i].DisplayName.Visible = false;
                this.mainDisplays[i].DisplayName.FlatStyle = FlatStyle.System;

                this.panelMainDisplays.Controls.Add(this.mainDisplays[i].Image);
                this.panelMainDisplays.Controls.Add(this.mainDisplays[i].Selected);
                this.panelMainDisplays.Controls.Add(this.mainDisplays[i].DisplayName);

                WZUI.IWZForm.AddToolTip(this.mainDisplays[i].Selected, this.StringHolder_.lblStrTTEnable.Text);
            }

            if (this.secondDisplays != null)
            {
                for (int i = 0; i < this.secondDisplays.Length; ++i)
                {
                    this.panelSecondDisplays.Controls.Remove(this.secondDisplays[i].Image);
                    this.panelSecondDisplays.Controls.Remove(this.secondDisplays[i].Selected);
                    this.panelSecondDisplays.Controls.Remove(this.secondDisplays[i].DisplayName);
                }
            }

            // One extra slot beyond the display count; BuildDisplays turns the slot after the last
            // display into the None option.
            this.secondDisplays = new DisplayData[this.maxConnectedDisplays + 1];

            for (int i = 0; i <= this.maxConnectedDisplays; ++i)
            {
                this.secondDisplays[i].DisplayType = DisplayType.Generic;
                this.secondDisplays[i].Connected = false;

                //  Monitor.

                this.secondDisplays[i].Image = new PictureBox();
                this.secondDisplays[i].Image.Size = new Size(70, 54);
                this.secondDisplays[i].Image.Location = new Point(0, i * 60 + 16);
                this.secondDisplays[i].Image.SizeMode = PictureBoxSizeMode.StretchImage;
                this.secondDisplays[i].Image.Visible = false;

                IWZForm_.ReSkinPictureBox(this.secondDisplays[i].Image);

                this.secondDisplays[i].Selected = new RadioButton();

                this.secondDisplays[i].Selected.Size = new Size(160, 24);
                this.secondDisplays[i].Selected.Location = new Point(80, i * 60 + 26);
                this.secondDisplays[i].Selected.Visible = false;
                this.secondDisplays[i].Selected.Enabled = false;
                this.secondDisplays[i].Selected.Checked = false;
                this.secondDisplays[i].Selected.TabStop = true;
                // With 3 displays the second-list buttons get tab indexes 3 to 6, following the
                // main list's 0 to 2.
                this.secondDisplays[i].Selected.TabIndex = this.maxConnectedDisplays + i;
                this.secondDisplays[i].Selected.FlatStyle = FlatStyle.System;
                // The handler checks the sender's text to tell the None option from a real
                // display.
                this.secondDisplays[i].Selected.Click += new EventHandler(this.secondRadioButton_Clicked);

                this.secondDisplays[i].DisplayName = new Label();
                this.secondDisplays[i].DisplayName.Text = String.Empty;
                this.secondDisplays[i].DisplayName.Size = new Size(160, 16);
                this.secondDisplays[i].DisplayName.Location = new Point(94, i * 60 + 50);
                this.secondDisplays[i].DisplayName.Visible = false;
                this.secondDisplays[i].DisplayName.FlatStyle = FlatStyle.System;

                this.panelSecondDisplays.Controls.Add(this.secondDisplays[i].Image);
                this.panelSecondDisplays.Controls.Add(this.secondDisplays[i].Selected);
                this.panelSecondDisplays.Controls.Add(this.secondDisplays[i].DisplayName);

                WZUI.IWZForm.AddToolTip(this.secondDisplays[i].Selected, this.StringHolder_.lblStrTTEnable.Text);
            }
        }

        /// <summary>
        /// Gets all connected displays.
        /// </summary>
        private bool GetConnectedDisplay()
        {
            bool WasGenerated_ = false;

            // Every display from the context is added, whether its DisplayStatus is set or not;
            // BuildDisplays uses that flag only for pictures and checks.
            ReadOnlyCollection<DisplayInfo> all = iTask.IDisplayManagerCCAAContext_.GetAllDisplays();

            foreach (DisplayInfo displayInfo in all)
            {
                this.DisplayConnected.Add(displayInfo);
            }

            // This count sizes the slot arrays in InitDisplays, so it must be set before
            // InitDisplays runs.
            this.maxConnectedDisplays = this.DisplayConnected.Count;

            if (this.maxConnectedDisplays > 0)
            {
                WasGenerated_ = true;
            }
            return WasGenerated_;
        }

        /// <summary>
        /// Main radio button clicked.
        /// </summary>
        private void mainRadioButton_Clicked(object sender, EventArgs e)
        {
            // Clicks raised while Populate runs are ignored.
            if (iTask.bPopulating)
            {
                return;
            }

            // The first main click after construction only clears FirstRun_ and rebuilds the rows;
            // it does not change the requested first display.
            if (!this.FirstRun_)
            {
                // Finds the checked main slot and maps its DisplayIndex back to the matching
                // DisplayConnected entry.
                foreach (DisplayData display in this.mainDisplays)
                {
                    if (display.Selected.Checked)
                    {
                        foreach (DisplayInfo displayInfo in this.DisplayConnected)
                        {
                            if (displayInfo.DisplayIndex == display.DisplayIndex)
                            {
                                iTask.RequestedFirstDisplayInfo = displayInfo;

                                // Choosing a new first display clears the second choice, so the
                                // second list falls back to None.
                                iTask.RequestedSecondDisplayInfo = iTask.UnInitializedDisplayInfo;
                                iTask.UseSecondSelectedDisplay = false;

                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                this.FirstRun_ = false;
            }

            // Both lists are rebuilt because the second list disables the row matching the
            // requested first display.
            BuildDisplays(0);
            BuildDisplays(1);
        }

        /// <summary>
        /// Second radio button clicked.
        /// </summary>
        private void secondRadioButton_Clicked(object sender, EventArgs e)
        {
            if (iTask.bPopulating)
            {
                return;
            }

            // Clicking None clears the second display and turns UseSecondSelectedDisplay off.
            if (((RadioButton)sender).Text == this.StringHolder_.lblStrNone.Text)
            {
                iTask.RequestedSecondDisplayInfo = iTask.UnInitializedDisplayInfo;

                iTask.UseSecondSelectedDisplay = false;
            }
            else
            {
                iTask.UseSecondSelectedDisplay = true;

                // Finds the checked second-list slot and looks up the DisplayInfo with the same
                // DisplayIndex.
                foreach (DisplayData display in this.secondDisplays)
                {
                    if (display.Selected.Checked)
                    {
                        foreach (DisplayInfo displayInfo in this.DisplayConnected)
                        {
                            if (displayInfo.DisplayIndex == display.DisplayIndex)
                            {
                                iTask.RequestedSecondDisplayInfo = displayInfo;

                                break;
                            }
                        }
                    }
                }
            }

            // Only the second list depends on this choice, so the main list is left alone.
            BuildDisplays(1);
        }

        /// <summary>
        /// Build displays.
        /// </summary>
        private void BuildDisplays(int index_)
        {
            // The main list is always built; the second list is built only when the adapter allows
            // a second display, otherwise the else branch hides its panel.
            if ((0 == index_) || this.SecondDisplaySupported_)
            {
                int i = 0;

                bool deviceOn = true;
                bool deviceOff = false;

                bool hasDisableOption = false;

                // i walks the slots in step with DisplayConnected, so the array must hold at least
                // one slot per connected display, as InitDisplays arranges.
                DisplayData[] device_ = (0 == index_) ? this.mainDisplays : this.secondDisplays;

                foreach (DisplayInfo displayInfo in this.DisplayConnected)
                {
                    //-------------------------------------------------------------------
                    // Load images.
                    //-------------------------------------------------------------------
                    if (displayInfo.DisplayStatus &&
                        ((0 == index_) && displayInfo.Equals(iTask.RequestedFirstDisplayInfo)) ||
                        ((1 == index_) && displayInfo.Equals(iTask.RequestedSecondDisplayInfo) &&
                        iTask.UseSecondSelectedDisplay))
                    {
                        // Because && binds tighter than ||, DisplayStatus only gates the main-list
                        // case; in the second list a display shows its "on" picture when it equals
                        // RequestedSecondDisplayInfo and UseSecondSelectedDisplay is true.
                        device_[i].Image.Image = LoadImages(displayInfo.DisplayShowType, deviceOn);
                    }
                    else
                    {
                        device_[i].Image.Image = LoadImages(displayInfo.DisplayShowType, deviceOff);
                    }

                    // Recorded here so the click handlers can map this slot back to its
                    // DisplayInfo.
                    device_[i].DisplayIndex = displayInfo.DisplayIndex;

                    if (DisplayType.CRT == displayInfo.DisplayShowType)
                    {
                        // Only CRT picture names carry the display index; other types share a
                        // fixed name.
                        device_[i].Image.Name = "pbMonitor" + displayInfo.DisplayIndex;
                    }
                    else if (DisplayType.TV == displayInfo.DisplayShowType)
                    {
                        device_[i].Image.Name = "pbTV";
                    }
                    else if (DisplayType.LCD == displayInfo.DisplayShowType)
                    {
                        device_[i].Image.Name = "pbLCD";
                    }
                    else if (DisplayType.DFP == displayInfo.DisplayShowType)
                    {
                        device_[i].Image.Name = "pbDFP";
                    }
                    else if (DisplayType.CV == displayInfo.DisplayShowType)
                    {
                        device_[i].Image.Name = "pbCV";
                    }

                    device_[i].Image.Show();

                    //-------------------------------------------------------------------
                    // Radio button.
                    //-------------------------------------------------------------------
                    if (device_[i].DisplayType != displayInfo.DisplayShowType || device_[i].DisplayName.Text != displayInfo.DisplayName)
                    {
                        // The name label ends up wrapped as " (name)", which rarely equals the raw
                        // DisplayName, so this relabelling runs on most builds and not only when
                        // the type changes.
                        if (DisplayType.CRT == displayInfo.DisplayShowType)
                        {
                            device_[i].Selected.Name = "rbMonitor" + displayInfo.DisplayIndex;
                            // CRT slots are labelled as integrated LCD when the task's
                            // bIntegratedLCD is set, matching the picture LoadImages picks.
                            device_[i].Selected.Text = iTask.bIntegratedLCD ? this.StringHolder_.lblStrIntegratedLCD.Text : this.StringHolder_.lblStrCRT.Text;
                            device_[i].Selected.AutoSize = true;

                            // A name is shown only when it is non-null, non-empty and not
                            // "DEFAULT" in any letter case; otherwise the label keeps its current
                            // text.
                            if ((displayInfo.DisplayName != null) && (displayInfo.DisplayName.Equals(string.Empty) == false) && displayInfo.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT") == false)
                            {
                                device_[i].DisplayName.Text = displayInfo.DisplayName;
                            }

                            // Non-empty text gets a leading space and parentheses: "Panel" becomes
                            // " (Panel)"; empty text stays empty.
                            device_[i].DisplayName.Text = device_[i].DisplayName.Text.Equals(string.Empty) ? string.Empty : " (" + device_[i].DisplayName.Text + ")";
                        }
                        else if (DisplayType.TV == displayInfo.DisplayShowType)
                        {
                            device_[i].Selected.Name = "rbTV";
                            device_[i].Selected.Text = this.StringHolder_.lblStrTV.Text;
                            device_[i].Selected.AutoSize = true;

                            // TV slots show the output type instead of the display name; a value
                            // matching none of these cases leaves the label text unchanged.
                            switch (displayInfo.DisplayOutputType)
                            {
                                case (int) OutputType.Analog: device_[i].DisplayName.Text = this.StringHolder_.lblStrAnalog.Text;
                                    break;

                                case (int) OutputType.Composite: device_[i].DisplayName.Text = this.StringHolder_.lblStrComposite.Text;
                                    break;

                                case (int) OutputType.Digital: device_[i].DisplayName.Text = this.StringHolder_.lblStrDigital.Text;
                                    break;

                                case (int) OutputType.SVideo: device_[i].DisplayName.Text = this.StringHolder_.lblStrSVideo.Text;
                                    break;

                                case 0: device_[i].DisplayName.Text = string.Empty;
                                    break;
                            }

                            device_[i].DisplayName.Text = device_[i].DisplayName.Text.Equals(string.Empty) ? string.Empty : " (" + device_[i].DisplayName.Text + ")";
                        }
                        else if (DisplayType.LCD == displayInfo.DisplayShowType)
                        {
                            device_[i].Selected.Name = "rbLCD";
                            device_[i].Selected.Text = this.StringHolder_.lblStrLCD.Text;
                            device_[i].Selected.AutoSize = true;

                            if ((displayInfo.DisplayName != null) && (displayInfo.DisplayName.Equals(string.Empty) == false) && displayInfo.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT") == false)
                            {
                                device_[i].DisplayName.Text = displayInfo.DisplayName;
                            }

                            device_[i].DisplayName.Text = device_[i].DisplayName.Text.Equals(string.Empty) ? string.Empty : " (" + device_[i].DisplayName.Text + ")";
                        }
                        else if (DisplayType.DFP == displayInfo.DisplayShowType)
                        {
                            device_[ i ].Selected.Name = "rbDFP";
                            device_[ i ].Selected.Text = this.StringHolder_.lblStrDFP.Text;
                            device_[ i ].Selected.AutoSize = true;

                            if ((displayInfo.DisplayName != null) && (displayInfo.DisplayName.Equals(string.Empty) == false) && displayInfo.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT") == false)
                            {
                                device_[ i ].DisplayName.Text = displayInfo.DisplayName;
                            }

                            device_[ i ].DisplayName.Text = device_[ i ].DisplayName.Text.Equals(string.Empty) ? string.Empty : " (" + device_[ i ].DisplayName.Text + ")";
                        }
                        else if (DisplayType.CV == displayInfo.DisplayShowType)
                        {
                            device_[i].Selected.Name = "rbCV";
                            device_[i].Selected.Text = this.StringHolder_.lblStrCV.Text;
                            device_[i].Selected.AutoSize = true;

                            // The connector suffix comes from the adapter's SDeviceDFP aspect for
                            // this display, looked up under AspectName + "." + DisplayIndex.
                            SDeviceDFP sDeviceDFP = iAdapter.GetSAspect( SDeviceDFP.AspectName + "." + displayInfo.DisplayIndex ) as SDeviceDFP;

                            if ( sDeviceDFP == null )
                            {
                                // No aspect found: the component-video string is appended.
                                device_[ i ].Selected.Text += " " + this.StringHolder_.lblStrComponentVideo.Text;
                            }
                            else
                            {
                                // An AdapterIndex of -1 adds no suffix.
                                if ( -1 == displayInfo.AdapterIndex )
                                {
                                    device_[ i ].Selected.Text += string.Empty;
                                }
                                else
                                {
                                    DFPInfo DFPInfo_ = sDeviceDFP.DFPInfoText.Control.Current;

                                    switch ( DFPInfo_.ConnectorType )
                                    {
                                        case Connector.DisplayPort:
                                            device_[ i ].Selected.Text += " " + this.StringHolder_.lblStrDisplayPort.Text;
                                            break;

                                        case Connector.HDMI:
                                            device_[ i ].Selected.Text += " " + this.StringHolder_.lblStrHDMI.Text;
                                            break;

                                        // Any connector other than DisplayPort and HDMI is
                                        // labelled DVI.
                                        default:
                                            device_[ i ].Selected.Text += " " + this.StringHolder_.lblStrDVI.Text;
                                            break;
                                    }
                                }
                            }
                 
                            if ((displayInfo.DisplayName != null) && (displayInfo.DisplayName.Equals(string.Empty) == false) && displayInfo.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT") == false)
                            {
                                device_[i].DisplayName.Text = displayInfo.DisplayName;
                            }
                 
                            device_[i].DisplayName.Text = device_[i].DisplayName.Text.Equals(string.Empty) ? string.Empty : " (" + device_[i].DisplayName.Text + ")";
                        }

                        // Remembers the type this slot was labelled for, feeding the change test
                        // above on the next build.
                        device_[i].DisplayType = displayInfo.DisplayShowType;
                    }

                    // In the second list, the row holding the requested first display is disabled
                    // so the same display cannot be chosen twice; main rows are always enabled.
                    device_[i].Selected.Enabled = (0 == index_) || ((1 == index_) && !(iTask.RequestedFirstDisplayInfo.DisplayIndex == device_[i].DisplayIndex));
                    device_[i].DisplayName.Enabled = device_[i].Selected.Enabled;
                    // Same precedence as the picture test: Enabled and DisplayStatus only gate the
                    // main-list case.
                    device_[i].Selected.Checked = (device_[i].Selected.Enabled && (displayInfo.DisplayStatus) &&
                        ((0 == index_) && displayInfo.Equals(iTask.RequestedFirstDisplayInfo)) ||
                        ((1 == index_) && displayInfo.Equals(iTask.RequestedSecondDisplayInfo) &&
                        iTask.UseSecondSelectedDisplay));

                    device_[i].Selected.Show();
                    device_[i].DisplayName.Show();

                    device_[i].Connected = true;

                    if (1 == index_)
                    {
                        // Tracks whether any real display is checked in the second list; the None
                        // option is checked only when none is.
                        hasDisableOption |= device_[i].Selected.Checked;
                    }

                    ++i;
                }

                if (1 == index_)
                {
                    // After the loop i equals the number of displays, so this is the extra slot
                    // InitDisplays reserved; it shows no picture.
                    device_[i].Image.Hide();

                    // Generic forces a relabel if a real display occupies this slot on a later
                    // build.
                    device_[i].DisplayType = DisplayType.Generic;
                    device_[i].Selected.Name = "rbNone";
                    device_[i].Selected.Text = this.StringHolder_.lblStrNone.Text;
                    device_[i].Selected.Enabled = true;
                    device_[i].Selected.Checked = !hasDisableOption;

                    device_[i].Selected.Show();

                    device_[i].Connected = true;
                }

                // Any slot beyond the filled ones that is still marked Connected is hidden; the
                // range starts at i + index_ so the None slot of the second list is skipped.
                for (int j = (i + index_); j < (this.maxConnectedDisplays + index_); ++j)
                {
                    if (device_[j].Connected)
                    {
                        device_[j].Image.Hide();
                        device_[j].Selected.Hide();

                        device_[j].Selected.Enabled = false;
                        device_[i].DisplayName.Hide();

                        device_[j].Connected = false;
                    }
                }

                if (1 == index_)
                {
                    // With both lists visible the main panel goes back to the X captured in the
                    // constructor.
                    this.panelSecondDisplays.Show();
                    this.panelMainDisplays.Location = new Point(this.mainLocation, this.panelMainDisplays.Location.Y);
                }
            }
            else
            {
                this.panelSecondDisplays.Hide();
                // Main panel centred horizontally: a 500-pixel-wide control with a 200-pixel panel
                // puts it at x = 150.
                this.panelMainDisplays.Location = new Point(((this.Size.Width - this.panelMainDisplays.Size.Width) / 2), this.panelMainDisplays.Location.Y);
            }
        }

        /// <summary>
        /// Load all images
        /// </summary>
        private Image LoadImages(int displayType_, bool deviceStatus_)
        {
            // Any type other than CRT, TV, LCD, DFP or CV returns null, which clears the slot's
            // picture.
            Image img = null;

            if (DisplayType.CRT == displayType_)
            {
                // CRT displays use the integrated-LCD pictures when the task's bIntegratedLCD is
                // set.
                if (iTask.bIntegratedLCD)
                {
                    img = deviceStatus_ ? this.StringHolder_.pbIntegratedLCDOn.Image : this.StringHolder_.pbIntegratedLCDOff.Image;
                }
                else
                {
                    img = deviceStatus_ ? this.StringHolder_.pbCRTOn.Image : this.StringHolder_.pbCRTOff.Image;
                }
            }
            else if (DisplayType.TV == displayType_)
            {
                img = deviceStatus_ ? this.StringHolder_.pbTVOn.Image : this.StringHolder_.pbTVOff.Image;
            }
            else if (DisplayType.LCD == displayType_)
            {
                img = deviceStatus_ ? this.StringHolder_.pbLCDOn.Image : this.StringHolder_.pbLCDOff.Image;
            }
            else if (DisplayType.DFP == displayType_)
            {
                img = deviceStatus_ ? this.StringHolder_.pbDFPOn.Image : this.StringHolder_.pbDFPOff.Image;
            }
            else if (DisplayType.CV == displayType_)
            {
                img = deviceStatus_ ? this.StringHolder_.pbCVOn.Image : this.StringHolder_.pbCVOff.Image;
            }

            return img;
        }
    }
}
