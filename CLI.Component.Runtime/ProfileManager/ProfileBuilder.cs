/*
 * Serializes a last-remembered profile and a set of named profiles into one XML file. Write builds
 * a "Profiles" root with a version attribute, writes the last-remembered profile first and then
 * each named profile in array order, and saves the finished document. Each private writer creates
 * its element, appends it to the parent passed in, and adds attributes, so every node belongs to
 * the single XmlDocument created in Write. The tree descends Profile → Application and Hotkey when
 * present → Caste → Adapter → Aspect → Feature (with Property children) and Action, using the
 * element and attribute names that ProfileParser_1_1 reads back.
 */
using System;
using System.Xml;
using VELVIVEX.APM.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.ProfileManager
{
    /// <summary>
    /// Only static members are used; the private constructor below keeps instances from being
    /// created.
    /// </summary>
    internal sealed class ProfileBuilder
    {
        private ProfileBuilder()
        {
        }

        /// <summary>
        /// The version string is stored unchanged, and the parsers are strict about it:
        /// ProfileParser_1_1 accepts only "1.1", and ProfileParser_1_0 rejects any version
        /// attribute. Neither lastRememberedProfile nor namedProfiles may be null, because lock on
        /// a null reference throws ArgumentNullException.
        /// </summary>
        public static void Write(string version, Profile lastRememberedProfile, Profile[] namedProfiles, string fileName)
        {
            XmlDocument profileDoc = new XmlDocument();

            XmlNode root = profileDoc.CreateNode(XmlNodeType.Element, "Profiles", "");

            XmlAttribute version_AttrNode = profileDoc.CreateAttribute("version");
            version_AttrNode.Value = version;
            root.Attributes.Append(version_AttrNode);

            profileDoc.AppendChild(root);

            // Holding this profile's monitor while reading it excludes only code that locks the
            // same instance; it does not stop other writers that take no lock.
            lock (lastRememberedProfile)
                WriteProfile(profileDoc, root, lastRememberedProfile);

            // The lock is on the array object, not on each profile, so a profile is read here
            // without its own monitor.
            lock (namedProfiles)
            {
                foreach (Profile profile in namedProfiles)
                {
                    WriteProfile(profileDoc, root, profile);
                }
            }

            // Save runs only after the whole tree is built, so an exception thrown while building
            // leaves any existing file untouched; I/O errors from Save propagate to the caller.
            profileDoc.Save(fileName);
        }

        /// <summary>
        /// The element is attached to root before its attributes and children are added. Children
        /// are written in a fixed order: Application, then Hotkey, then one Caste per entry in
        /// Castes.
        /// </summary>
        private static void WriteProfile(XmlDocument profileDoc, XmlNode root, Profile profile)
        {
            XmlNode profileNode = profileDoc.CreateNode(XmlNodeType.Element, "Profile", "");
            root.AppendChild(profileNode);

            XmlAttribute name_AttrNode = profileDoc.CreateAttribute("name");
            name_AttrNode.Value = profile.Name;
            profileNode.Attributes.Append(name_AttrNode);

            XmlAttribute event_AttrNode = profileDoc.CreateAttribute("event");
            // The enum is stored as its numeric value, so a member whose value is 3 is written as
            // "3". Both parsers turn it back with int.Parse and a cast to EventType.
            event_AttrNode.Value = ((int)profile.EventType).ToString();
            profileNode.Attributes.Append(event_AttrNode);

            XmlAttribute desc_AttrNode = profileDoc.CreateAttribute("description");
            desc_AttrNode.Value = profile.Description;
            profileNode.Attributes.Append(desc_AttrNode);

            // A null Application or HotKey is simply omitted; the parsers then never assign that
            // property.
            if (profile.Application != null)
            {
                WritePApplication(profileDoc, profileNode, profile.Application);
            }

            if (profile.HotKey != null)
            {
                WritePHotkey(profileDoc, profileNode, profile.HotKey);
            }

            foreach (PCaste pCaste in profile.Castes)
            {
                WritePCaste(profileDoc, profileNode, pCaste);
            }
        }

        private static void WritePApplication(XmlDocument doc, XmlNode node, PApplication app)
        {
            XmlNode appNode = doc.CreateNode(XmlNodeType.Element, "Application", "");
            node.AppendChild(appNode);

            XmlAttribute appName_AttrNode = doc.CreateAttribute("name");
            appName_AttrNode.Value = app.Name;
            appNode.Attributes.Append(appName_AttrNode);

            XmlAttribute appFriendlyName_AttrNode = doc.CreateAttribute("friendlyname");
            appFriendlyName_AttrNode.Value = app.FriendlyName;
            appNode.Attributes.Append(appFriendlyName_AttrNode);

            XmlAttribute appLaunch_AttrNode = doc.CreateAttribute("launch");
            // bool.ToString produces "True" or "False", which bool.Parse in ReadPApplication
            // accepts regardless of case.
            appLaunch_AttrNode.Value = app.Launch.ToString();
            appNode.Attributes.Append(appLaunch_AttrNode);

            XmlAttribute appLoadonStart_AttrNode = doc.CreateAttribute("loadonstart");
            appLoadonStart_AttrNode.Value = app.LoadOnstart.ToString();
            appNode.Attributes.Append(appLoadonStart_AttrNode);

            XmlAttribute appRestoreonExit_AttrNode = doc.CreateAttribute("restoreonexit");
            appRestoreonExit_AttrNode.Value = app.RestoreOnexit.ToString();
            appNode.Attributes.Append(appRestoreonExit_AttrNode);
        }

        private static void WritePHotkey(XmlDocument doc, XmlNode node, PHotkey hotkey)
        {
            XmlNode hotkeyNode = doc.CreateNode(XmlNodeType.Element, "Hotkey", "");
            node.AppendChild(hotkeyNode);

            XmlAttribute hotkeyModifier_AttrNode = doc.CreateAttribute("modifier");
            hotkeyModifier_AttrNode.Value = hotkey.Modifier;
            hotkeyNode.Attributes.Append(hotkeyModifier_AttrNode);

            XmlAttribute hotkey_AttrNode = doc.CreateAttribute("key");
            hotkey_AttrNode.Value = hotkey.Key;
            hotkeyNode.Attributes.Append(hotkey_AttrNode);
        }

        /// <summary>
        /// One Caste element per caste, with one Adapter child per adapter, preserving collection
        /// order.
        /// </summary>
        private static void WritePCaste(XmlDocument doc, XmlNode node, PCaste pcaste)
        {
            XmlNode casteNode = doc.CreateNode(XmlNodeType.Element, "Caste", "");
            node.AppendChild(casteNode);

            XmlAttribute casteName_AttrNode = doc.CreateAttribute("name");
            casteName_AttrNode.Value = pcaste.Name;
            casteNode.Attributes.Append(casteName_AttrNode);

            foreach (PAdapter pAdapter in pcaste.Adapters)
            {
                WritePAdapter(doc, casteNode, pAdapter);
            }
        }

        private static void WritePAdapter(XmlDocument doc, XmlNode node, PAdapter padapter)
        {
            XmlNode adapterNode = doc.CreateNode(XmlNodeType.Element, "Adapter", "");
            node.AppendChild(adapterNode);

            XmlAttribute adapterName_AttrNode = doc.CreateAttribute("name");
            adapterName_AttrNode.Value = padapter.Name;
            adapterNode.Attributes.Append(adapterName_AttrNode);

            foreach (PAspect paspect in padapter.Aspects)
            {
                WritePAspect(doc, adapterNode, paspect);
            }
        }

        /// <summary>
        /// Within an Aspect, all Feature elements are written before any Action element. The
        /// parsers' Aspect readers accept the two kinds in any order.
        /// </summary>
        private static void WritePAspect(XmlDocument doc, XmlNode node, PAspect paspect)
        {
            XmlNode aspectNode = doc.CreateNode(XmlNodeType.Element, "Aspect", "");
            node.AppendChild(aspectNode);

            XmlAttribute aspectName_AttrNode = doc.CreateAttribute("name");
            aspectName_AttrNode.Value = paspect.Name;
            aspectNode.Attributes.Append(aspectName_AttrNode);

            foreach (PFeature pfeature in paspect.Features)
                WritePFeature(doc, aspectNode, pfeature);

            foreach (PAction paction in paspect.Actions)
                WritePAction(doc, aspectNode, paction);
        }

        private static void WritePFeature(XmlDocument doc, XmlNode node, PFeature pfeature)
        {
            XmlNode featureNode = doc.CreateNode(XmlNodeType.Element, "Feature", "");
            node.AppendChild(featureNode);

            XmlAttribute featureName_AttrNode = doc.CreateAttribute("name");
            featureName_AttrNode.Value = pfeature.Name;
            featureNode.Attributes.Append(featureName_AttrNode);

            foreach (PProperty pproperty in pfeature.Properties)
                WritePProperty(doc, featureNode, pproperty);
        }

        /// <summary>
        /// Each Property element carries the property's name and its PropertyValue as attributes.
        /// </summary>
        private static void WritePProperty(XmlDocument doc, XmlNode node, PProperty pproperty)
        {
            XmlNode propertyNode = doc.CreateNode(XmlNodeType.Element, "Property", "");
            node.AppendChild(propertyNode);

            XmlAttribute propertyName_AttrNode = doc.CreateAttribute("name");
            propertyName_AttrNode.Value = pproperty.Name;
            propertyNode.Attributes.Append(propertyName_AttrNode);

            XmlAttribute propertyValue_AttrNode = doc.CreateAttribute("value");
            propertyValue_AttrNode.Value = pproperty.PropertyValue;
            propertyNode.Attributes.Append(propertyValue_AttrNode);
        }

        /// <summary>
        /// The Action element records name, event, modifier, key and State. State goes under the
        /// attribute name "active", which ReadPAction maps back to state.
        /// </summary>
        private static void WritePAction(XmlDocument doc, XmlNode node, PAction paction)
        {
            XmlNode actionNode = doc.CreateNode(XmlNodeType.Element, "Action", "");
            node.AppendChild(actionNode);

            XmlAttribute name_AttrNode = doc.CreateAttribute("name");
            name_AttrNode.Value = paction.Name;
            actionNode.Attributes.Append(name_AttrNode);

            XmlAttribute event_AttrNode = doc.CreateAttribute("event");
            event_AttrNode.Value = paction.Event;
            actionNode.Attributes.Append(event_AttrNode);

            XmlAttribute modifier_AttrNode = doc.CreateAttribute("modifier");
            modifier_AttrNode.Value = paction.Modifier;
            actionNode.Attributes.Append(modifier_AttrNode);

            XmlAttribute key_AttrNode = doc.CreateAttribute("key");
            key_AttrNode.Value = paction.Key;
            actionNode.Attributes.Append(key_AttrNode);

            XmlAttribute state_AttrNode = doc.CreateAttribute("active");
            state_AttrNode.Value = paction.State;
            actionNode.Attributes.Append(state_AttrNode);
        }
    }
}
