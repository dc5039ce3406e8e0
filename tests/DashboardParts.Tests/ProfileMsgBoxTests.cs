/*
 * Opens the profile manager's internal Yes/No box once for each message option and checks that
 * each option fills its own caption and message labels. The option enum and the form are reached
 * by reflection because both are non-public.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace VELVIVEX.DashboardParts.Tests
{
    /// <summary>
    /// The profile manager's Yes/No message box (internal to CLI.Component.Dashboard.ProfileManager).
    /// </summary>
    public class ProfileMsgBoxTests
    {
        [Theory]
        [InlineData("ProfileWarning", "lblProfileCaption", "lblProfileWarning")]
        [InlineData("ProfileNameWarning", "lblProfileNameCaption", "lblProfileNameWarning")]
        [InlineData("ProfileHotKeyWarning", "lblProfileHotKeyCaption", "lblProfileHotKeyWarning")]
        [InlineData("ProfileActivationWarning", "lblProfileActivationCaption", "lblProfileActivationWarning")]
        [InlineData("ProfileCloseWarning", "lblProfileCloseCaption", "lblProfileCloseWarning")]
        [InlineData("ProfileDeleteWarning", "lblProfileDeleteCaption", "lblProfileDeleteWarning")]
        public void Each_warning_shows_its_own_caption_and_message(string option, string caption, string warning)
        {
            Type type = Type.GetType("VELVIVEX.CLI.Component.Dashboard.ProfileManager.ProfileMsgBox, CLI.Component.Dashboard.ProfileManager", true);
            // MessageOption is a nested non-public enum, so the lookup needs
            // BindingFlags.NonPublic; Enum.Parse turns the option's name into its value.
            object value = Enum.Parse(type.GetNestedType("MessageOption", BindingFlags.NonPublic), option);
            Host.OnUi(() =>
            {
                // Calls the non-public constructor that takes the option; the using closes the box
                // after the checks.
                using (Form box = (Form)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { value }, null))
                {
                    // In this setup a label's text is its field name plus ".Text", so this proves
                    // the caption label for this option was the one filled.
                    Assert.Equal(caption + ".Text", Host.Field<Label>(box, caption).Text);
                    // The window title must copy the caption label's text.
                    Assert.Equal(Host.Field<Label>(box, caption).Text, box.Text);
                    Assert.Equal(Host.Field<Label>(box, warning).Text, Host.Field<Label>(box, "lblMsg").Text);
                }
                // Host.OnUi takes a function with a result, so the check returns a placeholder
                // value.
                return true;
            });
        }
    }
}
