/*
 * Supplies the colour dashboard's localized text and images from the form's resources, looked up
 * for the current thread's UI culture. GetMenuName and GetBannerText return the same menu-name
 * string. LoadResources fills the display selection list, the desktop preview image and the
 * tooltips. LoadStrings rebuilds the components and reloads the combo box texts and tooltips while
 * keeping each combo box's selection. Dispose drops the form's references to the current bitmap
 * and the warning dialog before the base control is disposed.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    /// <summary>
    /// DisplaysColourForm aspect.
    /// </summary>
    public partial class DisplaysColourForm : UserControl
    {
        /// <summary>
        /// Gets the menu title of this DP to be displayed in RPN.
        /// Not modifiable by developers
        /// </summary>
        /// <returns>Localized menu name</returns>
        public String GetMenuName()
        {
            // A new ResourceManager for the form type is created on every call, and the lookup
            // uses the current thread's UI culture, so a culture change takes effect on the next
            // call.
            ResourceManager RM = new ResourceManager(typeof(DisplaysColourForm));
            System.Globalization.CultureInfo getCurrentCulture = Thread.CurrentThread.CurrentUICulture;
            String stMenuName = RM.GetString("lblstrMenuName.Text", getCurrentCulture);
            return stMenuName;
        }
        public string GetBannerText()
        {
            // Reads the same resource entry as GetMenuName, so the banner and the menu show
            // identical text.
            ResourceManager RM = new ResourceManager(typeof(DisplaysColourForm));
            System.Globalization.CultureInfo getCurrentCulture = Thread.CurrentThread.CurrentUICulture;
            String stMenuName = RM.GetString("lblstrMenuName.Text", getCurrentCulture);
            return stMenuName;
        }
        /// <summary>
        /// This method loads the localized text of the panel.
        /// Not modifiable by developers
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                // ReInitializeComponent runs before any control below is read or filled.
                ReInitializeComponent();

                ResourceManager RM = new ResourceManager(typeof(DisplaysColourForm));
                System.Globalization.CultureInfo getCurrentCulture = Thread.CurrentThread.CurrentUICulture;

                // Clearing the items drops the combo box's selection, so each index is saved first
                // and restored after refilling. A saved index of -1 restores no selection. An
                // index beyond the new item count throws, and the catch reports it, skipping the
                // rest of the method.
                int iCCBDisplaySelection = cbDisplaySelection.SelectedIndex;
                cbDisplaySelection.Items.Clear();
                // The item order has to follow the enum's integer values, because ArrangeUI sets
                // SelectedIndex straight from the cast DisplaySelection.
                cbDisplaySelection.Items.Add(RM.GetObject("lblstrDesktop.Text", getCurrentCulture));
                cbDisplaySelection.Items.Add(RM.GetObject("lblstrFullScreen3D.Text", getCurrentCulture));
                cbDisplaySelection.SelectedIndex = iCCBDisplaySelection;

                int iCCB3DColourMode = cbColourModeSelection3D.SelectedIndex;
                // Both colour-mode lists are refilled by AddColourModeSelectionItems from the mode
                // set for their own target, so the two lists can hold different items.
                AddColourModeSelectionItems(cbColourModeSelection3D, ColourMode3DSet);
                cbColourModeSelection3D.SelectedIndex = iCCB3DColourMode;

                int iCCBDesktopColourMode = cbColourModeSelectionDesktop.SelectedIndex;
                AddColourModeSelectionItems(cbColourModeSelectionDesktop, ColourModeDesktopSet);
                cbColourModeSelectionDesktop.SelectedIndex = iCCBDesktopColourMode;

                // The tooltips are reassigned as well, so they follow the current UI culture like
                // the list texts.
                dcToolTip.SetToolTip(pbPreviewDesktop, RM.GetString("lblstrTTDesktopPreview.Text", getCurrentCulture));
                dcToolTip.SetToolTip(cbDisplaySelection,                    RM.GetString("lblstrTTDisplaySelection.Text",    getCurrentCulture));
                dcToolTip.SetToolTip(cbColourModeSelection3D,                    RM.GetString("lblstrTTColourMode.Text",   getCurrentCulture));
                dcToolTip.SetToolTip(cbColourModeSelectionDesktop,                    RM.GetString("lblstrTTColourMode.Text",   getCurrentCulture));
                dcToolTip.SetToolTip(tbGamma,                             RM.GetString("lblstrTTGamaSlider.Text",          getCurrentCulture));
                dcToolTip.SetToolTip(tbBrightness,                        RM.GetString("lblstrTTBrightSlider.Text",        getCurrentCulture));
                dcToolTip.SetToolTip(tbContrast,                          RM.GetString("lblstrTTContrastSlider.Text",      getCurrentCulture));
                dcToolTip.SetToolTip(sbGamma,                             RM.GetString("lblstrTTGamaAdjust.Text",          getCurrentCulture));
                dcToolTip.SetToolTip(sbBrightness,                        RM.GetString("lblstrTTBrightAdjust.Text",        getCurrentCulture));
                dcToolTip.SetToolTip(sbContrast,                          RM.GetString("lblstrTTContrastAdjust.Text",      getCurrentCulture));
                dcToolTip.SetToolTip(bResetGamma,                         RM.GetString("lblstrTTGamaReset.Text",           getCurrentCulture));
                dcToolTip.SetToolTip(bResetBrightness,                    RM.GetString("lblstrTTBrightReset.Text",         getCurrentCulture));
                dcToolTip.SetToolTip(bResetContrast,                      RM.GetString("lblstrTTContrastReset.Text",       getCurrentCulture));
            }
            catch (System.Exception Exc) // general exceptions
            {
                Services.Exception(Exc);
            }
        }

        /// <summary>
        /// This method loads the images required to create the Dashboard GUI
        /// Not modifiable by developers
        /// </summary>
        public void LoadImages()
        {
        }

        /// <summary>
        /// Loads the display selection items, the preview image and the tooltips.
        /// Not modifiable by developer
        /// </summary>
        public void LoadResources()
        {
            try
            {
                ResourceManager RM = new ResourceManager(typeof(DisplaysColourForm));
                System.Globalization.CultureInfo getCurrentCulture = Thread.CurrentThread.CurrentUICulture;
                // Unlike LoadStrings, this fills the display list without saving or restoring its
                // selection. The list has no selected item until SelectedIndex is set, as
                // ArrangeUI does during initialization.
                cbDisplaySelection.Items.Clear();
                cbDisplaySelection.Items.Add(RM.GetObject("lblstrDesktop.Text", getCurrentCulture));
                cbDisplaySelection.Items.Add(RM.GetObject("lblstrFullScreen3D.Text", getCurrentCulture));
                // The desktop preview image is taken from the imgDesktopPreview list at index
                // numImage. An index outside the list throws into the catch, so none of the
                // tooltips below are set.
                pbPreviewDesktop.Image = imgDesktopPreview.Images[numImage];

                dcToolTip.SetToolTip(pbPreviewDesktop, RM.GetString("lblstrTTDesktopPreview.Text", getCurrentCulture));
                dcToolTip.SetToolTip(cbDisplaySelection, RM.GetString("lblstrTTDisplaySelection.Text", getCurrentCulture));
                dcToolTip.SetToolTip(cbColourModeSelection3D, RM.GetString("lblstrTTColourMode3D.Text", getCurrentCulture));
                dcToolTip.SetToolTip(cbColourModeSelectionDesktop, RM.GetString("lblstrTTColourModeDesktop.Text", getCurrentCulture));
                dcToolTip.SetToolTip(tbGamma, RM.GetString("lblstrTTGamaSlider.Text", getCurrentCulture));
                dcToolTip.SetToolTip(tbBrightness, RM.GetString("lblstrTTBrightSlider.Text", getCurrentCulture));
                dcToolTip.SetToolTip(tbContrast, RM.GetString("lblstrTTContrastSlider.Text", getCurrentCulture));
                dcToolTip.SetToolTip(sbGamma, RM.GetString("lblstrTTGamaAdjust.Text", getCurrentCulture));
                dcToolTip.SetToolTip(sbBrightness, RM.GetString("lblstrTTBrightAdjust.Text", getCurrentCulture));
                dcToolTip.SetToolTip(sbContrast, RM.GetString("lblstrTTContrastAdjust.Text", getCurrentCulture));
                dcToolTip.SetToolTip(bResetGamma, RM.GetString("lblstrTTGamaReset.Text", getCurrentCulture));
                dcToolTip.SetToolTip(bResetBrightness, RM.GetString("lblstrTTBrightReset.Text", getCurrentCulture));
                dcToolTip.SetToolTip(bResetContrast, RM.GetString("lblstrTTContrastReset.Text", getCurrentCulture));

            }
            catch (System.Exception Exc) // general exceptions
            {
                Services.Exception(Exc);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the form's references to the bitmap and the warning dialog are cleared here;
            // the base class carries out the rest of the disposal.
            curBitmap = null;
            WarningDlg = null;
            base.Dispose(disposing);
        }
    }
}
