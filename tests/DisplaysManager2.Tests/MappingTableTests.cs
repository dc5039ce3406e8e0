using System.Collections.Generic;
using SimulatedDevice;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.UserJobs.Tests;
using Xunit;
using static VELVIVEX.DisplaysManager2.Tests.DesktopMappingTests;

namespace VELVIVEX.DisplaysManager2.Tests
{
    /// <summary>
    /// The Displays Manager 2 context's jobs that read the Graphics caste's tables of the layouts one change away
    /// (AllPossibleMapping), over the Runtime in this process and the card with an adapter per desktop: the flat panel
    /// shows the first desktop, the CRT the second, the TV is free.
    /// </summary>
    public class MappingTableTests
    {
        private static DisplayInfo Display(IDisplayManagerCCAAContext context, int index)
        {
            return new List<DisplayInfo>(context.GetAllDisplays()).Find(d => d.DisplayIndex == index);
        }

        [Fact]
        public void The_free_TV_replaces_a_desktops_display_the_table_offers_once_each_and_shows_the_CRTs_desktop_until_the_revert()
        {
            // the CRT's desktop in a size the TV has (640x480)
            using (Desktops desktops = new Desktops(() => Device.FindDisplay(1).Current = Device.FindDisplay(1).Modes[0].Copy()))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                Assert.NotEmpty(((SGraphicsCaste)desktops.Runtime.Component.GetSCaste(SGraphicsCaste.CasteName)).AllPossibleMapping.PossibleMappingDataReplaceOne.Current);
                Assert.Equal(2, context.GetActiveAdaptersForGPU(Display(context, 0)).Count);
                List<DisplayInfo> candidates = context.GetReplaceCandidates(Display(context, 2));
                Assert.Equal(new[] { 0, 1 }, candidates.ConvertAll(d => d.DisplayIndex).ToArray());

                context.Replace(Display(context, 2), candidates[1]);

                Assert.Equal(new[] { 0, -1, 1 }, Shown());
                desktops.Revert();
                Assert.Equal(new[] { 0, 1, -1 }, Shown());
            }
        }

        [Fact]
        public void The_second_desktops_display_is_offered_for_disabling_and_the_primary_desktops_only_display_is_not()
        {
            using (Desktops desktops = new Desktops(() => { }))
            {
                List<SGraphicsAdapter> adapters;
                IDisplayManagerCCAAContext context = desktops.Context(out adapters);
                Assert.True(context.IsDisplayCandidateForDisable(Display(context, 1)));
                Assert.False(context.IsDisplayCandidateForDisable(Display(context, 0)));
            }
        }
    }
}
