/*
 * Hosts a dashboard panel that shows a graphics adapter's core and memory clock requests, a
 * temperature level picture and two option checkboxes, and writes user changes back to the aspect.
 * Show(node) subscribes to the aspect's ValueChanges; each notification passes through
 * AspectValueChanges to Populate, which keeps only a newer SOverDrive3 snapshot and redraws it
 * with ArrangeUI. Dragging a slider only relabels the request, while releasing it by mouse or key
 * commits the value into the snapshot and calls Put; checkbox changes call Put at once. The
 * bArrangeUI flag stops the handlers from writing back while ArrangeUI sets control values, and
 * the showing flag pairs each connect with one disconnect, made in CleanUp from Hide(node) or
 * Dispose. The clock controls stay disabled until the agreement text differs from the unset
 * DateTime text, which btnAgree_Click changes through iRTAspect.Unlock.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Resources;
using System.Drawing;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using ResourceManager = VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager;
/// <summary>
/// Universal Display/Graphics Dashboard
/// </summary>    
/// <remarks></remarks>

namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Dashboard
{
    #region DB_OverDrive3Form class

    /// <summary>
    /// This is the UDPM Display Settings form for OverDrive3.
    /// It contains the functionality for displaying, modifying and 
    /// setting the required information of the OverDrive3 feature.
    /// </summary>
    /// <remarks></remarks> 
    internal sealed class DB_OverDrive3Form : UserControl
    {
        #region Manifest Constants

        /// <summary>
        /// Reference Core-Static
        /// </summary>
        private static readonly string CORE_STATIC = "Core-Static";

        /// <summary>
        /// Name of this Form
        /// </summary>
        private static readonly string FORM_NAME = "DB_OverDrive3Form";

        /// <summary>
        /// Name of the application DXStress executable 
        /// </summary>
        /// <remarks>A temporary variable should be used to 
        /// include the path information of this file before it is launched</remarks>
        private static readonly string FILEDXSTRESS = "DXStress.exe";

        #endregion 

        #region Locals

        /// <summary>
        /// True only between DBAspectConnect and DBAspectDisconnect, so it also marks that the
        /// handler is subscribed; AspectValueChanges drops updates while it is false, and CleanUp
        /// disconnects only when it is true.
        /// </summary>
        private bool showing;
        /// <summary>
        /// Set once by Dispose; every handler and public entry checks it first and throws
        /// ObjectDisposedException afterwards.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// The snapshot being displayed. It is assigned only in Populate, so it stays null after
        /// Show until the first value-change notification arrives, and CleanUp sets it back to
        /// null. The handlers change its Requested values in place and then push the whole object
        /// with Put.
        /// </summary>
        private SOverDrive3 sOverDrive3;
        /// <summary>
        /// Set by Show(node) from the tree root and cleared by CleanUp, which first copies it so
        /// the handler can still be removed from it.
        /// </summary>
        private IDBAspect iDBAspect;
        /// <summary>
        /// Obtained in Show(node) with an as cast, so it is null when the aspect does not implement
        /// IAspect_OverDrive3; btnDiagnostic_Click, btnAgree_Click and SetDefaults call through it.
        /// </summary>
        private IAspect_OverDrive3 iRTAspect;
        /// <summary>
        /// Kept in a field so that the same delegate instance is added in DBAspectConnect and
        /// removed in DBAspectDisconnect.
        /// </summary>
        private readonly NotifyCCAA OverDrive3NotifyAspectValueChanges;
        /// <summary>
        /// Source of the localized texts (MHz and C suffixes, tooltips, unlocked text) and of the
        /// twelve overdrive level images used by LoadImages.
        /// </summary>
        private readonly StringHolder stringHolder;
        private List<string> alStatus = new List<string>();
        /// <summary>
        /// True only while ArrangeUI is pushing snapshot values into the controls; the slider and
        /// checkbox handlers return at once while it is set.
        /// </summary>
        private bool bArrangeUI;
        /// <summary>
        /// Set by a core slider scroll and cleared only when handleTrackBarMouseUpEvent writes the
        /// core request, so a drag stays pending until a mouse or key release commits it.
        /// </summary>
        private bool bCoreClockChanged;
        /// <summary>
        /// Same role as bCoreClockChanged for the memory slider; when both are set, it stays set
        /// for one more release.
        /// </summary>
        private bool bMemClockChanged;
        /// <summary>
        /// Last level index drawn in pbCurrentTemperature, in the range 0 to 11 once set. The
        /// starting value of -1 matches no level, so the first temperature redraw always loads an
        /// image.
        /// </summary>
        private int curTemperatureLevel = -1;

        /// <summary>
        /// Field initializers run before the constructor body, so the folder is read from the
        /// Settings package at construction and later passed with FILEDXSTRESS to the progress
        /// dialog.
        /// </summary>
        private string fileDXStressPath = Settings.ReadPackage(CORE_STATIC).Location;

        #endregion

        #region Constructors

        /// <summary>Constructs the OverDrive3 form</summary>
        /// <remarks></remarks>
        internal DB_OverDrive3Form(StringHolder stringHolder_)
        {
            // Checked before anything is assigned, because LoadResources below reads the holder's
            // images and label texts.
            if (stringHolder_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }

            // The holder is kept for the life of the form; LoadResources changes its bitmaps in
            // place and LoadImages later hands those same images to pbCurrentTemperature.
            this.stringHolder = stringHolder_;

            this.showing = false;
            // Bound once here so that connect and disconnect use the same delegate.
            this.OverDrive3NotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
            // The controls must exist before ApplyResources and LoadResources touch them, so this
            // order cannot be swapped.
            InitializeComponent();

            ResourceManager.ApplyResources(this);
            LoadResources();

            // The dock style comes from the host dashboard form, so every aspect panel fills its
            // area in the same way.
            Dock = DBUI.IDBForm.AspectUIDockStyle;

            // The panel starts hidden and is made visible only by Show(node), which also connects
            // it to the aspect.
            Hide();
        }

        #endregion

        #region Local functions
        /// <summary>Populates the form</summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private void Populate
        (
          SAspect newSAspect_
        )
        {
            // A notification may arrive after disposal; this stops it before the snapshot field is
            // touched.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (newSAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // An SAspect of another kind gives null from the as cast and is reported as a null
            // object.
            SOverDrive3 newSOverDrive3 = newSAspect_ as SOverDrive3;
            if (newSOverDrive3 == null)
            {
                LogMessages.ReportNullObjectAndThrowException("newSOverDrive3");
            }

            // Only a snapshot newer than the one held is taken and redrawn. When sOverDrive3 is
            // null on first use, IsNewerThan decides whether the first snapshot is accepted.
            if (newSOverDrive3.IsNewerThan(sOverDrive3))
            {
                // The snapshot is replaced before ArrangeUI runs, so if the redraw fails the new
                // snapshot is still kept and the exception goes to LogMessages.
                try
                {
                    sOverDrive3 = newSOverDrive3;
                    ArrangeUI();
                }
                catch (Exception ex)
                {
                    LogMessages.ReportExceptionAndThrowException(ex);
                }
            }
        }

        /// <summary> apply resource for resizable control</summary>
        private void LoadResources()
        {
            // Each image is cast to Bitmap, which throws if the resource is not a bitmap, and
            // MakeTransparent changes that bitmap in place, so the level images that LoadImages
            // returns later are already transparent.
            IDBForm idbForm = DBUI.IDBForm;
            {
                //pictureboxes
                ((Bitmap)pbCurrentTemperature.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(pbCurrentTemperature);
                ((Bitmap)this.stringHolder.pbOverdrive01.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive01);
                ((Bitmap)this.stringHolder.pbOverdrive02.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive02);
                ((Bitmap)this.stringHolder.pbOverdrive03.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive03);
                ((Bitmap)this.stringHolder.pbOverdrive04.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive04);
                ((Bitmap)this.stringHolder.pbOverdrive05.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive05);
                ((Bitmap)this.stringHolder.pbOverdrive06.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive06);
                ((Bitmap)this.stringHolder.pbOverdrive07.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive07);
                ((Bitmap)this.stringHolder.pbOverdrive08.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive08);
                ((Bitmap)this.stringHolder.pbOverdrive09.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive09);
                ((Bitmap)this.stringHolder.pbOverdrive10.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive10);
                ((Bitmap)this.stringHolder.pbOverdrive11.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive11);
                ((Bitmap)this.stringHolder.pbOverdrive12.Image).MakeTransparent(Color.Yellow);
                idbForm.ReSkinPictureBox(this.stringHolder.pbOverdrive12);
            }

            {
                // tooltips for residue
                idbForm.AddToolTip(btnDiagnostic, this.stringHolder.lblstrTTDiagnostic.Text);
                // Tooltip texts are read from the holder's hidden labels, which carry the
                // localized strings.
                idbForm.AddToolTip(tbCoreClock, this.stringHolder.lblstrTTtbCoreClock.Text);
                idbForm.AddToolTip(tbMemoryClock, this.stringHolder.lblstrTTtbMemoryClock.Text);
                idbForm.AddToolTip(cbEnableLogon, this.stringHolder.lblstrTTcbEnableLogon.Text);
                idbForm.AddToolTip(cbEnable3DOnly, this.stringHolder.lblstrTTcbEnable3D.Text);
            }
        }

        /// <summary>Arranges the display visibility of controls</summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private void ArrangeUI()
        {
            // Reentrancy guard. Setting Value, Checked and similar properties below raises the
            // slider and checkbox handlers, which return early while this flag is set so they do
            // not write back a request or call Put during a redraw.
            if (bArrangeUI) return;

            try
            {
                bArrangeUI = true;
                // Each block below sets a group's visibility first and fills its values only when
                // it is visible, so a hidden group keeps whatever it last showed.
                btnDiagnostic.Visible = sOverDrive3.AutoClockConfig.VisibleToPRIRETIA;

                gbProcessStatus.Visible = sOverDrive3.CoreClock.VisibleToPRIRETIA;
                if (sOverDrive3.CoreClock.VisibleToPRIRETIA)
                {
                    // Clock values are held in hundredths of a MHz; dividing by 100 and formatting
                    // "000" pads to at least three digits. Example: 60000 shows as "600" followed
                    // by the MHz text.
                    lbNumRequestCoreClock.Text 
                      = Math.Round((decimal)sOverDrive3.CoreClock.Control.Requested / 100).ToString("000") + this.stringHolder.lblstrMHz.Text;
                    // Requested and Actual are shown side by side, so a request that has not been
                    // applied yet shows up as two different numbers.
                    lbNumCoreClock.Text = Math.Round((decimal)sOverDrive3.CoreClock.Control.Actual / 100).ToString("000") + this.stringHolder.lblstrMHz.Text;
                    // Minimum and Maximum are set before Value because TrackBar rejects a Value
                    // outside its range; setting Value first against the previous snapshot's
                    // limits could throw.
                    tbCoreClock.Minimum = 0;
                    // The slider runs from 0 to ceil((MaxLimit - MinLimit) / Step) so a range that
                    // is not a whole number of steps still reaches MaxLimit. Example: MinLimit
                    // 30000, MaxLimit 70050, Step 500 gives 80.1, rounded up to 81 positions.
                    tbCoreClock.Maximum = (int)Math.Ceiling((double)(sOverDrive3.CoreClock.Control.MaxLimit - sOverDrive3.CoreClock.Control.MinLimit) / sOverDrive3.CoreClock.Control.Step);
                    // Math.Round uses round-half-to-even here, so 60050 shows as "600" and 60150
                    // as "602"; the limit labels carry no MHz suffix.
                    lbMinCoreClock.Text = Math.Round((double)sOverDrive3.CoreClock.Control.MinLimit / 100).ToString("000");
                    lbMaxCoreClock.Text = Math.Round((double)sOverDrive3.CoreClock.Control.MaxLimit / 100).ToString("000");
                    // Slider positions are step indices, not clock values: position = (Requested -
                    // MinLimit) / Step with integer division, so a Requested value between steps
                    // lands on the lower step. A Requested value at or above MaxLimit is pinned to
                    // Maximum, because the last step may be shorter than Step and the division
                    // alone could exceed or fall short of it.
                    tbCoreClock.Value = sOverDrive3.CoreClock.Control.Requested >= sOverDrive3.CoreClock.Control.MaxLimit ? tbCoreClock.Maximum : (sOverDrive3.CoreClock.Control.Requested - sOverDrive3.CoreClock.Control.MinLimit) / sOverDrive3.CoreClock.Control.Step;
                }

                // The memory clock uses the same hundredths scaling, step count and position
                // mapping as the core clock.
                gbMemoryStatus.Visible = sOverDrive3.MemoryClock.VisibleToPRIRETIA;
                if (sOverDrive3.MemoryClock.VisibleToPRIRETIA)
                {
                    lbNumRequestMemoryClock.Text 
                      = Math.Round((decimal)sOverDrive3.MemoryClock.Control.Requested / 100).ToString("000") + this.stringHolder.lblstrMHz.Text;
                    lbNumMemoryClock.Text = Math.Round((decimal)sOverDrive3.MemoryClock.Control.Actual / 100).ToString("000") + this.stringHolder.lblstrMHz.Text;
                    tbMemoryClock.Minimum = 0;
                    tbMemoryClock.Maximum = (int)Math.Ceiling((double)(sOverDrive3.MemoryClock.Control.MaxLimit - sOverDrive3.MemoryClock.Control.MinLimit) / sOverDrive3.MemoryClock.Control.Step);
                    lbMinMemoryClock.Text = Math.Round((double)sOverDrive3.MemoryClock.Control.MinLimit / 100).ToString("000");
                    lbMaxMemoryClock.Text = Math.Round((double)sOverDrive3.MemoryClock.Control.MaxLimit / 100).ToString("000");
                    // Example: MinLimit 30000, Step 500, Requested 45250 gives 15250 / 500 = 30 by
                    // integer division, and position 30 maps back to 45000, so releasing the
                    // slider without moving it would write 45000. A Requested below MinLimit gives
                    // a negative position, which TrackBar.Value rejects, and that sends the form
                    // to the catch path.
                    tbMemoryClock.Value = sOverDrive3.MemoryClock.Control.Requested >= sOverDrive3.MemoryClock.Control.MaxLimit ? tbMemoryClock.Maximum : (sOverDrive3.MemoryClock.Control.Requested - sOverDrive3.MemoryClock.Control.MinLimit) / sOverDrive3.MemoryClock.Control.Step;
                }

                // Caption, picture and value label share one visibility flag.
                lbCurrentTemp.Visible = sOverDrive3.Temperature.VisibleToPRIRETIA;
                pbCurrentTemperature.Visible = sOverDrive3.Temperature.VisibleToPRIRETIA;
                lbNumTemp.Visible = sOverDrive3.Temperature.VisibleToPRIRETIA;
                if (sOverDrive3.Temperature.VisibleToPRIRETIA)
                {
                    // draw level bar
                    int overdriveLevel = (int)(((double)sOverDrive3.Temperature.Control.Current - 20.0) * 12/101 + 0.5);    // retrieve bar level
                    // The cast truncates toward zero and the added 0.5 rounds positive values.
                    // Example: Current 60 gives 40 * 12 / 101 = 4.75, plus 0.5 is 5.25, so level
                    // 5. Current 120 gives 11.88 + 0.5, so 12, which is clamped to 11 below.
                    // Current 10 gives -0.69, which truncates to 0.
                    if (overdriveLevel < 0)
                    {
                        overdriveLevel = 0;
                    }
                    if (overdriveLevel > 11)
                    {
                        overdriveLevel = 11;
                    }
                    // The image is only swapped when the level changes, so repeated updates at the
                    // same temperature do not reload the picture. curTemperatureLevel starts at -1
                    // so the first update always sets an image.
                    if (curTemperatureLevel != overdriveLevel)
                    {
                        // LoadImages maps level n to the holder's image n + 1, so level 0 shows
                        // pbOverdrive01 and level 11 shows pbOverdrive12.
                        pbCurrentTemperature.Image = LoadImages(overdriveLevel);
                        curTemperatureLevel = overdriveLevel;
                    }
                    
                    // Current is formatted with its default ToString under the current culture,
                    // followed by the localized Celsius suffix.
                    lbNumTemp.Text = sOverDrive3.Temperature.Control.Current.ToString() + this.stringHolder.lblstrC.Text;
                }

                // The options group is shown when either option may be seen; each checkbox then
                // gets its own visibility inside it.
                gbOptions.Visible = sOverDrive3.Enable3D.VisibleToPRIRETIA || sOverDrive3.EnableLogon.VisibleToPRIRETIA;
                if (gbOptions.Visible)
                {
                    cbEnable3DOnly.Visible = sOverDrive3.Enable3D.VisibleToPRIRETIA;
                    // The 3D-only checkbox can be seen but not changed while Accelerated3D reports
                    // a current value of true.
                    cbEnable3DOnly.Enabled = !sOverDrive3.Accelerated3D.Control.Current;
                    cbEnableLogon.Visible = sOverDrive3.EnableLogon.VisibleToPRIRETIA;
                }

                {
                    // The agreement is compared as text against DateTime.MinValue formatted by the
                    // current culture, so the stored unset marker must use that same formatting
                    // for the locked branch to be chosen.
                    DateTime datetime = DateTime.MinValue;
                    // lock for Option apply until user confirm issues
                    if (!datetime.ToString().Equals(sOverDrive3.MemoryClock.Control.UserAgreement))
                    {
                        // In the unlocked branch each control is enabled by its feature's Active
                        // flag, not only by visibility.
                        btnDiagnostic.Enabled = sOverDrive3.AutoClockConfig.Active;
                        gbProcessStatus.Enabled = sOverDrive3.CoreClock.Active;
                        gbMemoryStatus.Enabled = sOverDrive3.MemoryClock.Active;
                        // lbUnlock (the prompt) and lbAgreement (the unlocked note) swap roles
                        // between the two branches, and each is shown only if at least one clock
                        // group is visible.
                        lbUnlock.Hide();
                        lbAgreement.Visible = sOverDrive3.CoreClock.VisibleToPRIRETIA || sOverDrive3.MemoryClock.VisibleToPRIRETIA;
                        // update UI on changes
                        btnAgree.Image = this.ilUnlock.Images[0];
                        // The note is the unlocked text followed by the stored agreement text as
                        // it is.
                        lbAgreement.Text = this.stringHolder.lblStrUnlocked.Text + sOverDrive3.MemoryClock.Control.UserAgreement;
                        // While either clock still has an unapplied request, the options group
                        // stays disabled. The options are only editable once both clocks are
                        // settled.
                        if (!(sOverDrive3.CoreClock.Control.UnApplied() || sOverDrive3.MemoryClock.Control.UnApplied()))
                        {
                            gbOptions.Enabled = sOverDrive3.Enable3D.Active || sOverDrive3.EnableLogon.Active;
                        }
                        else
                        {
                            gbOptions.Enabled = false;
                        }
                        // These Checked assignments run under the bArrangeUI guard, so
                        // checkbox_Changed returns early and no Put is sent.
                        cbEnable3DOnly.Checked = sOverDrive3.Enable3D.Control.Requested;
                        cbEnableLogon.Checked = sOverDrive3.EnableLogon.Control.Requested;
                    }
                    else
                    {
                        // While locked, every interactive group is disabled, but btnAgree is left
                        // as it is, so the user can still open the warning and unlock.
                        btnDiagnostic.Enabled = false;
                        gbProcessStatus.Enabled = false;
                        gbMemoryStatus.Enabled = false;
                        gbOptions.Enabled = false;
                        lbUnlock.Visible = sOverDrive3.CoreClock.VisibleToPRIRETIA || sOverDrive3.MemoryClock.VisibleToPRIRETIA;
                        lbAgreement.Hide();
                    }
                    // The flag is cleared inside the try and again in the catch, so it is reset on
                    // both paths before any exception is rethrown.
                    bArrangeUI = false;
                }
            }
            catch (Exception ex)
            {
                // On any failure the form falls back to a "not available" state with every
                // interactive control hidden, then logs and rethrows.
                lbNotAvailable.Show();

                // Every interactive control is hidden so nothing can be changed against a snapshot
                // that could not be drawn.
                btnDiagnostic.Hide();
                btnAgree.Hide();
                lbUnlock.Hide();
                gbProcessStatus.Hide();
                gbMemoryStatus.Hide();
                gbOptions.Hide();
                // Cleared before the exception is passed on, so later notifications can redraw
                // again.
                bArrangeUI = false;

                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>
        /// Load the correct overdrive image 
        /// </summary>
        /// <param name="overdriveLevel_">overdrive level</param>
        /// <returns>overdrive image</returns>
        private Image LoadImages(int overdriveLevel_)
        { 
            // Level 0 and any value outside 1 to 11 keep this first image as the fallback.
            Image overdriveImage = this.stringHolder.pbOverdrive01.Image;
            switch (overdriveLevel_)
            {
                case 1:
                    overdriveImage = this.stringHolder.pbOverdrive02.Image;
                    break;
                case 2:
                    overdriveImage = this.stringHolder.pbOverdrive03.Image;
                    break;
                case 3:
                    overdriveImage = this.stringHolder.pbOverdrive04.Image;
                    break;
                case 4:
                    overdriveImage = this.stringHolder.pbOverdrive05.Image;
                    break;
                case 5:
                    overdriveImage = this.stringHolder.pbOverdrive06.Image;
                    break;
                case 6:
                    overdriveImage = this.stringHolder.pbOverdrive07.Image;
                    break;
                case 7:
                    overdriveImage = this.stringHolder.pbOverdrive08.Image;
                    break;
                case 8:
                    overdriveImage = this.stringHolder.pbOverdrive09.Image;
                    break;
                case 9:
                    overdriveImage = this.stringHolder.pbOverdrive10.Image;
                    break;
                case 10:
                    overdriveImage = this.stringHolder.pbOverdrive11.Image;
                    break;
                case 11:
                    overdriveImage = this.stringHolder.pbOverdrive12.Image;
                    break;
            }

            return overdriveImage;
        }

       /// <summary>If user use arrow keys to move trackbar slider.</summary>
       /// <remarks></remarks>
       private void trackbar_KeyUp(object sender, KeyEventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // Only these keys commit a pending slider change on release. PageUp and PageDown also
            // move a TrackBar but are not listed, so a move made with them stays pending until the
            // next listed key or mouse release.
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right || e.KeyCode == Keys.Down ||
                e.KeyCode == Keys.Left || e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                handleTrackBarMouseUpEvent();
            }
        }

        /// <summary>If user use arrow keys to move trackbar slider.</summary>
        /// <remarks></remarks>
        private void trackbar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            string pressedKey = e.KeyChar.ToString();
            // KeyChar holds a character, while Keys.X.ToString() produces an enum name such as
            // "Up". These are compared as strings.
            if (pressedKey == Keys.Up.ToString() || pressedKey == Keys.Right.ToString() || 
                pressedKey == Keys.Down.ToString() || pressedKey == Keys.Left.ToString() || 
                pressedKey == Keys.Home.ToString() || pressedKey == Keys.End.ToString())
            {
                // This call relabels the request the same way a drag does; the commit happens only
                // in handleTrackBarMouseUpEvent.
                handleTrackBarScrollEvent(sender);
            }
        }

        /// <summary>If user use the mouse to drag trackbar slider.</summary>
        /// <remarks></remarks>
        private void trackbar_Scroll(object sender, EventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // Both sliders share this handler; handleTrackBarScrollEvent tells them apart by
            // control name.
            handleTrackBarScrollEvent(sender);
        }

        private void handleTrackBarScrollEvent(object sender)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // Value changes made by ArrangeUI must not mark the slider as changed by the user.
            if (bArrangeUI) return;

            try
            {
                // The cast requires a TrackBar sender, and the switch matches the Name strings set
                // in InitializeComponent, so renaming a slider there also needs these case labels
                // changed.
                TrackBar tb = (TrackBar)sender;
                switch (tb.Name)
                {
                    case "tbCoreClock":
                        bCoreClockChanged = true;
                        // Same step-to-clock mapping as in ArrangeUI, run in reverse: MinLimit +
                        // Value * Step, clamped to MaxLimit. This only updates the label while
                        // dragging. The request itself is written on mouse or key release.
                        double result = (this.sOverDrive3.CoreClock.Control.MaxLimit > ((this.tbCoreClock.Value * this.sOverDrive3.CoreClock.Control.Step) + this.sOverDrive3.CoreClock.Control.MinLimit)) ? (this.tbCoreClock.Value * this.sOverDrive3.CoreClock.Control.Step) + this.sOverDrive3.CoreClock.Control.MinLimit : this.sOverDrive3.CoreClock.Control.MaxLimit;
                        // Example with MinLimit 30000, Step 500, MaxLimit 70050: Value 80 gives
                        // 70000, below the limit, and shows "700"; Value 81 gives 70500, which is
                        // clamped to 70050 and also shows "700" after half-to-even rounding. The
                        // suffix here is looked up by resource key instead of being read from
                        // stringHolder.
                        this.lbNumRequestCoreClock.Text = Math.Round((double)(result / 100.0)).ToString("000") + ResourceManager.GetLocalizedString(this, "lblstrMHz.Text");
                        break;
                    case "tbMemoryClock":
                        // The memory slider mirrors the core case with its own limits and step.
                        bMemClockChanged = true;
                        double result1 = (this.sOverDrive3.MemoryClock.Control.MaxLimit > ((this.tbMemoryClock.Value * this.sOverDrive3.MemoryClock.Control.Step) + this.sOverDrive3.MemoryClock.Control.MinLimit)) ? (this.tbMemoryClock.Value * this.sOverDrive3.MemoryClock.Control.Step) + this.sOverDrive3.MemoryClock.Control.MinLimit : this.sOverDrive3.MemoryClock.Control.MaxLimit;
                        this.lbNumRequestMemoryClock.Text = Math.Round((double)(result1 / 100.0)).ToString("000") + ResourceManager.GetLocalizedString(this, "lblstrMHz.Text");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>If user use the mouse to move trackbar slider to a specific position.</summary>
        /// <remarks></remarks>
        private void trackbar_MouseUp(object sender, MouseEventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // A release of any mouse button over either slider ends up here; nothing is written
            // unless a scroll set a changed flag first.
            handleTrackBarMouseUpEvent();
        }

        private void handleTrackBarMouseUpEvent()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // Releases that happen while ArrangeUI is running must not commit values that the
            // redraw itself set.
            if (bArrangeUI) return;

            try
            {
                // Dragging only sets the changed flags; the request is committed here on release.
                // Logon enable is cleared whenever a clock changes.
                if (bCoreClockChanged || bMemClockChanged)
                {
                    // The logon request is cleared in the same snapshot before Put, so a clock
                    // change and a cleared logon option are sent together.
                    if (sOverDrive3.EnableLogon.Control.Requested)
                    {
                        sOverDrive3.EnableLogon.Control.Requested = false; // can not be true for all Graphics Adapter
                    }

                    // If both flags are set, only the core clock is written on this release, and
                    // the memory flag stays set for the next one.
                    if (bCoreClockChanged)
                    {
                        // Uses the same MinLimit + Value * Step mapping, clamped to MaxLimit, as
                        // the drag label, so the committed value matches what the label showed.
                        sOverDrive3.CoreClock.Control.Requested 
                          = (sOverDrive3.CoreClock.Control.MaxLimit > (this.tbCoreClock.Value * sOverDrive3.CoreClock.Control.Step) + sOverDrive3.CoreClock.Control.MinLimit) ? (this.tbCoreClock.Value * sOverDrive3.CoreClock.Control.Step) + sOverDrive3.CoreClock.Control.MinLimit : sOverDrive3.CoreClock.Control.MaxLimit;
                        bCoreClockChanged = false;
                    }
                    else
                    {
                        sOverDrive3.MemoryClock.Control.Requested 
                        = (sOverDrive3.MemoryClock.Control.MaxLimit > (this.tbMemoryClock.Value * sOverDrive3.MemoryClock.Control.Step) + sOverDrive3.MemoryClock.Control.MinLimit) ? (this.tbMemoryClock.Value * sOverDrive3.MemoryClock.Control.Step) + sOverDrive3.MemoryClock.Control.MinLimit : sOverDrive3.MemoryClock.Control.MaxLimit;
                        bMemClockChanged = false;
                    }
                    // The whole snapshot is sent, including any other Requested values changed
                    // since the last Put.
                    sOverDrive3.IAspect.Put(sOverDrive3);
                }
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        /// <summary>If user uses the mouse to click a checkbox.</summary>
        /// <remarks></remarks>
        private void checkbox_Changed(object sender, EventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // Checked values set by ArrangeUI would otherwise be echoed straight back as new
            // requests.
            if (bArrangeUI) return;

            try
            {
                CheckBox cb = (CheckBox)sender;
                // Matched by the Name strings from InitializeComponent, so renamed checkboxes need
                // these cases updated.
                switch (cb.Name)
                {
                    case "cbEnable3DOnly":
                        sOverDrive3.Enable3D.Control.Requested = cb.Checked;
                        break;
                    case "cbEnableLogon":
                        sOverDrive3.EnableLogon.Control.Requested = cb.Checked;
                        break;
                    default:
                        break;
                }
                // Put runs after any CheckedChanged that passes the guard, and CheckedChanged
                // fires only when the Checked value actually changes.
                sOverDrive3.IAspect.Put(sOverDrive3);
            }
            catch (Exception ex)
            {
                LogMessages.ReportExceptionAndThrowException(ex);
            }
        }

        private void btnDiagnostic_Click(object sender, EventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // Set when the progress dialog ends with anything other than OK, or when the confirm
            // dialog after it returns Cancel; only then are the saved clocks written back and
            // applied.
            bool confirmed = false;
            // The requested clocks are captured before the dialog runs, so the test run cannot
            // overwrite them. They are written back and applied when the test is cancelled, or
            // when the user cancels the confirm dialog after a successful test.
            int coreClock = sOverDrive3.CoreClock.Control.Requested;
            int memClock = sOverDrive3.MemoryClock.Control.Requested;

            // launch OD3 progress dialog
            OverDrive3ProgressDlg progressDlg = new OverDrive3ProgressDlg(sOverDrive3, fileDXStressPath, FILEDXSTRESS);
            if (progressDlg != null)
            {
                // The host form is disabled while the modal dialogs run and re-enabled afterwards.
                // If ShowDialog throws, it stays disabled.
                DBUI.IDBForm.Form.Enabled = false;

                // An OK result leads to the confirm dialog; any other result falls through to the
                // restore path below.
                if (DialogResult.OK == progressDlg.ShowDialog(this))
                {
                    // launch OD3 confirm dialog
                    OverDrive3ConfirmDlg confirmDlg = new OverDrive3ConfirmDlg();
                    if (confirmDlg != null)
                    {
                        // An OK from the confirm dialog leaves the snapshot as the test left it,
                        // and nothing here calls Put or Apply on that path.
                        if (DialogResult.Cancel == confirmDlg.ShowDialog(this))
                        {
                            confirmed = true;
                        }
                    }
                }
                else
                {
                    confirmed = true;
                }
                // Runs after both dialogs on every path that returns normally, so the host is
                // usable again.
                DBUI.IDBForm.Form.Enabled = true;
            }

            if (confirmed)
            {
                // Restores the requests captured before the test, sends them with Put, then asks
                // the runtime aspect to apply them.
                sOverDrive3.CoreClock.Control.Requested = coreClock;
                sOverDrive3.MemoryClock.Control.Requested = memClock;
                sOverDrive3.IAspect.Put(sOverDrive3);
                iRTAspect.Apply(false, true);
            }
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // The same text comparison that ArrangeUI uses to choose the locked branch.
            DateTime datetime = DateTime.MinValue;
            // The warning is only offered while the agreement is still at its unset value.
            // Accepting the warning stores the current time as the unlock moment through
            // iRTAspect.
            if (datetime.ToString().Equals(sOverDrive3.MemoryClock.Control.UserAgreement))
            {
                // launch OD3 warning dialog
                OverDrive3WarningDlg warningDlg = new OverDrive3WarningDlg(sOverDrive3.Temperature.VisibleToPRIRETIA);
                if (warningDlg != null)
                {
                    // Only OK unlocks; closing the warning any other way leaves the agreement
                    // unset and the controls locked.
                    if (DialogResult.OK == warningDlg.ShowDialog(this))
                    {
                        // Nothing here redraws the form; the unlocked layout appears once a newer
                        // snapshot comes back through AspectValueChanges and Populate.
                        iRTAspect.Unlock(DateTime.Now);
                    }
                }
            }
        }
        #endregion

        #region Asynchronous Event Handling

        /// <summary>Responds to Aspect value changes</summary>
        /// <remarks></remarks>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA_)
        {
            // The cast is done before the disposed check, but both failures throw. Updates are
            // ignored unless the form is connected and showing.
            SAspect newSAspect = newSCCAA_ as SAspect;

            // Checked after the cast so that a late notification on a disposed form throws before
            // any redraw.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // Notifications received while the panel is hidden are dropped, not queued; the next
            // redraw waits for a notification that arrives after Show.
            if (showing)
            {
                Populate(newSAspect);
            }
        }

        #endregion

        #region Local Housekeeping

        /// <summary>Cleans up after use</summary>
        /// <remarks></remarks>
        private void CleanUp()
        {
            // References are cleared before disconnecting. The aspect is captured first, so the
            // handler can still be unsubscribed from it. Disconnection only happens if a
            // connection was made.
            Hide();

            // Dropping the snapshot makes the next Show wait for a fresh notification before
            // anything is drawn again.
            sOverDrive3 = null;

            IDBAspect thisIDBAspect = iDBAspect;
            iDBAspect = null;

            iRTAspect = null;

            // showing is true only while subscribed, so Hide(node) on a panel that never
            // connected, or a second CleanUp from Dispose, skips the disconnect.
            if (showing)
            {
                DBAspectDisconnect(thisIDBAspect);
            }
        }

        #endregion

        #region IDBForm interface

        /// <summary>Shows the form</summary>
        /// <remarks></remarks>
        internal void Show
        (
          IDBTreeNodeLeaf nodeToShow_
        )
        {
            // Called for each leaf the dashboard selects; the node's tree root supplies the
            // aspect.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (nodeToShow_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // The form must be hidden between two Show calls. A second connect without a
            // disconnect is reported as an error by DBAspectConnect.
            iDBAspect = nodeToShow_.Root.IDBAspect;
            // The runtime interface is taken from the aspect's current SAspect when the panel is
            // shown, not from later snapshots.
            iRTAspect = iDBAspect.SAspect.IAspect as IAspect_OverDrive3;
            Show();

            // Subscribing is the last step, so updates can reach Populate only after both aspect
            // fields are set.
            DBAspectConnect(iDBAspect);
        }

        /// <summary>Hides the form</summary>
        /// <remarks></remarks>
        internal void Hide
        (
          IDBTreeNodeLeaf nodeToHide_
        )
        {
            // Dispose also calls CleanUp, so a panel that is hidden and then disposed runs CleanUp
            // twice, and the second pass skips the disconnect because showing is already false.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (nodeToHide_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // Hiding clears the snapshot and both aspect references, so Show(node) must run again
            // before any handler can use them.
            CleanUp();
        }

        /// <summary>Sets the form back to initial state</summary>   
        /// <remarks></remarks>
        internal void SetDefaults()
        {
            // Works on the held snapshot, so it needs at least one notification after Show;
            // otherwise sOverDrive3 is still null.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            // Only settings the user may access are reset to their defaults. Settings with
            // Disabled privilege keep their current request.
            if (this.sOverDrive3.CoreClock.Usability.Accessible != Privilege.Nobody)
            {
                sOverDrive3.CoreClock.Control.Requested = sOverDrive3.CoreClock.Control.Default;
            }
            if (this.sOverDrive3.MemoryClock.Usability.Accessible != Privilege.Nobody)
            {
                sOverDrive3.MemoryClock.Control.Requested = sOverDrive3.MemoryClock.Control.Default;
            }
            if (this.sOverDrive3.EnableLogon.Usability.Accessible != Privilege.Nobody) 
            {
                sOverDrive3.EnableLogon.Control.Requested = sOverDrive3.EnableLogon.Control.Default;
            }
            if (this.sOverDrive3.Enable3D.Usability.Accessible != Privilege.Nobody)
            {
                sOverDrive3.Enable3D.Control.Requested = sOverDrive3.Enable3D.Control.Default;
            }
            // Sent through iRTAspect instead of the snapshot's own IAspect, and no redraw follows
            // here; the controls catch up on the next newer snapshot.
            iRTAspect.Put(sOverDrive3);
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            // Repeated Dispose calls do nothing after the first, because disposed is never
            // cleared.
            if (!disposed)
            {
                // The flag is set before cleanup so the disposed guards in the handlers stop
                // further work. base.Dispose runs even if cleanup throws.
                disposed = true;
                try
                {
                    // Managed cleanup runs only on an explicit Dispose; on the finalizer path only
                    // the base class runs.
                    if (isDisposing_)
                    {
                        // release managed resources here
                        // ie: perform Dispose() of inner components
                        CleanUp();
                        // components owns the two ImageLists created in InitializeComponent, so
                        // disposing it releases them.
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(isDisposing_);
                }
            } // if (!disposed_)
        }

        #region Class fields and DB aspect helpers

        /// <summary>Connect to DB aspect</summary>
        /// <remarks></remarks>
        private void DBAspectConnect(IDBAspect myIDBAspect_)
        {
            // Called only from Show(node), with the aspect just read from the node.
            if (myIDBAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // The showing flag tracks the single subscription. Connect and disconnect must
            // alternate, and a repeated call in either direction is reported as an error.
            if (!showing)
            {
                showing = true;
                // Adds the one stored delegate; the matching removal in DBAspectDisconnect uses
                // the same field.
                myIDBAspect_.ValueChanges += OverDrive3NotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>Disconnect DB aspect</summary>
        /// <remarks></remarks>
        private void DBAspectDisconnect(IDBAspect myIDBAspect_)
        {
            // Called only from CleanUp, with the aspect copied before the field was cleared.
            if (myIDBAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (showing)
            {
                showing = false;
                // Removes the same delegate instance added on connect, ending the
                // AspectValueChanges calls from this aspect.
                myIDBAspect_.ValueChanges -= OverDrive3NotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        #endregion

        #region Windows Form Designer generated code

        private System.Windows.Forms.GroupBox gbProcessStatus;
        private System.Windows.Forms.Label lbCurrentTemp;
        private System.Windows.Forms.Label lbNumTemp;
        private System.Windows.Forms.Label lbNumCoreClock;
        private System.Windows.Forms.Label lbNumMemoryClock;
        private System.Windows.Forms.GroupBox gbMemoryStatus;
        private System.Windows.Forms.PictureBox pbCurrentTemperature;
        private System.Windows.Forms.ImageList ilStatus;
        /// <summary>
        /// Container created first in InitializeComponent and passed to both ImageLists so they are
        /// disposed together in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnDiagnostic;
        private System.Windows.Forms.Label lbMaxCoreClock;
        private System.Windows.Forms.Label lbMinCoreClock;
        /// <summary>
        /// Its position is a step index from 0 up to the step count, not a clock value; ArrangeUI
        /// and the handlers convert using MinLimit and Step.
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
        /// <summary>
        /// Opens the warning dialog; it is not disabled in the locked branch, so it stays the way
        /// to unlock.
        /// </summary>
        private System.Windows.Forms.Button btnAgree;
        private System.Windows.Forms.Label lbNotAvailable;
        private System.Windows.Forms.Label lbAgreement;
        /// <summary>
        /// Holds the single image that ArrangeUI puts on btnAgree once the agreement is set.
        /// </summary>
        private System.Windows.Forms.ImageList ilUnlock;
        private System.Windows.Forms.Label lbUnlock;
        private System.Windows.Forms.CheckBox cbEnableLogon;
        private System.Windows.Forms.CheckBox cbEnable3DOnly;
        /// <summary>
        /// Shown when either option checkbox may be seen, and enabled only when neither clock has
        /// an unapplied request.
        /// </summary>
        private System.Windows.Forms.GroupBox gbOptions;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_OverDrive3Form));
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
            this.btnAgree = new System.Windows.Forms.Button();
            this.lbNotAvailable = new System.Windows.Forms.Label();
            this.lbAgreement = new System.Windows.Forms.Label();
            this.ilUnlock = new System.Windows.Forms.ImageList(this.components);
            this.lbUnlock = new System.Windows.Forms.Label();
            this.cbEnableLogon = new System.Windows.Forms.CheckBox();
            this.cbEnable3DOnly = new System.Windows.Forms.CheckBox();
            this.gbOptions = new System.Windows.Forms.GroupBox();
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
            resources.ApplyResources(this.lbNumRequestCoreClock, "lbNumRequestCoreClock");
            this.lbNumRequestCoreClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumRequestCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            resources.ApplyResources(this.lbNumCoreClock, "lbNumCoreClock");
            this.lbNumCoreClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            resources.ApplyResources(this.lbNumTemp, "lbNumTemp");
            this.lbNumTemp.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            resources.ApplyResources(this.lbNumRequestMemoryClock, "lbNumRequestMemoryClock");
            this.lbNumRequestMemoryClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumRequestMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            resources.ApplyResources(this.lbNumMemoryClock, "lbNumMemoryClock");
            this.lbNumMemoryClock.BackColor = System.Drawing.SystemColors.Window;
            this.lbNumMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            // cbEnableLogon
            // 
            resources.ApplyResources(this.cbEnableLogon, "cbEnableLogon");
            this.cbEnableLogon.Name = "cbEnableLogon";
            this.cbEnableLogon.CheckedChanged += new System.EventHandler(this.checkbox_Changed);
            // 
            // cbEnable3DOnly
            // 
            resources.ApplyResources(this.cbEnable3DOnly, "cbEnable3DOnly");
            this.cbEnable3DOnly.Name = "cbEnable3DOnly";
            this.cbEnable3DOnly.CheckedChanged += new System.EventHandler(this.checkbox_Changed);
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
            // DB_OverDrive3Form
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
            this.Name = "DB_OverDrive3Form";
            this.gbProcessStatus.ResumeLayout(false);
            this.gbProcessStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCoreClock)).EndInit();
            this.gbMemoryStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbMemoryClock)).EndInit();
            this.gbOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
