/*
 * Round-trip tests for two settings types: each list is written with ToString, parsed back with
 * TryParse, and must compare equal to the original.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using Xunit;

namespace VELVIVEX.DeviceProperty.Tests
{
    /// <summary>
    /// Values as their text form carries them: a setting's requested value is written as ToString gives
    /// it and read back through TryParse (Writeable.SetRequestedValue).
    /// </summary>
    public sealed class PropertyTextTests
    {
        /// <summary>
        /// One custom mode is enough to check that the text carries every constructor argument,
        /// including the scan type, timing standard and both polarities.
        /// </summary>
        [Fact]
        public void CustomResolutionListReadsBackItsOwnText()
        {
            CustomResolutionList list = new CustomResolutionList();
            list.DisplayCustomModes.Add(new DisplayCustomMode(1280, 720, 640, 1920, MODESCANTYPE.INTERLACED, 60, 50, 75,
                TIMINGSTANDARD.CVT, 0, 1650, 1280, 110, 40, POLARITY.NEGATIVE, 750, 720, 5, 5, POLARITY.POSITIVE,
                74250, 25000, 165000, MODESTATE.NEW));
            CustomResolutionList read;
            // TryParse is called on the instance here, while the sibling list below uses a static
            // TryParse.
            Assert.True(list.TryParse(list.ToString(), out read));
            Assert.True(list.Equals(read));
        }

        /// <summary>
        /// Two siblings with different split types check that the text keeps the entries' order and
        /// each entry's own type.
        /// </summary>
        [Fact]
        public void SplitDisplaySiblingListReadsBackItsOwnText()
        {
            SplitDisplaySiblingListStruct list = new SplitDisplaySiblingListStruct();
            list.SplitDisplaySiblingList.Add(new SplitDisplaySiblingStruct(0, 1, SplitDisplayType.Stretched));
            list.SplitDisplaySiblingList.Add(new SplitDisplaySiblingStruct(1, 2, SplitDisplayType.Cloned));
            SplitDisplaySiblingListStruct read;
            Assert.True(SplitDisplaySiblingListStruct.TryParse(list.ToString(), out read));
            Assert.True(list.Equals(read));
        }
    }
}
