/*
 * Drives a framelock/genlock settings page: a combo box picks the timing server display, a
 * checkable list holds timing client displays and sync-module ports, and labels and LED images
 * show connector status. Show(IDBTreePage) captures the aspect and caste, runs LoadResources and
 * SetupControls, starts the flash timer, makes the page visible and subscribes to the aspect's
 * ValueChanges. Each notification reaches PopulateUI, which adopts a newer SFramelockGenlock
 * snapshot and rebuilds the combo box, list and connector status, or shows a warning panel when
 * the module count is not one. User actions write Want.Requested values into that snapshot and
 * push it back with IAspect.Put. The lookup dictionaries and ConnectorLEDs are static, and
 * FlashingLEDs is shared with a timer thread under a lock.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using System.Runtime.InteropServices;

using VELVIVEX.Common;
using VELVIVEX.Controls;
using VELVIVEX.CUI;
using VELVIVEX.LOG;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.API;
using VELVIVEX.DBA;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation.Dummy;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Foundation.Client.Controls;
#endregion
namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Dashboard
{
    /// <summary>
    /// User control behind one tree leaf of the dashboard, implementing IDBPageForm so the host
    /// drives it through Show, Hide, SetDefaults and ShowDefault; Dispose also routes through
    /// Reset.
    /// </summary>
    internal class GUI_FramelockGenlock : UserControl, IDBPageForm
    {
        #region Fields

        /// <summary>
        /// Passed as the object name of every ObjectDisposedException thrown by the public entry
        /// points and event handlers once DisposedAlready is set.
        /// </summary>
        private const string FORM_NAME = "GUI_FramelockGenlock";

        /// <summary>
        /// Milliseconds that btnIdentifyDisplays_Click blocks the UI thread with its identify forms
        /// on screen before closing them.
        /// </summary>
        private const Int32 IDENTIFY_TIME = 2000; // 2 second
        /// <summary>
        /// Sentinel written to a display's GLS connector Requested value to mean "no connector"; a
        /// display row in the client list is checked exactly when its requested connector differs
        /// from it, e.g. 0 gives checked and -1 gives unchecked.
        /// </summary>
        internal const Int32 INVALID_INDEX = -1;
        /// <summary>
        /// Joins the parts of a connector status label, e.g. "&lt;port text&gt;: &lt;state
        /// text&gt;: &lt;signal source text&gt;" for an RJ45 port in output state.
        /// </summary>
        internal const string CONNECTOR_STATUS_SEPARATOR = ": ";
        /// <summary>
        /// Interval of FlasingLEDTimer in milliseconds; each tick flips the visibility of every
        /// flashing LED, so a full on-and-off cycle spans two intervals, 1638 ms.
        /// </summary>
        private const Int32 FLASHING_TIME = 819;     // 819 ms

        /// <summary>
        /// Current aspect snapshot; replaced only by PopulateUI when the incoming one is newer,
        /// null before the first notification and after Reset, and read and mutated by every
        /// handler before being sent with IAspect.Put.
        /// </summary>
        SFramelockGenlock shared_;
        /// <summary>
        /// Maps each connector port type to its LED picture boxes in LED-index order (one for BNC,
        /// two for each RJ45); it is static, so it is rebuilt under its own lock in LoadResources
        /// and holds the boxes of whichever instance loaded last.
        /// </summary>
        readonly static Dictionary<PortType, List<PictureBox>> ConnectorLEDs = new Dictionary<PortType, List<PictureBox>>();
        /// <summary>
        /// Static lookups from enum values to localized display text, cleared and refilled by
        /// LoadResources on every Show; the connector status labels, tooltips and list rows read
        /// them by indexer.
        /// </summary>
        public static LookupDictionary<PortType, string> DictionaryGLSPortType = new LookupDictionary<PortType, string>();
        public static LookupDictionary<PortState, string> DictionaryGLSPortState = new LookupDictionary<PortState, string>();
        /// <summary>
        /// Besides forward lookup, this dictionary and DictionaryGLParticipantType act as the join
        /// between capability flags and participant types in FindAvailableParticipantType, matched
        /// through their shared text.
        /// </summary>
        public static LookupDictionary<GLParticipantCaps, string> DictionaryGLParticipantCaps = new LookupDictionary<GLParticipantCaps, string>();
        public static LookupDictionary<GLParticipantType, string> DictionaryGLParticipantType = new LookupDictionary<GLParticipantType, string>();
        public static LookupDictionary<TriggerEdge, string> DictionaryTriggerEdge = new LookupDictionary<TriggerEdge, string>();
        public static LookupDictionary<ScanRateCoef, string> DictionaryScanRateCoef = new LookupDictionary<ScanRateCoef, string>();
        public static LookupDictionary<SignalType, string> DictionarySignalType = new LookupDictionary<SignalType, string>();
        public static LookupDictionary<SignalSource, string> DictionarySignalSource = new LookupDictionary<SignalSource, string>();
        public static LookupDictionary<LEDColor, string> DictionaryLEDColor = new LookupDictionary<LEDColor, string>();

        /// <summary>
        /// Created once in the constructor and used both to subscribe in DBAspectConnect and to
        /// unsubscribe in DBAspectDisconnect.
        /// </summary>
        readonly NotifyCCAA NotifyAspectValueChanges;
        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect; it gates PopulateUI in
        /// AspectValueChanges, the whole of SetDefaults, and whether Reset unsubscribes.
        /// </summary>
        Boolean Showing;
        /// <summary>
        /// LEDs currently showing flashing green; UpdateConnectorLEDs changes it on the UI thread
        /// and FlasingLEDTimer_Elapsed enumerates it on the timer's thread, both while holding a
        /// lock on this list.
        /// </summary>
        List<PictureBox> FlashingLEDs = new List<PictureBox>();

        #endregion Fields


        ////////////////////////////////////////

        #region Constructor

        internal GUI_FramelockGenlock()
        {
            // Starts disconnected and undisposed so the first Show can connect and the guards in
            // the handlers pass.
            Showing = false;
            DisposedAlready = false;

            // Setup the delegate references within this instance
            NotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            // boilerplate code from the Window's Forms designer
            this.InitializeComponent();

            // Event handlers are already wired by InitializeComponent, so restoring a stored true
            // raises checkboxDismissable_CheckedChanged, which writes the same value back;
            // TreeLeafPage is still null there, so no view switch or Hide happens.
            checkboxDismissable.Checked = Settings.ReadDismissable(DB_FramelockGenlock.RegistryLocation, "HideWarningPage");

            // Localized resources are applied after the designer code so they override the
            // designer's values.
            ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            // The page stays hidden until Show(IDBTreePage) calls Show() on it.
            this.Hide();
        }

        #endregion Constructor


        #region IDisposable

        /// <summary>
        /// Set once by Dispose; afterwards the public entry points and handlers throw
        /// ObjectDisposedException instead of touching released controls.
        /// </summary>
        Boolean DisposedAlready;

        /// <summary>
        /// The flag is set before any work so a second Dispose call does nothing; managed cleanup
        /// runs Reset (hide, drop references, unsubscribe if connected) and the container, and the
        /// base class is disposed in finally even if Reset throws.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (!DisposedAlready)
            {
                DisposedAlready = true;
                try
                {
                    if (disposing)
                    {
                        // Release the managed resources you added in this derived class here.
                        Reset();
                        // The designer container may be null when no components were added, hence
                        // the check; it is nulled so it is not disposed twice.
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    // Call Dispose on your base class.
                    base.Dispose(disposing);
                }
            }

            // In overrides don't turn off the base class's finalizer because you don't know what the base class is doing.
        }
        #endregion IDisposable
        /// <summary>
        /// Needs both the host form and the string holder; if either is null nothing here runs, and
        /// any exception part-way is logged and swallowed, leaving later dictionaries, the LED map,
        /// the timer or tooltips not set up for this Show.
        /// </summary>
        private void LoadResources()
        {
            try
            {
                // The host form is used to register tooltips on the page's controls.
                IDBForm dbform = DBUI.IDBForm;
                StringHolder sh = DB_FramelockGenlock.StringHolder;

                // The string holder supplies both the images and the localized label texts used to
                // build every dictionary below.
                if (sh != null && dbform != null)
                {
                    //Set Image for pictureBox.
                    //Due to bug in .net, pictureBox cannot keep its background transparency. Patch it with a MakeTransparent each time the page is load.
                    ((Bitmap)sh.pbEmpty.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbIconCRT.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbIconDFP.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbIconHDTV.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbIconIntegratedLCD.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbIconNotebook.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbIconTV.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbLEDGreen.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbLEDYellow.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbLEDRed.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbLEDNoLight.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbLEDUndefined.Image).MakeTransparent(Color.White);

                    ((Bitmap)sh.pbConnectorRJ1.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbConnectorRJ2.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbConnectorBNC.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbConnectorDisplay.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbStateNotSynced.Image).MakeTransparent(Color.White);
                    ((Bitmap)sh.pbStateSynced.Image).MakeTransparent(Color.White);


                    //Initiate Dictionaries

                    DictionaryGLParticipantCaps.Clear();
                    // Each dictionary is cleared before refilling because LoadResources runs on
                    // every Show and Add would otherwise meet existing keys.
                    DictionaryGLParticipantCaps.Add(GLParticipantCaps.GLSC_GenlockSignal, sh.lblstrTSP_Internal.Text);
                    DictionaryGLParticipantCaps.Add(GLParticipantCaps.GLSC_GenlockSignalFromHouseSyncG, sh.lblstrTSP_HouseSyncG.Text);
                    DictionaryGLParticipantCaps.Add(GLParticipantCaps.GLSC_None, sh.lblstrTS_None.Text);
                    DictionaryGLParticipantCaps.Add(GLParticipantCaps.GLSC_TimingClient_House, sh.lblstrTSP_HouseSync.Text);
                    DictionaryGLParticipantCaps.Add(GLParticipantCaps.GLSC_TimingClient_RJ45_1, sh.lblstrTSP_RJ45_1.Text);
                    DictionaryGLParticipantCaps.Add(GLParticipantCaps.GLSC_TimingClient_RJ45_2, sh.lblstrTSP_RJ45_2.Text);
                    DictionaryGLParticipantCaps.Add(GLParticipantCaps.GLSC_TimingServer, sh.lblstrTSP_TimingServer.Text);

                    // Participant types reuse the texts of the matching capability flags, so the
                    // same text appears in both dictionaries and FindAvailableParticipantType can
                    // go from a flag to a type through LookupKey; that reverse lookup relies on
                    // the texts being distinct.
                    DictionaryGLParticipantType.Clear();
                    DictionaryGLParticipantType.Add(GLParticipantType.GLPT_GenlockSignal, DictionaryGLParticipantCaps[GLParticipantCaps.GLSC_GenlockSignal]);
                    DictionaryGLParticipantType.Add(GLParticipantType.GLPT_GenlockSignalFromHouseSyncG, DictionaryGLParticipantCaps[GLParticipantCaps.GLSC_GenlockSignalFromHouseSyncG]);
                    DictionaryGLParticipantType.Add(GLParticipantType.GLPT_None, DictionaryGLParticipantCaps[GLParticipantCaps.GLSC_None]);
                    DictionaryGLParticipantType.Add(GLParticipantType.GLPT_TimingClient_House, DictionaryGLParticipantCaps[GLParticipantCaps.GLSC_TimingClient_House]);
                    DictionaryGLParticipantType.Add(GLParticipantType.GLPT_TimingClient_RJ45_1, DictionaryGLParticipantCaps[GLParticipantCaps.GLSC_TimingClient_RJ45_1]);
                    DictionaryGLParticipantType.Add(GLParticipantType.GLPT_TimingClient_RJ45_2, DictionaryGLParticipantCaps[GLParticipantCaps.GLSC_TimingClient_RJ45_2]);
                    DictionaryGLParticipantType.Add(GLParticipantType.GLPT_TimingServer, DictionaryGLParticipantCaps[GLParticipantCaps.GLSC_TimingServer]);


                    // Port state texts; the Undefined state shares the generic undefined label
                    // with the scan rate, trigger edge and signal source dictionaries.
                    DictionaryGLSPortState.Clear();
                    DictionaryGLSPortState.Add(PortState.PortState_Idle, sh.lblstrPortState_Idle.Text);
                    DictionaryGLSPortState.Add(PortState.PortState_Input, sh.lblstrPortState_Input.Text);
                    DictionaryGLSPortState.Add(PortState.PortState_NoCable, sh.lblstrPortState_NoCable.Text);
                    DictionaryGLSPortState.Add(PortState.PortState_Output, sh.lblstrPortState_Output.Text);
                    DictionaryGLSPortState.Add(PortState.PortState_Undefined, sh.lblstrUndefined.Text);

                    // Only BNC and the two RJ45 ports have texts, matching the three port types
                    // UpdateConnectorStatus and the client list handle.
                    DictionaryGLSPortType.Clear();
                    DictionaryGLSPortType.Add(PortType.PortType_BNC, sh.lblstrPortType_BNC.Text);
                    DictionaryGLSPortType.Add(PortType.PortType_RJ45_1, sh.lblstrPortType_RJ45_1.Text);
                    DictionaryGLSPortType.Add(PortType.PortType_RJ45_2, sh.lblstrPortType_RJ45_2.Text);

                    // Scan rate coefficient texts, from 5/1 down to 1/5 plus Undefined; the
                    // dictionary is filled for use elsewhere through the public static field.
                    DictionaryScanRateCoef.Clear();
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_Undefined, sh.lblstrUndefined.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_5_div_1, sh.lblstrScanRateCoef_5_div_1.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_4_div_1, sh.lblstrScanRateCoef_4_div_1.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_3_div_1, sh.lblstrScanRateCoef_3_div_1.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_5_div_2, sh.lblstrScanRateCoef_5_div_2.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_2_div_1, sh.lblstrScanRateCoef_2_div_1.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_3_div_2, sh.lblstrScanRateCoef_3_div_2.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_5_div_4, sh.lblstrScanRateCoef_5_div_4.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_1_div_1, sh.lblstrScanRateCoef_1.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_4_div_5, sh.lblstrScanRateCoef_4_div_5.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_2_div_3, sh.lblstrScanRateCoef_2_div_3.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_1_div_2, sh.lblstrScanRateCoef_1_div_2.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_2_div_5, sh.lblstrScanRateCoef_2_div_5.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_1_div_3, sh.lblstrScanRateCoef_1_div_3.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_1_div_4, sh.lblstrScanRateCoef_1_div_4.Text);
                    DictionaryScanRateCoef.Add(ScanRateCoef.ScanRateCoef_1_div_5, sh.lblstrScanRateCoef_1_div_5.Text);

                    // Trigger edge texts, also filled for use elsewhere through the public static
                    // field.
                    DictionaryTriggerEdge.Clear();
                    DictionaryTriggerEdge.Add(TriggerEdge.TriggerEdge_Both, sh.lblstrTE_Both.Text);
                    DictionaryTriggerEdge.Add(TriggerEdge.TriggerEdge_Falling, sh.lblstrTE_Falling.Text);
                    DictionaryTriggerEdge.Add(TriggerEdge.TriggerEdge_Rising, sh.lblstrTE_Rising.Text);
                    DictionaryTriggerEdge.Add(TriggerEdge.TriggerEdge_Undefined, sh.lblstrUndefined.Text);

                    // Signal type texts; UpdateConnectorStatus passes the BNC input signal's text
                    // to BuildSignalTypeString.
                    DictionarySignalType.Clear();
                    DictionarySignalType.Add(SignalType.SignalType_SDI, sh.lblstrSignalTypeSDI.Text);
                    DictionarySignalType.Add(SignalType.SignalType_1080i, sh.lblstrSignalType1080i.Text);
                    DictionarySignalType.Add(SignalType.SignalType_1080p, sh.lblstrSignalType1080p.Text);
                    DictionarySignalType.Add(SignalType.SignalType_480i, sh.lblstrSignalType480i.Text);
                    DictionarySignalType.Add(SignalType.SignalType_480p, sh.lblstrSignalType480p.Text);
                    DictionarySignalType.Add(SignalType.SignalType_576i, sh.lblstrSignalType576i.Text);
                    DictionarySignalType.Add(SignalType.SignalType_576p, sh.lblstrSignalType576p.Text);
                    DictionarySignalType.Add(SignalType.SignalType_720p, sh.lblstrSignalType720p.Text);
                    DictionarySignalType.Add(SignalType.SignalType_TTL, sh.lblstrSignalTypeTTL.Text);
                    DictionarySignalType.Add(SignalType.SignalType_Analog, sh.lblstrSignalTypeAnalog.Text);
                    DictionarySignalType.Add(SignalType.SignalType_Undefined, sh.lblstrSignalTypeUndefined.Text);

                    // The three connector sources reuse the port type labels, so an RJ45 port in
                    // output state driven from the BNC input names the BNC connector in its
                    // status.
                    DictionarySignalSource.Clear();
                    DictionarySignalSource.Add(SignalSource.SignalSource_FreeRun, sh.lblstrSignalSource_FreeRun.Text);
                    DictionarySignalSource.Add(SignalSource.SignalSource_From_BNC, sh.lblstrPortType_BNC.Text);
                    DictionarySignalSource.Add(SignalSource.SignalSource_From_RJ45_1, sh.lblstrPortType_RJ45_1.Text);
                    DictionarySignalSource.Add(SignalSource.SignalSource_From_RJ45_2, sh.lblstrPortType_RJ45_2.Text);
                    DictionarySignalSource.Add(SignalSource.SignalSource_FromMaster, sh.lblstrSignalSource_TS.Text);
                    DictionarySignalSource.Add(SignalSource.SignalSource_Undefined, sh.lblstrUndefined.Text);

                    // LED color texts become the tooltips UpdateConnectorLEDs attaches to each LED
                    // image.
                    DictionaryLEDColor.Clear();
                    DictionaryLEDColor.Add(LEDColor.LEDC_FlashingGreen, sh.lblstrtooltipLEDFlashingGreen.Text);
                    DictionaryLEDColor.Add(LEDColor.LEDC_Green, sh.lblstrtooltipLEDGreen.Text);
                    DictionaryLEDColor.Add(LEDColor.LEDC_NoLight, sh.lblstrtooltipLEDNoLight.Text);
                    DictionaryLEDColor.Add(LEDColor.LEDC_Red, sh.lblstrtooltipLEDRed.Text);
                    DictionaryLEDColor.Add(LEDColor.LEDC_Undefined, sh.lblstrtooltipLEDUndefined.Text);
                    DictionaryLEDColor.Add(LEDColor.LEDC_Yellow, sh.lblstrtooltipLEDYellow.Text);


                    //Initiate connector images 
                    pbConnectorBNC.Image = sh.pbConnectorBNC.Image;
                    // Connector images come from the string holder after MakeTransparent ran on
                    // them above.
                    pbConnectorRJ1.Image = sh.pbConnectorRJ1.Image;
                    pbConnectorRJ2.Image = sh.pbConnectorRJ2.Image;

                    // ConnectorLEDs is static and UpdateConnectorLEDs reads it under the same
                    // lock, so the rebuild is not seen half done.
                    lock (ConnectorLEDs)
                    {
                        //Initiate Dictionary for Port LEDs
                        ConnectorLEDs.Clear();
                        // List position is the LED index the driver reports: LED0 goes to index 0
                        // and LED1 to index 1, and UpdateConnectorLEDs indexes these lists
                        // directly.
                        List<PictureBox> ledsOfBNC = new List<PictureBox>();
                        ledsOfBNC.Add(pbConnectorBNCLED);
                        List<PictureBox> ledsOfRJ45_1 = new List<PictureBox>();
                        ledsOfRJ45_1.Add(pbConnectorRJ1LED0);
                        ledsOfRJ45_1.Add(pbConnectorRJ1LED1);
                        List<PictureBox> ledsOfRJ45_2 = new List<PictureBox>();
                        ledsOfRJ45_2.Add(pbConnectorRJ2LED0);
                        ledsOfRJ45_2.Add(pbConnectorRJ2LED1);
                        ConnectorLEDs.Add(PortType.PortType_BNC, ledsOfBNC);
                        ConnectorLEDs.Add(PortType.PortType_RJ45_1, ledsOfRJ45_1);
                        ConnectorLEDs.Add(PortType.PortType_RJ45_2, ledsOfRJ45_2);
                    }

                    //Initial flashing led list
                    FlashingLEDs.Clear();
                    // A fresh periodic timer is made on each LoadResources; a System.Timers.Timer
                    // with no synchronizing object raises Elapsed on a thread-pool thread, which
                    // is why the handler marshals LED toggles to the UI thread.
                    FlasingLEDTimer = new System.Timers.Timer();
                    FlasingLEDTimer.Interval = FLASHING_TIME;
                    FlasingLEDTimer.AutoReset = true;
                    FlasingLEDTimer.Elapsed += new System.Timers.ElapsedEventHandler(FlasingLEDTimer_Elapsed);

                    //Initial tooltip
                    dbform.AddToolTip(this.btnConfigureTimingClient, sh.lblstrtooltipConfigureClient.Text);
                    dbform.AddToolTip(this.btnConfigureTimingServer, sh.lblstrtooltipConfigureServer.Text);
                    dbform.AddToolTip(this.btnDetectDisplays, sh.lblstrtooltipDetectClient.Text);
                    dbform.AddToolTip(this.btnIdentifyDisplays, sh.lblstrtooltipIdentifyClient.Text);
                    dbform.AddToolTip(this.btnRefreshConnectorsStatus, sh.lblstrtooltipRefreshStatus.Text);
                    dbform.AddToolTip(this.comboBoxSelectTimingServer, sh.lblstrtooltipSelectTimingServer.Text);
                    dbform.AddToolTip(this.btnDetectSyncModule, sh.lblstrtooltipDetectSyncModule.Text);
                }
            }
            catch (Exception exc)
            {
                // Failures are logged only, so Show continues with whatever parts were
                // initialized.
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// Performs setups to the controls located in the user interface.
        /// </summary>
        private void SetupControls()
        {

            //Disable all configure buttons
            btnConfigureTimingServer.Enabled = false;
            // Both configure buttons stay disabled until a server is chosen or a checked client
            // row is selected; UpdateTimingServerSelection and
            // lvTimingClients_SelectedIndexChanged enable them.
            btnConfigureTimingClient.Enabled = false;

            // Columns are rebuilt here once per Show; the rows come later from
            // UpdateTimingClientListView.
            SetupTimingClientListView();

        }

        /// <summary>
        /// Builds five columns: an untitled 20-pixel check column, then display (165), display
        /// group (80), vertical sync (50) and state (45); display rows add their subitems in this
        /// order.
        /// </summary>
        private void SetupTimingClientListView()
        {
            // Columns are cleared first so repeated Show calls do not append a second set.
            lvTimingClients.Columns.Clear();
            StringHolder sh = DB_FramelockGenlock.StringHolder;
            if (sh != null)
            {
                lvTimingClients.Columns.Add(new EXColumnHeader(string.Empty, 20));
                lvTimingClients.Columns.Add(new EXColumnHeader(sh.lblstrLVColumn_Display.Text, 165));
                lvTimingClients.Columns.Add(new EXColumnHeader(sh.lblstrLVColumn_DisplayGroup.Text, 80));
                lvTimingClients.Columns.Add(new EXColumnHeader(sh.lblstrLVColumn_VSync.Text, 50));
                lvTimingClients.Columns.Add(new EXColumnHeader(sh.lblstrLVColumn_State.Text, 45));

            }
            lvTimingClients.ShowItemToolTips = true;
        }

        /// <summary>
        /// Rebuilds every row from shared_: first one row per participating non-server display
        /// across all GPUs, then one row per usable non-BNC sync-module port; redraw is suspended
        /// between BeginUpdate and EndUpdate and the previous selection is restored by tag
        /// equality.
        /// </summary>
        private void UpdateTimingClientListView()
        {
            lvTimingClients.BeginUpdate();
            lvTimingClients.Items.Clear();
            // Ensures only the first row whose tag equals LastSelectedTimingClient is reselected
            // and scrolled into view.
            Boolean isSelectedItemExisted = false;

            //Map the picture box with a specific value.
            StringHolder sh = DB_FramelockGenlock.StringHolder;

            if (sh != null)
            {
                // Walks every display of every GPU; the counts are read from the snapshot on each
                // pass of the loops.
                for (Int32 gpuId = 0; gpuId < this.shared_.NumberOfGPUs.Value.Current; gpuId++)
                {
                    for (Int32 displayId = 0; displayId < this.shared_.GetNoOfDisplays(gpuId).Value.Current; displayId++)
                    {
                        DisplayInfoFeature display = this.shared_.GetDisplayInfo(gpuId, displayId);

                        // Displays reporting Undefined participation get no row at all; the other
                        // states get a row, enabled or disabled below.
                        if (display.CanBeGLSParticipant.Current != CanParticipate.Undefined)
                        {
                            // Displays whose requested type is a genlock signal (the timing
                            // server) are skipped, so the server chosen in the combo box never
                            // appears as a client row.
                            GLParticipantTypeFeature glPartipantType = this.shared_.GetParticipantType(gpuId, displayId);

                            //Ignore server displays
                            if (GLParticipantType.GLPT_GenlockSignalFromHouseSyncG != glPartipantType.Want.Requested &&
                                GLParticipantType.GLPT_GenlockSignal != glPartipantType.Want.Requested)
                            {

                                // Raised while the row is built and added so that
                                // lvTimingClients_ItemChecked, fired by Items.Add on a checked
                                // row, returns without writing to shared_ or calling Put.
                                ForcedTimingClientSelection = true;
                                EXListViewItem listViewItem = new EXListViewItem(string.Empty);

                                // The three unavailable states disable the row and explain why in
                                // its tooltip; Available enables it only when
                                // CheckCapsForConfiguration accepts the timing client options,
                                // else it is disabled with a no-signal tooltip.
                                switch (display.CanBeGLSParticipant.Current)
                                {
                                    case CanParticipate.NotGPUConnector:
                                        listViewItem.ToolTipText = sh.lblstrtooltipLVGPUNotConnected.Text;
                                        listViewItem.Enabled = false;
                                        break;
                                    case CanParticipate.NoFreeGLSConnector:
                                        listViewItem.ToolTipText = sh.lblstrtooltipLVNoFreeGLSConnector.Text;
                                        listViewItem.Enabled = false;
                                        break;
                                    case CanParticipate.NotCompatibleWithTopology:
                                        listViewItem.ToolTipText = sh.lblstrtooltipLVNotCompatibleWithTopology.Text;
                                        listViewItem.Enabled = false;
                                        break;
                                    case CanParticipate.Available:
                                        if (CheckCapsForConfiguration(shared_.GLSParticipantsCaps.PossibleTCOptions.Current))
                                        {
                                            listViewItem.ToolTipText = display.FriendlyName.Current;
                                            listViewItem.Enabled = true;
                                        }
                                        else
                                        {
                                            //No any caps for any Timing Client
                                            listViewItem.ToolTipText = sh.lblstrtooltipLVNoAvailableTimingSignal.Text;
                                            listViewItem.Enabled = false;
                                        }
                                        break;
                                }

                                //Only flag "True" if its Requested value != -1
                                Int32 availableGLSConnector = this.shared_.GetGLSConnector(gpuId, displayId).Want.Requested;
                                // The check mark mirrors the requested connector, not the current
                                // one, so a pending check that the driver has not applied still
                                // shows as checked.
                                listViewItem.Checked = (INVALID_INDEX != availableGLSConnector);
                                List<EnableOrDisableImage> eodiDisplayType = new List<EnableOrDisableImage>();
                                EnableOrDisableImage eodiIconDisplayType = new EnableOrDisableImage();
                                // The display subitem shows the display type icon; only the
                                // enabled image is set.
                                eodiIconDisplayType.enableImage = sh.GetDisplayIcon(display.DisplayType.Current);
                                eodiDisplayType.Add(eodiIconDisplayType);

                                List<EnableOrDisableImage> eodiStates = new List<EnableOrDisableImage>();
                                EnableOrDisableImage eodiSyncSource = new EnableOrDisableImage();

                                // Signal source and sync state icons use the same image for the
                                // enabled and disabled forms, so disabled rows show the same
                                // icons.
                                eodiSyncSource.enableImage = sh.GetParticipantSourceIcon(glPartipantType.Want.Requested);
                                eodiSyncSource.disableImage = sh.GetParticipantSourceIcon(glPartipantType.Want.Requested);

                                EnableOrDisableImage eodiSyncState = new EnableOrDisableImage();
                                eodiSyncState.enableImage = sh.GetSyncStateIcon(display.IsSynced.Current);
                                eodiSyncState.disableImage = sh.GetSyncStateIcon(display.IsSynced.Current);

                                eodiStates.Add(eodiSyncSource);
                                eodiStates.Add(eodiSyncState);

                                //Build subitems, and add to listviewitem.
                                EXListViewSubItem eLVSItemDisplayName = new EXListViewSubItem(eodiDisplayType);
                                eLVSItemDisplayName.Text = display.FriendlyName.Current;
                                EXListViewSubItem eLVSItemConnectorSSignal = new EXListViewSubItem(eodiStates);
                                EXListViewSubItem eLVSItemRefreshRate = new EXListViewSubItem();
                                // The refresh rate is multiplied by 1000 before formatting, e.g.
                                // 60 becomes 60000; the false flag differs from the true used for
                                // the combo box items.
                                eLVSItemRefreshRate.Text = sh.BuildRefreshRateString(display.RefreshRate.Current * 1000, false);

                                EXListViewSubItem eLVSItemDisplayGroup = new EXListViewSubItem();
                                // Unchecked rows leave the group cell empty; checked rows show the
                                // GPU port index of the requested connector plus one, e.g. port
                                // index 0 is shown as group 1.
                                if (listViewItem.Checked)
                                {
                                    eLVSItemDisplayGroup.Text = Convert.ToString(shared_.GetGLSConnectionInfo(gpuId,availableGLSConnector).GPUPortIndex.Current + 1);
                                }

                                listViewItem.SubItems.Add(eLVSItemDisplayName);
                                listViewItem.SubItems.Add(eLVSItemDisplayGroup);
                                listViewItem.SubItems.Add(eLVSItemRefreshRate);
                                listViewItem.SubItems.Add(eLVSItemConnectorSSignal);
                                // The tag identifies the row across rebuilds, so reselection and
                                // the configure and check handlers rely on DisplaySelectionItem's
                                // Equals and its GPU and display indexes.
                                listViewItem.Tag = new DisplaySelectionItem(display.FriendlyName.Current, gpuId, displayId);

                                lvTimingClients.Items.Add(listViewItem);
                                // Only the first matching row is selected, which also raises
                                // lvTimingClients_SelectedIndexChanged and updates the configure
                                // button.
                                if (!isSelectedItemExisted && listViewItem.Tag.Equals(this.LastSelectedTimingClient))
                                {
                                    listViewItem.Selected = true;
                                    lvTimingClients.EnsureVisible(listViewItem.Index);
                                    isSelectedItemExisted = true;
                                }
                                ForcedTimingClientSelection = false;
                            }
                        }
                    }
                }
            }

            // Second pass adds sync-module ports; it runs even when the string holder is null.
            for (Int32 portIndex = 0; portIndex < this.shared_.NumberOfGLSPorts.Value.Current; portIndex++)
            {
                // Port info supplies type and icons; port control supplies usability, requested
                // participant type and port control mode.
                PortInfoFeature info = this.shared_.GetGLSPortInfo(portIndex);
                PortControlFeature control = this.shared_.GetGLSPortControl(portIndex);

                //Ignore connecors which are not available
                if (((Feature)control).Usability.VisibleToPRIRETIA && ((Feature)control).Usability.Active && info.PortType.Current != PortType.PortType_BNC)
                {
                    ForcedTimingClientSelection = true;
                    EXListViewItem listViewItem = new EXListViewItem(string.Empty);
                    // Port rows are judged by the port-client options instead of the timing client
                    // options used for displays.
                    if (CheckCapsForConfiguration(this.shared_.GLSParticipantsCaps.PossiblePCOptions.Current))
                    {
                        listViewItem.ToolTipText = DictionaryGLSPortType[info.PortType.Current];
                        listViewItem.Enabled = true;
                    }
                    else
                    {
                        //No any caps for any Timing Client
                        listViewItem.ToolTipText = sh.lblstrtooltipLVNoAvailableTimingSignal.Text;
                        listViewItem.Enabled = false;
                    }

                    // A port row is checked when its requested control mode is UsedByPortControl;
                    // lvTimingClients_ItemChecked flips it between that and UserControlled.
                    listViewItem.Checked = (PortControl.UsedByPortControl == this.shared_.GetGLSPortControl(portIndex).PortControl.Requested);
                    List<EnableOrDisableImage> eodiPortType = new List<EnableOrDisableImage>();
                    EnableOrDisableImage eodiIconPortType = new EnableOrDisableImage();
                    eodiIconPortType.enableImage = sh.GetPortIcon(info.PortType.Current);
                    eodiPortType.Add(eodiIconPortType);

                    List<EnableOrDisableImage> eodiStates = new List<EnableOrDisableImage>();
                    EnableOrDisableImage eodiSyncSource = new EnableOrDisableImage();
                    // Port rows carry only the signal source icon, not a sync state icon.
                    eodiSyncSource.enableImage = sh.GetParticipantSourceIcon(control.GLParticipantType.Requested);
                    eodiSyncSource.disableImage = sh.GetParticipantSourceIcon(control.GLParticipantType.Requested);
                    eodiStates.Add(eodiSyncSource);

                    //Build subitems, and add to listviewitem.
                    EXListViewSubItem eLVSItemPortType = new EXListViewSubItem(eodiPortType);
                    eLVSItemPortType.Text = DictionaryGLSPortType[info.PortType.Current];
                    EXListViewSubItem eLVSItemRefreshRate = new EXListViewSubItem();
                    EXListViewSubItem eLVSItemConnectorSSignal = new EXListViewSubItem(eodiStates);
                    EXListViewSubItem eLVSItemDisplayGroup = new EXListViewSubItem();
                    eLVSItemDisplayGroup.Text = string.Empty;

                    listViewItem.SubItems.Add(eLVSItemPortType);
                    listViewItem.SubItems.Add(eLVSItemRefreshRate);
                    listViewItem.SubItems.Add(eLVSItemDisplayGroup);
                    listViewItem.SubItems.Add(eLVSItemConnectorSSignal);
                    // PortSelectionItem tags let the check, selection and configure handlers tell
                    // port rows from display rows.
                    listViewItem.Tag = new PortSelectionItem(info.PortType.Current, portIndex);

                    lvTimingClients.Items.Add(listViewItem);
                    if (!isSelectedItemExisted && listViewItem.Tag.Equals(this.LastSelectedTimingClient))
                    {
                        listViewItem.Selected = true;
                        lvTimingClients.EnsureVisible(listViewItem.Index);
                        isSelectedItemExisted = true;
                    }
                    ForcedTimingClientSelection = false;
                }
            }

            // Ends the batch started by BeginUpdate, letting the list redraw once with all rows.
            lvTimingClients.EndUpdate();
        }

        /// <summary>
        /// Rebuilds the timing server combo box: index 0 is the None text and later items are
        /// DisplaySelectionItem objects for candidate displays; a display whose requested type is a
        /// genlock signal becomes the selection and fills the group label.
        /// </summary>
        private void UpdateTimingServerComboxBox()
        {
            comboBoxSelectTimingServer.Items.Clear();
            StringHolder sh = DB_FramelockGenlock.StringHolder;
            if (sh != null)
            {
                // The None entry always sits at index 0, which
                // comboBoxSelectTimingServer_SelectedIndexChanged turns into a null selection.
                comboBoxSelectTimingServer.Items.Add(sh.lblstrTS_None.Text);
                // Cleared here and refilled only when a server display is found below.
                lblServerDisplayGroup.Text = "";
                bool isServerItemFilled = false;

                for (Int32 gpuId = 0; gpuId < this.shared_.NumberOfGPUs.Value.Current; gpuId++)
                {
                    for (Int32 displayId = 0; displayId < this.shared_.GetNoOfDisplays(gpuId).Value.Current; displayId++)
                    {
                        DisplayInfoFeature display = this.shared_.GetDisplayInfo(gpuId, displayId);
                        // A display with no free connector stays a candidate only when it is on
                        // the same GPU as the current server, whose connector the new selection
                        // can take over; displays neither Available nor in that case are skipped.
                        if (display.CanBeGLSParticipant.Current == CanParticipate.NoFreeGLSConnector)
                        {
                            if (LastSelectedTimingServer == null)
                            {
                                continue;
                            }
                            else if (LastSelectedTimingServer.GPUIndex != gpuId)
                            {
                                continue;
                            }
                        }
                        else if (display.CanBeGLSParticipant.Current != CanParticipate.Available)
                        {
                            continue;
                        }

                        // Each candidate is added before the server test so the selected item is
                        // already in the list when SelectedItem is set.
                        GLParticipantTypeFeature glPartipantType = this.shared_.GetParticipantType(gpuId, displayId);
                        DisplaySelectionItem item = new DisplaySelectionItem(display.FriendlyName.Current, gpuId, displayId);
                        item.RefreshRateString = sh.BuildRefreshRateString(display.RefreshRate.Current * 1000, true);
                        comboBoxSelectTimingServer.Items.Add(item);

                        // When more than one display requests a genlock signal, each one found
                        // sets SelectedItem in turn and the last one in GPU/display order ends up
                        // selected.
                        if (GLParticipantType.GLPT_GenlockSignal == glPartipantType.Want.Requested ||
                            GLParticipantType.GLPT_GenlockSignalFromHouseSyncG == glPartipantType.Want.Requested )
                        {
                            isServerItemFilled = true;
                            // Setting SelectedItem raises SelectedIndexChanged and runs
                            // UpdateTimingServerSelection, which with this flag raised refreshes
                            // icons and LastSelectedTimingServer but skips Put, since the choice
                            // already comes from shared_.
                            ForcedTimingServerSelection = true;
                            comboBoxSelectTimingServer.SelectedItem = item;
                            ForcedTimingServerSelection = false;
                            
                            // Label shows the display group text, a space, and the server
                            // connector's GPU port index plus one, e.g. index 1 gives "<group
                            // text> 2".
                            lblServerDisplayGroup.Text = sh.lblstrLVColumn_DisplayGroup.Text + " " + Convert.ToString(this.shared_.GetGLSConnectionInfo(gpuId, shared_.GetGLSConnector(gpuId,displayId).Want.Requested).GPUPortIndex.Current + 1);
                        }
                    }
                }

                // No server in the snapshot selects None; that index change runs
                // UpdateTimingServerSelection(null) without the forced flag, so a still-remembered
                // server is demoted and the change is Put.
                if (!isServerItemFilled)
                {
                    comboBoxSelectTimingServer.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Applies a new timing server choice, null meaning None: reselecting the current server
        /// only refreshes its icons; otherwise the previous server is demoted to no type and no
        /// connector, the new display is promoted, and unless the forced flag is raised the
        /// snapshot is Put. Example: moving from GPU 0 display 1 on connector 2 to GPU 0 display 3
        /// gives display 3 connector 2, while moving to GPU 1 gives that display's
        /// AvailableGLSConnector.
        /// </summary>
        private void UpdateTimingServerSelection(DisplaySelectionItem displayItem)
        {
            // Records whether shared_ was changed, so Put is skipped when nothing changed, e.g.
            // None chosen while no server was set.
            bool selectionChanged = false;
            // Connector and GPU of the demoted server, kept so a new server on the same GPU can
            // take over the same connector.
            Int32 genlockConnector = INVALID_INDEX;
            Int32 newGPUIndex = INVALID_INDEX;

            StringHolder sh = DB_FramelockGenlock.StringHolder;
            if (sh != null)
            {
                if (this.LastSelectedTimingServer != null)
                {
                    // Same display chosen again: no state changes and no Put, only the icons are
                    // refreshed from the snapshot.
                    if (LastSelectedTimingServer.Equals(displayItem))
                    {
                        DisplayInfoFeature display = this.shared_.GetDisplayInfo(displayItem.GPUIndex, displayItem.DisplayIndex);
                        GLParticipantTypeFeature glPartipantType = this.shared_.GetParticipantType(displayItem.GPUIndex, displayItem.DisplayIndex);

                        pbServerSignalSource.Image = sh.GetParticipantSourceIcon(glPartipantType.Want.Requested);
                        pbServerSyncState.Image = sh.GetSyncStateIcon(display.IsSynced.Current);

                        return;
                    }
                    else
                    {
                        // Read before it is reset to INVALID_INDEX below, otherwise the connector
                        // to hand over would be lost.
                        genlockConnector = this.shared_.GetGLSConnector(this.LastSelectedTimingServer.GPUIndex, this.LastSelectedTimingServer.DisplayIndex).Want.Requested;
                        newGPUIndex = this.LastSelectedTimingServer.GPUIndex;

                        //Change the last selected display from TImingServer to Timing Client
                        this.shared_.GetParticipantType(this.LastSelectedTimingServer.GPUIndex, this.LastSelectedTimingServer.DisplayIndex).Want.Requested =
                            GLParticipantType.GLPT_None;
                        this.shared_.GetGLSConnector(this.LastSelectedTimingServer.GPUIndex, this.LastSelectedTimingServer.DisplayIndex).Want.Requested =
                            INVALID_INDEX;

                        // Cleared here and set again only when a new display is promoted, so
                        // choosing None leaves no remembered server.
                        this.LastSelectedTimingServer = null;
                        selectionChanged = true;
                    }
                }

                if (displayItem != null)
                {
                    DisplayInfoFeature display = this.shared_.GetDisplayInfo(displayItem.GPUIndex, displayItem.DisplayIndex);
                    GLParticipantTypeFeature glPartipantType = this.shared_.GetParticipantType(displayItem.GPUIndex, displayItem.DisplayIndex);

                    // Icon lookups are wrapped so a failure only logs and the selection is still
                    // applied.
                    try
                    {
                        pbServerType.Image = sh.GetDisplayIcon(display.DisplayType.Current);
                        pbServerSignalSource.Image = sh.GetParticipantSourceIcon(glPartipantType.Want.Requested);
                        pbServerSyncState.Image = sh.GetSyncStateIcon(display.IsSynced.Current);
                    }
                    catch (System.Exception exc)
                    {
                        LogMessages.LogError(exc.Message);
                    }

                    // A display already requesting either genlock signal type keeps it; any other
                    // type is replaced with GLPT_GenlockSignal.
                    if ((GLParticipantType.GLPT_GenlockSignal != glPartipantType.Want.Requested &&
                        GLParticipantType.GLPT_GenlockSignalFromHouseSyncG != glPartipantType.Want.Requested))
                    {
                        //Change the participant type of this display to Timing Server
                        glPartipantType.Want.Requested = GLParticipantType.GLPT_GenlockSignal;
                    }

                    // Reuse applies only on the same GPU and when the old server held a valid
                    // connector; otherwise the display's reported available connector is
                    // requested.
                    if (newGPUIndex == displayItem.GPUIndex && INVALID_INDEX != genlockConnector)
                    {
                        //restore genlock connector if the gpu is the same
                        this.shared_.GetGLSConnector(displayItem.GPUIndex, displayItem.DisplayIndex).Want.Requested = genlockConnector;
                        
                    }
                    else
                    {
                        this.shared_.GetGLSConnector(displayItem.GPUIndex, displayItem.DisplayIndex).Want.Requested =
                                    display.AvailableGLSConnector.Current;
                    }

                    LastSelectedTimingServer = displayItem;
                    selectionChanged = true;
                    // The configure button follows the timing server options through
                    // CheckCapsForConfiguration, so it stays disabled when those options are
                    // GLSC_None or the caps feature is hidden or inactive.
                    btnConfigureTimingServer.Enabled = CheckCapsForConfiguration(this.shared_.GLSParticipantsCaps.PossibleTSOptions.Current);
                }                
                else
                {
                    // Reset the regions of grpbox UI for timing sever
                    pbServerType.Image = null;
                    // With None chosen the server area is cleared and configuration is disabled.
                    pbServerSignalSource.Image = null;
                    pbServerSyncState.Image = null;
                    btnConfigureTimingServer.Enabled = false;
                }

                //Send new timing server selection to driver
                if (false == ForcedTimingServerSelection)
                {
                    // Sends the changed snapshot only for user-made choices; forced selections
                    // come from rebuilding the combo box out of shared_ and need no Put.
                    if (selectionChanged)
                    {
                        shared_.IAspect.Put(shared_);
                    }
                }
            }
        }

        /// <summary>
        /// Adopts a newer aspect snapshot and redraws: throws if disposed or if the argument is
        /// null, logs and returns for a non-framelock aspect, ignores snapshots not newer than
        /// shared_, and logs any exception raised while rebuilding.
        /// </summary>
        private void PopulateUI(SAspect newSAspect)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            SFramelockGenlock newSFramelockGenlockAspect = newSAspect as SFramelockGenlock;
            if (newSFramelockGenlockAspect == null)
            {
                LogMessages.LogError("Invalid SFramelockGenlock Aspect");
                return;
            }

            // Older or equal snapshots leave shared_ and the UI unchanged.
            if (newSFramelockGenlockAspect.IsNewerThan(this.shared_))
            {
                this.shared_ = newSFramelockGenlockAspect;
                try
                {
                    // Exactly one sync module shows the normal page; the combo box is rebuilt
                    // before the client list and then the connector status.
                    if (this.shared_.NumberOfGLSModules.Value.Current == 1)
                    {
                        ShowHideWarningPage(false);
                        UpdateTimingServerComboxBox();
                        UpdateTimingClientListView();
                        UpdateConnectorStatus();
                    }
                    else
                    {
                        // Zero or several modules show the warning panel instead, with a different
                        // message for each case.
                        ShowHideWarningPage(true);

                        StringHolder sh = DB_FramelockGenlock.StringHolder;
                        if (sh != null)
                        {
                            if (this.shared_.NumberOfGLSModules.Value.Current > 1)
                            {
                                // Resource texts store line breaks as the two characters backslash
                                // and n, which are turned into real newlines here.
                                lblMultiModule.Text = sh.lblstrNotSupportMultiModule.Text.Replace("\\n", "\n");
                                lblNotSupported.Visible = false;
                                lblMultiModule.Visible = true;
                            }
                            else
                            {
                                // Existing links are cleared first so repeated populations do not
                                // stack link areas.
                                lblNotSupported.Links.Clear();
                                lblNotSupported.Text = sh.lblstrNotSupportNoModule.Text.Replace("\\n", "\n");
                                lblNotSupported.Visible = true;
                                lblMultiModule.Visible = false;
                                // The link area starts at the last occurrence of the website label
                                // inside the message and spans the label's length; its LinkData is
                                // the target that lblNotSupported_LinkClicked opens.
                                lblNotSupported.Links.Add(lblNotSupported.Text.LastIndexOf(sh.lblstrWebsiteLabel.Text,StringComparison.InvariantCulture), sh.lblstrWebsiteLabel.Text.Length, "http://www.vendor.example/products/sync-module");
                            }                            
                        }
                    }
                }
                catch (Exception exc)
                {
                    LogMessages.Exception(exc);
                }
            }
        }

        /// <summary>
        /// Switches between the three group boxes and the warning panel; the panel is moved to the
        /// origin and brought to the front when shown, and sent back to its normal offset when
        /// hidden.
        /// </summary>
        private void ShowHideWarningPage(Boolean showWarning)
        {
            gbConnectorsStatus.Visible = !showWarning;
            gbTimingClients.Visible = !showWarning;
            gbTimingServer.Visible = !showWarning;
            
            panelWarning.Visible = showWarning;
            if (showWarning)
            {
                panelWarning.BringToFront();
                panelWarning.Location = new System.Drawing.Point(0, 0);
            }
            else
            {
                panelWarning.SendToBack();
                panelWarning.Location = new System.Drawing.Point(0, 373);
            }
        }

        /// <summary>
        /// True only when the participant caps feature is visible and active and the given options
        /// are not GLSC_None; e.g. a visible, active feature with GLSC_None options still returns
        /// false.
        /// </summary>
        private Boolean CheckCapsForConfiguration(GLParticipantCaps caps)
        {
            Boolean retVal = false;
            if (((Feature)this.shared_.GLSParticipantsCaps).VisibleToPRIRETIA)
            {
                if (((Feature)this.shared_.GLSParticipantsCaps).Active)
                {
                    retVal = !(GLParticipantCaps.GLSC_None == caps);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Refreshes LEDs and status text for every sync-module port: BNC shows signal type and
        /// frequency when it is an input and its state text otherwise; RJ45 ports show state, plus
        /// frequency for input or signal source for output, and only input and output add a second
        /// separator.
        /// </summary>
        private void UpdateConnectorStatus()
        {
            StringHolder sh = DB_FramelockGenlock.StringHolder;
            if (sh != null)
            {
                for (Int32 portIndex = 0; portIndex < this.shared_.NumberOfGLSPorts.Value.Current; portIndex++)
                {
                    // LEDs are updated first and separately, so a failing LED is logged there and
                    // does not stop the status text.
                    UpdateConnectorLEDs(portIndex);

                    PortType portType = this.shared_.GetGLSPortInfo(portIndex).PortType.Current;
                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append(DictionaryGLSPortType[portType]);
                    sb.Append(CONNECTOR_STATUS_SEPARATOR);

                    switch (portType)
                    {
                        case PortType.PortType_BNC:
                            if (PortState.PortState_Input == this.shared_.GetGLSPortInfo(portIndex).PortState.Current)
                            {
                                sb.Append(sh.BuildSignalTypeString(DictionarySignalType[this.shared_.GetGLSPortInfo(portIndex).SignalType.Current],
                                    this.shared_.GetGLSPortInfo(portIndex).Frequency.Current));
                            }
                            else
                            {
                                sb.Append(DictionaryGLSPortState[this.shared_.GetGLSPortInfo(portIndex).PortState.Current]);
                            }
                            lblConnectorStatusHouseSync.Text = sb.ToString();
                            break;
                        case PortType.PortType_RJ45_1:
                        case PortType.PortType_RJ45_2:
                            sb.Append(DictionaryGLSPortState[this.shared_.GetGLSPortInfo(portIndex).PortState.Current]);
                            switch (this.shared_.GetGLSPortInfo(portIndex).PortState.Current)
                            {
                                case PortState.PortState_Input:
                                    sb.Append(CONNECTOR_STATUS_SEPARATOR);
                                    // RJ45 inputs pass an empty signal type, so only the frequency
                                    // is formatted.
                                    sb.Append(sh.BuildSignalTypeString(string.Empty,
                                            this.shared_.GetGLSPortInfo(portIndex).Frequency.Current));
                                    break;
                                case PortState.PortState_Output:                            
                                    sb.Append(CONNECTOR_STATUS_SEPARATOR);
                                    sb.Append(DictionarySignalSource[this.shared_.GetGLSPortInfo(portIndex).SignalSource.Current]);
                                    break;
                            }

                            // Both RJ45 types share the text built above; only the target label
                            // differs.
                            if (PortType.PortType_RJ45_1 == portType)
                            {
                                lblConnectorStatusRJ1.Text = sb.ToString();
                            }
                            else
                            {
                                lblConnectorStatusRJ2.Text = sb.ToString();
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets each LED of one port to its reported color, keeps FlashingLEDs in step and sets the
        /// color tooltip; ports whose type is not in ConnectorLEDs are skipped, and a failure on
        /// one LED, such as an index past the port's list, is logged and the loop moves on.
        /// </summary>
        private void UpdateConnectorLEDs(Int32 portIndex)
        {
            IDBForm dbform = DBUI.IDBForm;
            StringHolder sh = DB_FramelockGenlock.StringHolder;

            if (sh != null && dbform != null)
            {
                // The LED count comes from the driver, while the picture boxes are fixed per port
                // type in ConnectorLEDs.
                for (Int32 ledIndex = 0; ledIndex < this.shared_.GetGLSPortInfo(portIndex).NumberOfLEDs.Value.Current; ledIndex++)
                {
                    try
                    {
                        PortType portType = this.shared_.GetGLSPortInfo(portIndex).PortType.Current;                       
                        LEDColor color;
                        // Locks are always taken as ConnectorLEDs then FlashingLEDs; the timer
                        // handler only takes FlashingLEDs, so no opposite order exists.
                        lock (ConnectorLEDs)
                        {
                            if (ConnectorLEDs.ContainsKey(portType))
                            {
                                color = this.shared_.GetGLSPortInfo(portIndex).GetLEDColor(ledIndex).Current;
                                ConnectorLEDs[portType][ledIndex].Image = sh.GetPortLEDIcon(color);
                            
                                lock (FlashingLEDs)
                                {
                                    // A flashing LED is added once; any other color removes it and
                                    // forces it visible, because the timer may have left it hidden
                                    // mid-flash.
                                    if (LEDColor.LEDC_FlashingGreen == color)
                                    {
                                        if (!FlashingLEDs.Contains(ConnectorLEDs[portType][ledIndex]))
                                        {
                                            FlashingLEDs.Add(ConnectorLEDs[portType][ledIndex]);
                                        }
                                    }
                                    else if (FlashingLEDs.Contains(ConnectorLEDs[portType][ledIndex]))
                                    {
                                        FlashingLEDs.Remove(ConnectorLEDs[portType][ledIndex]);
                                        ConnectorLEDs[portType][ledIndex].Visible = true;
                                    }
                                }
                                dbform.AddToolTip(ConnectorLEDs[portType][ledIndex], DictionaryLEDColor[color]);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        LogMessages.LogError("Failed to update Connector LED: " + exc.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Signature used to marshal FlashOneLED to the UI thread with BeginInvoke.
        /// </summary>
        private delegate void FlashLEDDelegate(PictureBox pictureBox);
        /// <summary>
        /// Flips one LED's visibility; it touches a control, so it must run on the thread that owns
        /// it.
        /// </summary>
        private void FlashOneLED(PictureBox pictureBox)
        {
            pictureBox.Visible = !pictureBox.Visible;
        }

        /// <summary>
        /// Picks a participant type from a flags value: for GLSC_None it returns GLPT_None,
        /// otherwise it returns the type whose text matches the first non-None flag fully present,
        /// in the order Enum.GetValues gives (ascending numeric value). E.g. options holding both
        /// RJ45 client flags yield the one with the smaller numeric value.
        /// </summary>
        private GLParticipantType FindAvailableParticipantType(GLParticipantCaps caps)
        {
            GLParticipantType participantType = GLParticipantType.GLPT_None;
            if (caps != GLParticipantCaps.GLSC_None)
            {
                foreach (GLParticipantCaps gpc in Enum.GetValues(typeof(GLParticipantCaps)))
                {
                    if (gpc != GLParticipantCaps.GLSC_None && (caps & gpc) == gpc)
                    {
                        // Flag to text through the caps dictionary, then text back to a type
                        // through LookupKey on the type dictionary, both filled in LoadResources.
                        participantType = DictionaryGLParticipantType.LookupKey(DictionaryGLParticipantCaps[gpc]);
                        break;
                    }
                }
            }

            return participantType;
        }

        #region IDBPageForm

        /// <summary>
        /// Captured by Show(IDBTreePage) and released by Reset; DBAspectDisconnect uses the aspect
        /// to remove the change handler.
        /// </summary>
        IDBAspect IDBAspect_;
        SGraphicsCaste SGraphicsCaste_;
        ICaste ICaste_;
        /// <summary>
        /// Display currently treated as timing server; UpdateTimingServerSelection sets and clears
        /// it, and UpdateTimingServerComboxBox uses its GPU to decide which displays without a free
        /// connector stay candidates.
        /// </summary>
        DisplaySelectionItem LastSelectedTimingServer;
        /// <summary>
        /// Holds either a DisplaySelectionItem or a PortSelectionItem, hence Object; it survives
        /// list rebuilds so the same row can be reselected by Equals.
        /// </summary>
        Object LastSelectedTimingClient;
        /// <summary>
        /// Raised while code itself sets the combo box or list state from shared_, so the change
        /// handlers skip writing back and calling Put.
        /// </summary>
        Boolean ForcedTimingServerSelection;
        Boolean ForcedTimingClientSelection;
        /// <summary>
        /// Page passed to the last Show; checkboxDismissable_CheckedChanged hides it when the
        /// warning is dismissed.
        /// </summary>
        IDBTreePage TreeLeafPage;
        
        /// <summary>
        /// Created in LoadResources, started by Show and stopped by Hide.
        /// </summary>
        System.Timers.Timer FlasingLEDTimer;

        /// <summary>
        /// Order matters: LoadResources creates the timer that is started here, controls are set up
        /// before the page becomes visible, and the aspect is connected last so notifications find
        /// a ready page; calling it twice without Hide throws from DBAspectConnect.
        /// </summary>
        public void Show(IDBTreePage pageToShow)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            this.TreeLeafPage = pageToShow;

            //First, lets get friendly with our GPU.
            IDBAspect_ = pageToShow.IDBAspect;
            SGraphicsCaste_ = IDBAspect_.Adapter.Caste.SCaste as SGraphicsCaste;
            ICaste_ = SGraphicsCaste_.ICaste;

            this.LoadResources();
            this.SetupControls();

            this.FlasingLEDTimer.Start();
            this.Show();
            DBAspectConnect(IDBAspect_);
        }

        /// <summary>
        /// The page being hidden is not used; only the shown page is checked and forwarded.
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            this.Show(pageToShow);
        }

        /// <summary>
        /// Stops the LED timer before Reset hides the page, drops the aspect references and
        /// unsubscribes.
        /// </summary>
        public void Hide(IDBTreePage pageToHide)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            FlasingLEDTimer.Stop();
            Reset();
        }

        /// <summary>
        /// The page being shown is not used; only the hidden page is checked and forwarded.
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            Hide(pageToHide);
        }

        /// <summary>
        /// While connected, resets to Want.Default every accessible, non-default setting: per
        /// display the connector and participant type, per GLS connector index the sample rate,
        /// scan rate coefficient, sync delay, field-1 sync and trigger edge, and per port the
        /// participant type and control mode together; then one Put sends everything.
        /// </summary>
        public void SetDefaults()
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (Showing)
            {
                for (Int32 i = 0;i < shared_.NumberOfGPUs.Value.Current; i++)
                {
                    for (Int32 j = 0; j < shared_.GetNoOfDisplays(i).Value.Current; j++)
                    {
                        if (RT.Usability.NotAccessible != shared_.GetGLSConnector(i, j).Usability.Accessible &&
                            !shared_.GetGLSConnector(i, j).AtDefault())
                        {
                            shared_.GetGLSConnector(i, j).Want.Requested = shared_.GetGLSConnector(i, j).Want.Default; //Reset Timing Server Default
                        }

                        if (RT.Usability.NotAccessible != shared_.GetParticipantType(i, j).Usability.Accessible &&
                            !shared_.GetParticipantType(i, j).AtDefault())
                        {
                            shared_.GetParticipantType(i, j).Want.Requested = shared_.GetParticipantType(i, j).Want.Default; //Reset Timing Server Default
                        }
                    }

                    for (Int32 j = 0; j < shared_.GetNoOfGLSConnectors(i).Value.Current; j++)
                    {
                        if (RT.Usability.NotAccessible != shared_.GetSampleRate(i, j).Usability.Accessible &&
                            !shared_.GetSampleRate(i, j).AtDefault())
                        {
                            shared_.GetSampleRate(i, j).Want.Requested = shared_.GetSampleRate(i, j).Want.Default;
                        }

                        if (RT.Usability.NotAccessible != shared_.GetScanRateCoef(i, j).Usability.Accessible &&
                            !shared_.GetScanRateCoef(i, j).AtDefault())
                        {
                            shared_.GetScanRateCoef(i, j).Want.Requested = shared_.GetScanRateCoef(i, j).Want.Default;
                        }

                        if (RT.Usability.NotAccessible != shared_.GetSyncDelay(i, j).Usability.Accessible &&
                            !shared_.GetSyncDelay(i, j).AtDefault())
                        {
                            shared_.GetSyncDelay(i, j).Want.Requested = shared_.GetSyncDelay(i, j).Want.Default;
                        }

                        if (RT.Usability.NotAccessible != shared_.GetSyncToField1(i, j).Usability.Accessible &&
                            !shared_.GetSyncToField1(i, j).AtDefault())
                        {
                            shared_.GetSyncToField1(i, j).Want.Requested = shared_.GetSyncToField1(i, j).Want.Default;
                        }

                        if (RT.Usability.NotAccessible != shared_.GetTriggerEdge(i, j).Usability.Accessible &&
                            !shared_.GetTriggerEdge(i, j).AtDefault())
                        {
                            shared_.GetTriggerEdge(i, j).Want.Requested = shared_.GetTriggerEdge(i, j).Want.Default;
                        }
                    }
                }

                for (Int32 i = 0; i < shared_.NumberOfGLSPorts.Value.Current; i++)
                {
                    if (RT.Usability.NotAccessible != shared_.GetGLSPortControl(i).Usability.Accessible &&
                        !shared_.GetGLSPortControl(i).AtDefault())
                    {                        
                        shared_.GetGLSPortControl(i).GLParticipantType.Requested = shared_.GetGLSPortControl(i).GLParticipantType.Default;
                        shared_.GetGLSPortControl(i).PortControl.Requested = shared_.GetGLSPortControl(i).PortControl.Default;
                    }                    
                }

                shared_.IAspect.Put(shared_);
            }
        }

        /// <summary>
        /// Tells the host that this leaf is not hidden by default.
        /// </summary>
        public Boolean ShowDefault()
        {
            return false; // This tree leaf always has content to show by default
        }

        /// <summary>
        /// Used by both Hide and Dispose; the aspect is kept in a local before IDBAspect_ is nulled
        /// so it can still be unsubscribed, and unsubscribing runs only while connected so a second
        /// Reset does not throw.
        /// </summary>
        private void Reset()
        {
            this.Hide();

            shared_ = null;
            IDBAspect myIDBA = IDBAspect_;
            IDBAspect_ = null;
            SGraphicsCaste_ = null;
            ICaste_ = null;

            if (Showing)
            {
                DBAspectDisconnect(myIDBA);
            }
        }
        #endregion IDBPageForm

        #region IDBAspect: Connect and Disconnect

        /// <summary>
        /// Subscribes the stored change delegate and marks the page as showing; a second connect
        /// without a disconnect logs and throws ApplicationException.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (!this.Showing)
            {
                this.Showing = true;
                myIDBAspect.ValueChanges += NotifyAspectValueChanges;
            }
            else
            {
                // Report Error
                string msgContent = "Attempted to connect more than once";
                LogMessages.LogError(msgContent);
                throw new System.ApplicationException(msgContent);
            }
        }

        /// <summary>
        /// Mirror of DBAspectConnect: unsubscribes and clears Showing, and throws
        /// ApplicationException when not connected.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (this.Showing)
            {
                this.Showing = false;
                myIDBAspect.ValueChanges -= NotifyAspectValueChanges;
            }
            else
            {
                // Report Error
                string msgContent = "Attempted to disconnect more than once";
                LogMessages.LogError(msgContent);
                throw new System.ApplicationException(msgContent);
            }
        }

        #endregion
        #region IDBAspect: Delegate Methods

        /// <summary>
        /// Change handler on the aspect; the argument must be an SAspect, since a null or other
        /// type reaches the null-argument report, and changes arriving while not showing are
        /// ignored.
        /// </summary>
        private void AspectValueChanges(SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (Showing)
            {
                this.PopulateUI(newSAspect);
            }
        }

        #endregion IDBAspect: Delegate Methods

        #region Event processing

        /// <summary>
        /// Sets the module detect request in the snapshot and sends it; the result arrives through
        /// a later change notification.
        /// </summary>
        private void btnDetectSyncModule_Click(object sender, EventArgs e)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            shared_.GLSModulesDetectRequest.Want.Requested = true;
            shared_.IAspect.Put(shared_);
        }

        /// <summary>
        /// Opens the server configuration dialog for the combo box's selected display, modally and
        /// topmost; using disposes it when ShowDialog returns.
        /// </summary>
        private void btnConfigureTimingServer_Click(object sender, EventArgs e)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            StringHolder sh = DB_FramelockGenlock.StringHolder;
            if (sh != null)
            {
                if (comboBoxSelectTimingServer.SelectedItem != null)
                {
                    DisplaySelectionItem display = comboBoxSelectTimingServer.SelectedItem as DisplaySelectionItem;
                    // Show the configuration form
                    using (FramelockGenlockConfigurationDlg configDlg = new FramelockGenlockConfigurationDlg(shared_,sh, TimingDeviceType.Server,display.GPUIndex,display.DisplayIndex))
                    {
                        configDlg.TopMost = true;
                        configDlg.ShowDialog(this);                       
                    }
                }
            }
        }

        /// <summary>
        /// Opens the configuration dialog for the selected list row: client mode with GPU and
        /// display indexes for a display row, or the port-index constructor for a port row; other
        /// tags are logged.
        /// </summary>
        private void btnConfigureTimingClient_Click(object sender, EventArgs e)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            StringHolder sh = DB_FramelockGenlock.StringHolder;
            if (sh != null)
            {
                if (lvTimingClients.SelectedItems.Count > 0)
                {
                    if (lvTimingClients.SelectedItems[0].Tag is DisplaySelectionItem)
                    {
                        DisplaySelectionItem display = lvTimingClients.SelectedItems[0].Tag as DisplaySelectionItem;
                        // Show the configuration form
                        using (FramelockGenlockConfigurationDlg configDlg = new FramelockGenlockConfigurationDlg(shared_, sh, TimingDeviceType.Client, display.GPUIndex, display.DisplayIndex))
                        {
                            configDlg.TopMost = true;
                            configDlg.ShowDialog(this);
                        }
                    }
                    else if (lvTimingClients.SelectedItems[0].Tag is PortSelectionItem)
                    {
                        PortSelectionItem port = lvTimingClients.SelectedItems[0].Tag as PortSelectionItem;
                        // Show the configuration form
                        using (FramelockGenlockConfigurationDlg configDlg = new FramelockGenlockConfigurationDlg(shared_, sh, port.PortIndex))
                        {
                            configDlg.TopMost = true;
                            configDlg.ShowDialog(this);
                        }
                    }
                    else
                    { 
                        LogMessages.LogError("Incorrect item type");
                    }                    
                }
            }
        }

        /// <summary>
        /// Shows a numbered overlay on each participating display for IDENTIFY_TIME ms; the number
        /// comes from the digits before the first dot of the friendly name (e.g. "2.xxx" gives 2)
        /// and the bounds from the active graphics adapter with that surface index. Any exception,
        /// such as a name without a dot making Substring fail, is logged and the remaining steps
        /// are skipped.
        /// </summary>
        private void btnIdentifyDisplays_Click(object sender, EventArgs e)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                List<VELVIVEX.Common.IdentifyForm> identifyForms = new List<IdentifyForm>();
                VELVIVEX.Common.IdentifyForm identifyForm = null;          

                // Adapters are read once from the caste and searched for each display.
                SAdapter[] sAdapters = ICaste_.GetSAdapters();
                
                for (Int32 gpuId = 0; gpuId < this.shared_.NumberOfGPUs.Value.Current; gpuId++)
                {
                    for (Int32 displayId = 0; displayId < this.shared_.GetNoOfDisplays(gpuId).Value.Current; displayId++)
                    {
                        if (CanParticipate.Undefined != this.shared_.GetDisplayInfo(gpuId, displayId).CanBeGLSParticipant.Current)
                        {
                            string friendName = this.shared_.GetDisplayInfo(gpuId, displayId).FriendlyName.Current;
                            int adapterSurfaceIndex = -1;
                            // Names whose prefix is not a number are skipped silently.
                            if (int.TryParse(friendName.Substring(0, friendName.IndexOf(".")), out adapterSurfaceIndex))
                            {
                                for (int index = 0; index < sAdapters.Length; index++)
                                {
                                    if (sAdapters[index].Active)
                                    {
                                        SGraphicsAdapter sga_temp = sAdapters[index] as SGraphicsAdapter;
                                        if (null != sga_temp)
                                        {
                                            if (adapterSurfaceIndex == sga_temp.SurfaceIndex)
                                            {
                                                int X, Y, XPos, YPos;
                                                Angle rotation = sga_temp.DisplaysManagerInfo.Mode.Control.Current.Orientation;
                                                // For 90 and 270 degree rotation the width and
                                                // height are swapped, e.g. a 1920x1080 mode rotated
                                                // 90 gives a form 1080 wide and 1920 tall.
                                                if (Angle.RotateBy90 == rotation || Angle.RotateBy270 == rotation)
                                                {
                                                    Y = sga_temp.DisplaysManagerInfo.Mode.Control.Current.XRes;
                                                    X = sga_temp.DisplaysManagerInfo.Mode.Control.Current.YRes;
                                                }
                                                else
                                                {
                                                    X = sga_temp.DisplaysManagerInfo.Mode.Control.Current.XRes;
                                                    Y = sga_temp.DisplaysManagerInfo.Mode.Control.Current.YRes;
                                                }

                                                XPos = sga_temp.DisplaysManagerInfo.Mode.Control.Current.XPos;
                                                YPos = sga_temp.DisplaysManagerInfo.Mode.Control.Current.YPos;
                                                identifyForm = new IdentifyForm();
                                                identifyForm.Bounds = new System.Drawing.Rectangle(XPos, YPos, X, Y);
                                                identifyForm.ShownText = adapterSurfaceIndex.ToString();
                                                identifyForms.Add(identifyForm);
                                                // Stops at the first active adapter with a matching
                                                // surface index, so each display adds at most one
                                                // form.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }                            
                        }
                    }
                }

                foreach (IdentifyForm form in identifyForms)
                {
                    form.Show();
                    // Lets each form paint before Thread.Sleep blocks the UI thread.
                    Application.DoEvents();
                }
                
                // The UI thread is blocked for the whole wait, so the page does not respond until
                // the forms close.
                Thread.Sleep(IDENTIFY_TIME);

                foreach (IdentifyForm form in identifyForms)
                {
                    form.Close();
                }
                identifyForms.Clear();
                identifyForms = null;
            }
            catch (System.Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// Compares a screen device name with an adapter's: equal lengths need an exact match; a
        /// longer screen name matches only when it starts with the adapter name and the next
        /// character is not a digit, e.g. "DISPLAY1" against "DISPLAY12" fails while "DISPLAY1-A"
        /// matches; a null or empty adapter name never matches.
        /// </summary>
        bool IsDisplayNameEqual(Screen screen, SGraphicsAdapter sga_temp)
        {
            bool retVal = false;

            string screenDeviceName = screen.DeviceName;
            string SgaDeviceName = sga_temp.DispDeviceName;
            if (SgaDeviceName == null || string.Empty == SgaDeviceName)
            {
                retVal = false;
            }
            else if (screenDeviceName.Length == SgaDeviceName.Length)
            {
                retVal = (screenDeviceName.Equals(SgaDeviceName)) ? true : false;
            }
            else if (screenDeviceName.Length > SgaDeviceName.Length)
            {
                if (screenDeviceName.StartsWith(SgaDeviceName))
                {
                    if (Char.IsNumber(screenDeviceName[SgaDeviceName.Length]))
                    {
                        retVal = false;
                    }
                    else
                    {
                        retVal = true;
                    }
                }
                else
                {
                    retVal = false;
                }
            }
            else
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Asks the graphics caste's component to detect displays; the list refreshes through later
        /// aspect notifications.
        /// </summary>
        private void btnDetectDisplays_Click(object sender, EventArgs e)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            SGraphicsCaste_.IComponent.Detect();
        }

        /// <summary>
        /// Sets the port refresh request and sends the snapshot; new port states come back as a
        /// change notification.
        /// </summary>
        private void btnRefreshConnectorsStatus_Click(object sender, EventArgs e)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            shared_.GLSPortsRefreshRequest.Want.Requested = true;
            shared_.IAspect.Put(shared_);
        }

        /// <summary>
        /// Index 0 (None) and -1 (nothing selected) both become a null selection, which demotes any
        /// current server.
        /// </summary>
        private void comboBoxSelectTimingServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            DisplaySelectionItem selection = null;

            if (0 < comboBoxSelectTimingServer.SelectedIndex)
            {
                selection = comboBoxSelectTimingServer.SelectedItem as DisplaySelectionItem;
            }

            UpdateTimingServerSelection(selection);            
        }

        /// <summary>
        /// Tracks the selected row in LastSelectedTimingClient and enables the configure button
        /// only for a checked row whose matching options (display or port) pass
        /// CheckCapsForConfiguration.
        /// </summary>
        private void lvTimingClients_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            Boolean configurable = false;
            LastSelectedTimingClient = null;
            GLParticipantCaps availableCaps = GLParticipantCaps.GLSC_None;
            if (0 < lvTimingClients.SelectedItems.Count && null != lvTimingClients.SelectedItems[0].Tag)
            {
                if (lvTimingClients.SelectedItems[0].Tag is DisplaySelectionItem)
                {
                    LastSelectedTimingClient = lvTimingClients.SelectedItems[0].Tag as DisplaySelectionItem;
                    availableCaps = shared_.GLSParticipantsCaps.PossibleTCOptions.Current;
                }
                else if (lvTimingClients.SelectedItems[0].Tag is PortSelectionItem)
                {
                    LastSelectedTimingClient = lvTimingClients.SelectedItems[0].Tag as PortSelectionItem;
                    availableCaps = shared_.GLSParticipantsCaps.PossiblePCOptions.Current;
                }
                else
                {
                    LogMessages.LogError("Incorrect item type");
                }                
                //only enable button when the selec item is checked.
                configurable = lvTimingClients.SelectedItems[0].Checked;
            }

            btnConfigureTimingClient.Enabled = configurable &&
                                               CheckCapsForConfiguration(availableCaps);
        }

        /// <summary>
        /// Applies a user check or uncheck to shared_ and sends it, but returns at once while the
        /// list is being rebuilt; the toggled row is selected first so SelectedItems[0]
        /// (MultiSelect is off) is that row.
        /// </summary>
        private void lvTimingClients_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (DisposedAlready)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (ForcedTimingClientSelection)
            {
                return;
            }

            e.Item.Selected = true;

            // Checking a display requests the first available timing client type and the display's
            // free connector; checking a port requests the first port-client type and hands the
            // port to port control.
            if (e.Item.Checked)
            {
                if (lvTimingClients.SelectedItems[0].Tag is DisplaySelectionItem)
                {
                    DisplaySelectionItem item = lvTimingClients.SelectedItems[0].Tag as DisplaySelectionItem;
                    this.shared_.GetParticipantType(item.GPUIndex, item.DisplayIndex).Want.Requested = FindAvailableParticipantType(this.shared_.GLSParticipantsCaps.PossibleTCOptions.Current);
                    this.shared_.GetGLSConnector(item.GPUIndex, item.DisplayIndex).Want.Requested =
                        shared_.GetDisplayInfo(item.GPUIndex, item.DisplayIndex).AvailableGLSConnector.Current;
                }
                else if (lvTimingClients.SelectedItems[0].Tag is PortSelectionItem)
                {
                    PortSelectionItem item = lvTimingClients.SelectedItems[0].Tag as PortSelectionItem;
                    this.shared_.GetGLSPortControl(item.PortIndex).GLParticipantType.Requested = FindAvailableParticipantType(this.shared_.GLSParticipantsCaps.PossiblePCOptions.Current);
                    this.shared_.GetGLSPortControl(item.PortIndex).PortControl.Requested = PortControl.UsedByPortControl;                        
                    
                }
                else
                { 
                    LogMessages.LogError("Incorrect item type");
                }
            }
            else
            {
                // Unchecking clears the type to GLPT_None and the connector to INVALID_INDEX for a
                // display, or returns a port to user control.
                if (lvTimingClients.SelectedItems[0].Tag is DisplaySelectionItem)
                {
                    DisplaySelectionItem item = lvTimingClients.SelectedItems[0].Tag as DisplaySelectionItem;
                    this.shared_.GetParticipantType(item.GPUIndex, item.DisplayIndex).Want.Requested = GLParticipantType.GLPT_None;
                    this.shared_.GetGLSConnector(item.GPUIndex, item.DisplayIndex).Want.Requested = INVALID_INDEX;
                }
                else if (lvTimingClients.SelectedItems[0].Tag is PortSelectionItem)
                {
                    PortSelectionItem item = lvTimingClients.SelectedItems[0].Tag as PortSelectionItem;
                    this.shared_.GetGLSPortControl(item.PortIndex).GLParticipantType.Requested = GLParticipantType.GLPT_None;
                    this.shared_.GetGLSPortControl(item.PortIndex).PortControl.Requested = PortControl.UserControlled;
                    
                }
                else
                { 
                    LogMessages.LogError("Incorrect item type");
                }
            }

            // Sent even when the tag type was not recognised, in which case shared_ is unchanged.
            this.shared_.IAspect.Put(this.shared_);
        }

        /// <summary>
        /// Stores the dismiss choice; when it is checked while a page is shown, the host switches
        /// to the beginner view, the tree leaf is hidden and this page is hidden through Hide.
        /// </summary>
        private void checkboxDismissable_CheckedChanged(object sender, EventArgs e)
        {
            // write dismissable
            Settings.WriteDismissable(DB_FramelockGenlock.RegistryLocation, "HideWarningPage", this.checkboxDismissable.Checked);

            // TreeLeafPage is null until the first Show, so the restore in the constructor only
            // saves the value.
            if (this.checkboxDismissable.Checked && null != this.TreeLeafPage)
            {
                DBUI.IDBForm.SelectCurrentView(UserType.CUI_Beginner, DBUI.IDBForm.CasteName, DBUI.IDBForm.AdapterName, string.Empty, string.Empty);
                this.TreeLeafPage.Visible = false;

                Hide(this.TreeLeafPage);
            }
        }

        /// <summary>
        /// Runs on a timer thread; each flashing LED is toggled on its UI thread through
        /// BeginInvoke, which does not wait, so the lock on FlashingLEDs is held only while the
        /// posts are queued.
        /// </summary>
        void FlasingLEDTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (this.Visible)
            {
                lock (FlashingLEDs)
                {
                    foreach (PictureBox pbFlashingItem in FlashingLEDs)
                    {
                        if (pbFlashingItem.InvokeRequired)
                        {
                            FlashLEDWorker = FlashOneLED;
                            pbFlashingItem.BeginInvoke(FlashLEDWorker, pbFlashingItem);
                        }
                        else
                        {
                            FlashOneLED(pbFlashingItem);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Delegate reused for the BeginInvoke calls in FlasingLEDTimer_Elapsed.
        /// </summary>
        FlashLEDDelegate FlashLEDWorker;

        /// <summary>
        /// Passes every message to the base control unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// Opens the link's stored target with the system shell; any failure is logged rather than
        /// shown.
        /// </summary>
        private void lblNotSupported_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
            }
            catch
            {
                LogMessages.LogError("Failed to open URL");
            }
        }
        #endregion Event processing

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer container of components, disposed and nulled in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbTimingServer;
        private System.Windows.Forms.GroupBox gbTimingClients;
        private System.Windows.Forms.GroupBox gbConnectorsStatus;
        private System.Windows.Forms.ComboBox comboBoxSelectTimingServer;
        private System.Windows.Forms.Button btnConfigureTimingServer;
        private System.Windows.Forms.Button btnConfigureTimingClient;
        private VELVIVEX.CLI.Foundation.Client.Controls.DetailListView lvTimingClients;
        private System.Windows.Forms.Button btnDetectDisplays;
        private System.Windows.Forms.Button btnIdentifyDisplays;
        private System.Windows.Forms.Button btnRefreshConnectorsStatus;
        private System.Windows.Forms.Label lblConnectorStatusHouseSync;
        private System.Windows.Forms.Label lblConnectorStatusRJ2;
        private System.Windows.Forms.Label lblConnectorStatusRJ1;
        internal System.Windows.Forms.PictureBox pbServerSyncState;
        internal System.Windows.Forms.PictureBox pbServerSignalSource;
        internal System.Windows.Forms.PictureBox pbConnectorBNCLED;
        internal System.Windows.Forms.PictureBox pbConnectorBNC;
        internal System.Windows.Forms.PictureBox pbConnectorRJ2LED0;
        internal System.Windows.Forms.PictureBox pbConnectorRJ2;
        internal System.Windows.Forms.PictureBox pbConnectorRJ1LED0;
        internal System.Windows.Forms.PictureBox pbConnectorRJ1;
        internal System.Windows.Forms.PictureBox pbConnectorRJ2LED1;
        internal System.Windows.Forms.PictureBox pbConnectorRJ1LED1;
        internal System.Windows.Forms.PictureBox pbServerType;
        private System.Windows.Forms.LinkLabel lblNotSupported;
        private System.Windows.Forms.Button btnDetectSyncModule;
        private System.Windows.Forms.Panel panelWarning;
        private System.Windows.Forms.Label lblMultiModule;
        private System.Windows.Forms.CheckBox checkboxDismissable;
        private System.Windows.Forms.Label lblServerDisplayGroup;

        /// <summary>
        /// Designer-built layout: creates the group boxes, list, buttons and LED picture boxes,
        /// applies localized resources, and wires all the click, selection, check and link handlers
        /// above; the list is built with check boxes and single selection, which the check and
        /// selection handlers rely on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_FramelockGenlock));
            this.gbTimingServer = new System.Windows.Forms.GroupBox();
            this.lblServerDisplayGroup = new System.Windows.Forms.Label();
            this.pbServerType = new System.Windows.Forms.PictureBox();
            this.pbServerSyncState = new System.Windows.Forms.PictureBox();
            this.pbServerSignalSource = new System.Windows.Forms.PictureBox();
            this.btnConfigureTimingServer = new System.Windows.Forms.Button();
            this.comboBoxSelectTimingServer = new System.Windows.Forms.ComboBox();
            this.gbTimingClients = new System.Windows.Forms.GroupBox();
            this.btnIdentifyDisplays = new System.Windows.Forms.Button();
            this.btnConfigureTimingClient = new System.Windows.Forms.Button();
            this.lvTimingClients = new VELVIVEX.CLI.Foundation.Client.Controls.DetailListView();
            this.btnDetectDisplays = new System.Windows.Forms.Button();
            this.btnDetectSyncModule = new System.Windows.Forms.Button();
            this.gbConnectorsStatus = new System.Windows.Forms.GroupBox();
            this.btnRefreshConnectorsStatus = new System.Windows.Forms.Button();
            this.pbConnectorRJ2LED1 = new System.Windows.Forms.PictureBox();
            this.pbConnectorRJ1LED1 = new System.Windows.Forms.PictureBox();
            this.pbConnectorBNCLED = new System.Windows.Forms.PictureBox();
            this.pbConnectorBNC = new System.Windows.Forms.PictureBox();
            this.pbConnectorRJ2LED0 = new System.Windows.Forms.PictureBox();
            this.pbConnectorRJ2 = new System.Windows.Forms.PictureBox();
            this.pbConnectorRJ1LED0 = new System.Windows.Forms.PictureBox();
            this.lblConnectorStatusHouseSync = new System.Windows.Forms.Label();
            this.pbConnectorRJ1 = new System.Windows.Forms.PictureBox();
            this.lblConnectorStatusRJ2 = new System.Windows.Forms.Label();
            this.lblConnectorStatusRJ1 = new System.Windows.Forms.Label();
            this.lblNotSupported = new System.Windows.Forms.LinkLabel();
            this.panelWarning = new System.Windows.Forms.Panel();
            this.checkboxDismissable = new System.Windows.Forms.CheckBox();
            this.lblMultiModule = new System.Windows.Forms.Label();
            this.gbTimingServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbServerType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServerSyncState)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServerSignalSource)).BeginInit();
            this.gbTimingClients.SuspendLayout();
            this.gbConnectorsStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ2LED1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ1LED1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorBNCLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorBNC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ2LED0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ1LED0)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ1)).BeginInit();
            this.panelWarning.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbTimingServer
            // 
            resources.ApplyResources(this.gbTimingServer, "gbTimingServer");
            this.gbTimingServer.Controls.Add(this.lblServerDisplayGroup);
            this.gbTimingServer.Controls.Add(this.pbServerType);
            this.gbTimingServer.Controls.Add(this.pbServerSyncState);
            this.gbTimingServer.Controls.Add(this.pbServerSignalSource);
            this.gbTimingServer.Controls.Add(this.btnConfigureTimingServer);
            this.gbTimingServer.Controls.Add(this.comboBoxSelectTimingServer);
            this.gbTimingServer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbTimingServer.Name = "gbTimingServer";
            this.gbTimingServer.TabStop = false;
            // 
            // lblServerDisplayGroup
            // 
            resources.ApplyResources(this.lblServerDisplayGroup, "lblServerDisplayGroup");
            this.lblServerDisplayGroup.Name = "lblServerDisplayGroup";
            // 
            // pbServerType
            // 
            resources.ApplyResources(this.pbServerType, "pbServerType");
            this.pbServerType.Name = "pbServerType";
            this.pbServerType.TabStop = false;
            // 
            // pbServerSyncState
            // 
            resources.ApplyResources(this.pbServerSyncState, "pbServerSyncState");
            this.pbServerSyncState.Name = "pbServerSyncState";
            this.pbServerSyncState.TabStop = false;
            // 
            // pbServerSignalSource
            // 
            resources.ApplyResources(this.pbServerSignalSource, "pbServerSignalSource");
            this.pbServerSignalSource.Name = "pbServerSignalSource";
            this.pbServerSignalSource.TabStop = false;
            // 
            // btnConfigureTimingServer
            // 
            resources.ApplyResources(this.btnConfigureTimingServer, "btnConfigureTimingServer");
            this.btnConfigureTimingServer.Name = "btnConfigureTimingServer";
            this.btnConfigureTimingServer.UseVisualStyleBackColor = true;
            this.btnConfigureTimingServer.Click += new System.EventHandler(this.btnConfigureTimingServer_Click);
            // 
            // comboBoxSelectTimingServer
            // 
            resources.ApplyResources(this.comboBoxSelectTimingServer, "comboBoxSelectTimingServer");
            this.comboBoxSelectTimingServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSelectTimingServer.FormattingEnabled = true;
            this.comboBoxSelectTimingServer.Name = "comboBoxSelectTimingServer";
            this.comboBoxSelectTimingServer.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectTimingServer_SelectedIndexChanged);
            // 
            // gbTimingClients
            // 
            resources.ApplyResources(this.gbTimingClients, "gbTimingClients");
            this.gbTimingClients.Controls.Add(this.btnIdentifyDisplays);
            this.gbTimingClients.Controls.Add(this.btnConfigureTimingClient);
            this.gbTimingClients.Controls.Add(this.lvTimingClients);
            this.gbTimingClients.Controls.Add(this.btnDetectDisplays);
            this.gbTimingClients.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbTimingClients.Name = "gbTimingClients";
            this.gbTimingClients.TabStop = false;
            // 
            // btnIdentifyDisplays
            // 
            resources.ApplyResources(this.btnIdentifyDisplays, "btnIdentifyDisplays");
            this.btnIdentifyDisplays.Name = "btnIdentifyDisplays";
            this.btnIdentifyDisplays.UseVisualStyleBackColor = true;
            this.btnIdentifyDisplays.Click += new System.EventHandler(this.btnIdentifyDisplays_Click);
            // 
            // btnConfigureTimingClient
            // 
            resources.ApplyResources(this.btnConfigureTimingClient, "btnConfigureTimingClient");
            this.btnConfigureTimingClient.Name = "btnConfigureTimingClient";
            this.btnConfigureTimingClient.UseVisualStyleBackColor = true;
            this.btnConfigureTimingClient.Click += new System.EventHandler(this.btnConfigureTimingClient_Click);
            // 
            // lvTimingClients
            // 
            resources.ApplyResources(this.lvTimingClients, "lvTimingClients");
            this.lvTimingClients.CheckBoxes = true;
            this.lvTimingClients.HighlightBrush = null;
            this.lvTimingClients.MultiSelect = false;
            this.lvTimingClients.Name = "lvTimingClients";
            this.lvTimingClients.ShowItemToolTips = false;
            this.lvTimingClients.UseCompatibleStateImageBehavior = false;
            this.lvTimingClients.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvTimingClients_ItemChecked);
            this.lvTimingClients.SelectedIndexChanged += new System.EventHandler(this.lvTimingClients_SelectedIndexChanged);
            // 
            // btnDetectDisplays
            // 
            resources.ApplyResources(this.btnDetectDisplays, "btnDetectDisplays");
            this.btnDetectDisplays.Name = "btnDetectDisplays";
            this.btnDetectDisplays.UseVisualStyleBackColor = true;
            this.btnDetectDisplays.Click += new System.EventHandler(this.btnDetectDisplays_Click);
            // 
            // btnDetectSyncModule
            // 
            resources.ApplyResources(this.btnDetectSyncModule, "btnDetectSyncModule");
            this.btnDetectSyncModule.Name = "btnDetectSyncModule";
            this.btnDetectSyncModule.UseVisualStyleBackColor = true;
            this.btnDetectSyncModule.Click += new System.EventHandler(this.btnDetectSyncModule_Click);
            // 
            // gbConnectorsStatus
            // 
            this.gbConnectorsStatus.Controls.Add(this.btnRefreshConnectorsStatus);
            this.gbConnectorsStatus.Controls.Add(this.pbConnectorRJ2LED1);
            this.gbConnectorsStatus.Controls.Add(this.pbConnectorRJ1LED1);
            this.gbConnectorsStatus.Controls.Add(this.pbConnectorBNCLED);
            this.gbConnectorsStatus.Controls.Add(this.pbConnectorBNC);
            this.gbConnectorsStatus.Controls.Add(this.pbConnectorRJ2LED0);
            this.gbConnectorsStatus.Controls.Add(this.pbConnectorRJ2);
            this.gbConnectorsStatus.Controls.Add(this.pbConnectorRJ1LED0);
            this.gbConnectorsStatus.Controls.Add(this.lblConnectorStatusHouseSync);
            this.gbConnectorsStatus.Controls.Add(this.pbConnectorRJ1);
            this.gbConnectorsStatus.Controls.Add(this.lblConnectorStatusRJ2);
            this.gbConnectorsStatus.Controls.Add(this.lblConnectorStatusRJ1);
            this.gbConnectorsStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbConnectorsStatus, "gbConnectorsStatus");
            this.gbConnectorsStatus.Name = "gbConnectorsStatus";
            this.gbConnectorsStatus.TabStop = false;
            // 
            // btnRefreshConnectorsStatus
            // 
            resources.ApplyResources(this.btnRefreshConnectorsStatus, "btnRefreshConnectorsStatus");
            this.btnRefreshConnectorsStatus.Name = "btnRefreshConnectorsStatus";
            this.btnRefreshConnectorsStatus.UseVisualStyleBackColor = true;
            this.btnRefreshConnectorsStatus.Click += new System.EventHandler(this.btnRefreshConnectorsStatus_Click);
            // 
            // pbConnectorRJ2LED1
            // 
            resources.ApplyResources(this.pbConnectorRJ2LED1, "pbConnectorRJ2LED1");
            this.pbConnectorRJ2LED1.Name = "pbConnectorRJ2LED1";
            this.pbConnectorRJ2LED1.TabStop = false;
            // 
            // pbConnectorRJ1LED1
            // 
            resources.ApplyResources(this.pbConnectorRJ1LED1, "pbConnectorRJ1LED1");
            this.pbConnectorRJ1LED1.Name = "pbConnectorRJ1LED1";
            this.pbConnectorRJ1LED1.TabStop = false;
            // 
            // pbConnectorBNCLED
            // 
            resources.ApplyResources(this.pbConnectorBNCLED, "pbConnectorBNCLED");
            this.pbConnectorBNCLED.Name = "pbConnectorBNCLED";
            this.pbConnectorBNCLED.TabStop = false;
            // 
            // pbConnectorBNC
            // 
            resources.ApplyResources(this.pbConnectorBNC, "pbConnectorBNC");
            this.pbConnectorBNC.Name = "pbConnectorBNC";
            this.pbConnectorBNC.TabStop = false;
            // 
            // pbConnectorRJ2LED0
            // 
            resources.ApplyResources(this.pbConnectorRJ2LED0, "pbConnectorRJ2LED0");
            this.pbConnectorRJ2LED0.Name = "pbConnectorRJ2LED0";
            this.pbConnectorRJ2LED0.TabStop = false;
            // 
            // pbConnectorRJ2
            // 
            resources.ApplyResources(this.pbConnectorRJ2, "pbConnectorRJ2");
            this.pbConnectorRJ2.Name = "pbConnectorRJ2";
            this.pbConnectorRJ2.TabStop = false;
            // 
            // pbConnectorRJ1LED0
            // 
            resources.ApplyResources(this.pbConnectorRJ1LED0, "pbConnectorRJ1LED0");
            this.pbConnectorRJ1LED0.Name = "pbConnectorRJ1LED0";
            this.pbConnectorRJ1LED0.TabStop = false;
            // 
            // lblConnectorStatusHouseSync
            // 
            resources.ApplyResources(this.lblConnectorStatusHouseSync, "lblConnectorStatusHouseSync");
            this.lblConnectorStatusHouseSync.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblConnectorStatusHouseSync.Name = "lblConnectorStatusHouseSync";
            // 
            // pbConnectorRJ1
            // 
            resources.ApplyResources(this.pbConnectorRJ1, "pbConnectorRJ1");
            this.pbConnectorRJ1.Name = "pbConnectorRJ1";
            this.pbConnectorRJ1.TabStop = false;
            // 
            // lblConnectorStatusRJ2
            // 
            resources.ApplyResources(this.lblConnectorStatusRJ2, "lblConnectorStatusRJ2");
            this.lblConnectorStatusRJ2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblConnectorStatusRJ2.Name = "lblConnectorStatusRJ2";
            // 
            // lblConnectorStatusRJ1
            // 
            resources.ApplyResources(this.lblConnectorStatusRJ1, "lblConnectorStatusRJ1");
            this.lblConnectorStatusRJ1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblConnectorStatusRJ1.Name = "lblConnectorStatusRJ1";
            // 
            // lblNotSupported
            // 
            this.lblNotSupported.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblNotSupported, "lblNotSupported");
            this.lblNotSupported.Name = "lblNotSupported";
            this.lblNotSupported.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblNotSupported_LinkClicked);
            // 
            // panelWarning
            // 
            resources.ApplyResources(this.panelWarning, "panelWarning");
            this.panelWarning.Controls.Add(this.checkboxDismissable);
            this.panelWarning.Controls.Add(this.btnDetectSyncModule);
            this.panelWarning.Controls.Add(this.lblMultiModule);
            this.panelWarning.Controls.Add(this.lblNotSupported);
            this.panelWarning.Name = "panelWarning";
            // 
            // checkboxDismissable
            // 
            resources.ApplyResources(this.checkboxDismissable, "checkboxDismissable");
            this.checkboxDismissable.Name = "checkboxDismissable";
            this.checkboxDismissable.UseVisualStyleBackColor = true;
            this.checkboxDismissable.CheckedChanged += new System.EventHandler(this.checkboxDismissable_CheckedChanged);
            // 
            // lblMultiModule
            // 
            this.lblMultiModule.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblMultiModule, "lblMultiModule");
            this.lblMultiModule.Name = "lblMultiModule";
            // 
            // GUI_FramelockGenlock
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbConnectorsStatus);
            this.Controls.Add(this.gbTimingClients);
            this.Controls.Add(this.gbTimingServer);
            this.Controls.Add(this.panelWarning);
            this.Name = "GUI_FramelockGenlock";
            this.gbTimingServer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbServerType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServerSyncState)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbServerSignalSource)).EndInit();
            this.gbTimingClients.ResumeLayout(false);
            this.gbConnectorsStatus.ResumeLayout(false);
            this.gbConnectorsStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ2LED1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ1LED1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorBNCLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorBNC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ2LED0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ1LED0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbConnectorRJ1)).EndInit();
            this.panelWarning.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
