using System;
using VELVIVEX.DEM.Foundation;

namespace VELVIVEX.DEM.Graphics
{
    /// <summary>
    /// Informationa about ONE feature in aspect
    /// </summary>
    public struct FeatureSetting
    {
        /// <summary>
        /// feature property array
        /// </summary>
        public PropertySetting[] PropertyList;
        /// <summary>
        /// feature name
        /// </summary>
        public string Name;

        /// <summary>
        /// Constructor
        /// </summary>
        public FeatureSetting(string sName, PropertySetting[] aProp)
        {
            // A struct constructor has to assign every field before it returns, so any field added
            // to FeatureSetting must also be set here or the constructor will not compile.
            Name = sName;
            // The array is stored by reference and not copied, so later changes the caller makes
            // to its elements are seen through this setting, and copies of the struct share the
            // same array. A null array is accepted as given.
            PropertyList = aProp;

        }
    }
    /// <summary>
    /// Contains the list of features in one aspect 
    /// </summary>
    public struct AspectSetting
    {
        /// <summary>
        /// Feature Array
        /// </summary>
        public FeatureSetting[] FeatureList;
        /// <summary>
        /// Aspect Name. Contains two names: the user faced name like 
        /// Direct3D9.1/OpenGL and the internal name for application use
        /// </summary>
        public string Name;
    }


    /// <summary>
    /// Registry operation option flags
    /// </summary>
    public enum DRIVER_REG_OPTIONS 
    {
        /// <summary>
        /// Zero is also the default value of this enum, so an unset or zero-filled option means the
        /// current device. Because it has no bits set, it cannot be tested with a bitwise AND, and
        /// it has to be compared for equality instead.
        /// </summary>
        CURRENT_DEVICE = 0,
        /// <summary>
        /// The values 1, 2 and 4 are distinct powers of two, so they can be combined with OR. For
        /// example, DEVICE_FUNCTION_1 | DEVICE_FUNCTION_2 gives 3, which has no name of its own.
        /// The enum has no Flags attribute, so such combinations print as plain numbers.
        /// </summary>
        DEVICE_FUNCTION_1 = 1,
        DEVICE_FUNCTION_2 = 2,
        /// <summary>
        /// The driverPathOption parameters on the interface are typed int, so a value from this
        /// enum has to be cast, as in (int)DRIVER_REG_OPTIONS.CIREG_ALL_MVPUDEVICES, which passes
        /// 4.
        /// </summary>
        CIREG_ALL_MVPUDEVICES = 4,
        /// <summary>
        /// 65535 is 0xFFFF, which sets all sixteen low bits. It therefore contains 1, 2 and 4 as
        /// bits, and a bitwise test for any of those options against ALL_DEVICES is true. A new
        /// option value must stay below 65536 to remain covered by this mask.
        /// </summary>
        ALL_DEVICES = 65535,
    }

    /// <summary>
    /// Driver Settings DEM interface
    /// </summary>
    public interface IDEMDriverSettings : IDEMI
    {
        /// <summary>
        /// Query of all the driver default and user-mode settings which are stored in the driver registries.
        /// 
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <param name="aspectInfo">aspect info passed in, which contains enough space.</param>
        /// <returns></returns>
        int Get(int DEMAdapterIndex, AspectSetting[] aspectInfo);

        /// <summary>
        /// overloaded Get function. Only part of the info will be retrived
        /// the driver registries. AspectSetting is used to receive the information.</summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <param name="driverPathOption">the driver option used to decide which driver path will be operated</param>
        /// <param name="aspectInfo">aspect info passed in, which contains enough space.</param>
        /// <returns></returns>
        int Get(int DEMAdapterIndex, int driverPathOption, AspectSetting[] aspectInfo);


        /// <summary>
        /// Save the settings to the driver. Settings will be saved to the corresponding 
        /// driver registry entities. The passed in info is retrived from 
        /// Get calls. Those data <b>must be consistent</b> with underlying real drivers, e.g, 
        /// the driver must exist!
        /// 
        /// Also note that the returned struct includes more than one aspects. 
        /// All these settings must be set to the driver before DRAW!
        /// </summary>
        /// <param name="DEMAdapterIndex"></param>
        /// <param name="aspectInfo"></param>
        /// <returns></returns>
        int Set(int DEMAdapterIndex, AspectSetting[] aspectInfo);
        
        /// <summary>
        /// overloaded Set functions to be specifically used by the driver settings tool and ccc controls, which has 
        /// the multiple driver root path case. (505M for now). 
        /// The added driverPathOption parameter is used to decide which driver path 
        /// will be operated. Driver routines will check this parameter to determine whether do and what to do
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <param name="driverPathOption">the driver option used to decide which driver path will be operated</param>
        /// <param name="aspectInfo">aspect info passed in, which contains enough space.</param>
        /// <returns></returns>
        int Set(int DEMAdapterIndex, int driverPathOption, AspectSetting[] aspectInfo);

