/*
 * Tests two parts of the Eeu component. SingleTaskWizard's private static ProcessArguments is
 * reached by reflection, and its boolean result is packed with its three out values into one array
 * for comparison. The Eeu tests cover which requests an instance accepts, and how Run treats a
 * message already marked as dismissed in the EEU settings.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using VELVIVEX.CLI.Component.Eeu;
using VELVIVEX.LOG.Foundation;
using Xunit;

namespace VELVIVEX.Components2.Tests
{
    public class SingleTaskWizardTests
    {
        /// <summary>
        /// Runs once, before any test of the class, and points XDG_DATA_HOME for this process at a
        /// new empty temp folder.
        /// </summary>
        static SingleTaskWizardTests()
        {
            string home = Path.Combine(Path.GetTempPath(), "Components2.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        }

        private static object[] Process(params string[] args)
        {
            MethodInfo process = typeof(VELVIVEX.CLI.Component.SingleTaskWizard.SingleTaskWizard).GetMethod("ProcessArguments", BindingFlags.Static | BindingFlags.NonPublic);
            // The three nulls fill the out slots; Invoke writes the out values back into this
            // array, which is why call[1] to call[3] are read after it.
            object[] call = new object[] { args, null, null, null };
            bool found = (bool)process.Invoke(null, call);
            return new object[] { found, call[1], call[2], call[3] };
        }

        [Fact]
        public void Task_selection_arguments_pick_caste_adapter_and_aspect_by_key_with_the_value_after_the_first_equals()
        {
            // Surrounding spaces are trimmed and only the first '=' splits key from value, so
            // "AspectName=MMVideo=x" yields "MMVideo=x". A key with nothing after it still counts
            // as found, with an empty value.
            Assert.Equal(new object[] { true, "Graphics", "1", "MMVideo=x" },
                Process(" CasteName=Graphics ", "AdapterName=1", "AspectName=MMVideo=x"));
            Assert.Equal(new object[] { true, "", "", "" }, Process("AspectName="));
            // An argument with no '=' matches no key, and a null array is refused. Outputs that
            // were never set come back as empty strings, not null.
            Assert.Equal(new object[] { false, "", "", "" }, Process("AdapterName"));
            Assert.Equal(new object[] { false, "", "", "" }, Process(null));
        }

        [Fact]
        public void An_argument_with_several_keys_goes_to_the_first_checked_and_later_arguments_overwrite()
        {
            // CasteName is checked before AdapterName and AspectName
            Assert.Equal(new object[] { true, "a;AdapterName=b", "", "" }, Process("CasteName=a;AdapterName=b"));
            // The same key given twice keeps the later value, "b".
            Assert.Equal(new object[] { true, "", "", "b" }, Process("AspectName=a", "AspectName=b"));
        }
    }

    public class EeuTests
    {
        private static readonly string[] EEU = { "EEU" };

        [Fact]
        public void A_request_is_queued_once_per_message_and_not_after_exit()
        {
            // The constructor's "ace3" makes "ACE3" refused, so names compare without case. An
            // empty array is refused. Two ace23 requests that differ in later elements are both
            // accepted. After PleaseExit, nothing is accepted.
            Eeu eeu = new Eeu(new[] { "ace3" }, new AutoResetEvent(false));
            Assert.False(eeu.AddRequest(new[] { "ACE3" }));
            Assert.False(eeu.AddRequest(new string[0]));
            Assert.True(eeu.AddRequest(new[] { "ace23", "0", "1" }));
            Assert.True(eeu.AddRequest(new[] { "ace23", "1", "1" }));
            eeu.PleaseExit();
            Assert.False(eeu.AddRequest(new[] { "ace11" }));
        }

        [Fact]
        public void A_dismissed_warning_is_consumed_without_a_window()
        {
            string message = "acetest" + Guid.NewGuid().ToString("N").Substring(0, 6);
            // Marks the message as dismissed before the instance sees it; the finally block clears
            // the mark whatever the outcome.
            VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(EEU, message, true);
            try
            {
                // The upper-cased name still matches the lower-case dismissed entry. Run returns
                // false because the message is handled without showing anything.
                Eeu eeu = new Eeu(new[] { message.ToUpperInvariant() }, new AutoResetEvent(false));
                Assert.False(eeu.Run());
                // the handled message stays known to this instance
                Assert.False(eeu.AddRequest(new[] { message }));
            }
            finally
            {
                VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(EEU, message, false);
            }
        }
    }
}
