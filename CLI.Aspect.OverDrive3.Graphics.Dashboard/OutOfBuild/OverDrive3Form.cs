/*
 * Displays one clock-tuning aspect snapshot as a panel with a thermometer image, core and memory
 * clock sliders, two option checkboxes and unlock controls, and sends the user's edits back
 * through the snapshot's IAspect.Put. Show resolves the aspect link from the tree node and
 * subscribes to its ValueChanges. Each notification passes through AspectValueChanges to Populate,
 * which keeps only newer snapshots and calls ArrangeUI to redraw. The sliders update their labels
 * while moving and commit one request on mouse or key release, while the checkboxes commit at
 * once. Hide and Dispose both run CleanUp, which hides the panel, drops the snapshot and links,
 * and unsubscribes.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;                                             // ResourceManager
using System.IO;                                                    // FileStream

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;

using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for OverDrive3Form.
	/// </summary>
	internal sealed class OverDrive3Form : UserControl
	{
        /// <summary>
        /// Every guarded method passes this to ObjectDisposedException, so the error names this
        /// control.
        /// </summary>
        private const string FORM_NAME = "OverDrive3Form";

        // Connection
		private bool			showing			= false;
		/// <summary>
		/// Once set, this flag is never cleared, so a disposed form cannot be shown or connected
		/// again.
		/// </summary>
		private bool			disposed		= false;

        // Data
        private SOverDrive3 sOverDrive3 = null;

        // Links
        private IDBAspect       iDBAspect           = null;
        /// <summary>
        /// Show sets this and CleanUp clears it. SetDefaults, the diagnostic cancel path and the
        /// agree button all call through it, so they depend on Show having run since the last Hide.
        /// </summary>
        private IAspect_OverDrive3  iRTAspect           = null;

        // Delegates
		private readonly NotifyCCAA	OverDrive3NotifyAspectValueChanges	= null;
        /// <summary>
        /// Supplies the twelve thermometer images, the tooltip texts and the unit suffixes used
        /// throughout. This form changes those images in place but never disposes the holder.
        /// </summary>
        private readonly StringHolder stringHolder;

        // Aspectui content
        List<string> alStatus = new List<string>();
        /// <summary>
        /// This is true only while ArrangeUI is running. The slider and checkbox handlers read it
        /// to tell their own assignments apart from user input.
        /// </summary>
        private bool bArrangeUI = false;
        /// <summary>
        /// Holds the last thermometer level drawn. It starts at -1, so the first ArrangeUI always
        /// loads an image, and later redraws reload only when the level changes.
        /// </summary>
        private int curTemperatureLevel = -1;

       
        /// <summary>
        /// Holds the core slider scale in whole units, which is the aspect's hundredths divided by
        /// 100. ArrangeUI sets these values, and the handlers map a tick index to a clock with tick
        /// * coreStep + coreMin.
        /// </summary>
        private decimal coreMin,  coreMax,  coreStep;
        /// <summary>
        /// Holds the memory slider scale, with the same units and the same tick mapping as the core
        /// fields.
        /// </summary>
        private decimal memoryMin, memoryMax, memoryStep;
        /// <summary>
        /// Scrolling the matching slider sets this flag, and committing that slider's request on
        /// release clears it. A release without any scroll therefore sends nothing.
        /// </summary>
        private bool bCoreClockChanged = false;
        private bool bMemClockChanged = false;

        // Controls
        private System.Windows.Forms.GroupBox gbProcessStatus;
        private System.Windows.Forms.Label lbCurrentTemp;
        private System.Windows.Forms.Label lbNumTemp;
        private System.Windows.Forms.Label lbNumCoreClock;
        private System.Windows.Forms.Label lbNumMemoryClock;
        private System.Windows.Forms.GroupBox gbMemoryStatus;
        private System.Windows.Forms.PictureBox pbCurrentTemperature;
        private System.Windows.Forms.ImageList ilStatus;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnDiagnostic;
        private System.Windows.Forms.Label lbMaxCoreClock;
        private System.Windows.Forms.Label lbMinCoreClock;
        /// <summary>
        /// The Value holds a tick index counted from 0, not a clock value. ArrangeUI sets its
        /// range, and the handlers convert the index using coreStep and coreMin.
        /// </summary>
        private System.Windows.Forms.TrackBar tbCoreClock;
        private System.Windows.Forms.Label lbNumRequestCoreClock;
        private System.Windows.Forms.Label lbRequestCoreClock;
        private System.Windows.Forms.Label lbCurrentCoreClock;
        private System.Windows.Forms.Label lbMaxMemoryClock;
        private System.Windows.Forms.Label lbMinMemoryClock;
        private System.Windows.Forms.TrackBar tbMemoryClock;
        private System.Windows.Forms.Label lbCurrentMemoryClock;
        private System.Windows.Forms.Label lbRequestMemoryClock;
        private System.Windows.Forms.Label lbNumRequestMemoryClock;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.CheckBox cbEnable3DOnly;
        private System.Windows.Forms.CheckBox cbEnableLogon;
        private System.Windows.Forms.Button btnAgree;
        /// <summary>
        /// Shown by ArrangeUI when the aspect is not active or when redrawing fails, in place of
        /// all the other sections.
        /// </summary>
        private System.Windows.Forms.Label lbNotAvailable;
        private System.Windows.Forms.Label lbAgreement;
        /// <summary>
        /// Only its first image is used, and ArrangeUI puts it on btnAgree once the agreement is
        /// set.
        /// </summary>
        private System.Windows.Forms.ImageList ilUnlock;
        private System.Windows.Forms.Label lbUnlock;
        
        //DxStress
        private string fileDXStressPath = Environment.CurrentDirectory;// Expects the File to be located in the current folder.
        /// <summary>
        /// Passed with fileDXStressPath to the progress dialog. The path is read from the current
        /// directory when the form is constructed, so a later change of directory does not affect
        /// it.
        /// </summary>
        private string fileDXStress = "DXStress.exe";
        #region Overdrive3

        internal OverDrive3Form(StringHolder stringHolder_)
        {
            // The string holder supplies the images and label texts used throughout, so it is
            // required.
            if (stringHolder_ == null) Services.ReportNullArgumentAndThrowException("stringHolder");
            this.stringHolder = stringHolder_;

            showing = false;

            // The delegate is created once and kept, so the same instance can be removed from
            // ValueChanges on disconnect.
            OverDrive3NotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            // Required for Windows Form Designer support
            InitializeComponent();

            // LoadResources must run after InitializeComponent, because it reads the designer's
            // thermometer image and attaches tooltips to the designer's slider and button.
            LoadResources();
                        
            // Filling the parent makes the panel take the whole draw area it is added to.
            Dock = DockStyle.Fill;

            // The control starts hidden and becomes visible only through Show with a tree node.
            Hide();
        }

        /// <summary>
        /// Accepts the snapshot carried by a value-change notification. A payload that is not an
        /// SOverDrive3 is reported as a null object. IsNewerThan is given the current snapshot,
        /// which is null before the first notification and after CleanUp.
        /// </summary>
        private void Populate(SAspect newSAspect_)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);
            if (newSAspect_ == null)  Services.ReportNullArgumentAndThrowException("newSAspect");
            SOverDrive3 newSOverDrive3 = newSAspect_ as SOverDrive3;
            if (newSOverDrive3 == null)  Services.ReportNullObjectAndThrowException("newSOverDrive3");

            // Only a newer snapshot replaces the current data and redraws the panel. Stale or
            // repeated notifications are ignored.
            if (newSOverDrive3.IsNewerThan(sOverDrive3))
            {
                try
                {
                    // The snapshot is stored before ArrangeUI runs, because ArrangeUI reads only
                    // this field. If ArrangeUI throws, the new snapshot stays stored and the
                    // exception is reported here again.
                    sOverDrive3 = newSOverDrive3;
                    ArrangeUI();
                }
                catch (Exception e)
                {
                    Services.ReportExceptionAndThrowException(e);
                }
            }
        }

        /// <summary>
        /// Makes yellow transparent in the designer thermometer image and in all twelve level
        /// images from the string holder, and lets the host form reskin each picture box. The
        /// bitmaps are changed in place, so the images LoadImages returns later already have the
        /// transparency. Each of these images must be a Bitmap, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private void LoadResources()
        {
            ResourceManager resManager = new ResourceManager(typeof(OverDrive3Form));

            // This is the dashboard host form. The diagnostic button disables the same object's
            // Form while its dialogs are open.
            IDBForm iDBForm = DBUI.IDBForm;

            // Set Transparent color for all images
            ((Bitmap)pbCurrentTemperature.Image).MakeTransparent(Color.Yellow);

            // Re-skin Timing temperature bitmap
            iDBForm.ReSkinPictureBox(pbCurrentTemperature);

            ((Bitmap)stringHolder.pbOverdrive01.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive01);

            ((Bitmap)stringHolder.pbOverdrive02.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive02);

            ((Bitmap)stringHolder.pbOverdrive03.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive03);

            ((Bitmap)stringHolder.pbOverdrive04.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive04);

            ((Bitmap)stringHolder.pbOverdrive05.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive05);

            ((Bitmap)stringHolder.pbOverdrive06.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive06);

            ((Bitmap)stringHolder.pbOverdrive07.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive07);

            ((Bitmap)stringHolder.pbOverdrive08.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive08);

            ((Bitmap)stringHolder.pbOverdrive09.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive09);

            ((Bitmap)stringHolder.pbOverdrive10.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive10);

            ((Bitmap)stringHolder.pbOverdrive11.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive11);

            ((Bitmap)stringHolder.pbOverdrive12.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(stringHolder.pbOverdrive12);

            // Tooltip texts come from the string holder's labels, so they follow whatever text the
            // holder carries.
            iDBForm.AddToolTip(btnDiagnostic, stringHolder.lblstrTTDiagnostic.Text);
            iDBForm.AddToolTip(this.tbCoreClock, stringHolder.lblstrTTtbCoreClock.Text);
            iDBForm.AddToolTip(this.tbMemoryClock, stringHolder.lblstrTTtbMemoryClock.Text);

            resManager = null;                
        }

        private void ArrangeUI()
        {
            // This is a re-entrancy guard. Setting slider values and checkbox states here raises
            // control events, and every handler checks this flag and returns early. The flag is
            // cleared on the normal path, and also at the start of the catch path before it
            // rethrows, so later updates are still handled.
            if (bArrangeUI) return;
            try
            {
                bArrangeUI = true;

                // This resource manager is created but not read in this method.
                ResourceManager resManager = new ResourceManager(typeof(OverDrive3Form));

                // Disable Diagnostic Button if Clock Configuration API is not available
                if(sOverDrive3.AutoClockConfigAvailable == false)
                    btnDiagnostic.Hide();

                // The actual UI controls will be displayed only when the Aspect Group is available
                // once the Aspect Group is validated by the API
                if (sOverDrive3.OverDrive.Active)
                {
                    this.lbNotAvailable.Hide();
                    // Each section's visibility follows VisibleToPRIRETIA, while its Enabled state
                    // below follows the user agreement, so a section can be visible yet locked.
                    gbProcessStatus.Visible = sOverDrive3.OverDrive.VisibleToPRIRETIA;
                    gbMemoryStatus.Visible = sOverDrive3.OverDrive.VisibleToPRIRETIA;
                    gbOptions.Visible = sOverDrive3.OverDrive.VisibleToPRIRETIA;
                    // The diagnostic button is made visible again only when auto clock
                    // configuration is available. Otherwise it stays hidden by the check above.
                    if (sOverDrive3.AutoClockConfigAvailable)
                        btnDiagnostic.Visible = sOverDrive3.OverDrive.VisibleToPRIRETIA;

                    if (sOverDrive3.ThermalMonitoringAvailable)
                    {
                        // The thermometer, its caption and its reading are shown or hidden
                        // together, based on ThermalMonitoringAvailable.
                        pbCurrentTemperature.Show();
                        lbCurrentTemp.Show();
                        lbNumTemp.Show();

                        // Temperature maps linearly onto the twelve thermometer images, levels 0
                        // to 11, and is rounded to the nearest level. Example: 60 degrees gives
                        // (40 * 12 / 101) + 0.5, which truncates to 5. Readings below about 16
                        // degrees clamp to 0, and readings above about 117 degrees clamp to 11.
                        int curTemperatureLevel_ = (int)(((sOverDrive3.Temperature - 20) * 12 / 101) + 0.5);
                        if (curTemperatureLevel_ < 0) curTemperatureLevel_ = 0;
                        if (curTemperatureLevel_ > 11) curTemperatureLevel_ = 11;

                        // Comparing the new level with the cached one avoids reassigning the same
                        // image on every notification.
                        if (curTemperatureLevel != curTemperatureLevel_)
                        {
                            pbCurrentTemperature.Image = LoadImages(curTemperatureLevel_);
                            curTemperatureLevel = curTemperatureLevel_;
                        }

                        // The label shows the unclamped temperature with the holder's unit suffix,
                        // even when the image level was clamped to 0 or 11.
                        lbNumTemp.Text = sOverDrive3.Temperature.ToString() + stringHolder.lblstrC.Text;
                    }
                    else
                    {
                        pbCurrentTemperature.Hide();
                        lbCurrentTemp.Hide();
                        lbNumTemp.Hide();
                    }

                    //ProcessClock Part
                    coreStep = Math.Ceiling((decimal)sOverDrive3.OverDrive.CoreClock.Step / 100);
                    // Limits arrive in hundredths and are rounded to whole units. Decimal
                    // Math.Round rounds midpoints to even, so a MinLimit of 29950 (299.5) becomes
                    // 300. The step above is rounded up instead, so a Step of 250 becomes 3. A
                    // Step of 0 gives coreStep 0, and the tick count then throws
                    // DivideByZeroException, which the catch turns into the not-available view.
                    coreMin  = Math.Round((decimal)sOverDrive3.OverDrive.CoreClock.MinLimit / 100);
                    coreMax  = Math.Round((decimal)sOverDrive3.OverDrive.CoreClock.MaxLimit / 100);

                    // Requested and Actual are rounded to whole units, padded to at least three
                    // digits by the "000" format, and given the holder's unit suffix.
                    lbNumRequestCoreClock.Text = (Math.Round((decimal)sOverDrive3.OverDrive.CoreClock.Requested / 100)).ToString("000") + stringHolder.lblstrMHz.Text;
                    lbNumCoreClock.Text = (Math.Round((decimal)sOverDrive3.OverDrive.CoreClock.Actual / 100)).ToString("000") + stringHolder.lblstrMHz.Text;

                    tbCoreClock.Minimum = 0;
                    // The tick count is rounded up so the top tick can reach coreMax even when the
                    // range is not a whole number of steps. That last tick can overshoot coreMax,
                    // which is why the scroll and mouse-up handlers clamp. Example: min 300, max
                    // 450 and step 40 give 4 ticks, and tick 4 maps to 460.
                    tbCoreClock.Maximum = (int)(Math.Ceiling((coreMax - coreMin) / coreStep));

                    // The limit labels have no unit suffix. The slider Value set next must fall
                    // within 0 to Maximum. Otherwise TrackBar throws ArgumentOutOfRangeException
                    // and the catch below shows the not-available view.
                    lbMinCoreClock.Text = coreMin.ToString("000");
                    lbMaxCoreClock.Text = coreMax.ToString("000");

                    // The integer division by 100 runs before the decimal cast, so Requested is
                    // truncated to whole units here. The labels above round instead, so the thumb
                    // can sit one step off the label text. Ceiling snaps a value that falls
                    // between steps up to the next tick.
                    tbCoreClock.Value = (int)(Math.Ceiling((((decimal)(sOverDrive3.OverDrive.CoreClock.Requested / 100)) - coreMin) / coreStep));

                    //Memory Part
                    memoryStep = Math.Ceiling((decimal)sOverDrive3.OverDrive.MemoryClock.Step / 100);
                    // Memory limits and step use the same hundredths-to-units conversion as the
                    // core values, including the rounded-up step.
                    memoryMin  = Math.Round((decimal)sOverDrive3.OverDrive.MemoryClock.MinLimit / 100);
                    memoryMax  = Math.Round((decimal)sOverDrive3.OverDrive.MemoryClock.MaxLimit / 100);

                    // The memory labels use the same rounding and format as the core labels.
                    lbNumRequestMemoryClock.Text = (Math.Round((decimal)sOverDrive3.OverDrive.MemoryClock.Requested / 100)).ToString("000") + stringHolder.lblstrMHz.Text;
                    lbNumMemoryClock.Text = (Math.Round((decimal)sOverDrive3.OverDrive.MemoryClock.Actual / 100)).ToString("000") + stringHolder.lblstrMHz.Text;

                    tbMemoryClock.Minimum = 0;
                    // The memory slider follows the same tick rule as the core slider: the count
                    // is rounded up and the overshoot is clamped later.
                    tbMemoryClock.Maximum = (int)(Math.Ceiling((memoryMax - memoryMin) / memoryStep));

                    lbMinMemoryClock.Text = memoryMin.ToString("000");
                    lbMaxMemoryClock.Text = memoryMax.ToString("000");

                    // Requested is truncated before the decimal cast, as on the core slider.
                    tbMemoryClock.Value = (int)(Math.Ceiling((((decimal)(sOverDrive3.OverDrive.MemoryClock.Requested / 100)) - memoryMin) / memoryStep));

                    //Option Part
                    this.cbEnable3DOnly.Enabled = sOverDrive3.Accelerated3DAvailable ? false : true;
               
                    // Unless the user agreement has been accepted the Aspect Group is read only 
                    if (!System.DateTime.MinValue.ToString().Equals(sOverDrive3.OverDrive.MemoryClock.UserAgreement))
                    {
                        // The agreement counts as accepted whenever UserAgreement differs from
                        // DateTime.MinValue formatted in the current culture. btnAgree_Click uses
                        // the same string test, inverted.
                        btnDiagnostic.Enabled = true;
                        gbProcessStatus.Enabled = true;
                        gbMemoryStatus.Enabled = true;
                        lbUnlock.Hide();

                        // The agreement label is visible only when the panel is visible to
                        // PRIRETIA. Its text is the holder's unlocked caption followed by the
                        // stored agreement string.
                        lbAgreement.Visible = sOverDrive3.OverDrive.VisibleToPRIRETIA;

                        // The button keeps its designer image until the agreement is first seen as
                        // set. After that it shows the unlock image.
                        btnAgree.Image = ilUnlock.Images[0];
                        lbAgreement.Text = stringHolder.lblStrUnlocked.Text + sOverDrive3.OverDrive.MemoryClock.UserAgreement;

                        // The options are editable only once both clock requests have been
                        // applied. While a clock change is pending, they are shown unchecked and
                        // locked.
                        if ((sOverDrive3.OverDrive.CoreClock.UnApplied() == false) &&
                            (sOverDrive3.OverDrive.MemoryClock.UnApplied() == false))
                        {
                            gbOptions.Enabled = true;
                            cbEnable3DOnly.Checked = sOverDrive3.OverDrive.Enable3D.Requested;
                            cbEnableLogon.Checked = sOverDrive3.OverDrive.EnableLogon.Requested;
                        }
                        else 
                        {
                            gbOptions.Enabled = false;
                            // The 3D checkbox is enabled only when Accelerated3DAvailable is
                            // false, and only then is it forced off here. When 3D acceleration is
                            // available, the checkbox keeps its last state.
                            if (sOverDrive3.Accelerated3DAvailable == false)
                                cbEnable3DOnly.Checked = false;
                            cbEnableLogon.Checked = false;
                        }
                    }
                    else
                    {
                        // Without the agreement every section is disabled but may stay visible.
                        // btnAgree keeps its visibility, and lbUnlock prompts the user to unlock.
                        btnDiagnostic.Enabled = false;
                        gbProcessStatus.Enabled = false;
                        gbMemoryStatus.Enabled = false;
                        gbOptions.Enabled = false;

                        lbUnlock.Visible = sOverDrive3.OverDrive.VisibleToPRIRETIA;
                        lbAgreement.Hide();
                    }
                }
                else
                {
                    // Inform the user that this ASPECT is not available on this video card.
                    this.lbNotAvailable.Visible = sOverDrive3.OverDrive.VisibleToPRIRETIA;

                    // Hide the UI
                    btnDiagnostic.Hide();
                    // Hiding btnAgree and lbUnlock here leaves only the not-available label on the
                    // panel.
                    btnAgree.Hide();
                    lbUnlock.Hide();
                    gbProcessStatus.Hide();
                    gbMemoryStatus.Hide();
                    gbOptions.Hide();
                }
                bArrangeUI = false;
            }
            catch (Exception e)
            {
                // Any failure during layout, such as a zero step or an out-of-range slider value,
                // leaves the same not-available view as an inactive aspect before the exception is
                // reported.
                bArrangeUI = false;
                // Inform the user that this ASPECT is not available on this video card.
                this.lbNotAvailable.Visible = sOverDrive3.OverDrive.VisibleToPRIRETIA;

                // Hide the UI
                btnDiagnostic.Hide();
                btnAgree.Hide();
                lbUnlock.Hide();
                gbProcessStatus.Hide();
                gbMemoryStatus.Hide();
                gbOptions.Hide();
                Services.ReportExceptionAndThrowException(e);
            }
        } //End private void ArrangeUI()

        /// <summary>
        /// Maps thermometer level n to the holder's image n+1, so level 0 gives image 01 and level
        /// 11 gives image 12.
        /// </summary>
        private System.Drawing.Image LoadImages(int overdriveLevel_)
        {
            // Level 0, and any value outside 1 to 11, falls back to the first image.
            Image overdriveImage = stringHolder.pbOverdrive01.Image;
           
            switch (overdriveLevel_)
            {
                case 1:
                    overdriveImage = stringHolder.pbOverdrive02.Image;
                    break;
                case 2:
                    overdriveImage = stringHolder.pbOverdrive03.Image;
                    break;
                case 3:
                    overdriveImage = stringHolder.pbOverdrive04.Image;
                    break;
                case 4:
                    overdriveImage = stringHolder.pbOverdrive05.Image;
                    break;
                case 5:
                    overdriveImage = stringHolder.pbOverdrive06.Image;
                    break;
                case 6:
                    overdriveImage = stringHolder.pbOverdrive07.Image;
                    break;
                case 7:
                    overdriveImage = stringHolder.pbOverdrive08.Image;
                    break;
                case 8:
                    overdriveImage = stringHolder.pbOverdrive09.Image;
                    break;
                case 9:
                    overdriveImage = stringHolder.pbOverdrive10.Image;
                    break;
                case 10:
                    overdriveImage = stringHolder.pbOverdrive11.Image;
                    break;
                case 11:
                    overdriveImage = stringHolder.pbOverdrive12.Image;
                    break;
            }
            return overdriveImage;
        }

        /// <summary>
        /// Arrow, Home and End releases commit the slider value. Other keys that move a slider,
        /// such as PageUp, set the pending flag through Scroll but commit nothing until a later
        /// mouse or qualifying key release.
        /// </summary>
        private void trackbar_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);

            // Only if a keypress was received
            if (e.KeyCode == Keys.Up ||	e.KeyCode == Keys.Right	||	e.KeyCode == Keys.Down	||	e.KeyCode == Keys.Left	||	
                e.KeyCode == Keys.Home || e.KeyCode == Keys.End ) 
            {
                // Keyboard navigation on release commits the value, as a mouse release does.
                handleTrackBarMouseUpEvent();
            }
        }

        private void trackbar_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);

            string input = e.KeyChar.ToString();

            // Only if a keypress was received
            string keyUp = Keys.Up.ToString();
            string keyRight = Keys.Right.ToString();
            string keyDown = Keys.Down.ToString();
            string keyLeft = Keys.Left.ToString();
            string keyHome = Keys.Home.ToString();
            string keyEnd = Keys.End.ToString();
            // Character input is compared with key names such as "Up", so a single typed character
            // never matches here.
            if (input == keyUp || input == keyRight || input == keyDown || input == keyLeft || input == keyHome ||	input == keyEnd )
            {
                handleTrackBarScrollEvent(sender);
            }
        }

        /// <summary>
        /// Both sliders share this handler, and the scroll logic tells them apart by control Name.
        /// </summary>
        private void trackbar_Scroll(object sender, System.EventArgs e)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);

            handleTrackBarScrollEvent(sender);
        }

        /// <summary>
        /// Updates only the requested-value label and the pending flag, and sends nothing to the
        /// aspect. Example: tick 2 with coreStep 40 and coreMin 300 shows 380. The switch matches
        /// the designer Names, so a slider with any other Name is ignored.
        /// </summary>
        private void handleTrackBarScrollEvent(object sender)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);
            // This returns early while ArrangeUI is repositioning the sliders, so programmatic
            // Value changes are not taken as user edits.
            if (bArrangeUI) return;
            try
            {
                ResourceManager resManager = new ResourceManager(typeof(OverDrive3Form));

                // The cast assumes that only TrackBars are wired to this path.
                TrackBar tb = (TrackBar)sender;
                decimal value;
                switch (tb.Name)
                {
                    case "tbCoreClock":
                        bCoreClockChanged = true;
                        // The value is clamped to coreMax because the last tick can land past the
                        // maximum. The label then shows the value that mouse-up will actually
                        // request.
                        value = (coreMax < ((decimal)tbCoreClock.Value * coreStep) + coreMin) 
                            ? coreMax 
                            : ((decimal)tbCoreClock.Value * coreStep) + coreMin;
                        lbNumRequestCoreClock.Text = value.ToString("000") + stringHolder.lblstrMHz.Text;
                        break;
                    case "tbMemoryClock":
                        bMemClockChanged = true;
                        value = (memoryMax < ((decimal)tbMemoryClock.Value * memoryStep) + memoryMin) 
                            ? memoryMax 
                            : ((decimal)tbMemoryClock.Value * memoryStep) + memoryMin;
                        lbNumRequestMemoryClock.Text = value.ToString("000") + stringHolder.lblstrMHz.Text;
                        break;
                }
                resManager = null;
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// A release of any mouse button commits, whichever slider raised it.
        /// </summary>
        private void trackbar_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);

            handleTrackBarMouseUpEvent();
        }

        /// <summary>
        /// Writes one pending clock request into the stored snapshot and sends the whole snapshot
        /// with IAspect.Put. It reads sOverDrive3, which Populate sets and CleanUp clears.
        /// </summary>
        private void handleTrackBarMouseUpEvent()
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);
            if (bArrangeUI) return;

            try
            {
                // The flags are raised by scrolling and cleared here. Repeated releases without
                // movement therefore send nothing, and the request is sent once per drag rather
                // than once per tick.
                if (bCoreClockChanged || bMemClockChanged) // Issuer only once
                {
                    // Diable the optional features
                    this.gbOptions.Enabled = false;
                    // Unchecking a checked box here raises CheckedChanged. Because bArrangeUI is
                    // false at this point, checkbox_Changed writes Requested and sends a Put of
                    // its own before the clock request below is sent.
                    this.cbEnableLogon.Checked = false;
                    // The snapshot flag is written only when it was set, so an option that is
                    // already off is left alone.
                    if (sOverDrive3.OverDrive.EnableLogon.Requested)
                        sOverDrive3.OverDrive.EnableLogon.Requested = false;

                    if (sOverDrive3.Accelerated3DAvailable == false)
                    {
                        this.cbEnable3DOnly.Checked = false;
                        if (sOverDrive3.OverDrive.Enable3D.Requested)
                            sOverDrive3.OverDrive.Enable3D.Requested = false;
                    }

                    // Core takes precedence. If both flags were set, only the core change is sent
                    // in this call, and the memory flag stays set until the next mouse or key
                    // release.
                    if (bCoreClockChanged)
                    {
                        // The tick index is converted back to hundredths. It is clamped to the
                        // original limits, because the rounded-up step count can produce a value
                        // past MaxLimit.
                        int requested = (int)(((decimal)tbCoreClock.Value * coreStep + coreMin ) * 100);
                        
                        // Example: tick 4 with coreStep 40 and coreMin 300 gives (160 + 300) * 100
                        // = 46000, and with a MaxLimit of 45000 the request is clamped to 45000.
                        if (sOverDrive3.OverDrive.CoreClock.MaxLimit < requested)
                            requested = sOverDrive3.OverDrive.CoreClock.MaxLimit;
                        else if (sOverDrive3.OverDrive.CoreClock.MinLimit > requested)
                                requested = sOverDrive3.OverDrive.CoreClock.MinLimit;          
                                           
                        // Only the snapshot field changes here. The new value reaches the aspect
                        // through the Put that follows.
                        sOverDrive3.OverDrive.CoreClock.Requested = requested;
                        bCoreClockChanged = false;
                    }
                    else
                    {
                        // Memory is committed only when no core change is pending, with the same
                        // conversion from tick to hundredths and the same clamping to the original
                        // limits.
                        int requested = (int)(((decimal)tbMemoryClock.Value * memoryStep + memoryMin) * 100 );

                        if (sOverDrive3.OverDrive.MemoryClock.MaxLimit < requested)
                            requested = sOverDrive3.OverDrive.MemoryClock.MaxLimit;
                        else if (sOverDrive3.OverDrive.MemoryClock.MinLimit > requested)
                            requested = sOverDrive3.OverDrive.MemoryClock.MinLimit;
                       
                        sOverDrive3.OverDrive.MemoryClock.Requested = requested;
                        bMemClockChanged = false;
                    }
	                // Put sends the entire snapshot, so the cleared options and the single new
	                // clock request travel together.
	                sOverDrive3.IAspect.Put(sOverDrive3);
                }                

            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// Commits a checkbox at once, unlike the sliders. Events raised while ArrangeUI sets
        /// Checked are ignored. User clicks and the unchecks made on a slider release still reach
        /// Put.
        /// </summary>
        private void checkbox_Changed(object sender, System.EventArgs e)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);
            if (bArrangeUI) return;
            try
            {
                CheckBox cb = (CheckBox)sender;

                // A Name not listed here leaves the snapshot unchanged, but the snapshot is still
                // sent.
                switch (cb.Name)
                {
                    case "cbEnable3DOnly":
                        sOverDrive3.OverDrive.Enable3D.Requested = cb.Checked;
                        break;
                    case "cbEnableLogon":
                        sOverDrive3.OverDrive.EnableLogon.Requested = cb.Checked;
                        break;
                }

                sOverDrive3.IAspect.Put(sOverDrive3);
            }
            catch (Exception exception)
            {
                Services.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// The requests are kept only if the progress dialog returns OK and the confirmation
        /// returns anything other than Cancel. Every other outcome counts as cancelled and restores
        /// the saved requests.
        /// </summary>
        private void btnDiagnostic_Click(object sender, System.EventArgs e)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);
            bool bCanceled = false;
            // The current requests are saved before the stress dialog can change them. If the user
            // cancels either the progress dialog or the confirmation, they are put back and
            // applied.
            int savedCore = sOverDrive3.OverDrive.CoreClock.Requested;
            int savedMem  = sOverDrive3.OverDrive.MemoryClock.Requested;

            // The progress dialog receives the live snapshot and the DXStress file location, so
            // any request it changes is already in sOverDrive3 when it closes.
            OverDrive3ProgressDlg svwd = new OverDrive3ProgressDlg(sOverDrive3, fileDXStressPath, fileDXStress);
            if (svwd != null)
            {
                // The host form stays disabled while the modal dialogs run and is re-enabled
                // afterwards. An exception thrown from a dialog would leave it disabled.
                DBUI.IDBForm.Form.Enabled = false;
                if (System.Windows.Forms.DialogResult.OK == svwd.ShowDialog(this))
                {
                    OverDrive3ConfirmDlg confirmDlg = new OverDrive3ConfirmDlg();

                    if (confirmDlg != null)
                    {
                        if (System.Windows.Forms.DialogResult.Cancel == confirmDlg.ShowDialog(this))
                            bCanceled = true;
                    }
                }
                else
                    bCanceled = true;

                DBUI.IDBForm.Form.Enabled = true;
            }
            
            if(bCanceled == true)
            {
                     // revert to the saved clocks
                 sOverDrive3.OverDrive.CoreClock.Requested = savedCore;
                 sOverDrive3.OverDrive.MemoryClock.Requested =  savedMem;
                 sOverDrive3.IAspect.Put(sOverDrive3);
                 // The revert uses both the snapshot's own IAspect and iRTAspect, which was set by
                 // Show.
                 iRTAspect.Apply(false, true);
            }
        }

        private void btnAgree_Click(object sender, System.EventArgs e)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);

            // This only offers the warning while the agreement is still unset. After Unlock, the
            // panel redraws through the value-change notification.
            if (System.DateTime.MinValue.ToString().Equals(sOverDrive3.OverDrive.MemoryClock.UserAgreement))
            {
                OverDrive3WarningDlg dlg = new OverDrive3WarningDlg(sOverDrive3.ThermalMonitoringAvailable);

                if (dlg != null)
                {
                    // Declining the warning dialog leaves the agreement unset and sends nothing.
                    if (System.Windows.Forms.DialogResult.OK == dlg.ShowDialog(this))
                    {
                        // The unlock time is the local current time when the user accepts.
                        iRTAspect.Unlock(System.DateTime.Now);
                    }
                }
            }
        }
        #endregion

        #region Disposal

        protected override void Dispose(bool isDisposing_)
        {
            // The disposed flag makes Dispose idempotent. Every handler checks it and throws
            // ObjectDisposedException after disposal.
            if(!this.disposed)
            {
                this.disposed = true;

                try
                {
                    if(isDisposing_)
                    {
                        // CleanUp runs only on an explicit dispose, because it touches controls
                        // and the aspect subscription. A finalizer call skips it.
                        CleanUp();
                        // protect from VS designer or derivative calling the base dispose multiple times
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    // The finally makes the base disposal run even when CleanUp or the component
                    // disposal throws.
                    base.Dispose(isDisposing_);
                }
            }
        }

        #endregion

        #region Connection

        // Used by the base Dashboard
        internal void Show(IDBTreeNodeLeaf nodeToShow_)
        {
            // The order matters. The aspect links are set before base.Show, and the subscription
            // comes last, so notifications arrive only after iRTAspect is ready. The cast needs
            // the node's IDBAspect to be an HAspect, and an aspect that is not IAspect_OverDrive3
            // leaves iRTAspect null. A second Show without a Hide reaches DBAspectConnect with
            // showing true and is reported as an error.
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);
            if (nodeToShow_ == null) Services.ReportNullArgumentAndThrowException("nodeToShow");

            // Get Leaf's DB Aspect
            iDBAspect = nodeToShow_.Root.IDBAspect;

            // Get Aspect link
            iRTAspect =  ((HAspect)(iDBAspect)).SAspect.IAspect as IAspect_OverDrive3;

            // Allow repaint
            base.Show();

            // Connect Aspect
            DBAspectConnect(iDBAspect);
        }

        // Used by the base Dashboard
        internal void Hide(IDBTreeNodeLeaf nodeToHide_)
        {
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);
            if (nodeToHide_ == null) Services.ReportNullArgumentAndThrowException("nodeToHide");

            // Hide tears the connection down completely. After the next Show, the controls keep
            // their last state until a new notification repopulates them.
            CleanUp();
        }

        // Used by the base Dashboard
        internal void SetDefaults()
        {
            // The panel is not touched here. It changes only through a later value-change
            // notification.
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);
            iRTAspect.Defaults();
        }

        private void DBAspectConnect(IDBAspect myIDBAspect_)
        {
            if (myIDBAspect_ == null) Services.ReportNullArgumentAndThrowException("myIDBAspect");
			
            // The showing flag makes the subscription one-to-one. A second connect or disconnect
            // is reported as an error instead of adding or removing the handler twice.
            if (!showing)
            {
                showing = true;
                myIDBAspect_.ValueChanges += OverDrive3NotifyAspectValueChanges;
            }
            else
                Services.ReportErrorAndThrowException("Attempted to connect more than once");	
		}

        private void DBAspectDisconnect(IDBAspect myIDBAspect_)
        {
            // The handler is removed from the aspect that CleanUp passes in, which is the one
            // stored before its fields were cleared.
            if (myIDBAspect_ == null) Services.ReportNullArgumentAndThrowException("myIDBAspect");
            
            if (showing)
			{
				showing = false;
                myIDBAspect_.ValueChanges -= OverDrive3NotifyAspectValueChanges;
			}
			else
				Services.ReportErrorAndThrowException("Attempted to disconnect more than once");	
		}

        private void AspectValueChanges(SCCAA newSCCAA_)
        {
			SAspect newSAspect = newSCCAA_ as SAspect;
            // The payload is cast before the disposed check, but the disposed check still comes
            // before the null report.
            if (this.disposed) throw new ObjectDisposedException(FORM_NAME);
			// A notification whose payload is not an SAspect is reported as a null argument.
			if (newSAspect == null)  Services.ReportNullArgumentAndThrowException("newSAspect");

			// Notifications that arrive after disconnection are dropped.
			if (showing)
			{
                Populate(newSAspect);
			}
		}

        // Used by both Connection and disposal
        private void CleanUp()
        {
            // Don't allow repaint
            Hide();

            // Break connections to Base dashboard items 
            this.sOverDrive3 = null;

            // Break connections to Aspect
            IDBAspect oldIDBAspect = iDBAspect;
            // The old aspect is kept in a local variable, so the handler can still be removed from
            // it after the fields are cleared.
            iDBAspect = null;
            // When showing is false nothing is unsubscribed. A Hide before the first Show, or a
            // Dispose after a Hide, therefore raises no disconnect error.
            iRTAspect = null;

            // Disconnect from DB Aspect
            if (showing) DBAspectDisconnect(oldIDBAspect);
        }

        #endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverDrive3Form));
            this.gbProcessStatus = new System.Windows.Forms.GroupBox();
            this.pbCurrentTemperature = new System.Windows.Forms.PictureBox();
            this.lbCurrentCoreClock = new System.Windows.Forms.Label();
            this.lbRequestCoreClock = new System.Windows.Forms.Label();
            this.lbNumRequestCoreClock = new System.Windows.Forms.Label();
            this.lbMaxCoreClock = new System.Windows.Forms.Label();
            this.lbMinCoreClock = new System.Windows.Forms.Label();
            this.tbCoreClock = new System.Windows.Forms.TrackBar();
            this.lbNumCoreClock = new System.Windows.Forms.Label();
            this.lbCurrentTemp = new System.Windows.Forms.Label();
            this.lbNumTemp = new System.Windows.Forms.Label();
            this.gbMemoryStatus = new System.Windows.Forms.GroupBox();
            this.lbCurrentMemoryClock = new System.Windows.Forms.Label();
            this.lbRequestMemoryClock = new System.Windows.Forms.Label();
            this.lbNumRequestMemoryClock = new System.Windows.Forms.Label();
            this.lbMaxMemoryClock = new System.Windows.Forms.Label();
            this.lbMinMemoryClock = new System.Windows.Forms.Label();
            this.tbMemoryClock = new System.Windows.Forms.TrackBar();
            this.lbNumMemoryClock = new System.Windows.Forms.Label();
            this.ilStatus = new System.Windows.Forms.ImageList(this.components);
            this.btnDiagnostic = new System.Windows.Forms.Button();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.cbEnable3DOnly = new System.Windows.Forms.CheckBox();
            this.cbEnableLogon = new System.Windows.Forms.CheckBox();
            this.btnAgree = new System.Windows.Forms.Button();
            this.lbNotAvailable = new System.Windows.Forms.Label();
            this.lbAgreement = new System.Windows.Forms.Label();
            this.ilUnlock = new System.Windows.Forms.ImageList(this.components);
            this.lbUnlock = new System.Windows.Forms.Label();
            this.gbProcessStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCoreClock)).BeginInit();
            this.gbMemoryStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMemoryClock)).BeginInit();
            this.gbOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbProcessStatus
            // 
            this.gbProcessStatus.Controls.Add(this.pbCurrentTemperature);
            this.gbProcessStatus.Controls.Add(this.lbCurrentCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbRequestCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbNumRequestCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbMaxCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbMinCoreClock);
            this.gbProcessStatus.Controls.Add(this.tbCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbNumCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbCurrentTemp);
            this.gbProcessStatus.Controls.Add(this.lbNumTemp);
            this.gbProcessStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbProcessStatus, "gbProcessStatus");
            this.gbProcessStatus.Name = "gbProcessStatus";
            this.gbProcessStatus.TabStop = false;
            // 
            // pbCurrentTemperature
            // 
            resources.ApplyResources(this.pbCurrentTemperature, "pbCurrentTemperature");
            this.pbCurrentTemperature.Name = "pbCurrentTemperature";
            this.pbCurrentTemperature.TabStop = false;
            // 
            // lbCurrentCoreClock
            // 
            this.lbCurrentCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbCurrentCoreClock, "lbCurrentCoreClock");
            this.lbCurrentCoreClock.Name = "lbCurrentCoreClock";
            // 
            // lbRequestCoreClock
            // 
            this.lbRequestCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbRequestCoreClock, "lbRequestCoreClock");
            this.lbRequestCoreClock.Name = "lbRequestCoreClock";
            // 
            // lbNumRequestCoreClock
            // 
            this.lbNumRequestCoreClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumRequestCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumRequestCoreClock, "lbNumRequestCoreClock");
            this.lbNumRequestCoreClock.Name = "lbNumRequestCoreClock";
            // 
            // lbMaxCoreClock
            // 
            this.lbMaxCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMaxCoreClock, "lbMaxCoreClock");
            this.lbMaxCoreClock.Name = "lbMaxCoreClock";
            // 
            // lbMinCoreClock
            // 
            this.lbMinCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMinCoreClock, "lbMinCoreClock");
            this.lbMinCoreClock.Name = "lbMinCoreClock";
            // 
            // tbCoreClock
            // 
            resources.ApplyResources(this.tbCoreClock, "tbCoreClock");
            this.tbCoreClock.Name = "tbCoreClock";
            this.tbCoreClock.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbCoreClock.Scroll += new System.EventHandler(this.trackbar_Scroll);
            this.tbCoreClock.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
            this.tbCoreClock.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbCoreClock.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
            // 
            // lbNumCoreClock
            // 
            this.lbNumCoreClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumCoreClock, "lbNumCoreClock");
            this.lbNumCoreClock.Name = "lbNumCoreClock";
            // 
            // lbCurrentTemp
            // 
            this.lbCurrentTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbCurrentTemp, "lbCurrentTemp");
            this.lbCurrentTemp.Name = "lbCurrentTemp";
            // 
            // lbNumTemp
            // 
            this.lbNumTemp.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumTemp, "lbNumTemp");
            this.lbNumTemp.Name = "lbNumTemp";
            // 
            // gbMemoryStatus
            // 
            this.gbMemoryStatus.Controls.Add(this.lbCurrentMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbRequestMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbNumRequestMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbMaxMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbMinMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.tbMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbNumMemoryClock);
            this.gbMemoryStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbMemoryStatus, "gbMemoryStatus");
            this.gbMemoryStatus.Name = "gbMemoryStatus";
            this.gbMemoryStatus.TabStop = false;
            // 
            // lbCurrentMemoryClock
            // 
            this.lbCurrentMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbCurrentMemoryClock, "lbCurrentMemoryClock");
            this.lbCurrentMemoryClock.Name = "lbCurrentMemoryClock";
            // 
            // lbRequestMemoryClock
            // 
            this.lbRequestMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbRequestMemoryClock, "lbRequestMemoryClock");
            this.lbRequestMemoryClock.Name = "lbRequestMemoryClock";
            // 
            // lbNumRequestMemoryClock
            // 
            this.lbNumRequestMemoryClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumRequestMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumRequestMemoryClock, "lbNumRequestMemoryClock");
            this.lbNumRequestMemoryClock.Name = "lbNumRequestMemoryClock";
            // 
            // lbMaxMemoryClock
            // 
            this.lbMaxMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMaxMemoryClock, "lbMaxMemoryClock");
            this.lbMaxMemoryClock.Name = "lbMaxMemoryClock";
            // 
            // lbMinMemoryClock
            // 
            this.lbMinMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMinMemoryClock, "lbMinMemoryClock");
            this.lbMinMemoryClock.Name = "lbMinMemoryClock";
            // 
            // tbMemoryClock
            // 
            resources.ApplyResources(this.tbMemoryClock, "tbMemoryClock");
            this.tbMemoryClock.Name = "tbMemoryClock";
            this.tbMemoryClock.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbMemoryClock.Scroll += new System.EventHandler(this.trackbar_Scroll);
            this.tbMemoryClock.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
            this.tbMemoryClock.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbMemoryClock.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
            // 
            // lbNumMemoryClock
            // 
            this.lbNumMemoryClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumMemoryClock, "lbNumMemoryClock");
            this.lbNumMemoryClock.Name = "lbNumMemoryClock";
            // 
            // ilStatus
            // 
            this.ilStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStatus.ImageStream")));
            this.ilStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStatus.Images.SetKeyName(0, "");
            this.ilStatus.Images.SetKeyName(1, "");
            this.ilStatus.Images.SetKeyName(2, "");
            this.ilStatus.Images.SetKeyName(3, "");
            this.ilStatus.Images.SetKeyName(4, "");
            this.ilStatus.Images.SetKeyName(5, "");
            this.ilStatus.Images.SetKeyName(6, "");
            this.ilStatus.Images.SetKeyName(7, "");
            this.ilStatus.Images.SetKeyName(8, "");
            this.ilStatus.Images.SetKeyName(9, "");
            this.ilStatus.Images.SetKeyName(10, "");
            this.ilStatus.Images.SetKeyName(11, "");
            // 
            // btnDiagnostic
            // 
            resources.ApplyResources(this.btnDiagnostic, "btnDiagnostic");
            this.btnDiagnostic.Name = "btnDiagnostic";
            this.btnDiagnostic.Click += new System.EventHandler(this.btnDiagnostic_Click);
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.cbEnable3DOnly);
            this.gbOptions.Controls.Add(this.cbEnableLogon);
            this.gbOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbOptions, "gbOptions");
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.TabStop = false;
            // 
            // cbEnable3DOnly
            // 
            resources.ApplyResources(this.cbEnable3DOnly, "cbEnable3DOnly");
            this.cbEnable3DOnly.Name = "cbEnable3DOnly";
            this.cbEnable3DOnly.CheckedChanged += new System.EventHandler(this.checkbox_Changed);
            // 
            // cbEnableLogon
            // 
            resources.ApplyResources(this.cbEnableLogon, "cbEnableLogon");
            this.cbEnableLogon.Name = "cbEnableLogon";
            this.cbEnableLogon.CheckedChanged += new System.EventHandler(this.checkbox_Changed);
            // 
            // btnAgree
            // 
            resources.ApplyResources(this.btnAgree, "btnAgree");
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Click += new System.EventHandler(this.btnAgree_Click);
            // 
            // lbNotAvailable
            // 
            this.lbNotAvailable.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNotAvailable, "lbNotAvailable");
            this.lbNotAvailable.Name = "lbNotAvailable";
            // 
            // lbAgreement
            // 
            this.lbAgreement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbAgreement, "lbAgreement");
            this.lbAgreement.Name = "lbAgreement";
            // 
            // ilUnlock
            // 
            this.ilUnlock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilUnlock.ImageStream")));
            this.ilUnlock.TransparentColor = System.Drawing.Color.Transparent;
            this.ilUnlock.Images.SetKeyName(0, "");
            // 
            // lbUnlock
            // 
            this.lbUnlock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbUnlock, "lbUnlock");
            this.lbUnlock.Name = "lbUnlock";
            // 
            // OverDrive3Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbUnlock);
            this.Controls.Add(this.lbAgreement);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.btnDiagnostic);
            this.Controls.Add(this.gbMemoryStatus);
            this.Controls.Add(this.gbProcessStatus);
            this.Controls.Add(this.lbNotAvailable);
            this.Controls.Add(this.btnAgree);
            this.Name = "OverDrive3Form";
            this.gbProcessStatus.ResumeLayout(false);
            this.gbProcessStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCoreClock)).EndInit();
            this.gbMemoryStatus.ResumeLayout(false);
            this.gbMemoryStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMemoryClock)).EndInit();
            this.gbOptions.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
