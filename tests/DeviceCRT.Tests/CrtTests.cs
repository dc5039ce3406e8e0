/*
 * Runs the Runtime in this process with both monitor aspects over the simulated card's CRT and
 * plays each job as a monitor page would. A test takes a copy of the Runtime's aspect, changes its
 * Requested values, puts it back and applies the Runtime, then reads the CRT's settings from the
 * simulated device and a fresh copy's Current values. The Runtime lives in a class fixture, so
 * every test sees the changes the earlier ones left.
 */
using System;
using System.Linq;
using SimulatedDevice;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCRT2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.UserJobs.Tests;
using Xunit;

namespace VELVIVEX.DeviceCRT.Tests
{
    /// <summary>
    /// The Runtime with both monitor aspects (RT_DeviceCRT, RT_DeviceCRT2) over the simulated card's CRT, in this
    /// process as CLI.EXE runs it.
    /// </summary>
    public sealed class CrtRuntime : IDisposable
    {
        /// <summary>
        /// Each pair is an aspect's name and then the assembly that holds it.
        /// </summary>
        internal readonly InProcessRuntime Runtime = new InProcessRuntime("RT_DeviceCRT", "CLI.Aspect.DeviceCRT.Graphics.Runtime",
            "RT_DeviceCRT2", "CLI.Aspect.DeviceCRT2.Graphics.Runtime");

        public void Dispose()
        {
            Runtime.Dispose();
        }
    }

    /// <summary>
    /// Each monitor job as its page hands it on: the page puts the aspect with its change, the dashboard's OK or
    /// Apply applies the Runtime, and the change reaches the CRT and reads back.
    /// </summary>
    public class CrtTests : IClassFixture<CrtRuntime>
    {
        private readonly InProcessRuntime runtime;

        public CrtTests(CrtRuntime fixture)
        {
            runtime = fixture.Runtime;
        }

        /// <summary>
        /// The first simulated display of kind Crt; Find gives null if the device has none.
        /// </summary>
        private static Display Crt
        {
            get { return Device.Displays.Find(d => d.Kind == DisplayKind.Crt); }
        }

        /// <summary>The monitor aspect as a page holds it: a copy of the Runtime's.</summary>
        private T Aspect<T>(string name) where T : SAspect
        {
            // Walks graphics caste, adapter 0, then the aspect named with a dot and the CRT's
            // index (e.g. "name.1" for display 1), and builds a new T from it so changes stay
            // local until Put.
            return (T)Activator.CreateInstance(typeof(T), runtime.Component.GetSCaste(SGraphicsCaste.CasteName).ICaste.GetSAdapter(0).IAdapter.GetSAspect(name + "." + Crt.Index));
        }

        /// <summary>Puts the page's aspect and applies the Runtime, as OK does.</summary>
        private void PutAndApply(SAspect s)
        {
            // Put alone only hands the request to the Runtime; Apply is what sends it to the
            // device.
            s.IAspect.Put(s);
            runtime.Component.Apply();
        }

        [Fact]
        public void Monitor_attributes_without_EDID_give_the_CRT_the_chosen_largest_resolution_and_refresh_rate()
        {
            SDeviceCRT crt = Aspect<SDeviceCRT>(SDeviceCRT.AspectName);
            MonitorAttr attr = crt.MonitorAttrControls.Control.Requested;
            // Flips EDID from whatever it was, so the test changes the setting whatever state
            // earlier tests left.
            attr.EDID = !attr.EDID;
            // The lists are colon-separated values; the choice is the index of "1024" in them, or
            // -1 if it is absent.
            attr.CurrentMaxResolution = Array.IndexOf(attr.MaxResolutionXList.Split(':'), "1024");
            attr.CurrentMaxRefreshRate = Array.IndexOf(attr.MaxRefreshRateList.Split(':'), "75");
            crt.MonitorAttrControls.Control.Requested = attr;
            PutAndApply(crt);

            // The default struct is what Get returns if the key has not been set.
            CRTDisplayLimitsInfoStruct limits = Device.Get(Crt.Settings, "DEM.CRTLimits", new CRTDisplayLimitsInfoStruct());
            Assert.Equal(1024, limits.MaxResolutionX);
            // 768 is the height the device holds for the 1024 width chosen.
            Assert.Equal(768, limits.MaxResolutionY);
            Assert.Equal(75, limits.MaxRefreshRate);
            // The override flag follows the flipped EDID choice: 1 when it is on, 0 when off.
            Assert.Equal(attr.EDID ? 1 : 0, limits.UsePRIRETIAOverride);
            // A fresh copy shows what the Runtime reads back after Apply, not what was requested.
            MonitorAttr shown = Aspect<SDeviceCRT>(SDeviceCRT.AspectName).MonitorAttrControls.Control.Current;
            Assert.Equal(attr.EDID, shown.EDID);
            Assert.Equal("1024", shown.MaxResolutionXList.Split(':')[shown.CurrentMaxResolution]);
        }

