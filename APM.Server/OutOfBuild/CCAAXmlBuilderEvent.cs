/*
 * Carries an XML element and an SCCAA object, plus an optional Feature and IImmutable, as event
 * data, with three writable flags a handler can set. The constructors are internal and chain from
 * the longest to the shortest. Each one therefore resets Skip to false and fills only the
 * references it was given.
 */
using VELVIVEX.CLI.Foundation;
using System;
using System.Xml;

namespace VELVIVEX.APM.Server {
    public sealed class CCAAXmlBuilderEvent : EventArgs {
        private readonly XmlElement XmlElement_;
        private readonly SCCAA CcaaObject_;
        private readonly IImmutable Property_;
        private readonly Feature Feature_;
        /// <summary>
        /// Unlike the readonly fields above, this flag stays writable after construction, so
        /// whoever receives the event can change it.
        /// </summary>
        private bool Skip_;
        public bool Skip {
            get {
                return Skip_;
            }
            set {
                Skip_ = value;
            }
        }
        /// <summary>
        /// This flag and the next one are never set by a constructor, so they stay false until a
        /// setter runs.
        /// </summary>
        private bool ParentIsGroup_;
        public bool ParentIsGroup {
            get {
                return ParentIsGroup_;
            }
            set {
                ParentIsGroup_ = value;
            }
        }
        private bool UpdatingGroupFeature_;
        public bool UpdatingGroupFeature {
            get {
                return UpdatingGroupFeature_;
            }
            set {
                UpdatingGroupFeature_ = value;
            }
        }
        public XmlElement CccaaXmlElement {
            get {
                return XmlElement_;
            }
        }
        public SCCAA CcaaObject {
            get {
                return CcaaObject_;
            }
        }
        public IImmutable Property {
            get {
                return Property_;
            }
        }
        public Feature Feature {
            get {
                return Feature_;
            }
        }
        /// <summary>
        /// When built with only these two arguments, Property and Feature are null.
        /// </summary>
        internal CCAAXmlBuilderEvent(XmlElement xmlElement, SCCAA ccaaObject) {
            XmlElement_ = xmlElement;
            CcaaObject_ = ccaaObject;
            Property_ = null;
            Feature_ = null;
            Skip = false;
        }
        internal CCAAXmlBuilderEvent(XmlElement xmlElement, SCCAA ccaaObject, Feature feature)
            : this(xmlElement, ccaaObject) {
            Feature_ = feature;
        }
        /// <summary>
        /// The chain runs the two-argument body first, then the Feature assignment, then this one,
        /// so all four references end up set.
        /// </summary>
        internal CCAAXmlBuilderEvent(XmlElement xmlElement, SCCAA ccaaObject, Feature feature, IImmutable property)
            : this(xmlElement, ccaaObject, feature) {
            Property_ = property;
        }

    }
}
