/*
 * Shows one row of check boxes per format (480i, 480p, 540p, 720p, 1080i, 16by9) in three columns
 * and keeps the custom and optimized columns in step with the format settings of an SDeviceCV. The
 * constructor gathers each column into an array indexed by FormatIndex and attaches one
 * CheckedChanged handler to every custom and optimized box. PopulateUI detaches those handlers,
 * copies the device's dongle, custom and optimized flags into the boxes, stores the device, hides
 * the 540p row and the whole optimized column, and then reattaches the handlers. From then on,
 * each toggle of a custom or optimized box writes that single flag back into the matching setting
 * of the stored device.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    public partial class FormatsSelectControl : UserControl
    {
        #region Constants
        /// <summary>
        /// Number of formats in each column. It sizes every check box and handler array, and
        /// SetupEvents and RemoveEvents loop over exactly this many entries.
        /// </summary>
        private const int NUM_SETTINGS = 6;

        #endregion

        #region Data Members

        /// <summary>
        /// Read-only column. PopulateUI fills it from DongleSettings and disables every box, and no
        /// handler is ever attached to it.
        /// </summary>
        CheckBox[] dongleSettings;
        /// <summary>
        /// Editable column. PopulateUI enables each box only when UseCustomSettings is on and that
        /// format is marked supported.
        /// </summary>
        CheckBox[] customSettings;
        /// <summary>
        /// PopulateUI hides every box in this column, but the handlers in optimizedHandlers stay
        /// attached to them.
        /// </summary>
        CheckBox[] optimzedFormat;
        /// <summary>
        /// True while the delegates in customHandlers and optimizedHandlers are attached. The guard
        /// keeps a delegate from being added twice, which would make it run twice per toggle.
        /// </summary>
        bool eventsSetup = false;
        /// <summary>
        /// Device that the handlers edit. It stays null until the first PopulateUI gets past its
        /// loop, and every handler does nothing while it is null.
        /// </summary>
        SDeviceCV sDeviceCV;
        /// <summary>
        /// Delegates are kept per index so SetupEvents and RemoveEvents add and remove the same
        /// instances the constructor attached.
        /// </summary>
        EventHandler[] customHandlers;
        EventHandler[] optimizedHandlers;
         #endregion

        #region Methods

        /// <summary>
        /// InitializeComponent must run first because it creates the boxes that the Init methods
        /// store and subscribe to; a += on a box that is still null would throw
        /// NullReferenceException. Handlers are attached after construction, but toggles have no
        /// effect until PopulateUI sets sDeviceCV.
        /// </summary>
        public FormatsSelectControl(FormatsForm parent)
        {
            InitializeComponent();
            InitDongleSettingsArray();
            InitCustomSettingsArray();
            InitOptimizedFormatArray();
        }

       /// <summary>
       /// Can be called repeatedly. RemoveEvents and SetupEvents bracket every programmatic change,
       /// so the handlers end up attached exactly once after a call that succeeds.
       /// </summary>
       public void PopulateUI(PopulateUIArgs puia)
        {

            try
            {
                // Detaching first stops the Checked assignments below from raising CheckedChanged
                // and writing the loaded values straight back into a device.
                RemoveEvents();
                // The loop reads indices 0 to 5 from each array, so each one needs at least
                // NUM_SETTINGS entries. A shorter array, or a setting that is not an
                // SPropertySetting_FormatsInfo, throws, and the exception goes to the catch below.
                bool[] dongleArray = puia.sDeviceCV.Formats.FormatSettings.DongleSettings.ToArray();
                bool[] customArray = ((SPropertySetting_FormatsInfo)
                    puia.sDeviceCV.Formats.FormatSettings.CustomSettings).T.ToArray();
                bool[] customSupported = ((SPropertySetting_FormatsInfo)
                    puia.sDeviceCV.Formats.FormatSettings.CustomSettings).T.SupportedToArray();
                bool[] optimizedArray = ((SPropertySetting_FormatsInfo)
                    puia.sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T.ToArray();
                bool[] optimizedSupported = ((SPropertySetting_FormatsInfo)
                    puia.sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T.SupportedToArray();
                // Recomputed on every pass. For example, with UseCustomSettings true and
                // customSupported[2] false, box 2 is disabled while the others are enabled; with
                // UseCustomSettings false, every custom box is disabled whatever the supported
                // flags say.
                bool useCustomSettings = false;

                // dongleSettings.Length equals NUM_SETTINGS, and the same i selects the same
                // format in all three columns and in every array.
                for (int i = 0; i < dongleSettings.Length; i++)
                {
                    // Checked is set whatever the Enabled state, so a disabled box still shows the
                    // stored value.
                    customSettings[i].Checked = customArray[i];
                    useCustomSettings = ((SPropertySetting_Bool)puia.sDeviceCV.Formats.UseCustomSettings.Control).T
                        && customSupported[i];
                    // Enabled is assigned only when it differs from the current value; Visible and
                    // Enabled follow the same pattern further down.
                    if (customSettings[i].Enabled != useCustomSettings)
                    {
                        customSettings[i].Enabled = useCustomSettings;
                    }
                    // Optimized boxes are hidden on every populate, so the user cannot toggle them
                    // after this call.
                    if (optimzedFormat[i].Visible)
                    {
                        optimzedFormat[i].Visible = false;
                    }
                    // The dongle flags are shown but left disabled, so they can only change
                    // through a later PopulateUI.
                    dongleSettings[i].Checked = dongleArray[i];
                    if (dongleSettings[i].Enabled != false)
                    {
                        dongleSettings[i].Enabled = false;
                    }
                    // Requests a repaint of each dongle box after its Checked and Enabled values
                    // change.
                    dongleSettings[i].Invalidate();
                }
                // Stored only after the loop finishes. If an earlier step throws, the previous
                // device, or null, stays in place.
                sDeviceCV = puia.sDeviceCV;

                //Hide 540p Graphics Formats
                if (lbl540p.Visible != false)
                {
                    // Applied after the loop, so the Res_540p entries keep their Checked and
                    // Enabled values but are not shown.
                    lbl540p.Visible = false;
                }
                if (chb540pDongle.Visible != false)
                {
                    chb540pDongle.Visible = false;
                }
                if (chb540pCustom.Visible != false)
                {
                    chb540pCustom.Visible = false;
                }
                if (chb540pOpt.Visible != false)
                {
                    chb540pOpt.Visible = false;
                }

                // Reattached last, so only changes made after population reach the handlers.
                SetupEvents();
            }
            catch (Exception ex)
            {
                // The exception is passed to Services.Exception and not rethrown. Because
                // SetupEvents is skipped, eventsSetup stays false and the handlers stay detached
                // until a later PopulateUI completes.
                Services.Exception(ex);              
            }
        }

        /// <summary>
        /// Does nothing when eventsSetup is already true, which prevents duplicate subscriptions if
        /// it is called twice without RemoveEvents in between.
        /// </summary>
        private void SetupEvents()
        {
            if (false == eventsSetup)
            {
                for (int i = 0; i < NUM_SETTINGS; i++)
                {

                    customSettings[i].CheckedChanged += customHandlers[i];
                    optimzedFormat[i].CheckedChanged += optimizedHandlers[i];
                }
                eventsSetup = true;
            }
        }

        /// <summary>
        /// Does nothing when eventsSetup is already false; otherwise it removes the same delegates
        /// that SetupEvents or the constructor added.
        /// </summary>
        private void RemoveEvents()
        {
            if (eventsSetup)
            {
                for (int i = 0; i < NUM_SETTINGS; i++)
                {
                    customSettings[i].CheckedChanged -= customHandlers[i];
                    optimzedFormat[i].CheckedChanged -= optimizedHandlers[i];
                }
                eventsSetup = false;
            }
        }

        /// <summary>
        /// Each FormatIndex value used here must be distinct and within 0 to NUM_SETTINGS - 1. A
        /// value outside that range throws, and a duplicate leaves another slot null, which
        /// PopulateUI would then dereference.
        /// </summary>
        private void InitDongleSettingsArray()
        {
            dongleSettings = new CheckBox[NUM_SETTINGS];

            dongleSettings[(int)FormatIndex.Res_480i] = chb480iDongle;
            dongleSettings[(int)FormatIndex.Res_480p] = chb480pDongle;
            dongleSettings[(int)FormatIndex.Res_540p] = chb540pDongle;
            dongleSettings[(int)FormatIndex.Res_720p] = chb720pDongle;
            dongleSettings[(int)FormatIndex.Res_1080i] = chb1080iDongle;
            dongleSettings[(int)FormatIndex.Res_16by9] = chb16by9Dongle;
        }

        /// <summary>
        /// Each delegate is created, attached at once, and stored under the same index as its box,
        /// so customHandlers[i] always belongs to customSettings[i]; RemoveEvents and SetupEvents
        /// depend on that pairing.
        /// </summary>
        private void InitCustomSettingsArray()
        {
            customHandlers = new EventHandler[NUM_SETTINGS];
            customSettings = new CheckBox[NUM_SETTINGS];

            customHandlers[(int)FormatIndex.Res_480i] = new EventHandler(chb480iCustom_CheckedChanged);
            chb480iCustom.CheckedChanged += customHandlers[(int)FormatIndex.Res_480i];
            customSettings[(int)FormatIndex.Res_480i] = chb480iCustom;

            this.customHandlers[(int)FormatIndex.Res_480p] = new EventHandler(chb480pCustom_CheckedChanged);
            chb480pCustom.CheckedChanged += customHandlers[(int)FormatIndex.Res_480p];
            customSettings[(int)FormatIndex.Res_480p] = chb480pCustom;

            customHandlers[(int)FormatIndex.Res_540p] = new EventHandler(chb540pCustom_CheckedChanged);
            chb540pCustom.CheckedChanged += customHandlers[(int)FormatIndex.Res_540p];
            customSettings[(int)FormatIndex.Res_540p] = chb540pCustom;

            customHandlers[(int)FormatIndex.Res_720p] = new EventHandler(chb720pCustom_CheckedChanged);
            chb720pCustom.CheckedChanged += customHandlers[(int)FormatIndex.Res_720p];
            customSettings[(int)FormatIndex.Res_720p] = chb720pCustom;

            customHandlers[(int)FormatIndex.Res_1080i] = new EventHandler(chb1080iCustom_CheckedChanged);
            chb1080iCustom.CheckedChanged += customHandlers[(int)FormatIndex.Res_1080i];
            customSettings[(int)FormatIndex.Res_1080i] = chb1080iCustom;

            customHandlers[(int)FormatIndex.Res_16by9] = new EventHandler(chb16by9Custom_CheckedChanged);
            chb16by9Custom.CheckedChanged += customHandlers[(int)FormatIndex.Res_16by9];
            customSettings[(int)FormatIndex.Res_16by9] = chb16by9Custom;

            // Set here because these handlers are now attached. InitOptimizedFormatArray sets it
            // again after attaching its own, so the flag covers both columns only once the
            // constructor has run both methods.
            eventsSetup = true;
        }

        /// <summary>
        /// Same pattern as the custom column: the delegate, the subscription and the box all share
        /// one FormatIndex slot.
        /// </summary>
        private void InitOptimizedFormatArray()
        {
            optimzedFormat = new CheckBox[NUM_SETTINGS];
            optimizedHandlers = new EventHandler[NUM_SETTINGS];

            optimizedHandlers[(int)FormatIndex.Res_480i] = new EventHandler(chb480iOpt_CheckedChanged);
            chb480iOpt.CheckedChanged += optimizedHandlers[(int)FormatIndex.Res_480i];
            optimzedFormat[(int)FormatIndex.Res_480i] = chb480iOpt;

            optimizedHandlers[(int)FormatIndex.Res_480p] = new EventHandler(chb480pOpt_CheckedChanged);
            chb480pOpt.CheckedChanged += optimizedHandlers[(int)FormatIndex.Res_480p];
            optimzedFormat[(int)FormatIndex.Res_480p] = chb480pOpt;

            optimizedHandlers[(int)FormatIndex.Res_540p] = new EventHandler(chb540pOpt_CheckedChanged);
            chb540pOpt.CheckedChanged += optimizedHandlers[(int)FormatIndex.Res_540p];
            optimzedFormat[(int)FormatIndex.Res_540p] = chb540pOpt;

            optimizedHandlers[(int)FormatIndex.Res_720p] = new EventHandler(chb720pOpt_CheckedChanged);
            chb720pOpt.CheckedChanged += optimizedHandlers[(int)FormatIndex.Res_720p];
            optimzedFormat[(int)FormatIndex.Res_720p] = chb720pOpt;

            optimizedHandlers[(int)FormatIndex.Res_1080i] = new EventHandler(chb1080iOpt_CheckedChanged);
            chb1080iOpt.CheckedChanged += optimizedHandlers[(int)FormatIndex.Res_1080i];
            optimzedFormat[(int)FormatIndex.Res_1080i] = chb1080iOpt;

            optimizedHandlers[(int)FormatIndex.Res_16by9] = new EventHandler(chb16by9Opt_CheckedChanged);
            chb16by9Opt.CheckedChanged += optimizedHandlers[(int)FormatIndex.Res_16by9];
            optimzedFormat[(int)FormatIndex.Res_16by9] = chb16by9Opt;

            eventsSetup = true;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Every custom handler runs the same three steps: copy T of CustomSettings into L, set
        /// this format's single field on L from the box, then assign L back to T. Only the named
        /// field takes a new value, and the other fields come from T as it was.
        /// </summary>
        private void chb480iCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L.F_480i =
                    chb480iCustom.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L;
            }
        }

        /// <summary>
        /// Same steps as the 480i handler, but it sets F_480p from chb480pCustom.
        /// </summary>
        private void chb480pCustom_CheckedChanged(object sender, EventArgs e)
        {
           
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L.F_480p =
                    chb480pCustom.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L;
            }   
        }

        /// <summary>
        /// Same steps for F_540p. Its box is hidden after PopulateUI, so it runs only when code
        /// sets chb540pCustom.Checked.
        /// </summary>
        private void chb540pCustom_CheckedChanged(object sender, EventArgs e)
        {
          
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L.F_540p =
                    chb540pCustom.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L;
            }      
        }

        /// <summary>
        /// Same steps for F_720p, taken from chb720pCustom.
        /// </summary>
        private void chb720pCustom_CheckedChanged(object sender, EventArgs e)
        {
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L.F_720p =
                    chb720pCustom.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L;
            }      
        }

        /// <summary>
        /// Same steps for F_1080i, taken from chb1080iCustom.
        /// </summary>
        private void chb1080iCustom_CheckedChanged(object sender, EventArgs e)
        {
     
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L.F_1080i =
                    chb1080iCustom.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L;
            }          
        }

        /// <summary>
        /// Same steps for F_16by9, taken from chb16by9Custom.
        /// </summary>
        private void chb16by9Custom_CheckedChanged(object sender, EventArgs e)
        {

            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L.F_16by9 =
                    chb16by9Custom.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.CustomSettings).L;
            }
        }

        /// <summary>
        /// Optimized handlers repeat the custom sequence against OptimizedFormatSettings: copy T
        /// into L, set one field, assign L back to T. Their boxes are hidden by PopulateUI, so
        /// these handlers run only when code sets Checked.
        /// </summary>
        private void chb480iOpt_CheckedChanged(object sender, EventArgs e)
        {
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L.F_480i =
                    chb480iOpt.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L;
            }
        }

        /// <summary>
        /// Same steps for F_480p, taken from chb480pOpt.
        /// </summary>
        private void chb480pOpt_CheckedChanged(object sender, EventArgs e)
        {          
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L.F_480p =
                    chb480pOpt.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L;
            }
            
        }
        /// <summary>
        /// Same steps for F_540p; chb540pOpt is hidden both by the loop and by the 540p block.
        /// </summary>
        private void chb540pOpt_CheckedChanged(object sender, EventArgs e)
        {
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L.F_540p =
                    chb540pOpt.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L;
            }
        }

        /// <summary>
        /// Same steps for F_720p, taken from chb720pOpt.
        /// </summary>
        private void chb720pOpt_CheckedChanged(object sender, EventArgs e)
        {
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L.F_720p =
                    chb720pOpt.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L;
            }
        }

        /// <summary>
        /// Same steps for F_1080i, taken from chb1080iOpt.
        /// </summary>
        private void chb1080iOpt_CheckedChanged(object sender, EventArgs e)
        {
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L.F_1080i =
                    chb1080iOpt.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L;
            }
        }

        /// <summary>
        /// Same steps for F_16by9, taken from chb16by9Opt; like every handler here, it does nothing
        /// while sDeviceCV is null.
        /// </summary>
        private void chb16by9Opt_CheckedChanged(object sender, EventArgs e)
        {
            if (null != sDeviceCV)
            {
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L.F_16by9 =
                    chb16by9Opt.Checked;
                ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).T =
                    ((SPropertySetting_FormatsInfo)sDeviceCV.Formats.FormatSettings.OptimizedFormatSettings).L;
            }
        }
         #endregion
    }
}
