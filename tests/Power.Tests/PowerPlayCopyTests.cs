/*
 * Checks that a page taken from the PowerPlay3 or PowerPlay4 aspect through IAspect.Get is a
 * separate copy. Flipping the refresh-rate-reduction option on that page and calling Get again
 * returns the value from before, with nothing unapplied. The constructor points ACE_POWER_SUPPLY
 * at a folder under Host.DataHome holding one mains supply that is online, so the Runtime starts
 * plugged in. Each test sets Device.PowerPlay before it builds the Runtime, and Dispose sets it
 * back to Dppe.
 */
using System;
using System.IO;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared;
using VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.UserJobs.Tests;
using Xunit;
using PP3Options = VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared.FeatureOptions;
using PP4Options = VELVIVEX.CLI.Aspect.PowerPlay4.Graphics.Shared.FeatureOptions;

namespace VELVIVEX.Power.Tests
{
    /// <summary>
    /// A copy of the PowerPlay aspect that a page gets holds options of its own: an option it changes and never
    /// puts leaves the Runtime's aspect as it was.
    /// </summary>
    public class PowerPlayCopyTests : IDisposable
    {
        public PowerPlayCopyTests()
        {
            string supplies = Path.Combine(Host.DataHome, "power_supply");
            // The variable only names the folder, so the supply files written after it are still
            // found when the Runtime starts.
            Environment.SetEnvironmentVariable("ACE_POWER_SUPPLY", supplies);
            Directory.CreateDirectory(Path.Combine(supplies, "AC"));
            File.WriteAllText(Path.Combine(supplies, "AC", "type"), "Mains\n");
            File.WriteAllText(Path.Combine(supplies, "AC", "online"), "1\n");
        }

        public void Dispose()
        {
            // Puts the generation back to Dppe so the choice made by one test does not carry into
            // the next test's Runtime.
            Device.PowerPlay = PowerPlayGeneration.Dppe;
        }

        private static T Aspect<T>(InProcessRuntime runtime, string name) where T : SAspect
        {
            // Walks from the component to the Graphics caste, then adapter 0, then the named
            // aspect; the as-cast yields null when the aspect is missing or is of another type.
            return runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(name) as T;
        }

        [Fact]
        public void A_PowerPlay3_option_changed_on_a_copy_and_not_put_leaves_the_Runtime_s_option_as_it_was()
        {
            // Set before the Runtime is built because the card's generation decides which
            // PowerPlay aspect loads.
            Device.PowerPlay = PowerPlayGeneration.PowerPlay3;
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PowerPlay3", "CLI.Aspect.PowerPlay3.Graphics.Runtime"))
            {
                SPowerPlay3 page = Aspect<SPowerPlay3>(runtime, SPowerPlay3.AspectName).IAspect.Get() as SPowerPlay3;
                bool before = page.Options[(int)PP3Options.REFRESH_RATE_REDUCTION].OptionEnabled.Requested;
                // Flipping rather than setting a fixed value keeps the check valid whatever the
                // option starts as.
                page.Options[(int)PP3Options.REFRESH_RATE_REDUCTION].OptionEnabled.Requested = !before;
                // A second Get must still show the old value, because the change was never passed
                // to Put.
                SPowerPlay3 fresh = page.IAspect.Get() as SPowerPlay3;
                Assert.Equal(before, fresh.Options[(int)PP3Options.REFRESH_RATE_REDUCTION].OptionEnabled.Requested);
                // The fresh page also holds no pending request.
                Assert.False(fresh.UnApplied());
            }
        }

        [Fact]
        public void A_PowerPlay4_option_changed_on_a_copy_and_not_put_leaves_the_Runtime_s_option_as_it_was()
        {
            // The same check for PowerPlay4, whose option index comes from its own FeatureOptions
            // enum.
            Device.PowerPlay = PowerPlayGeneration.PowerPlay4;
            using (InProcessRuntime runtime = new InProcessRuntime("RT_PowerPlay4", "CLI.Aspect.PowerPlay4.Graphics.Runtime"))
            {
                SPowerPlay4 page = Aspect<SPowerPlay4>(runtime, SPowerPlay4.AspectName).IAspect.Get() as SPowerPlay4;
                bool before = page.Options[(int)PP4Options.REFRESH_RATE_REDUCTION].OptionEnabled.Requested;
                page.Options[(int)PP4Options.REFRESH_RATE_REDUCTION].OptionEnabled.Requested = !before;
                SPowerPlay4 fresh = page.IAspect.Get() as SPowerPlay4;
                Assert.Equal(before, fresh.Options[(int)PP4Options.REFRESH_RATE_REDUCTION].OptionEnabled.Requested);
                Assert.False(fresh.UnApplied());
            }
        }
    }
}
