using System;
using System.IO;
using System.Drawing;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using IWZForm = VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI.IWZForm;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Wizard
{
    internal sealed class Wizard3DSettingsForm : UserControl
    {
        #region Windows API Messages
        /// <summary>
        /// These message ids are exchanged with the preview program and must match on both sides;
        /// e.g. WM_READY is 0x0403.
        /// </summary>
        private const int WM_USER = 0x0400;
        internal const int WM_RENDER_HANDLE = WM_USER + 1;
        internal const int WM_READY = WM_USER + 3;
        internal const int WM_SHOW_STATUS = WM_USER + 4;
        internal const int WM_RENDERING = WM_USER + 5;
        internal const int WM_TOGGLE = WM_USER + 7;
        internal const int WM_UPDATE_SETTINGS = WM_USER + 10;
        internal const int WM_RENDERING_PROBLEM = WM_USER + 12;
        #endregion

        #region Main Settings
        /// <summary>
        /// Index 0 holds the custom label and 1-5 hold the levels in Requested order. The array is
        /// static, so every instance shares it and the last constructor call sets the text.
        /// </summary>
        internal static string[] strMainSettingsLevel = new string[6];
        #endregion
        #region Configuration String Names
        private static readonly string Core_Static_Name = "Core-Static";
        private static readonly string Graphics_Previews_Vista_Name = "Graphics-Previews-Vista";
        private static readonly string StaticPreview_Name = "StaticPreview.bmp";
        #endregion
        #region Default values for Preview
        private string previewEnabled = "PreviewEnabled";
        private string previewAppDefault = "CCCPrev.exe";
        private string bitmapPreviewDefault = "cccprev.jpg";
        #endregion
        #region Preview related settings
        /// <summary>
        /// Static, so every instance of this page shares the preview enable state.
        /// </summary>
        private static bool isPreviewEnabled = false;
        private bool isPreviewFailed = false;
        private bool isPreviewRunning = false;
        private bool isPreviewReady = false;
        private bool isPreviewAnimated = true;
        private string bitmapPreview = ""; //Holds the bitmap path received from CCCPrev
        private bool isRunTimePreview = true;//Set to true to run CCCPrev
        private int currentAdapter;//To be used in CCCPrev launch to set the current adapter
        private IntPtr wndPreview = IntPtr.Zero; //Hold preview window handle.
        #endregion
        #region Preview related locks
        /// <summary>
        /// Guards previewProcess and isPreviewRunning. Like previewProcess it is static, so one
        /// preview process is tracked across instances.
        /// </summary>
        private static object PreviewLock = new object();
        #endregion

        private SRadeon3D sRadeon3D;
        private string[] bitmapNames;
        private bool bitmapNamesSet;
        private SGraphicsAdapter curAdapter;
        private static Process previewProcess = null;
        private bool scrollTrackbar = false; //Used to track of the scrolling of the trackbar
        private bool isEventHandling = true; //Track the event handling
        private string previewApp; //Hold the name of the preview app CCCPrev.exe
        private IWZAspect iWZAspect;
        private WZ_Radeon3D wzRadeon3D;
        private StringHolder stringHolder;

        ///<summary> Constructor. </summary>
        internal Wizard3DSettingsForm(IWZAspect _iWZAspect, StringHolder sh)
        {
            // Initialize
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            curAdapter = _iWZAspect.Adapter.SAdapter as SGraphicsAdapter;
            wzRadeon3D = _iWZAspect as WZ_Radeon3D;
            previewApp = previewAppDefault; //Set to the default CCCPrev.exe
            iWZAspect = _iWZAspect;
            sRadeon3D = iWZAspect.SAspect as SRadeon3D;
            currentAdapter = curAdapter.Index;
            SetLabelText(sh);
            stringHolder = sh;
            //Tool tip strings
            IWZForm.AddToolTip(rbApply, sh.lblstrTTApply.Text);
            IWZForm.AddToolTip(rbCustom, sh.lblstrTTCustomBox.Text);
            IWZForm.AddToolTip(trackBarMainSettings, sh.lblstrTTSettingsSlider.Text);
            IWZForm.AddToolTip(buttonToggleAnimation, sh.lblstrTTToggleButton.Text);
            // Pause symbol, matching isPreviewAnimated starting true.
            buttonToggleAnimation.Text = "ll"; //Since the animation is initially enabled
        }

        #region Control Event Handlers
        private void buttonToggleAnimation_Click(object sender, EventArgs e)
        {
            TogglePreviewAnimation();
        }
        /// <summary>
        /// Restarting the timer debounces clicks: a burst of clicks yields one toggle, 250 ms after
        /// the last click.
        /// </summary>
        private void buttonDisablePreview_Click(object sender, EventArgs e)
        {
            timerPreviewToggle.Stop();
            timerPreviewToggle.Start();
        }

        #region Preview toggle timer events
        /// <summary>
        /// Stopped first so each burst of clicks toggles exactly once.
        /// </summary>
        void timer_PreviewToggleEvent(object myObject_, EventArgs myEventArgs_)
        {
            timerPreviewToggle.Stop();
            TogglePreview();
        }
        #endregion

        /// <summary>
        /// Only marks that the thumb moved. The value is committed on MouseUp, so intermediate
        /// positions are never written.
        /// </summary>
        private void trackBarMainSettings_Scroll(object sender, EventArgs e)
        {
            scrollTrackbar = true;
        }

        /// <summary>
        /// Keyboard moves raise no MouseUp, so they are committed here, and only for these keys.
        /// Slider 0-4 maps to Requested 1-5; e.g. slider 2 gives 3, the Balanced entry in
        /// strMainSettingsLevel.
        /// </summary>
        private void trackBarMainSettings_KeyUp(object sender, KeyEventArgs e)
        {
            //Since the trackbar has the range 0-4 and the originalsetting has the range 1-5
            //Making these changes for proper settings updation.
            if ((e.KeyCode == Keys.Up) || (e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Down) ||
               (e.KeyCode == Keys.Left) || (e.KeyCode == Keys.Home) || (e.KeyCode == Keys.End))
            {
                sRadeon3D.Main.Control.Requested = (COPBQO)(trackBarMainSettings.Value + 1);
                sRadeon3D.IAspect.Put(sRadeon3D);
                //write the basic 3D setting into EventLogging.XML
                wzRadeon3D.Basic3DSetting = (int)sRadeon3D.Main.Control.Requested;

            }
        }

        private void trackBarMainSettings_MouseUp(object sender, MouseEventArgs e)
        {
            // isEventHandling is false while UpdateUI moves the controls itself, so programmatic
            // changes are not written back.
            if (!isEventHandling)
                return;
            #region Main settings trackbar
            //Dealing with the trackbars mouseup event. Sending the settings
            //only on the mouseup event and not at the mousedown. Also messing
            //around with the settings when mousedown will lead to a wrong menu
            //being highlighted and will also blink the wrong preview (the one 
            //that is highlighted and not the one that is actually going to be applied.)
            if (scrollTrackbar)
            {
                sRadeon3D.Main.Control.Requested = (COPBQO)(trackBarMainSettings.Value + 1);
                //write the basic 3D setting into EventLogging.XML
                wzRadeon3D.Basic3DSetting = (int)sRadeon3D.Main.Control.Requested;
                scrollTrackbar = false;
                sRadeon3D.IAspect.Put(sRadeon3D);
            }
            #endregion
        }


        /// <summary>
        /// Both radio buttons share this handler, and CheckedChanged also fires for the button
        /// losing its check. Put runs for every event, so a switch calls it twice.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            if (!isEventHandling)
                return;
            switch (((RadioButton)sender).Name)
            {
                case "rbCustom":
                    if (((RadioButton)sender).Checked)
                    {
                        //#caution: This setting is hard coded. If in future there are any changes to the
                        //COPBQO Enum then this will give problems. 
                        //The value has to be taken from the Enum itself.
                        //There isn't a default value in the enum necessarily.
                        sRadeon3D.Main.Control.Requested = (COPBQO)0;
                    }
                    break;
                case "rbApply":
                    if (((RadioButton)sender).Checked)
                    {
                        sRadeon3D.Main.Control.Requested = (COPBQO)(trackBarMainSettings.Value + 1);
                        //write the basic settings value into EventLogging.XML
                        wzRadeon3D.Basic3DSetting = (int)sRadeon3D.Main.Control.Requested;
                    }
                    break;
                default:
                    //do nothing
                    break;
            }
            sRadeon3D.IAspect.Put(sRadeon3D);
        }
        #endregion

        /// <summary>
        /// Pushes sRadeon3D into the controls. Requested 0 shows the custom state with the slider
        /// at the last basic setting; any other value puts the slider at Requested. An inactive
        /// aspect disables every control and starts no preview. Any exception is logged and the
        /// remaining steps are skipped.
        /// </summary>
        private void UpdateUI()
        {
            try
            {
                LogMessages.LogError("UpdateUI: Setting Trackbar Current" + (int)sRadeon3D.Main.Control.Current);
                LogMessages.LogError("UpdateUI: Setting Trackbar Requested" + (int)sRadeon3D.Main.Control.Requested);
                if (isPreviewEnabled)
                {
                    buttonDisablePreview.Text = "×";
                }
                else
                {
                    buttonDisablePreview.Text = "√";
                }
                isEventHandling = false; //Disable event handling since we are changing the trackbar position.
                if (sRadeon3D.Main.Control.Requested != 0)
                {
                    SettingsEnabled = true;
                    //write the basic settings value into EventLogging.XML
                    wzRadeon3D.Basic3DSetting = (int)sRadeon3D.Main.Control.Requested;
                    rbCustom.Checked = false;
                    rbApply.Checked = true;
                    if (sRadeon3D.Main.Control.Current.Equals(sRadeon3D.Main.Control.Requested))
                    {
                        MainSettings = (int)sRadeon3D.Main.Control.Current;
                    }
                    else
                    {
                        MainSettings = (int)sRadeon3D.Main.Control.Requested;
                    }
                    // MainSettings reads the slider back, so the label index here is 1-5.
                    lblSettings.Text = strMainSettingsLevel[MainSettings];
                }
                else
                {
                    SettingsEnabled = false;
                    MainSettings = wzRadeon3D.Basic3DSetting;
                    rbCustom.Checked = true;
                    rbApply.Checked = false;
                    lblSettings.Text = strMainSettingsLevel[0];
                }
                isEventHandling = true;

                if (sRadeon3D.Active)
                {
                    GetPreviewInfo();
                    // GetPreviewInfo must run first, because it sets isRunTimePreview, previewApp
                    // and isPreviewEnabled, which are tested here.
                    if (!isRunTimePreview || !isPreviewEnabled || isPreviewFailed)
                    {
                        //no preview available.
                        ShowBitmap();
                    }
                    else
                    {
                        LaunchPreview();
                    }
                }
                else
                {
                    rbApply.Enabled = false;
                    rbCustom.Enabled = false;
                    trackBarMainSettings.Enabled = false;
                    lblPerformance.Enabled = false;
                    lblQuality.Enabled = false;
                    lblSettings.Enabled = false;
                    lblLoading.Enabled = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        #region Properties

        /// <summary>
        /// Maps slider 0-4 to levels 1-5. The setter ignores 0 and negatives and leaves the slider
        /// where it was. A value above 5 exceeds the slider Maximum of 4, and TrackBar throws.
        /// </summary>
        public int MainSettings
        {
            get
            {
                return trackBarMainSettings.Value + 1;
            }
            set
            {
                if (value > 0)
                {
                    trackBarMainSettings.Value = value - 1;
                }
            }
        }
        #endregion
        #region Preview Functions
        /// <summary>
        /// Starts the preview program at most once; repeated calls do nothing until
        /// QuitPreviewApplication clears isPreviewRunning. The arguments are decimal window handles
        /// and the adapter index, e.g. "/h1234 /d5678 /a0". /h carries the picture box handle and
        /// /d this control's handle.
        /// </summary>
        public void LaunchPreview()
        {
            if (!isRunTimePreview || !isPreviewEnabled || isPreviewFailed)
            {
                //no preview available.
                IWZForm.AddToolTip(buttonDisablePreview, stringHolder.lblstrTTPreiviewDisabled.Text);
                ShowBitmap();
            }
            else
            {
                //Load in the settings CCCPrev.exe.
                IWZForm.AddToolTip(buttonDisablePreview, stringHolder.lblstrTTPreiviewEnabled.Text);
                PackageInfo PInfo = Settings.ReadPackage(Graphics_Previews_Vista_Name);
                string locationStart = PInfo.Location;
                string args = "/h";
                // Reading Handle creates the window handle if it does not exist yet.
                args = args + this.pictureBoxPreview.Handle.ToString();
                args = args + " /d" + this.Handle.ToString();
                args = args + " /a" + curAdapter.Index;
                lock (PreviewLock)
                {
                    if (!isPreviewRunning)
                    {
                        //Start the process.
                        ProcessStartInfo psi = new ProcessStartInfo();
                        psi.FileName = previewApp;
                        //The previews are in a different folder than the main app.
                        psi.WorkingDirectory = locationStart;
                        psi.Arguments = args;
                        LogMessages.LogError("Start 3D preview application");
                        // Process.Start can return null when no new process is started.
                        previewProcess = Process.Start(psi);
                        isPreviewRunning = true;
                    }
                }
            }
        }
        /// <summary>
        /// Uses bitmaps instead of CCCPrev.exe.
        /// </summary>
        private void BitmapPreview()
        {
            lblLoading.Visible = false;
            IWZForm.AddToolTip(buttonDisablePreview, stringHolder.lblstrTTPreiviewDisabled.Text);
            // Requested 1-5 maps to indexes 0-4. Custom (0) gives -1 and is clamped to the first
            // picture. Example: Requested 3 shows bitmapNames[2], the "_ST_BAL" picture. A value
            // above 5 would index past the array, and ShowBitmap logs that exception.
            int currentSetting = 0;//If the current setting is not set.
            //since requested is ranging from 1-5. Therefore the for the value 4 the index needs to be 3.
            //Thats the reason for applying the below hack job.
            currentSetting = (int)sRadeon3D.Main.Control.Requested - 1;
            if (currentSetting < 0)
                currentSetting = 0;//If the registry entry is not present then use default.
            SetBitmapNames(); //Setting the bitmap names here since we have the current setting loaded.
            string bitmapName = bitmapNames[currentSetting];
            Bitmap result = new Bitmap(bitmapName);
            this.pictureBoxPreview.Image = result;
        }
        /// <summary>
        /// Loading errors such as a missing picture file are logged, and the picture box keeps its
        /// previous image.
        /// </summary>
        internal void ShowBitmap()
        {
            try
            {
                BitmapPreview();
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        #endregion
        #region Utility Functions
        private void SetLabelText(StringHolder s)
        {
            strMainSettingsLevel[1] = s.lblstrOptimalPerformance.Text;
            strMainSettingsLevel[2] = s.lblstrHighPerformance.Text;
            strMainSettingsLevel[3] = s.lblstrBalanced.Text;
            strMainSettingsLevel[4] = s.lblstrHighQuality.Text;
            strMainSettingsLevel[5] = s.lblstrOptimalQuality.Text;
            strMainSettingsLevel[0] = s.lblstrCustSelection.Text;
        }

        /// <summary>
        /// Enabling is refused while a started process has not yet reported its window, and that
        /// path also skips saving. Disabling quits the process and falls back to pictures. The new
        /// state is saved after each completed toggle.
        /// </summary>
        private void TogglePreview()
        {
            if (isPreviewEnabled)
            {
                QuitPreviewApplication();
                isPreviewEnabled = false;
                buttonDisablePreview.Text = "√";
                buttonToggleAnimation.Enabled = false;
                lblCurrent.Visible = false;
                lblNew.Visible = false;
                ShowBitmap();
            }
            else
            {
                if (isPreviewRunning && !isPreviewReady)
                    return;
                buttonDisablePreview.Text = "×";
                isPreviewEnabled = true;
                pictureBoxPreview.Image = null;
                buttonToggleAnimation.Enabled = true;
                lblLoading.Visible = true;
                LaunchPreview();
            }
            SavePreviewStatus();
        }


        //Function to close the preview application.
        /// <summary>
        /// Can be call by the wizard controller to close the preview application in cases of exceptions.
        /// As of Nov06 preview application cannot be closed inside this class before the driver is 
        /// fully shutting down. So the wizard controller calls this function to close the preview application.
        /// </summary>
        public void QuitPreviewApplication()
        {
            try
            {
                lock (PreviewLock)
                {
                    if (previewProcess == null)
                        return;
                    if (wndPreview != IntPtr.Zero) //The form is ready.
                    {
                        //Do not depend upon the ACE messages being available in all builds.
                        const int wm_destroy = 0x0002;
                        User32API.PostMessage(wndPreview, wm_destroy, 0, 0);
                    }
                    // Cleared before waiting, so TogglePreviewAnimation and the WM_READY handler
                    // stop addressing a window that is going away.
                    wndPreview = IntPtr.Zero;

                    previewProcess.WaitForExit(1000);
                    while (!previewProcess.HasExited)
                    {
                        previewProcess.Kill();
                        LogMessages.LogError("Kill 3D preview application");
                    }
                    previewProcess.Close();
                    isPreviewRunning = false;
                    isPreviewReady = false;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Used in the case where no valid preview is available. Just toggle off the visibility of buttons
        /// to enable a clean UI for settings
        /// </summary>
        private bool PreviewButtonsVisibility
        {
            set
            {
                buttonDisablePreview.Visible = value;
                buttonToggleAnimation.Visible = value;
            }
        }

        /// <summary>
        /// Picks the preview mode from PreviewName. "StaticPreview.bmp" in any case gives fixed
        /// pictures. A name ending in .exe or .EXE, or an empty name, runs the preview program only
        /// when the COM object is active and the program file exists; otherwise it falls back to
        /// pictures and hides the preview buttons. A .bmp or .jpg name gives pictures. Any other
        /// name leaves the preview fields as an earlier call set them. The saved enable flag is
        /// read last.
        /// </summary>
        private void GetPreviewInfo()
        {
            bool registerComPresence = true;
            try
            {
                //Just testing for the presence of com object
                //before invoking the preview applications.
                Marshal.GetActiveObject("C4.CCCCom");
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
                registerComPresence = false;
            }
            if (sRadeon3D.PreviewName.Equals(StaticPreview_Name, StringComparison.InvariantCultureIgnoreCase))
            {
                //If the name of the preview returned is StaticPreview.bmp then use the wizard
                //bitmap to show for the preview.
                //So for the vega cards we need to return this name from the driver.
                bitmapPreview = bitmapPreviewDefault;
                isRunTimePreview = false;
                PreviewButtonsVisibility = false;
            }
            else if (sRadeon3D.PreviewName.EndsWith(".exe") || sRadeon3D.PreviewName.EndsWith(".EXE") ||
                sRadeon3D.PreviewName.Equals(string.Empty))
            {
                //If the name of the preview returned ends with .exe extension
                //Checking explicitly whether if the name is not StaticPreview.bmp
                if (!registerComPresence)
                {
                    //If com object is not registered then the preview application shouldn't be invoked.
                    //So falling back on the default mode of bitmap preview.
                    bitmapPreview = sRadeon3D.PreviewName;
                    isRunTimePreview = false; //If the preview application is not invoked then there is no need for the wndproc to launch.
                    bitmapPreview = bitmapPreviewDefault;
                    PreviewButtonsVisibility = false;
                }
                else
                {
                    bitmapPreview = bitmapPreviewDefault;
                    //If preview name is empty then preview is unavailable so launch default preview.
                    if (!sRadeon3D.PreviewName.Equals(string.Empty))
                    {
                        //preview name is not empty. So launch specified preview.
                        PackageInfo PInfo = Settings.ReadPackage(Graphics_Previews_Vista_Name);
                        string locationStart = PInfo.Location;
                        // Location is joined without a separator, so it has to end with a path
                        // separator for the file to be found.
                        previewApp = locationStart + sRadeon3D.PreviewName;
                    }
                    // For an empty PreviewName, previewApp keeps whatever it held before, so this
                    // check runs against that value. A bare name is resolved against the process's
                    // current directory.
                    if (!File.Exists(previewApp))
                    {
                        previewApp = previewAppDefault;
                        isRunTimePreview = false;
                        PreviewButtonsVisibility = false;
                    }
                    else
                    {
                        isRunTimePreview = true; //Only in this case all the stuff must launch.
                        PreviewButtonsVisibility = true;
                    }
                }
            }
            else if (sRadeon3D.PreviewName.EndsWith(".bmp") || sRadeon3D.PreviewName.EndsWith(".BMP") ||
                sRadeon3D.PreviewName.EndsWith(".jpg") || sRadeon3D.PreviewName.EndsWith("JPG"))
            {
                //If the name of the preview returned ends with .bmp extension
                bitmapPreview = sRadeon3D.PreviewName;
                isRunTimePreview = false;
                SetBitmapNames();
                PreviewButtonsVisibility = false;
            }
            GetPreviewStatus();
        }

        /// <summary>
        /// This function sets the bitmap names when the app is launched and
        /// whenever the users change a status.
        /// </summary>
        private void SetBitmapNames()
        {
            // The names are built once per instance, and later PreviewName changes do not rebuild
            // them. The file name is taken from bitmapPreview before bitmapPreview is overwritten
            // with the folder, so these two steps must stay in this order. Example: bitmapPreview
            // "cccprev.jpg" gives "<Location>cccprev_ST_OP.jpg" through
            // "<Location>cccprev_ST_OQ.jpg". Indexes 0-4 follow Requested 1-5. With no Location
            // the names are relative.
            if (!bitmapNamesSet)
            {
                bitmapNames = new string[5];
                PackageInfo PInfo = Settings.ReadPackage(Core_Static_Name);
                string fileName = Path.GetFileNameWithoutExtension(bitmapPreview);
                //#bug1102: Now Preview does not exist if the specified preview name doesn't end with .jpg extension.
                //so lets force it.
                string suffix = ".jpg";
                if (!String.IsNullOrEmpty(PInfo.Location))
                {
                    bitmapPreview = PInfo.Location;
                }
                else
                {
                    bitmapPreview = "";
                }
                string named = bitmapPreview + fileName + "_ST_";
                string name = named + "OP" + suffix;
                bitmapNames[0] = name;
                name = named + "HP" + suffix;
                bitmapNames[1] = name;
                name = named + "BAL" + suffix;
                bitmapNames[2] = name;
                name = named + "HQ" + suffix;
                bitmapNames[3] = name;
                name = named + "OQ" + suffix;
                bitmapNames[4] = name;
                bitmapNamesSet = true;
            }
        }


        /// <summary>
        /// A missing or empty setting means enabled. bool.Parse accepts "True" or "False" in any
        /// case. Any other text throws and is logged, and isPreviewEnabled keeps its previous
        /// value.
        /// </summary>
        private void GetPreviewStatus()
        {
            try
            {
                // Must match the keys in SavePreviewStatus, or the saved choice is not read back.
                string[] keys = { "Dashboard", WZ_Radeon3D.casteName, SRadeon3D.AspectName };
                string valueEnabled = null;
                valueEnabled = Settings.ReadSetting(keys, previewEnabled);
                if (valueEnabled != null && !valueEnabled.Equals(string.Empty))
                {
                    isPreviewEnabled = bool.Parse(valueEnabled);
                }
                else
                {
                    isPreviewEnabled = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
        private void SavePreviewStatus()
        {
            try
            {
                string[] keys = { "Dashboard", WZ_Radeon3D.casteName, SRadeon3D.AspectName };
                // bool.ToString writes "True" or "False", which GetPreviewStatus parses back.
                string valueEnabled = isPreviewEnabled.ToString();
                Settings.WriteSetting(keys, previewEnabled, valueEnabled);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        //Toggle preview animation
        public void TogglePreviewAnimation()
        {
            // Does nothing while the preview is off or before WM_RENDER_HANDLE. The flag flips
            // only after SendMessage returns, keeping the button text in step with what was sent.
            if (!isPreviewEnabled) return;
            if (wndPreview != IntPtr.Zero)
            {
                // SendMessage blocks until the preview window has handled the message.
                User32API.SendMessage(wndPreview, WM_TOGGLE, 0, 0);
                isPreviewAnimated = !isPreviewAnimated;
                if (isPreviewAnimated)
                {
                    buttonToggleAnimation.Text = "ll";
                }
                else
                {
                    buttonToggleAnimation.Text = ">";
                }
            }
        }
        #endregion

        #region WndProc to receive messages
        /// <summary>
        /// Handles the messages from the preview program. Each message is still passed to
        /// base.WndProc afterwards. Exceptions are logged so the message pump keeps running.
        /// </summary>
        protected override void WndProc(ref Message aMessage)
        {
            try
            {
                if (WM_RENDERING_PROBLEM == aMessage.Msg)
                {
                    SetBitmapNames();
                    //When there is a rendering problem use the bitmap for preview
                    isPreviewFailed = true;
                    QuitPreviewApplication();
                    PreviewButtonsVisibility = false;
                    ShowBitmap();
                }
                if (WM_RENDER_HANDLE == aMessage.Msg)
                {
                    // WParam carries the preview's window handle. WM_TOGGLE, WM_DESTROY and the
                    // Populate messages are all sent to it.
                    wndPreview = aMessage.WParam;
                    isPreviewFailed = false;
                    isPreviewReady = true;
                }
                if (WM_READY == aMessage.Msg)
                {
                    lblLoading.Visible = false;
                    lblNew.Visible = true;
                    lblCurrent.Visible = true;
                    //Pause the preview if it is animating
                    if (!isPreviewAnimated)
                    {
                        User32API.PostMessage(wndPreview, WM_TOGGLE, 0, 0);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            base.WndProc(ref aMessage);
        }
        #endregion

        internal void Populate(IWZAspect _iWZAspect, bool showControls)
        {
            iWZAspect = _iWZAspect;
            SAspect newSAspect = curAdapter.IAdapter.GetSAspect(SRadeon3D.AspectName);
            sRadeon3D = newSAspect as SRadeon3D;
            this.Visible = true;
            this.BringToFront();
            this.Show();
            GetPreviewInfo();
            UpdateUI();
            //Let the CCCPrev.exe know of changes
            User32API.PostMessage(wndPreview, WM_USER + 20, 0, 0);
            //Send a message about settings status
            User32API.PostMessage(wndPreview, WM_UPDATE_SETTINGS, 0, 0);
        }

        internal void Populate()
        {
            UpdateUI();
            //Send a message to set preview animation speed
            User32API.PostMessage(wndPreview, WM_USER + 20, 0, 0);
            //Send a message about settings status
            User32API.PostMessage(wndPreview, WM_UPDATE_SETTINGS, 0, 0);
        }

        /// <summary>
        /// Takes the aspect only if it is an SRadeon3D newer than the one held; otherwise nothing
        /// changes. Unlike the first overload, it does not re-run GetPreviewInfo.
        /// </summary>
        internal void Populate(SAspect newSAspect, bool showControls)
        {
            SRadeon3D sAspect = newSAspect as SRadeon3D;
            if (null == sAspect)
            {
                LogMessages.LogError("Invalid SRadeon3D Aspect");
                return;
            }
            if (!sAspect.IsNewerThan(sRadeon3D)) return;
            sRadeon3D = sAspect;
            this.Visible = true;
            this.BringToFront();
            this.Show();
            UpdateUI();
            //Let the CCCPrev.exe know of changes
            User32API.PostMessage(wndPreview, WM_USER + 20, 0, 0);
            //Send a message about settings status
            User32API.PostMessage(wndPreview, WM_UPDATE_SETTINGS, 0, 0);
        }

        internal void Destroy()
        {
            // Saved before quitting. QuitPreviewApplication does not touch isPreviewEnabled, so
            // the user's choice is what gets stored.
            SavePreviewStatus();
            this.Visible = false;
            QuitPreviewApplication();
            this.Hide();
            iWZAspect = null;
            sRadeon3D = null;
            wzRadeon3D.SaveUserSettings();
        }

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Simple bool to disable/enable the various controls in this form.
        /// </summary>
        private bool SettingsEnabled
        {
            set
            {
                trackBarMainSettings.Enabled = value;
                lblPerformance.Enabled = value;
                lblQuality.Enabled = value;
            }
        }
        #endregion

        #region Designer Generated Code
        private System.Windows.Forms.TrackBar trackBarMainSettings;
        private System.Windows.Forms.Button buttonToggleAnimation;
        private System.Windows.Forms.Button buttonDisablePreview;
        private System.Windows.Forms.PictureBox pictureBoxPreview;
        private System.Windows.Forms.RadioButton rbApply;
        private System.Windows.Forms.RadioButton rbCustom;
        private System.Windows.Forms.Label lblSettings;
        private System.Windows.Forms.Label lblQuality;
        private System.Windows.Forms.Label lblPerformance;
        private System.Windows.Forms.Timer timerPreviewToggle;
        private System.Windows.Forms.Label lblNew;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Label lblCurrent;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The slider range is 0-4, with Minimum left at 0, in steps of 1. The toggle timer
        /// interval is 250 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Wizard3DSettingsForm));
            this.trackBarMainSettings = new System.Windows.Forms.TrackBar();
            this.buttonToggleAnimation = new System.Windows.Forms.Button();
            this.buttonDisablePreview = new System.Windows.Forms.Button();
            this.pictureBoxPreview = new System.Windows.Forms.PictureBox();
            this.rbApply = new System.Windows.Forms.RadioButton();
            this.rbCustom = new System.Windows.Forms.RadioButton();
            this.lblSettings = new System.Windows.Forms.Label();
            this.lblQuality = new System.Windows.Forms.Label();
            this.lblPerformance = new System.Windows.Forms.Label();
            this.lblNew = new System.Windows.Forms.Label();
            this.lblLoading = new System.Windows.Forms.Label();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.timerPreviewToggle = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMainSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBarMainSettings
            // 
            resources.ApplyResources(this.trackBarMainSettings, "trackBarMainSettings");
            this.trackBarMainSettings.LargeChange = 1;
            this.trackBarMainSettings.Maximum = 4;
            this.trackBarMainSettings.Name = "trackBarMainSettings";
            this.trackBarMainSettings.Scroll += new System.EventHandler(this.trackBarMainSettings_Scroll);
            this.trackBarMainSettings.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackBarMainSettings_KeyUp);
            this.trackBarMainSettings.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarMainSettings_MouseUp);
            // 
            // buttonToggleAnimation
            // 
            resources.ApplyResources(this.buttonToggleAnimation, "buttonToggleAnimation");
            this.buttonToggleAnimation.Name = "buttonToggleAnimation";
            this.buttonToggleAnimation.Click += new System.EventHandler(this.buttonToggleAnimation_Click);
            // 
            // buttonDisablePreview
            // 
            resources.ApplyResources(this.buttonDisablePreview, "buttonDisablePreview");
            this.buttonDisablePreview.Name = "buttonDisablePreview";
            this.buttonDisablePreview.Click += new System.EventHandler(this.buttonDisablePreview_Click);
            // 
            // pictureBoxPreview
            // 
            this.pictureBoxPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pictureBoxPreview, "pictureBoxPreview");
            this.pictureBoxPreview.Name = "pictureBoxPreview";
            this.pictureBoxPreview.TabStop = false;
            // 
            // rbApply
            // 
            resources.ApplyResources(this.rbApply, "rbApply");
            this.rbApply.Name = "rbApply";
            this.rbApply.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbCustom
            // 
            resources.ApplyResources(this.rbCustom, "rbCustom");
            this.rbCustom.Name = "rbCustom";
            this.rbCustom.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // lblSettings
            // 
            this.lblSettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSettings, "lblSettings");
            this.lblSettings.Name = "lblSettings";
            // 
            // lblQuality
            // 
            this.lblQuality.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblQuality, "lblQuality");
            this.lblQuality.Name = "lblQuality";
            // 
            // lblPerformance
            // 
            this.lblPerformance.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblPerformance, "lblPerformance");
            this.lblPerformance.Name = "lblPerformance";
            // 
            // lblNew
            // 
            resources.ApplyResources(this.lblNew, "lblNew");
            this.lblNew.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblNew.Name = "lblNew";
            // 
            // lblLoading
            // 
            resources.ApplyResources(this.lblLoading, "lblLoading");
            this.lblLoading.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLoading.Name = "lblLoading";
            // 
            // lblCurrent
            // 
            resources.ApplyResources(this.lblCurrent, "lblCurrent");
            this.lblCurrent.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCurrent.Name = "lblCurrent";
            // 
            // timerPreviewToggle
            // 
            this.timerPreviewToggle.Interval = 250;
            this.timerPreviewToggle.Tick += new System.EventHandler(this.timer_PreviewToggleEvent);
            // 
            // Wizard3DSettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblCurrent);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.lblNew);
            this.Controls.Add(this.lblPerformance);
            this.Controls.Add(this.lblQuality);
            this.Controls.Add(this.lblSettings);
            this.Controls.Add(this.rbCustom);
            this.Controls.Add(this.rbApply);
            this.Controls.Add(this.buttonToggleAnimation);
            this.Controls.Add(this.buttonDisablePreview);
            this.Controls.Add(this.pictureBoxPreview);
            this.Controls.Add(this.trackBarMainSettings);
            this.Name = "Wizard3DSettingsForm";
            ((System.ComponentModel.ISupportInitialize)(this.trackBarMainSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPreview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
