namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using VELVIVEX.LOG.Foundation.Private;
    #endregion

    /// <summary>
    /// The services of one application domain: logging, settings, loading assemblies, and publishing objects to,
    /// and reaching objects in, the program's other processes. Published objects are served on this machine only,
    /// at the address of the setting Remoting\Address (127.0.0.1 when unset); each name's URL is kept in a file
    /// of the folder Objects under the local application data folder.
    /// </summary>
    public sealed class Services : MBRO
    {
        #region Variables

        public static Services thisServices;
        public static ShellType shellType;
        public static string Name = "ACE";
        public static bool Debugging;

        private static readonly Dictionary<string, object> published = new Dictionary<string, object>();
        private static TcpChannel channel;
        private bool isRemoteParent;

        #endregion

        #region Initialisation

        public static void DefaultDomainInitialize(bool debugging, string name, ShellType inShellType)
        {
            Debugging = debugging;
            Name = name;
            shellType = inShellType;
            thisServices = new Services();
        }

        /// <summary>
        /// Services of a domain that a shell created: its log goes to the creating domain's Services.
        /// </summary>
        public static void NondefaultDomainInitialize(Services refServices, string name, ShellType inShellType)
        {
            if (refServices == null)
            {
                ReportNullArgumentAndThrowException("refServices");
            }
            if (name != null)
            {
                Name = name;
            }
            shellType = inShellType;
            thisServices = refServices;
            thisServices.isRemoteParent = true;
        }

        public static void Destroy()
        {
            lock (published)
            {
                foreach (string objectName in new List<string>(published.Keys))
                {
                    UnPublish(objectName);
                }
                // the channel's listening thread would keep the domain from unloading
                if (channel != null)
                {
                    ChannelServices.UnregisterChannel(channel);
                    channel = null;
                }
            }
        }

        internal bool IsRemoteParent
        {
            get { return isRemoteParent && RemotingServices.IsTransparentProxy(this); }
        }

        public void WriteLine(string line)
        {
            LogMessages.Write("Child", line);
        }

        #endregion

        #region Logging

        public static void LogError(string message)
        {
            LogMessages.LogError(message);
        }

        public static void LogDebug(string message)
        {
            LogMessages.LogDebug(message);
        }

        public static void Exception(Exception exception)
        {
            LogMessages.Exception(exception);
        }

        public static void Exception(Exception exception, string message)
        {
            LogMessages.Exception(exception, message);
        }

        public static void ReportNullArgumentAndThrowException(string argumentName)
        {
            LogMessages.ReportNullArgumentAndThrowException(argumentName);
        }

        public static void ReportErrorAndThrowException(string message)
        {
            LogMessages.ReportErrorAndThrowException(message);
        }

        public static void ReportNullObjectAndThrowException(string objectName)
        {
            LogMessages.ReportNullObjectAndThrowException(objectName);
        }

        public static void ReportExceptionAndThrowException(Exception exception)
        {
            LogMessages.ReportExceptionAndThrowException(exception);
        }

        #endregion

        #region Localisation

        public static ILocalisationKey NewILocalisationKey(params string[] names)
        {
            return Localisations.NewILocalisationKey(names);
        }

        #endregion

        #region Settings

        /// <summary>
        /// The folder of the user's local ACE data, with a trailing separator; created when missing.
        /// </summary>
        public static string LocalAppDataPath
        {
            get
            {
                string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PRIRETIA"), "ACE") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// The folder of the user's roaming ACE data, with a trailing separator; created when missing.
        /// </summary>
        public static string RoamingAppDataPath
        {
            get
            {
                string path = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PRIRETIA"), "ACE") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Whether a setting's text says true ("True" in any case, or 1); an unset setting is not true.
        /// </summary>
        public static bool TRUE(string value)
        {
            bool result;
            return value != null && (bool.TryParse(value.Trim(), out result) ? result : value.Trim() == "1");
        }

        /// <summary>
        /// Whether a setting's text says false ("False" in any case, or 0); an unset setting is not false.
        /// </summary>
        public static bool FALSE(string value)
        {
            bool result;
            return value != null && (bool.TryParse(value.Trim(), out result) ? !result : value.Trim() == "0");
        }

        public static bool ReadDismissable(string[] location, string name)
        {
            return Settings.ReadDismissable(location, name);
        }

        /// <summary>
        /// A setting of the installation, under HKLM Software\PRIRETIA\ACE\&lt;location&gt;; null when unset.
        /// </summary>
        public static string ReadSettingFromSystem(string[] location, string name)
        {
            string path = location == null || location.Length == 0 ? Settings.ACEKey : Settings.ACEKey + @"\" + string.Join(@"\", location);
            using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path))
            {
                object value = key == null ? null : key.GetValue(name);
                return value == null ? null : value.ToString();
            }
        }

        #endregion

        #region Assemblies

        /// <summary>
        /// Loads fileName + ext from the program's folder; returns the type className, or a new instance of it.
        /// </summary>
        public static object LoadAssembly(string fileName, string ext, string className, bool fCreateInstance)
        {
            return LoadAssemblyFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName), ext, className, fCreateInstance);
        }

        public static object LoadAssemblyFrom(string fileName, string ext, string className, bool fCreateInstance)
        {
            Type type = Assembly.LoadFrom(fileName + ext).GetType(className, true);
            return fCreateInstance ? Activator.CreateInstance(type) : type;
        }

        #endregion

        #region Publishing

        /// <summary>
        /// Makes obj reachable by objectName from this process and from the program's other processes.
        /// </summary>
        public static void PublishObject(MarshalByRefObject obj, string objectName)
        {
            lock (published)
            {
                if (channel == null)
                {
                    Hashtable properties = new Hashtable();
                    properties["port"] = 0;
                    properties["bindTo"] = Address;
                    properties["name"] = "ACE." + Name;
                    // State objects and delegates handed across refer back to objects of the process that sent them.
                    BinaryServerFormatterSinkProvider formatter = new BinaryServerFormatterSinkProvider();
                    formatter.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
                    channel = new TcpChannel(properties, new BinaryClientFormatterSinkProvider(), formatter);
                    ChannelServices.RegisterChannel(channel, false);
                }
                UnPublish(objectName);
                // An object is marshalled once; a further name for it (the Runtime is also "Component.Runtime")
                // points at the same URL.
                string url = null;
                foreach (KeyValuePair<string, object> name in published)
                {
                    if (ReferenceEquals(name.Value, obj))
                    {
                        url = File.ReadAllText(ObjectFile(name.Key));
                        break;
                    }
                }
                published[objectName] = obj;
                if (url == null)
                {
                    // (under a name of this process: a reference to another process's object of the same name, which
                    // a client here may hold, is known to remoting by that object's name)
                    url = channel.GetUrlsForUri(RemotingServices.Marshal(obj, objectName + "." + System.Diagnostics.Process.GetCurrentProcess().Id).URI)[0];
                }
                File.WriteAllText(ObjectFile(objectName), url);
            }
        }

        /// <summary>
        /// The object published as objectName in this process or another; null when none answers.
        /// </summary>
        public static object ConnectToObject(string objectName)
        {
            lock (published)
            {
                object local;
                if (published.TryGetValue(objectName, out local))
                {
                    return local;
                }
            }
            string file = ObjectFile(objectName);
            if (!File.Exists(file))
            {
                return null;
            }
            try
            {
                MarshalByRefObject proxy = (MarshalByRefObject)Activator.GetObject(typeof(MarshalByRefObject), File.ReadAllText(file).Trim());
                proxy.GetLifetimeService();
                return proxy;
            }
            catch (Exception e)
            {
                if (Debugging)
                {
                    LogDebug("No " + objectName + " to connect to: " + e.Message);
                }
                return null;
            }
        }

        public static void UnPublishObject(string objectName)
        {
            lock (published)
            {
                UnPublish(objectName);
            }
        }

        private static void UnPublish(string objectName)
        {
            object obj;
            if (published.TryGetValue(objectName, out obj))
            {
                published.Remove(objectName);
                if (!published.ContainsValue(obj))
                {
                    RemotingServices.Disconnect((MarshalByRefObject)obj);
                }
                File.Delete(ObjectFile(objectName));
            }
        }

        private static string Address
        {
            get { return Settings.ReadSetting(new string[] { "Remoting" }, "Address") ?? "127.0.0.1"; }
        }

        private static string ObjectFile(string objectName)
        {
            string folder = LocalAppDataPath + "Objects";
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, objectName);
        }

        #endregion
    }
}
