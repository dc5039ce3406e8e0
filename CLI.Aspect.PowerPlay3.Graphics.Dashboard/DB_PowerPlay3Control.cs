/*
 * Shows one PowerPlay3Form inside the dashboard panel for the PowerPlay3 tree leaf. The form is
 * static, so every controller shares it. It is created on the first Show, added to that
 * controller's draw area and reskinned. Show, Hide and SetDefaults pass through to the form, and
 * Hide and SetDefaults do nothing before the first Show. Cleanup_DB disposes the form, so the next
 * Show builds a new one.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Dashboard
{
    using Component.Dashboard.Shared;
    using Component.Dashboard.Shared.Private;
    using Foundation;
    using LOG.Foundation;
    using LOG.Foundation.Private;
    using Caste.Graphics.Shared;
    using Shared;

    internal sealed class DB_PowerPlay3Control : DBControls
    {

        internal DB_PowerPlay3Control(string name, StringHolder stringHolder, Panel drawArea)
            : base(name)
        {
            if (stringHolder == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder_");
            }

            if (drawArea == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("drawArea_");
            }

            StringHolder_ = stringHolder;

            DrawArea_ = drawArea;
        }

        /// <summary>
        /// The shared form is left alone here, because other controllers may still use it.
        /// </summary>
        internal void Destroy_DB()
        {
        }

        internal static void Cleanup_DB()
        {
            if (MainForm_ != null)
            {
                MainForm_.Dispose();

                MainForm_ = null;
            }
        }

        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // The form is built only once. Later controllers reuse it and do not add it to their
            // own draw area, so it stays in the panel of the first controller that showed it.
            if (MainForm_ == null)
            {
                MainForm_ = new PowerPlay3Form(StringHolder_);

                DrawArea_.Controls.Add(MainForm_);

                IDBForm dbForm = DBUI.IDBForm;

                if (dbForm != null)
                {
                    dbForm.ReSkinPictureBox(MainForm_.pbPowerSource);
                    dbForm.ReSkinPictureBox(MainForm_.pbPluggedIn);
                    dbForm.ReSkinPictureBox(MainForm_.pbHighBattery);
                    dbForm.ReSkinPictureBox(MainForm_.pbLowBattery);
                }
            }

            MainForm_.Show(nodeToShow);

            string[] path = { "" };
            bool disableNotification = false;

            // The setting is read from a path with a single empty segment. When
            // DisableNotification is on and the form has not yet refreshed, the aspect is asked
            // for one refresh.
            disableNotification = Services.TRUE(Settings.ReadSetting(path, "DisableNotification"));

            if (disableNotification && !MainForm_.Refreshed)
            {
                // If the aspect does not implement IPowerPlay3Aspect, no refresh is requested and
                // Refreshed stays false, so the next Show tries again.
                var powerplay = nodeToShow.Root.IDBAspect.SAspect.IAspect as IPowerPlay3Aspect;

                if (powerplay != null)
                {
                    powerplay.RequestRefresh();

                    // The flag lives on the form, so a new form created after Cleanup_DB requests
                    // a refresh again.
                    MainForm_.Refreshed = true;
                }
            }
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (MainForm_ != null)
            {
                MainForm_.Hide(nodeToHide);
            }
        }

        public override void SetDefaults(IDBTreeNodeLeaf node)
        {
            if (node == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("node_");
            }

            if (MainForm_ != null)
            {
                MainForm_.SetDefaults();
            }
        }

        private readonly Panel DrawArea_;

        private readonly StringHolder StringHolder_;

        /// <summary>
        /// Static, so one form is shared by every controller and survives Destroy_DB until
        /// Cleanup_DB.
        /// </summary>
        private static PowerPlay3Form MainForm_;
    }
}
