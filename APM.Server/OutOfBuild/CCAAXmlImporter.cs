/*
 * Copies values from an XML tree back onto live caste, adapter, aspect, feature and writeable
 * objects, and can also add XML elements for objects that the tree lacks. ImportCaste walks the
 * caste, then its adapters, then their aspects. At each level it checks the element's tag and name
 * against the object, applies the profile filter, and calls ImportFeatures, which gives each
 * matched feature to ImportFeature to set requested values from one chosen attribute. Missing
 * elements are made by a fresh CCAAXmlBuilder that borrows this object's Added handlers only for
 * that build. Each public Import method locks the element's owner document.
 */
using System;
using System.Xml;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

using VELVIVEX.APM.Server;

namespace VELVIVEX.APM.Server
{
	/// <summary>
	/// Holds only configuration and event subscriptions. The XML and the objects to synchronize are
	/// passed into each call.
	/// </summary>
	public class CCAAXmlImporter
	{
		#region Events

		/// <summary>
		/// Each public event wraps a private backing event. The class raises the backing fields
		/// itself, and AddEventHandlers passes them on to a builder.
		/// </summary>
		private event CCAAXmlBuilderEventDelegate OnAdapterAdded_;
		public event CCAAXmlBuilderEventDelegate OnAdapterAdded
		{
			add
			{
				OnAdapterAdded_ += value;
			}
			remove
			{
				OnAdapterAdded_ -= value;
			}
		}

		private event CCAAXmlBuilderEventDelegate OnAspectAdded_;
		public event CCAAXmlBuilderEventDelegate OnAspectAdded
		{
			add
			{
				OnAspectAdded_ += value;
			}
			remove
			{
				OnAspectAdded_ -= value;
			}
		}

		private event CCAAXmlBuilderEventDelegate OnFeatureAdded_;
		public event CCAAXmlBuilderEventDelegate OnFeatureAdded
		{
			add
			{
				OnFeatureAdded_ += value;
			}
			remove
			{
				OnFeatureAdded_ -= value;
			}
		}

		private event CCAAXmlBuilderEventDelegate OnPropertyAdded_;
		public event CCAAXmlBuilderEventDelegate OnPropertyAdded
		{
			add
			{
				OnPropertyAdded_ += value;
			}
			remove
			{
				OnPropertyAdded_ -= value;
			}
		}

		private event CCAAXmlImporterEventDelegate OnCasteUpdated_;
		public event CCAAXmlImporterEventDelegate OnCasteUpdated
		{
			add
			{
				OnCasteUpdated_ += value;
			}
			remove
			{
				OnCasteUpdated_ -= value;
			}
		}

		private event CCAAXmlImporterEventDelegate OnAdapterUpdated_;
		public event CCAAXmlImporterEventDelegate OnAdapterUpdated
		{
			add
			{
				OnAdapterUpdated_ += value;
			}
			remove
			{
				OnAdapterUpdated_ -= value;
			}
		}

		private event CCAAXmlImporterEventDelegate OnAspectUpdated_;
		public event CCAAXmlImporterEventDelegate OnAspectUpdated
		{
			add
			{
				OnAspectUpdated_ += value;
			}
			remove
			{
				OnAspectUpdated_ -= value;
			}
		}

		private event CCAAXmlImporterEventDelegate OnFeatureUpdated_;
		public event CCAAXmlImporterEventDelegate OnFeatureUpdated
		{
			add
			{
				OnFeatureUpdated_ += value;
			}
			remove
			{
				OnFeatureUpdated_ -= value;
			}
		}

		private event CCAAXmlImporterEventDelegate OnPropertyUpdated_;
		public event CCAAXmlImporterEventDelegate OnPropertyUpdated
		{
			add
			{
				OnPropertyUpdated_ += value;
			}
			remove
			{
				OnPropertyUpdated_ -= value;
			}
		}
		#endregion

		#region Attributes

		/// <summary>
		/// Element and attribute names used to build XPath queries and to check elements.
		/// Comparisons use string equality, so case matters.
		/// </summary>
		private static readonly string CASTE_TAG = "Caste";
		private static readonly string NAME_ATTRIBUTE = "name";
		private static readonly string FEATURE_TAG = "Feature";
		private static readonly string GROUPS_TAG = "Groups";
		private static readonly string GROUP_TAG = "Group";
		private static readonly string ADAPTER_TAG = "Adapter";
		private static readonly string ASPECT_TAG = "Aspect";
		private static readonly string PROPERTY_TAG = "Property";

