/*
 * Rebuilds Profile object trees from profile XML in two layouts. The abstract ProfileParser holds
 * the results and the attribute readers shared by both layouts. Each sealed subclass's Parse
 * checks the root's version attribute: ProfileParser_1_1 requires "1.1" and nested
 * Caste/Adapter/Aspect elements. ProfileParser_1_0 requires no version attribute and reads Aspect
 * elements placed directly under Profile, creating or reusing a caste and adapter for each from
 * its "caste" and "adaptersignature" attributes. Both route a profile named "Logon" (any case) to
 * LastRememberedProfile and every other profile to NamedProfiles. Structural mismatches raise
 * ApplicationException.
 */
using System;
using System.Xml;
using System.Collections.Generic;

using VELVIVEX.APM.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.ProfileManager
{
    internal abstract class ProfileParser
    {
        /// <summary>
        /// Stays null unless Parse meets a profile named "Logon"; when several match, the last one
        /// read wins.
        /// </summary>
        protected Profile lrProfile;
        /// <summary>
        /// Filled in document order and never cleared, so a second Parse on the same instance
        /// appends to the earlier results.
        /// </summary>
        protected List<Profile> namedProfiles;

        public ProfileParser()
        {
            namedProfiles = new List<Profile>();
        }

        public abstract void Parse(XmlDocument profileDoc);

        public Profile LastRememberedProfile
        {
            get
            {
                return lrProfile;
            }
        }

        /// <summary>
        /// ToArray returns a new array on each call; the Profile objects in it are the same
        /// instances held in the list.
        /// </summary>
        public Profile[] NamedProfiles
        {
            get
            {
                return namedProfiles.ToArray();
            }
        }

        /// <summary>
        /// Attribute names are matched case-insensitively and unknown attributes are ignored. A
        /// missing attribute leaves its default ("" or false). A boolean value other than
        /// true/false text makes bool.Parse throw FormatException.
        /// </summary>
        protected virtual PApplication ReadPApplication(XmlNode node)
        {
            string name = "";
            string friendlyName = "";
            bool launch = false;
            bool loadOnstart = false;
            bool restoreOnexit = false;

            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name.ToLower().Equals("name"))
                {
                    name = attr.Value;
                }
                else if (attr.Name.ToLower().Equals("friendlyname"))
                {
                    friendlyName = attr.Value;
                }
                else if (attr.Name.ToLower().Equals("launch"))
                {
                    launch = bool.Parse(attr.Value);
                }
                else if (attr.Name.ToLower().Equals("loadonstart"))
                {
                    loadOnstart = bool.Parse(attr.Value);
                }
                else if (attr.Name.ToLower().Equals("restoreonexit"))
                {
                    restoreOnexit = bool.Parse(attr.Value);
                }
            }
        
            return new PApplication(name, friendlyName, launch, loadOnstart, restoreOnexit);
        }

        /// <summary>
        /// Same matching rules as ReadPApplication; a missing modifier or key stays "".
        /// </summary>
        protected virtual PHotkey ReadPHotkey(XmlNode node)
        {
            string modifier = "";
            string key = "";

            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name.ToLower().Equals("modifier"))
                {
                    modifier = attr.Value;
                }
                else if (attr.Name.ToLower().Equals("key"))
                {
                    key = attr.Value;
                }
            }

            return new PHotkey(modifier, key);
        }

        /// <summary>
        /// Unlike attribute names, the element name is compared case-sensitively. A missing "name"
        /// attribute makes the indexer return null, and reading Value then throws
        /// NullReferenceException. Every child must be a Property element; any other child node,
        /// including an XML comment, makes ReadPProperty throw.
        /// </summary>
        protected virtual PFeature ReadPFeature(XmlNode node, PAspect pAspect)
        {
            if (!node.Name.Equals("Feature"))
                throw new ApplicationException("The profile is not recognizable");

            string name = node.Attributes["name"].Value;

            PFeature feature = new PFeature(name, pAspect);

            foreach (XmlNode propertyNode in node.ChildNodes)
            {
                PProperty property = ReadPProperty(propertyNode, feature);
                feature.Add(property);
            }

            return feature;
        }

        /// <summary>
        /// Not virtual, unlike the readers above, so subclasses cannot replace it.
        /// </summary>
        protected PProperty ReadPProperty(XmlNode node, PFeature pFeature)
        {
            string name = "";
            string value = "";

            if (!node.Name.Equals("Property"))
                throw new ApplicationException("The profile is not recognizable");

            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name.ToLower().Equals("name"))
                {
                    name = attr.Value;
                }
                else if (attr.Name.ToLower().Equals("value"))
                {
                    value = attr.Value;
                }
            }

            return new PProperty(name, value, pFeature);
        }

        /// <summary>
        /// Attributes are matched case-insensitively; "active" fills state, and any missing
        /// attribute stays "".
        /// </summary>
        protected PAction ReadPAction(XmlNode node)
        {
            string name = "";
            string modifier = "";
            string key = "";
            string @event = "";
            string state = "";

            if (!node.Name.Equals("Action"))
                throw new ApplicationException("The profile is not recognizable");

            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name.ToLower().Equals("name"))
                {
                    name = attr.Value;
                }
                else if (attr.Name.ToLower().Equals("event"))
                {
                    @event = attr.Value;
                }

                else if (attr.Name.ToLower().Equals("modifier"))
                {
                    modifier = attr.Value;
                }

                else if (attr.Name.ToLower().Equals("key"))
                {
                    key = attr.Value;
                }

                else if (attr.Name.ToLower().Equals("active"))
                {
                    state = attr.Value;
                }
            }

            // The second constructor argument is always "", because no attribute is read for it.
            return new PAction(name, "", @event, modifier, key, state);
        }
    }

    /// <summary>
    /// Reads the nested layout that ProfileBuilder writes when given version "1.1".
    /// </summary>
    internal sealed class ProfileParser_1_1 : ProfileParser
    {
        public ProfileParser_1_1()
            : base()
        {
        }

        public override void Parse(XmlDocument profileDoc)
        {
            // The document's first child node is used as the root, so the version check applies to
            // whatever node comes first.
            XmlNode root = profileDoc.ChildNodes[0];

            // The null test short-circuits before Value is read. Only the exact string "1.1"
            // passes; for example, "1.10" or "1.1 " is rejected.
            if (root.Attributes["version"] == null || !root.Attributes["version"].Value.Equals("1.1"))
                throw new ApplicationException("The version information of the profile is not recognizable");

            foreach (XmlNode profileNode in root.ChildNodes)
            {
                Profile profile = ReadProfile(profileNode);

                // The comparison lower-cases both sides, so "Logon", "LOGON" and "logon" all
                // select the last-remembered slot.
                if (profile.Name.ToLower().Equals("Logon".ToLower()))
                {
                    lrProfile = profile;
                }
                else
                {
                    namedProfiles.Add(profile);
                }
            }
        }

        /// <summary>
        /// Here name, event and description are looked up by exact name and are required; a missing
        /// one throws NullReferenceException. A non-numeric event makes int.Parse throw, while any
        /// integer is cast to EventType even if no member has that value. Unknown child elements
        /// are skipped.
        /// </summary>
        private Profile ReadProfile(XmlNode node)
        {
            Profile profile = null;

            if (!node.Name.Equals("Profile"))
                throw new ApplicationException("The profile is not recognizable");

            string name = node.Attributes["name"].Value;
            EventType eventType = (EventType)int.Parse(node.Attributes["event"].Value);
            string description = node.Attributes["description"].Value;

            profile = new Profile(name, eventType, description);

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name.Equals("Application"))
                {
                    profile.Application = ReadPApplication(childNode);
                }

                else if (childNode.Name.Equals("Hotkey"))
                {
                    profile.HotKey = ReadPHotkey(childNode);
                }

                else if (childNode.Name.Equals("Caste"))
                {
                    profile.Add(ReadPCaste(childNode));
                }
            }

            return profile;
        }

        /// <summary>
        /// Strict: every child node must be an Adapter element, otherwise ApplicationException is
        /// thrown.
        /// </summary>
        private PCaste ReadPCaste(XmlNode node)
        { 
            PCaste pCaste = new PCaste(node.Attributes["name"].Value);

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name != "Adapter")
                    throw new ApplicationException("The profile is not recognizable");

                pCaste.Add(ReadPAdapter(childNode, pCaste));
            }

            return pCaste;
        }

        /// <summary>
        /// Equally strict: every child node must be an Aspect element.
        /// </summary>
        private PAdapter ReadPAdapter(XmlNode node, PCaste pCaste)
        {
            PAdapter pAdapter = new PAdapter(node.Attributes["name"].Value, pCaste);

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name != "Aspect")
                    throw new ApplicationException("The profile is not recognizable");

                pAdapter.Add(ReadPAspect(childNode, pAdapter));
            }

            return pAdapter;
        }

        /// <summary>
        /// Unlike the caste and adapter readers, children other than Feature or Action are silently
        /// ignored.
        /// </summary>
        private PAspect ReadPAspect(XmlNode node, PAdapter pAdapter)
        {
            PAspect pAspect = new PAspect(node.Attributes["name"].Value, pAdapter);

            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.Name == "Feature")
                {
                    pAspect.Add(ReadPFeature(childNode, pAspect));
                }

                else if (childNode.Name == "Action")
                {
                    pAspect.AddAction(ReadPAction(childNode));
                }
            }

            return pAspect;
        }
    }

    /// <summary>
    /// Reads the flat layout with no version attribute; a 1.1 file is rejected here, and a 1.0 file
    /// is rejected by ProfileParser_1_1.
    /// </summary>
    internal sealed class ProfileParser_1_0 : ProfileParser
    {
        public ProfileParser_1_0()
            : base()
        {
        }

        public override void Parse(XmlDocument profileDoc)
        {
            XmlNode root = profileDoc.ChildNodes[0];

            if (root.Attributes["version"] != null)
                throw new ApplicationException("The profile is not recognizable");

            foreach (XmlNode profileNode in root.ChildNodes)
            {
                Profile profile = ReadProfile(profileNode);

                if (profile.Name.ToLower().Equals("Logon".ToLower()))
                {
                    lrProfile = profile;
                }
                else
                {
                    namedProfiles.Add(profile);
                }
            }
        }

        /// <summary>
        /// Unlike the 1.1 reader, attributes are optional and matched case-insensitively,
        /// defaulting to "", EventType.EventTypeUnknown and "".
        /// </summary>
        private Profile ReadProfile(XmlNode node)
        {
            string name = "";
            EventType eventType = EventType.EventTypeUnknown;
            string description = "";

            if (!node.Name.Equals("Profile"))
                throw new ApplicationException("The profile is not recognizable");

            foreach (XmlAttribute attr in node.Attributes)
            {
                if (attr.Name.ToLower().Equals("name"))
                {
                    name = attr.Value;
                }
                else if (attr.Name.ToLower().Equals("event"))
                {
                    eventType = (EventType)int.Parse(attr.Value);
                }
                else if (attr.Name.ToLower().Equals("description"))
                {
                    description = attr.Value;
                }
            }

            Profile profile = new Profile(name, eventType, description);

            foreach (XmlNode node2 in node.ChildNodes)
            {
                if (node2.Name.Equals("Application"))
                {
                    profile.Application = ReadPApplication(node2);
                    continue;
                }

                else if (node2.Name.Equals("Hotkey"))
                {
                    profile.HotKey = ReadPHotkey(node2);
                    continue;
                }

                else if (node2.Name.Equals("Aspect"))
                {
                    // The "caste" and "adaptersignature" attributes are required; a missing one
                    // throws NullReferenceException. When Exist reports the name, the object from
                    // Get is reused. For example, Aspects tagged A/X, A/Y and A/X give one caste A
                    // holding adapters X and Y, with X receiving two aspects.
                    string casteName = node2.Attributes["caste"].Value;

                    PCaste pCaste = null;

                    if (profile.Exist(casteName))
                        pCaste = (PCaste)profile.Get(casteName);
                    else
                    {
                        pCaste = new PCaste(casteName);
                        profile.Add(pCaste);
                    }

                    string adapterName = node2.Attributes["adaptersignature"].Value;

                    PAdapter pAdapter = null;

                    if (pCaste.Exist(adapterName))
                        pAdapter = (PAdapter)pCaste.Get(adapterName);
                    else
                    {
                        pAdapter = new PAdapter(adapterName, pCaste);
                        pCaste.Add(pAdapter);
                    }

                    // ReadPAspect reads only the Aspect's "name" attribute and its children; the
                    // caste and adapter attributes were used above only for grouping.
                    pAdapter.Add(ReadPAspect(node2, pAdapter));
                }
            }

            return profile;
        }

        /// <summary>
        /// Same handling as the 1.1 Aspect reader: Feature and Action children are kept in document
        /// order, and other children are ignored.
        /// </summary>
        private PAspect ReadPAspect(XmlNode node, PAdapter pAdapter)
        {
            PAspect pAspect = new PAspect(node.Attributes["name"].Value, pAdapter);

            foreach (XmlNode node2 in node.ChildNodes)
            {
                if (node2.Name == "Feature")
                {
                    pAspect.Add(ReadPFeature(node2, pAspect));
                    continue;
                }

                else if (node2.Name == "Action")
                {
                    pAspect.AddAction(ReadPAction(node2));
                    continue;
                }
            }

            return pAspect;
        }
    }
}
