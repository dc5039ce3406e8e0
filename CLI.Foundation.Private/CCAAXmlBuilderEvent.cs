/*
 * Event arguments that carry an XmlElement and its SCCAA object to handlers, optionally with a
 * Feature and an IImmutable property. The constructors chain so that each longer overload sets one
 * more value, with Property and Feature starting as null and Skip as false. Handlers read the
 * fixed values and can set the Skip, ParentIsGroup and UpdatingGroupFeature flags.
 */
#region UsingDirectives

using System;
using System.Xml;

#endregion

namespace VELVIVEX.CLI.Foundation.Private
{
    /// <summary>
    /// CCAA Owned Setting Definition event argument type.
    /// </summary>
    public sealed class CCAAXmlBuilderEvent : EventArgs
    {
        #region Constructors

        /// <summary>
        /// Property and Feature stay null unless a longer overload sets them, and ParentIsGroup and
        /// UpdatingGroupFeature keep their default of false.
        /// </summary>
        internal CCAAXmlBuilderEvent(XmlElement xmlElement, SCCAA ccaaObject)
        {
            this.XmlElement_ = xmlElement;
            this.CcaaObject_ = ccaaObject;
            this.Property_ = null;
            this.Feature_ = null;
            this.Skip_ = false;
        }

        internal CCAAXmlBuilderEvent(XmlElement xmlElement, SCCAA ccaaObject, Feature feature)
            : this(xmlElement, ccaaObject)
        {
            this.Feature_ = feature;
        }

        /// <summary>
        /// Runs the two-argument and Feature constructors first and then assigns property, so all
        /// four values end up set.
        /// </summary>
        internal CCAAXmlBuilderEvent(XmlElement xmlElement, SCCAA ccaaObject, Feature feature, IImmutable property)
            : this(xmlElement, ccaaObject, feature)
        {
            this.Property_ = property;
        }

        #endregion

        #region Properties and Events

        private XmlElement XmlElement_;
        private SCCAA CcaaObject_;
        private IImmutable Property_;
        private Feature Feature_;
        private bool Skip_;
        private bool ParentIsGroup_;
        /// <summary>
        /// Set to true if the group detected that its associated feature needs an update
        /// </summary>
        private bool UpdatingGroupFeature_;

        /// <summary>
        /// Skip and the two group flags are the only writable state, because the element, object,
        /// property and feature are fixed once constructed.
        /// </summary>
        public bool Skip
        {
            set { this.Skip_ = value; }
            get { return this.Skip_; }
        }

        public bool ParentIsGroup{
            set { this.ParentIsGroup_ = value; }
            get { return this.ParentIsGroup_; }
        }

        public bool UpdatingGroupFeature
        {
            set { this.UpdatingGroupFeature_ = value; }
            get { return this.UpdatingGroupFeature_; }
        }

        public XmlElement CccaaXmlElement
        {
            get
            {
                return XmlElement_;
            }
        }

        public SCCAA CcaaObject
        {
            get
            {
                return CcaaObject_;
            }
        }

        public IImmutable Property
        {
            get
            {
                return Property_;
            }
        }

        public Feature Feature
        {
            get
            {
                return Feature_;
            }
        }

        #endregion
    }
}
