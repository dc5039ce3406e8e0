/*
 * Exercises Graphics caste model types directly, without a Runtime. The tests cover a requested
 * display-group grid set on a RuntimeAdapter control, a MapInfo display list, the SLSMapInfo copy
 * constructor with only the grid or only the modes filled, and a DPMST topology list round trip
 * through ToString and TryParse.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using Xunit;

namespace Graphics.Tests
{
    /// <summary>
    /// Values of the Graphics caste model that must keep what they were given: a display group's grid
    /// requested on the adapter, and the text of the DisplayPort multi-stream topology list.
    /// </summary>
    public class CasteModelTests
    {
        [Fact]
        public void DisplayGroupGridRequestedOnTheAdapterKeepsItsDisplays()
        {
            var runtime = new RuntimeAdapter();
            var grid = new SLSMapGridInfo();
            grid.Grid = new XY { X = 2, Y = 1 };
            // Display 0 sits at grid position (0,0) and display 1 at X = 1, which fills the 2-by-1
            // grid.
            grid.SLSDisplayIDList.Add(new SLSDisplayIDInfo { DisplayID = new DisplayIDInfo { DisplayIndex = 0 }, PositionInGrid = new XY() });
            grid.SLSDisplayIDList.Add(new SLSDisplayIDInfo { DisplayID = new DisplayIDInfo { DisplayIndex = 1 }, PositionInGrid = new XY { X = 1 } });

            var control = runtime.S.DisplaysManagerInfo.SLSMapInfo.SLSMapGrid;
            control.Requested = grid;

            // A count of 2 and index 1 holding display 1 show that the requested value kept both
            // entries in order.
            Assert.Equal(2, control.Requested.SLSDisplayIDList.Count);
            Assert.Equal(1, control.Requested.SLSDisplayIDList[1].DisplayID.DisplayIndex);
        }

        [Fact]
        public void DisplayListGivenToANewMapIsReadBack()
        {
            var map = new MapInfo();
            map.DisplayIDList = new System.Collections.Generic.List<DisplayIDInfo> { new DisplayIDInfo { DisplayIndex = 3 } };

            Assert.Single(map.DisplayIDList);
            Assert.Equal(3, map.DisplayIDList[0].DisplayIndex);
        }

        [Fact]
        public void DisplayGroupMapGivenOnlyItsGridIsCopiedWithIt()
        {
            var map = new SLSMapInfo();
            map.SLSMapGrid = new SLSMapGridInfo { Grid = new XY { X = 2, Y = 1 } };

            // The source has a grid but no modes added.
            var copy = new SLSMapInfo(map);

            Assert.Equal(2, copy.SLSMapGrid.Grid.X);
            // The copy has an empty mode list rather than a null one.
            Assert.Empty(copy.SLSModeList);
        }

        [Fact]
        public void DisplayGroupMapGivenOnlyItsModesIsCopiedWithThem()
        {
            var map = new SLSMapInfo();
            map.SLSModeList.Add(new ModeInfo { XRes = 3840, YRes = 1080 });

            var copy = new SLSMapInfo(map);

            Assert.Single(copy.SLSModeList);
            Assert.Equal(3840, copy.SLSModeList[0].XRes);
        }

        [Fact]
        public void TopologyListReadsBackItsEntriesAndBandwidthAbove32767()
        {
            // The bandwidths 40000 and 35000 are above 32767, the largest 16-bit signed value, so
            // the round trip shows they are not cut down to that size.
            var first = new DisplayDPMSTInfo { TotalAvailableBandwidthInMpbs = 40000, AllocatedBandwidthInMbps = 35000, RAD = "0.1", RADLinkCount = 1 };
            var second = new DisplayDPMSTInfo { TotalAvailableBandwidthInMpbs = 17280, AllocatedBandwidthInMbps = 5000, RAD = "0.2", RADLinkCount = 1 };
            var list = new DisplayDPMSTInfoList(new System.Collections.Generic.List<DisplayDPMSTInfo> { first, second });

            DisplayDPMSTInfoList back;
            // TryParse has to accept the text ToString produced, and it returns the list through
            // back.
            Assert.True(DisplayDPMSTInfoList.TryParse(list.ToString(), out back));
            Assert.Equal(2, back.DisplayDPMSTInfosList.Count);
            Assert.Equal(40000, back.DisplayDPMSTInfosList[0].TotalAvailableBandwidthInMpbs);
            Assert.Equal("0.2", back.DisplayDPMSTInfosList[1].RAD);
        }
    }
}