		/// <summary>
		/// ImportedValues_ decides which of these three attributes ImportFeature reads. The value
		/// read is always applied as the requested value.
		/// </summary>
		private static readonly string VALUE_ATTRIBUTE = "value";
		private static readonly string DEFAULT_VALUE_ATTRIBUTE = "default_value";
		private static readonly string REQUESTED_VALUE_ATTRIBUTE = "requested_value";


		/// <summary>
		/// Selects the property attribute that ImportFeature reads.
		/// </summary>
		private CCAAXmlBuilder.IncludedValues ImportedValues_;
		/// <summary>
		/// When set, inactive or not present adapters are skipped without error, both by the
		/// adapter loop in ImportCaste and by a direct ImportAdapter call.
		/// </summary>
		private bool IgnoreNotActiveAdapters_;
		private bool IgnoreNotPresentAdapters_;

		private ProfileControllingOptions ProfileControlling_;


		/// <summary>
		/// When true, caste and adapter features are not imported. Aspect features still are,
		/// because ImportAspect does not check this flag.
		/// </summary>
		private bool AspectFeaturesOnly_;
		
		// For v.2.5
		private bool ImportSubTree_;
		/// <summary>
		/// When true, any adapter, aspect, feature or property found on the object but missing from
		/// the XML is built and inserted. When false, such objects are silently skipped.
		/// </summary>
		private bool UpdateXmlWithMissingData_;
		#endregion

		#region Properties

		public bool IgnoreNotActiveAdapters
		{
			get{ return IgnoreNotActiveAdapters_; }
			set
			{
				IgnoreNotActiveAdapters_ = value;
			}
		}

		public bool IgnoreNotPresentAdapters
		{
			get{ return IgnoreNotPresentAdapters_; }
			set
			{
				IgnoreNotPresentAdapters_ = value;
			}
		}


		/// <summary>
		/// Changing this switches which attribute is read from existing elements. Newly built
		/// elements are unaffected and always get current values.
		/// </summary>
		public CCAAXmlBuilder.IncludedValues ValuesToImport
		{
			get{ return ImportedValues_; }
			set
			{
				ImportedValues_ = value;
			}
		}


		/// <summary>
		/// Accepts only CL_ONLY, APP_ONLY or DRV_ONLY and reports anything else as an error.
		/// CL_ALL, the default, can therefore only come from the parameterless constructor.
		/// </summary>
		public ProfileControllingOptions ProfileControlling
		{
			get{ return ProfileControlling_; }
			set
			{
				if( !ValidateProfileControllingOptions( value ) )

				{
					LogMessages.ReportErrorAndThrowException( "Wrong profile controlling options" );
				}
				ProfileControlling_ = value;
			}
		}

		/// <summary>
		/// When false, ImportCaste and ImportAdapter stop after their own features and do not
		/// descend into adapters or aspects.
		/// </summary>
		public bool ImportSubTree
		{
			get{ return ImportSubTree_; }

			set
			{
				ImportSubTree_ = value;
			}
		}

		public bool AspectFeaturesOnly
		{
			get{ return AspectFeaturesOnly_; }

			set
			{
				AspectFeaturesOnly_ = value;
			}
		}

		// For v.2.5
		public bool UpdateXmlWithMissingData
		{
			get{ return UpdateXmlWithMissingData_; }

			set
			{
				UpdateXmlWithMissingData_ = value;
			}
		}
		#endregion




		#region Constructor

		/// <summary>
		/// Defaults are: include everything (CL_ALL, assigned without validation), read requested
		/// values, import the whole subtree, fill in missing XML, and skip inactive or absent
		/// adapters.
		/// </summary>
		public CCAAXmlImporter()
		{
			AspectFeaturesOnly_ = false;
			ImportSubTree_ = true;
			UpdateXmlWithMissingData_ = true;
			ProfileControlling_ = ProfileControllingOptions.CL_ALL;
			ImportedValues_ = CCAAXmlBuilder.IncludedValues.Requested;
			IgnoreNotActiveAdapters_ = true;
			IgnoreNotPresentAdapters_ = true;
		}

