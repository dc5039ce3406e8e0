// Stand-in state of the simulated card's 3D driver (see Device.cs): the values its user-mode driver ("UMD")
// starts with and the choices it offers, read where the program finds no 3D setting of its own yet. Sample
// sets map the driver's values to the samples shown, "<driver value>(<GPUs - 1>:<samples>,...)"; the card has
// one GPU.
namespace SimulatedDevice
{
    using System.Collections.Generic;

    public static partial class Device
    {
        private static readonly Dictionary<string, string> Radeon3DDriverDefaults = new Dictionary<string, string>
        {
            { @"UMD\Main_SET", "1 2 3 4 5" },
            { @"UMD\Main_DEF", "3" },
            { @"UMD\AntiAlias_DEF", "1" },
            { @"UMD\AntiAliasSamples_DEF", "0" },
            { @"UMD\AASet", "0 1 2 3" },
            { @"UMD\AAMappingSet", "0(0:0) 1(0:2) 2(0:4) 3(0:8)" },
            { @"UMD\EQAA_DEF", "0" },
            { @"UMD\EQAASet", "5 6 7" },
            { @"UMD\EQAAMappingSet", "5(0:2) 6(0:4) 7(0:8)" },
            { @"UMD\AnisoDegree_SET", "0 2 4 8 16" },
            { @"UMD\TextureFilteringQuality_DEF", "1" },
            { @"UMD\SurfaceFormatReplacements_DEF", "1" },
            { @"UMD\AAF_DEF", "Box" },
            { @"UMD\AAF_Value_SET", "Box:0,Narrow-tent:1,Wide-tent:2,Edge-detect:3" },
            { @"UMD\AAF_Mapping_SET", "2(Box:2,Narrow-tent:3,Wide-tent:4) 4(Box:4,Narrow-tent:6,Wide-tent:8,Edge-detect:12) 8(Box:8,Narrow-tent:12,Wide-tent:16,Edge-detect:24)" },
            { @"UMD\Tessellation_SET", "2 4 6 8 16 32 64" },
            { @"UMD\Tessellation_DEF", "64" },
            { @"UMD\Tessellation_OPTION_DEF", "0" },
        };

        /// <summary>The 3D driver's own value of the setting key (sub-key\name), or null when it has none.</summary>
        public static string Radeon3DDriverDefault(string key)
        {
            string value;
            return Radeon3DDriverDefaults.TryGetValue(key, out value) ? value : null;
        }
    }
}
