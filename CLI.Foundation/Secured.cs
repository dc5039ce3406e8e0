using System;
using System.Collections.Generic;
using System.Xml;

using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Foundation
{
  /// <summary>
  /// The class does not have any information, it encapsulates an instance of an IValue implementation.
  /// </summary>
  [Serializable]
  public sealed class Secured<Range, IValue>
    where IValue: IValue<Range>, new()
  {
    /// <summary>
    /// These names must match the profile's element and attribute names. A Property sits under
    /// Feature, then Aspect, then Adapter, then Caste, and both GetAdapterName and the cousin
    /// lookup walk that exact chain.
    /// </summary>
    static readonly string FEATURE_TAG = "Feature";

    static readonly string ASPECT_TAG = "Aspect";

    static readonly string ADAPTER_TAG = "Adapter";

    static readonly string COUSIN_TAG = "Cousin";

    static readonly string NAME_ATTRIBUTE = "name";

    static readonly string CASTE_TAG = "Caste";

    static readonly string PROPERTY_TAG = "Property";

    /// <summary>
    /// XmlElements whose values wrap this secured object's value.
    /// These are PropertyTag elements in Profiles.P4 and board tags in ASAP2 files.
    /// Any time the value is set, the PropertyTag's value attribute gets explicitly set.
    /// </summary>
    [NonSerialized]
    List<XmlElement> XmlFragments_;

    /// <summary>
    /// Avoid loading prolific XmlFragments only if values are set.
    /// This flag enables that delayed loading.
    /// </summary>
    [NonSerialized]
    bool DisableCousinsAreLoaded_;

    /// <summary>
    /// Value in the trace class sense.
    /// </summary>
    IValue Value_ = new IValue();

    /// <summary>
    /// All secured objects must know when a change has been made.
    /// </summary>
    readonly Tracking Tracking_;

    public override string ToString()
      => Value_.ToString();

    /// <summary>
    /// The constructor.
    /// </summary>
    /// <param name="tracking">Indicate whether this has had any changes.</param>
    public Secured(Tracking tracking)
    {
      // A tracked instance always has a Tracking; a null argument is reported and thrown through
      // the log helper.
      if (tracking == null) LogMessages.ReportNullArgumentAndThrowException(nameof(tracking));

      Tracking_ = tracking;
    }

    /// <summary>
    /// The copy constructor, used to initialize running from default (given to us by reference)
    /// Normally the we call the three parameter constructor for Secured with throwaway parameters.
    /// Then we need an instance we can modify for values as requested by the client (i.e. the GUI)
    /// </summary>
    public Secured(Secured<Range,IValue> old)
    {
      if (old == null)
        LogMessages.ReportNullArgumentAndThrowException(nameof(old));

      Value_.Value = old.Value.Value;
      // The copy has no Tracking, so later SetValue calls on it never mark anything dirty.
      Tracking_ = null;
    }

    /// <summary>
    /// Default constructor.
    /// </summary>
    public Secured()
    {
      Tracking_ = null;
    }

    /// <summary>
    /// control the value in the trace sense.
    /// </summary>
    public IValue Value => Value_;

    /// <summary>
    /// Set the value, testing to avoid assigning the same value.
    /// Test for Xml loading is an efficiency so Xml loading only when a change is made.
    /// </summary>
    public void SetValue(Range value)
    {
      // A null value is ignored. An equal value returns before Tracking or the Xml is touched, so
      // rewriting the same value neither dirties the tracker nor loads cousins.
      if ((object) value != null && !Value_.Equals(value))
      {
        Value_.Value = value;
        // This handles setting Clean/Dirty outside of verification.
        // Verified changes are tracked at load time.
        if (Tracking_ != null)
          Tracking_.Dirty = true;

        // Keep the Xml in sync.
        if (XmlFragments_ != null)
        {
          // Avoid loading proifiles unless changes require the cousons.
          // Bu only when an actual change is made.
          if (!DisableCousinsAreLoaded_)
          {
            // Cousins are loaded at most once, on the first real change, and only when fragments
            // exist. Both fields are NonSerialized, so after deserialization the list is null and
            // no Xml is written.
            LoadDisableCousins();
            DisableCousinsAreLoaded_ = true;
          }
          // Every fragment, including cousins just added, gets the value's ToString form in its
          // "value" attribute.
          foreach (var xmlFragment in XmlFragments_)
            xmlFragment.SetAttribute("value", ToString());
        }
      }
    }

    /// <summary>
    /// Used to sync the Xml (from the data file parsing or the profile) to the 
    /// value in this secured object.  Note that this property assigns a value
    /// to a list of Xml fragments.  If instead you want to reinitialize to
    /// something other than the current value, use XmlFragment_ directly.
    /// Note that the value can appear multiple times if it is shared
    /// (multiple associations in Profiles.P4 point to the same BoardTag)
    /// or indirectly (ASAP2 unitized property inherited by units)
    /// </summary>
    internal XmlElement XmlFragment
    {
      set
      {
        if (XmlFragments_ == null)
          XmlFragments_ = new List<XmlElement>();

        // An element already held is ignored, so assigning it twice adds neither a duplicate entry
        // nor extra Cousin children.
        if (! XmlFragments_.Contains(value))
        {
          if (XmlFragments_.Count > 0)
          {
            // The new element is paired with every held fragment before it is added, so it is
            // never paired with itself.
            foreach (var xmlFragment in XmlFragments_)
              UpdateCousines(xmlFragment, value);
          }
          XmlFragments_.Add(value);
        }
      }
    }

    /// <summary>
    /// None of the profile associations should be disabled yet, specifically the cousins and their children,
    /// because noone has tried to modify this secured object yet.
    /// This method is called only from this.SetValue before modifying a property's value only if 
    /// it is in a profile.
    /// If this object's value is not in Profiles.P4, no cousins or children will exist.
    /// When this method is to be run, all related XmlFragments_ will be for Profiles.P4.
    /// Find the cousins, and add to XmlFragments_ so they will have their values set.
    /// </summary>
    void LoadDisableCousins()
    {
      // If only one or none, no cousins exist.
      // If not in a profile, no cousins exist.
      var cousins = GetNotLoadedCousins();
      foreach (var cousin in cousins)
        XmlFragments_.Add(cousin);
    }

    /// <summary>
    /// None of the profile associations should be disabled yet, specifically the cousins and their children,
    /// because noone has tried to modify this secured object yet.
    /// This method is called only from this.SetValue before modifying a property's value only if 
    /// it is in a profile.
    /// If this object's value is not in Profiles.P4, no cousins or children will exist.
    /// When this method is to be run, all related XmlFragments_ will be for Profiles.P4.
    /// Find the cousins, and add to XmlFragments
    /// </summary>
    List<XmlElement> GetNotLoadedCousins()
    {
      var xmlFragments = new List<XmlElement>();
      // If it is not in a profile no cousins exist.
      if (XmlFragments_.Count > 0)
      {
        // The first fragment is the reference. Its Cousin children name the adapters whose
        // matching Property must follow this value.
        var xmlElement = XmlFragments_[0];
        var childNodes = xmlElement.ChildNodes;

        // If childless, no cousins exist.
        if (childNodes.Count > XmlFragments_.Count - 1)
        {
          foreach (XmlElement childNode in childNodes)
          {
            // This association is cousins if they have alternative values.
            if (childNode.Name == COUSIN_TAG)
            {
              var castDefn = childNode.GetAttribute(NAME_ATTRIBUTE);
              // Note that the following test also will blow off any attempt to add an association
              // when the caste definition goes against a property on a unit.
              if (castDefn != null)
              {
                // Find that tag's secured object.
                // Its XML is a child of a XmlFragments_'s proper sibling.
                // Check for that element in the XmlFragment
                var skipping = false;
                // A cousin whose adapter already belongs to fragment 1 or later is skipped, so one
                // element is not added twice. Fragment 0 is not checked.
                if (XmlFragments_.Count > 1)
                {
                  for (var index = 1; index < XmlFragments_.Count; ++index)
                  {
                    var ixmlFragment = XmlFragments_[index];
                    var adapterName = GetAdapterName(ixmlFragment);
                    if (adapterName != null && adapterName == castDefn)
                    {
                      // Already have the value.
                      skipping = true;
                      break;
                    }
                  }
                }
                if (!skipping)
                {
                  // Get the caste definition's element.
                  var castDefinition = xmlElement.ParentNode.ParentNode.ParentNode.ParentNode;
                  // The fourth ancestor (past Feature, Aspect and Adapter) must be a Caste;
                  // otherwise the cousin is logged and skipped.
                  if (castDefinition != null && castDefinition.Name == CASTE_TAG)
                  {
                    string feature = (xmlElement.ParentNode.ParentNode as XmlElement).GetAttribute(NAME_ATTRIBUTE);
                    string aspect  = (xmlElement.ParentNode as XmlElement).GetAttribute(NAME_ATTRIBUTE);
                    string property = xmlElement.GetAttribute(NAME_ATTRIBUTE);

                    // Example:  ./Adapter[@name='CAN']/Aspect[@name='CAN1']/Feature[@name='CAN_INTF_MODE']/Property[@name='SPM_12_22_AQTIME']
                    // Using UWP_CAN.p4.
                    var propertySpec = $"./{ADAPTER_TAG}[@{NAME_ATTRIBUTE}='{castDefn}']/{ASPECT_TAG}[@{NAME_ATTRIBUTE}='{feature}']/{FEATURE_TAG}[@{NAME_ATTRIBUTE}='{aspect}']/{PROPERTY_TAG}[@{NAME_ATTRIBUTE}='{property}']";
                    // The search is relative to that Caste, so a cousin is found only inside the
                    // same caste definition. No match adds nothing.
                    var cousinChildNode = castDefinition.SelectSingleNode(propertySpec);

                    if (cousinChildNode != null)
                      xmlFragments.Add(cousinChildNode as XmlElement);
                  }
                  else
                  {
                    LogMessages.LogError("No caste found for " + xmlElement.OuterXml);
                  }
                }
              }
            }
          }
        }
      }
      // This may be empty, in which case the caller adds nothing.
      return xmlFragments;
    }

    /// <summary>
    /// The cousins have each other marked as a cousin.
    /// The taggings must be add the cousin relationship to reflect the same adapter
    /// </summary>
    void UpdateCousines(XmlElement cousin1, XmlElement cousin2)
    {
      // Both adapter names must resolve before either element is changed. If one fragment lies
      // outside the Adapter/Aspect/Feature path, both elements stay untouched.
      var adapter1 = GetAdapterName(cousin1);
      if (adapter1 == null)
      {
        LogMessages.LogError("Cousin 1 has no adapter name: " + cousin1.OuterXml);
        return;
      }
      var adapter2 = GetAdapterName(cousin2);
      if (adapter2 == null)
      {
        LogMessages.LogError("Cousin 2 has no adapter name: " + cousin2.OuterXml);
        return;
      }
      // Now we have valid adapter names
      AddCousinToXml(cousin1, adapter2);
      // The link is written both ways, so each element names the other's adapter.
      AddCousinToXml(cousin2, adapter1);
    }

    /// <summary>
    /// Set certain adapter names to the xmlFragment as a child.
    /// This is so we can determine cousins later.
    /// </summary>
    void AddCousinToXml(XmlElement xmlFragment, string cousinAdapter)
    {
      XmlNodeList childNodes = xmlFragment.ChildNodes;
      var found = false;
      if (childNodes != null)
      {
        // A Cousin child is added only when none with the same name exists, so pairing the same
        // adapters again creates no duplicates.
        foreach (XmlElement childNode in childNodes)
        {
          if (childNode.Name == COUSIN_TAG)  // P4.COUSIN_TAG is in CLI.P4.Foundation, and we do not want a circular dependency.
          {
            var cousinAdapter1 = childNode.GetAttribute(NAME_ATTRIBUTE);
            if (cousinAdapter1 != null)
            {
              if (cousinAdapter1 == cousinAdapter)
              {
                found = true;
                break;
              }
            }
          }
        }
      }

      if (!found)
      {
        // The element is created by the fragment's own document; a node from another document
        // could not be appended.
        XmlElement newNode = xmlFragment.OwnerDocument.CreateElement(COUSIN_TAG);
        newNode.SetAttribute(NAME_ATTRIBUTE, cousinAdapter);
        xmlFragment.AppendChild(newNode);
      }
    }

    /// <summary>
    /// Get the Feature/Caste definition's adapter name.
    /// </summary>
    string GetAdapterName(XmlElement xmlElement)
    {
      // This stays null unless the element sits directly under Feature, Aspect and Adapter.
      string adapterName = null;
      var parentNode = xmlElement.ParentNode;
      if (parentNode != null && parentNode.Name == FEATURE_TAG)
      {
        var grandParentNode = parentNode.ParentNode;
        if (grandParentNode != null && grandParentNode.Name == ASPECT_TAG)
        {
          var ggrandParentNode = grandParentNode.ParentNode as XmlElement;
          if (ggrandParentNode != null && ggrandParentNode.Name == ADAPTER_TAG)
            adapterName = ggrandParentNode.GetAttribute(NAME_ATTRIBUTE);
        }
      }
      return adapterName;
    }
  }
}
