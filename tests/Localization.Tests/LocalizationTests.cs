/*
 * Tests that localized texts come from a per-culture texts file the registry points at, and that
 * unknown keys fall back to their own names. WithTexts writes that file and its registry entry,
 * switches the thread's UI culture, runs a test body, then undoes all three. The body then builds
 * a StringHolder and checks its control texts and the ResourceManager lookups. The last two tests
 * need no file: one reads string classes directly, and the other compares localisation keys built
 * by two factories.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Microsoft.Win32;
using Xunit;

namespace VELVIVEX.Localization.Tests
{
    using ACECultureInfo = VELVIVEX.LOCALIZATION.Foundation.Private.ACECultureInfo;
    using Localisations = VELVIVEX.LOG.Foundation.Private.Localisations;
    using ResourceManager = VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager;
    using Services = VELVIVEX.LOG.Foundation.Services;
    using Strings = VELVIVEX.Localization.Foundation.Private.Localization;

    public class LocalizationTests
    {
        /// <summary>
        /// Outer key of the serialized texts file: the test prefix "Localization.Tests." joined to
        /// StringHolder's full type name, so the texts are found for that holder type.
        /// </summary>
        private static readonly string HolderType = "Localization.Tests." + typeof(StringHolder).FullName;

        /// <summary>
        /// Registers a texts file for culture as the installer does (HKLM Languages\culture, Location), runs
        /// body with that UI culture, and removes both again.
        /// </summary>
        private static void WithTexts(string culture, CultureInfo uiCulture, Dictionary<string, string> holderTexts, Action body)
        {
            // One file per culture in the temp folder, named Texts.<culture>.bin; the finally
            // block deletes it.
            string file = Path.Combine(Path.GetTempPath(), "Texts." + culture + ".bin");
            using (FileStream stream = File.Create(file))
            {
                // Shape of the file: type key mapped to a dictionary of "control.Property" keys
                // and their texts.
                new BinaryFormatter().Serialize(stream, new Dictionary<string, Dictionary<string, string>> { { HolderType, holderTexts } });
            }
            string key = string.Format(@"Software\PRIRETIA\ACE\Languages\{0}", culture);
            // A 64-bit process has its path lowercased and moved under Wow6432Node, the 32-bit
            // registry view; lowercasing first lets Replace match. Example:
            // Software\PRIRETIA\ACE\Languages\de-DE becomes
            // software\wow6432node\priretia\ace\languages\de-de.
            if (IntPtr.Size == 8)
            {
                key = key.ToLower(CultureInfo.InvariantCulture).Replace("software", @"software\wow6432node");
            }
            using (RegistryKey languageKey = Registry.LocalMachine.CreateSubKey(key))
            {
                languageKey.SetValue("Location", file);
            }
            // The previous UI culture is kept and restored in finally, so a failing body doesn't
            // leave other tests on this thread in the test culture.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;
            try
            {
                body();
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
                // With false, DeleteSubKeyTree does not throw when the key is already gone.
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
                File.Delete(file);
            }
        }

        [Fact]
        public void StringHolderTakesTheCultureTextsOverItsKeyNames()
        {
            // lblstrMHz has a text and is translated; lblstrDefault has none and keeps its key
            // name. The control and both ResourceManager lookups must agree.
            WithTexts("de-DE", new CultureInfo("de-DE"), new Dictionary<string, string> { { "lblstrMHz.Text", "MHz" } }, () =>
            {
                using (StringHolder holder = new StringHolder())
                {
                    Assert.Equal("MHz", holder.lblstrMHz.Text);
                    Assert.Equal("lblstrDefault", holder.lblstrDefault.Text);
                    Assert.Equal("MHz", ResourceManager.GetLocalizedString(holder, "lblstrMHz.Text"));
                    Assert.Equal("lblstrDefault", ResourceManager.GetLocalizedStrings(holder).GetLocalizedString("lblstrDefault.Text"));
                }
            });
        }

        [Fact]
        public void EnglishKeepsTheBuiltInTexts()
        {
            // The en-US file supplies a text, yet the holder keeps the built-in key name.
            WithTexts("en-US", new CultureInfo("en-US"), new Dictionary<string, string> { { "lblstrMHz.Text", "MHz" } }, () =>
            {
                using (StringHolder holder = new StringHolder())
                {
                    Assert.Equal("lblstrMHz", holder.lblstrMHz.Text);
                    Assert.Equal("lblstrMHz", ResourceManager.GetLocalizedString(holder, "lblstrMHz.Text"));
                }
            });
        }

        [Fact]
        public void ACECultureReadsTheTextsOfItsTextsCulture()
        {
            // Texts are registered only under fr-FR, the second constructor argument, while the
            // culture is built with fr-CA first; the holder must still find them.
            WithTexts("fr-FR", new ACECultureInfo("fr-CA", "fr-FR"), new Dictionary<string, string> { { "lblstrMHz.Text", "MHz" } }, () =>
            {
                using (StringHolder holder = new StringHolder())
                {
                    Assert.Equal("MHz", holder.lblstrMHz.Text);
                }
            });
        }

        [Fact]
        public void StringClassTextComesFromItsTableElseItIsTheKey()
        {
            // A key present in the string class's table gives its text; a missing key such as
            // Farewell comes back unchanged.
            Assert.Equal("Hello", Strings.GetLocalizedString(typeof(TableStrings), "Greeting"));
            Assert.Equal("Farewell", Strings.GetLocalizedString(typeof(TableStrings), "Farewell"));
            Assert.Equal("Leaf_Mode_Title", Strings.GetLocalizedString(typeof(VELVIVEX.Localization.Foundation.Private.Navigation), "Leaf_Mode_Title"));
            Assert.Equal("VSync_AlwaysOn", VELVIVEX.Localization.Foundation.Private.Radeon3D.VSync_AlwaysOn);
        }

        [Fact]
        public void KeysOfTheSameNamesAreEqual()
        {
            // Two factories given the same three names give equal keys; a two-name key with the
            // same prefix does not equal the three-name one.
            Assert.Equal(Localisations.NewILocalisationKey("Graphics", "PowerPlay3", "Enable PowerPlay"),
                         Services.NewILocalisationKey(new[] { "Graphics", "PowerPlay3", "Enable PowerPlay" }));
            Assert.NotEqual(Localisations.NewILocalisationKey("Graphics", "PowerPlay3"),
                            Localisations.NewILocalisationKey("Graphics", "PowerPlay3", "Enable PowerPlay"));
        }
    }
}
