// Stand-in for the driver registry settings of ATIDEMOS.DLL (IDEMDriverSettings and its versions): every
// setting is text kept per adapter in SimulatedDevice.Device.Settings under "DriverSettings\<sub-key>\<name>",
// the key the ADL stand-in reads too. The adapter has one driver path, so the path option names no other
// store, and its bus, device and function name the same adapter as its index.
using System.Collections.Generic;
using System.Globalization;
using SimulatedDevice;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.DEM.OS
{
    public sealed partial class ATIDEMOS : IDEMDriverSettings_0601, IDEMDriverSettings_1011
    {
        /// <summary>
        /// Settings are read and written as text under keys built by SettingKey, so sub-key "UMD"
        /// and name "X" give "DriverSettings\UMD\X", and a null or empty sub-key gives
        /// "DriverSettings\X". A read that finds no stored value falls back first to
        /// Device.Radeon3DDriverDefault and then to MultiGPUDefault. The int overloads format with
        /// the invariant culture and parse with NumberStyles.Integer. The aspect-list overloads
        /// walk every feature's property list and skip null aspect, feature or property lists. Get
        /// fills both halves of each property, and Set writes only the read-write half when its
        /// name and value are both set. RestoreACEDefaults copies each "_DEF" companion over its
        /// setting while holding Device.Sync.
        /// </summary>
        const string DriverSettingsRoot = "DriverSettings\\";
        const string DefaultSuffix = "_DEF";

        static string SettingKey(string subKeyName, string keyName)
        {
            return DriverSettingsRoot + (string.IsNullOrEmpty(subKeyName) ? "" : subKeyName + "\\") + keyName;
        }

        static string ReadSetting(string subKeyName, string keyName)
        {
            return Device.Get<string>(Device.Settings, SettingKey(subKeyName, keyName), null)
                ?? Device.Radeon3DDriverDefault((string.IsNullOrEmpty(subKeyName) ? "" : subKeyName + "\\") + keyName)
                ?? MultiGPUDefault(subKeyName, keyName);
        }

        static void WriteSetting(string subKeyName, string keyName, string keyValue)
        {
            Device.Set(Device.Settings, SettingKey(subKeyName, keyName), keyValue);
        }

        public int Get(int DEMAdapterIndex, AspectSetting[] aspectInfo)
        {
            return Get(DEMAdapterIndex, (int)DRIVER_REG_OPTIONS.CURRENT_DEVICE, aspectInfo);
        }

        /// <summary>Fills the value of every named property that has a setting; the others keep theirs.</summary>
        public int Get(int DEMAdapterIndex, int driverPathOption, AspectSetting[] aspectInfo)
        {
            if (!IsAdapter(DEMAdapterIndex))
            {
                return BadParameter;
            }
            foreach (PropertySetting[] properties in PropertyLists(aspectInfo))
            {
                for (int i = 0; i < properties.Length; i++)
                {
                    Fill(ref properties[i].ReadOnly);
                    Fill(ref properties[i].WriteRead);
                }
            }
            return Ok;
        }

        static void Fill(ref PropertyEntity entity)
        {
            string value = entity.PropertyName == null ? null : ReadSetting(entity.SubKeyName, entity.PropertyName);
            if (value != null)
            {
                entity.PropertyValue = value;
            }
        }

        public int Set(int DEMAdapterIndex, AspectSetting[] aspectInfo)
        {
            return Set(DEMAdapterIndex, (int)DRIVER_REG_OPTIONS.CURRENT_DEVICE, aspectInfo);
        }

        /// <summary>Writes the value of every named read-write property; read-only properties are not written.</summary>
        public int Set(int DEMAdapterIndex, int driverPathOption, AspectSetting[] aspectInfo)
        {
            if (!IsAdapter(DEMAdapterIndex))
            {
                return BadParameter;
            }
            foreach (PropertySetting[] properties in PropertyLists(aspectInfo))
            {
                foreach (PropertySetting property in properties)
                {
                    if (property.WriteRead.PropertyName != null && property.WriteRead.PropertyValue != null)
                    {
                        WriteSetting(property.WriteRead.SubKeyName, property.WriteRead.PropertyName, property.WriteRead.PropertyValue);
                    }
                }
            }
            return Ok;
        }

        static IEnumerable<PropertySetting[]> PropertyLists(AspectSetting[] aspectInfo)
        {
            foreach (AspectSetting aspect in aspectInfo ?? new AspectSetting[0])
            {
                foreach (FeatureSetting feature in aspect.FeatureList ?? new FeatureSetting[0])
                {
                    if (feature.PropertyList != null)
                    {
                        yield return feature.PropertyList;
                    }
                }
            }
        }

        public int Get(int DEMAdapterIndex, string keyName, ref int keyValue)
        {
            return Get(DEMAdapterIndex, null, keyName, ref keyValue);
        }

        public int Get(int DEMAdapterIndex, int driverPathOption, string keyName, ref int keyValue)
        {
            return Get(DEMAdapterIndex, null, keyName, ref keyValue);
        }

        /// <summary>Fails, leaving keyValue, when the setting was never written or is not a number.</summary>
        public int Get(int DEMAdapterIndex, string subKeyName, string keyName, ref int keyValue)
        {
            string text = null;
            int result = Get(DEMAdapterIndex, subKeyName, keyName, ref text);
            int value;
            if (result != Ok || !int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return result != Ok ? result : Fail;
            }
            keyValue = value;
            return Ok;
        }

        public int Get(int DEMAdapterIndex, string keyName, ref string keyValue)
        {
            return Get(DEMAdapterIndex, null, keyName, ref keyValue);
        }

        /// <summary>Fails, leaving keyValue, when the setting was never written.</summary>
        public int Get(int DEMAdapterIndex, string subKeyName, string keyName, ref string keyValue)
        {
            if (!IsAdapter(DEMAdapterIndex) || keyName == null)
            {
                return BadParameter;
            }
            string value = ReadSetting(subKeyName, keyName);
            if (value == null)
            {
                return Fail;
            }
            keyValue = value;
            return Ok;
        }

        public int Set(int DEMAdapterIndex, string keyName, int keyValue)
        {
            return Set(DEMAdapterIndex, null, keyName, keyValue.ToString(CultureInfo.InvariantCulture));
        }

        public int Set(int DEMAdapterIndex, int driverPathOption, string keyName, int keyValue)
        {
            return Set(DEMAdapterIndex, null, keyName, keyValue.ToString(CultureInfo.InvariantCulture));
        }

        public int Set(int DEMAdapterIndex, string keyName, string keyValue)
        {
            return Set(DEMAdapterIndex, null, keyName, keyValue);
        }

        public int Set(int DEMAdapterIndex, int driverPathOption, string subKeyName, string keyName, string keyValue)
        {
            return Set(DEMAdapterIndex, subKeyName, keyName, keyValue);
        }

        public int Set(int DEMAdapterIndex, string subKeyName, string keyName, string keyValue)
        {
            if (!IsAdapter(DEMAdapterIndex) || keyName == null || keyValue == null)
            {
                return BadParameter;
            }
            WriteSetting(subKeyName, keyName, keyValue);
            return Ok;
        }

        /// <summary>The settings are kept where they are read, so there is nothing to flush.</summary>
        public void FlushDALKey(int DEMAdapterIndex)
        {
        }

        /// <summary>Gives every setting that has a default (the same name with "_DEF") its default value again.</summary>
        public int RestoreACEDefaults(int DEMAdapterIndex)
        {
            if (!IsAdapter(DEMAdapterIndex))
            {
                return BadParameter;
            }
            lock (Device.Sync)
            {
                foreach (string key in new List<string>(Device.Settings.Keys))
                {
                    object defaultValue;
                    if (key.StartsWith(DriverSettingsRoot) && !key.EndsWith(DefaultSuffix)
                        && Device.Settings.TryGetValue(key + DefaultSuffix, out defaultValue))
                    {
                        Device.Settings[key] = defaultValue;
                    }
                }
            }
            return Ok;
        }

        public int Get(int DEMAdapterIndex, BDFDataStruct bdf, AspectSetting[] aspectInfo)
        {
            return Get(DEMAdapterIndex, aspectInfo);
        }

        public int Set(int DEMAdapterIndex, BDFDataStruct bdf, AspectSetting[] aspectInfo)
        {
            return Set(DEMAdapterIndex, aspectInfo);
        }

        public int Get(int DEMAdapterIndex, BDFDataStruct bdf, string keyName, out string keyValue)
        {
            keyValue = null;
            return Get(DEMAdapterIndex, null, keyName, ref keyValue);
        }

        public int Set(int DEMAdapterIndex, BDFDataStruct bdf, string keyName, string keyValue)
        {
            return Set(DEMAdapterIndex, null, keyName, keyValue);
        }

        public int RestoreACEDefaults(int DEMAdapterIndex, BDFDataStruct bdf)
        {
            return RestoreACEDefaults(DEMAdapterIndex);
        }
    }
}
