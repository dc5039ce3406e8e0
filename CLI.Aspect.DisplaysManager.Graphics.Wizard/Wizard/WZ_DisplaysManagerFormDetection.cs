/*
 * Shows a wizard page that lists the displays of the selected graphics adapter in two columns of
 * radio buttons: one for the main display and one for an optional second display. Populate reads
 * the available displays from the task's adapter and sizes the control arrays through
 * InitDisplays. It then builds the ordered display list in GetConnectedDisplay and fills both
 * columns with BuildDisplays. The radio handlers write the user's choice into the shared
 * DisplayConnected list and the task's first and second selected display, then rebuild, so the
 * second column enables only displays the graphics caste allows next to the first choice. Populate
 * must run before any handler, since the handlers use the task it stores.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;

using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using TVType = VELVIVEX.CLI.Caste.Graphics.Shared.OutputType;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// Docked to fill its parent and hidden on construction. It becomes visible only through
    /// Populate and is hidden again by Destroy.
    /// </summary>
    internal sealed class WZ_DisplaysManagerFormDetection : UserControl
    {
        #region fields (1)

        internal StringHolder s;

        #endregion fields
        #region fields (5)

        /// <summary>
        /// Set by Populate and cleared by Destroy. Both radio handlers, BuildDisplays and
        /// LoadImages read it, so they depend on Populate having stored a task first.
        /// </summary>
        private WZ_DisplaysManagerTaskE_EasySetup iTask;
        /// <summary>
        /// Number of displays the adapter reported at the last enabled Populate. It sizes
        /// mainDisplays to this count and secondDisplays to one more, and it bounds the hiding loop
        /// in BuildDisplays.
        /// </summary>
        private int maxConnectedDisplays;
        /// <summary>
        /// True when any of the extended, clone or stretch usability entries is VisibleToPRIRETIA.
        /// When false, BuildDisplays(1) skips the mapping query and hides the second column.
        /// </summary>
        private bool bSecondDisplaySupported;
        /// <summary>
        /// Left edge of the main panel as laid out at construction. BuildDisplays uses it to move
        /// the panel back after centring it while the second column was hidden.
        /// </summary>
        private int mainLocation;

        /// <summary>
        /// Used only to look up the per-display DFP aspect when labels for a CV display are built.
        /// </summary>
        private Foundation.IAdapter iAdapter;

        #endregion fields

        #region controls (7)

        private Label lblDescription1;
        private Label lblDescription2;
        private Label lblMainPanelTitle;
        private Label lblSecondPanelTitle;
        private Panel panelMainDisplays;
        private Panel panelSecondDisplays;
        private System.ComponentModel.IContainer components;

        #endregion controls

        #region constructor (1)

        /// <summary>
        /// Builds the designer controls, makes yellow pixels transparent in each On/Off display
        /// image before reskinning it, records the main panel position and starts hidden. Any
        /// exception is logged only, so a failure leaves a partly set up control and the
        /// constructor still returns.
        /// </summary>
        internal WZ_DisplaysManagerFormDetection
            (StringHolder stringHolder_, Foundation.IAdapter iAdapter_)
        {
            // Assigned before the try block, so it is set even if the rest of construction fails.
            iAdapter = iAdapter_;
            try
            {
                InitializeComponent();
                ResourceManager.ApplyResources(this);
                s = stringHolder_;

                // MakeTransparent changes each bitmap below in place, and LoadImages later hands
                // these same Image objects to the display picture boxes.
                IWZForm form = WZUI.IWZForm;

                ((Bitmap)s.pbCRTOn.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbCRTOn);

                ((Bitmap)s.pbCRTOff.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbCRTOff);

                ((Bitmap)s.pbTVOn.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbTVOn);

                ((Bitmap)s.pbTVOff.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbTVOff);

                ((Bitmap)s.pbLCDOn.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbLCDOn);

                ((Bitmap)s.pbLCDOff.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbLCDOff);

                ((Bitmap)s.pbIntegratedLCDOn.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbIntegratedLCDOn);

                ((Bitmap)s.pbIntegratedLCDOff.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbIntegratedLCDOff);

                ((Bitmap)s.pbDFPOn.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbDFPOn);

                ((Bitmap)s.pbDFPOff.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbDFPOff);

                ((Bitmap)s.pbCVOn.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbCVOn);

                ((Bitmap)s.pbCVOff.Image).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(s.pbCVOff);

                // Read before BuildDisplays can centre the panel, so it holds the laid-out
                // position.
                mainLocation = panelMainDisplays.Location.X;
                Dock = DockStyle.Fill;
                Hide();
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        #endregion constructor

        #region methods (10)

        // public (2) 

        internal void Populate(Component.Wizard.Shared.ITask iTask_, bool showControls_)
        {
            // A null task is passed to the log helper's report-and-throw call before anything else
            // is touched.
            if (iTask_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iTask");
            }

            // When the wizard form is disabled the rebuild is skipped, but the page is still
            // brought to front and shown with whatever it held before.
            if (WZUI.IWZForm.Form.Enabled)
            {
                iTask = iTask_ as WZ_DisplaysManagerTaskE_EasySetup;
                // Raised so the CheckedChanged handlers return early while InitDisplays and
                // BuildDisplays set radio states. It is lowered at the end of Populate.
                iTask.bPopulating = true;

                // The adapter chosen by currentSelectiveIndex supplies both the display list and
                // the usability flags read below.
                SGraphicsAdapter sGraphicsAdapter = iTask.sAdapters[iTask.currentSelectiveIndex] as SGraphicsAdapter;

                ReadOnlyCollection<DisplayInfo> displays = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                // Example: three available displays give three main slots and four second slots in
                // InitDisplays.
                maxConnectedDisplays = displays.Count;

                bSecondDisplaySupported =
                    sGraphicsAdapter.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA ||
                    sGraphicsAdapter.UsabilityDisplaysManagerClone.VisibleToPRIRETIA ||
                    sGraphicsAdapter.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA;

                // Controls are recreated on every enabled Populate, before GetConnectedDisplay, so
                // the slot arrays match the current display count.
                InitDisplays();

                // Columns are filled only when GetConnectedDisplay returns true. It returns false
                // after a logged exception, which leaves the freshly created controls hidden.
                if (GetConnectedDisplay())
                {
                    // The main column is drawn before the second. The second column's enabled
                    // buttons depend on the task's FirstSelectedDisplay.
                    BuildDisplays(0);
                    BuildDisplays(1);
                }
            }

            BringToFront();
            Show();

            // iTask can still be null here when the form was disabled and no earlier Populate
            // stored a task.
            if (iTask != null)
            {
                iTask.bPopulating = false;
            }
        }

        /// <summary>
        /// Hides the page and drops the task reference. The display controls and DisplayConnected
        /// stay as they are until the next enabled Populate rebuilds them.
        /// </summary>
        internal void Destroy()
        {
            Hide();
            iTask = null;
        }

        // protected (1) 

        protected override void Dispose(bool isDisposing_)
        {
            // components is disposed only on an explicit Dispose call, following the usual
            // designer pattern.
            if (isDisposing_ && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(isDisposing_);
        }

        // private (7) 

        private void InitDisplays()
        {
            // Removes the previous slot controls from both panels and creates a fresh row per
            // slot: a picture box, a radio button and a name label, all hidden, with the button
            // disabled and unchecked. Rows are stacked 60 pixels apart, so row 2 has its image at
            // y 136, its radio button at y 146 and its label at y 170.
            IWZForm form = WZUI.IWZForm;

            // Null only before the first enabled Populate.
            if (mainDisplays != null)
            {
                for (int displayIndex = 0; displayIndex < mainDisplays.Length; displayIndex++)
                {
                    panelMainDisplays.Controls.Remove(mainDisplays[displayIndex].Image);
                    panelMainDisplays.Controls.Remove(mainDisplays[displayIndex].Selected);
                    panelMainDisplays.Controls.Remove(mainDisplays[displayIndex].DisplayName);
                }
            }

            // A new array of structs starts with null control references and zero fields, which
            // the loop below fills in.
            mainDisplays = new DisplaysType[maxConnectedDisplays];

            for (int displayIndex = 0; displayIndex < maxConnectedDisplays; displayIndex++)
            {
                mainDisplays[displayIndex].DisplayType = DisplayType.Generic;
                mainDisplays[displayIndex].Connected = false;

                mainDisplays[displayIndex].Image = new PictureBox();
                mainDisplays[displayIndex].Image.Size = new Size(70, 54);
                mainDisplays[displayIndex].Image.Location = new Point(0, displayIndex * 60 + 16);
                mainDisplays[displayIndex].Image.SizeMode = PictureBoxSizeMode.StretchImage;
                mainDisplays[displayIndex].Image.Visible = false;
                panelMainDisplays.Controls.Add(mainDisplays[displayIndex].Image);
                form.ReSkinPictureBox(mainDisplays[displayIndex].Image);

                mainDisplays[displayIndex].Selected = new RadioButton();
                mainDisplays[displayIndex].Selected.Size = new Size(160, 24);
                mainDisplays[displayIndex].Selected.Location = new Point(80, displayIndex * 60 + 26);
                mainDisplays[displayIndex].Selected.Visible = false;
                mainDisplays[displayIndex].Selected.Enabled = false;
                mainDisplays[displayIndex].Selected.Checked = false;
                mainDisplays[displayIndex].Selected.TabStop = true;
                // Tab order runs down the main column starting at 0.
                mainDisplays[displayIndex].Selected.TabIndex = displayIndex;
                mainDisplays[displayIndex].Selected.FlatStyle = FlatStyle.System;

                // All main buttons share one panel, so WinForms treats them as one radio group:
                // checking one unchecks the others, and each switch raises CheckedChanged twice.
                mainDisplays[displayIndex].Selected.CheckedChanged += mainRadioButton_Changed;
                WZUI.IWZForm.AddToolTip(mainDisplays[displayIndex].Selected, s.lblStrTTEnable.Text);
                panelMainDisplays.Controls.Add(mainDisplays[displayIndex].Selected);

                mainDisplays[displayIndex].DisplayName = new Label();
                mainDisplays[displayIndex].DisplayName.Text = String.Empty;
                mainDisplays[displayIndex].DisplayName.Size = new Size(160, 16);
                mainDisplays[displayIndex].DisplayName.Location = new Point(94, displayIndex * 60 + 50);
                mainDisplays[displayIndex].DisplayName.Visible = false;
                mainDisplays[displayIndex].DisplayName.FlatStyle = FlatStyle.System;
                panelMainDisplays.Controls.Add(mainDisplays[displayIndex].DisplayName);
            }

            if (secondDisplays != null)
            {
                for (int displayIndex = 0; displayIndex < secondDisplays.Length; displayIndex++)
                {
                    panelSecondDisplays.Controls.Remove(secondDisplays[displayIndex].Image);
                    panelSecondDisplays.Controls.Remove(secondDisplays[displayIndex].Selected);
                    panelSecondDisplays.Controls.Remove(secondDisplays[displayIndex].DisplayName);
                }
            }

            // One slot more than the main column, because BuildDisplays turns the slot after the
            // last display into the None button. With three displays the second column has slots 0
            // to 3.
            secondDisplays = new DisplaysType[maxConnectedDisplays + 1];

            // The <= bound includes that extra slot.
            for (int displayIndex = 0; displayIndex <= maxConnectedDisplays; displayIndex++)
            {
                secondDisplays[displayIndex].DisplayType = DisplayType.Generic;
                secondDisplays[displayIndex].Connected = false;

                secondDisplays[displayIndex].Image = new PictureBox();
                secondDisplays[displayIndex].Image.Size = new Size(70, 54);
                secondDisplays[displayIndex].Image.Location = new Point(0, displayIndex * 60 + 16);
                secondDisplays[displayIndex].Image.SizeMode = PictureBoxSizeMode.StretchImage;
                secondDisplays[displayIndex].Image.Visible = false;
                panelSecondDisplays.Controls.Add(secondDisplays[displayIndex].Image);
                form.ReSkinPictureBox(secondDisplays[displayIndex].Image);

                secondDisplays[displayIndex].Selected = new RadioButton();
                secondDisplays[displayIndex].Selected.Size = new Size(160, 24);
                secondDisplays[displayIndex].Selected.Location = new Point(80, displayIndex * 60 + 26);
                secondDisplays[displayIndex].Selected.Visible = false;
                secondDisplays[displayIndex].Selected.Enabled = false;
                secondDisplays[displayIndex].Selected.Checked = false;
                secondDisplays[displayIndex].Selected.TabStop = true;
                // Continues the tab order after the main column. With three displays, the second
                // column's indices are 3 to 6.
                secondDisplays[displayIndex].Selected.TabIndex = maxConnectedDisplays + displayIndex;
                secondDisplays[displayIndex].Selected.FlatStyle = FlatStyle.System;

                // These buttons share panelSecondDisplays, so they form their own radio group,
                // separate from the main column.
                secondDisplays[displayIndex].Selected.CheckedChanged += secondRadioButton_Changed;
                WZUI.IWZForm.AddToolTip(secondDisplays[displayIndex].Selected, s.lblStrTTEnable.Text);
                panelSecondDisplays.Controls.Add(secondDisplays[displayIndex].Selected);

                secondDisplays[displayIndex].DisplayName = new Label();
                secondDisplays[displayIndex].DisplayName.Text = String.Empty;
                secondDisplays[displayIndex].DisplayName.Size = new Size(160, 16);
                secondDisplays[displayIndex].DisplayName.Location = new Point(94, displayIndex * 60 + 50);
                secondDisplays[displayIndex].DisplayName.Visible = false;
                secondDisplays[displayIndex].DisplayName.FlatStyle = FlatStyle.System;
                panelSecondDisplays.Controls.Add(secondDisplays[displayIndex].DisplayName);
            }
        }

        /// <summary>
        /// Builds the ordered list behind both columns. First come the displays named in the
        /// requested mapping's first and second entries, looked up by DisplayIndex in the available
        /// list. Then come available displays whose status is set and whose AdapterIndex is -1,
        /// copied with status cleared. It stores the list in DisplayConnected and returns true;
        /// after a logged exception it returns false and DisplayConnected keeps its previous
        /// content.
        /// </summary>
        private bool GetConnectedDisplay()
        {
            bool now_Connect = false;
            List<DisplayInfo> currentConnected = new List<DisplayInfo>();

            try
            {
                // -1 means no adapter is selected. In that case the empty list still replaces
                // DisplayConnected below.
                if (-1 != iTask.currentSelectiveIndex)
                {
                    SGraphicsAdapter sGraphicsAdapter = iTask.sAdapters[iTask.currentSelectiveIndex] as SGraphicsAdapter;
                    MapInfo requested = new MapInfo(sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested);

                    ReadOnlyCollection<DisplayInfo> displays =
                        sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                    #region --- Let break point make the main display always shown on the first place ---
                    // Two passes, one per requested entry, so the first requested display lands in
                    // position 0 and the main column lists it first. With this bound the else
                    // branch is never reached.
                    for (int displayMapIndex = 0; displayMapIndex < 2; displayMapIndex++)
                    {
                        List<int> controllerMapList = new List<int>();

                        if (displayMapIndex == 0)
                        {
                            controllerMapList.Add(requested.DisplayIDList[0].DisplayIndex);
                        }
                        else if (displayMapIndex == 1)
                        {
                            controllerMapList.Add(requested.DisplayIDList[1].DisplayIndex);
                        }
                        else
                        {
                            continue;
                        }

                        // A DisplayIndex of -1 in the requested entry means nothing is mapped
                        // there, and the pass adds nothing.
                        if (-1 != controllerMapList[0])
                        {
                            for (int mapListIndex = 0; mapListIndex < controllerMapList.Count; mapListIndex++)
                            {
                                // If no available display has the requested index, this
                                // default-constructed value is added unchanged, so the position is
                                // still taken.
                                DisplayInfo tempInfo = new DisplayInfo();
                                for (int displayIndex = 0; displayIndex < displays.Count; displayIndex++)
                                {
                                    DisplayInfo displayInfo = displays[displayIndex];
                                    // Fields are copied one by one and the search stops at the
                                    // first match; later entries with the same index are ignored.
                                    if (displayInfo.DisplayIndex == controllerMapList[mapListIndex])
                                    {
                                        tempInfo.AdapterIndex = displayInfo.AdapterIndex;
                                        tempInfo.ControllerIndex = displayInfo.ControllerIndex;
                                        tempInfo.DisplayIndex = displayInfo.DisplayIndex;
                                        tempInfo.DisplayName = displayInfo.DisplayName;
                                        tempInfo.DisplayOutputType = displayInfo.DisplayOutputType;
                                        tempInfo.MVPUSupported = displayInfo.MVPUSupported;
                                        tempInfo.DisplayShowType = displayInfo.DisplayShowType;
                                        tempInfo.DisplayStatus = displayInfo.DisplayStatus;
                                        tempInfo.DisplayType = displayInfo.DisplayType;
                                        break;
                                    }
                                }

                                currentConnected.Add(tempInfo);
                            }
                        }
                    }
                    #endregion

                    ReadOnlyCollection<DisplayInfo> displayInfoList =
                        sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                    for (Int32 infoIndex = 0; infoIndex < displayInfoList.Count; infoIndex++)
                    {
                        DisplayInfo displayInfo = displayInfoList[infoIndex];

                        // Only displays that report status true but have an AdapterIndex of -1 are
                        // appended. Every other available display is left out of the columns.
                        if (displayInfo.DisplayStatus &&
                            -1 == displayInfo.AdapterIndex)
                        {
                            DisplayInfo tempInfo = new DisplayInfo();
                            tempInfo.AdapterIndex = displayInfo.AdapterIndex;
                            tempInfo.ControllerIndex = displayInfo.ControllerIndex;
                            tempInfo.DisplayIndex = displayInfo.DisplayIndex;
                            tempInfo.DisplayName = displayInfo.DisplayName;
                            tempInfo.DisplayOutputType = displayInfo.DisplayOutputType;
                            tempInfo.MVPUSupported = displayInfo.MVPUSupported;
                            tempInfo.DisplayShowType = displayInfo.DisplayShowType;
                            tempInfo.DisplayType = displayInfo.DisplayType;
                            // Stored unmarked, so such a display starts unselected in both
                            // columns.
                            tempInfo.DisplayStatus = false;

                            currentConnected.Add(tempInfo);
                        }
                    }
                }

                // List<T> does not override Equals, so this compares references. The newly built
                // list never equals the stored one, and DisplayConnected is replaced on every call
                // that gets this far.
                if (!DisplayConnected.Equals(currentConnected))
                {
                    DisplayConnected = currentConnected;
                    now_Connect = true;
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
                now_Connect = false;
            }

            return now_Connect;
        }

        /// <summary>
        /// Runs for every CheckedChanged in the main column, including the uncheck of the previous
        /// button. Each DisplayConnected entry takes the Checked state of the main slot at the same
        /// position, and the last checked one becomes the task's FirstSelectedDisplay. With none
        /// checked, the task keeps a blank display and UseFirstSelectedDisplay false. Both columns
        /// are then rebuilt, since the second column's allowed choices depend on the first
        /// selection.
        /// </summary>
        private void mainRadioButton_Changed(object sender, EventArgs e)
        {
            // Checked changes made by code during Populate are ignored here.
            if (iTask.bPopulating)
            {
                return;
            }

            int connectedIndex = 0;

            iTask.FirstSelectedDisplay = new DisplayInfo();
            iTask.UseFirstSelectedDisplay = false;

            for (int infoIndex = 0; infoIndex < DisplayConnected.Count; infoIndex++)
            {
                DisplayInfo displayInfo = DisplayConnected[infoIndex];
                displayInfo.DisplayStatus = mainDisplays[connectedIndex].Selected.Checked;
                // The changed copy is written back into the list, so BuildDisplays reads the new
                // status.
                DisplayConnected[infoIndex] = displayInfo;

                if (mainDisplays[connectedIndex].Selected.Checked)
                {
                    iTask.FirstSelectedDisplay = displayInfo;
                    iTask.UseFirstSelectedDisplay = true;
                }
                // connectedIndex always equals infoIndex, which ties each slot to the entry
                // BuildDisplays drew there.
                connectedIndex++;
            }

            BuildDisplays(0);
            BuildDisplays(1);
        }

        /// <summary>
        /// Mirrors the main handler for the second column. It marks only entries not already
        /// marked, so the main choice keeps its status, and it rebuilds only the second column.
        /// Example: with the main choice on entry 0 and the second button checked on entry 1, entry
        /// 1 is marked and becomes SecondSelectedDisplay while entry 0 stays marked. The None slot
        /// sits after the last entry and is never read here, so checking None leaves
        /// UseSecondSelectedDisplay false.
        /// </summary>
        private void secondRadioButton_Changed(object sender, EventArgs e)
        {
            if (iTask.bPopulating)
            {
                return;
            }

            int connectedIndex = 0;

            iTask.SecondSelectedDisplay = new DisplayInfo();
            iTask.UseSecondSelectedDisplay = false;

            for (int infoIndex = 0; infoIndex < DisplayConnected.Count; infoIndex++)
            {
                DisplayInfo displayInfo = DisplayConnected[infoIndex];

                if (!displayInfo.DisplayStatus)
                {
                    displayInfo.DisplayStatus = secondDisplays[connectedIndex].Selected.Checked;
                    DisplayConnected[infoIndex] = displayInfo;
                }

                if (secondDisplays[connectedIndex].Selected.Checked)
                {
                    iTask.SecondSelectedDisplay = displayInfo;
                    iTask.UseSecondSelectedDisplay = true;
                }

                connectedIndex++;
            }

            BuildDisplays(1);
        }

        /// <summary>
        /// Fills one column from DisplayConnected: 0 is the main column, 1 the second. Each entry
        /// gets the picture for its show type, in its On form when it is the column's current
        /// choice, and its button and name label are rebuilt when its type or name changed. The
        /// second column also gets a None button after the last entry. It is hidden entirely, with
        /// the main panel centred, when it is unsupported or no mapping is possible.
        /// </summary>
        private void BuildDisplays(int index_)
        {
            List<int> iPossibleMappingList = null;

            // Only the second column asks the graphics caste which display indices may pair with
            // the first selected display. Without support the list stays null.
            if (1 == index_ && bSecondDisplaySupported)
            {
                IGraphicsCaste
                    iGraphicsCaste = iTask.sGraphicsCaste.ICaste as IGraphicsCaste;
                int firstDisplayIndex = iTask.FirstSelectedDisplay.DisplayIndex;

                iGraphicsCaste.GetControllerAllPossibleMapping(
                    iTask.currentSelectiveIndex, 1, 0, firstDisplayIndex, out iPossibleMappingList);
            }

            // The main column is always drawn. The second is drawn only when the caste returned at
            // least one possible display.
            if (index_ == 0 ||
                (iPossibleMappingList != null && 0 < iPossibleMappingList.Count))
            {
                int connectedIndex = 0;
                // darkMode is true and is passed as the On flag to LoadImages; brightMode is false
                // and picks the Off image.
                bool darkMode = true;
                bool brightMode = false;
                // Set once any second-column display button ends up checked. It decides whether
                // None is checked.
                bool isNoneDevice = false;

                // An alias of the field array. Because DisplaysType is a struct, writing through
                // currentDisplays[i] changes the stored element in place.
                DisplaysType[] currentDisplays = (index_ == 0) ? mainDisplays : secondDisplays;
                // A snapshot of the list. Setting Checked below can run a handler that rewrites
                // DisplayConnected entries, and that does not disturb this loop.
                DisplayInfo[] currentConnect = DisplayConnected.ToArray();

                foreach (DisplayInfo displayInfo in currentConnect)
                {
                    // Drawn in the On form only if the entry is marked and is the column's current
                    // choice. In the second column it must also be in the possible list.
                    // Everything else is drawn in the Off form.
                    if (displayInfo.DisplayStatus &&
                        ((index_ == 0 &&
                          iTask.UseFirstSelectedDisplay &&
                          displayInfo.DisplayIndex == iTask.FirstSelectedDisplay.DisplayIndex) ||
                         (1 == index_ &&
                          iTask.UseSecondSelectedDisplay &&
                          displayInfo.DisplayIndex == iTask.SecondSelectedDisplay.DisplayIndex &&
                          IsPossibleDisplay(displayInfo.DisplayIndex, iPossibleMappingList))))
                    {
                        currentDisplays[connectedIndex].Image.Image = LoadImages(displayInfo.DisplayShowType, darkMode);
                    }
                    else
                    {
                        currentDisplays[connectedIndex].Image.Image = LoadImages(displayInfo.DisplayShowType, brightMode);
                    }

                    if (DisplayType.CRT == displayInfo.DisplayShowType)
                    {
                        // CRT picture boxes carry the display index in their name, for example
                        // pbMonitor2. The other types share one name per type.
                        currentDisplays[connectedIndex].Image.Name = "pbMonitor" + displayInfo.DisplayIndex;
                    }
                    else if (DisplayType.TV == displayInfo.DisplayShowType)
                    {
                        currentDisplays[connectedIndex].Image.Name = "pbTV";
                    }
                    else if (DisplayType.LCD == displayInfo.DisplayShowType)
                    {
                        currentDisplays[connectedIndex].Image.Name = "pbLCD";
                    }
                    else if (DisplayType.DFP == displayInfo.DisplayShowType)
                    {
                        currentDisplays[connectedIndex].Image.Name = "pbDFP";
                    }
                    else if (DisplayType.CV == displayInfo.DisplayShowType)
                    {
                        currentDisplays[connectedIndex].Image.Name = "pbCV";
                    }

                    currentDisplays[connectedIndex].Image.Show();

                    // Labels are rebuilt only when the slot's stored type or label text differs
                    // from this entry, which saves redoing the text on every rebuild.
                    if (
                        currentDisplays[connectedIndex].DisplayType != displayInfo.DisplayShowType ||
                        currentDisplays[connectedIndex].DisplayName.Text != displayInfo.DisplayName)
                    {
                        if (DisplayType.CRT == displayInfo.DisplayShowType)
                        {
                            currentDisplays[connectedIndex].Selected.Name = "rbMonitor" + displayInfo.DisplayIndex;

                            // On an integrated LCD adapter a CRT entry is labelled as the
                            // integrated LCD, matching the picture LoadImages picks.
                            currentDisplays[connectedIndex].Selected.Text =
                                (iTask.bIntegratedLCD) ? s.lblStrIntegratedLCD.Text : s.lblStrCRT.Text;
                            currentDisplays[connectedIndex].Selected.AutoSize = true;

                            // An empty name, or DEFAULT in any casing, leaves the label's previous
                            // text in place.
                            if (displayInfo.DisplayName != null &&
                                !displayInfo.DisplayName.Equals(String.Empty) &&
                                !displayInfo.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT"))
                            {
                                currentDisplays[connectedIndex].DisplayName.Text = displayInfo.DisplayName;
                            }

                            // Non-empty text is wrapped in brackets after a space, so Panel
                            // becomes " (Panel)". Empty text stays empty.
                            currentDisplays[connectedIndex].DisplayName.Text =
                                (currentDisplays[connectedIndex].DisplayName.Text.Equals(String.Empty)) ? String.Empty :
                                    " (" + currentDisplays[connectedIndex].DisplayName.Text + ")";
                        }
                        else if (DisplayType.TV == displayInfo.DisplayShowType)
                        {
                            currentDisplays[connectedIndex].Selected.Name = "rbTV";

                            currentDisplays[connectedIndex].Selected.Text = s.lblStrTV.Text;
                            currentDisplays[connectedIndex].Selected.AutoSize = true;

                            // Output types outside these five cases leave the label's previous
                            // text.
                            switch (displayInfo.DisplayOutputType)
                            {
                                case (Int32)TVType.Analog:
                                    currentDisplays[connectedIndex].DisplayName.Text = s.lblStrAnalog.Text;
                                    break;
                                case (Int32)TVType.Composite:
                                    currentDisplays[connectedIndex].DisplayName.Text = s.lblStrComposite.Text;
                                    break;
                                case (Int32)TVType.Digital:
                                    currentDisplays[connectedIndex].DisplayName.Text = s.lblStrDigital.Text;
                                    break;
                                case (Int32)TVType.SVideo:
                                    currentDisplays[connectedIndex].DisplayName.Text = s.lblStrSVideo.Text;
                                    break;
                                case (Int32)TVType.None:
                                    currentDisplays[connectedIndex].DisplayName.Text = String.Empty;
                                    break;
                            }

                            currentDisplays[connectedIndex].DisplayName.Text =
                                (currentDisplays[connectedIndex].DisplayName.Text.Equals(String.Empty)) ? String.Empty :
                                    " (" + currentDisplays[connectedIndex].DisplayName.Text + ")";
                        }
                        else if (DisplayType.LCD == displayInfo.DisplayShowType)
                        {
                            currentDisplays[connectedIndex].Selected.Name = "rbLCD";

                            currentDisplays[connectedIndex].Selected.Text = s.lblStrLCD.Text;
                            currentDisplays[connectedIndex].Selected.AutoSize = true;

                            if (displayInfo.DisplayName != null &&
                                !displayInfo.DisplayName.Equals(String.Empty) &&
                                !displayInfo.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT"))
                            {
                                currentDisplays[connectedIndex].DisplayName.Text = displayInfo.DisplayName;
                            }

                            currentDisplays[connectedIndex].DisplayName.Text =
                                (currentDisplays[connectedIndex].DisplayName.Text.Equals(String.Empty)) ? String.Empty :
                                    " (" + currentDisplays[connectedIndex].DisplayName.Text + ")";
                        }
                        else if (DisplayType.DFP == displayInfo.DisplayShowType)
                        {
                            currentDisplays[connectedIndex].Selected.Name = "rbDFP";

                            currentDisplays[connectedIndex].Selected.Text = s.lblStrDFP.Text;
                            currentDisplays[connectedIndex].Selected.AutoSize = true;

                            if (displayInfo.DisplayName != null &&
                                !displayInfo.DisplayName.Equals(String.Empty) &&
                                !displayInfo.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT"))
                            {
                                currentDisplays[connectedIndex].DisplayName.Text = displayInfo.DisplayName;
                            }

                            currentDisplays[connectedIndex].DisplayName.Text =
                                (currentDisplays[connectedIndex].DisplayName.Text.Equals(String.Empty)) ? String.Empty :
                                    " (" + currentDisplays[connectedIndex].DisplayName.Text + ")";
                        }
                        else if (DisplayType.CV == displayInfo.DisplayShowType)
                        {
                            currentDisplays[connectedIndex].Selected.Name = "rbCV";
                            currentDisplays[connectedIndex].Selected.Text = s.lblStrCV.Text;
                            currentDisplays[connectedIndex].Selected.AutoSize = true;

                            // The DFP aspect is looked up by its AspectName joined to the display
                            // index with a dot, so index 3 gives the aspect name followed by ".3".
                            Aspect.DeviceDFP.Graphics.Shared.SDeviceDFP sDeviceDFP =
                                iAdapter.GetSAspect(Aspect.DeviceDFP.Graphics.Shared.SDeviceDFP.AspectName + "." + displayInfo.DisplayIndex) as Aspect.DeviceDFP.Graphics.Shared.SDeviceDFP;

                            // With no aspect, the label reads component video and the button keeps
                            // the CV text. An AdapterIndex of -1 clears the label. Otherwise the
                            // connector type replaces the button text with DisplayPort, HDMI or,
                            // for any other connector, DVI, each after a space.
                            if (sDeviceDFP == null)
                            {
                                currentDisplays[connectedIndex].DisplayName.Text = s.lblStrComponentVideo.Text;
                            }
                            else if (-1 == displayInfo.AdapterIndex)
                            {
                                currentDisplays[connectedIndex].DisplayName.Text = String.Empty;
                            }
                            else
                            {
                                Aspect.DeviceDFP.Graphics.Shared.DFPInfo dfpInfo =
                                    sDeviceDFP.DFPInfoText.Control.Current;

                                switch (dfpInfo.ConnectorType)
                                {
                                    case Aspect.DeviceDFP.Graphics.Shared.Connector.DisplayPort:
                                        currentDisplays[connectedIndex].Selected.Text = " " + s.lblStrDisplayPort.Text;
                                        break;
                                    case Aspect.DeviceDFP.Graphics.Shared.Connector.HDMI:
                                        currentDisplays[connectedIndex].Selected.Text = " " + s.lblStrHDMI.Text;
                                        break;
                                    default:
                                        currentDisplays[connectedIndex].Selected.Text = " " + s.lblStrDVI.Text;
                                        break;
                                }
                            }

                            // A real display name then overrides whichever label text was chosen
                            // above.
                            if (displayInfo.DisplayName != null &&
                                !displayInfo.DisplayName.Equals(String.Empty) &&
                                !displayInfo.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT"))
                            {
                                currentDisplays[connectedIndex].DisplayName.Text = displayInfo.DisplayName;
                            }

                            currentDisplays[connectedIndex].DisplayName.Text =
                                (currentDisplays[connectedIndex].DisplayName.Text.Equals(String.Empty)) ? String.Empty :
                                    " (" + currentDisplays[connectedIndex].DisplayName.Text + ")";
                        }

                        // Recorded so the next rebuild can skip the label work when nothing
                        // changed.
                        currentDisplays[connectedIndex].DisplayType = displayInfo.DisplayShowType;
                    }

                    // Main buttons are always enabled. Second-column buttons are enabled only for
                    // displays in the possible list.
                    currentDisplays[connectedIndex].Selected.Enabled = (index_ == 0) ||
                        (1 == index_ && IsPossibleDisplay(displayInfo.DisplayIndex, iPossibleMappingList));

                    // Checked needs the button enabled, the entry marked and a match with the
                    // column's current choice, so a second choice that is no longer possible shows
                    // unchecked. Outside Populate, setting it can fire the column's handler.
                    currentDisplays[connectedIndex].Selected.Checked =
                        currentDisplays[connectedIndex].Selected.Enabled &&
                        displayInfo.DisplayStatus &&
                        ((index_ == 0 &&
                          iTask.UseFirstSelectedDisplay &&
                          displayInfo.DisplayIndex == iTask.FirstSelectedDisplay.DisplayIndex) ||
                         (1 == index_ &&
                          iTask.UseSecondSelectedDisplay &&
                          displayInfo.DisplayIndex == iTask.SecondSelectedDisplay.DisplayIndex));

                    currentDisplays[connectedIndex].Selected.Show();
                    currentDisplays[connectedIndex].DisplayName.Show();
                    currentDisplays[connectedIndex].Connected = true;

                    if (1 == index_)
                    {
                        // Accumulates across the loop, so one checked display button is enough to
                        // leave None unchecked.
                        isNoneDevice = isNoneDevice || currentDisplays[connectedIndex].Selected.Checked;
                    }

                    connectedIndex += 1;
                }

                // The slot right after the last entry becomes the None button, with no picture. It
                // is checked only when no display button in this column is checked. Example: two
                // entries put None in slot 2.
                if (1 == index_)
                {
                    currentDisplays[connectedIndex].Image.Hide();
                    currentDisplays[connectedIndex].DisplayType = DisplayType.Generic;

                    currentDisplays[connectedIndex].Selected.Name = "rbNone";
                    currentDisplays[connectedIndex].Selected.Text = s.lblStrNone.Text;
                    currentDisplays[connectedIndex].Selected.Enabled = true;
                    currentDisplays[connectedIndex].Selected.Checked = !isNoneDevice;
                    currentDisplays[connectedIndex].Selected.Show();

                    currentDisplays[connectedIndex].Connected = true;
                }

                // Hides slots left over from an earlier, longer build. The main column starts at
                // the first unused slot; the second starts one later to skip None, and its end
                // shifts by one to cover the extra slot. Example: with three slots and two
                // entries, the main column hides slot 2 and the second hides slot 3.
                for (int displayIndex = connectedIndex + index_;
                    displayIndex < maxConnectedDisplays + index_; displayIndex++)
                {
                    // Only slots marked Connected by a previous build are touched.
                    if (currentDisplays[displayIndex].Connected)
                    {
                        currentDisplays[displayIndex].Image.Hide();
                        currentDisplays[displayIndex].Selected.Hide();
                        currentDisplays[displayIndex].Selected.Enabled = false;
                        currentDisplays[connectedIndex].DisplayName.Hide();
                        currentDisplays[displayIndex].Connected = false;
                    }
                }

                // When the second column is shown, the main panel returns to the left edge it had
                // at construction.
                if (1 == index_)
                {
                    panelSecondDisplays.Show();
                    panelMainDisplays.Location = new Point(mainLocation, panelMainDisplays.Location.Y);
                }
            }
            else
            {
                panelSecondDisplays.Hide();
                // Reached only for the second column. Example: a 600-pixel-wide page and a
                // 200-pixel panel put the panel at x 200.
                panelMainDisplays.Location = new Point(
                    (this.Size.Width - panelMainDisplays.Size.Width) / 2, panelMainDisplays.Location.Y);
            }
        }

        /// <summary>
        /// True only when the list exists, is non-empty and holds the index. A null list, as left
        /// when the second column is unsupported, gives false.
        /// </summary>
        private bool IsPossibleDisplay(int displayIndex_, List<int> possibleList_)
        {
            bool isPossibleDisplay = false;
            if (possibleList_ != null &&
                0 < possibleList_.Count &&
                possibleList_.Contains(displayIndex_))
            {
                isPossibleDisplay = true;
            }
            return isPossibleDisplay;
        }

        /// <summary>
        /// Maps a display show type to its On or Off picture. For CRT entries it uses the
        /// integrated LCD pictures when the task flags an integrated LCD. Types other than the five
        /// handled return null, which leaves the picture box blank.
        /// </summary>
        private Image LoadImages(int displayType_, bool deviceStatus_)
        {
            Image image = null;

            if (DisplayType.CRT == displayType_)
            {
                if (iTask.bIntegratedLCD)
                {
                    image = (deviceStatus_) ? s.pbIntegratedLCDOn.Image : s.pbIntegratedLCDOff.Image;
                }
                else
                {
                    image = (deviceStatus_) ? s.pbCRTOn.Image : s.pbCRTOff.Image;
                }
            }
            else if (DisplayType.TV == displayType_)
            {
                image = (deviceStatus_) ? s.pbTVOn.Image : s.pbTVOff.Image;
            }
            else if (DisplayType.LCD == displayType_)
            {
                image = (deviceStatus_) ? s.pbLCDOn.Image : s.pbLCDOff.Image;
            }
            else if (DisplayType.DFP == displayType_)
            {
                image = (deviceStatus_) ? s.pbDFPOn.Image : s.pbDFPOff.Image;
            }
            else if (DisplayType.CV == displayType_)
            {
                image = (deviceStatus_) ? s.pbCVOn.Image : s.pbCVOff.Image;
            }
            
            return image;
        }

        #endregion methods

        #region designer (1)

        /// <summary>
        /// Designer layout: creates the two description labels and the two panels with their title
        /// labels, and applies localized resources to each while layout is suspended. The display
        /// rows are added to the panels later by InitDisplays.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(WZ_DisplaysManagerFormDetection));
            this.lblDescription1 = new Label();
            this.lblDescription2 = new Label();
            this.panelMainDisplays = new Panel();
            this.lblMainPanelTitle = new Label();
            this.panelSecondDisplays = new Panel();
            this.lblSecondPanelTitle = new Label();
            this.panelMainDisplays.SuspendLayout();
            this.panelSecondDisplays.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription1
            // 
            this.lblDescription1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.Name = "lblDescription1";
            // 
            // lblDescription2
            // 
            this.lblDescription2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDescription2, "lblDescription2");
            this.lblDescription2.Name = "lblDescription2";
            // 
            // panelMainDisplays
            // 
            resources.ApplyResources(this.panelMainDisplays, "panelMainDisplays");
            this.panelMainDisplays.Controls.Add(this.lblMainPanelTitle);
            this.panelMainDisplays.Name = "panelMainDisplays";
            // 
            // lblMainPanelTitle
            // 
            this.lblMainPanelTitle.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblMainPanelTitle, "lblMainPanelTitle");
            this.lblMainPanelTitle.Name = "lblMainPanelTitle";
            // 
            // panelSecondDisplays
            // 
            resources.ApplyResources(this.panelSecondDisplays, "panelSecondDisplays");
            this.panelSecondDisplays.Controls.Add(this.lblSecondPanelTitle);
            this.panelSecondDisplays.Name = "panelSecondDisplays";
            // 
            // lblSecondPanelTitle
            // 
            this.lblSecondPanelTitle.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblSecondPanelTitle, "lblSecondPanelTitle");
            this.lblSecondPanelTitle.Name = "lblSecondPanelTitle";
            // 
            // WZ_DisplaysManagerFormDetection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.panelSecondDisplays);
            this.Controls.Add(this.panelMainDisplays);
            this.Controls.Add(this.lblDescription2);
            this.Controls.Add(this.lblDescription1);
            this.Name = "WZ_DisplaysManagerFormDetection";
            this.panelMainDisplays.ResumeLayout(false);
            this.panelSecondDisplays.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion designer

        #region member variable (3)

        /// <summary>
        /// Ordered entries behind both columns: entry i is drawn in slot i of each column and
        /// written back by the handlers. GetConnectedDisplay replaces it.
        /// </summary>
        private List<DisplayInfo> DisplayConnected = new List<DisplayInfo>();
        /// <summary>
        /// Slot arrays rebuilt by InitDisplays. secondDisplays has one extra slot for the None
        /// button.
        /// </summary>
        private DisplaysType[] mainDisplays;
        private DisplaysType[] secondDisplays;

        #endregion member variable

        #region type (1)

        /// <summary>
        /// One row of a column. It is a struct, so rows are changed through the array element and
        /// not through a local copy. DisplayType holds the show type drawn last, Generic for an
        /// empty or None slot. Connected marks rows shown by the last build, so BuildDisplays knows
        /// which to hide.
        /// </summary>
        private struct DisplaysType
        {
            #region fields (5)

            public int DisplayType;

            public Label DisplayName;
            public Boolean Connected;

            public PictureBox Image;
            public RadioButton Selected;

            #endregion fields
        }

        #endregion type
    }
}
