/*
 * Checks the text forms that modes, maps, display IDs and adapter locations write with ToString
 * and read back with TryParse, and what each parser refuses. It also checks the rules the value
 * types keep: a mode value refuses a bad colour depth, CopyFrom takes the position only on
 * request, and displays can be matched with or without their EDID.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using Xunit;

namespace Graphics.Tests
{
    /// <summary>
    /// The text forms profiles keep of modes, mappings and displays, and the rules the values obey.
    /// </summary>
    public class ModelTextTests
    {
        [Fact]
        public void ModeRoundTripsThroughItsProfileText()
        {
            var mode = new ModeInfo();
            mode.Initialize();
            mode.XRes = 1920; mode.YRes = 1080; mode.RefreshRate = 60; mode.ColourDepth = Bpp.High;
            // Every field is moved off its default, including a negative x position and a flag of
            // 1, so the round trip covers signs and the flag.
            mode.Orientation = Angle.RotateLeft; mode.XPos = -1920; mode.YPos = 0; mode.ModeFlag = 1;

            ModeInfo back;
            Assert.True(ModeInfo.TryParse(mode.ToString(), out back));
            Assert.True(back.Equals(mode, true));
        }

        [Fact]
        public void ModeTextWithoutAFlagIsRead_ButNotOneWithAWord()
        {
            ModeInfo mode;
            // The text has no ModeFlag entry yet still parses, with the flag left at 0. BPP 16 is
            // read as Bpp.Medium and an orientation of 90 as RotateRight.
            Assert.True(ModeInfo.TryParse("Width:800;Height:600;BPP:16;RefreshRate:75;Orientation:90;xPos:0;yPos:0;", out mode));
            Assert.Equal(Bpp.Medium, mode.ColourDepth);
            Assert.Equal(Angle.RotateRight, mode.Orientation);
            Assert.Equal(0, mode.ModeFlag);

            // A width that is not a number is refused, and so is text that stops after the height.
            Assert.False(ModeInfo.TryParse("Width:wide;Height:600;BPP:16;RefreshRate:75;Orientation:90;xPos:0;yPos:0;", out mode));
            Assert.False(ModeInfo.TryParse("Width:800;Height:600;", out mode));
        }

        [Fact]
        public void CopyFromTakesThePositionOnlyWhenAsked()
        {
            var source = new ModeInfo();
            source.Initialize();
            source.XRes = 1024; source.XPos = 640;
            var target = new ModeInfo();
            target.Initialize();

            // With false, CopyFrom takes the resolution but leaves XPos at its initial 0; with
            // true, XPos becomes 640.
            target.CopyFrom(source, false);
            Assert.Equal(1024, target.XRes);
            Assert.Equal(0, target.XPos);
            target.CopyFrom(source, true);
            Assert.Equal(640, target.XPos);
        }

        [Fact]
        public void ModeValueRefusesAColourDepthOutsideTheThree()
        {
            var good = new ModeInfo();
            good.Initialize();
            good.XRes = 640;
            var value = new Value_ModeInfo(good);
            var bad = new ModeInfo(good);
            bad.XRes = 800;
            // Bpp 24 lies outside the three named depths. The setter is expected to refuse the
            // whole mode, so XRes stays 640 rather than 800.
            bad.ColourDepth = (Bpp)24;

            value.Value = bad;
            Assert.Equal(640, value.Value.XRes);
        }

        [Fact]
        public void MappingRoundTripsWithTheDisplaysAdapterAndEdid()
        {
            var map = new MapInfo();
            map.Initialize();
            map.Manner = Mannerism.Extended;
            // The display carries an EDID string and a BDF value, and both are expected back after
            // parsing.
            map.DisplayIDList.Add(new DisplayIDInfo { DisplayIndex = 2, EDID = "DEL4065", BDFInfo = new BDF(1, 0, 0) });

            MapInfo back;
            Assert.True(MapInfo.TryParse(map.ToString(), out back));
            Assert.Equal(Mannerism.Extended, back.Manner);
            Assert.Equal("DEL4065", back.DisplayIDList[0].EDID);
            Assert.Equal(new BDF(1, 0, 0), back.DisplayIDList[0].BDFInfo);
        }

        [Fact]
        public void DisplayIdIsReadFromItsTextOrABareIndex()
        {
            var id = new DisplayIDInfo { DisplayIndex = 4, EDID = "SAM0A7A", BDFInfo = new BDF(2, 0, 1) };
            DisplayIDInfo back;
            Assert.True(DisplayIDInfo.TryParse(id.ToString(), out back));
            Assert.True(back.Equals(id));

            // A bare number is accepted as the display index and leaves EDID null. A number
            // followed by extra text is refused.
            Assert.True(DisplayIDInfo.TryParse("7", out back));
            Assert.Equal(7, back.DisplayIndex);
            Assert.Null(back.EDID);
            Assert.False(DisplayIDInfo.TryParse("7,x", out back));
        }

        [Fact]
        public void TheSameDisplayWithoutItsEdidIsMatchedOnlyWithoutEdid()
        {
            var withEdid = new DisplayIDInfo { DisplayIndex = 1, EDID = "DEL4065", BDFInfo = new BDF(1, 0, 0) };
            var withoutEdid = new DisplayIDInfo { DisplayIndex = 1, BDFInfo = new BDF(1, 0, 0) };
            var otherAdapter = new DisplayIDInfo { DisplayIndex = 1, BDFInfo = new BDF(2, 0, 0) };

            // Equals takes the EDID into account, so a missing one makes the displays differ.
            // EqualsNoEDID ignores the EDID but still compares the BDF, so a different bus does
            // not match.
            Assert.False(withEdid.Equals(withoutEdid));
            Assert.True(withEdid.EqualsNoEDID(withoutEdid));
            Assert.False(withEdid.EqualsNoEDID(otherAdapter));
        }

        [Fact]
        public void AdapterLocationIsReadBackAndBadTextRefused()
        {
            BDFAdapter adapter;
            Assert.True(BDFAdapter.TryParse(new BDFAdapter(3, new BDF(5, 0, 1)).ToString(), out adapter));
            Assert.Equal(3, adapter.Index);
            Assert.Equal(5, adapter.BDF.BusNo);
            // A device field that is not a number is refused, and TryValidate rejects an adapter
            // index of -1.
            Assert.False(BDFAdapter.TryParse("Index 3 B 5 D x F 1", out adapter));
            Assert.False(Value_BDFAdapter.TryValidate(new BDFAdapter(-1, new BDF(0, 0, 0))));
        }
    }
}
