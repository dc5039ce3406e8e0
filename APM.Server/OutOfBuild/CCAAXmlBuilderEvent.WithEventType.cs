/*
 * Carries one builder notification. It holds a deep clone of the XML element just built (null for
 * "being added" hooks) and the caste, adapter or aspect as SCCAA; for features and properties it
 * also holds the feature and the property. Hooks write back through Skip, and AddFeature and
 * AddWriteable set the two group flags before calling handlers.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.APM.Server
{
   public class CCAAXmlBuilderEvent : EventArgs
   {
      private System.Xml.XmlElement XmlElement_;
      private VELVIVEX.CLI.Foundation.SCCAA      SCCAA_;


      private VELVIVEX.CLI.Foundation.Feature    Feature_;


      /// <summary>
      /// Set for properties; the builder passes writeables here as well, as IImmutable.
      /// </summary>
      private VELVIVEX.CLI.Foundation.IImmutable Immutable_;


      /// <summary>
      /// Set by the builder only for feature and writeable notifications: whether the parent
      /// element is a Group, and whether an existing element with the same name is being reused.
      /// </summary>
      private bool                    ParentIsGroup_;
      private bool                    UpdatingGroupFeature_;

      private string m_EventType;
      public string EventType
      {
         get { return m_EventType; }
         set { m_EventType = value; }
      }

      public System.Xml.XmlElement XmlElement
      {
         get
         {
            return this.XmlElement_;
         }
      }

      public VELVIVEX.CLI.Foundation.SCCAA SCCAA
      {
         get
         {
            return this.SCCAA_;
         }
      }


      public VELVIVEX.CLI.Foundation.Feature Feature
      {
         get
         {
            return this.Feature_;
         }
      }


      public VELVIVEX.CLI.Foundation.IImmutable Immutable
      {
         get
         {
            return this.Immutable_;
         }
      }


      public bool ParentIsGroup { get { return this.ParentIsGroup_; } set { this.ParentIsGroup_ = value; } }
      public bool UpdatingGroupFeature { get { return this.UpdatingGroupFeature_; } set { this.UpdatingGroupFeature_ = value; } }

      /// <summary>
      /// This only applies on subscriptor requests
      /// </summary>
      private bool Skip_;
      /// <summary>
      /// The builder reads this after a "being added" hook returns, and true drops the node; every
      /// constructor starts it as false.
      /// </summary>
      public bool Skip { get { return this.Skip_; } set { this.Skip_ = value; } }
      
      public CCAAXmlBuilderEvent(System.Xml.XmlElement xmlElement, VELVIVEX.CLI.Foundation.SCCAA sccaa)
      {
         if (xmlElement == null)
         {
            this.XmlElement_ = null;
         }
         else
         {
            // CloneNode(true) copies the element with its whole subtree, so a handler that edits
            // XmlElement leaves the built document unchanged.
            this.XmlElement_ = (System.Xml.XmlElement)xmlElement.CloneNode(true);
         }

         this.SCCAA_       = sccaa;
         this.Feature_    = null;
         this.Immutable_  = null;
         this.UpdatingGroupFeature_ = false;
         this.Skip_ = false;
      }


      public CCAAXmlBuilderEvent(System.Xml.XmlElement xmlElement, VELVIVEX.CLI.Foundation.SCCAA sccaa, VELVIVEX.CLI.Foundation.Feature    feature)
      {
         if(xmlElement == null)
         {
            this.XmlElement_ = null;
         }
         else
         {
            this.XmlElement_ = (System.Xml.XmlElement)xmlElement.CloneNode(true);
         }

         this.SCCAA_         = sccaa;
         this.Feature_       = feature;
         this.Immutable_     = null;
         this.Skip_ = false;
      }


      /// <summary>
      /// Used for properties; the immutable slot receives either an immutable or a writeable.
      /// </summary>
      public CCAAXmlBuilderEvent(System.Xml.XmlElement      xmlElement,
                               VELVIVEX.CLI.Foundation.SCCAA         sccaa,
                               VELVIVEX.CLI.Foundation.Feature       feature,
                               VELVIVEX.CLI.Foundation.IImmutable     immutable)
      {
         if (xmlElement == null)
         {
            this.XmlElement_ = null;
         }
         else
         {
            this.XmlElement_ = (System.Xml.XmlElement)xmlElement.CloneNode(true);
         }
         this.SCCAA_             = sccaa;
         this.Feature_           = feature;
         this.Immutable_         = immutable;

         this.Skip_ = false;
      }

   }
}
