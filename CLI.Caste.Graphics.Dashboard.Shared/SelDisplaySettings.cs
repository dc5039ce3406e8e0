using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    /// <summary>
    /// The settings of a desktop: desktop area, colour quality, refresh rate and rotation, below the Displays Manager
    /// page's display map (DMGui) and as the Displays Manager 2 desktop properties page (DB_ModeControl, an IDBPageForm).
    /// Each list offers the modes that differ from the requested one in that setting alone, worded by the page's own
    /// generation of the mode lists (IModes); a choice is put to the adapter, and the page's Apply carries it out.
    /// </summary>
    public sealed class SelDisplaySettings : UserControl, IDBPageForm
    {
        /// <summary>What the page hands in: its strings, its adapter and its ModesGeneration.</summary>
        public interface IModes
        {
            /// <summary>lblstrSelDispOn, lblstrDeskArea, lblstrColQual, lblstrRefreshRate, lblstrOrientation, then the four lists' tool tips.</summary>
            Label[] Texts { get; }

            /// <summary>The adapter whose desktop is shown: the page's own (null before Show) or the one the page has selected.</summary>
            SGraphicsAdapter Adapter(SGraphicsAdapter pageAdapter);

            /// <summary>The four lists for the requested mode, and the requested mode's entry in each.</summary>
            List<string>[] Lists(ModeInfo mode, ReadOnlyCollection<ModeInfo> modeList, bool portrait, out string[] current);

            /// <summary>The mode with one setting (0 area, 1 colour quality, 2 refresh rate, 3 rotation) changed to the entry chosen.</summary>
            ModeInfo Choose(int setting, string chosen, ModeInfo mode, bool portrait);
        }

        private readonly IModes modes;
        private readonly Label[] texts;
        private SGraphicsAdapter pageAdapter;
        private bool populating;
        private Label lblSelDispOn;
        private readonly ComboBox[] boxes = { new ComboBox(), new ComboBox(), new ComboBox(), new ComboBox() };

        public SelDisplaySettings(IModes modesIn)
        {
            if (modesIn == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("SelDisplaySettings");
            }
            modes = modesIn;
            texts = modes.Texts;
            InitializeComponent();

            IDBForm iDBForm = Component.Dashboard.Shared.DBUI.IDBForm;
            for (int i = 0; iDBForm != null && i < boxes.Length; i++)
            {
                iDBForm.AddToolTip(boxes[i], texts[5 + i].Text);
            }
        }

        public void Show(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            pageAdapter = pageToShow.IDBAspect.Adapter.SAdapter as SGraphicsAdapter;
            Populate();
            base.Show();
        }

        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        public void Hide(IDBTreePage pageToHide)
        {
            base.Hide();
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            base.Hide();
        }

        public void SetDefaults()
        {
        }

        public bool ShowDefault()
        {
            return false;
        }

        private static bool Portrait(ModeInfo mode)
        {
            return mode.Orientation == Angle.Angle90 || mode.Orientation == Angle.Angle270;
        }

        /// <summary>
        /// Fills the four lists from the adapter's requested mode and its mode list.
        /// </summary>
        public void Populate()
        {
            SGraphicsAdapter sga = modes.Adapter(pageAdapter);
            if (sga == null)
            {
                return;
            }
            ModeInfo mode = sga.DisplaysManagerInfo.Mode.Control.Requested;
            string[] current;
            List<string>[] lists = modes.Lists(mode, sga.DisplaysManagerInfo.GetModeList(), Portrait(mode), out current);

            populating = true;
            try
            {
                lblSelDispOn.Text = texts[0].Text + " " + sga.FriendlyName;
                for (int i = 0; i < boxes.Length; i++)
                {
                    boxes[i].BeginUpdate();
                    boxes[i].Items.Clear();
                    boxes[i].Items.AddRange(lists[i].ToArray());
                    boxes[i].SelectedIndex = boxes[i].Items.IndexOf(current[i]);
                    boxes[i].EndUpdate();
                }
            }
            finally
            {
                populating = false;
            }
        }

        /// <summary>
        /// Puts the requested mode with the one setting chosen changed.
        /// </summary>
        private void Setting_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (populating)
            {
                return;
            }
            try
            {
                SGraphicsAdapter sga = modes.Adapter(pageAdapter);
                if (sga == null)
                {
                    return;
                }
                ModeInfo mode = sga.DisplaysManagerInfo.Mode.Control.Requested;
                sga.DisplaysManagerInfo.Mode.Control.Requested = modes.Choose(Array.IndexOf(boxes, sender), (sender as ComboBox).SelectedItem as string, mode, Portrait(mode));
                ((ICCAA)sga.IAdapter).Put(sga);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        private void InitializeComponent()
        {
            lblSelDispOn = new Label();
            SuspendLayout();

            lblSelDispOn.SetBounds(6, 4, 380, 16);
            lblSelDispOn.Name = "lblSelDispOn";
            string[] names = { "cbDeskArea", "cbColQual", "cbRefreshRate", "cbOrientation" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label { Text = texts[1 + i].Text, Name = texts[1 + i].Name };
                label.SetBounds(6 + 96 * i, 24, 92, 16);
                boxes[i].SetBounds(6 + 96 * i, 42, 92, 21);
                boxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                boxes[i].Name = names[i];
                boxes[i].TabIndex = i;
                boxes[i].SelectionChangeCommitted += Setting_SelectionChangeCommitted;
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            Controls.Add(lblSelDispOn);
            Name = "SelDisplaySettings";
            Size = new System.Drawing.Size(392, 70);
            ResumeLayout(false);
        }
    }
}