		/// <summary>
		/// Chains to the parameterless constructor, then validates the profile option before
		/// overwriting every default with the arguments.
		/// </summary>
		public CCAAXmlImporter( ProfileControllingOptions profileControlling, bool aspectFeaturesOnly, bool importSubTree, bool updateXmlWithMissingData, CCAAXmlBuilder.IncludedValues importedValues, bool ignoreNotActiveAdapters, bool ignoreNotPresentAdapters ):this()
		{
			if( !ValidateProfileControllingOptions( profileControlling ) )
			{
				LogMessages.ReportErrorAndThrowException( "Wrong profile controlling options" );
			}
			AspectFeaturesOnly_ = aspectFeaturesOnly;
			ImportSubTree_ = importSubTree;
			UpdateXmlWithMissingData_ = updateXmlWithMissingData;
			ProfileControlling_ = profileControlling;
			ImportedValues_ = importedValues;
			IgnoreNotPresentAdapters_ = ignoreNotPresentAdapters;
			IgnoreNotActiveAdapters_ = ignoreNotActiveAdapters;
		}

		/// <summary>
		/// Same as the seven-argument form, but keeps the default of ignoring inactive and not
		/// present adapters.
		/// </summary>
		public CCAAXmlImporter( ProfileControllingOptions profileControlling, bool aspectFeaturesOnly, bool importSubTree, bool updateXmlWithMissingData, CCAAXmlBuilder.IncludedValues importedValues)
        : this()
		{
			if( !ValidateProfileControllingOptions( profileControlling ) )
			{
				LogMessages.ReportErrorAndThrowException( "Wrong profile controlling options" );
			}
			AspectFeaturesOnly_ = aspectFeaturesOnly;
			ImportSubTree_ = importSubTree;
			UpdateXmlWithMissingData_ = updateXmlWithMissingData;
			ProfileControlling_ = profileControlling;
			ImportedValues_ = importedValues;
		}

		#endregion


		#region Importing Functionality

		/// <summary>
		/// Finds the caste's Groups child or creates a detached one, imports into it, then appends
		/// it. AppendChild on a node already in the tree moves it, so an existing Groups ends up as
		/// the last child, and a new one is attached only after the import has filled it.
		/// </summary>
		public void ImportCaste( XmlElement casteXmlElement, SCaste sCaste)
		{
			if( casteXmlElement == null)
			{
				LogMessages.ReportNullArgumentAndThrowException( "casteXmlElement" );
				
			}
			
			// Monitor locks are reentrant, so the nested locks that the overloads below take on
			// the same document do not deadlock.
			lock( casteXmlElement.OwnerDocument )
			{
			
				XmlElement groupsSection  = casteXmlElement.SelectSingleNode( "./" + GROUPS_TAG) as XmlElement;
				if( groupsSection == null)
				{
					groupsSection = casteXmlElement.OwnerDocument.CreateElement( GROUPS_TAG );
				}


				ImportCaste( casteXmlElement, groupsSection, sCaste );

				// Add the groups section to the caste element
				casteXmlElement.AppendChild( groupsSection );
			}
		}

		/// <summary>
		/// groupsSection may be null. Grouped features are then looked up directly under their
		/// owner element, and new grouped features are not added.
		/// </summary>
		public void ImportCaste( XmlElement casteXmlElement, XmlElement groupsSection ,SCaste sCaste)
		{
			if( casteXmlElement == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "casteXmlElement" );
			}

			if( sCaste == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "sCaste" );
			}