        [Fact]
        public void Screen_position_size_and_sync_moved_on_the_adjustments_page_reach_the_CRT()
        {
            SDeviceCRT crt = Aspect<SDeviceCRT>(SDeviceCRT.AspectName);
            ScreenPosition position = crt.ScreenPositionControls.Control.Requested;
            // HorizontalMax minus 5 keeps the value inside the control's range while moving it off
            // its current value.
            position.HorizontalCurrent = position.HorizontalMax - 5;
            crt.ScreenPositionControls.Control.Requested = position;
            ScreenSize size = crt.ScreenSizeControls.Control.Requested;
            size.VerticalCurrent = size.VerticalMin + 3;
            crt.ScreenSizeControls.Control.Requested = size;
            PutAndApply(crt);

            CRTInfoStruct info = Device.Get(Crt.Settings, "DEM.CRTInfo", new CRTInfoStruct());
            Assert.Equal(position.HorizontalMax - 5, info.ScreenPosHorizontal.CurrentValue);
            Assert.Equal(size.VerticalMin + 3, info.ScreenSizeVertical.CurrentValue);
            Assert.Equal(position.HorizontalMax - 5, Aspect<SDeviceCRT>(SDeviceCRT.AspectName).ScreenPositionControls.Control.Current.HorizontalCurrent);
        }

        [Fact]
        public void GPU_scaling_turned_on_at_full_size_expands_the_image_on_the_CRT_without_keeping_its_aspect_ratio()
        {
            SDeviceCRT crt = Aspect<SDeviceCRT>(SDeviceCRT.AspectName);
            // The change is only meaningful if the scaling control is offered on this CRT.
            Assert.True(crt.GPUScalingEnabled.VisibleToPRIRETIA);
            crt.GPUScalingEnabled.Control.Requested = true;
            ImageScale scale = crt.ImageScale.Control.Requested;
            scale.CurrentImageScale = IMAGESCALING.ScaleFullPanelSize;
            crt.ImageScale.Control.Requested = scale;
            PutAndApply(crt);

            // Turning scaling on is expected to store the EXECUTE value; -1 is the default if
            // nothing was written.
            Assert.Equal(DEM_HelperClasses.EXECUTE, Device.Get(Crt.Settings, "DEM.GPUScaling", -1));
            Assert.Equal(ADL.ADL.ADL_TRUE, Device.Get(Crt.Settings, "ImageExpansion", -1));
            Assert.Equal(ADL.ADL.ADL_FALSE, Device.Get(Crt.Settings, "PreservedAspectRatio", -1));
            Assert.Equal(IMAGESCALING.ScaleFullPanelSize, Aspect<SDeviceCRT>(SDeviceCRT.AspectName).ImageScale.Control.Current.CurrentImageScale);
        }

        [Fact]
        public void CRT2_attributes_adjustments_and_colour_reach_the_CRT_and_read_back()
        {
            SDeviceCRT2 crt = Aspect<SDeviceCRT2>(SDeviceCRT2.AspectName);
            MonitorAttr attr = crt.MonitorAttrControls.Control.Requested;
            attr.EDID = !attr.EDID;
            attr.CurrentMaxResolution = Array.IndexOf(attr.MaxResolutionXList.Split(':'), "800");
            crt.MonitorAttrControls.Control.Requested = attr;
            ScreenPosition position = crt.ScreenPositionControls.Control.Requested;
            position.VerticalCurrent = position.VerticalMin + 2;
            crt.ScreenPositionControls.Control.Requested = position;
            // Hue four steps above its current request.
            int hue = crt.ColourCorrection.HueControl.Requested + 4;
            crt.ColourCorrection.HueControl.Requested = hue;
            PutAndApply(crt);

            Assert.Equal(800, Device.Get(Crt.Settings, "DEM.CRTLimits", new CRTDisplayLimitsInfoStruct()).MaxResolutionX);
            Assert.Equal(position.VerticalMin + 2, Device.Get(Crt.Settings, "DEM.CRTInfo", new CRTInfoStruct()).ScreenPosVertical.CurrentValue);
            Assert.Equal(hue, Device.Get(Crt.Settings, "DEM.Colour", new DeviceCommon2InfoStruct()).Hue.CurrentValue);
            SDeviceCRT2 shown = Aspect<SDeviceCRT2>(SDeviceCRT2.AspectName);
            Assert.Equal(attr.EDID, shown.MonitorAttrControls.Control.Current.EDID);
            Assert.Equal(hue, shown.ColourCorrection.HueControl.Current);
            // After Apply the fresh copy must hold no request that differs from its current
            // values.
            Assert.False(shown.UnApplied());
        }

