/*
 * Keeps a document of settings profiles, with one logon profile and any number of named ones, and
 * applies them to the runtime's castes, adapters and aspects. The document is read from an XML
 * file in local or roaming application data. The profile option and the chosen profile name are
 * kept under the current user's registry key. The constructor loads and validates the document,
 * falls back to a logon profile built from the current settings when the load fails, applies the
 * profiles, and only then listens for runtime updates, which save the settings back as the logon
 * profile. Profile and aspect hotkeys go through a lazily connected event manager. The userProfile
 * object serves as the lock for list changes and file writes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

using Microsoft.Win32;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.APM.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using System.Globalization;

using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.NEWAEM.Foundation;


namespace VELVIVEX.CLI.Component.Runtime.ProfileManager
{
    /// <summary>
    /// This object implements the ProfileManager to handle user profiles.
    /// </summary>
    #region RT_ProfileManager
    internal sealed class RT_ProfileManager : VELVIVEX.CLI.Foundation.Private.CCAA,
        VELVIVEX.APM.Foundation.IPM, VELVIVEX.APM.Foundation.IProfileManager
    {
        /// <summary>
        /// Used only by ApplyInstallProfile, which swaps the lower-cased "software" prefix for the
        /// wow6432node form in a 64-bit process, so that the machine-wide install settings are read
        /// from the same path a 32-bit process would use.
        /// </summary>
        private static readonly string Software_Name = "software";
        private static readonly string Software_Wow6432Node_Name = @"software\wow6432node";

        /// <summary>
        /// This fragment starts and ends with a backslash. ApplyInstallProfile appends it to the
        /// base key and then adds each caste subkey name straight after it, with no separator of
        /// its own.
        /// </summary>
        private static readonly string InstallProfile_Name = @"\Settings\Runtime\InstallProfile\";

        #region Private Variables

        #region static
        /// <summary>
        /// Every write goes to this local path plus XMLFile, even when the constructor read the
        /// document from the roaming path because the local file was absent.
        /// </summary>
        private string profilePath = LOG.Foundation.Services.LocalAppDataPath;
        private readonly string XMLFile = "Profiles.xml";
        #endregion

        // runtime
        private VELVIVEX.CLI.Foundation.IComponent runtime;

        // application to be launched
        private string applicationName = "";

        // this flag is used to control whether or not to notify the runtime
        // that it is starting from a profile
        private bool updateNotifyEnabled = false;

        /// <summary>
        /// This fragment is appended to the base key under the current user hive. ReadProfileOption
        /// and WriteProfileOption keep the POption as integer text under OptionName and the profile
        /// name under OptionProfile.
        /// </summary>
        private readonly string RegistryOption = @"\Settings\Runtime\Graphics\ProfileOptions";
        private readonly string OptionName = "ProfileOption";
        private readonly string OptionProfile = "ProfileName";

        /// <summary>
        /// The in-memory document of the logon profile and the named profiles. GetProfileList,
        /// AddProfile, DeleteProfile, WriteProfileDocument and Runtime_Updated lock on this object.
        /// ImportProfile replaces the reference outright.
        /// </summary>
        private VELVIVEX.APM.Foundation.PDocument userProfile;

        #region HotkeyManager support
        /// <summary>
        /// Stays null until the EventManager getter connects. CleanUp sets it back to null, so the
        /// next access to the getter connects again.
        /// </summary>
        private VELVIVEX.NEWAEM.Foundation.IEventManager EventManager_ = null;
        /// <summary>
        /// Maps a hotkey event name to the profile it applies; HandleHotkeyEvent reads it,
        /// NotifyHotkeysManager fills and clears it, and OnBindingDataChanged adds a profile's new key.
        /// </summary>
        private Dictionary<string, string> HotkeyToProfileMapping_ = new Dictionary<string, string>();

        /// <summary>
        /// Makes handling of binding-changed events one at a time, because every change may rewrite
        /// the profile file through ModifyHotkey.
        /// </summary>
        private object HotkeySavingLock = new object();
        /// <summary>
        /// Set only after PublishObject has returned, so CleanUp withdraws the published name only
        /// when the constructor actually published it.
        /// </summary>
        private bool Published_ = false;
        #endregion

        #region HotkeyManager support
        /// <summary>
        /// Connects on first use to the object published as "AEM". When the result does not
        /// implement IEventManager, the field stays null and every later access tries again.
        /// Methods that use EventManager_ directly depend on an earlier access through this getter
        /// having filled the field.
        /// </summary>
        private VELVIVEX.NEWAEM.Foundation.IEventManager EventManager
        {
            get
            {
                if (EventManager_ == null)
                {
                    object temp = LOG.Foundation.Communications.ConnectToObject("AEM");
                    EventManager_ = temp as VELVIVEX.NEWAEM.Foundation.IEventManager;
                }
                return EventManager_;
            }
        }
        #endregion

        #endregion Private Variables

        #region Constructor
        /// <summary>
        /// The order of steps matters. The constructor loads or rebuilds the document, applies the
        /// install, logon and custom profiles, and subscribes Runtime_Updated only afterwards.
        /// updateNotifyEnabled is still false while those applies run, so Apply neither detaches
        /// nor reattaches the handler, and the runtime updates that the applies cause do not save
        /// or launch anything.
        /// </summary>
        public RT_ProfileManager(VELVIVEX.CLI.Foundation.IComponent rt)
            : base("RT_ProfileManager")
        {
            bool profileLoadFailed = false;

            // save the runtime
            this.runtime = rt;

            VELVIVEX.LOG.Foundation.Communications.PublishObject(this, "ProfileManager");
            Published_ = true;

            // setup the profile file path
            string fileName = profilePath + this.XMLFile;
            // Falls back to the roaming copy only when no local file exists. Later saves still
            // write to the local path, so after the first save the local file takes over.
            if (!VELVIVEX.LOG.Foundation.Private.Utilities.LocalAppDataFileExists(this.XMLFile))
            {
                fileName = (VELVIVEX.LOG.Foundation.Services.RoamingAppDataPath + this.XMLFile);
            }
            // Any failure in this block sends control to the catch. That covers a missing file,
            // bad XML, an unknown parser version, a validation error or a hotkey registration
            // error. In each case the whole document is replaced by a fresh one that holds only a
            // logon profile.
            try
            {
                // read the profile
                this.userProfile = this.ReadProfileDocument(fileName);

                // validate the profile
                this.ValidateProfileDocument(GetSupportedAspects());

                VELVIVEX.APM.Foundation.Profile[] profiles = userProfile.NamedProfiles;
                foreach (VELVIVEX.APM.Foundation.Profile p in profiles)
                {
                    if (p.HotKey != null)
                        this.NotifyHotkeysManager(p, true);
                }
            }
            catch
            {
                // the profile file is missing or corrupted, the install profile will be loaded
                // and a default profile containing the current settings is created
                profileLoadFailed = true;

                VELVIVEX.CLI.Foundation.XCastesBase casteList = ((Runtime)runtime).CasteList;
                // With no caste list yet there is nothing to read settings from, so an empty logon
                // profile is used. Otherwise the current requested values of every profile-capable
                // adapter become the logon profile.
                VELVIVEX.APM.Foundation.Profile logonProfile = casteList == null ? new VELVIVEX.APM.Foundation.Profile("Logon", EventType.logon, "This is a logon profile") :
                        this.CreateProfile(casteList, "Logon", EventType.logon, "This profile is for Logon");

                // The rebuilt document selects the logon profile, has an empty profile name and
                // has no named profiles.
                this.userProfile = new VELVIVEX.APM.Foundation.PDocument(POption.logonprofile, "", logonProfile);
            }

            // The noprofile option skips every apply step, including the install profile, although
            // the document is still loaded and its hotkeys are registered.
            if (this.userProfile.ProfileOption != POption.noprofile)
            {
                // apply the install profile
                if (profileLoadFailed)
                {
                    // Install values from the machine registry are applied only when the user's
                    // file could not be loaded, so they seed the settings once before the logon
                    // profile is applied over them.
                    this.ApplyInstallProfile();
                }

                // apply the logon profile
                if ((this.userProfile.LogonProfile.EventType & VELVIVEX.APM.Foundation.EventType.logon) != 0)
                {
                    // With bFirstTime true, every stored value is written even where it already
                    // equals the current requested value, and the aspect hotkey bindings are
                    // rebuilt from the logon profile.
                    this.Apply(this.userProfile.LogonProfile, true);
                }


                // apply the user profile
                if (this.userProfile.ProfileOption == POption.customprofile)
                {
                    // A custom profile is applied after the logon profile with bFirstTime false,
                    // so only the values that differ are written. It must carry the logon event
                    // flag. An unknown name is skipped.
                    VELVIVEX.APM.Foundation.Profile profile = this.userProfile.GetProfile(this.userProfile.ProfileName);
                    if (profile != null && (profile.EventType & VELVIVEX.APM.Foundation.EventType.logon) != 0)
                    {
                        this.Apply(profile, false);
                    }
                }
            }

            // now hook the update notify
            this.runtime.ComponentUpdated += new NotifyComponent(Runtime_Updated);

            // enable the notifications
            this.updateNotifyEnabled = true;

            // All three binding notifications go to one handler, which copies the new key of a
            // profile or aspect action back into the saved profiles.
            if (EventManager != null) {
                this.EventManager_.OnBindingCreated += new EventHandler(OnBindingDataChanged);
                this.EventManager_.OnBindingRemoved += new EventHandler(OnBindingDataChanged);
                this.EventManager_.OnBindingStatusChanged += new EventHandler(OnBindingDataChanged);
            }
        }
        #endregion Constructor

        #region Destructor
        public override void Destroy()
        {

        }

        public void CleanUp()
        {
            EventManager_ = null;
            // Withdraws the published name only if the constructor published it. The runtime and
            // event manager subscriptions made in the constructor are left as they are.
            if (Published_)
                VELVIVEX.LOG.Foundation.Communications.UnPublishObject("ProfileManager");
            
        }
        #endregion Destructor

        #region Instance Properties
        /// <summary>
        /// Gets the profile option.
        /// </summary>
        public VELVIVEX.APM.Foundation.POption GetProfileOption(out string profileName)
        {
            // Reports the option together with the profile name stored beside it. Both come from
            // the registry at load time or from the last SaveProfile call that gave an option.
            profileName = this.userProfile.ProfileName;
            return this.userProfile.ProfileOption;
        }

        public VELVIVEX.APM.Foundation.PDocument UserProfile
        {
            get
            {
                return userProfile;
            }
        }
        #endregion Instance Properties

        #region Instance Methods
        /// <summary>
        /// Gets the profile list.
        /// </summary>
        /// <returns>Profile list of the specified type.</returns>
        public VELVIVEX.APM.Foundation.Profile[] GetProfileList(VELVIVEX.APM.Foundation.EventType type)
        {
            List<VELVIVEX.APM.Foundation.Profile> profileList = new List<VELVIVEX.APM.Foundation.Profile>();
            // A profile is returned when its EventType shares at least one flag with type. For
            // example, asking for logon returns every named profile whose flags include logon. The
            // array is a snapshot taken under the document lock.
            lock (this.userProfile)
            {
                foreach (VELVIVEX.APM.Foundation.Profile profile in this.userProfile.NamedProfiles)
                {
                    // check if the profile matches the specified type
                    if ((profile.EventType & type) > 0)
                        profileList.Add(profile);
                }
            }

            return profileList.ToArray();
        }


        /// <summary>
        /// Adds a profile.
        /// </summary>
        /// <param name="profile">Profile to be added.</param>
        public void AddProfile(VELVIVEX.APM.Foundation.Profile profile)
        {
            lock (this.userProfile)
            {
                this.userProfile.AddProfile(profile);
            }

            // The hotkey is registered outside the document lock. The whole document is then
            // rewritten to the local file, which also rewrites the registry option.
            if (profile.HotKey != null)
                this.NotifyHotkeysManager(profile, true);

            this.WriteProfileDocument("1.1", this.profilePath + this.XMLFile);
        }


        /// <summary>
        /// Deletes a profile.
        /// </summary>
        /// <param name="profileName">Name of the profile to be deleted.</param>
        public void DeleteProfile(string profileName)
        {
            lock (this.userProfile)
            {
                VELVIVEX.APM.Foundation.Profile profile = this.userProfile.GetProfile(profileName);
                // An unknown name returns early, and the file is not rewritten.
                if (profile == null) return;

                if (profile.HotKey != null)
                {
                    // The hotkey is removed while the profile is still in the document, and before
                    // the removal, so that the event binding and the name mapping go away together
                    // with the profile.
                    this.NotifyHotkeysManager(profile, false);
                }
                this.userProfile.RemoveProfile(profile);
            }

            this.WriteProfileDocument("1.1", this.profilePath + this.XMLFile);
        }


        /// <summary>
        /// Loads a profile.
        /// </summary>
        /// <param name="profileName">Name of the profile to be loaded.</param>
        public void LoadProfile(string profileName)
        {
            // Unlike Apply, this writes values with bFirstTime false and calls Put on each caste.
            // It does not force a runtime apply, it does not touch hotkeys and it does not queue
            // an application launch. An unknown name does nothing.
            VELVIVEX.APM.Foundation.Profile profile = this.userProfile.GetProfile(profileName);
            if (profile == null)
            {
                return;
            }

            lock (profile)
            {
                VELVIVEX.CLI.Foundation.SCaste scaste;
                
                foreach (VELVIVEX.APM.Foundation.PCaste pcaste in profile.Castes)
                {
                    scaste = this.runtime.GetSCaste(pcaste.Name);
                    foreach (VELVIVEX.APM.Foundation.PAdapter padapter in pcaste.Adapters)
                    {
                        VELVIVEX.CLI.Foundation.SAdapter sadapter;
                        sadapter = MatchAdapter(scaste, padapter);
                        if (sadapter != null)
                        {
                            // this is the adapter
                            VELVIVEX.CLI.Foundation.SAspect saspect = null;
                            foreach (VELVIVEX.APM.Foundation.PAspect paspect in padapter.Aspects)
                            {
                                // this is the aspect
                                saspect = null;
                                // saspect is reset for each aspect so that SetSPropertyValue
                                // fetches the runtime aspect by name for this paspect.
                                // SetSAspectValue then calls Put on it once its properties are
                                // set.
                                this.SetSAspectValue(paspect, sadapter, scaste, ref saspect, false);
                            }
                        }
                    }

                    scaste.ICaste.Put(scaste);
                }
            }
        }

        /// <summary>
        /// Applies a profile to the desktop.
        /// </summary>
        /// <param name="profileName">Name of the profile to be applied.</param>
        public void ApplyProfile(string profileName)
        {
            // The bool that ApplyByName returns is dropped, so an unknown profile name fails
            // without any signal to the caller.
            this.ApplyByName(profileName);
        }

        public void ApplyNamedProfile(string profileName)
        {
            this.ApplyProfile(profileName);
        }

        /// <summary>
        /// Registers the client delegate with the Profile Manager.
        /// </summary>
        /// <returns>Always returns true.</returns>
        public bool RegisterDelegate()
        {
            // Keeps no state. Every call succeeds, and UnregisterDelegate below has nothing to
            // undo.
            return true;
        }

        /// <summary>
        /// Unregisters the client delegate from the Profile Manager.
        /// </summary>
        public void UnregisterDelegate()
        {
        }

        /// <summary>
        /// Imports the profiles from the specified file.
        /// </summary>
        /// <param name="fileName">File to import from.</param>
        public void ImportProfile(string fileName)
        {
            // The document is replaced, not merged. The option and the profile name are still
            // taken from the registry, not from the imported file. Nothing is written to disk
            // here, so the import persists only at the next write.
            this.userProfile = this.ReadProfileDocument(fileName);
            this.ValidateProfileDocument(this.GetSupportedAspects());
            foreach (VELVIVEX.APM.Foundation.Profile profile in userProfile.NamedProfiles)
            {
                if (profile.HotKey != null)
                    this.NotifyHotkeysManager(profile, true);
            }

        }

        public void ExportProfile(string fileName)
        {
            // Writes the current document in format 1.1 to the given file, and also rewrites the
            // registry option as part of WriteProfileDocument.
            this.WriteProfileDocument("1.1", fileName);
        }

        public bool ValidateProfile(string profileName)
        {
            // An unknown name gives false. Otherwise validation removes unsupported aspects from
            // the stored profile as a side effect, and the result tells whether any aspect had to
            // be removed.
            VELVIVEX.APM.Foundation.Profile profile = this.userProfile.GetProfile(profileName);
            if (profile == null)
            {
                return false;
            }
            return this.ValidateProfile(profile, this.GetSupportedAspects());
        }


        /// <summary>
        /// Gets the list of supported aspects in the desktop.
        /// </summary>
        /// <returns>Array of aspects supported.</returns>
        public VELVIVEX.APM.Foundation.PAspect[] GetSupportedAspects()
        {
            // Builds the list of adapter and aspect pairs that profiles may hold. The adapter name
            // is InstanceName plus "." plus UDID, so an instance "A" with UDID "7" gives "A.7". A
            // profile-capable adapter also contributes a pseudo-aspect named DisplaysManager_Name,
            // which stands for the adapter's own features.
            List<PAspect> pp = new List<PAspect>();

            VELVIVEX.CLI.Foundation.XCastesBase cl = ((Runtime)this.runtime).CasteList;
            if (cl == null)
            {
                // With no caste list yet, an empty array is returned. ValidateProfile then removes
                // every aspect from the profiles it checks.
                return new PAspect[0] ;
            }

            for (int i = 0; i < cl.Count; i++)
            {
                HCaste hcaste = cl.Get(i).RefCaste;

                // If a caste is being initialized, skip it.
                if (hcaste == null)
                {
                    continue;
                }
                
                PCaste pcaste = new PCaste(hcaste.InstanceName);

                foreach (VELVIVEX.CLI.Foundation.HAdapter hadapter in hcaste.AdapterList)
                {
                    if (hadapter == null) continue;
                    VELVIVEX.CLI.Foundation.SAdapter sadapter = hadapter.SAdapter;

                    // Absent adapters are skipped, so profiles that name them fail validation and
                    // lose their aspects.
                    if (!sadapter.Present) continue;

                    string adapterName = sadapter.InstanceName + "." + sadapter.UDID;

                    PAdapter padapter = new PAdapter(adapterName, pcaste);

                    if (sadapter != null && sadapter.SupportProfile)
                    {
                        pp.Add(new PAspect(SGraphicsCaste.DisplaysManager_Name, padapter));
                    }

                    foreach (VELVIVEX.CLI.Foundation.HAspect haspect in hadapter.AspectList)
                    {
                        VELVIVEX.CLI.Foundation.SAspect saspect = haspect.SAspect;

                        if (saspect != null && saspect.SupportProfile)
                        {
                            pp.Add(new PAspect(saspect.InstanceName, padapter));
                        }
                    }
                }
            }
            return pp.ToArray();
        }

        /// <summary>
        /// Saves the logon profile or the specified profile and updates the profile option.
        /// </summary>
        public void SaveProfile(bool all, VELVIVEX.APM.Foundation.Profile profile,
            VELVIVEX.APM.Foundation.PAspect[] checkedAspects, VELVIVEX.APM.Foundation.POption option)
        {
            // first update the profile option
            if (option != POption.Unknown)
            {
                // The option and name are written to the registry at once, before the profile is
                // built. Runtime_Updated passes Unknown together with a null profile, so it never
                // reaches this branch.
                this.userProfile.ProfileOption = option;
                this.userProfile.ProfileName = profile.Name;
                this.WriteProfileOption(option, profile.Name);
            }

            // Only the exact combination of all set, with a null profile and null aspects,
            // rebuilds the logon profile. It keeps the document's logon event flags and rewrites
            // the file. If the caste list is null, nothing is changed or written.
            if (all && profile == null && checkedAspects == null)
            {
                // we are updating the logon profile
                VELVIVEX.CLI.Foundation.XCastesBase casteList = ((Runtime)runtime).CasteList;
                if (casteList != null)
                {
                    this.userProfile.LogonProfile = 
                        this.CreateProfile(casteList, "Logon", this.UserProfile.LogonProfileEvent,
                                       "This profile is for Logon");
                    this.WriteProfileDocument("1.1", this.profilePath + this.XMLFile);
                }
            }
            else 
            {
                // With all set, the checked aspects are replaced by every supported aspect, so the
                // given profile captures all profile-capable settings.
                if (all)
                {
                    // we need to get all the supported aspects
                    checkedAspects = this.GetSupportedAspects();
                }

                // write a profile
                profile = this.CreateProfile(profile, checkedAspects);

                // The hotkey is registered before the profile is added or updated.
                // NotifyHotkeysManager only logs when the key combination already has bound
                // actions.
                if (profile.HotKey != null)
                    this.NotifyHotkeysManager(profile, true);

                // A profile with an existing name replaces the stored one, and any other profile
                // is appended. The whole document is then rewritten.
                if (this.userProfile.ProfileExist(profile.Name))
                    this.userProfile.UpdateProfile(profile);
                else
                    this.userProfile.AddProfile(profile);

                this.WriteProfileDocument("1.1", this.profilePath + this.XMLFile);
            }

            return;



        }

        public void ModifyHotkey(string profileName, string modifier, string key)
        {
            VELVIVEX.APM.Foundation.Profile profile = this.userProfile.GetProfile(profileName);
            if (profile != null)
            {
                // The key text is parsed into a Keys value. Digit keys are stored as the digit
                // character: "D5" parses to Keys.D5, whose value 53 is the character '5', so "5"
                // is stored. Other keys such as "F1" keep their names.
                Keys hotKey = (Keys)new KeysConverter().ConvertFromString(key);

                if (Char.IsDigit((char)hotKey))   // need to convert to digit representation
                    key = ((char)hotKey).ToString();

                // Only the profile's hotkey record and the file change here. No event-manager
                // binding is made, because this path runs from OnBindingDataChanged after the
                // binding already exists.
                lock (profile)
                {
                    profile.HotKey = new PHotkey(modifier, key);
                    this.WriteProfileDocument("1.1", this.profilePath + this.XMLFile);
                }
            }

            // this is a logon profile
            else
            {
                // A name that matches no named profile is taken to be the logon profile. The
                // modifier and key arguments are not used. The logon profile is rebuilt from the
                // current settings, and CreateProfile reads the aspect hotkeys from the event
                // manager.
                XCastesBase casteList = ((Runtime)runtime).CasteList;
                VELVIVEX.APM.Foundation.Profile logonProfile = casteList == null ? new VELVIVEX.APM.Foundation.Profile("Logon", EventType.logon, "This is a logon profile") :
                        this.CreateProfile(casteList, "Logon", EventType.logon, "This profile is for Logon");

                userProfile.LogonProfile = logonProfile;
                this.WriteProfileDocument("1.1", this.profilePath + this.XMLFile);
            }
        }

        #endregion Instance Methods

        #region Private Methods


        /// <summary>
        /// Reads the profile from the specified file.
        /// </summary>
        /// <param name="fileName">File to read from.</param>
        /// <returns>Profile document.</returns>
        private PDocument ReadProfileDocument(string fileName)
        {
            // load the document
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            doc.XmlResolver = null;
            doc.Load(fileName);

            // get the document version
            XmlNode profileNode = doc.ChildNodes[0];
            // The version comes from the first child node of the document. A missing attribute
            // means "1.0".
            string version = profileNode.Attributes["version"] == null ? "1.0" : profileNode.Attributes["version"].Value;

            // The parser type is chosen by version, with dots turned into underscores, so "1.1"
            // selects ProfileParser_1_1 in this namespace. For an unknown version Type.GetType
            // returns null and CreateInstance throws, so the read fails.
            string profileParserName = "VELVIVEX.CLI.Component.Runtime.ProfileManager.ProfileParser_" + version.Replace(".", "_");


            // create a parser based on the document version
            ProfileParser parser = (ProfileParser)System.Activator.CreateInstance(System.Type.GetType(profileParserName));

            // parse the profile document
            parser.Parse(doc);

            // figure out the option
            string optionProfile = "Logon";
            // The option and profile name are always taken from the registry. The file supplies
            // only the profiles.
            POption option = this.ReadProfileOption(out optionProfile);

            // initialize profile document
            return new PDocument(option, optionProfile, parser.LastRememberedProfile, parser.NamedProfiles);
        }

        private POption ReadProfileOption(out string optionProfile)
        {
            // When the registry key does not exist, the defaults are the logon profile option and
            // the name "Logon".
            POption option = POption.logonprofile;
            optionProfile = "Logon";

            // open the hive
            RegistryKey hiveRoot = Registry.CurrentUser;
            RegistryKey hiveSubKey = hiveRoot.OpenSubKey(@"Software\PRIRETIA\ACE" + this.RegistryOption);

            if (hiveSubKey != null)
            {
                // The value is stored as integer text by WriteProfileOption and is cast back to
                // POption here.
                option = (POption)int.Parse(hiveSubKey.GetValue(this.OptionName).ToString());
                optionProfile = hiveSubKey.GetValue(this.OptionProfile).ToString();
                hiveSubKey.Close();
            }

            return option;
        }

        /// <summary>
        /// Creates a profile.
        /// </summary>
        /// <param name="profileName">Name of the profile.</param>
        /// <returns>Profile that was created.</returns>
        private VELVIVEX.APM.Foundation.Profile CreateProfile(XCastesBase casteList, string profileName,
                VELVIVEX.APM.Foundation.EventType et, string description)
        {
            // Builds a full profile from every caste. Each caste that is not being initialized is
            // added even when it stays empty. An adapter is included only when it supports
            // profiles and is present. For each aspect the profile records its feature values and
            // any hotkey bound to the matching aspect action.
            VELVIVEX.APM.Foundation.Profile profile = new Profile(profileName, et, description);

            // attempt to get hotkey event descriptors for the actions
            NEWAEM.Foundation.ActionDescriptor[] actionList = new NEWAEM.Foundation.ActionDescriptor[0];
            // If the aspect actions cannot be fetched, the failure is logged and the profile is
            // still built, only without hotkey actions.
            try {
                if (EventManager != null)
                    actionList = TryToGetAspectActions();
            } catch (Exception e) {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e, "Failed to get Aspect actions");
            }

            for (int i = 0; i < casteList.Count; i++)
            {
                VELVIVEX.CLI.Foundation.HCaste hcaste = casteList.Get(i).RefCaste;
                // skip this caste if it's being init
                if (hcaste == null)
                {
                    continue; 
                }
                PCaste pcaste = new PCaste(hcaste.InstanceName);
                profile.Add(pcaste);

                foreach (VELVIVEX.CLI.Foundation.HAdapter hadapter in hcaste.AdapterList)
                {
                    VELVIVEX.CLI.Foundation.SAdapter sadapter = hadapter.SAdapter;

                    if (!sadapter.SupportProfile || !sadapter.Present)
                        continue;

                    // The action lookup further down matches an action's AdapterName against this
                    // same "InstanceName.UDID" form.
                    string adapterName = (sadapter == null) ? "" : sadapter.InstanceName + "." + sadapter.UDID;
                    PAdapter padapter = new PAdapter(adapterName, pcaste);

                    foreach (VELVIVEX.CLI.Foundation.HAspect haspect in hadapter.AspectList)
                    {
                        VELVIVEX.CLI.Foundation.SAspect saspect = haspect.SAspect;

                        PAspect paspect = new PAspect(haspect.InstanceName, padapter);

                        // add the aspect hotkey
                        if (haspect != null && actionList.Length > 0)
                        {
                            // An action belongs to this aspect only when its caste, adapter and
                            // aspect names all match exactly. Its hotkey is stored under the
                            // descriptor's DisplayName, together with the modifier text, the key
                            // text and the enabled flag as "True" or "False".
                            foreach (ActionDescriptor ad in actionList)
                            {
                                AspectActionDescriptor action = ad as AspectActionDescriptor;
                                if (action != null && action.CasteName == hcaste.InstanceName 
                                    && action.AdapterName == (sadapter.InstanceName + "." + sadapter.UDID)
                                    && action.AspectName == haspect.InstanceName)
                                {
                                    bool enabled;
                                    global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor hkEvent = GetActionHotkey(action, out enabled);
                                    if (hkEvent != null)
                                    {
                                        // Digit keys are stored as the digit character, so Keys.D3
                                        // (value 51) becomes "3". Other keys keep their enum
                                        // names, so NumPad3, whose value 99 is not a digit, stays
                                        // "NumPad3".
                                        string key = !Char.IsDigit((char)hkEvent.Key) ? hkEvent.Key.ToString() : ((char)hkEvent.Key).ToString();
                                        PAction pAction = new PAction(
                                            action.DisplayName, "", "Hotkey",
                                            global::AEM.Plugin.HotKeys.Shared.HotKeyHelper.ModifiersToString(
                                                hkEvent.Modifier),
                                            key, enabled.ToString());
                                        paspect.AddAction(pAction);
                                    }
                                }
                            }
                        }

                        if (saspect != null && saspect.SupportProfile)
                        {
                            VELVIVEX.CLI.Foundation.Feature[] features = saspect.Features;
                            // Here continue moves on to the next aspect and passes over the Count
                            // check below, so an aspect whose features array is null is not added
                            // to the adapter.
                            if (features == null)
                                continue;
                            for (int j = 0; j < features.Length; j++)
                            {
                                IWriteable[] writeables = features[j].Writeables;
                                if (writeables == null) continue;
                                PFeature pFeature = new PFeature(features[j].InstanceName, paspect);
                                for (int k = 0; k < writeables.Length; k++)
                                {
                                    // The requested value of each writeable is recorded. Features
                                    // without writeables, or with none recorded, are left out.
                                    pFeature.Add(new PProperty(writeables[k].InstanceName, writeables[k].GetRequestedValue(), pFeature));
                                }
                                if (pFeature.Count > 0)
                                    paspect.Add(pFeature);
                            }
                        }
                        // Aspects and adapters are attached only when their Count is positive, so
                        // empty branches do not reach the saved file.
                        if (paspect.Count > 0)
                            padapter.Add(paspect);
                    }
                    if (padapter.Count > 0)
                        pcaste.Add(padapter);
                }
            }


            return profile;
        }

        /// <summary>
        /// Creates a profile from the current settings on the desktop.
        /// </summary>
        /// <param name="profile">Profile to be filled.</param>
        /// <param name="aspects">Aspects to be stored in the profile.</param>
        /// <returns>Profile that was filled.</returns>
        private VELVIVEX.APM.Foundation.Profile CreateProfile(VELVIVEX.APM.Foundation.Profile profile, VELVIVEX.APM.Foundation.PAspect[] aspects)
        {
            // attempt to get hotkey event descriptors for the actions
            NEWAEM.Foundation.ActionDescriptor[] actionList = new NEWAEM.Foundation.ActionDescriptor[0];
            // This overload fills the given profile with only the listed aspects. Castes that end
            // up empty are left out here, unlike in the other overload.
            try
            {
                if (EventManager != null)
                    actionList = TryToGetAspectActions();
            }
            catch (Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e, "Failed to get Aspect actions");
            }

            VELVIVEX.CLI.Foundation.XCastesBase casteList = ((Runtime)this.runtime).CasteList;
            if (casteList != null)
            {
                for (int i = 0; i < casteList.Count; i++)
                {
                    VELVIVEX.CLI.Foundation.HCaste hcaste = casteList.Get(i).RefCaste;

                    // If a caste is being initialized skip it.
                    if (hcaste == null)
                    {
                        continue;
                    }

                    PCaste pcaste = new PCaste(hcaste.InstanceName);

                    foreach (VELVIVEX.CLI.Foundation.HAdapter hadapter in hcaste.AdapterList)
                    {
                        VELVIVEX.CLI.Foundation.SAdapter sadapter = hadapter.SAdapter;

                        if (!sadapter.Present)
                            continue;

                        string adapterName = (sadapter == null) ? "" : sadapter.InstanceName + "." + sadapter.UDID;

                        PAdapter padapter = new PAdapter(adapterName, pcaste);

                        // The adapter's own features are captured under the DisplaysManager_Name
                        // pseudo-aspect when that pair is in the list. SetSPropertyValue writes
                        // them back through the adapter rather than through an aspect.
                        if (sadapter != null && sadapter.SupportProfile && IsMatch(adapterName, SGraphicsAdapter.DisplaysManager_Name, aspects))
                        {
                            PAspect ppspect = new PAspect(SGraphicsAdapter.DisplaysManager_Name, padapter);

                            VELVIVEX.CLI.Foundation.Feature[] features = sadapter.Features;
                            if (features != null)
                            {
                                for (int j = 0; j < features.Length; j++)
                                {
                                    IWriteable[] writeables = features[j].Writeables;
                                    if (writeables != null)
                                    {
                                        PFeature pFeature = new PFeature(features[j].InstanceName, ppspect);
                                        for (int k = 0; k < writeables.Length; k++)
                                        {
                                            pFeature.Add(new PProperty(writeables[k].InstanceName, writeables[k].GetRequestedValue(), pFeature));
                                        }
                                        if (pFeature.Count > 0)
                                            ppspect.Add(pFeature);
                                    }
                                }
                            }
                            if (ppspect.Count > 0)
                                padapter.Add(ppspect);
                        }

                        foreach (VELVIVEX.CLI.Foundation.HAspect haspect in hadapter.AspectList)
                        {
                            VELVIVEX.CLI.Foundation.SAspect saspect = haspect.SAspect;

                            PAspect paspect = new PAspect(haspect.InstanceName, padapter);

                            // Membership is checked by the adapter name and the runtime aspect's
                            // InstanceName against the PAspect entries built by
                            // GetSupportedAspects or passed in by the caller.
                            if (IsMatch(adapterName, saspect.InstanceName, aspects))
                            {
                                // add the aspect hotkey
                                if (haspect != null && actionList.Length > 0)
                                {
                                    foreach (ActionDescriptor ad in actionList)
                                    {
                                        AspectActionDescriptor action = ad as AspectActionDescriptor;
                                        if (action != null && action.CasteName == hcaste.InstanceName
                                            && action.AdapterName == (sadapter.InstanceName + "." + sadapter.UDID)
                                            && action.AspectName == haspect.InstanceName)
                                        {
                                            bool enabled;
                                            global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor hkEvent = GetActionHotkey(action, out enabled);
                                            if (hkEvent != null)
                                            {
                                                string key = !Char.IsDigit((char)hkEvent.Key) ? hkEvent.Key.ToString() : ((char)hkEvent.Key).ToString();
                                                // This overload stores the hotkey under the action's
                                                // Name, which is the name Apply uses to rebuild the
                                                // AspectActionDescriptor.
                                                PAction pAction = new PAction(
                                                    action.Name, "", "Hotkey",
                                                    global::AEM.Plugin.HotKeys.Shared.HotKeyHelper.ModifiersToString(
                                                        hkEvent.Modifier),
                                                    key, enabled.ToString());
                                                paspect.AddAction(pAction);
                                            }
                                        }
                                    }
                                }

                                if (saspect != null && saspect.SupportProfile)
                                {
                                    VELVIVEX.CLI.Foundation.Feature[] features = saspect.Features;
                                    // As in the other overload, a null features array skips the
                                    // aspect entirely, including any hotkey actions already
                                    // gathered for it.
                                    if (features == null)
                                        continue;
                                    for (int j = 0; j < features.Length; j++)
                                    {
                                        IWriteable[] writeables = features[j].Writeables;
                                        if (writeables != null)
                                        {
                                            PFeature pFeature = new PFeature(features[j].InstanceName, paspect);
                                            for (int k = 0; k < writeables.Length; k++)
                                            {
                                                pFeature.Add(new PProperty(writeables[k].InstanceName, writeables[k].GetRequestedValue(), pFeature));
                                            }
                                            if (pFeature.Count > 0)
                                                paspect.Add(pFeature);
                                        }
                                    }
                                }
                                if (paspect.Count > 0)
                                    padapter.Add(paspect);
                            }
                        }
                        if (padapter.Count > 0)
                            pcaste.Add(padapter);
                    }
                    if (pcaste.Count > 0)
                        profile.Add(pcaste);
                }
            }

            return profile;
        }

        /// <summary>
        /// Returns a boxed bool: false for an unknown name, true after the apply. Only ApplyProfile
        /// calls it, and it ignores the result.
        /// </summary>
        private object ApplyByName(object profileName)
        {
            VELVIVEX.APM.Foundation.Profile profile = this.userProfile.GetProfile((string)profileName);
            if (profile == null)
            {
                return false;
            }
            this.Apply(profile, false);
            return true;
        }

        /// <summary>
        /// Copies machine-wide install values into the runtime. The keys under the install branch
        /// are read as caste, then a name passed to GetSAspect, then a feature PersistentID. The
        /// value names under the last key are writeable PersistentIDs, matched without regard to
        /// case.
        /// </summary>
        private void ApplyInstallProfile()
        {
            bool applied = false;

            //Get value from Registry
            string installProfileName = @"Software\PRIRETIA\ACE";

            // 8 * IntPtr.Size is 32 in a 32-bit process and 64 in a 64-bit one, so the path
            // rewrite below depends on the bitness of the process.
            int regVMode = 8 * IntPtr.Size;
            if (regVMode == 64) //if 64bit OS
            {
                // Lower-cased so the "software" prefix matches: "Software\PRIRETIA\ACE" becomes
                // "software\wow6432node\priretia\ace".
                installProfileName = installProfileName.ToLower(new CultureInfo(""));

                //The regKey  contains software or software\wow6432node
                if (!installProfileName.Contains(Software_Wow6432Node_Name))
                {
                    //Before Replace, the regKey is software\priretia
                    installProfileName = installProfileName.Replace(Software_Name.ToLower(new CultureInfo("")), Software_Wow6432Node_Name.ToLower(new CultureInfo("")));
                }
            }

            // The result ends with a backslash, which lets caste names be added straight after it.
            installProfileName = installProfileName + InstallProfile_Name;

            Microsoft.Win32.RegistryKey installEntryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(installProfileName);

            if (installEntryKey != null)
            {
                string[] casteNameList = installEntryKey.GetSubKeyNames();
                foreach (string casteName in casteNameList)
                {
                    if (casteName != null && !casteName.Equals(String.Empty))
                    {
                        // Caste subkeys that the runtime does not know are skipped, along with
                        // everything below them.
                        VELVIVEX.CLI.Foundation.SCaste scaste = runtime.GetSCaste(casteName);
                        if (scaste != null)
                        {
                            string casteKeyName = installProfileName + casteName;
                            Microsoft.Win32.RegistryKey casteKeyNameList = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(casteKeyName);

                            if (casteKeyNameList != null)
                            {
                                string[] sAdapterNameList = casteKeyNameList.GetSubKeyNames();
                                foreach (string sAdapterName in sAdapterNameList)
                                {
                                    if (sAdapterName != null && !sAdapterName.Equals(String.Empty))
                                    {
                                        string sAdapterKeyName = casteKeyName + @"\" + sAdapterName;
                                        Microsoft.Win32.RegistryKey sAdapterKeyNameList = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sAdapterKeyName);
                                        if (sAdapterKeyNameList != null)
                                        {
                                            string[] aspectNameList = sAdapterKeyNameList.GetSubKeyNames();
                                            foreach (string aspectName in aspectNameList)
                                            {
                                                if (aspectName != null && !aspectName.Equals(String.Empty))
                                                {
                                                    string aspectKeyName = sAdapterKeyName + @"\" + aspectName;
                                                    Microsoft.Win32.RegistryKey aspectKeyNameList = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(aspectKeyName);
                                                    if (aspectKeyNameList != null)
                                                    {
                                                        string[] valueNameList = aspectKeyNameList.GetValueNames();
                                                        // An aspect key without values has nothing to apply
                                                        // and is skipped.
                                                        if (0 < valueNameList.Length)
                                                        {
                                                            // Every adapter of the caste is tried. Each one that
                                                            // has an aspect named by the second-level key gets
                                                            // the same values.
                                                            for (int sAdapterIndex = 0; sAdapterIndex < scaste.ICaste.GetNumberOfAdapters(); sAdapterIndex++)
                                                            {
                                                                VELVIVEX.CLI.Foundation.SAdapter sAdapter = scaste.ICaste.GetSAdapter(sAdapterIndex);
                                                                if (sAdapter != null)
                                                                {
                                                                    VELVIVEX.CLI.Foundation.SAspect sAspect = sAdapter.IAdapter.GetSAspect(sAdapterName);
                                                                    bool updateFlag = false;
                                                                    if (sAspect != null)
                                                                    {
                                                                        foreach (VELVIVEX.CLI.Foundation.Feature curFeature in sAspect.Features)
                                                                        {
                                                                            if (string.Equals(curFeature.PersistentID, aspectName, StringComparison.InvariantCultureIgnoreCase))
                                                                            {
                                                                                foreach (string curValueName in valueNameList)
                                                                                {
                                                                                    foreach (VELVIVEX.CLI.Foundation.IWriteable curWriteable in curFeature.Writeables)
                                                                                    {
                                                                                        if (string.Equals(curWriteable.PersistentID, curValueName, StringComparison.InvariantCultureIgnoreCase))
                                                                                        {
                                                                                            // The value is read as a string. Registry values of
                                                                                            // other kinds become null through the as cast, and
                                                                                            // that null is passed on.
                                                                                            curWriteable.SetRequestedValue(aspectKeyNameList.GetValue(curValueName) as string);
                                                                                            updateFlag = true;
                                                                                            break;
                                                                                        }
                                                                                    }
                                                                                }

                                                                                // Only the first feature whose PersistentID matches
                                                                                // is updated, and then the search of that aspect's
                                                                                // features stops.
                                                                                break;
                                                                            }
                                                                        }

                                                                    }

                                                                    // Put is called only for aspects where at least one
                                                                    // writeable was set.
                                                                    if (updateFlag)
                                                                    {
                                                                        sAspect.IAspect.Put(sAspect);
                                                                        applied = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }

                                                
                                            }
                                            
                                        }
                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (applied)
            {
                // A single forced runtime apply follows all the aspect writes, and only when
                // something changed.
                this.runtime.Apply(ApplyType.Force, true);
            }
        }

        private void Apply(VELVIVEX.APM.Foundation.Profile profile, bool bFirstTime)
        {
            // disable runtime update notification
            bool oldUpdateNotifyEnabled = this.updateNotifyEnabled;
            // applied turns true as soon as any aspect of a matched, present adapter is visited,
            // whether or not any value changed, and that triggers the forced runtime apply.
            bool applied = false;

            // Runtime_Updated is detached during the apply, so the apply does not trigger a save
            // or launch. The previous state is restored at the end, also when the apply throws.
            if (this.updateNotifyEnabled)
            {
                this.runtime.ComponentUpdated -= new NotifyComponent(Runtime_Updated);
                this.updateNotifyEnabled = false;
            }

            try
            {
                // load the hotkey event descriptors
                List<HotkeyToAspectActionBinding> hotkeyList = new List<HotkeyToAspectActionBinding>();

                // setup the aspect values in the profile 
                // this should be done as a batch operation
                lock (profile)
                {
                    VELVIVEX.CLI.Foundation.SCaste scaste;
                    foreach (VELVIVEX.APM.Foundation.PCaste pcaste in profile.Castes)
                    {
                        scaste = this.runtime.GetSCaste(pcaste.Name);
                        foreach (VELVIVEX.APM.Foundation.PAdapter padapter in pcaste.Adapters)
                        {
                            VELVIVEX.CLI.Foundation.SAdapter sadapter;
                            // Adapters that are absent, or whose "InstanceName.UDID" no longer
                            // matches, are skipped together with their aspects and hotkeys.
                            sadapter = MatchAdapter(scaste, padapter);
                            if (sadapter != null)
                            {
                                foreach (VELVIVEX.APM.Foundation.PAspect paspect in padapter.Aspects)
                                {
                                    // this is the aspect
                                    VELVIVEX.CLI.Foundation.SAspect saspect = null;
                                    if (!applied)
                                    {
                                        applied = true;
                                    }
                                    // bFirstTime true writes every stored value. When it is false,
                                    // only the values that differ from the current requested
                                    // values are written.
                                    this.SetSAspectValue(paspect, sadapter, scaste, ref saspect, bFirstTime);

                                    // set up hotkeys
                                    System.Windows.Forms.KeysConverter kc = new System.Windows.Forms.KeysConverter();
                                    foreach (VELVIVEX.APM.Foundation.PAction pAction in paspect.Actions)
                                    {
                                        // Only actions whose event is "hotkey" in any case and
                                        // that have a non-empty key become bindings.
                                        if (pAction.Event.ToLower().Equals("hotkey") && pAction.Key.Length > 0)
                                        {
                                            // Stored key text is turned back into a Keys value.
                                            // Names such as "F1" are parsed directly. A single
                                            // digit such as "5" is turned into its character code,
                                            // 53, and that number text parses to Keys.D5, which
                                            // reverses the storage done by CreateProfile.
                                            Keys action = (pAction.Key.Length > 1 || !Char.IsDigit(pAction.Key[0])) ? (Keys)kc.ConvertFromString(pAction.Key)
                                                : (Keys)kc.ConvertFromString(Convert.ToInt32(pAction.Key[0]).ToString());
                                            AspectActionDescriptor action2 = new AspectActionDescriptor(pcaste.Name, padapter.Name,
                                                paspect.Name, pAction.Name);
                                            global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor hkEvent = new
                                                global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor(action,
                                                    global::AEM.Plugin.HotKeys.Shared.HotKeyHelper.StringToModifiers(pAction.Modifier));
                                            // The State text must be "True" or "False" in any
                                            // case, which is what CreateProfile stores. Any other
                                            // text throws and ends the apply, and the finally
                                            // block still restores the notifications.
                                            HotkeyToAspectActionBinding htaaBinding = new HotkeyToAspectActionBinding(hkEvent, action2, bool.Parse(pAction.State));
                                            hotkeyList.Add(htaaBinding);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Only apply if we have something to apply
                if (applied)
                {
                    // The second argument tells the runtime whether the applied profile is the
                    // logon profile.
                    this.runtime.Apply(ApplyType.Force, PDocument.IsLogonProfile(profile));
                }

                // process hotkeys.
                if (PDocument.IsLogonProfile(profile))
                {
                    // Aspect hotkeys are rebound only for the logon profile. All existing
                    // aspect-action hotkey bindings are removed first, then the ones gathered from
                    // the profile are recreated. For named profiles the stored aspect hotkeys are
                    // ignored.
                    if (EventManager != null)
                    {

                        // delete all hotkey bindings.
                        RemoveHotkeyBindings();

                        // re-create hotkey bindings according to the profile.
                        if (hotkeyList.Count > 0)
                            this.SetHotKeyList(hotkeyList);
                    }
                    else
                        LOG.Foundation.LogMessages.LogError("No connection to HotKey Manager - unable to restore HotKeys!");
                }

                // remember the application to be launched
                if (profile.Application != null && profile.Application.Launch)
                {
                    // The name is only remembered here. Runtime_Updated starts the program on the
                    // next runtime update, once notifications are enabled again.
                    this.applicationName = profile.Application.Name;
                }
            }
            finally
            {
                // enable notifications
                if (oldUpdateNotifyEnabled)
                    this.runtime.ComponentUpdated += new NotifyComponent(Runtime_Updated);
                // The flag is restored to the value it had on entry, so applies made during
                // construction leave it false and the handler unsubscribed.
                this.updateNotifyEnabled = oldUpdateNotifyEnabled;
            }
        }

        /// <summary>
        /// Validate the profile document to make sure the aspects specified in the document are still valid.
        /// </summary>
        /// <param name="supportedAspects">Aspects supported on the desktop.</param>
        private void ValidateProfileDocument(VELVIVEX.APM.Foundation.PAspect[] supportedAspects)
        {
            // Every named profile and the logon profile are pruned in place. The per-profile
            // results are not used.
            foreach (VELVIVEX.APM.Foundation.Profile profile in this.userProfile.NamedProfiles)
            {
                this.ValidateProfile(profile, supportedAspects);
            }
            this.ValidateProfile(this.userProfile.LogonProfile, supportedAspects);
        }

        /// <summary>
        /// Validate a profile to see if all the aspects specified are still valid.
        /// </summary>
        /// <param name="profile">Profile to be validated.</param>
        /// <param name="supportedAspects">Aspects supported on the desktop.</param>
        /// <returns>True if no aspect had to be removed.</returns>
        private bool ValidateProfile(VELVIVEX.APM.Foundation.Profile profile, VELVIVEX.APM.Foundation.PAspect[] supportedAspects)
        {
            // Unsupported aspects are collected first and removed afterwards, because removing
            // them while enumerating padapter.Aspects would change the collection being
            // enumerated. Example: an adapter holding aspects A (supported) and B (not) keeps A,
            // loses B, and the result is false. Adapters and castes left empty stay in the
            // profile.
            bool valid = true;
            foreach (VELVIVEX.APM.Foundation.PCaste pcaste in profile.Castes)
            {
                // check all the adapters
                foreach (VELVIVEX.APM.Foundation.PAdapter padapter in pcaste.Adapters)
                {
                    List<VELVIVEX.APM.Foundation.PAspect> toBeRemoved = new List<PAspect>();
                    // check all the aspects
                    foreach (VELVIVEX.APM.Foundation.PAspect paspect in padapter.Aspects)
                    {
                        if (!this.IsMatch(padapter.Name, paspect.Name, supportedAspects))
                        {
                            // the adapter name or caste name has changed, the aspect
                            // is no longer valid. So remove the aspect.
                            toBeRemoved.Add(paspect);
                        }
                    }

                    // remove aspects
                    foreach (VELVIVEX.APM.Foundation.PAspect pa in toBeRemoved)
                    {
                        padapter.Remove(pa);
                    }
                    // if the toBeRemoved array list length is 0
                    // this profile is still valid
                    valid &= (toBeRemoved.Count <= 0);
                }
            }
            return valid;
        }

        /// <summary>
        /// Determines if the adapter name and aspect specified are in the aspectList.
        /// </summary>
        /// <param name="adapterName">Name of the adapter.</param>
        /// <param name="aspectName">Name of the aspect.</param>
        /// <param name="aspectList">Aspects to search.</param>
        /// <returns>True if a matching aspect was found.</returns>
        private bool IsMatch(string adapterName, string aspectName, VELVIVEX.APM.Foundation.PAspect[] aspectList)
        {
            try
            {
                // A null adapter or aspect name never matches. Any exception during the search,
                // such as from a null list, is logged and counted as no match.
                if (adapterName == null || aspectName == null)
                {
                    return false;
                }
                foreach (VELVIVEX.APM.Foundation.PAspect pp in aspectList)
                {
                    // A linear search with exact, case-sensitive comparison of both the aspect
                    // name and the adapter name.
                    if (pp.Name == aspectName && pp.Adapter.Name == adapterName)
                    {
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
            return false;
        }

        /// <summary>
        /// Find an adapter that matches the scaste and padapter specified.
        /// </summary>
        /// <param name="scaste">Caste to search.</param>
        /// <param name="padapter">Adapter of the profile.</param>
        /// <returns>Matching adapter, or null when no present adapter matches.</returns>
        private VELVIVEX.CLI.Foundation.SAdapter MatchAdapter(VELVIVEX.CLI.Foundation.SCaste scaste, VELVIVEX.APM.Foundation.PAdapter padapter)
        {
            // Returns the first present adapter whose "InstanceName.UDID" equals the profile's
            // adapter name, or null when none matches.
            VELVIVEX.CLI.Foundation.SAdapter sadapter = null;
            for (int i = 0; i < scaste.ICaste.GetNumberOfAdapters(); i++)
            {
                sadapter = scaste.ICaste.GetSAdapter(i);

                if (sadapter != null && sadapter.Present)
                {
                    string adapterName = sadapter.InstanceName + "." + sadapter.UDID;
                    if (padapter.Name == adapterName)
                    {
                        // we found a match
                        return sadapter;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Notifies the Hotkeys Manager of a profile
        /// </summary>
        /// <param name="profile">Profile whose hotkey is added or removed.</param>
        /// <param name="addHotkey">True to add the hotkey, false to remove it.</param>
        private void NotifyHotkeysManager(VELVIVEX.APM.Foundation.Profile profile, bool addHotkey)
        {
            // Adding converts the stored key, registers the profile action and its event when
            // needed, binds them and records which profile the event applies. Removing deletes the
            // profile action, stops the event once nothing is bound to it, and drops the mapping.
            // Without an event manager, only an error is logged.
            if (EventManager == null)
            {
                LOG.Foundation.LogMessages.LogError("No connection to HotKey Manager - unable to add HotKey!");
                return;
            }

            if (addHotkey)
            {
                lock (profile)
                {
                    string modifier = profile.HotKey.Modifier;
                    global::AEM.Plugin.HotKeys.Shared.HotKeyModifiers kMods = global::AEM.Plugin.HotKeys.Shared.HotKeyHelper.StringToModifiers(modifier);
                    System.Windows.Forms.KeysConverter kc = new System.Windows.Forms.KeysConverter();

                    Keys key = Keys.None;
                    // A key name such as "F5" is parsed directly. A single digit such as "5" goes
                    // through its character code 53 to Keys.D5. An empty key leaves Keys.None, and
                    // then nothing is registered.
                    if (profile.HotKey.Key.Length > 1 || (profile.HotKey.Key.Length > 0 && !Char.IsDigit(profile.HotKey.Key[0])))
                        key = (Keys)kc.ConvertFromString(profile.HotKey.Key);
                    else if (profile.HotKey.Key.Length > 0)
                        key = (Keys)kc.ConvertFromString(Convert.ToInt32(profile.HotKey.Key[0]).ToString());

                    if (!key.Equals(Keys.None))
                    {
                        try {
                            ProfileActionDescriptor action = new ProfileActionDescriptor(profile.Name);
                            // Asks whether the event manager already knows this key and modifier
                            // combination. A known event is reused rather than created again.
                            global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor hkEvent = EventManager.TryGetEvent(new global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor(key, kMods))
                                    as global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor;

                            // A combination that already has bound actions is left alone and only
                            // logged, so a second profile cannot take a key combination that is
                            // already in use.
                            if (hkEvent == null || EventManager.GetBoundActions(hkEvent).Length == 0) {
                                if (hkEvent == null) {
                                    // The sink, the profile action with HandleHotkeyEvent as its
                                    // handler, and the firing event are set up only when the event
                                    // did not exist yet.
                                    this.CreateSink(action);

                                    // setup the Profile action
                                    EventManager.AddAction(action, global::AEM.Plugin.HotKeys.Shared.HotKeyUIHandler.HotKeyLevels.Level1,
                                    new VELVIVEX.NEWAEM.Foundation.RemoteActionAdapter(new EventHandler(HandleHotkeyEvent)));

                                    // setup the event
                                    EventManager.StartFiringEvent(new global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor(key, kMods), global::AEM.Plugin.HotKeys.Shared.HotKeyUIHandler.HotKeyLevels.Level1);
                                    hkEvent = new global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor(key, kMods); 
                                
                                }
                                 // The binding and the mapping from the event name to the profile
                                 // name are what HandleHotkeyEvent later uses to find the profile
                                 // when the key fires.
                                 EventManager.Bind(action, hkEvent);

                                // remember the mapping from the HotKey event to the profile name.
                                HotkeyToProfileMapping_[hkEvent.Name] = profile.Name;

                                // check if HotKey source is enabled, since otherwise we can't really do anything...
                                VELVIVEX.NEWAEM.Foundation.SourceDescriptor[] sources = EventManager.GetSources();
                                // The binding is kept even when the "HotKey Source" is disabled.
                                // That case is only logged.
                                VELVIVEX.NEWAEM.Foundation.SourceDescriptor hotkeySource = null;
                                foreach (VELVIVEX.NEWAEM.Foundation.SourceDescriptor src in sources) {
                                    if (src.Name == "HotKey Source") {
                                        hotkeySource = src;
                                        break;
                                    }
                                }
                                if (hotkeySource != null && hotkeySource.Enabled == false) {
                                    LOG.Foundation.LogMessages.LogError("Hotkeys is disabled currently, you need to enable it for action.");
                                }
                            }
                            else {
                                LOG.Foundation.LogMessages.LogError("This key is active, we need more information of return.");                            
                            }
                             
                        } catch (Exception e) {
                            LOG.Foundation.LogMessages.Exception(e);
                        }
                    }
                }
            }
            else
            {
                lock (profile)
                {
                    string modifier = profile.HotKey.Modifier;
                    global::AEM.Plugin.HotKeys.Shared.HotKeyModifiers kMods = global::AEM.Plugin.HotKeys.Shared.HotKeyHelper.StringToModifiers(modifier);
                    System.Windows.Forms.KeysConverter kc = new System.Windows.Forms.KeysConverter();

                    Keys key = Keys.None;
                    if (profile.HotKey.Key.Length > 1 || (profile.HotKey.Key.Length > 0 && !Char.IsDigit(profile.HotKey.Key[0])))
                        key = (Keys)kc.ConvertFromString(profile.HotKey.Key);
                    else if (profile.HotKey.Key.Length > 0)
                        key = (Keys)kc.ConvertFromString(Convert.ToInt32(profile.HotKey.Key[0]).ToString());

                    // remove all hotkey bindings to the profile action.
                    EventManager.RemoveAction(new ProfileActionDescriptor(profile.Name));

                    // stop firing the event.
                    global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor hkEvent = new
                            global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor(key, kMods);

                    // The event keeps firing while other actions are still bound to it. It stops
                    // only when no binding is left.
                    VELVIVEX.NEWAEM.Foundation.BindingDescriptor[] bindings = EventManager_.GetBoundActions(hkEvent);
                    if (bindings.Length == 0) {
                        EventManager.StopFiringEvent(hkEvent);
                    }
                    
                    // remove profile name.
                    HotkeyToProfileMapping_.Remove(hkEvent.Name);
                }
            }
        }

        /// <summary>
        /// Set the desktop settings to the values specified in the paspect.
        /// </summary>
        /// <param name="paspect">Aspect of the profile.</param>
        /// <param name="sadapter">Adapter on the desktop.</param>
        /// <param name="scaste">Caste on the desktop.</param>
        private void SetSAspectValue(VELVIVEX.APM.Foundation.PAspect paspect, VELVIVEX.CLI.Foundation.SAdapter sadapter,
            VELVIVEX.CLI.Foundation.SCaste scaste, ref VELVIVEX.CLI.Foundation.SAspect saspect, bool bFirstTime)
        {
            // we need to go into the features, make sure the option writeables are correct
            // then update the values
            foreach (VELVIVEX.APM.Foundation.PFeature pfeature in paspect.Features)
            {
                // Each property is set separately. A property that throws is logged and skipped,
                // and the rest of the aspect still applies.
                foreach (VELVIVEX.APM.Foundation.PProperty pproperty in pfeature.Properties)
                {
                    try
                    {
                        SetSPropertyValue(pproperty, paspect.Name, sadapter, scaste, ref saspect, bFirstTime);
                    }
                    catch (Exception e)
                    {
                        // invalid property found. ignore it.
                        // log the error for future examination.
                        LOG.Foundation.LogMessages.Exception(e);
                    }
                }
            }
            // SetSPropertyValue calls Put on an aspect only when it moves on to another one, so
            // the last aspect handled is committed here.
            if (saspect != null)
            {
                saspect.IAspect.Put(saspect);
            }
        }

        private void SetSPropertyValue(VELVIVEX.APM.Foundation.PProperty pp, string aspectName,
            VELVIVEX.CLI.Foundation.SAdapter sa, VELVIVEX.CLI.Foundation.SCaste sc, ref VELVIVEX.CLI.Foundation.SAspect saspect, bool bFirstTime)
        {
            // The pseudo-aspect path matches writeables by name alone across all the adapter's
            // features, and commits the adapter with Put after each property. The aspect path
            // below also requires the feature name to match.
            if (sa.SupportProfile && SGraphicsAdapter.DisplaysManager_Name == aspectName)
            {
                // setup the current aspect
                foreach (VELVIVEX.CLI.Foundation.Feature feature in sa.Features)
                {
                    VELVIVEX.CLI.Foundation.IWriteable[] writeables = feature.Writeables;
                    if (writeables != null)
                    {
                        for (int i = 0; i < writeables.Length; i++)
                        {
                            if (writeables[i].InstanceName.Equals(pp.Name))
                            {
                                // Comparing with Equals avoids rewriting values that already hold,
                                // unless bFirstTime asks for every value to be written.
                                if (bFirstTime || !writeables[i].GetRequestedValue().Equals(pp.PropertyValue))
                                {
                                    writeables[i].SetRequestedValue(pp.PropertyValue);
                                }
                            }
                        }
                    }
                }

                sa.IAdapter.Put(sa);
            }
            else 
            {
                //check aspect
                if (saspect == null || saspect.InstanceName != aspectName)
                {
                    // this is a new aspect, put previous one
                    if (saspect != null)
                    {
                        // saspect acts as a cache across calls. A property for a different aspect
                        // first commits the cached aspect with Put and then fetches the new one.
                        // An aspect the adapter does not have makes the property a no-op.
                        saspect.IAspect.Put(saspect);
                    }
                    // get the new aspect
                    saspect = sa.IAdapter.GetSAspect(aspectName);
                }
                if (saspect == null)
                {
                    return;
                }

                //set value
                foreach (VELVIVEX.CLI.Foundation.Feature feature in saspect.Features)
                {
                    VELVIVEX.CLI.Foundation.IWriteable[] writeables = feature.Writeables;

                    if (writeables != null)
                    {
                        for (int i = 0; i < writeables.Length; i++)
                        {
                            if (feature.InstanceName.Equals(pp.Feature.Name) && writeables[i].InstanceName.Equals(pp.Name))
                            {
                                if (bFirstTime || !writeables[i].GetRequestedValue().Equals(pp.PropertyValue))
                                {
                                    writeables[i].SetRequestedValue(pp.PropertyValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        private void WriteProfileDocument(string version, string fileName)
        {
            // One write at a time: a save, add or delete writes outside the document's lock, beside the runtime
            // update's rewrite inside it (two writes at once failed with a sharing violation).
            lock (this.userProfile)
            {
                // The registry option is written first, then the logon and named profiles are
                // written to the file in the given format version.
                this.WriteProfileOption(this.userProfile.ProfileOption, this.userProfile.ProfileName);
                ProfileBuilder.Write(version, this.userProfile.LogonProfile,
                                     this.userProfile.NamedProfiles, fileName);
            }
        }

        private void WriteProfileOption(POption option, string optionProfile)
        {
            // CreateSubKey opens the key, or creates it when it is missing. A null profile name is
            // stored as an empty string.
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\PRIRETIA\ACE" + RegistryOption);
            key.SetValue(this.OptionName, ((int)option).ToString());
            key.SetValue(this.OptionProfile, optionProfile == null ? "" : optionProfile);
            key.Close();
        }

        private void Runtime_Updated(SComponent newSComponent)
        {
            lock (userProfile)
            {
                // A launch is pending only after Apply has stored the name of a profile
                // application marked for launch.
                if (this.applicationName.Length > 0)
                {
                    string oldCurrentDirectory = System.IO.Directory.GetCurrentDirectory();
                    try
                    {
                        // now launch if necessary
                        System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(this.applicationName));
                        // The working directory is set to the program's own folder for the launch
                        // and restored in the finally block. The name is cleared only after a
                        // successful start, so a failed launch is tried again on the next update.
                        System.Diagnostics.Process.Start(this.applicationName);

                        // clear up the applicationName to shudown duplicate launch
                        this.applicationName = "";
                    }
                    catch (Exception e)
                    {
                        VELVIVEX.LOG.Foundation.LogMessages.Exception(e, "Launching " + this.applicationName + " failed");
                    }
                    finally
                    {
                        System.IO.Directory.SetCurrentDirectory(oldCurrentDirectory);
                    }
                }
                
                // Every runtime update ends by rebuilding the logon profile from the current
                // settings and rewriting the file. This is the same SaveProfile call that ignores
                // the option.
                this.SaveProfile(true, null, null, POption.Unknown);
            }
        }

        private NEWAEM.Foundation.ActionDescriptor[] TryToGetAspectActions()
        {
            // Returns the actions of the sink named "Aspect Actions", or an empty array when there
            // is no event manager or no such sink.
            NEWAEM.Foundation.ActionDescriptor[] actionDescriptors = new NEWAEM.Foundation.ActionDescriptor[0];
            if (EventManager != null)
            {
                NEWAEM.Foundation.SinkDescriptor[] sinks = EventManager.GetSinks();

                foreach (NEWAEM.Foundation.SinkDescriptor sink in sinks) {
                    if (sink.Name == "Aspect Actions") {
                        actionDescriptors = EventManager.GetSinkActions("Aspect Actions");
                        break;
                    }
                }
            }
            return actionDescriptors;
        }

        private void CreateSink(ActionDescriptor actionDescriptor)
        {
            // A sink is registered only when none with the action's SinkName exists yet, so
            // calling this again does not add duplicates.
            bool sinkFound = false;
            NEWAEM.Foundation.SinkDescriptor[] sinks = EventManager_.GetSinks();
            foreach (VELVIVEX.NEWAEM.Foundation.SinkDescriptor sink in sinks) {
                if (sink.Name == actionDescriptor.SinkName) {
                    sinkFound = true;
                    break;
                }
            }

            if (sinkFound == false) {
                EventManager_.RegisterSink(new VELVIVEX.NEWAEM.Foundation.SinkDescriptor(actionDescriptor.SinkName));
            }
        }

        private void RemoveHotkeyBindings()
        {            
            // If the actions cannot be fetched, nothing is unbound. The failure is logged and the
            // apply goes on.
            NEWAEM.Foundation.ActionDescriptor[] actionDescriptors = new NEWAEM.Foundation.ActionDescriptor[0];
            try {
                if (EventManager != null) 
                    actionDescriptors = TryToGetAspectActions();
            }
            catch (Exception e) {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e, "Failed to get Aspect actions");
            }            

            bool backup;
            foreach (ActionDescriptor ad in actionDescriptors) {
                global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor hkEvent = GetActionHotkey(ad, out backup);
                // Only the first hotkey that GetActionHotkey finds for each action is unbound. The
                // event stops firing once it has no bound actions left.
                if (hkEvent != null) {
                    EventManager.Unbind(ad, hkEvent);

                    BindingDescriptor[] bindingDescriptors = EventManager_.GetBoundActions(hkEvent);
                    if (bindingDescriptors.Length == 0) {
                        EventManager.StopFiringEvent(hkEvent);
                    }                
                }
            }
        }

        private void SetHotKeyList(List<HotkeyToAspectActionBinding> hotkeyList)
        {
            // A binding is recreated only when its aspect action exists in the event manager. A
            // known event is reused, and a missing one is created and started. The enabled state
            // stored in the profile is copied onto the binding.
            foreach (HotkeyToAspectActionBinding binding in hotkeyList)
            {
                VELVIVEX.AEM.Actions.CCAA.Shared.AspectActionDescriptor aspect
                    = EventManager.TryGetAction(binding.AspectAction) as VELVIVEX.AEM.Actions.CCAA.Shared.AspectActionDescriptor;
                if (aspect != null)
                {
                    global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor eventDescriptor
                        = EventManager.TryGetEvent(binding.HotkeyEvent) as global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor;
                    if (eventDescriptor == null) {
                        eventDescriptor = new global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor(binding.HotkeyEvent.Key, binding.HotkeyEvent.Modifier);
                        EventManager.StartFiringEvent(eventDescriptor, global::AEM.Plugin.HotKeys.Shared.HotKeyUIHandler.HotKeyLevels.Level1);
                    }
                    
                    NEWAEM.Foundation.BindingDescriptor bindingDescriptor = new NEWAEM.Foundation.BindingDescriptor(aspect, eventDescriptor, true);
                    bindingDescriptor.Enabled = binding.Enabled;
                    EventManager.Bind(bindingDescriptor);                    
                }
            }
        }

        private void HandleHotkeyEvent(object source, EventArgs eventArgs)
        {
            string profileName = null;

            // Arguments that are not an events collection are logged and ignored.
            NEWAEM.Foundation.EventsCollection eventCollection = eventArgs as VELVIVEX.NEWAEM.Foundation.EventsCollection;
            if (eventCollection == null) {
                LOG.Foundation.LogMessages.LogError("Failed to cast eventsArgs to EventsCollection");
                return;
            }

            List<NEWAEM.Foundation.EventsCollectionItem> collection = eventCollection.Events;
            foreach (NEWAEM.Foundation.EventsCollectionItem item in collection) {
                global::AEM.Plugin.HotKeys.Shared.HotkeyEvent args
                    = item.EventArgs as global::AEM.Plugin.HotKeys.Shared.HotkeyEvent;
                if (args == null) {
                    LOG.Foundation.LogMessages.LogError("Failed to cast EventsCollectionItem to HotkeyEvent");
                    continue;
                }

                // Every item is checked. When several items map to profiles, the last one decides
                // which profile is applied.
                if (HotkeyToProfileMapping_.ContainsKey(args.Name)) {
                    profileName = HotkeyToProfileMapping_[args.Name];
                }
            }

            // The profile is applied through ApplyProfile. Exceptions are logged so that they do
            // not propagate out of this event handler.
            if (profileName != null) {
                try {
                    ApplyProfile(profileName);
                }
                catch (Exception e) {
                    LOG.Foundation.LogMessages.Exception(e, "Profile Manager threw an exception when applying profile " + profileName);
                }
            }
            else {
                LOG.Foundation.LogMessages.LogError("Failed to find profile.");
            }            
        }

        private void OnBindingDataChanged(object sender, EventArgs e)
        {
            VELVIVEX.NEWAEM.Foundation.BindingDataChangedEventArgs data = e as VELVIVEX.NEWAEM.Foundation.BindingDataChangedEventArgs;
            lock (HotkeySavingLock) {
                if (null != e)
                {
                    // Only profile actions and aspect actions are handled. Bindings to other
                    // actions do not change any saved profile.
                    ActionDescriptor action = EventManager.TryGetAction(data.Binding.SinkName, data.Binding.ActionName);
                    // We only care about profile and apsect action
                    if (null != action &&
                            ((action is ProfileActionDescriptor) ||
                                (action is AspectActionDescriptor)))
                    {
                        try
                        {
                            string modifier = "";
                            string key = "";
                            // When the binding's event is a hotkey event, its key name (such as
                            // "D5") and its modifier text are taken. Otherwise both stay empty.
                            EventDescriptor eventDesc = EventManager.TryGetEvent(data.Binding.SourceName, data.Binding.EventName);

                            // we need to update profile
                            if (null != eventDesc && eventDesc is global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor)
                            {                                
                                global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor ecEvent = eventDesc as global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor;

                                 // For a profile action, the event name is mapped to the profile,
                                 // so the key bound in the hotkey manager applies that profile
                                 // when pressed.
                                 key = ecEvent.Key.ToString();
                                 modifier = global::AEM.Plugin.HotKeys.Shared.HotKeyHelper.ModifiersToString(ecEvent.Modifier);
                                 // a profile's key bound in the hotkey manager applies the profile
                                 if (action is ProfileActionDescriptor)
                                     HotkeyToProfileMapping_[ecEvent.Name] = action.Name;
                            }
                            // For a profile action this stores the new key on the named profile.
                            // Any other action name usually matches no profile, so ModifyHotkey
                            // rebuilds the logon profile and picks up the aspect hotkeys from the
                            // event manager.
                            ModifyHotkey(action.Name, modifier, key);
                        }
                        catch (Exception ex)
                        {
                            LOG.Foundation.LogMessages.Exception(ex, "Profile Manager threw an exception when saving the hotkey information");
                        }
                    }
                }
            }
        }

        ///
        /// <summary>
        /// Returns the hotkey action for specified action. If action doesn't have corresponding hotkey, null is returned.
        /// </summary>
        ///
        private global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor GetActionHotkey(ActionDescriptor action, out bool enabled) {
            // enabled defaults to true and is updated only when a hotkey binding is found. Only
            // the first binding from the "HotKey Source" is used, and it is matched by event name
            // against that source's events. The result is null when there is no binding or no
            // event with that name.
            enabled = true;
            VELVIVEX.NEWAEM.Foundation.SourceDescriptor source = new VELVIVEX.NEWAEM.Foundation.SourceDescriptor(
                        "HotKey Source");
            global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor hotkeyEvent = null;
            BindingDescriptor[] hotKeys = EventManager.GetBoundEventsBySource(
                  action, source);
            if (hotKeys.Length > 0) {
                EventDescriptor[] descriptors = EventManager_.GetSourceEvents(source);
                foreach (EventDescriptor desc in descriptors)
                    if (desc.Name == hotKeys[0].EventName) {
                        hotkeyEvent = desc as global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor;
                        if (hotkeyEvent == null) {
                            // An event that matches by name but is not a hotkey descriptor is
                            // reported as an error through ReportErrorAndThrowException.
                            LOG.Foundation.LogMessages.ReportErrorAndThrowException(string.Format("{0} is expected to be hotkey event.", desc.Name));
                        }
                        enabled = hotKeys[0].Enabled;
                        break;
                    }
            }
            return hotkeyEvent;
        }

        /// <summary>
        /// Holds a hotkey event, the aspect action it triggers and whether the binding is enabled.
        /// Apply gathers these from the profile and hands them to SetHotKeyList after the old
        /// aspect bindings are removed.
        /// </summary>
        private struct HotkeyToAspectActionBinding {
            public global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor HotkeyEvent;
            public VELVIVEX.AEM.Actions.CCAA.Shared.AspectActionDescriptor AspectAction;
            public bool Enabled;
            public HotkeyToAspectActionBinding(global::AEM.Plugin.HotKeys.Shared.HotKeyEventDescriptor hotkeyEvent, 
                VELVIVEX.AEM.Actions.CCAA.Shared.AspectActionDescriptor aspectAction, bool enabled)  {
                this.AspectAction = aspectAction;
                this.HotkeyEvent = hotkeyEvent;
                this.Enabled = enabled;
            }
        }

        #endregion 
    }
    #endregion RT_ProfileManager
}
