/*
 * Each of the three pages owns a DeviceCRT2Page and gives it its own fill method. Show subscribes
 * to the aspect's value changes, and Hide drops the subscription and hides the control. Every user
 * edit follows one pattern: copy a value struct out of the state's Requested, change it, store it
 * back, then call Put. A populating flag on each page stops the refill from being read back as
 * user edits.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Dashboard
{
    using System;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard;
    using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Foundation;

    // The pages of the second-generation monitor aspect that DB_DeviceCRT2's controls show (absent from the
    // tree): attributes, adjustments and the forced HDTV modes of troubleshooting. Each shows the aspect of the
    // node's root, follows its newer states and hands each change of the user's to the runtime aspect at once.

    /// <summary>
    /// The node's monitor aspect as one page shows it: the newest state, and its notices while the page shows.
    /// </summary>
    internal sealed class DeviceCRT2Page
    {
        /// <summary>
        /// Called with each state the page takes on: first from Show, then for every newer state.
        /// The owning control refills all its controls from it.
        /// </summary>
        private readonly Action<SDeviceCRT2> populate;
        /// <summary>
        /// The aspect whose ValueChanges this page is subscribed to. It is null while hidden, which
        /// is how Hide knows there is nothing to unsubscribe.
        /// </summary>
        private IDBAspect iDBAspect;
        /// <summary>
        /// The state the controls show and edit. Edit handlers change its Requested values in place
        /// before Put sends it.
        /// </summary>
        internal SDeviceCRT2 S;

        internal DeviceCRT2Page(Action<SDeviceCRT2> populate)
        {
            this.populate = populate;
        }

        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            // Hide runs first, so a page moved to another node never keeps a handler on the
            // previous aspect, and a second Show never subscribes twice.
            Hide();
            iDBAspect = nodeToShow.Root.IDBAspect;
            S = iDBAspect.SAspect as SDeviceCRT2;
            // The controls are filled from the state held now before subscribing; later states
            // arrive through AspectValueChanges.
            populate(S);
            iDBAspect.ValueChanges += AspectValueChanges;
        }

        internal void Hide()
        {
            // Calling Hide twice, or before any Show, does nothing.
            if (iDBAspect != null)
            {
                iDBAspect.ValueChanges -= AspectValueChanges;
                iDBAspect = null;
            }
        }

        internal bool Connected
        {
            // Under the null driver the display counts as connected, so the controls stay usable
            // without hardware.
            get { return S.NullDriver || S.DeviceInfo.DisplayState == DeviceProperty2State.Connected; }
        }

        internal void Put()
        {
            // The whole state, with every Requested value, is handed to the aspect's IAspect, not
            // only the part just edited.
            S.IAspect.Put(S);
        }

        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SDeviceCRT2 s = newSCCAA as SDeviceCRT2;
            // Only a state newer than the one shown is taken; an older one, or one that is not an
            // SDeviceCRT2, is ignored, so a late notice cannot roll the controls back.
            if (s != null && s.IsNewerThan(S))
            {
                S = s;
                // Writing it back keeps the dashboard aspect's SAspect equal to what the page
                // shows.
                iDBAspect.SAspect = s;
                populate(s);
            }
        }
    }

    /// <summary>
    /// What the monitor reports (DDC), and the largest resolution and refresh rate it is given, or those it reports (EDID).
    /// </summary>
    internal sealed class DeviceCRTFormAttributes : UserControl
    {
        private readonly DeviceCRT2Page page;
        private readonly StringHolder strings;
        private readonly Label labelDDC = new Label { Name = "labelDDC" };
        private readonly Label labelDisplayName = new Label { Name = "labelDisplayName" };
        private readonly Label labelMaxResolution = new Label { Name = "labelMaxResolution" };
        private readonly Label labelMaxRR = new Label { Name = "labelMaxRR" };
        private readonly CheckBox checkBoxEDID = new CheckBox { Name = "checkBoxEDID", Text = "checkBoxEDID" };
        private readonly ComboBox comboBoxMaxRes = new ComboBox { Name = "comboBoxMaxRes", DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox comboBoxMaxRR = new ComboBox { Name = "comboBoxMaxRR", DropDownStyle = ComboBoxStyle.DropDownList };
        /// <summary>
        /// True while Populate sets the combo boxes, so the SelectedIndexChanged that this raises
        /// is not taken as a user choice.
        /// </summary>
        private bool populating;

        internal DeviceCRTFormAttributes(DB_DeviceCRT2ControlArgs args)
        {
            strings = args.stringHolder;
            page = new DeviceCRT2Page(Populate);
            Name = "DeviceCRTFormAttributes";
            int y = 8;
            // The controls are stacked 26 pixels apart from y = 8, so seven controls end at y =
            // 190, which becomes the control's height.
            foreach (Control control in new Control[] { labelDDC, labelDisplayName, labelMaxResolution, labelMaxRR, checkBoxEDID, comboBoxMaxRes, comboBoxMaxRR })
            {
                control.SetBounds(12, y, 300, 22);
                Controls.Add(control);
                y += 26;
            }
            Size = new System.Drawing.Size(336, y);
            // Click is raised by user clicks, not when Populate sets Checked, so this handler
            // needs no populating guard.
            checkBoxEDID.Click += checkBoxEDID_Click;
            comboBoxMaxRes.SelectedIndexChanged += comboBox_SelectedIndexChanged;
            comboBoxMaxRR.SelectedIndexChanged += comboBox_SelectedIndexChanged;
            Hide();
        }

        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            page.Show(nodeToShow);
            Show();
        }

        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            page.Hide();
            Hide();
        }

        internal void SetToDefault()
        {
            // Requested is reset to the default as a whole, then sent and shown at once, without
            // waiting for the aspect's notice.
            page.S.MonitorAttrControls.Control.Requested = page.S.MonitorAttrControls.Control.Default;
            page.Put();
            Populate(page.S);
        }

        private void Populate(SDeviceCRT2 s)
        {
            MonitorInfo info = s.MonitorInfoText.Control.Requested;
            MonitorAttr attr = s.MonitorAttrControls.Control.Requested;
            // The monitor texts appear only when the display is connected and reports DDC;
            // otherwise every label shows the not-supported text.
            bool ddc = page.Connected && info.DDCSupported;
            labelDDC.Text = ddc ? strings.lblSupported.Text : strings.lblNotSupported.Text;
            labelDisplayName.Text = ddc ? info.DisplayName : strings.lblNotSupported.Text;
            labelMaxResolution.Text = ddc ? info.MaxReportedResolution : strings.lblNotSupported.Text;
            labelMaxRR.Text = ddc ? info.MaxReportedRefreshRate : strings.lblNotSupported.Text;

            populating = true;
            // The box is checked when EDID is off, and the combo boxes are enabled only while it
            // is unchecked, that is while EDID is on.
            checkBoxEDID.Checked = !attr.EDID;
            // The two lists are colon-separated and read pairwise; for example "1024:800" and
            // "768:600" give "1024x768" and "800x600". Entries past the end of the shorter list
            // are dropped.
            string[] x = attr.MaxResolutionXList.Split(':'), y = attr.MaxResolutionYList.Split(':');
            comboBoxMaxRes.Items.Clear();
            for (int i = 0; i < x.Length && i < y.Length; i++)
            {
                comboBoxMaxRes.Items.Add(x[i] + "x" + y[i]);
            }
            comboBoxMaxRR.Items.Clear();
            // Each rate gets a Hz suffix; for example "60:75" shows "60 Hz" and "75 Hz".
            comboBoxMaxRR.Items.AddRange(Array.ConvertAll(attr.MaxRefreshRateList.Split(':'), r => (object)(r + " Hz")));
            // The stored index is clamped into the list. With three entries, 5 selects 2 and a
            // negative index selects 0; an empty list gives -1, no selection.
            comboBoxMaxRes.SelectedIndex = Math.Min(Math.Max(attr.CurrentMaxResolution, 0), comboBoxMaxRes.Items.Count - 1);
            comboBoxMaxRR.SelectedIndex = Math.Min(Math.Max(attr.CurrentMaxRefreshRate, 0), comboBoxMaxRR.Items.Count - 1);
            populating = false;

            // Editing needs a connected display and the visibility flag of the attribute holder.
            checkBoxEDID.Enabled = page.Connected && s.MonitorAttrControls.VisibleToPRIRETIA;
            comboBoxMaxRes.Enabled = comboBoxMaxRR.Enabled = checkBoxEDID.Enabled && !checkBoxEDID.Checked;
        }

        private void checkBoxEDID_Click(object sender, EventArgs e)
        {
            MonitorAttr attr = page.S.MonitorAttrControls.Control.Requested;
            // When Click runs, the check state has already toggled, so the new EDID value is the
            // inverse of Checked.
            attr.EDID = !checkBoxEDID.Checked;
            page.S.MonitorAttrControls.Control.Requested = attr;
            page.Put();
            comboBoxMaxRes.Enabled = comboBoxMaxRR.Enabled = !checkBoxEDID.Checked;
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!populating)
            {
                MonitorAttr attr = page.S.MonitorAttrControls.Control.Requested;
                // Both indices are stored together, whichever combo changed. Each is a position in
                // the colon lists, which the runtime indexes again when it applies the limits.
                attr.CurrentMaxResolution = comboBoxMaxRes.SelectedIndex;
                attr.CurrentMaxRefreshRate = comboBoxMaxRR.SelectedIndex;
                page.S.MonitorAttrControls.Control.Requested = attr;
                page.Put();
            }
        }
    }

    /// <summary>
    /// The monitor's position, size and sync (MonitorAdjustmentsForm) for the second-generation aspect.
    /// </summary>
    internal sealed class DeviceCRTFormAdjustments : MonitorAdjustmentsForm
    {
        private readonly DeviceCRT2Page page;

        internal DeviceCRTFormAdjustments(DB_DeviceCRT2ControlArgs args)
        {
            Name = "DeviceCRTFormAdjustments";
            // The lambda reads page only when the page calls it, after the field is assigned, so
            // referring to page inside its own initializer works.
            page = new DeviceCRT2Page(s => Populate(s, s.ScreenPositionControls, s.ScreenSizeControls, s.SyncControls, page.Connected));
            Hide();
        }

        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            page.Show(nodeToShow);
            Show();
        }

        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            page.Hide();
            Hide();
        }

        internal void SetToDefault()
        {
            // Resetting is left to the base form's SetToDefaults; the other pages reset Requested
            // themselves.
            SetToDefaults();
        }
    }

    /// <summary>
    /// The HDTV modes the monitor offers, each added to the modes of the Displays Manager when checked.
    /// </summary>
    internal sealed class DeviceCRTFormTroubleShoot : UserControl
    {
        /// <summary>
        /// The order matches the rows of Flags. Each entry is also the word matched when a checked
        /// item is read back.
        /// </summary>
        private static readonly string[] Modes = { "720p60", "1080i30", "720p50", "1080i25", "1080p60" };
        private readonly DeviceCRT2Page page;
        private readonly StringHolder strings;
        private readonly CheckedListBox checkedListBoxHDTVModes = new CheckedListBox { Name = "checkedListBoxHDTVModes", CheckOnClick = true };
        /// <summary>
        /// True while Populate rebuilds the list, so any ItemCheck raised while filling is not sent
        /// back as a user change.
        /// </summary>
        private bool populating;

        internal DeviceCRTFormTroubleShoot(DB_DeviceCRT2ControlArgs args)
        {
            strings = args.stringHolder;
            page = new DeviceCRT2Page(Populate);
            Name = "DeviceCRTFormTroubleShoot";
            checkedListBoxHDTVModes.SetBounds(12, 8, 300, 100);
            Controls.Add(checkedListBoxHDTVModes);
            Size = new System.Drawing.Size(336, 116);
            checkedListBoxHDTVModes.ItemCheck += checkedListBoxHDTVModes_ItemCheck;
            Hide();
        }

        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            page.Show(nodeToShow);
            Show();
        }

        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            page.Hide();
            Hide();
        }

        internal void SetToDefault()
        {
            page.S.TroubleShootControls.Control.Requested = page.S.TroubleShootControls.Control.Default;
            page.Put();
            Populate(page.S);
        }

        /// <summary>The offered (enabled) modes of TroubleShoot in the order of Modes, and whether each is forced.</summary>
        private static bool[,] Flags(TroubleShoot t)
        {
            // Row i pairs the offer flag and the force flag of Modes[i]. Populate depends on this
            // order, and so does the mode lookup in the check handler.
            return new bool[,]
            {
                { t.Force720p60TroubleShootEnabled, t.Force720p60TroubleShoot }, { t.Force1080i30TroubleShootEnabled, t.Force1080i30TroubleShoot },
                { t.Force720p50TroubleShootEnabled, t.Force720p50TroubleShoot }, { t.Force1080i25TroubleShootEnabled, t.Force1080i25TroubleShoot },
                { t.Force1080p60TroubleShootEnabled, t.Force1080p60TroubleShoot },
            };
        }

        private void Populate(SDeviceCRT2 s)
        {
            bool[,] flags = Flags(s.TroubleShootControls.Control.Requested);
            populating = true;
            checkedListBoxHDTVModes.Items.Clear();
            // Only offered modes become items, so item indices skip the unoffered ones and need
            // not match Modes indices. The handler therefore reads the mode back from the item
            // text.
            for (int i = 0; i < Modes.Length; i++)
            {
                if (flags[i, 0])
                {
                    // The item text is the trimmed add label, the mode and the trimmed manager
                    // label, joined by single spaces. The item starts checked when the mode is
                    // forced.
                    checkedListBoxHDTVModes.Items.Add(strings.lblAdd.Text.Trim() + " " + Modes[i] + " " + strings.lblInDispManager.Text.Trim(), flags[i, 1]);
                }
            }
            populating = false;
            checkedListBoxHDTVModes.Enabled = page.Connected && s.TroubleShootControls.VisibleToPRIRETIA;
        }

        private void checkedListBoxHDTVModes_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (populating)
            {
                return;
            }
            // The mode is the word right after the words of the add label: word 1 after a one-word
            // label, word 2 after a two-word label. This works because no entry of Modes holds a
            // space.
            string mode = checkedListBoxHDTVModes.Items[e.Index].ToString().Split(' ')[strings.lblAdd.Text.Trim().Split(' ').Length];
            // ItemCheck is raised before the check state changes, so the new state comes from
            // NewValue rather than from the list.
            bool on = e.NewValue == CheckState.Checked;
            TroubleShoot t = page.S.TroubleShootControls.Control.Requested;
            // A text matching no mode leaves every flag as it was, and Put still sends the
            // unchanged state.
            switch (Array.IndexOf(Modes, mode))
            {
                case 0: t.Force720p60TroubleShoot = on; break;
                case 1: t.Force1080i30TroubleShoot = on; break;
                case 2: t.Force720p50TroubleShoot = on; break;
                case 3: t.Force1080i25TroubleShoot = on; break;
                case 4: t.Force1080p60TroubleShoot = on; break;
            }
            page.S.TroubleShootControls.Control.Requested = t;
            page.Put();
        }
    }
}