        /// <summary>
        /// Overloaded functions for single key and single value related operation. 
        /// Get and Set a single driver setting, The driver Key Name must be given
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <param name="KeyName">the driver setting key name, 
        /// could be found in both driver and UMD directory, prefixed with 0 and 1 respectively</param>
        /// <param name="KeyValue">the real setting value in real key type
        /// like Dword obviously should correspond to int</param>
        /// <returns>true if success</returns>
        int Get(int DEMAdapterIndex, string keyName, ref int keyValue);

        /// <summary>
        /// overloaded functions which assumes a multiple driver root path case.
        /// Get a single driver setting, The driver Key Name must be given
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <param name="driverPathOption">the driver option used to decide which driver path will be operated</param>
        /// <param name="KeyName">the driver setting key name, 
        /// could be found in both driver and UMD directory, prefixed with 0 and 1 respectively</param>
        /// <param name="KeyValue">the real setting value in real key type
        /// like Dword obviously should correspond to int</param>
        /// <returns>true if success</returns>
        int Get(int DEMAdapterIndex, int driverPathOption, string keyName, ref int keyValue);


        /// <summary>
        /// Overloaded functions for single key and single value related operation. 
        /// The driver Key Name must be given to Set a single driver setting
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <param name="KeyName">the driver setting key name, 
        /// could be found in both driver and UMD directory, prefixed with 0 and 1 respectively</param>
        /// <param name="KeyValue">the real setting value in real key type
        /// like Dword obviously should correspond to int</param>
        /// <returns>true if success</returns>
        int Set(int DEMAdapterIndex, string keyName, int keyValue);

        /// <summary>
        /// overloaded functions which assumes a multiple driver root path case.
        /// Set a single driver setting, The driver Key Name must be given
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <param name="driverPathOption">the driver option used to decide which driver path will be operated</param>
        /// <param name="KeyName">the driver setting key name, 
        /// could be found in both driver and UMD directory, prefixed with 0 and 1 respectively</param>
        /// <param name="KeyValue">the real setting value in real key type
        /// like Dword obviously should correspond to int</param>
        /// <returns>true if success</returns>
        int Set(int DEMAdapterIndex, int driverPathOption, string keyName, int keyValue);

        /// overloaded functions for string keyvalue type, CAIL setting value as of now
        /// <summary>
        /// Get a single string driver setting, The driver Key Name must be given
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <param name="KeyName">the driver setting key name, 
        /// could be found in both driver and UMD directory, prefixed with 0 and 1 respectively</param>
        /// <param name="KeyValue">the real setting value in real key type
        /// like Dword obviously should correspond to int</param>
        /// <returns>true if success</returns>
        int Get(int DEMAdapterIndex, string keyName, ref string keyValue);

        /// <summary>
        /// Set a single string driver setting, The driver Key Name must be given
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <param name="KeyName">the driver setting key name, 
        /// could be found in both driver and UMD directory, prefixed with 0 and 1 respectively</param>
        /// <param name="KeyValue">the real setting value in real key type
        /// like Dword obviously should correspond to int</param>
        /// <returns>true if success</returns>
        int Set(int DEMAdapterIndex, string keyName, string keyValue);

        /// <summary>
        /// Flush all PRIRETIA DAL driver key settings back into registry. This is to be used
        /// under the circumstances like performance optimization registry key settings
        /// after the applicaion is lauched. In this case, A flush call must be run to 
        /// reload the driver to fetch these optimization settings!
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        void FlushDALKey(int DEMAdapterIndex);

        /// <summary>
        /// Restore ACE specific registry settings with ACE defaults. This is really
        /// for use case like driver performance optimizations are still as on after an 
        /// application exit. The underlying layer will list these values which do not match
        /// ACE defaults and reset these registry keys with ACE defaults.
        /// </summary>
        /// <param name="DEMAdapterIndex">Adapter Index in DEM database</param>
        /// <returns>true if success</returns>
        int RestoreACEDefaults(int DEMAdapterIndex);


    }

    /// <summary>
    /// Stores the name and value pairs
    /// </summary>
    public struct PropertyEntity
    {
        /// <summary>
        /// Property Name
        /// </summary>
        public string PropertyName;
        /// <summary>
        /// Proerpty Value
        /// </summary>
        public string PropertyValue;
        /// <summary>
        /// Sub-key of the driver key that holds the property; null or empty for the driver key itself
        /// </summary>
        public string SubKeyName;
    }

    /// <summary>
    /// Property setting that consist of a read only property and read write property
    /// </summary>
    public struct PropertySetting
    {
        /// <summary>
        /// Read only property
        /// </summary>
        public PropertyEntity ReadOnly;
        /// <summary>
        /// Read Write property
        /// </summary>
        public PropertyEntity WriteRead;
    }
}
