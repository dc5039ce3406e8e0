using System.Collections.Generic;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared;
using Xunit;

namespace VELVIVEX.MultiGPU.Tests
{
    public class CrossFireTests : IClassFixture<InProcessRuntime>
    {
        private readonly InProcessRuntime Runtime;

        public CrossFireTests(InProcessRuntime runtime)
        {
            Runtime = runtime;
            Device.SetCrossFire(new List<int>());
        }

        private SMultiVPU2 MultiVPU2
        {
            get { return Runtime.Aspect(SMultiVPU2.AspectName) as SMultiVPU2; }
        }

        [Fact]
        public void Enabling_CrossFire_with_a_slave_GPU_switches_the_set_on_and_reads_back_then_off_again()
        {
            SMultiVPU2 s = MultiVPU2;
            Assert.NotNull(s);
            Assert.Equal(new[] { 1, 2, 3 }, System.Array.ConvertAll(s.SlavesList, slave => slave.SlaveAdapterIndex));
            s.MultiVPU2.Control.Requested = new MultiVPU2Info(true, 2);
            Runtime.Apply(s);
            Assert.Equal(new List<int> { 2 }, Device.CrossFireSlaves);
            Assert.Equal(new MultiVPU2Info(true, 2), MultiVPU2.MultiVPU2.Control.Current);

            s = MultiVPU2;
            s.MultiVPU2.Control.Requested = new MultiVPU2Info(false, 2);
            Runtime.Apply(s);
            Assert.Empty(Device.CrossFireSlaves);
            Assert.False(MultiVPU2.MultiVPU2.Control.Current.Status);
        }
    }
}
