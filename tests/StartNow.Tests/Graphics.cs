using System;
using System.Collections.Generic;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.StartNow.Tests
{
    /// <summary>
    /// The Graphics caste as the Runtime hands it to StartNow: one GPU, i.e. adapter 0 (active, with the
    /// aspects the test adds) and adapter 1, its inactive cousin. Each aspect's IAspect is a Double.
    /// </summary>
    internal sealed class Graphics
    {
        /// <summary>
        /// The HDMI panel's display index, used both in each adapter's display list and in the DFP
        /// aspect's name.
        /// </summary>
        internal const int HdmiDisplay = 3;
        /// <summary>
        /// Answers GetSAdapters, GetSAdapter and GetAllCousins from Adapters and the cousin flag;
        /// every other call gets the proxy's defaults.
        /// </summary>
        internal readonly Double Caste = Double.Of<IGraphicsCaste>();
        /// <summary>
        /// Adapter 0's GetSAspect closes over this dictionary itself, so each builder that adds an
        /// entry makes that aspect visible to the page.
        /// </summary>
        internal readonly Dictionary<string, SAspect> Aspects = new Dictionary<string, SAspect>();
        /// <summary>
        /// One proxy per aspect name, replaced each time that aspect is built; its Put list records
        /// what the page put.
        /// </summary>
        internal readonly Dictionary<string, Double> Puts = new Dictionary<string, Double>();
        internal readonly List<SGraphicsAdapter> Adapters = new List<SGraphicsAdapter>();
        internal readonly SGraphicsCaste SGC;
        /// <summary>
        /// Every out value of the last MMVideo build, so a test can change one of them afterwards,
        /// such as mainSetCurrent.
        /// </summary>
        internal readonly Dictionary<string, object> MMVideoValues = new Dictionary<string, object>();
        internal readonly Dictionary<string, object> PowerPlayValues = new Dictionary<string, object>();

        internal Graphics(Devices devices, bool cousin = true)
        {
            // Adapter 0 is active and gets the shared Aspects dictionary.
            Adapters.Add(Adapter(0, true, Aspects));
            if (cousin)
            {
                // The cousin gets a dictionary of its own that stays empty, so GetSAspect on it
                // returns null for every name.
                Adapters.Add(Adapter(1, false, new Dictionary<string, SAspect>()));
            }
            Caste.On("GetSAdapters", args => Adapters.ToArray())
                .On("GetSAdapter", args => Adapters[(int)args[0]])
                .On("GetAllCousins", args =>
                {
                    // Fills the out argument with the other adapter: 1 - 0 gives 1 and 1 - 1 gives
                    // 0. The proxy returns args with its reply, so the list reaches the caller.
                    args[1] = cousin ? new List<int> { 1 - (int)args[0] } : new List<int>();
                    return 0;
                });
            Dictionary<string, object> values;
            SGC = Host.Make<SGraphicsCaste>(out values, "iCaste", Caste.As<IGraphicsCaste>(), "iComponent", devices.Component);
            devices.Castes[SGraphicsCaste.CasteName] = SGC;
        }

        /// <summary>
        /// Builds one adapter with two connected displays: a CRT at index 0 and an HDMI flat panel
        /// at HdmiDisplay. It is made usable, then marked active or inactive as asked.
        /// </summary>
        private static SGraphicsAdapter Adapter(int index, bool active, Dictionary<string, SAspect> aspects)
        {
            // An unknown aspect name gives null rather than a KeyNotFoundException.
            Double adapter = new Double(typeof(IGraphicsAdapter)).On("GetSAspect", args => aspects.ContainsKey((string)args[0]) ? aspects[(string)args[0]] : null);
            List<DisplayInfo> displays = new List<DisplayInfo>
            {
                new DisplayInfo { AdapterIndex = index, DisplayIndex = 0, DisplayType = DisplayType.CRT, DisplayStatus = true },
                new DisplayInfo { AdapterIndex = index, DisplayIndex = HdmiDisplay, DisplayType = DisplayType.DFP, DisplayOutputType = (int)OutputType.HDMI, DisplayStatus = true },
            };
            Dictionary<string, object> values;
            SGraphicsAdapter sGA = Host.Make<SGraphicsAdapter>(out values, "index", index, "iAdapter", adapter.As<IGraphicsAdapter>(), "availableDisplays", displays);
            Host.Usable(values);
            // Requires the constructor to hand back an out value named active; otherwise the
            // indexer throws.
            Host.Set(values["active"], active);
            sGA.DisplaysManagerInfo.UpdateAvailableDisplays();
            return sGA;
        }

        /// <summary>
        /// Makes a fresh IAspect proxy for an aspect and records it under that name, dropping any
        /// proxy made earlier for the same name.
        /// </summary>
        private IAspect Aspect(string name)
        {
            Puts[name] = Double.Of<IAspect>();
            return Puts[name].As<IAspect>();
        }

        /// <summary>
        /// The aspect of that name that the page put last.
        /// </summary>
        internal T Put<T>(string name) where T : SAspect
        {
            // Throws if no aspect of that name was built, gives null if nothing was put yet, and
            // otherwise casts the latest entry to T.
            List<object> put = Puts[name].Put;
            return put.Count == 0 ? null : (T)put[put.Count - 1];
        }

        /// <summary>
        /// Video: the boolean features Steady Video ("CameraShake"), battery mode ("BSAllFeatures") and VQ on
        /// DX11, all off; colour preset none (0); demo mode supported and off.
        /// </summary>
        internal SMMVideo MMVideo()
        {
            Dictionary<string, object> values;
            // NumOfFeatures matches the three names in the supported-features list.
            SMMVideo video = Host.Make<SMMVideo>(out values, "iAspect_", Aspect(SMMVideo.AspectName), "NumOfFeatures", 3,
                "SupportedFeatures", new List<string> { "CameraShake", "BSAllFeatures", "VQOnDX11" });
            Host.Usable(values);
            // featureCapsCurrent holds one secured value per feature, and each one gets the same
            // caps.
            foreach (object caps in ((System.Collections.IDictionary)values["featureCapsCurrent"]).Values)
            {
                Host.Set(caps, new FeatureCaps { FeatureProperties_ = 16, ControlType_ = 0 });
            }
            Host.Set(values["demoModeSCaps"], VIDEOCAPS_GENERIC.DemoSupported);
            foreach (KeyValuePair<string, object> value in values) { MMVideoValues[value.Key] = value.Value; }
            // Registered after its values are set, so the page finds it through adapter 0's
            // GetSAspect.
            Aspects[SMMVideo.AspectName] = video;
            return video;
        }

        /// <summary>
        /// VariBright (PowerPlayDPPE option 2, version 2): on, level 50 in 0..100 by 10, off by default.
        /// </summary>
        internal SPowerPlayDPPE PowerPlay(int min = 0, int max = 100)
        {
            Dictionary<string, object> values;
            SPowerPlayDPPE power = Host.Make<SPowerPlayDPPE>(out values, "iAspect", Aspect(SPowerPlayDPPE.AspectName));
            Host.Usable(values);
            Host.Set(values["allowVariBrightEnabled_Current"], true);
            Host.Set(values["allowVariBrightEnabled_Default"], false);
            Host.Set(values["variBrightVersion_Current"], 2);
            Host.Set(values["variBrightLevel_Current"], 50);
            Host.Set(values["variBrightLevel_Min"], min);
            Host.Set(values["variBrightLevel_Max"], max);
            Host.Set(values["variBrightLevel_Step"], 10);
            // The requested values start equal to the current ones, enabled and level 50, so a put
            // shows only what the page changed.
            power.Options[2].OptionEnabled.Requested = true;
            power.Options[2].OptionLevel.Requested = 50;
            // Copies every out value so tests can reach them later.
            foreach (KeyValuePair<string, object> value in values) { PowerPlayValues[value.Key] = value.Value; }
            Aspects[SPowerPlayDPPE.AspectName] = power;
            return power;
        }

        /// <summary>
        /// 3D: the main quality preference as given (0 is none, the default).
        /// </summary>
        internal SRadeon3D Radeon3D(COPBQO control)
        {
            Dictionary<string, object> values;
            SRadeon3D radeon = Host.Make<SRadeon3D>(out values, "iAspect_", Aspect(SRadeon3D.AspectName), "aspectNameExtra", "");
            Host.Usable(values);
            // The current value and the requested value are both the given control, so the page
            // sees it as already in effect.
            Host.Set(values["main3D_Current"], control);
            radeon.Main.Control.Requested = control;
            Aspects[SRadeon3D.AspectName] = radeon;
            return radeon;
        }

        /// <summary>
        /// The flat panel on the HDMI display: underscan 5 in 0..15 by 1, 0 by default.
        /// </summary>
        internal SDeviceDFP HdmiPanel()
        {
            // The aspect name is the DFP aspect name, a dot, and 3.
            string name = SDeviceDFP.AspectName + "." + HdmiDisplay;
            Dictionary<string, object> values;
            SDeviceDFP dfp = Host.Make<SDeviceDFP>(out values, "iAspect", Aspect(name), "info", new DeviceInfo { DisplayIndex = HdmiDisplay });
            Host.Usable(values);
            // One scaling value is written three times: current 5, then default 0, then requested
            // 5. In each case the range is 0 to 15 in steps of 1.
            UnderscanScaling scaling = new UnderscanScaling { UnderscanMin = 0, UnderscanMax = 15, UnderscanStep = 1, UnderscanCurrent = 5 };
            Host.Set(values["underscanScaling_CurrentValue"], scaling);
            scaling.UnderscanCurrent = 0;
            Host.Set(values["underscanScaling_DefaultValue"], scaling);
            scaling.UnderscanCurrent = 5;
            dfp.UnderscanScaling.UnderscanScaling.Requested = scaling;
            Aspects[name] = dfp;
            return dfp;
        }

        /// <summary>
        /// Builds a wireless display aspect that is only made usable and has no values.
        /// </summary>
        internal SWirelessDisplay WirelessDisplay()
        {
            Dictionary<string, object> values;
            SWirelessDisplay wd = Host.Make<SWirelessDisplay>(out values, "iAspect", Aspect(SWirelessDisplay.AspectName));
            Host.Usable(values);
            Aspects[SWirelessDisplay.AspectName] = wd;
            return wd;
        }
    }

    /// <summary>
    /// What the graphics page reads on this machine as it reads it on an installed one: the core package's
    /// folder (the preview video beside it; registered without a manifest name, so no manifest reads it)
    /// and, where asked, the Dashboard among the MOM components. Removed again at the end.
    /// </summary>
    internal sealed class Installed : IDisposable
    {
        /// <summary>
        /// Kept so Dispose removes the Dashboard setting only when the constructor wrote it.
        /// </summary>
        private readonly bool dashboard;

        internal Installed(bool dashboard = false)
        {
            this.dashboard = dashboard;
            // Opens or creates the package key, and points Location at the test data folder with a
            // trailing slash.
            using (RegistryKey package = Registry.LocalMachine.CreateSubKey(Settings.PackagesKey + @"\Core-Static"))
            {
                package.SetValue("Location", Host.DataHome + "/");
            }
            if (dashboard)
            {
                Settings.WriteSetting(new[] { "MOM", "Components" }, "Dashboard", "CLI.Component.Dashboard");
            }
        }

        public void Dispose()
        {
            // Passing false means a missing key raises no exception.
            Registry.LocalMachine.DeleteSubKeyTree(Settings.PackagesKey + @"\Core-Static", false);
            if (dashboard)
            {
                Host.DeleteUser(@"MOM\Components", "Dashboard");
            }
        }
    }
}
