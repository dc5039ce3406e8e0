using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// The settings of the selected display's desktop below the display map: desktop area, colour
    /// quality, refresh rate and rotation. Each list offers the modes that differ from the
    /// requested one in that setting alone; a choice is put to the adapter, and the page's
    /// Apply carries it out.
    /// </summary>
    internal sealed class SelDisplaySettings : UserControl
    {
        private readonly IDisplaysManagerGenericForm iDMGenericForm;
        private readonly Graphics.StringHolder stringHolder;
        private readonly ModesGeneration modesGeneration;
        private bool populating;

        private Label lblSelDispOn;
        private Label lblDeskArea;
        private Label lblColQual;
        private Label lblRefreshRate;
        private Label lblOrientation;
        private ComboBox cbDeskArea;
        private ComboBox cbColQual;
        private ComboBox cbRefreshRate;
        private ComboBox cbOrientation;

        internal SelDisplaySettings(IDisplaysManagerGenericForm iDMGenericFormIn, Graphics.StringHolder stringHolderIn)
        {
            if (iDMGenericFormIn == null || stringHolderIn == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("SelDisplaySettings");
            }
            iDMGenericForm = iDMGenericFormIn;
            stringHolder = stringHolderIn;
            modesGeneration = new ModesGeneration(stringHolder.lblstrLowColorDepth.Text, stringHolder.lblstrMediumColorDepth.Text,
                stringHolder.lblstrHighColorDepth.Text, stringHolder.lblstrHertz.Text, stringHolder.lblstrLandscape.Text,
                stringHolder.lblstrRotateRight.Text, stringHolder.lblstrInvertedLandscape.Text, stringHolder.lblstrRotateLeft.Text);
            InitializeComponent();

            IDBForm iDBForm = Component.Dashboard.Shared.DBUI.IDBForm;
            if (iDBForm != null)
            {
                iDBForm.AddToolTip(cbDeskArea, stringHolder.lblstrDesktopAreaToolTip.Text);
                iDBForm.AddToolTip(cbColQual, stringHolder.lblstrColorQualityToolTip.Text);
                iDBForm.AddToolTip(cbRefreshRate, stringHolder.lblstrRefreshRateToolTip.Text);
                iDBForm.AddToolTip(cbOrientation, stringHolder.lblstrRotationToolTip.Text);
            }
        }

        /// <summary>
        /// The rotations the adapter's desktop may take: none where the adapter can't rotate.
        /// </summary>
        internal List<Angle> GetAllowableRotations(int adapterIndex)
        {
            return ModesGeneration.GetAllowableRotations(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, adapterIndex);
        }

        /// <summary>
        /// Fills the four lists from the selected adapter's requested mode and its mode list.
        /// </summary>
        internal void Populate()
        {
            SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();
            if (sga == null)
            {
                return;
            }
            DisplaysManagerInfo dmi = sga.DisplaysManagerInfo;
            ModeInfo mode = dmi.Mode.Control.Requested;
            bool portrait = (mode.Orientation == Angle.Angle90) || ((int)mode.Orientation == 270);
            int resX = -1, resY = -1, refresh = -1;
            List<string> res, bpp, rates, angles;
            modesGeneration.FetchCurrentModeList(mode, dmi.GetModeList(), portrait, 1 < GetAllowableRotations(iDMGenericForm.currentSelectiveIndex).Count,
                ref resX, ref resY, ref refresh, out res, out bpp, out rates, out angles);

            populating = true;
            try
            {
                lblSelDispOn.Text = stringHolder.lblstrSelDispOn.Text + " " + sga.FriendlyName;
                Fill(cbDeskArea, res, ModesGeneration.BuildResolutionStrings(mode.XRes, mode.YRes, resX, resY, portrait));
                Fill(cbColQual, bpp, modesGeneration.BuildBppStrings(mode.ColourDepth));
                Fill(cbRefreshRate, rates, modesGeneration.BuildRefreshRateStrings(mode.RefreshRate, refresh, mode.ModeFlag));
                Fill(cbOrientation, angles, modesGeneration.BuildOrientationStrings(mode.Orientation));
            }
            finally
            {
                populating = false;
            }
        }

        private static void Fill(ComboBox comboBox, List<string> items, string current)
        {
            comboBox.BeginUpdate();
            comboBox.Items.Clear();
            comboBox.Items.AddRange(items.ToArray());
            comboBox.SelectedIndex = comboBox.Items.IndexOf(current);
            comboBox.EndUpdate();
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
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();
                ModeInfo mode = sga.DisplaysManagerInfo.Mode.Control.Requested;
                string chosen = (sender as ComboBox).SelectedItem as string;
                if (sender == cbDeskArea)
                {
                    int xRes = mode.XRes, yRes = mode.YRes;
                    ModesGeneration.ResolutionFromString(chosen, ref xRes, ref yRes, (mode.Orientation == Angle.Angle90) || ((int)mode.Orientation == 270));
                    mode.XRes = xRes;
                    mode.YRes = yRes;
                }
                else if (sender == cbColQual)
                {
                    mode.ColourDepth = modesGeneration.BppfromString(chosen);
                }
                else if (sender == cbRefreshRate)
                {
                    mode.RefreshRate = modesGeneration.RefreshRatefromString(chosen);
                    mode.ModeFlag = modesGeneration.RefreshRateModeFlagfromString(chosen);
                }
                else
                {
                    mode.Orientation = modesGeneration.OrientationfromString(chosen);
                }
                sga.DisplaysManagerInfo.Mode.Control.Requested = mode;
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
            lblDeskArea = new Label();
            lblColQual = new Label();
            lblRefreshRate = new Label();
            lblOrientation = new Label();
            cbDeskArea = new ComboBox();
            cbColQual = new ComboBox();
            cbRefreshRate = new ComboBox();
            cbOrientation = new ComboBox();
            SuspendLayout();

            lblSelDispOn.SetBounds(6, 4, 380, 16);
            lblSelDispOn.Name = "lblSelDispOn";
            Label[] labels = { lblDeskArea, lblColQual, lblRefreshRate, lblOrientation };
            Label[] texts = { stringHolder.lblstrDeskArea, stringHolder.lblstrColQual, stringHolder.lblstrRefreshRate, stringHolder.lblstrOrientation };
            ComboBox[] boxes = { cbDeskArea, cbColQual, cbRefreshRate, cbOrientation };
            string[] names = { "cbDeskArea", "cbColQual", "cbRefreshRate", "cbOrientation" };
            for (int i = 0; i < boxes.Length; i++)
            {
                labels[i].SetBounds(6 + 96 * i, 24, 92, 16);
                labels[i].Text = texts[i].Text;
                labels[i].Name = texts[i].Name;
                boxes[i].SetBounds(6 + 96 * i, 42, 92, 21);
                boxes[i].DropDownStyle = ComboBoxStyle.DropDownList;
                boxes[i].Name = names[i];
                boxes[i].TabIndex = i;
                boxes[i].SelectionChangeCommitted += Setting_SelectionChangeCommitted;
                Controls.Add(labels[i]);
                Controls.Add(boxes[i]);
            }
            Controls.Add(lblSelDispOn);
            Name = "SelDisplaySettings";
            Size = new System.Drawing.Size(392, 70);
            ResumeLayout(false);
        }
    }
}
