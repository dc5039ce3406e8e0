/*
 * Localizes Windows Forms controls by reading a per-culture text dictionary, keyed by control type
 * and then by element key, from a binary file and writing its strings onto the control tree, with
 * the type's compiled resources as fallback. Each entry point takes one lock, then calls
 * LoadCultureDictionaryIfNeeded, which finds the file through GetCultureDictionaryPath and loads
 * it only when the thread's UI culture name differs from the cached one. The loaded dictionary and
 * its culture name are shared state that every call reads or replaces under that lock. Any
 * exception inside an entry point is logged and swallowed, so callers get no localization, or a
 * null result, instead of an error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Reflection;
using System.Threading;
using System.Globalization;

using VELVIVEX.LOCALIZATION.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.LOCALIZATION.Foundation.Implementation
{
    public sealed class LocalizationImplementation : Private.Localization
    {
        /// <summary>
        /// Name of the culture whose file is loaded in CultureDictionary_; null means nothing is
        /// loaded, so the next call tries to load again.
        /// </summary>
        private string CurrentCulture_ = null;
        /// <summary>
        /// Outer key is "AssemblyName.Namespace.TypeName" of a control type; inner key is an
        /// element key such as "okButton.Text" or "$this.Text", mapped to the translated text.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> CultureDictionary_;
        /// <summary>
        /// Guards CultureDictionary_ and CurrentCulture_, which a load replaces while other calls
        /// read them.
        /// </summary>
        private object SynchObj_ = new object();

        private static readonly string Software_Wow6432Node_Name = "software\\wow6432node";
        private static readonly string Software_Name = "software";
        /// <summary>
        /// Registry key format under HKEY_LOCAL_MACHINE, with {0} replaced by the culture name,
        /// whose "Location" value gives the dictionary file path when the package folder has none.
        /// </summary>
        private static readonly string Languages_Name = @"Software\PRIRETIA\ACE\Languages\{0}";
        private static readonly string Location_Name = "Location";
        private static readonly string Core_Implementation = "Core-Implementation";

        #region Implementation

        protected override void LocalizeImp(Control obj)
        {
            // Held for the whole call, including any file load and the walk over the control tree.
            Monitor.Enter(SynchObj_);
            try
            {
                // False for "en-US" or when no dictionary could be loaded, in which case the
                // control keeps the texts it already has.
                if (LoadCultureDictionaryIfNeeded())
                {
                    LocalizeControl(obj);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                Monitor.Exit(SynchObj_);
            }
        }

        /// <summary>
        /// The compiled resource string is looked up first and then replaced by the dictionary
        /// entry if one exists; on an exception the value found so far, possibly null, is returned.
        /// </summary>
        protected override string GetLocalizedStringImpl(Control obj, string key)
        {
            string ret = null;

            Monitor.Enter(SynchObj_);
            try
            {
                Type type = obj.GetType();
                ComponentResourceManager resources = new ComponentResourceManager(type);
                ret = resources.GetString(key);

                if (LoadCultureDictionaryIfNeeded())
                {
                    // Same key format as the outer dictionary: assembly "App", namespace "App.UI",
                    // type "MainForm" gives "App.App.UI.MainForm".
                    string typeName = type.Assembly.GetName().Name + "." + type.Namespace + "." + type.Name;
                    if (CultureDictionary_.ContainsKey(typeName))
                    {
                        Dictionary<string, string> typeDictionary = CultureDictionary_[typeName];
                        if (typeDictionary.ContainsKey(key))
                        {
                            ret = typeDictionary[key];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                Monitor.Exit(SynchObj_);
            }
            return ret;
        }

        /// <summary>
        /// Returns null if anything throws; otherwise a LocalizedStrings that always holds the
        /// resources and, when the type has dictionary entries, a copy of them.
        /// </summary>
        protected override ILocalizedStrings GetLocalizedStringsImpl(Control obj)
        {
            ILocalizedStrings ret = null;

            Monitor.Enter(SynchObj_);
            try
            {
                Type type = obj.GetType();
                ComponentResourceManager resources = new ComponentResourceManager(type);

                if (LoadCultureDictionaryIfNeeded())
                {
                    string typeName = type.Assembly.GetName().Name + "." + type.Namespace + "." + type.Name;
                    if (CultureDictionary_.ContainsKey(typeName))
                    {
                        ret = new LocalizedStrings(CultureDictionary_[typeName], resources);
                    }
                    else
                    {
                        ret = new LocalizedStrings(resources);
                    }
                }
                else
                {
                    ret = new LocalizedStrings(resources);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                Monitor.Exit(SynchObj_);
            }
            return ret;
        }

        #endregion

        #region Implementation Functions

        /// <summary>
        /// Runs the recursive Text pass first and records which keys it used; if any keys remain,
        /// they go through the reflection pass.
        /// </summary>
        private void LocalizeControl(Control obj)
        {
            Type objType = obj.GetType();

            string typeName;
            typeName = objType.Assembly.GetName().Name + "." + objType.Namespace + "." + objType.Name;
            if (CultureDictionary_.ContainsKey(typeName))
            {
                Dictionary<string, string> typeDictionary = CultureDictionary_[typeName];

                Dictionary<string, string> localizedTexts = new Dictionary<string, string>();
                LocalizeControl(obj, typeDictionary, localizedTexts);

                // localizedTexts only ever receives keys that exist in typeDictionary, so equal
                // counts mean every entry was already applied. For example, 3 entries with 2
                // matched controls leaves 1 key for the reflection pass.
                if (localizedTexts.Keys.Count != typeDictionary.Keys.Count)
                {
                    LocalizeNotControlElements(obj, typeDictionary, localizedTexts);
                }
            }
            else
            {
                LogMessages.LogError("No localization info found for " + typeName);
            }
        }

        /// <summary>
        /// Handles keys that did not match a child control's Name, such as components that are held
        /// in fields but are not in the Controls tree. Each key that cannot be applied is logged
        /// and the loop goes on.
        /// </summary>
        private void LocalizeNotControlElements(Control obj, Dictionary<string, string> typeDictionary, Dictionary<string, string> localizedTexts)
        {
            Type objType = obj.GetType();
            foreach (string key in typeDictionary.Keys)
            {
                if (!localizedTexts.ContainsKey(key))
                {
                    // The recursive pass builds keys from obj.Name, so the control's own
                    // "$this.Text" entry never matches there and is set here.
                    if (key == "$this.Text")
                    {
                        obj.Text = typeDictionary[key];
                    }
                    else
                    {
                        // Try to find element with xyz.text information
                        bool foundElement = false;
                        // Splits at the last dot: "menuItem1.Text" gives field "menuItem1" and
                        // property "Text".
                        int dotPos = key.LastIndexOf(".");
                        if (dotPos != -1)
                        {
                            string elementName = key.Substring(0, dotPos);
                            string memberName = key.Substring(dotPos + 1);

                            // Searched on the runtime type of obj, so private fields declared on
                            // its base types are not found this way.
                            FieldInfo elementField = objType.GetField(elementName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                            if (elementField != null)
                            {
                                object value = elementField.GetValue(obj);
                                if (value != null)
                                {
                                    Type valueType = value.GetType();
                                    PropertyInfo memberProperty = valueType.GetProperty(memberName, BindingFlags.Instance | BindingFlags.Public);
                                    if (memberProperty != null)
                                    {
                                        try
                                        {
                                            // Throws if the property has no setter or cannot take
                                            // a string; that is caught so the key is logged as not
                                            // found and the remaining keys are still tried.
                                            memberProperty.SetValue(value, typeDictionary[key], null);
                                            foundElement = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            LogMessages.Exception(ex);
                                        }
                                    }
                                }
                            }
                        }
                        if (foundElement == false)
                        {
                            LogMessages.LogError(string.Format("Failed to find corresponnding element for type {0} key {1}", objType.FullName, key));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets Text for obj and each descendant whose "Name.Text" key is present, depth first, and
        /// records applied keys in localizedTexts. The stored value is unused; only the key is
        /// recorded.
        /// </summary>
        private void LocalizeControl(Control obj, Dictionary<string, string> typeDictionary, Dictionary<string, string> localizedTexts)
        {
            string key = obj.Name + ".Text";
            if (typeDictionary.ContainsKey(key))
            {
                obj.Text = typeDictionary[key];
                localizedTexts[key] = null;
            }

            foreach (Control childControl in obj.Controls)
            {
                LocalizeControl(childControl, typeDictionary, localizedTexts);
            }
        }

        /// <summary>
        /// Returns a file path or null. The package folder is tried first, for example
        /// Location\de-DE\Texts.de-DE.bin for "de-DE". If that file does not exist, the registry
        /// value is returned as it stands, without checking that the file exists.
        /// </summary>
        private string GetCultureDictionaryPath(string cultureName)
        {
            string ret = null;

            PackageInfo Core_Implementation_Package = Settings.ReadPackage(Core_Implementation);
            if (Core_Implementation_Package.Location != null && Core_Implementation_Package.Location != string.Empty)
            {
                ret = System.IO.Path.Combine(Core_Implementation_Package.Location, "{0}\\Texts.{1}.bin");
                // The culture name fills both placeholders: the subfolder and the file name.
                ret = string.Format(ret, cultureName, cultureName);
                if (File.Exists(ret) == false)
                {
                    ret = null;
                }
            }

            if (ret == null)
            {
                string languagesPath = string.Format(Languages_Name, cultureName);
                Microsoft.Win32.RegistryKey languagesKey;
                int ptrSize = IntPtr.Size;
                // A 64-bit process opens the 32-bit registry view by rewriting the lowercased
                // path, so "software\priretia\ace\languages\de-de" becomes
                // "software\wow6432node\priretia\ace\languages\de-de".
                if (ptrSize == 8)
                {
                    languagesPath = languagesPath.ToLower(CultureInfo.InvariantCulture);
                    if (languagesPath.Contains(Software_Wow6432Node_Name) == false)
                    {
                        languagesPath = languagesPath.Replace(Software_Name.ToLower(CultureInfo.InvariantCulture), Software_Wow6432Node_Name.ToLower(CultureInfo.InvariantCulture));
                    }
                }
                // A missing key gives null, so ret stays null and the load reports failure.
                languagesKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(languagesPath);
                if (languagesKey != null)
                {
                    ret = languagesKey.GetValue(Location_Name) as string;
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns true when a dictionary for the current UI culture is loaded and should be used.
        /// Returns false for "en-US", where the compiled texts are taken as they are, and false
        /// when loading fails.
        /// </summary>
        private bool LoadCultureDictionaryIfNeeded()
        {
            bool ret = true;
            CultureInfo currentCulture = Thread.CurrentThread.CurrentUICulture;
            if (currentCulture == null)
            {
                LogMessages.ReportNullObject("currentCulture");
            }
            else
            {
                string cName = currentCulture.Name;

                // This culture type can name a different text culture than its own Name, and that
                // name is used to pick the file.
                if (currentCulture is ACECultureInfo)
                {
                    cName = (currentCulture as ACECultureInfo).TextsCultureName;
                }

                if (cName != "en-US")
                {
                    // Skips the file read when the same culture is already cached; a failed load
                    // clears the cache, so the next call retries.
                    if((CurrentCulture_ != cName) &&
                        (LoadCultureDictionary(cName) == false))
                    {
                        ret = false;
                    }
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Clears the cached dictionary and culture before trying, so a missing path, a missing
        /// file or a thrown exception leaves nothing loaded.
        /// </summary>
        private bool LoadCultureDictionary(string cultureName)
        {
            string filePath = GetCultureDictionaryPath(cultureName);

            bool ret = false;
            CultureDictionary_ = null;
            CurrentCulture_ = null;
            if (filePath != null)
            {
                if (File.Exists(filePath))
                {
                    IFormatter formatter = new BinaryFormatter();
                    formatter.Binder = new CultureDictionaryBinder();
                    // The file is opened for reading and shared with no other opener while it is
                    // being read.
                    using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.None))
                    {
                        // Type checks from the binder below run during this call; a rejected type
                        // throws out of here to the entry point's catch, which logs it.
                        CultureDictionary_ = formatter.Deserialize(stream) as Dictionary<string, Dictionary<string, string>>;
                        CurrentCulture_ = cultureName;
                        ret = true;
                    }
                }
                else
                {
                    LogMessages.LogError("No culture dictionary found " + filePath);
                }
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Resolves each type named in the stream and allows only the string dictionary shapes
        /// above, their key-value pair forms, string, and string equality comparers from the core
        /// library. A Dictionary serializes its comparer, which is why comparers are allowed. Any
        /// other type, or a name that cannot be resolved, raises a SerializationException.
        /// </summary>
        private sealed class CultureDictionaryBinder : SerializationBinder
        {
            private static readonly Type[] AllowedTypes_ = new Type[]
            {
                typeof(Dictionary<string, Dictionary<string, string>>),
                typeof(Dictionary<string, string>),
                typeof(KeyValuePair<string, Dictionary<string, string>>[]),
                typeof(KeyValuePair<string, string>[]),
                typeof(KeyValuePair<string, Dictionary<string, string>>),
                typeof(KeyValuePair<string, string>),
                typeof(string)
            };

            public override Type BindToType(string assemblyName, string typeName)
            {
                // The false argument makes an unknown type return null instead of throwing, and
                // null then falls through to the exception below.
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null &&
                    (Array.IndexOf(AllowedTypes_, type) >= 0 ||
                     (typeof(IEqualityComparer<string>).IsAssignableFrom(type) && type.Assembly == typeof(string).Assembly)))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in culture dictionary: " + typeName);
            }
        }

        /// <summary>
        /// Snapshot of one type's translations, returned to callers who need several strings
        /// without taking the lock for each lookup.
        /// </summary>
        private class LocalizedStrings : ILocalizedStrings
        {
            private Dictionary<string, string> LocalizedStrings_;
            private ComponentResourceManager Resources_; 

            internal LocalizedStrings(ComponentResourceManager resources)
            {
                LocalizedStrings_ = new Dictionary<string, string>();
                Resources_ = resources;
            }

            internal LocalizedStrings(Dictionary<string, string> localizedStrings, ComponentResourceManager resources)
                : this(resources)
            {
                // Copies the entries so later changes to the shared dictionary do not reach this
                // object.
                foreach (string key in localizedStrings.Keys)
                {
                    LocalizedStrings_[key] = localizedStrings[key];
                }
            }

            #region Public Functions

            /// <summary>
            /// Resource value first, then overridden by the copied entry when present; null if
            /// neither has the key.
            /// </summary>
            public string GetLocalizedString(string key)
            {
                string ret = null;
                if (Resources_ != null)
                {
                    ret = Resources_.GetString(key);
                }

                if (LocalizedStrings_.ContainsKey(key))
                {
                    ret = LocalizedStrings_[key];
                }

                return ret;
            }
            #endregion
        }
    }
}
