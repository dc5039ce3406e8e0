using VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared;
using VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared;
using Xunit;

namespace VELVIVEX.MultiGPU.Tests
{
    public class QuadAndWorkstationMendTests : IClassFixture<QuadRuntime>
    {
        private readonly InProcessRuntime Runtime;

        public QuadAndWorkstationMendTests(QuadRuntime runtime)
        {
            Runtime = runtime;
        }

        [Fact]
        public void The_workstation_profile_list_written_as_text_reads_back_the_same()
        {
            SWorkstationConfig s = Runtime.Aspect(SWorkstationConfig.AspectName) as SWorkstationConfig;
            WorkStationProfile before = new WorkStationProfile(s.WorkstationProfiles.Control.Requested);
            Assert.True(before.ProfileList.Count > 1);

            s.WorkstationProfiles.Control.SetRequestedValue(s.WorkstationProfiles.Control.GetRequestedValue());

            WorkStationProfile after = s.WorkstationProfiles.Control.Requested;
            Assert.Equal(before.ProfileList.Count, after.ProfileList.Count);
            Assert.True(before.Equals(after));
        }

        [Fact]
        public void The_quad_GPU_combinations_written_as_text_read_back_equal()
        {
            SQuad s = Runtime.Aspect(SQuad.AspectName) as SQuad;
            SlaveAdapterComboListStruct combos = s.MultiVPU4.PossibleSlaveListList.Current;
            Assert.Equal(3, combos.SlaveAdapterCombo.Count);

            SlaveAdapterComboListStruct read;
            Assert.True(Value_SlaveAdapterComboListStruct.TryParse(combos.ToString(), out read));

            Assert.Equal(3, read.SlaveAdapterCombo.Count);
            Assert.True(read.Equals(combos));
        }
    }
}