        /// <summary>The custom resolution page's action on the monitor aspect, as the page puts it and applies it.</summary>
        private CustomResolutionsFeature Act(ACTIONTYPE action, bool apply, Action<CustomResolutionsFeature> change = null)
        {
            SDeviceCRT crt = Aspect<SDeviceCRT>(SDeviceCRT.AspectName);
            if (change != null) { change(crt.CustomResolutionsControls); }
            crt.CustomResolutionsControls.ActionType.Requested = action;
            crt.IAspect.Put(crt);
            if (apply) { runtime.Component.Apply(); }
            return Aspect<SDeviceCRT>(SDeviceCRT.AspectName).CustomResolutionsControls;
        }

        [Fact]
        public void A_custom_resolution_of_the_CRT_is_made_from_the_mode_shown_verified_saved_read_back_and_deleted()
        {
            // A copy, so later mode changes on the CRT do not alter the expected values.
            Mode shown = Crt.Current.Copy();
            // NEW is only put, not applied; the new mode is appended at the end of the list with
            // the size and rate of the CRT's current mode.
            CustomResolutionsFeature custom = Act(ACTIONTYPE.NEW, false);
            DisplayCustomMode created = custom.CustomModeList.Requested.DisplayCustomModes.Last();
            Assert.Equal(new[] { shown.Width, shown.Height, shown.RefreshRate }, new[] { created.Width, created.Height, created.RefreshRate });
            Assert.Equal(MODESTATE.NEW, created.ModeState);

            // the user's size: verifying shows it on the CRT, saving keeps it and shows the mode shown before
            Act(ACTIONTYPE.VERIFY, true, c =>
            {
                int last = c.CustomModeList.Requested.DisplayCustomModes.Count - 1;
                DisplayCustomMode mode = c.CustomModeList.Requested.DisplayCustomModes[last];
                mode.Width = 1152;
                mode.Height = 864;
                mode.RefreshRate = 75;
                mode.Recalculate = true;
                // The edited mode is stored back at the same index and selected, so VERIFY acts on
                // it.
                c.CustomModeList.Requested.DisplayCustomModes[last] = mode;
                c.SelectedIndex.Requested = last;
            });
            Assert.Equal(1152, Crt.Current.Width);
            // After a verify the earlier resolution can be restored, which SAVE then does.
            Assert.True(((IDeviceCustomResolution)Aspect<SDeviceCRT>(SDeviceCRT.AspectName).IAspect).IsRestoreResolutionAvailable());
            custom = Act(ACTIONTYPE.SAVE, true);
            Assert.Equal(shown.Width, Crt.Current.Width);
            Assert.Equal(MODESTATE.SAVED, custom.CustomModeList.Current.DisplayCustomModes.Single(m => m.Width == 1152).ModeState);
            Assert.Contains(Crt.Modes, m => m.Width == 1152 && m.Height == 864 && m.RefreshRate == 75);

            // The index is looked up in the Current list, where the saved mode now sits; FindIndex
            // gives -1 if it is not there.
            custom = Act(ACTIONTYPE.DELETE, true, c => c.SelectedIndex.Requested = c.CustomModeList.Current.DisplayCustomModes.FindIndex(m => m.Width == 1152));
            Assert.DoesNotContain(custom.CustomModeList.Current.DisplayCustomModes, m => m.Width == 1152);
            Assert.DoesNotContain(Crt.Modes, m => m.Width == 1152);
        }

        [Fact]
        public void Forced_HDTV_modes_are_offered_by_neither_monitor_aspect_on_a_current_operating_system()
        {
            SDeviceCRT crt = Aspect<SDeviceCRT>(SDeviceCRT.AspectName);
            // The forced 1080i30 option is reported as enabled, yet neither aspect makes its
            // troubleshooting controls visible.
            Assert.True(crt.TroubleShootControls.Control.Current.Force1080i30TroubleShootEnabled);
            Assert.False(crt.TroubleShootControls.VisibleToPRIRETIA);
            Assert.False(Aspect<SDeviceCRT2>(SDeviceCRT2.AspectName).TroubleShootControls.VisibleToPRIRETIA);
            TroubleShoot t = crt.TroubleShootControls.Control.Requested;
            t.Force1080i30TroubleShoot = true;
            crt.TroubleShootControls.Control.Requested = t;
            PutAndApply(crt);

            // Even after a forced request is applied, the setting on the CRT stays off (false is
            // also the default when unset).
            Assert.False(Device.Get(Crt.Settings, "DEM.ForceHDTV.1080i30", false));
            runtime.Component.Cancel();
        }
    }
}
