/*
 * Turns a caste and everything below it into an XML tree of Caste, Adapter, Aspect, Feature and
 * Property elements, filtered by the options held in the fields. The Build methods walk down from
 * caste to adapters to aspects, and each one calls AddFeatures. AddFeatures places every feature
 * either under its owner or, when a groups section is wanted, under a Group element, and
 * AddFeature then writes that feature's immutables and writeables. One Groups element is passed by
 * ref through the whole walk, so features with the same group name from different nodes merge into
 * one Group. "Being added" hooks run before a node is built and can skip it, while "added" events
 * fire afterwards with a cloned element; most element creation and appends happen under a lock on
 * the owning XmlDocument.
 */
using System;

using System.Xml;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.APM.Server
{
   public class CCAAXmlBuilder
   {

      /// <summary>
      /// Bit flags that choose which values go into Property attributes, and they combine: Current
      /// | Requested, the default set in the parameterless constructor, is 6, so value and
      /// requested_value are written but default_value is not, because 6 &amp; 1 is 0.
      /// </summary>
      [Flags]
      public enum IncludedValues
      {
         None = 0,
         Default = 1,
         Current = 2,
         Requested = 4
      };

      private static readonly string CASTE_TAG = "Caste";
      private static readonly string NAME_ATTRIBUTE = "name";
      private static readonly string FRIENDLY_NAME_ATTRIBUTE = "friendly_name";

      private static readonly string ADAPTER_TAG = "Adapter";

      private static readonly string FEATURE_TAG = "Feature";
      private static readonly string ASPECT_TAG = "Aspect";

      private static readonly string PROPERTY_TAG = "Property";
      private static readonly string VALUE_ATTRIBUTE = "value";
      private static readonly string DEFAULT_VALUE_ATTRIBUTE = "default_value";
      private static readonly string REQUESTED_VALUE_ATTRIBUTE = "requested_value";
      private static readonly string IMMUTABLE_ATTRIBUTE = "immutable";


      private static readonly string GROUPS_TAG = "Groups";
      private static readonly string GROUP_TAG = "Group";

      /// <summary>
      /// When set, an adapter whose Active or Present flag is false is dropped before any hook
      /// runs; both default to true.
      /// </summary>
      private bool IgnoreNotActiveAdapters_;
      private bool IgnoreNotPresentAdapters_;

      /// <summary>
      /// Profile filter that ShouldInclude compares with each caste, adapter, aspect, feature and
      /// writeable; only the four values accepted by ValidateProfileControllingOptions are meant to
      /// be stored.
      /// </summary>
      private VELVIVEX.CLI.Foundation.ProfileControllingOptions ProfileControlling_;

      /// <summary>
      /// When true, features are written only for aspects; caste and adapter features are left out,
      /// but their subtrees are still walked.
      /// </summary>
      private bool AspectFeaturesOnly_;
      /// <summary>
      /// When false, the caste emits no adapters and an adapter emits no aspects, leaving only
      /// their own features.
      /// </summary>
      private bool IncludeSubTree_;
      /// <summary>
      /// When true, immutables are left out and each feature carries only writeable properties.
      /// </summary>
      private bool WritablesOnly_;
      private CCAAXmlBuilder.IncludedValues IncludedValues_;

      /// <summary>
      /// When true, grouped features go under Group elements inside one Groups element instead of
      /// under the node that owns them.
      /// </summary>
      private bool GenerateGroupsSection_;

      // Events
      private event CCAAXmlBuilderEventDelegate OnAdapterAdded_;
      /// <summary>
      /// Like the adapter event above, these multicast events are raised after an element is
      /// appended. Each handler is called on its own and its exceptions are only logged, so one
      /// failing handler stops neither the rest nor the build.
      /// </summary>
      private event CCAAXmlBuilderEventDelegate OnAspectAdded_;
      private event CCAAXmlBuilderEventDelegate OnFeatureAdded_;
      private event CCAAXmlBuilderEventDelegate OnPropertyAdded_;
      /// <summary>
      /// Single-handler hooks called before an element is created. A handler may set Skip on the
      /// arguments to drop that node and all its children, and an exception from it goes to
      /// ReportExceptionAndThrowException instead of being swallowed.
      /// </summary>
      private CCAAXmlBuilderEventDelegate OnCasteBeingAdded_;
      private CCAAXmlBuilderEventDelegate OnAdapterBeingAdded_;
      private CCAAXmlBuilderEventDelegate OnAdapterFeaturesBeingAdded_;
      private CCAAXmlBuilderEventDelegate OnAspectBeingAdded_;
      private CCAAXmlBuilderEventDelegate OnFeatureBeingAdded_;
      private CCAAXmlBuilderEventDelegate OnPropertyBeingAdded_;

      /// <summary>
      /// These are set-only, so assigning one replaces any earlier hook instead of adding to it,
      /// and assigning null turns the hook off.
      /// </summary>
      public CCAAXmlBuilderEventDelegate OnAdapterFeaturesBeingAdded { set { this.OnAdapterFeaturesBeingAdded_ = value; } }
      public CCAAXmlBuilderEventDelegate OnCasteBeingAdded { set { this.OnCasteBeingAdded_ = value; } }
      public CCAAXmlBuilderEventDelegate OnAdapterBeingAdded { set { this.OnAdapterBeingAdded_ = value; } }
      public CCAAXmlBuilderEventDelegate OnAspectBeingAdded { set { this.OnAspectBeingAdded_ = value; } }
      public CCAAXmlBuilderEventDelegate OnFeatureBeingAdded { set { this.OnFeatureBeingAdded_ = value; } }
      public CCAAXmlBuilderEventDelegate OnPropertyBeingAdded { set { this.OnPropertyBeingAdded_ = value; } }

      /// <summary>
      /// Add and remove forward to the private multicast field, so several subscribers can listen
      /// at once.
      /// </summary>
      public event CCAAXmlBuilderEventDelegate OnAdapterAdded
      {
         add { this.OnAdapterAdded_ += value; }
         remove { this.OnAdapterAdded_ -= value; }
      }

      public event CCAAXmlBuilderEventDelegate OnAspectAdded
      {
         add { this.OnAspectAdded_ += value; }
         remove { this.OnAspectAdded_ -= value; }
      }


      public event CCAAXmlBuilderEventDelegate OnFeatureAdded
      {
         add { this.OnFeatureAdded_ += value; }
         remove { this.OnFeatureAdded_ -= value; }
      }


      public event CCAAXmlBuilderEventDelegate OnPropertyAdded
      {
         add { this.OnPropertyAdded_ += value; }
         remove { this.OnPropertyAdded_ -= value; }
      }

      public bool IgnoreNotActiveAdapters
      {
         get { return this.IgnoreNotActiveAdapters_; }
         set { this.IgnoreNotActiveAdapters_ = value; }
      }

      public bool IgnoreNotPresentAdapters
      {
         get { return this.IgnoreNotPresentAdapters_; }
         set { this.IgnoreNotPresentAdapters_ = value; }
      }

      private bool IncludeAdapterFrienflyName_;
      public bool IncludeAdapterFrienflyName
      {
         get { return this.IncludeAdapterFrienflyName_; }
         set { this.IncludeAdapterFrienflyName_ = value; }
      }

      public ProfileControllingOptions ProfileControlling
      {
         get
         {
            return this.ProfileControlling_;
         }
         set
         {
            // Same check as in the constructor: any value other than None, ProfileReadOnly,
            // UIReadOnly or All is reported through ReportErrorAndThrowException.
            if (!this.ValidateProfileControllingOptions(value))
            {
               VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("Wrong profile controlling options");
            }

            this.ProfileControlling_ = value;
         }
      }

      public IncludedValues ValuesToInclude
      {
         get { return this.IncludedValues_; }
         set { this.IncludedValues_ = value; }
      }

      public bool AspectFeaturesOnly
      {
         get
         {
            return this.AspectFeaturesOnly_;
         }
         set
         {
            this.AspectFeaturesOnly_ = value;
         }
      }

      public bool IncludeSubTree
      {
         get
         {
            return this.IncludeSubTree_;
         }
         set
         {
            this.IncludeSubTree_ = value;
         }
      }

      public bool WritablesOnly
      {
         get
         {
            return this.WritablesOnly_;
         }
         set
         {
            this.WritablesOnly_ = value;
         }
      }

      public bool GenerateGroupsSection
      {
         get { return this.GenerateGroupsSection_; }
         set { this.GenerateGroupsSection_ = value; }
      }

      /// <summary>
      /// Defaults are current and requested values, all features, the full subtree, immutables
      /// included, no Groups section, no profile filtering, no friendly names, and inactive or
      /// absent adapters skipped.
      /// </summary>
      public CCAAXmlBuilder()
      {
         this.IncludedValues_ = IncludedValues.Current | IncludedValues.Requested;
         this.AspectFeaturesOnly_ = false;
         this.IncludeSubTree_ = true;
         this.WritablesOnly_ = false;
         this.GenerateGroupsSection_ = false;
         this.ProfileControlling_ = ProfileControllingOptions.All;
         this.IncludeAdapterFrienflyName_ = false;

         IgnoreNotActiveAdapters_ = true;
         IgnoreNotPresentAdapters_ = true;
      }

      /// <summary>
      /// Runs the parameterless constructor first, then checks the profile option and overwrites
      /// every option with the given values.
      /// </summary>
      public CCAAXmlBuilder(ProfileControllingOptions profileControlling,
                             IncludedValues includedValues,
                             bool        aspectFeaturesOnly,
                             bool        includeSubTree,
                             bool        writablesOnly,
                             bool        generateGroupsSection,
                             bool        includeAdapterFrienflyName,
                            bool ignoreNotActiveAdapters,
                           bool        ignoreNotPresentAdapters):
         this()
      {
         if (!this.ValidateProfileControllingOptions(profileControlling))
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("Wrong profile controlling options");
         }

         this.IncludedValues_         = includedValues;
         this.AspectFeaturesOnly_    = aspectFeaturesOnly;
         this.IncludeSubTree_        = includeSubTree;
         this.WritablesOnly_         = writablesOnly;
         this.GenerateGroupsSection_ = generateGroupsSection;
         this.ProfileControlling_   = profileControlling;
         this.IncludeAdapterFrienflyName_ = includeAdapterFrienflyName;
         this.IgnoreNotPresentAdapters_ = ignoreNotPresentAdapters;
         this.IgnoreNotActiveAdapters_ = ignoreNotActiveAdapters;
      }


      /// <summary>
      /// Builds the Caste element with its features and, when IncludeSubTree is set, one Adapter
      /// child for each adapter that passes its filters. Returns null when the caste fails the
      /// profile filter or its hook sets Skip. The element is created in ownerXmlDocument but not
      /// appended to it, so the caller decides where it goes.
      /// </summary>
      public XmlElement BuildCasteXml(XmlDocument   ownerXmlDocument,
                                       SCaste caste)
      {
         if (caste == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("caste");
         }

         if(!this.ShouldInclude(caste.ProfileControlling))
         {
            return null;
         }

         if (OnCasteBeingAdded_ != null)
         {
            try
            {
               // The hook gets no element yet, only the caste, and the sender passed is null.
               VELVIVEX.APM.Server.CCAAXmlBuilderEvent triggerArgs = new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(null, caste);
               this.OnCasteBeingAdded_(null, triggerArgs);

               if(triggerArgs.Skip)
               {
                  return null;
               }
            }
            catch (System.Exception ex)
            {
               VELVIVEX.LOG.Foundation.LogMessages.ReportExceptionAndThrowException(ex, "OnCasteBeingAdded_");
            }
         }

         // Locking the document serializes DOM changes by threads that share it. The nested locks
         // in AddFeatures and below are taken on the same document object, and Monitor locks are
         // re-entrant, so they don't block this thread.
         lock (ownerXmlDocument)
         {
            XmlElement casteXmlElement = ownerXmlDocument.CreateElement(CASTE_TAG);
            casteXmlElement.SetAttribute(NAME_ATTRIBUTE, caste.InstanceName);

            // The Groups element is appended first, so it comes before the caste's features and
            // adapters. It is then passed by ref to every adapter, aspect and feature call, so all
            // groups across the tree collect in this one element.
            XmlElement     groupsSectionXmlEntity = null;
            if (this.GenerateGroupsSection)
            {
               groupsSectionXmlEntity = ownerXmlDocument.CreateElement(GROUPS_TAG);
               casteXmlElement.AppendChild(groupsSectionXmlEntity);
            }

            if (!this.AspectFeaturesOnly_)
            {
               this.AddFeatures(caste, casteXmlElement, ref groupsSectionXmlEntity);
            }

            // Adapters are fetched by index from 0 to GetNumberOfAdapters - 1; a null result from
            // BuildAdapterXml means the adapter was filtered or skipped, and it is left out.
            int numAdapters = caste.ICaste.GetNumberOfAdapters();
            if (this.IncludeSubTree_)
            {
               for (int i = 0; i < numAdapters; i++)
               {
                  VELVIVEX.CLI.Foundation.SAdapter adpt = caste.ICaste.GetSAdapter(i);
                  XmlElement adapterXmlElement = this.BuildAdapterXml(ownerXmlDocument, adpt, ref groupsSectionXmlEntity);
                  if (adapterXmlElement != null)
                  {
                     casteXmlElement.AppendChild(adapterXmlElement);

                     if (this.OnAdapterAdded_ != null)
                     {
                        // Each handler gets its own argument object holding a clone of the adapter
                        // element, so edits to it don't reach the built tree. Unlike the other
                        // events, this one passes the builder as sender.
                        foreach (CCAAXmlBuilderEventDelegate eventHandler in this.OnAdapterAdded_.GetInvocationList())
                        {

                           try
                           {
                              eventHandler(this, new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(adapterXmlElement, adpt));
                           }
                           catch (System.Exception ex)
                           {
                              VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "OnAdapterAdded_");
                           }
                        }
                     }
                  }
               }
            }
            return casteXmlElement;
         }
      }

      /// <summary>
      /// Returns the caste's OuterXml built in a fresh document, or an empty string when
      /// BuildCasteXml returns null.
      /// </summary>
      public string BuildCasteXmlString(SCaste caste)
      {
         string casteString = String.Empty;
         XmlDocument ownerXmlDocument = new XmlDocument();

         XmlElement casteXmlElement = this.BuildCasteXml(ownerXmlDocument, caste);
         if (casteXmlElement != null)
         {
            casteString = casteXmlElement.OuterXml;
         }
         return casteString;
      }


      /// <summary>
      /// Builds one Adapter element after checking, in this order, the profile filter, the Active
      /// flag, the Present flag and the hook; any of them can make it return null. Its name
      /// attribute joins InstanceName and UDID with a dot, so instance "Net" with UDID "7" gives
      /// "Net.7".
      /// </summary>
      public XmlElement BuildAdapterXml(XmlDocument   ownerXmlDocument,
                                     VELVIVEX.CLI.Foundation.SAdapter sAdapter,
                                     ref XmlElement   groupsSectionXmlElement)
      {
         if (sAdapter == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("sAdapter");
         }

         if (!this.ShouldInclude(sAdapter.ProfileControlling))
         {
            return null;
         }

         if (IgnoreNotActiveAdapters_ && !sAdapter.Active)
         {
            return null;
         }

         if (IgnoreNotPresentAdapters_ && !sAdapter.Present)
         {
            return null;
         }

         if (OnAdapterBeingAdded_ != null)
         {
            try
            {
               VELVIVEX.APM.Server.CCAAXmlBuilderEvent triggerArgs = new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(null, sAdapter);
               this.OnAdapterBeingAdded_(null, triggerArgs);

               if(triggerArgs.Skip)
               {
                  return null;
               }
            }
            catch (System.Exception ex)
            {
               VELVIVEX.LOG.Foundation.LogMessages.ReportExceptionAndThrowException(ex, "OnAdapterBeingAdded_");
            }
         }

         // If no shared Groups element was passed in and groups are on, one is created and handed
         // back through the ref parameter; it is not attached here, so placing it is up to the
         // caller.
         if (this.GenerateGroupsSection && groupsSectionXmlElement == null)
         {
            groupsSectionXmlElement = ownerXmlDocument.CreateElement(GROUPS_TAG);
         }

         lock (ownerXmlDocument)
         {
            XmlElement adapterXmlEntity = ownerXmlDocument.CreateElement(ADAPTER_TAG);
            adapterXmlEntity.SetAttribute(NAME_ATTRIBUTE, sAdapter.InstanceName + "." + sAdapter.UDID);
            if (this.IncludeAdapterFrienflyName_)
            {
               adapterXmlEntity.SetAttribute(FRIENDLY_NAME_ATTRIBUTE, sAdapter.FriendlyName);
            }

            bool addFeatures = true;

            // This hook decides only whether the adapter's own features are written. Unlike the
            // adapter hook, Skip here keeps the Adapter element and its aspects, and an exception
            // is only logged, leaving addFeatures true.
            if (!this.AspectFeaturesOnly_)
            {
               if (this.OnAdapterFeaturesBeingAdded_ != null)
               {
                  try
                  {
                     VELVIVEX.APM.Server.CCAAXmlBuilderEvent triggerArgs = new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(null, sAdapter);
                     this.OnAdapterFeaturesBeingAdded_(null, triggerArgs);
                     addFeatures = !triggerArgs.Skip;
                  }
                  catch (System.Exception ex)
                  {
                     VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "OnAdapterBeingAdded_");
                  }
               }

               if (addFeatures)
               {
                  this.AddFeatures(sAdapter, adapterXmlEntity, ref groupsSectionXmlElement);
               }
            }

            if (this.IncludeSubTree_)
            {
               // Each aspect returned by FindSAspects for the pattern "*" is built with the same
               // shared Groups element, and null results are left out.
               VELVIVEX.CLI.Foundation.SAspect[] sAspects = sAdapter.IAdapter.FindSAspects("*");
               foreach (VELVIVEX.CLI.Foundation.SAspect sAspect in sAspects)
               {
                  XmlElement aspectXmlElement = this.BuildAspectXml(ownerXmlDocument, sAspect, ref groupsSectionXmlElement);
                  if (aspectXmlElement != null)
                  {
                     adapterXmlEntity.AppendChild(aspectXmlElement);

                     if (this.OnAspectAdded_ != null)
                     {
                        // Each handler gets a cloned aspect element and a null sender, and each
                        // call is guarded separately.
                        foreach (CCAAXmlBuilderEventDelegate eventHandler in this.OnAspectAdded_.GetInvocationList())
                        {

                           try
                           {
                              eventHandler(null, new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(aspectXmlElement, sAspect));
                           }
                           catch (System.Exception ex)
                           {
                              VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "OnAspectAdded_");
                           }
                        }
                     }
                  }
               }
            }

            return adapterXmlEntity;
         }
      }


      /// <summary>
      /// String form of BuildAdapterXml, built in a fresh document with no shared Groups element;
      /// returns an empty string when the adapter is filtered or skipped.
      /// </summary>
      public string BuildAdapterXmlString(VELVIVEX.CLI.Foundation.SAdapter adapter)
      {
         string adapterString = String.Empty;
         XmlDocument ownerXmlDocument = new XmlDocument();
         XmlElement  groupsSectionXmlElement = null;

         XmlElement aspectXmlElement = this.BuildAdapterXml(ownerXmlDocument, adapter, ref groupsSectionXmlElement);
         if (aspectXmlElement != null)
         {
            adapterString = aspectXmlElement.OuterXml;
         }
         return adapterString;
      }

      /// <summary>
      /// Builds one Aspect element holding its features. AspectFeaturesOnly has no effect here, so
      /// an aspect that passes the profile filter and its hook always gets its features written.
      /// </summary>
      public
      XmlElement
         BuildAspectXml(XmlDocument   ownerXmlDocument,
                      VELVIVEX.CLI.Foundation.SAspect      sAspect,
                      ref XmlElement   groupsSectionXmlElement)
      {
         if (sAspect == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("sAspect");
         }

         if (!this.ShouldInclude(sAspect.ProfileControlling))
         {
            return null;
         }

         if (OnAspectBeingAdded_ != null)
         {
            try
            {
               VELVIVEX.APM.Server.CCAAXmlBuilderEvent triggerArgs = new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(null, sAspect);
               this.OnAspectBeingAdded_(null, triggerArgs);

               if(triggerArgs.Skip)
               {
                  return null;
               }
            }
            catch (System.Exception ex)
            {
               VELVIVEX.LOG.Foundation.LogMessages.ReportExceptionAndThrowException(ex, "OnAspectBeingAdded_");
            }
         }

         lock (ownerXmlDocument)
         {
             if (this.GenerateGroupsSection && groupsSectionXmlElement == null)
             {
                 groupsSectionXmlElement = ownerXmlDocument.CreateElement(GROUPS_TAG);
             }

            XmlElement aspectXmlEntity = ownerXmlDocument.CreateElement(ASPECT_TAG);
            aspectXmlEntity.SetAttribute(NAME_ATTRIBUTE, sAspect.InstanceName);
            this.AddFeatures(sAspect, aspectXmlEntity, ref groupsSectionXmlElement);

            return aspectXmlEntity;
         }
      }

      /// <summary>
      /// Same as BuildAdapterXmlString, but for a single aspect.
      /// </summary>
      public string BuildAspectXmlString(VELVIVEX.CLI.Foundation.SAspect aspect)
      {
         string aspectString = String.Empty;
         XmlDocument ownerXmlDocument = new XmlDocument();
         XmlElement  groupsSectionXmlElement = null;

         XmlElement aspectXmlElement = this.BuildAspectXml(ownerXmlDocument, aspect, ref groupsSectionXmlElement);
         if (aspectXmlElement != null)
         {
            aspectString = aspectXmlElement.OuterXml;
         }
         return aspectString;
      }

      /// <summary>
      /// Values for the ParentIsGroup flag that AddFeature and AddWriteable pass to their hooks.
      /// </summary>
      private const bool PARENT_IS_GROUP      = true;
      private const bool PARENT_IS_NOT_GROUP = false;

      /// <summary>
      /// Writes one Feature element under parentXmlElement, then its immutables (unless
      /// WritablesOnly is set) and its writeables. When the parent is a Group, an existing Feature
      /// with the same name is reused instead of added again; a second adapter with feature "F" in
      /// group "G" finds G's F, sets UpdatingGroupFeature and adds its properties to that element.
      /// </summary>
      public void AddFeature(SCCAA  sccaa,
                              VELVIVEX.CLI.Foundation.Feature   feature,
                              XmlElement    parentXmlElement)
      {
         if (feature == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("feature");
         }

         if (parentXmlElement == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("parentXmlElement");
         }
         XmlElement featureXmlElement = null;

         if (!this.ShouldInclude(feature.ProfileControlling))
         {
            return;
         }
         bool isParentGroup   = PARENT_IS_NOT_GROUP;
         bool updatingGroup   = false;

         if (parentXmlElement.Name == GROUP_TAG)
         {
            isParentGroup   = PARENT_IS_GROUP;
            // The XPath looks only at direct Feature children of the Group whose name attribute
            // equals the feature's instance name.
            featureXmlElement    = parentXmlElement.SelectSingleNode(String.Format("./{0}[@{1}='{2}']", FEATURE_TAG, NAME_ATTRIBUTE, feature.InstanceName)) as XmlElement;
            if (featureXmlElement != null)
            {
               updatingGroup   = true;
            }
         }

         // The hook learns whether the parent is a group and whether an existing element is being
         // reused, and may set Skip to leave the feature out along with all its properties.
         if (this.OnFeatureBeingAdded_ != null)
         {
            try
            {
               VELVIVEX.APM.Server.CCAAXmlBuilderEvent triggerArgs =
                  new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(null, sccaa, feature);

               triggerArgs.ParentIsGroup = isParentGroup;
               triggerArgs.UpdatingGroupFeature = updatingGroup;

               this.OnFeatureBeingAdded_(null, triggerArgs);

               if (triggerArgs.Skip)
               {
                  return;
               }
            }
            catch (System.Exception ex)
            {
               VELVIVEX.LOG.Foundation.LogMessages.ReportExceptionAndThrowException(ex, "OnFeatureBeingAdded_");
            }
         }

        // A new element is created only when no group match was found; a reused element keeps its
        // place and its children.
        if (featureXmlElement == null)
        {
            lock (parentXmlElement.OwnerDocument)
            {
                featureXmlElement = parentXmlElement.OwnerDocument.CreateElement(FEATURE_TAG);
                featureXmlElement.SetAttribute(NAME_ATTRIBUTE, feature.InstanceName);
                parentXmlElement.AppendChild(featureXmlElement);
            }
        }

         // The added event fires for new and reused elements alike, with a fresh cloned argument
         // for each handler.
         if (this.OnFeatureAdded_ != null)
         {
            foreach (VELVIVEX.APM.Server.CCAAXmlBuilderEventDelegate eventHandler in this.OnFeatureAdded_.GetInvocationList())
            {

               try
               {
                  VELVIVEX.APM.Server.CCAAXmlBuilderEvent triggerArgs =
                                       new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(featureXmlElement, sccaa, feature);
                  eventHandler(null, triggerArgs);
               }
               catch (System.Exception ex)
               {
                  VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "OnFeatureAdded_");
               }
            }
         }

         // -----------------
         // Process Immutables
         // -----------------

         if (!this.WritablesOnly_)
         {
            // Immutables are not passed through ShouldInclude here; each one is handed to
            // AddImmutable under the feature element.
            foreach (VELVIVEX.CLI.Foundation.IImmutable immutable in feature.Immutables)
            {
               this.AddImmutable(sccaa, feature, immutable, featureXmlElement);
            }
         }

         // -----------------
         // Process Writeables
         // -----------------

         foreach (VELVIVEX.CLI.Foundation.IWriteable writeable in feature.Writeables)
         {
            // Writeables are processed whatever WritablesOnly says, and AddWriteable applies the
            // profile filter to each property.
            this.AddWriteable(sccaa, feature, writeable, featureXmlElement);
         }
      }

      /// <summary>
      /// Sends each of the node's features to AddFeature. A feature goes under parentXmlElement,
      /// or, when groups are on and its group name is non-empty, under the Group element of that
      /// name in the Groups section, which is created on first use. Features whose group name is
      /// null or empty stay under their owner.
      /// </summary>
      public void AddFeatures(VELVIVEX.CLI.Foundation.SCCAA  ccaa,
                              XmlElement    parentXmlElement,
                              ref XmlElement groupsSectionXmlElement)
      {
         if (ccaa == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("ccaa");
         }

         if (parentXmlElement == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("parentXmlElement");
         }

         lock (parentXmlElement.OwnerDocument)
         {
            // Creates the Groups element if the caller passed none, so the lookup below has an
            // element to search; it is returned through the ref parameter without being attached.
            if (this.GenerateGroupsSection && groupsSectionXmlElement == null)
            {
               groupsSectionXmlElement = parentXmlElement.OwnerDocument.CreateElement(GROUPS_TAG);
            }

            XmlElement currentParent = null;
            string currentGroupName = null;
            XmlElement groupXmlElement = null;

            // Add the features.
            foreach (VELVIVEX.CLI.Foundation.Feature feature in ccaa.Features)
            {
               currentParent = parentXmlElement;
               currentGroupName = feature.GroupName;
               if ((this.GenerateGroupsSection_) && (currentGroupName != null) && (currentGroupName != String.Empty))
               {
                  // Looks up an existing Group by name among the direct children of the Groups
                  // element, so features of the same group from different nodes share one Group.
                  groupXmlElement = groupsSectionXmlElement.SelectSingleNode(String.Format("./{0}[@{1}='{2}']", GROUP_TAG, NAME_ATTRIBUTE, currentGroupName)) as XmlElement;
                  if (groupXmlElement == null)
                  {
                     groupXmlElement = parentXmlElement.OwnerDocument.CreateElement(GROUP_TAG);
                     groupXmlElement.SetAttribute(NAME_ATTRIBUTE, currentGroupName);
                     groupsSectionXmlElement.AppendChild(groupXmlElement);
                  }
                  currentParent= groupXmlElement;
               }

               if (currentParent != null)
               {
                  this.AddFeature(ccaa, feature, currentParent);
               }
            }
         }
      }

      /// <summary>
      /// Appends a Property element marked immutable="true" for one immutable. Only the current
      /// value is written, and only when the Current flag is set. The hook can skip it, and this
      /// method applies no profile filter and does not look for an existing Property, so each call
      /// appends a new element.
      /// </summary>
      public void AddImmutable(VELVIVEX.CLI.Foundation.SCCAA  sccaa,
                               VELVIVEX.CLI.Foundation.Feature   feature,
                               VELVIVEX.CLI.Foundation.IImmutable   immutable,
                               XmlElement    featureXmlElement)
      {
         if (immutable == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("immutable");
         }

         if (featureXmlElement == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("featureXmlElement");
         }
         if (this.OnPropertyBeingAdded_ != null)
         {
            try
            {
               VELVIVEX.APM.Server.CCAAXmlBuilderEvent triggerArgs =
                  new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(null, sccaa, feature, immutable);
               this.OnPropertyBeingAdded_(null, triggerArgs);

               if (triggerArgs.Skip)
               {
                  return;
               }
            }
            catch (System.Exception ex)
            {
               VELVIVEX.LOG.Foundation.LogMessages.ReportExceptionAndThrowException(ex, "OnPropertyBeingAdded_");
            }
         }

         XmlElement immutableXmlElement = null;
         lock (featureXmlElement.OwnerDocument)
         {
            immutableXmlElement = featureXmlElement.OwnerDocument.CreateElement(PROPERTY_TAG);
            immutableXmlElement.SetAttribute(NAME_ATTRIBUTE, immutable.InstanceName);
            immutableXmlElement.SetAttribute(IMMUTABLE_ATTRIBUTE, "true");

            if ((this.IncludedValues_ & CCAAXmlBuilder.IncludedValues.Current) == CCAAXmlBuilder.IncludedValues.Current)
            {
               immutableXmlElement.SetAttribute(VALUE_ATTRIBUTE, immutable.GetCurrentValue());
            }

            featureXmlElement.AppendChild(immutableXmlElement);
         }

         // Each handler gets its own argument object with a clone of the new Property element.
         if (this.OnPropertyAdded_ != null)
         {
            foreach (VELVIVEX.APM.Server.CCAAXmlBuilderEventDelegate eventHandler in this.OnPropertyAdded_.GetInvocationList())
            {

               try
               {
                  VELVIVEX.APM.Server.CCAAXmlBuilderEvent adapterArgs =
                                       new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(immutableXmlElement, sccaa, feature, immutable);

                  eventHandler(null, adapterArgs);
               }
               catch (System.Exception ex)
               {
                  VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "OnPropertyAdded_ immutable");
               }
            }
         }
      }

      /// <summary>
      /// Writes or updates one writeable Property element. After the profile filter and the hook,
      /// it adds value, default_value and requested_value according to IncludedValues. Under a
      /// Group a Property with the same name is reused, so a later node in the group overwrites the
      /// value attributes written by an earlier one.
      /// </summary>
      public void AddWriteable(VELVIVEX.CLI.Foundation.SCCAA  sccaa,
                               VELVIVEX.CLI.Foundation.Feature   feature,
                               VELVIVEX.CLI.Foundation.IWriteable   writeable,
                               XmlElement    featureXmlElement)
      {

         if (writeable == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("writeable");
         }

         if (featureXmlElement == null)
         {
            VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("featureXmlElement");
         }


         if (!this.ShouldInclude(writeable.ProfileControlling))
         {
            return;
         }

         XmlElement propertyXmlElement = null;

         bool isParentGroup   = PARENT_IS_NOT_GROUP;
         bool updatingGroup   = false;

         // The group test looks at the feature's parent; when the call comes from AddFeature, the
         // feature element is already in the tree, so ParentNode is set.
         if (featureXmlElement.ParentNode.Name == GROUP_TAG)
         {
            isParentGroup   = PARENT_IS_GROUP;
            propertyXmlElement    = featureXmlElement.SelectSingleNode(String.Format("./{0}[@{1}='{2}']", PROPERTY_TAG, NAME_ATTRIBUTE, writeable.InstanceName)) as XmlElement;
            if (propertyXmlElement != null)
            {
               updatingGroup   = true;
            }
         }

         if (this.OnPropertyBeingAdded_ != null)
         {
            try
            {
               VELVIVEX.APM.Server.CCAAXmlBuilderEvent triggerArgs =
                  new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(null, sccaa, feature, writeable);

               triggerArgs.ParentIsGroup = isParentGroup;
               triggerArgs.UpdatingGroupFeature = updatingGroup;
               this.OnPropertyBeingAdded_(null, triggerArgs);

               if (triggerArgs.Skip)
               {
                  return;
               }
            }
            catch (System.Exception ex)
            {
               VELVIVEX.LOG.Foundation.LogMessages.ReportExceptionAndThrowException(ex, "OnPropertyBeingAdded_");
            }
         }

         lock (featureXmlElement.OwnerDocument)
         {
            // Only a new Property gets a name attribute; a reused one keeps its own, and
            // SetAttribute below replaces any existing value attribute of the same name.
            if (propertyXmlElement == null)
            {
               propertyXmlElement = featureXmlElement.OwnerDocument.CreateElement(PROPERTY_TAG);
               propertyXmlElement.SetAttribute(NAME_ATTRIBUTE, writeable.InstanceName);
               featureXmlElement.AppendChild(propertyXmlElement);
            }

            if ((this.IncludedValues_ & CCAAXmlBuilder.IncludedValues.Current) == CCAAXmlBuilder.IncludedValues.Current)
            {
               propertyXmlElement.SetAttribute(VALUE_ATTRIBUTE, writeable.GetCurrentValue());
            }
            if ((this.IncludedValues_ & CCAAXmlBuilder.IncludedValues.Default) == CCAAXmlBuilder.IncludedValues.Default)
            {
               propertyXmlElement.SetAttribute(DEFAULT_VALUE_ATTRIBUTE, writeable.GetDefaultValue());
            }
            if ((this.IncludedValues_ & CCAAXmlBuilder.IncludedValues.Requested) == CCAAXmlBuilder.IncludedValues.Requested)
            {
               propertyXmlElement.SetAttribute(REQUESTED_VALUE_ATTRIBUTE, writeable.GetRequestedValue());
            }
         }

         // One argument object is built and shared by all handlers, so a change one handler makes
         // to it, such as to ParentIsGroup, is seen by the next.
         if (this.OnPropertyAdded_ != null)
         {
            VELVIVEX.APM.Server.CCAAXmlBuilderEvent adapterArgs =
                                 new VELVIVEX.APM.Server.CCAAXmlBuilderEvent(propertyXmlElement, sccaa, feature, writeable);

            adapterArgs.ParentIsGroup = isParentGroup;
            adapterArgs.UpdatingGroupFeature = updatingGroup;

            foreach (VELVIVEX.APM.Server.CCAAXmlBuilderEventDelegate eventHandler in this.OnPropertyAdded_.GetInvocationList())
            {

               try
               {
                  eventHandler(null, adapterArgs);
               }
               catch (System.Exception ex)
               {
                  VELVIVEX.LOG.Foundation.LogMessages.Exception(ex, "OnPropertyAdded_ writeable");
               }
            }
         }
      }

      /// <summary>
      /// Returns true for every node when the option is All. Otherwise a node is kept only when its
      /// own flags contain every flag set in the builder's option.
      /// </summary>
      private bool ShouldInclude(ProfileControllingOptions ccaaProfileControlling)
      {
          bool shouldInclude = false;
         if (ProfileControlling_ == ProfileControllingOptions.All)
         {
             shouldInclude = true;
         }
         else
         {
             shouldInclude = ((ccaaProfileControlling & ProfileControlling_) == ProfileControlling_);
         }

         return shouldInclude;
      }

      /// <summary>
      /// Accepts exactly None, ProfileReadOnly, UIReadOnly or All; any other value is rejected.
      /// </summary>
      private bool ValidateProfileControllingOptions(ProfileControllingOptions ccaaProfileControlling)
      {
         bool wasValidated = false;

         wasValidated = (ccaaProfileControlling == ProfileControllingOptions.None) ||
                        (ccaaProfileControlling == ProfileControllingOptions.ProfileReadOnly)     ||
                        (ccaaProfileControlling == ProfileControllingOptions.UIReadOnly)        ||
                        (ccaaProfileControlling == ProfileControllingOptions.All); 

         return wasValidated;
      }
   }
}