			lock( casteXmlElement.OwnerDocument)
			{
				if( casteXmlElement.Name != CASTE_TAG )
				{
					LogMessages.ReportErrorAndThrowException( "Wrong XML" );
				}

				// Get and check the name of the caste
				string sCasteName = casteXmlElement.GetAttribute( NAME_ATTRIBUTE );

				// GetAttribute returns an empty string for a missing attribute, so this check
				// catches both an absent name and an empty one.
				if( sCasteName == string.Empty )
				{
					LogMessages.ReportErrorAndThrowException( "No name" );
				}

				// The profile filter runs before the name match, so an excluded caste returns
				// quietly even if its name differs.
				if( !ShouldInclude( sCaste.ProfileControlling ) )
				{
					return;
				}


				if( sCasteName != sCaste.InstanceName )
				{
					LogMessages.ReportErrorAndThrowException( "Wrong name" );
				}


				if( AspectFeaturesOnly_ == false )
				{
					// The update event fires only when at least one existing feature had a
					// property value applied. Elements newly built for missing data do not count.
					if( ImportFeatures( casteXmlElement, groupsSection, sCaste ) == true && OnCasteUpdated_ != null)
					{
						// Each handler is invoked on its own with a null sender, so an exception
						// in one is logged and the rest still run.
						foreach( CCAAXmlImporterEventDelegate invocation in OnCasteUpdated_.GetInvocationList() )
						{
							try
							{
								// Catch any error that may occur in the event
								invocation( null, new CCAAXmlImporterEvent( casteXmlElement, sCaste ));
							}
							catch( Exception exc)
							{
								LogMessages.Exception( exc, "OnCasteUpdated_");
							}
						}
					}
				}

				// Update the sub tree...
				if( ImportSubTree_ )
				{
					// Import all the adapters
					int numberAdapters = sCaste.ICaste.GetNumberOfAdapters();
					// Adapters are visited by index from 0 up to GetNumberOfAdapters. The active,
					// present and profile filters used here are applied again inside
					// ImportAdapter.
					for( int adapterIndex = 0; adapterIndex < numberAdapters; adapterIndex++)
					{
						SAdapter sAdapter = sCaste.ICaste.GetSAdapter( adapterIndex );
						if( IgnoreNotActiveAdapters_ )
						{
							if( !sAdapter.Active)
							{
								continue;
							}
						}

						if( IgnoreNotPresentAdapters_ )
						{
							if( !sAdapter.Present)
							{
								continue;
							}
						}

						if( ShouldInclude( sAdapter.ProfileControlling ) )
						{
							// Adapter elements are keyed by instance name and UDID joined with a
							// dot. For instance name Cam and UDID 7 the query is
							// ./Adapter[@name='Cam.7'].
							XmlElement adapterXmlElement = casteXmlElement.SelectSingleNode( string.Format( "./{0}[@{1}='{2}.{3}']", ADAPTER_TAG, NAME_ATTRIBUTE, sAdapter.InstanceName, sAdapter.UDID) ) as XmlElement;

							// A missing element is built only when UpdateXmlWithMissingData_ is
							// set. Otherwise the adapter is skipped.
							if( adapterXmlElement == null && UpdateXmlWithMissingData_ == true)
							{
								UpdateXmlWithNewAdapter( casteXmlElement, groupsSection, sAdapter );
							}
							else if( adapterXmlElement != null )
							{
								ImportAdapter( adapterXmlElement, groupsSection, sAdapter );
							}
						}
					}
				}
			}
		}
        
		/// <summary>
		/// Imports with no groups section, so grouped features are matched directly under the
		/// adapter element.
		/// </summary>
		public void ImportAdapter( XmlElement adapterXmlElement, SAdapter sAdapter)
		{
			ImportAdapter( adapterXmlElement, null, sAdapter );
		}

		public void ImportAdapter( XmlElement adapterXmlElement, XmlElement groupsSection, SAdapter sAdapter)
		{
			if( adapterXmlElement == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "adapterXmlElement" );
			}

			if( sAdapter == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "sAdapter" );
			}

			lock( adapterXmlElement.OwnerDocument )
			{
				if( adapterXmlElement.Name != ADAPTER_TAG )
				{
					LogMessages.ReportErrorAndThrowException( "wrong ADPTER_TAG" );
				}

				string xmlAdapterName = adapterXmlElement.GetAttribute( NAME_ATTRIBUTE );

				if( xmlAdapterName == string.Empty )
				{
					LogMessages.ReportErrorAndThrowException( "no adapter name");
				}

				if( !ShouldInclude( sAdapter.ProfileControlling ) )
				{
					return;
				}

				if( IgnoreNotActiveAdapters_ )
				{
					if( !sAdapter.Active )
					{
						return;
					}
				}

				if( IgnoreNotPresentAdapters_ )
				{
					if( !sAdapter.Present)
					{
						return;
					}
				}

				// Must produce the same name-dot-UDID form as the lookup in ImportCaste, or an
				// element found there would be rejected here.
				string sAdapterName = sAdapter.InstanceName + "." + sAdapter.UDID;

				if( xmlAdapterName != sAdapterName )
				{
					LogMessages.ReportErrorAndThrowException( "wrong adapter name" );
				}

				if( AspectFeaturesOnly_ == false )
				{
					if( ImportFeatures( adapterXmlElement, groupsSection, sAdapter ) == true &&
						OnAdapterUpdated_ != null )
					{
						foreach( CCAAXmlImporterEventDelegate invocation in OnAdapterUpdated_.GetInvocationList() )
						{
							try
							{
								invocation( null, new CCAAXmlImporterEvent( adapterXmlElement, sAdapter ));
							}
							catch( Exception exc)
							{
								LogMessages.Exception( exc, "OnAdapterUpdated_");
							}
						}
					}
				}

				// Update the sub tree...
				if( ImportSubTree_ )
				{
					// Import all the aspects
					SAspect[] sAspects = sAdapter.IAdapter.FindSAspects( "*" );
					// Aspects come from the adapter's FindSAspects call with "*". Each is matched
					// to an Aspect child by instance name alone, with no UDID.
					foreach( SAspect sAspect in sAspects )
					{
						if( ShouldInclude( sAspect.ProfileControlling ) )
						{
							string xpath = string.Format( "./{0}[@{1}='{2}']", ASPECT_TAG, NAME_ATTRIBUTE, sAspect.InstanceName );
							XmlElement aspectXmlElement = adapterXmlElement.SelectSingleNode( xpath ) as XmlElement;

							if( aspectXmlElement == null && UpdateXmlWithMissingData_ == true)
							{
								UpdateXmlWithNewAspect( adapterXmlElement, groupsSection, sAspect );
							}
							else if( aspectXmlElement != null )
							{
								ImportAspect( aspectXmlElement, groupsSection, sAspect );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Imports with no groups section, so grouped features are matched directly under the
		/// aspect element.
		/// </summary>
		public void ImportAspect( XmlElement aspectXmlElement, SAspect sAspect)
		{
			ImportAspect( aspectXmlElement, null, sAspect );
		}

		public void ImportAspect( XmlElement aspectXmlElement, XmlElement groupsSection, SAspect sAspect)
		{
			if( aspectXmlElement == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "aspectXmlElement" );
			}

			if( sAspect == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "sAspect" );
			}

			// Unlike the caste and adapter overloads, this one runs the profile filter before the
			// lock and before the tag and name checks. An excluded aspect therefore skips
			// validation entirely.
			if( !ShouldInclude( sAspect.ProfileControlling ) )
			{
				return;
			}

			lock( aspectXmlElement.OwnerDocument )
			{
				if( aspectXmlElement.Name != ASPECT_TAG)
				{
					LogMessages.ReportErrorAndThrowException( "Wrong aspect tag" );
				}

				string aspectNameAttribute = aspectXmlElement.GetAttribute( NAME_ATTRIBUTE  );

				if( aspectNameAttribute == string.Empty )
				{
					LogMessages.ReportErrorAndThrowException( "No aspect name" );
				}

				if( aspectNameAttribute != sAspect.InstanceName )
				{
					LogMessages.ReportErrorAndThrowException( "Wrong aspect name" );
				}


				// Aspects have no subtree and no AspectFeaturesOnly_ check, so their features are
				// always imported once the aspect passes the filter.
				if( ImportFeatures( aspectXmlElement, groupsSection, sAspect ) == true  && OnAspectUpdated_ != null)
				{
					foreach( CCAAXmlImporterEventDelegate invocation in OnAspectUpdated_.GetInvocationList() )
					{
						try
						{
							invocation( null, new CCAAXmlImporterEvent( aspectXmlElement, sAspect ));
						}
						catch( Exception exc)
						{
							LogMessages.Exception( exc, "OnAspectUpdated_");
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true only if ImportFeature applied at least one property value to an existing
		/// feature element. Features that were missing and got built do not change the result.
		/// </summary>
		public bool ImportFeatures( XmlElement ccaaXmlElement, XmlElement groupsSection, SCCAA ccaa)
		{
			bool fUpdated = false;

			if( ccaaXmlElement == null)
			{
				LogMessages.ReportNullArgumentAndThrowException( "ccaaXmlElement");
			}

			if( ccaa == null)
			{
				LogMessages.ReportNullArgumentAndThrowException( "ccaa");
			}

			lock( ccaaXmlElement.OwnerDocument )
			{
				foreach( Feature feature in ccaa.Features )
				{
					if( ShouldInclude( feature.ProfileControlling ) )
					{
						XmlElement featureXmlElement = null;

						// A feature with a group name and a groups section is searched as
						// Group/Feature under Groups. For example, group Video and feature Gain
						// give ./Group[@name='Video']/Feature[@name='Gain']. Otherwise it is
						// searched as a direct Feature child of the owner.
						if( feature.GroupName != null && feature.GroupName != string.Empty && groupsSection != null)
						{
							// Calcuate an XPATH to the named group
							featureXmlElement = groupsSection.SelectSingleNode( string.Format("./{0}[@{1}='{2}']/{3}[@{4}='{5}']", GROUP_TAG, NAME_ATTRIBUTE, feature.GroupName, FEATURE_TAG, NAME_ATTRIBUTE, feature.InstanceName) ) as XmlElement;
						}
						else
						{
							// Calculate an XPATH to the unnamed feature
							featureXmlElement = ccaaXmlElement.SelectSingleNode( string.Format("./{0}[@name='{1}']", FEATURE_TAG, feature.InstanceName ) ) as XmlElement;
						}

						if( featureXmlElement == null && UpdateXmlWithMissingData_ == true)
						{
							UpdateXmlWithNewFeature( ccaa, feature, ccaaXmlElement, groupsSection );
						}
						else if( featureXmlElement != null  && ImportFeature( featureXmlElement, ccaa, feature ) == true)
						{
							if( OnFeatureUpdated_ != null)
							{
								foreach( CCAAXmlImporterEventDelegate invocation in OnFeatureUpdated_.GetInvocationList() )
								{
									try
									{
										invocation( null, new CCAAXmlImporterEvent( featureXmlElement, ccaa, feature  ));
									}
									catch( Exception exc)
									{
										LogMessages.Exception( exc, "OnFeatureUpdated_");
									}
								}
							}
							// Set for each changed feature, but the owner's update event is raised
							// once by the caller, however many features changed.
							fUpdated = true;
						}
					}
				}
			}

			return fUpdated;
		}

		/// <summary>
		/// Builds the whole adapter subtree with current values, appends it to the caste element,
		/// and raises OnAdapterAdded with this object as sender. Unlike the Import methods, it
		/// takes no document lock of its own.
		/// </summary>
		public void UpdateXmlWithNewAdapter( XmlElement casteXmlElement, XmlElement groupsSection, SAdapter sAdapter)
		{
			if( casteXmlElement == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "casteXmlElement" );
			}

			if( sAdapter == null )
			{
				LogMessages.ReportNullArgumentAndThrowException( "sAdapter" );
			}

			// A new builder is made for each call, so the borrowed handlers are attached only for
			// this build. Current makes the new XML carry the objects' present values.
			CCAAXmlBuilder xmlBuilder = new CCAAXmlBuilder( ProfileControlling_,
				CCAAXmlBuilder.IncludedValues.Current, 
				false,true,true, true, false,
				true, true);

			AddEventHandlers( xmlBuilder );

			// groupsSection goes to the builder by ref. Any element the builder assigns there
			// stays in this method's parameter and does not reach the caller's variable.
			XmlElement newAdapterXmlElement = xmlBuilder.BuildAdapterXml( casteXmlElement.OwnerDocument, sAdapter, ref groupsSection );

			RemoveEventHandlers( xmlBuilder );

			if( newAdapterXmlElement != null )
			{
				// The element is appended only if the builder returned one. A null result adds
				// nothing and raises no event.
				casteXmlElement.AppendChild( newAdapterXmlElement );

				if( OnAdapterAdded_ != null )
				{
					foreach( CCAAXmlBuilderEventDelegate invocation in OnAdapterAdded_.GetInvocationList() )
					{
						try
						{
							invocation( this, new CCAAXmlBuilderEvent( newAdapterXmlElement, sAdapter ));
						}
						catch( Exception exc)
						{
							LogMessages.Exception( exc, "OnAdapterAdded_");
						}
					}
				}
			}
		}

		#endregion

		#region Helper methods

		/// <summary>
		/// Includes everything when configured as CL_ALL. Otherwise an item is included only when
		/// its options ANDed with the configured option give back the configured option, that is,
		/// when the item carries every bit the configured option has. Extra bits on the item do not
		/// exclude it.
		/// </summary>
		private bool ShouldInclude( ProfileControllingOptions ccaaProfileControlling)
		{
			return (ProfileControlling_ == ProfileControllingOptions.CL_ALL)
				|| (ccaaProfileControlling & ProfileControlling_) == ProfileControlling_;
		}

		/// <summary>
		/// Only the three single options pass. CL_ALL and combinations are rejected here, even
		/// though ShouldInclude handles CL_ALL.
		/// </summary>
		private bool ValidateProfileControllingOptions( ProfileControllingOptions ccaaProfileControlling )
		{
			return (ccaaProfileControlling == ProfileControllingOptions.CL_ONLY) ||
				(ccaaProfileControlling == ProfileControllingOptions.APP_ONLY) ||
				(ccaaProfileControlling == ProfileControllingOptions.DRV_ONLY);
		}

		/// <summary>
		/// Called only from ImportFeatures, inside that method's document lock, so it takes no lock
		/// itself. It returns true once any property value is applied.
		/// </summary>
		private bool ImportFeature( XmlElement featureXmlElement, SCCAA sccaa, Feature feature)
		{
			bool fUpdated = false;

			if( featureXmlElement == null)
			{
				LogMessages.ReportNullArgumentAndThrowException( "featureXmlElement");
			}

			if( feature == null)
			{
				LogMessages.ReportNullArgumentAndThrowException( "feature");
			}

			if( featureXmlElement.Name != FEATURE_TAG)
			{
				LogMessages.ReportErrorAndThrowException( "Wrong feature tag");
			}

			string xmlFeatureName = featureXmlElement.GetAttribute( NAME_ATTRIBUTE );
			if( xmlFeatureName == string.Empty )
			{
				LogMessages.ReportErrorAndThrowException( "No feature name" );
			}

			if( xmlFeatureName != feature.InstanceName )
			{
				LogMessages.ReportErrorAndThrowException( "Wrong feature name" );
			}

			// Import the properties
			string importXmlAttributeName = VALUE_ATTRIBUTE;
			// Default reads default_value and Requested reads requested_value. Any other setting,
			// Current included, falls back to value.
			if( ImportedValues_ == CCAAXmlBuilder.IncludedValues.Default )
			{
				importXmlAttributeName = DEFAULT_VALUE_ATTRIBUTE;
			}
			else if( ImportedValues_ == CCAAXmlBuilder.IncludedValues.Requested )
			{
				importXmlAttributeName = REQUESTED_VALUE_ATTRIBUTE;
			}



			// Only writeables are imported. Each is matched to a Property child by instance name.
			foreach( IWriteable iWriteable in feature.Writeables )
			{
				string xpath = string.Format("./{0}[@{1}='{2}'] ", PROPERTY_TAG, NAME_ATTRIBUTE, iWriteable.InstanceName );
				XmlElement propertyXmlElement = featureXmlElement.SelectSingleNode( xpath ) as XmlElement;


				if( propertyXmlElement == null && UpdateXmlWithMissingData_ == true)
				{
					UpdateXmlWithNewWriteableProperty( sccaa, feature, iWriteable, featureXmlElement );
				}
				else if( propertyXmlElement != null )
				{
					XmlNode valueAttribute = propertyXmlElement.Attributes.GetNamedItem( importXmlAttributeName );
					// A property element without the chosen attribute is logged with the feature's
					// name and skipped, and it does not count as an update.
					if( valueAttribute == null )
					{
						LogMessages.LogError( "No value specified for " + feature.InstanceName);
					}
					else
					{
							// The attribute's string is passed unchanged as the requested value,
							// whichever attribute it came from.
							iWriteable.SetRequestedValue( valueAttribute.Value );
							if( OnPropertyUpdated_ != null)
							{
								foreach( CCAAXmlImporterEventDelegate invocation in OnPropertyUpdated_.GetInvocationList() )
								{
									try
									{
										invocation( null, new CCAAXmlImporterEvent( propertyXmlElement, sccaa, feature, iWriteable ));
									}
									catch( Exception exc)
									{
										LogMessages.Exception( exc, "OnPropertyUpdated_");
									}
								}
							}

							fUpdated = true;
					}
				}
			}

			return fUpdated;
		}


		/// <summary>
		/// Picks the parent for the new feature. A grouped feature goes under the matching Group in
		/// groupsSection, which is created and appended if absent. An ungrouped feature goes under
		/// the owner element. A grouped feature with no groupsSection gets no parent, and nothing
		/// is added.
		/// </summary>
		private void UpdateXmlWithNewFeature( SCCAA sccaa, Feature feature, XmlElement ccaaXmlElement, XmlElement groupsSection )
		{
			XmlElement featureParentElement = null;
			

			if( feature.GroupName != null && feature.GroupName != string.Empty && groupsSection != null)
			{
				XmlElement namedGroupXmlElement = groupsSection.SelectSingleNode(string.Format("./{0}[@{1}='{2}']", GROUP_TAG, NAME_ATTRIBUTE, feature.GroupName )) as XmlElement;
				if( namedGroupXmlElement == null )
				{
					namedGroupXmlElement = ccaaXmlElement.OwnerDocument.CreateElement( GROUP_TAG );
					namedGroupXmlElement.SetAttribute( NAME_ATTRIBUTE, feature.GroupName );
					groupsSection.AppendChild( namedGroupXmlElement );
				}

				featureParentElement = namedGroupXmlElement;
			}
			else if( feature.GroupName == null || feature.GroupName == string.Empty )
			{
				featureParentElement = ccaaXmlElement;
			}

			if( featureParentElement != null)
			{
				// Built the same way as in UpdateXmlWithNewAdapter, so the added feature carries
				// current values.
				CCAAXmlBuilder xmlBuilder = new CCAAXmlBuilder( ProfileControlling_,
					CCAAXmlBuilder.IncludedValues.Current, 
					false,true,true, true, false,
					true, true);

				AddEventHandlers( xmlBuilder );

				xmlBuilder.AddFeature( sccaa, feature, featureParentElement );

				RemoveEventHandlers( xmlBuilder );
			}
		}

		/// <summary>
		/// Adds one property element, with its current value, for a writeable that is missing from
		/// an existing feature element.
		/// </summary>
		private void UpdateXmlWithNewWriteableProperty( SCCAA sccaa, Feature feature, IWriteable writeable, XmlElement featureXmlElement  )
		{
			CCAAXmlBuilder xmlBuilder = new CCAAXmlBuilder( ProfileControlling_,
				CCAAXmlBuilder.IncludedValues.Current, 
				false,true,true, true, false,
				true, true);

			AddEventHandlers( xmlBuilder );


			xmlBuilder.AddWriteable( sccaa, feature, writeable, featureXmlElement );

			RemoveEventHandlers( xmlBuilder );
		}

		/// <summary>
		/// Mirrors UpdateXmlWithNewAdapter one level down: it appends the built aspect to the
		/// adapter element, but raises OnAspectAdded with a null sender.
		/// </summary>
		private void UpdateXmlWithNewAspect( XmlElement adapterXmlElement, XmlElement groupsSection, SAspect sAspect)
		{
			CCAAXmlBuilder xmlBuilder = new CCAAXmlBuilder( ProfileControlling_,
				CCAAXmlBuilder.IncludedValues.Current, 
				false,true,true, true, false,
				true, true);

			AddEventHandlers( xmlBuilder );


			XmlElement newAspectXmlElement = xmlBuilder.BuildAspectXml( adapterXmlElement.OwnerDocument, sAspect, ref groupsSection );

			RemoveEventHandlers( xmlBuilder );

			if( newAspectXmlElement != null )
			{
				adapterXmlElement.AppendChild( newAspectXmlElement );

				if( OnAspectAdded_ != null)
				{
					foreach( CCAAXmlBuilderEventDelegate invocation in OnAspectAdded_.GetInvocationList() )
					{
						try
						{
							invocation( null, new CCAAXmlBuilderEvent( newAspectXmlElement, sAspect ));
						}
						catch( Exception exc)
						{
							LogMessages.Exception( exc, "OnAspectAdded_");
						}
					}
				}
			}
		}


		/// <summary>
		/// Hands the current backing delegates to the builder so that its Added events reach this
		/// importer's subscribers. Delegates are immutable, so handlers subscribed to the importer
		/// after this call are not seen by that builder.
		/// </summary>
		private void AddEventHandlers( CCAAXmlBuilder xmlBuilder)
		{
			// Attach the event handlers
			if( OnAdapterAdded_ != null)
			{
				xmlBuilder.OnAdapterAdded += OnAdapterAdded_;
			}

			if( OnAspectAdded_ != null)
			{
				xmlBuilder.OnAspectAdded += OnAspectAdded_;
			}

			if( OnFeatureAdded_ != null )
			{
				xmlBuilder.OnFeatureAdded += OnFeatureAdded_;
			}

			if( OnPropertyAdded_ != null)
			{
				xmlBuilder.OnPropertyAdded += OnPropertyAdded_;
			}
		}

		/// <summary>
		/// Removes the delegates held by the backing fields. These match the ones added, as long as
		/// no subscription changed during the build.
		/// </summary>
		private void RemoveEventHandlers( CCAAXmlBuilder xmlBuilder)
		{
			if( OnAdapterAdded_ != null)
			{
				xmlBuilder.OnAdapterAdded -= OnAdapterAdded_;
			}

			if( OnAspectAdded_ != null)
			{
				xmlBuilder.OnAspectAdded -= OnAspectAdded_;
			}

			if( OnFeatureAdded_ != null )
			{
				xmlBuilder.OnFeatureAdded -= OnFeatureAdded_;
			}

			if( OnPropertyAdded_ != null)
			{
				xmlBuilder.OnPropertyAdded -= OnPropertyAdded_;
			}
		}



		#endregion
	}
}
