/*
 * Runs the static Settings store under concurrent use. A background thread keeps reading an
 * unrelated key at the same location. Meanwhile the test thread writes, reads back, deletes and
 * rereads another key 300 times. A wrong value, a leftover value or an exception would show
 * interference between the threads.
 */
using System.Threading;
using VELVIVEX.LOG.Foundation.Private;
using Xunit;

namespace VELVIVEX.Trunk.Tests
{
    /// <summary>The user's settings, which the Runtime's threads read while another writes them.</summary>
    public class SettingsTests
    {
        [Fact]
        public void A_setting_reads_back_what_was_written_and_deleted_while_another_thread_reads_its_key()
        {
            string[] location = { "Tests", "Settings" };
            bool stop = false;
            // Volatile.Read makes the loop see the final Volatile.Write instead of a cached false.
            Thread reader = new Thread(() => { while (!Volatile.Read(ref stop)) { Settings.ReadSetting(location, "Other"); } });
            reader.Start();
            try
            {
                for (int i = 0; i < 300; i++)
                {
                    Settings.WriteSetting(location, "Value", i.ToString());
                    Assert.Equal(i.ToString(), Settings.ReadSetting(location, "Value"));
                    Settings.DeleteSetting(location, "Value");
                    // A deleted key reads back as null.
                    Assert.Null(Settings.ReadSetting(location, "Value"));
                }
            }
            finally
            {
                // Stopping and joining in finally keeps the reader thread from outliving a failed
                // assert.
                Volatile.Write(ref stop, true);
                reader.Join();
            }
        }
    }
}
