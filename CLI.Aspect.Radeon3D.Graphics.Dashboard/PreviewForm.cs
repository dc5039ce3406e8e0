/*
 * Shows one 3D setting of an SRadeon3D as a slider with a matching picture and level label, and
 * writes the chosen level back to the aspect. The host picks the setting through the *Visible
 * setters, which choose a View and call Arrange. Arrange turns the current Requested value into a
 * slider index, and ShowLevel turns that index into a label and a resource image. Dragging only
 * refreshes the picture; Put writes the level when the mouse or key is released. Between Show and
 * Hide the form listens for aspect changes and rearranges on the control's thread with the new
 * snapshot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// The 3D page of an advanced user (DB_PreviewController): the setting of the tree page shown (the
    /// standard 3D preference, anti-aliasing, anisotropic filtering or mipmap detail) on one slider, and a
    /// picture of what it looks like (PreviewImages). The level names it shares with the page without
    /// preview, which loads them.
    /// </summary>
    internal sealed class PreviewForm : UserControl, IDBPageForm
    {
        internal static readonly string AASuffix = DB_Radeon3D.AASuffix;
        internal static readonly string EQAASuffix = DB_Radeon3D.EQAASuffix;
        internal static string[] strPerformanceLevel = new string[4];
        internal static string[] strTFQLevel = new string[3];
        internal static string[] strAASettingsType = new string[3];

        private enum View { None, ST, AA, AF, TL }

        /// <summary>
        /// Indexed by the level value itself, not by slider position: the View.ST levels run 1 to
        /// 5, so the null at index 0 keeps "CCCPrev_ST_OP" at index 1.
        /// </summary>
        private static readonly string[] MainImages = { null, "CCCPrev_ST_OP", "CCCPrev_ST_HP", "CCCPrev_ST_BAL", "CCCPrev_ST_HQ", "CCCPrev_ST_OQ" };
        /// <summary>
        /// Indexed by the View.TL level value 0 to 3, the same range Requested produces from 3
        /// minus the control value.
        /// </summary>
        private static readonly string[] MipmapImages = { "CCCPrev_MIP_LOD_HP", "CCCPrev_MIP_LOD_P", "CCCPrev_MIP_LOD_Q", "CCCPrev_MIP_LOD_HQ" };

        private readonly DB_PreviewController controller;
        private readonly PictureBox preview = new PictureBox();
        private readonly TrackBar slider = new TrackBar();
        private readonly Label level = new Label();
        private readonly NotifyCCAA aspectValueChanges;
        private SRadeon3D sRadeon3D;
        /// <summary>
        /// Stays None until a *Visible setter shows a view. While it is None, Arrange does nothing
        /// and Levels is empty, so ShowLevel and Put return early.
        /// </summary>
        private View view = View.None;
        /// <summary>
        /// True only while Arrange reassigns the slider range and position; Put returns at once
        /// while it is set.
        /// </summary>
        private bool arranging;

        internal PreviewForm(DB_PreviewController controller, DBPageWinformHostViewModel viewModel)
        {
            this.controller = controller;
            // Held in a field so that Show, Hide and Dispose all add and remove this one delegate
            // instance.
            this.aspectValueChanges = new NotifyCCAA(AspectValueChanges);
            Dock = DockStyle.Fill;
            preview.SizeMode = PictureBoxSizeMode.Zoom;
            preview.SetBounds(10, 10, 256, 192);
            slider.SetBounds(10, 210, 256, 45);
            // One level per PageUp, PageDown or click on the track, since every tick is one entry
            // of the level list.
            slider.LargeChange = 1;
            // Writing happens on release, so a drag across several levels puts only the level it
            // ends on; Scroll below only refreshes the label and picture during the drag.
            slider.MouseUp += delegate { Put(); };
            slider.KeyUp += delegate { Put(); };
            slider.Scroll += delegate { ShowLevel(); };
            level.SetBounds(10, 260, 256, 20);
            Controls.AddRange(new Control[] { preview, slider, level });
        }

        /// <summary>
        /// Showing a view switches the slider to it at once; hiding it clears the view only if it
        /// is the current one.
        /// </summary>
        internal bool STVisible { set { SetView(View.ST, value); } }
        internal bool AAVisible { set { SetView(View.AA, value); } }
        internal bool AFVisible { set { SetView(View.AF, value); } }
        internal bool TLVisible { set { SetView(View.TL, value); } }

        /// <summary>
        /// The filter, temporal and morphological anti-aliasing, adaptive anti-aliasing and the
        /// anti-aliasing mode show with the anti-aliasing level; their own settings are on the page
        /// without preview.
        /// </summary>
        internal bool AAFVisible { set { } }
        internal bool TAAVisible { set { } }
        internal bool MLFVisible { set { } }
        /// <summary>
        /// This and AAModeVisible both select View.AA, so showing either brings up the same slider,
        /// and hiding either clears it when View.AA is current.
        /// </summary>
        internal bool AAAVisible { set { SetView(View.AA, value); } }
        internal bool AAModeVisible { set { SetView(View.AA, value); } }

        /// <summary>
        /// Hiding resets view to None but leaves the slider as it was. Example: AFVisible = false
        /// while View.AA is shown changes nothing.
        /// </summary>
        private void SetView(View shown, bool visible)
        {
            if (visible)
            {
                view = shown;
                Arrange();
            }
            else if (view == shown)
            {
                view = View.None;
            }
        }

        public void Show(IDBTreePage pageToShow)
        {
            // Takes whatever aspect value the controller holds now. If it is not an SRadeon3D, the
            // field becomes null and Arrange, SetDefaults, ShowDefault and Put do nothing.
            sRadeon3D = controller.InterfaceDBAspect.SAspect as SRadeon3D;
            // Removing before adding keeps a single subscription when Show runs twice without Hide
            // in between, so each notice is handled once.
            controller.InterfaceDBAspect.ValueChanges -= aspectValueChanges;
            controller.InterfaceDBAspect.ValueChanges += aspectValueChanges;
            base.Show();
            Arrange();
        }

        public void Hide(IDBTreePage pageToHide)
        {
            // No notices arrive while hidden; the next Show reads a fresh snapshot instead.
            controller.InterfaceDBAspect.ValueChanges -= aspectValueChanges;
            base.Hide();
        }

        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Hide(pageToHide);
        }

        public void SetDefaults()
        {
            if (sRadeon3D != null)
            {
                // Only the Main control is reset; other features keep their Requested values, but
                // Put sends the whole snapshot.
                sRadeon3D.Main.Control.Requested = sRadeon3D.Main.Control.Default;
                sRadeon3D.IAspect.Put(sRadeon3D);
            }
        }

        public bool ShowDefault()
        {
            // False when there is no snapshot.
            return sRadeon3D != null && !sRadeon3D.Main.Control.AtDefault();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler so the aspect's event no longer refers to a disposed
                // control.
                controller.InterfaceDBAspect.ValueChanges -= aspectValueChanges;
            }
            base.Dispose(disposing);
        }

        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SRadeon3D changed = newSCCAA as SRadeon3D;
            // BeginInvoke needs a window handle. A notice that comes before the handle exists is
            // dropped, and the value is read at the next Show.
            if (changed != null && IsHandleCreated)
            {
                // The swap of the snapshot and the Arrange are posted to the control's thread, so
                // the slider and the field are changed only there.
                BeginInvoke((MethodInvoker)delegate { sRadeon3D = changed; Arrange(); });
            }
        }

        /// <summary>
        /// The levels of the view, from the lowest to the highest quality.
        /// </summary>
        private List<int> Levels()
        {
            switch (view)
            {
                case View.ST: return new List<int> { 1, 2, 3, 4, 5 };
                case View.AA: return new List<int>(sRadeon3D.AA.AASet.Current.aaSet);
                case View.AF: return new List<int>(sRadeon3D.AF.Samples.Set);
                case View.TL: return new List<int> { 0, 1, 2, 3 };
                default: return new List<int>();
            }
        }

        private int Requested()
        {
            switch (view)
            {
                case View.ST: return (int)sRadeon3D.Main.Control.Requested;
                // When the control is not On, the level is 0. Example: App with 4 samples gives 0,
                // and On with 4 samples gives 4.
                case View.AA: return sRadeon3D.AA.Control.Requested == OAO.On ? sRadeon3D.AA.Samples.Requested : 0;
                case View.AF: return sRadeon3D.AF.Samples.Requested;
                // Reverses the order: a control value of 0 gives level 3 and 3 gives level 0. Put
                // applies the same 3 - x, so the two round-trip.
                case View.TL: return 3 - (int)sRadeon3D.TL.Control.Requested;
                default: return 0;
            }
        }

        private void Arrange()
        {
            if (sRadeon3D == null || view == View.None)
            {
                return;
            }
            arranging = true;
            List<int> levels = Levels();
            slider.Minimum = 0;
            // With an empty list the maximum stays 0 instead of -1. The range is set before Value,
            // so the index assigned next always falls inside it.
            slider.Maximum = Math.Max(0, levels.Count - 1);
            // IndexOf gives -1 when the requested value is not in the list, for example 0 from a
            // control that is not On with a set lacking 0. Max then puts the slider on the first
            // level.
            slider.Value = Math.Max(0, levels.IndexOf(Requested()));
            arranging = false;
            // Called after arranging is cleared, so the label and picture follow the new position.
            ShowLevel();
        }

        /// <summary>
        /// The name and the picture of the level the slider is at.
        /// </summary>
        private void ShowLevel()
        {
            List<int> levels = Levels();
            if (levels.Count == 0)
            {
                return;
            }
            int value = levels[slider.Value];
            string image = null;
            switch (view)
            {
                case View.ST:
                    image = MainImages[value];
                    level.Text = ((COPBQO)value).ToString();
                    break;
                case View.AA:
                    // Example: value 4 gives image "CCCPrev_AA_4X" and label "4" followed by
                    // AASuffix; value 0 gives "CCCPrev_AA_OFF".
                    image = value == 0 ? "CCCPrev_AA_OFF" : "CCCPrev_AA_" + value + "X";
                    level.Text = value + AASuffix;
                    break;
                case View.AF:
                    image = value == 0 ? "CCCPrev_AF_OFF" : "CCCPrev_AF_" + value + "X";
                    // Example: value 8 gives "CCCPrev_AF_8X" and label "8X".
                    level.Text = value + "X";
                    break;
                case View.TL:
                    image = MipmapImages[value];
                    level.Text = strPerformanceLevel[value];
                    break;
            }
            // A name with no resource makes GetObject return null, and the picture box then shows
            // nothing.
            preview.Image = PreviewImages.ResourceManager.GetObject(image, PreviewImages.Culture) as Image;
        }

        /// <summary>
        /// Requests the level the slider was let go at and puts the aspect.
        /// </summary>
        private void Put()
        {
            List<int> levels = Levels();
            if (arranging || sRadeon3D == null || levels.Count == 0)
            {
                return;
            }
            int value = levels[slider.Value];
            switch (view)
            {
                case View.ST:
                    sRadeon3D.Main.Control.Requested = (COPBQO)value;
                    break;
                case View.AA:
                    // Level 0 switches the control to App rather than writing On with zero
                    // samples; Requested reads App back as level 0.
                    sRadeon3D.AA.Control.Requested = value == 0 ? OAO.App : OAO.On;
                    sRadeon3D.AA.Samples.Requested = value;
                    break;
                case View.AF:
                    sRadeon3D.AF.Samples.Requested = value;
                    break;
                case View.TL:
                    // Inverse of Requested: slider level 1 writes control value 2.
                    sRadeon3D.TL.Control.Requested = (HQPH)(3 - value);
                    break;
            }
            // Sends the whole snapshot, including any other feature changes already made to it.
            sRadeon3D.IAspect.Put(sRadeon3D);
        }
    }
}
