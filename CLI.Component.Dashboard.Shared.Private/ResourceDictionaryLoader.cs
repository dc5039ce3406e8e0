/*
 * Loads a XAML resource dictionary straight out of an assembly's embedded resources, given a pack
 * URI. The URI is split into an assembly name and a resource path, and the name may be remapped
 * through a registry value. The resulting assembly is loaded, or the caller's own is reused, and
 * the matching entry in its generated resources stream is parsed with XamlReader. One shared,
 * stateless instance is handed out through Instance().
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Markup;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class ResourceDictionaryLoader
    {
        private static ResourceDictionaryLoader rdLoaderInstance_ = null;
        private static object lockObject_ = new object();

        private ResourceDictionaryLoader() { }


        /// <summary>
        /// The lock makes the check and the creation one step, so concurrent first calls still
        /// create a single instance.
        /// </summary>
        public static ResourceDictionaryLoader Instance()
        {
            lock (lockObject_)
            {
                if (rdLoaderInstance_ == null)
                {
                    rdLoaderInstance_ = new ResourceDictionaryLoader();
                }
            }
            return rdLoaderInstance_;
        }
        
        /// <summary>
        /// Returns null, not an exception, when the resources stream exists but has no entry
        /// matching the path. A missing stream, a missing assembly or a badly formed URI throws
        /// instead.
        /// </summary>
        public ResourceDictionary LoadResourceDictionary(string packUri)
        {
            ResourceDictionary rd = null;
            // Parse PackUri
            string AssemblyName, AssemblyMapName, ResourcePath;

            ParsePackUri(packUri, out AssemblyName, out ResourcePath);

            AssemblyMapName = FindMergedAssemblyName(AssemblyName);

            Assembly assembly;
            Assembly callingAssembly;
            // GetCallingAssembly reports the assembly whose code called this method. When its name
            // equals the mapped name, compared without regard to case, it is reused instead of
            // going through Assembly.Load.
            callingAssembly = Assembly.GetCallingAssembly();
            if (String.Compare(callingAssembly.GetName().Name, AssemblyMapName, true) == 0)
            {
                assembly = callingAssembly;
            }
            else
            {
                assembly = Assembly.Load(AssemblyMapName);
            }
            
            if (assembly == null)
            {
                throw new Exception(string.Format("Assembly Not found Original: {0}, Mapped {1}", AssemblyName, AssemblyMapName) );
            }

            // The stream name is built from the name parsed from the URI, not the mapped one, so a
            // remapped assembly must still carry its resources under the original name.
            Stream resourcesStream = assembly.GetManifestResourceStream(AssemblyName + ".g.resources");
            
            if (resourcesStream != null)
            {
                using (ResourceReader reader = new ResourceReader(resourcesStream))
                {
                    foreach (DictionaryEntry entry in reader)
                    {
                        // Keys are compared to the path without regard to case; the first match is
                        // parsed and the loop stops.
                        if (String.Compare((string)entry.Key, ResourcePath, true) == 0)
                        {
                            rd = (ResourceDictionary)(XamlReader.Load((System.IO.Stream)entry.Value));
                            break;
                        }
                    }
                }
            }
            else
            {
                throw new Exception("Resource Dictionary not found");
            }
            return rd;
        }

        /// <summary>
        /// Reads a local-machine registry value named after the assembly; a null result keeps the
        /// name unchanged, so with no value for "Foo" this returns "Foo".
        /// </summary>
        public string FindMergedAssemblyName(string sourceAssembly)
        {
            // Attempt to Discover an override for Dictionary Locations from the registry
            // if we cannot find one default to the present assemply name
            string assemblyMapName = VELVIVEX.LOG.Foundation.Private.Settings.ReadRegistry(VELVIVEX.LOG.Foundation.Private.HKEYTYPE.LOCAL_MACHINE, @"Software\PRIRETIA\ACE\Assemblies", sourceAssembly);

            if (assemblyMapName == null)
            {
                // no remap found default to sourceassembly
                assemblyMapName = sourceAssembly;
            }

            return assemblyMapName;
        }
                
        /// <summary>
        /// Only a path of exactly four segments is accepted: segments "/", "Foo;component/",
        /// "views/" and "page.xaml" give AssemblyName "Foo" and ResourcePath "views/page.xaml". Any
        /// other count, or a second segment without ';', ends in the generic format exception.
        /// </summary>
        private void ParsePackUri(string packUri, out string AssemblyName, out string ResourcePath)
        {
            bool parseOK = false;
            
            AssemblyName = "";
            ResourcePath = "";

            // This is built outside the try, so a string that is not an absolute URI throws
            // UriFormatException directly, without the log entry.
            Uri testUri = new Uri(packUri);
            try
            { 
                // format looks like this
                // [0] = [""] = "/"
                // [1] = ["<assemblyName>;..."] = "/"
                // [2] - ["component/"] - "component/"
                // [3] = ["<rest of string"] = "aspectview/aspect.xaml"
                if (testUri.Segments.Length == 4)
                {
                    ResourcePath = testUri.Segments[2] + testUri.Segments[3];

                    // assemblyName parsing
                    // format for assemblyName is "<assemblyName>;<whatever there is not interested in>
                    AssemblyName = testUri.Segments[1].Substring(0, testUri.Segments[1].IndexOf(';'));

                    parseOK = true;
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.LogMessages.LogError("Parsing problem when parsing new Uri: " + packUri + " ex:" + ex);
                parseOK = false;
            }

            if (!parseOK)
            {
                // Format was incorrect.
                // Format of Uri = Pack://applicationL,,,/assemblyName;component/resourcePath
                throw new Exception("Error parsing PackUri - incorrect format - please format as Pack://application:,,,/<assemblyName>;component/<resource Path>");
            }
        
        }

    }
}
