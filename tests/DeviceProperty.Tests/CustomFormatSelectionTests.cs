/*
 * Builds the custom format selection dialog through its factories with a starting mode and a
 * minimum size. It presses the dialog's arrow and accept buttons through their OnClick handlers
 * and reads the format the dialog would hand back. Open stores the keep-aspect-ratio choice in the
 * dialog's settings before the factory builds the dialog. The validators accept every format, so
 * only the dialog's own steps and limits shape the result. The second factory, with its own
 * argument and format types, and the warning dialog's dismiss box are checked the same way.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using Xunit;

namespace VELVIVEX.DeviceProperty.Tests
{
    /// <summary>
    /// The custom format (resolution) selection dialog of the TV and component video pages, as its
    /// factory loads it.
    /// </summary>
    public class CustomFormatSelectionTests
    {
        /// <summary>The page's check of a format; these take every one.</summary>
        private sealed class Validator : ICustomFormatValidator
        {
            public bool IsCustomFormatValid(CustomModeInfo mode)
            {
                // Returning true means no format is ever turned down on the validator's account.
                return true;
            }
        }

        private static ICustomFormatSelectionDialog Open(Validator validator, bool keepAspectRatio)
        {
            CustomFormatSelectionDialogArgs args = new CustomFormatSelectionDialogArgs("CustomFormatSelectionTests");
            // The current mode is 1280x720 at 60 Hz, with a minimum size of 1024x576.
            args.CurrentMode = new ModeInfo { XRes = 1280, YRes = 720, RefreshRate = 60 };
            args.CurrentModeType = ModeType.m720p60;
            args.MinWidth = 1024;
            args.MinHeight = 576;
            args.iCustomFormatValidator = validator;
            // Written under the dialog's registry prefixes before the factory call, so the dialog
            // built next starts with this aspect ratio choice.
            LOG.Foundation.Private.Settings.WriteSetting(args.RegistryPrefixes, "MaintainAspectRatio", keepAspectRatio.ToString());
            return CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(args);
        }

        private static void Click(ICustomFormatSelectionDialog dialog, string button)
        {
            // Page.Raise calls the button's OnClick, as a user's click would.
            Page.Raise(Page.Find<Button>((Form)dialog, button), "OnClick", EventArgs.Empty);
        }

        [Fact]
        public void The_arrows_shrink_the_format_by_their_steps_and_Accept_gives_it_on_the_current_mode()
        {
            ICustomFormatSelectionDialog dialog = Open(new Validator(), false);
            using ((Form)dialog)
            {
                Click(dialog, "btnDecHoriz");
                Click(dialog, "btnDecHoriz");
                Click(dialog, "btnDecVert");
                // Each horizontal step takes 16, so 1280 − 2 × 16 = 1248; the vertical step takes
                // 4, giving 720 − 4 = 716.
                Assert.Equal("1248", Page.Find<TextBox>((Form)dialog, "tbWidth").Text);
                // Accept closes with OK, and the format keeps the mode it was cut from: base width
                // 1280 at 60 Hz.
                Click(dialog, "btnAccept");
                Assert.Equal(DialogResult.OK, ((Form)dialog).DialogResult);

                CustomModeInfo format = dialog.GetAcceptedCustomFormat();
                Assert.Equal(1248, format.ModeWidth);
                Assert.Equal(716, format.ModeHeight);
                Assert.Equal(1280, format.BaseModeWidth);
                Assert.Equal(60, format.RefreshRate);
            }
        }

        [Fact]
        public void With_the_aspect_ratio_kept_the_height_follows_the_width_and_the_format_stays_within_the_current_mode()
        {
            ICustomFormatSelectionDialog dialog = Open(new Validator(), true);
            using ((Form)dialog)
            {
                Click(dialog, "btnDecHoriz");
                // With the ratio kept, one horizontal step gives width 1264 and height 1264 × 720
                // / 1280 = 711.
                Assert.Equal(711, dialog.GetAcceptedCustomFormat().ModeHeight);
                Click(dialog, "btnIncHoriz");
                Click(dialog, "btnIncHoriz");
                // Two increases from 1264 reach 1280 and stop there, so the format never gets
                // wider than the current mode, and the height returns to 720.
                Assert.Equal(1280, dialog.GetAcceptedCustomFormat().ModeWidth);
                Assert.Equal(720, dialog.GetAcceptedCustomFormat().ModeHeight);
            }
        }

        /// <summary>The second-generation pages' check of a format; this one takes every one.</summary>
        private sealed class SharedValidator : CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ICustomFormatValidator
        {
            public bool IsCustomFormatValid(CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomModeInfo mode)
            {
                return true;
            }
        }

        [Fact]
        public void The_Dashboard_Shared_factory_hands_out_the_same_dialog_in_its_own_form()
        {
            var args = new CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomFormatSelectionDialogArgs("CustomFormatSelectionTests");
            args.CurrentMode = new ModeInfo { XRes = 1920, YRes = 1080, RefreshRate = 30 };
            args.MinWidth = 1728;
            args.MinHeight = 972;
            args.iCustomFormatValidator = new SharedValidator();
            var dialog = CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(args);
            using ((Form)dialog)
            {
                Page.Raise(Page.Find<Button>((Form)dialog, "btnDecVert"), "OnClick", EventArgs.Empty);
                // Here the sizes are unsigned; one vertical step takes 1080 to 1076, and the base
                // width stays 1920.
                Assert.Equal(1076u, dialog.GetAcceptedCustomFormat().ModeHeight);
                Assert.Equal(1920u, dialog.GetAcceptedCustomFormat().BaseModeWidth);
            }
        }

        [Fact]
        public void The_warning_dialog_tells_whether_it_is_not_to_be_shown_again()
        {
            ICustomFormatSelectionWarningDialog warning = CustomFormatSelectionDialogFactory.NewICustomFormatSelectionWarningDialog();
            using ((Form)warning)
            {
                // HideMessage follows the dismiss box: false until the box is checked.
                Assert.False(warning.HideMessage);
                Page.Find<CheckBox>((Form)warning, "chbDismiss").Checked = true;
                Assert.True(warning.HideMessage);
            }
        }
    }
}
