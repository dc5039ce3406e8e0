/*
 * Event data pairing an XML element with an SCCAA object, optionally adding a Feature and an
 * IImmutable property; every value is fixed at construction and only read back.
 */
using System;
using System.Xml;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.APM.Server
{
    public sealed class CCAAXmlImporterEvent : EventArgs
    {
        private readonly XmlElement XmlElement_;
        private readonly SCCAA CcaaObject_;
        private readonly IImmutable Property_;
        private readonly Feature Feature_;

        public XmlElement CccaaXmlElement { get { return XmlElement_; } }

        public SCCAA CcaaObject { get { return CcaaObject_; } }

        public IImmutable Property { get { return Property_; } }

        public Feature Feature { get { return Feature_; } }

        /// <summary>
        /// The other constructors chain through this one, so Feature and Property stay null unless
        /// a longer overload sets them.
        /// </summary>
        internal CCAAXmlImporterEvent(XmlElement xmlElement, SCCAA ccaaObject)
        {
            XmlElement_ = xmlElement;
            CcaaObject_ = ccaaObject;
            Property_ = null;
            Feature_ = null;
        }

        internal CCAAXmlImporterEvent(XmlElement xmlElement, SCCAA ccaaObject, Feature feature) : this(xmlElement, ccaaObject)
        {
            Feature_ = feature;
        }

        /// <summary>
        /// Chains to the three-argument overload, so both feature and property end up set.
        /// </summary>
        internal CCAAXmlImporterEvent(XmlElement xmlElement, SCCAA ccaaObject, Feature feature, IImmutable property) : this(xmlElement, ccaaObject, feature)
        {
            Property_ = property;
        }
    }
}
