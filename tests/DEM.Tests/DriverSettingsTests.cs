/*
 * Tests the driver settings interface that DEM.OS hands out by its type name. A plain value and an
 * aspect with read-write and read-only properties must both round-trip. The library object must be
 * a single instance, and with the native library absent both lookups must give null instead of
 * throwing. That last case copies only the listed managed assemblies into a temp folder, then runs
 * the probe in a second AppDomain based there. Results come back through domain data, since
 * nothing else crosses the domain boundary here.
 */
using System;
using System.IO;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.DEM.OS;
using Xunit;

namespace VELVIVEX.DEM.Tests
{
    public class DriverSettingsTests
    {
        /// <summary>The driver settings the way the program reaches them: DEM.OS loads the library and hands out the interface by name.</summary>
        static IDEMDriverSettings DriverSettings()
        {
            // Looks the interface up by its full type name; the as cast gives null rather than
            // throwing when nothing is returned.
            IDEMDriverSettings settings = OS.OS.GetIDEMI(typeof(IDEMDriverSettings).ToString()) as IDEMDriverSettings;
            Assert.NotNull(settings);
            return settings;
        }

        [Fact]
        public void A_driver_setting_that_is_written_is_read_back()
        {
            IDEMDriverSettings settings = DriverSettings();
            // Both Set and Get report success as 0; the read value comes back through the ref
            // argument.
            Assert.Equal(0, settings.Set(0, "DEMTests_Written", 7));

            int value = 0;
            Assert.Equal(0, settings.Get(0, "DEMTests_Written", ref value));
            Assert.Equal(7, value);
        }

        [Fact]
        public void An_aspect_written_through_its_read_write_properties_is_read_back_with_its_defaults()
        {
            IDEMDriverSettings settings = DriverSettings();
            // The read-only value is written directly beforehand, because the aspect carries it
            // only under ReadOnly.PropertyName, and Get is expected to read back 2.
            Assert.Equal(0, settings.Set(0, "DEMTests_Aspect_DEF", "2"));
            AspectSetting[] aspect = new AspectSetting[1];
            aspect[0].Name = "DEMTests";
            PropertySetting[] properties = new PropertySetting[1];
            properties[0].WriteRead.PropertyName = "DEMTests_Aspect";
            properties[0].WriteRead.PropertyValue = "5";
            properties[0].ReadOnly.PropertyName = "DEMTests_Aspect_DEF";
            aspect[0].FeatureList = new[] { new FeatureSetting("Feature", properties) };
            Assert.Equal(0, settings.Set(0, aspect));

            // Both values are cleared before Get, so the asserted 5 and 2 can only come from
            // storage. The asserts read properties[0], so they rely on Get filling the same array
            // that was passed to FeatureSetting.
            properties[0].WriteRead.PropertyValue = "";
            properties[0].ReadOnly.PropertyValue = "";
            Assert.Equal(0, settings.Get(0, aspect));
            Assert.Equal("5", properties[0].WriteRead.PropertyValue);
            Assert.Equal("2", properties[0].ReadOnly.PropertyValue);
        }

        [Fact]
        public void The_library_is_loaded_once()
        {
            Assert.NotNull(OS.OS.Idem);
            // Two reads of Idem must return the very same object.
            Assert.Same(OS.OS.Idem, OS.OS.Idem);
        }

        [Fact]
        public void Without_the_library_no_interface_is_handed_out_and_nothing_throws()
        {
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            string folder = Path.Combine(Path.GetTempPath(), "DEM.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // DEM.Tests.dll is copied too, so the new domain can load the type that holds
            // AskWithoutLibrary; nothing else goes into the folder.
            foreach (string file in new[] { "DEM.OS.dll", "DEM.Foundation.dll", "DEM.Graphics.dll", "LOG.Foundation.dll", "DEM.Tests.dll" })
            {
                File.Copy(Path.Combine(bin, file), Path.Combine(folder, file));
            }
            AppDomain domain = AppDomain.CreateDomain("without ATIDEMOS", null, new AppDomainSetup { ApplicationBase = folder });
            try
            {
                domain.DoCallBack(AskWithoutLibrary);
                // GetData returns object, so each boxed bool is compared with true.
                Assert.Equal(true, domain.GetData("no library"));
                Assert.Equal(true, domain.GetData("no interface"));
            }
            finally
            {
                // The domain is unloaded before the delete, because it holds the copied assemblies
                // loaded from that folder.
                AppDomain.Unload(domain);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Runs inside the second domain. It is static so DoCallBack needs no instance, and it
        /// reports through SetData because its results must cross back to the first domain.
        /// </summary>
        static void AskWithoutLibrary()
        {
            AppDomain.CurrentDomain.SetData("no library", OS.OS.Idem == null);
            AppDomain.CurrentDomain.SetData("no interface", OS.OS.GetIDEMI(typeof(IDEMDriverSettings).ToString()) == null);
        }
    }
}
