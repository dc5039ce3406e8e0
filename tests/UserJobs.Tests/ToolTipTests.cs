/*
 * Builds the wizard assembly's balloon tooltip type by reflection and checks that a tip set on a
 * button of a shown window reads back, first as text and then as an empty string.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace VELVIVEX.UserJobs.Tests
{
    public class ToolTipTests
    {
        [Fact]
        public void The_wizard_gives_a_button_of_a_shown_window_its_balloon_tooltip()
        {
            // WizardForm keeps one BallonToolTip of its own assembly and sets each button's tip once the window is shown.
            Type type = Type.GetType("VELVIVEX.CLI.Component.Wizard.BallonToolTip, CLI.Component.Wizard", true);
            // Passing true lets Activator use a non-public parameterless constructor.
            object tips = Activator.CreateInstance(type, true);
            using (Form form = new Form())
            using (Button next = new Button())
            {
                form.Controls.Add(next);
                form.Show();
                type.GetMethod("SetToolTip").Invoke(tips, new object[] { next, "lblNextBtnTT" });
                Assert.Equal("lblNextBtnTT", type.GetMethod("GetToolTip").Invoke(tips, new object[] { next }));
                // Setting an empty string must replace the earlier text rather than keep it.
                type.GetMethod("SetToolTip").Invoke(tips, new object[] { next, "" });
                Assert.Equal("", type.GetMethod("GetToolTip").Invoke(tips, new object[] { next }));
            }
        }
    }
}
