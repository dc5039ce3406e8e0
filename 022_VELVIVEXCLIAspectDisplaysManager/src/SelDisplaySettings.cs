using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// The desktop properties page (DB_ModeControl, one per desktop): desktop area, colour quality, refresh rate and
    /// rotation of the page's adapter. Each list offers the modes that differ from the requested one in that setting
    /// alone (ModesGeneration); a choice is put to the adapter, and the page's Apply carries it out.
    /// </summary>
    internal sealed class SelDisplaySettings : UserControl, IDBPageForm
    {
        private StringHolder1 StringHolder_;
        private ModesGeneration ModesGeneration_;
        private SGraphicsAdapter Adapter_;
        private bool Populating_;
        private Label lblSelDispOn;
        private readonly ComboBox cbDeskArea = new ComboBox(), cbColQual = new ComboBox(), cbRefreshRate = new ComboBox(), cbOrientation = new ComboBox();

        public SelDisplaySettings()
        {
            StringHolder_ = DB_SurfacesManager.stringHolder1;
            ModesGeneration_ = new ModesGeneration(StringHolder_.lblstrLowColorDepth.Text, StringHolder_.lblstrMediumColorDepth.Text,
                StringHolder_.lblstrHighColorDepth.Text, StringHolder_.lblstrHertz.Text, StringHolder_.lblstrLandscape.Text,
                StringHolder_.lblstrRotateRight.Text, StringHolder_.lblstrInvertedLandscape.Text, StringHolder_.lblstrRotateLeft.Text);
            InitializeComponent();
        }

        public void Show(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            Adapter_ = pageToShow.IDBAspect.Adapter.SAdapter as SGraphicsAdapter;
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
            Hide(pageToHide);
        }

        public void SetDefaults()
        {
        }

        public bool ShowDefault()
        {
            return false;
        }

        private bool Portrait(ModeInfo mode)
        {
            return mode.Orientation == Angle.Angle90 || mode.Orientation == Angle.Angle270;
        }

        /// <summary>Fills the four lists from the adapter's requested mode and its mode list.</summary>
        internal void Populate()
        {
            if (Adapter_ == null)
            {
                return;
            }
            ModeInfo mode = Adapter_.DisplaysManagerInfo.Mode.Control.Requested;
            int resX = -1, resY = -1, refresh = -1;
            List<string> res, bpp, rates, angles;
            // (the desktop can turn where its mode list holds turned modes)
            ModesGeneration_.FetchCurrentModeList(mode, Adapter_.DisplaysManagerInfo.GetModeList(), Portrait(mode), Adapter_.DisplaysManagerInfo.GetModeList().Any(m => m.Orientation != mode.Orientation),
                ref resX, ref resY, ref refresh, out res, out bpp, out rates, out angles);
            Populating_ = true;
            try
            {
                lblSelDispOn.Text = StringHolder_.lblstrSelDispOn.Text + " " + Adapter_.FriendlyName;
                Fill(cbDeskArea, res, ModesGeneration.BuildResolutionStrings(mode.XRes, mode.YRes, resX, resY, Portrait(mode)));
                Fill(cbColQual, bpp, ModesGeneration_.BuildBppStrings(mode.ColourDepth));
                Fill(cbRefreshRate, rates, ModesGeneration_.BuildRefreshRateStrings(mode.RefreshRate, mode.ModeFlag, refresh));
                Fill(cbOrientation, angles, ModesGeneration_.BuildOrientationStrings(mode.Orientation));
            }
            finally
            {
                Populating_ = false;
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

        /// <summary>Puts the requested mode with the one setting chosen changed.</summary>
        private void Setting_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (Populating_ || Adapter_ == null)
            {
                return;
            }
            try
            {
                ModeInfo mode = Adapter_.DisplaysManagerInfo.Mode.Control.Requested;
                string chosen = (sender as ComboBox).SelectedItem as string;
                if (sender == cbDeskArea)
                {
                    int xRes = mode.XRes, yRes = mode.YRes;
                    ModesGeneration.ResolutionFromString(chosen, ref xRes, ref yRes, Portrait(mode));
                    mode.XRes = xRes;
                    mode.YRes = yRes;
                }
                else if (sender == cbColQual)
                {
                    mode.ColourDepth = ModesGeneration_.BppfromString(chosen);
                }
                else if (sender == cbRefreshRate)
                {
                    mode.RefreshRate = ModesGeneration_.RefreshRatefromString(chosen);
                    mode.ModeFlag = ModesGeneration_.RefreshRateModeFlagfromString(chosen);
                }
                else
                {
                    mode.Orientation = ModesGeneration_.OrientationfromString(chosen);
                }
                Adapter_.DisplaysManagerInfo.Mode.Control.Requested = mode;
                ((ICCAA)Adapter_.IAdapter).Put(Adapter_);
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
            Label[] texts = { StringHolder_.lblstrDeskArea, StringHolder_.lblstrColQual, StringHolder_.lblstrRefreshRate, StringHolder_.lblstrOrientation };
            ComboBox[] boxes = { cbDeskArea, cbColQual, cbRefreshRate, cbOrientation };
            string[] names = { "cbDeskArea", "cbColQual", "cbRefreshRate", "cbOrientation" };
            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label { Text = texts[i].Text, Name = texts[i].Name };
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
