/*
 * Exposes four display options of one graphics adapter to clients through a shared
 * SDisplaysOptions object: forced TV detection, forced CV detection, a refresh-rate override and
 * whether the mouse tracks orientation. Check is the factory. It resolves the caste and
 * driver-settings interfaces, decides whether the aspect is allowed, constructs it, builds the
 * driver setting list with Make, registers it on the adapter and runs the first refresh and
 * notify. After that, DoPut copies client requests into S_ and DoApply writes changed requests to
 * the driver or to the ADL forcible-display call. DoRefresh reads the settings back through Parse
 * and then calls DoCancel, which resets unapplied requests to their current values. When
 * NullDriver is set, no driver call is made and every feature falls back to fixed values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.InteropServices;
using VELVIVEX.ADL;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Runtime
{
/// <summary>
/// The constructor is private, so instances come only from Check, which also builds the setting
/// list and does the first refresh before anyone else sees the aspect.
/// </summary>
public sealed class RT_DisplaysOptions 
	: Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect 
	
{
	#region Statics

	/// <summary>
	/// First of the three names in RuntimeRegistryPrefixes_, ahead of the caste name and the aspect
	/// name.
	/// </summary>
	private static readonly string RUNTIME_NAME =
		"Runtime";


	/// <summary>
	/// Driver setting read by GetDefaultForceTV for the TV default; Make_ForceTVDetection also uses
	/// it as the name of the feature's second read-only property.
	/// </summary>
	private static readonly string DEF_FORCE_TV_KEY =
		"Force_TV_Detection_DEF";

	/// <summary>
	/// Only this exact value makes the TV default true; any other value the driver returns makes it
	/// false.
	/// </summary>
	private static readonly int DEF_FORCE_TV_TRUE =
		1;

	/// <summary>
	/// Starting value of the out slot in GetDefaultForceTV; it only matters if the driver leaves
	/// the slot untouched.
	/// </summary>
	private static readonly int DEF_FORCE_TV_FALSE =
		0;


	/// <summary>
	/// Driver setting read by GetDefaultForceCV, and the name of the second read-only property in
	/// Make_ForceCVDetection.
	/// </summary>
	private static readonly string DEF_FORCE_CV_KEY =
		"Force_CV_Detection_DEF";

	/// <summary>
	/// Only this exact value makes the CV default true.
	/// </summary>
	private static readonly int DEF_FORCE_CV_TRUE =
		1;

	/// <summary>
	/// Starting value of the out slot in GetDefaultForceCV.
	/// </summary>
	private static readonly int DEF_FORCE_CV_FALSE =
		0;



	/// <summary>
	/// Size of the FeatureList built in Make, and the count Check demands from S_.Features. The
	/// slots are fixed: 0 TV, 1 CV, 2 refresh rate, 3 mouse. Parse reads slots 2 and 3 by number,
	/// so adding a feature means changing Make, Parse and this value together.
	/// </summary>
	private static readonly int NUM_FEATURES = 4;
		
	/// <summary>
	/// Status that IDEMDriverSettings_ Get and Set return on success; anything else is logged or
	/// ignored.
	/// </summary>
	private static readonly int SUCCESS = 0;



	// sync access to this Aspect
	private static readonly object MyAspectLock_ = new object();


	#endregion Statics
	
	#region Members

	/// <summary>
	/// Null when Check detects the null driver, because the lookup is skipped then; every use here
	/// is guarded by NullDriver.
	/// </summary>
	private DEM.Graphics.IDEMDriverSettings_0601 
		IDEMDriverSettings_;

	/// <summary>
	/// Resolved in Check together with the driver settings, and likewise null under the null
	/// driver.
	/// </summary>
	private DEM.Graphics.IDEMDisplaysManagerOptionsSettings_0601
		IDEMDisplaysManagerOptionsSettings_;

	/// <summary>
	/// Answers Supported and Accessible in the constructor; DoDestroy sets it to null.
	/// </summary>
	private Caste.Graphics.Shared.IGraphicsAdapter
		IGraphicsAdapter_;

	// reference to this aspect's parent caste
	private Caste.Graphics.Shared.IGraphicsCaste
		IGraphicsCaste_;

	/// <summary>
	/// Result of an "as" cast, so it is null when the adapter's SAdapter is not an
	/// SGraphicsAdapter.
	/// </summary>
	private Caste.Graphics.Shared.SGraphicsAdapter
		SGraphicsAdapter_;

	// this aspect's consumption of driver settings
	private DEM.Graphics.AspectSetting[]
		AL_;
	
	/// <summary>
	/// Holds the runtime, caste and aspect names in that order; it is only assigned in this class.
	/// </summary>
	private string[]
		RuntimeRegistryPrefixes_;


	/// <summary>
	/// Each Secured field is handed out by the SDisplaysOptions constructor through an out
	/// parameter. This class writes values only by calling SetValue on these fields and reads them
	/// back through S_.
	/// </summary>
	private readonly Foundation.Secured< Foundation.Usability , Foundation.Value_Usability >
		UsabilityAspect_;

	/// <summary>
	/// Set by Parse_ForceTVDetection to whether the ADL forcible-display query answered exactly 1.
	/// </summary>
	private readonly Foundation.Secured< bool , Foundation.Value_bool >
		ForceTVDetectionCurrent_;
	/// <summary>
	/// Set from GetDefaultForceTV on every refresh.
	/// </summary>
	private readonly Foundation.Secured< bool , Foundation.Value_bool >
		ForceTVDetectionDefault_;

	/// <summary>
	/// CV counterpart of ForceTVDetectionCurrent_.
	/// </summary>
	private readonly Foundation.Secured< bool , Foundation.Value_bool >
		ForceCVDetectionCurrent_;
	/// <summary>
	/// Set from GetDefaultForceCV on every refresh.
	/// </summary>
	private readonly Foundation.Secured< bool , Foundation.Value_bool >
		ForceCVDetectionDefault_;

	/// <summary>
	/// Its Supported flag comes from DeviceSupport, and ApplyForceTVDetection returns early unless
	/// both Available and Supported are true.
	/// </summary>
	private readonly Foundation.Secured< Foundation.Usability , Foundation.Value_Usability >
		UsabilityForceTVDetection_;

	/// <summary>
	/// CV counterpart, checked the same way by ApplyForceCVDetection.
	/// </summary>
	private readonly Foundation.Secured< Foundation.Usability , Foundation.Value_Usability >
		UsabilityForceCVDetection_;

	/// <summary>
	/// Parsed from the Direct3D setting; it is off when that setting is missing or unreadable, or
	/// under the null driver.
	/// </summary>
	private readonly Foundation.Secured< Shared.RefreshRateOverrideInfo , Shared.Value_RefreshRateOverrideInfo >
		RefreshRateOverrideCurrent_;
	/// <summary>
	/// Always the disabled override with rate 0.
	/// </summary>
	private readonly Foundation.Secured< Shared.RefreshRateOverrideInfo , Shared.Value_RefreshRateOverrideInfo >
		RefreshRateOverrideDefault_;
	/// <summary>
	/// True only with a real driver whose stored value is exactly "1".
	/// </summary>
	private readonly Foundation.Secured< bool , Foundation.Value_bool >
		MouseTracksOrientationCurrent_;
	/// <summary>
	/// Always false.
	/// </summary>
	private readonly Foundation.Secured< bool , Foundation.Value_bool >
		MouseTracksOrientationDefault_;
	/// <summary>
	/// Supported only when at least one refresh rate was found in the adapter's modes.
	/// </summary>
	private readonly Foundation.Secured< Foundation.Usability , Foundation.Value_Usability >
		UsabilityRefreshRateOverride_;
	/// <summary>
	/// Always supported and available; only Accessible is carried over between refreshes.
	/// </summary>
	private readonly Foundation.Secured< Foundation.Usability , Foundation.Value_Usability >
		UsabilityMouseTracksOrientation_;
	// the refresh rates the displays of the adapter can run, offered for the 3D override
	private readonly List< int >
		RefreshRateList_;

	/// <summary>
	/// The internal state object. DoRealGet returns it directly, while DoGet and DoPreNotify hand
	/// out copies of it.
	/// </summary>
	private readonly Shared.SDisplaysOptions 
		S_;

	#endregion Members

	#region .ctor

	/// <summary>
	/// The base call passes the aspect name, the adapter, the static lock, the caste name, both
	/// caste interfaces and two fixed flags. Any exception in the body, including the one raised
	/// when S_ stays null, is logged and not rethrown, so the caller always receives an object.
	/// </summary>
	private RT_DisplaysOptions(
			Foundation.HAdapter adapter,
			Caste.Graphics.Shared.IGraphicsAdapter iGraphicsAdapter,
			Caste.Graphics.Shared.IGraphicsCaste iGraphicsCaste,
			DEM.Graphics.IDEMDriverSettings_0601 iDEMDriverSettings,
			DEM.Graphics.IDEMDisplaysManagerOptionsSettings_0601 iDEMDisplaysManagerOptionsSettings,
			bool nullDriver
			) : base( 
			Shared.SDisplaysOptions.AspectName , 
			adapter , 
			MyAspectLock_ ,
			Caste.Graphics.Shared.SGraphicsCaste.CasteName ,
			iGraphicsCaste ,
			iGraphicsAdapter ,
			true,
			false
			)
	{
		try
			{
			// Built once per instance; the names come from this file, the caste and the aspect.
			RuntimeRegistryPrefixes_ = new string[] { RUNTIME_NAME , Caste.Graphics.Shared.SGraphicsCaste.CasteName , Shared.SDisplaysOptions.AspectName };

			NullDriver =
				nullDriver;

			IGraphicsAdapter_ = 
				iGraphicsAdapter;

			IGraphicsCaste_ = 
				iGraphicsCaste;

			// Reads the adapter's SAdapter through the base property Adapter.
			SGraphicsAdapter_ = 
				Adapter.SAdapter as Caste.Graphics.Shared.SGraphicsAdapter;

			IDEMDriverSettings_ =
				iDEMDriverSettings;

			IDEMDisplaysManagerOptionsSettings_ =
				iDEMDisplaysManagerOptionsSettings;
					
			// Set before S_ is built because both SDisplaysOptions constructors take it as an
			// argument.
			ProfileControlling_ = Foundation.ProfileControllingOptions.Default;

			// The cousin lookup and the creation of S_ happen inside one lock on LockCCAA, so
			// choosing the constructor and reading the cousin's S_ are one step.
			lock( LockCCAA )
				{
				// The "as" cast makes this null both when no cousin exists and when the cousin is
				// of another type.
				var rtCousinAspect = GetCousinAspect() as RT_DisplaysOptions;

				if ( rtCousinAspect == null )
					{
					// With no cousin, S_ is built from scratch with the nullDriver flag, and the
					// five usability values are computed below.
					S_ = new Shared.SDisplaysOptions(
						this ,
						out UsabilityAspect_ ,
						out HasChanges ,
						out HasUpdated ,
						ProfileControlling_ ,
						nullDriver ,
						out RefreshRateOverrideCurrent_ ,
						out RefreshRateOverrideDefault_ ,
						out MouseTracksOrientationCurrent_ ,
						out MouseTracksOrientationDefault_ ,
						out ForceTVDetectionCurrent_ ,
						out ForceTVDetectionDefault_ ,
						out ForceCVDetectionCurrent_ ,
						out ForceCVDetectionDefault_ ,
						out UsabilityRefreshRateOverride_ ,
						out UsabilityMouseTracksOrientation_ ,
						out UsabilityForceTVDetection_ ,
						out UsabilityForceCVDetection_ ,
						out RefreshRateList_ );

					// UpdateUsability takes supported, available and accessible in that order. So
					// here Supported is always true, and the adapter's Supported answer becomes
					// Available.
					UsabilityAspect_.SetValue( UpdateUsability(
							true ,
							IGraphicsAdapter_.Supported( Shared.SDisplaysOptions.AspectName ) ,
							IGraphicsAdapter_.Accessible( Shared.SDisplaysOptions.AspectName )
							)
						);
					
					// The feature-level calls pass the feature name to Supported, but pass both
					// the aspect and the feature name to Accessible.
					UsabilityForceTVDetection_.SetValue( UpdateUsability (
						true ,
						IGraphicsAdapter_.Supported( Shared.ForceTVDetection_Feature.MyName ) ,
						IGraphicsAdapter_.Accessible( Shared.SDisplaysOptions.AspectName , Shared.ForceTVDetection_Feature.MyName )
						)
						);

					UsabilityForceCVDetection_.SetValue( UpdateUsability (
						true ,
						IGraphicsAdapter_.Supported( Shared.ForceCVDetection_Feature.MyName ) ,
						IGraphicsAdapter_.Accessible( Shared.SDisplaysOptions.AspectName , Shared.ForceCVDetection_Feature.MyName )
						)
						);

					// Refresh-rate override, set up the same way as the two detection features.
					UsabilityRefreshRateOverride_.SetValue( UpdateUsability (
						true ,
						IGraphicsAdapter_.Supported( Shared.RefreshRateOverrideInfo_Feature.MyName ) ,
						IGraphicsAdapter_.Accessible( Shared.SDisplaysOptions.AspectName , Shared.RefreshRateOverrideInfo_Feature.MyName )
						)
						);

					// Mouse orientation, set up the same way; Parse later overwrites all four
					// feature usabilities.
					UsabilityMouseTracksOrientation_.SetValue( UpdateUsability (
						true ,
						IGraphicsAdapter_.Supported( Shared.MouseTracksOrientation_Feature.MyName ) ,
						IGraphicsAdapter_.Accessible( Shared.SDisplaysOptions.AspectName , Shared.MouseTracksOrientation_Feature.MyName )
						)
						);
					}
				else
					{
					// With a cousin, the overload without nullDriver gets the cousin's S_ as its
					// last argument, and no usability is recomputed here.
					S_ = new Shared.SDisplaysOptions(
						this ,
						out UsabilityAspect_ ,
						out HasChanges ,
						out HasUpdated ,
						ProfileControlling_ ,
						out RefreshRateOverrideCurrent_ ,
						out RefreshRateOverrideDefault_ ,
						out MouseTracksOrientationCurrent_ ,
						out MouseTracksOrientationDefault_ ,
						out ForceTVDetectionCurrent_ ,
						out ForceTVDetectionDefault_ ,
						out ForceCVDetectionCurrent_ ,
						out ForceCVDetectionDefault_ ,
						out UsabilityRefreshRateOverride_ ,
						out UsabilityMouseTracksOrientation_ ,
						out UsabilityForceTVDetection_ ,
						out UsabilityForceCVDetection_ ,
						out RefreshRateList_ ,
						rtCousinAspect.S_ );
					}
				}

			// Raising the error here sends control to the catch below, which only logs it.
			if ( S_ == null )
				{
				LOG.Foundation.LogMessages.ReportErrorAndThrowException(
					"Constructor failed to create an SDisplaysOptions instance" );
				}
			}
			catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}
		
		
		return;
		}



	#endregion .ctor

	#region Shared methods

	/// <summary>
	/// Every early exit returns CheckType_Unknown; Success is set only once the aspect has been
	/// added to adapter.AspectList. Exceptions are logged and end the check with whatever rV holds
	/// at that point.
	/// </summary>
	public static Component.Runtime.Shared.Private.CheckType Check(
			Foundation.HAdapter adapter,
			string aspectFilter,
			List<Foundation.HAspect> hAspectCreateList,
			List<Foundation.HAspect> hAspectDestroyList
			)
	{
		Component.Runtime.Shared.Private.CheckType 
			rV = Component.Runtime.Shared.Private.CheckType.CheckType_Unknown;

		DEM.Graphics.IDEMDriverSettings_0601 
			iDEMDriverSettings = null;
		DEM.Graphics.IDEMDisplaysManagerOptionsSettings_0601 
			iDEMDisplaysManagerOptionsSettings = null;

		try
			{
			// A null adapter is logged and reported as Unknown, without any exception.
			if ( adapter == null )
				{
				LOG.Foundation.LogMessages.LogError( "Adapter is null" );

				return rV;
				}

			// This cast is taken before the caste checks; it is used later for Available, Find and
			// the constructor.
			var iGraphicsAdapter = adapter as Caste.Graphics.Shared.IGraphicsAdapter;
			if  (adapter.Caste == null )
				{
				LOG.Foundation.LogMessages.LogError( "adapter.caste is null, unable to obtain a reference to a caste object" );
				
				return rV;
				}

			// The caste must be a graphics caste, or the check stops with Unknown.
			var iGraphicsCaste =
				adapter.Caste as Caste.Graphics.Shared.IGraphicsCaste;
			
			if ( iGraphicsCaste == null )
				{
				LOG.Foundation.LogMessages.LogError( "Type-casting adapter.caste to IGraphicsCaste failed, adapter.caste is not Graphics Caste" );
				
				return rV;
				}

			// The base class decides whether this adapter runs against the null driver; that
			// answer decides whether any driver interface is looked up.
			bool nullDriver = CheckForNullDriver( 
				adapter ,
				Shared.SDisplaysOptions.AspectName );

			if ( ! nullDriver )
				{
				// The locator is keyed by the full type name string of the requested interface.
				iDEMDriverSettings =
					DEM.Graphics.InterfaceLocator.GetIDEMI( typeof( DEM.Graphics.IDEMDriverSettings_0601 ).ToString() )
					as DEM.Graphics.IDEMDriverSettings_0601;

				if ( iDEMDriverSettings == null )
					{
					LOG.Foundation.LogMessages.LogError( "Unable to obtain a reference to an IDEMDriverSettings after a call to GetIDEMI" );
	
					return rV;
					}
				
				iDEMDisplaysManagerOptionsSettings =
					DEM.Graphics.InterfaceLocator.GetIDEMI( typeof( DEM.Graphics.IDEMDisplaysManagerOptionsSettings_0601 ).ToString() )
					as DEM.Graphics.IDEMDisplaysManagerOptionsSettings_0601;

				if ( iDEMDisplaysManagerOptionsSettings == null )
					{
					LOG.Foundation.LogMessages.LogError( "Unable to obtain a reference to an IDEMDisplaysManagerOptionsSettings after call to GetIDEMI" );
	
					return rV;
					}
				}

			// Allowed under the null driver, or whenever aspectFilter is non-empty; otherwise only
			// if the adapter reports the aspect Available and Find succeeds. Example: an empty
			// filter and Available false leave isAllowed false, so nothing is created and Unknown
			// is returned. A null filter throws on Equals and ends in the catch below.
			bool isAllowed = false;

			if ( nullDriver )
				{
				isAllowed = true;
				}
			else if ( ! aspectFilter.Equals( "" , StringComparison.InvariantCultureIgnoreCase ) )
				{
				// there is a filter in place
				isAllowed = true;
				}
			else if ( iGraphicsAdapter.Available( Shared.SDisplaysOptions.AspectName ) )
				{
				isAllowed = iGraphicsAdapter.Find( Shared.SDisplaysOptions.AspectName );
				}
		
			if ( isAllowed )
				{
				// With no AspectList the aspect is not created, and the result stays Unknown.
				if ( adapter.AspectList != null )
					{
					var rt = new RT_DisplaysOptions(
						adapter ,
						iGraphicsAdapter ,
						iGraphicsCaste ,
						iDEMDriverSettings ,
						iDEMDisplaysManagerOptionsSettings ,
						nullDriver );

					// The shared object must expose exactly NUM_FEATURES features, because Make
					// and Parse address the slots by number.
					int
						h_ = rt.S_.Features.Length;

					if ( NUM_FEATURES != h_ )
						{
						LOG.Foundation.LogMessages.LogError(
							"Expectting "+NUM_FEATURES+" features, but got "+h_+" instead" );

						return rV;		
						}
					// Make must come before DoRefresh, because DoRefresh hands AL_ to the driver
					// and Parse reads its slots.
					rt.Make();

					// rV is set right after the add, so an exception in the refresh and notify
					// steps below still leaves Success.
					adapter.AspectList.Add( rt );
					rV = Component.Runtime.Shared.Private.CheckType.CheckType_Success;

					// First read of the driver values: Get, then Parse, then DoCancel, so every
					// Requested starts equal to Current.
					rt.DoRefresh();
					
					// Each flag is raised and then lowered, HasChanges before HasUpdated each
					// time, so both end false before the first notify.
					rt.HasChanges.Dirty =
						true;

					rt.HasUpdated.Dirty =
						true;

					rt.HasChanges.Dirty =
						false;

					rt.HasUpdated.Dirty =
						false;

					// Publishes the first copy of S_ to clients.
					rt.DoPreNotify();
					}
				}
			}
			catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}
	
		return rV;
		}



	/// <summary>
	/// Nothing is held statically apart from the lock and constants, so there is nothing to
	/// release.
	/// </summary>
	public static void Cleanup()
		{
		return;
		}


	#endregion Shared methods

	#region Instance methods

	/// <summary>
	/// Drops the setting list and the adapter and caste references; S_ and the two driver
	/// interfaces are kept.
	/// </summary>
	protected override void
		DoDestroy()
	{
		try
			{
			AL_ = null;
			IGraphicsAdapter_ = null;
			IGraphicsCaste_ = null;
			SGraphicsAdapter_ = null;
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}

		return;
		}
	

	protected override void
		DoPreNotify()
	{

		// NoteChange runs on S_ before the copy is taken, so the copy sent to clients carries it.
		S_.NoteChange();

		// Here's where we replace the old SAspect with a new one that will be sent out to all clients.
		// The new SAspect is a copy of our internal SAspect	
		SAspect =
			new Shared.SDisplaysOptions( S_ );
		
		return;
	}


	/// <summary>
	/// Leaves Requested equal to Current on every feature whose request is still unapplied.
	/// DoRefresh calls it last, and DoFactory calls it first so the reset starts from the driver's
	/// values.
	/// </summary>
	protected override void
		DoCancel()
	{
		// handle unapplied ForceTVDetection request
		Foundation.Writeable<bool, Foundation.Value_bool> w_ = S_.ForceTVDetection.Control;
		if ( w_.UnApplied() )
		{
			w_.Requested = w_.Current;
		}

		// handle unapplied ForceCVDetection request
		Foundation.Writeable<bool, Foundation.Value_bool> w1 = S_.ForceCVDetection.Control;
		if ( w1.UnApplied() )
		{
			w1.Requested = w1.Current;
		}
		// Refresh-rate and mouse requests are reset the same way as the two detection features.
		if ( S_.RefreshRateOverride.Control.UnApplied() )
		{
			S_.RefreshRateOverride.Control.Requested = S_.RefreshRateOverride.Control.Current;
		}
		if ( S_.MouseTracksOrientation.Control.UnApplied() )
		{
			S_.MouseTracksOrientation.Control.Requested = S_.MouseTracksOrientation.Control.Current;
		}
		
		return;
	}

	/// <summary>
	/// For each feature anyone may access that is not at its default, sets Requested to Default,
	/// then applies if the base class reports changes. Example: TV current true, default false,
	/// Accessible not Nobody gives Requested false, so DoApply calls ApplyForceTVDetection.
	/// </summary>
	protected override void
		DoFactory()
	{
		DoCancel();

		Foundation.Usability _usability = S_.ForceTVDetection.Usability;
		// Features whose Accessible is Nobody are left as they are.
		if ( _usability.Accessible != Foundation.Privilege.Nobody )
		{
			// Check for change.
			if ( ! S_.ForceTVDetection.AtDefault() )
			{
				// It has changed; update our request value.
				S_.ForceTVDetection.Control.Requested = S_.ForceTVDetection.Control.Default;
			}
		}	
		
		// handling ForceCVDetection same as ForceTVDetection
		if ( S_.ForceCVDetection.Usability.Accessible != Foundation.Privilege.Nobody )
		{
			// Check for change.
			if ( ! S_.ForceCVDetection.AtDefault() )
			{
				// It has changed; update our request value.
				S_.ForceCVDetection.Control.Requested = S_.ForceCVDetection.Control.Default;
			}
		}	
		// Same rule as the detection features, combined into one condition.
		if ( S_.RefreshRateOverride.Usability.Accessible != Foundation.Privilege.Nobody && ! S_.RefreshRateOverride.AtDefault() )
		{
			S_.RefreshRateOverride.Control.Requested = S_.RefreshRateOverride.Control.Default;
		}
		if ( S_.MouseTracksOrientation.Usability.Accessible != Foundation.Privilege.Nobody && ! S_.MouseTracksOrientation.AtDefault() )
		{
			S_.MouseTracksOrientation.Control.Requested = S_.MouseTracksOrientation.Control.Default;
		}

		// If we've made changes, apply them.
		if ( MadeChanges )
		{
			// The apply step ends in a refresh, so factory values are read back from the driver.
			DoApply();
		}

		return;
		}


		
	/// <summary>
	/// Writes only the features whose Requested differs from Current, then refreshes once at the
	/// end, however many were written. Write failures are logged inside the helpers, so the refresh
	/// still runs and shows what the driver actually kept.
	/// </summary>
	protected override void
		DoApply()
	{
		bool needRefresh = false;
				
		//apply ForceTVDetection write
		if ( S_.ForceTVDetection.Control.Current != S_.ForceTVDetection.Control.Requested )
		{
			// The helper reads the requested value from S_ itself.
			ApplyForceTVDetection( );
			needRefresh = true;
		}

		//apply ForceCVDetection write
		if ( S_.ForceCVDetection.Control.Current != S_.ForceCVDetection.Control.Requested )
		{
			ApplyForceCVDetection( );
			needRefresh = true;
		}
		// The override is compared with Equals rather than != because it is a
		// RefreshRateOverrideInfo, not a bool. Its text form is written under both keys.
		if ( ! S_.RefreshRateOverride.Control.Current.Equals( S_.RefreshRateOverride.Control.Requested ) )
		{
			// the override is the same for Direct3D and OpenGL
			string rate = S_.RefreshRateOverride.Control.Requested.ToString();
			ApplyDriverSetting( Shared.RefreshRateOverrideInfo_Feature.DX_REFRESH_RATE_KEY , rate );
			ApplyDriverSetting( Shared.RefreshRateOverrideInfo_Feature.OGL_REFRESH_RATE_KEY , rate );
			needRefresh = true;
		}
		if ( S_.MouseTracksOrientation.Control.Current != S_.MouseTracksOrientation.Control.Requested )
		{
			// Written as "1" or "0"; Parse_MouseTracksOrientation reads back only "1" as true.
			ApplyDriverSetting( Shared.MouseTracksOrientation_Feature.MyName , S_.MouseTracksOrientation.Control.Requested ? "1" : "0" );
			needRefresh = true;
		}

		// Something has changed, we should refresh to get the new values.
		if ( needRefresh )
			DoRefresh();

		return;
		}

		
	/// <summary>
	/// Under the null driver iStatus stays 0, so Parse still runs and fills the fallback values.
	/// With a real driver, Get is given AL_, whose names Make set, and Parse then reads the values
	/// from AL_. On a failed Get, Parse is skipped but DoCancel still runs.
	/// </summary>
	protected override void
		DoRefresh()
	{
		int iStatus = 0;
		if ( ! NullDriver )
		{
			// Now, notify the driver of our Get request.
		    iStatus = IDEMDriverSettings_.Get( 
				Adapter.SAdapter.Index ,
				AL_ );
		}

		// Error checking...
		if( iStatus != 0 )
			LOG.Foundation.LogMessages.LogError( "IDEMDriverSettings_.Get failed: " + iStatus.ToString() );
		else 
			// ...but if not, then move on to reading the values.
			Parse();	   		

		// OK, we're done.  Now we cancel any change requests we've had in the past.
		DoCancel();

		return;
		}

		
		
	/// <summary>
	/// Copies only the Requested values from the client object; Current and Default stay as this
	/// side read them. Nothing reaches the driver until DoApply. An object that is null or not an
	/// SDisplaysOptions throws through the report call.
	/// </summary>
	protected override void
		DoPut( Foundation.SCCAA clientSAspect )
	{
		// Verify that we got a valid input SAspect.
		Shared.SDisplaysOptions cS_ = clientSAspect as Shared.SDisplaysOptions;
		if( cS_ == null )
			LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException( "clientSAspect as SDisplaysOptions" );

		// Go through each of our values, and check to see if they've changed.
		if( S_.ForceTVDetection.Control.Requested != cS_.ForceTVDetection.Control.Requested )
		{
			// One has: update it in our SAspect.
			S_.ForceTVDetection.Control.Requested = cS_.ForceTVDetection.Control.Requested;
		}

		//put ForceCVDetection client requested write to CCAA
		if( S_.ForceCVDetection.Control.Requested != cS_.ForceCVDetection.Control.Requested )
		{
			// One has: update it in our SAspect.
			S_.ForceCVDetection.Control.Requested = cS_.ForceCVDetection.Control.Requested;
		}
		// Compared with Equals, as in DoApply.
		if( ! S_.RefreshRateOverride.Control.Requested.Equals( cS_.RefreshRateOverride.Control.Requested ) )
		{
			S_.RefreshRateOverride.Control.Requested = cS_.RefreshRateOverride.Control.Requested;
		}
		if( S_.MouseTracksOrientation.Control.Requested != cS_.MouseTracksOrientation.Control.Requested )
		{
			S_.MouseTracksOrientation.Control.Requested = cS_.MouseTracksOrientation.Control.Requested;
		}

		return;
		}

	protected override Foundation.SCCAA
		DoGet()
	{
		//This function is used by the branch & merge code.  We need to return a COPY of our SAspect member, because once the xml module
		//starts looking at it, we could get crashes when the driver is changing properties at the same time.
		var r = new Shared.SDisplaysOptions( S_ );
		return r;
	}

	/// <summary>
	/// Returns the live S_ itself, not a copy, so callers share its state with the driver-facing
	/// code.
	/// </summary>
	protected sealed override Foundation.SCCAA
		DoRealGet()
	{
		return S_;
	}

	#endregion Instance methods

	#region utils

	/// <summary>
	/// Builds the single-entry setting list that DoRefresh hands to the driver. It throws if any
	/// feature slot is left without a PropertyList, and Check catches that and returns Unknown.
	/// </summary>
	private void Make()
		{
		// The aspect-setting list is made here; its entry 0 is named after this aspect.
		AL_ = new DEM.Graphics.AspectSetting[ 1 ];
		// Entry 0 is named after the aspect.
		AL_[ 0 ].Name = Shared.SDisplaysOptions.AspectName;
		// FL_ and AL_[0].FeatureList are the same array, so filling FL_ through out parameters
		// fills the aspect's list.
		var FL_ =
			AL_[ 0 ].FeatureList = new DEM.Graphics.FeatureSetting[ NUM_FEATURES ];


		// This order fixes the slots that Parse reads: 2 for the refresh rate and 3 for the mouse.
		Make_ForceTVDetection( out FL_[ 0 ] );
		Make_ForceCVDetection( out FL_[ 1 ] );
		Make_RefreshRateOverride( out FL_[ 2 ] );
		Make_MouseTracksOrientation( out FL_[ 3 ] );
		
		// Another check: here we're making sure that both features are
		// filled out.

		for( int i = 0; i < NUM_FEATURES; i++ )
			{
			// An unfilled slot still has a null PropertyList, because a new array starts with
			// default elements.
			if( FL_[i].PropertyList == null )
				{
				var ErrorString_ = "Error: not processing all " + NUM_FEATURES + " features - stopped at " + i;
				LOG.Foundation.LogMessages.LogError( ErrorString_ );
				throw new Exception( ErrorString_ );
				}
			}

		return;
		}

	/// <summary>
	/// Two read-only properties: the feature name with the suffix "NA_" appended, and the TV
	/// default key.
	/// </summary>
	private void Make_ForceTVDetection( out DEM.Graphics.FeatureSetting f )
	{
		var PL_ =
			new DEM.Graphics.PropertySetting[2];

		// Ignore the error for forcible_NA. It's meaningless to us.
		PL_[ 0 ].ReadOnly.PropertyName = Shared.ForceTVDetection_Feature.MyName + "NA_";
		
		// magic default string
		PL_[ 1 ].ReadOnly.PropertyName = DEF_FORCE_TV_KEY;

		// The out parameter must be fully assigned before return; the name and the property list
		// are set here.
		f.Name = Shared.ForceTVDetection_Feature.MyName;
		f.PropertyList = PL_;

		return;
		}

	/// <summary>
	/// CV counterpart, with the CV default key as the second property.
	/// </summary>
	private void Make_ForceCVDetection( out DEM.Graphics.FeatureSetting f )
	{
		var PL_ =
			new DEM.Graphics.PropertySetting[2];

		// Ignore the error for forcible_NA. It's meaningless to us.
		PL_[ 0 ].ReadOnly.PropertyName = Shared.ForceCVDetection_Feature.MyName + "NA_";
		
		// magic default string
		PL_[ 1 ].ReadOnly.PropertyName = DEF_FORCE_CV_KEY;

		f.Name = Shared.ForceCVDetection_Feature.MyName;
		f.PropertyList = PL_;

		return;
		}

	/// <summary>
	/// Slot 0 holds the Direct3D key, the one Parse_RefreshRateOverride reads; slot 1 holds the
	/// OpenGL key.
	/// </summary>
	private void Make_RefreshRateOverride( out DEM.Graphics.FeatureSetting f )
	{
		// The Direct3D and the OpenGL override, each a driver setting in the text form of the value.
		var PL_ =
			new DEM.Graphics.PropertySetting[2];
		PL_[ 0 ].WriteRead.PropertyName = Shared.RefreshRateOverrideInfo_Feature.DX_REFRESH_RATE_KEY;
		PL_[ 1 ].WriteRead.PropertyName = Shared.RefreshRateOverrideInfo_Feature.OGL_REFRESH_RATE_KEY;
		f.Name = Shared.RefreshRateOverrideInfo_Feature.MyName;
		f.PropertyList = PL_;
		return;
		}
	/// <summary>
	/// One read-write property named after the feature; DoApply writes the same name through
	/// ApplyDriverSetting.
	/// </summary>
	private void Make_MouseTracksOrientation( out DEM.Graphics.FeatureSetting f )
	{
		var PL_ =
			new DEM.Graphics.PropertySetting[1];
		PL_[ 0 ].WriteRead.PropertyName = Shared.MouseTracksOrientation_Feature.MyName;
		f.Name = Shared.MouseTracksOrientation_Feature.MyName;
		f.PropertyList = PL_;
		return;
		}
	/// <summary>
	/// Writes one driver setting of the adapter; a failure is logged.
	/// </summary>
	private void
		ApplyDriverSetting( string keyName, string keyValue )
	{
		// Under the null driver nothing is written, and no error is logged.
		if ( NullDriver )
			return;
		// Writes to the setting of this adapter, chosen by its index.
		int iStatus = IDEMDriverSettings_.Set( Adapter.SAdapter.Index , keyName , keyValue );
		if ( iStatus != SUCCESS )
			LOG.Foundation.LogMessages.LogError( "IDEMDriverSettings_.Set of " + keyName + " failed: " + iStatus.ToString() );
		return;
		}
	/// <summary>
	/// Returns quietly under the null driver, when the feature is not both available and supported,
	/// or when no TV display is found. Otherwise it sets forcible detection through ADL on this
	/// adapter and then on every enabled cousin adapter, each with the same display index. Each
	/// success queues a later refresh of that adapter, and each failure is logged.
	/// </summary>
	private void
		ApplyForceTVDetection()
	{
		if ( NullDriver )
			return;		

		try
			{
			#region parameter verifications
			// Supported is set by Parse_ForceTVDetection from DeviceSupport, so the last refresh
			// decides whether the write happens.
			if ( ! UsabilityForceTVDetection_.Value.Value.Available )
				return;

			if ( ! UsabilityForceTVDetection_.Value.Value.Supported )
				return;

			// check if there is a TV display on the current adapter.
			int iTVDisplayIndex = GetTVDisplayIndex( );
			// -1 is what GetTVDisplayIndex returns when no TV display is found, or when the
			// display lookup fails.
			if ( iTVDisplayIndex < 0 )
				return;
			#endregion
			
			//Get enabled dislays on other adapter
			System.Collections.Generic.List <int> iEnabledLDIs_OnOtherAdapter = null;
			// The count and the list of enabled cousin adapter indices are obtained before any
			// write.
			int iEnabledDisplayCount_OnOtherDapterInHGKey = IGraphicsCaste.GetEnabledCousins ( Adapter.SAdapter.Index, out iEnabledLDIs_OnOtherAdapter );

			int iReturn;
			// When the entry point is not bound, -1 stands for failure and the failure path below
			// logs it.
			if ( ADL.ADL.ADL_Display_ForcibleDisplay_Set != null )
				{
				// The requested bool is passed as 1 or 0.
				iReturn =
					ADL.ADL.ADL_Display_ForcibleDisplay_Set( Adapter.SAdapter.Index, iTVDisplayIndex, ( S_.ForceTVDetection.Control.Requested ? 1 : 0 ) );
				}
			else
				{
				iReturn = -1;
				}

			// Zero is the success status. The OS check picks between the refresh-and-cancel
			// request and the plain refresh request.
			if ( iReturn == 0 )
				{
				// success, force a refresh of the device
				if ( IGraphicsCaste_.IsOSTypeVistaOrAbove() )
					{
					IGraphicsCaste_.RequestRefreshAndCancelAdapterLater( Adapter.SAdapter.Index );
					}
				else
					{
					IGraphicsCaste_.RequestRefreshAdapterLater( Adapter.SAdapter.Index );
					}
				}
			else
				{
				// failure
				LOG.Foundation.LogMessages.LogError( "FAILED : ADL_Display_ForcibleDisplay_Set,unable to apply force tv settings"  );
				}
			
			// The loop runs only when the count is positive, and reuses the display index found on
			// this adapter for each cousin.
			if ( iEnabledDisplayCount_OnOtherDapterInHGKey > 0 )
				for ( int i = 0; i < iEnabledLDIs_OnOtherAdapter.Count; i++ )
					{
					int iLogicalOtherAdapterIndex = iEnabledLDIs_OnOtherAdapter[ i ];

					if ( ADL.ADL.ADL_Display_ForcibleDisplay_Set != null )
						{
						iReturn =
							ADL.ADL.ADL_Display_ForcibleDisplay_Set( iLogicalOtherAdapterIndex, iTVDisplayIndex, ( S_.ForceTVDetection.Control.Requested ? 1 : 0 ) );
						}
					else
						{
						iReturn = -1;
						}

					if ( iReturn == 0 )
						{
						// success, force a refresh of the device
						if ( IGraphicsCaste_.IsOSTypeVistaOrAbove() )
							{
							IGraphicsCaste_.RequestRefreshAndCancelAdapterLater( iLogicalOtherAdapterIndex );
							}
						else
							{
							IGraphicsCaste_.RequestRefreshAdapterLater( iLogicalOtherAdapterIndex );
							}
						}
					else
						{
						// failure
						LOG.Foundation.LogMessages.LogError( "FAILED : ADL_Display_ForcibleDisplay_Set,unable to apply force tv settings"  );
						}
					}
			}
			catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}

		return;
		}


	/// <summary>
	/// CV counterpart of ApplyForceTVDetection, with the same guards, the same cousin loop and the
	/// same refresh requests.
	/// </summary>
	private void
		ApplyForceCVDetection()
	{
		if ( NullDriver )
			return;		

		try
			{
			#region parameter verifications
			if ( ! UsabilityForceCVDetection_.Value.Value.Available )
				return;

			if ( ! UsabilityForceCVDetection_.Value.Value.Supported )
				return;

			// check if there is a CV display on the current adapter.
			int iCVDisplayIndex = GetCVDisplayIndex();
			// -1 means no CV display was found.
			if ( iCVDisplayIndex < 0 )
				return;
			#endregion
			
			//Get enabled dislays on other adapter
			System.Collections.Generic.List <int> iEnabledLDIs_OnOtherAdapter = null;
			int iEnabledDisplayCount_OnOtherDapterInHGKey = IGraphicsCaste.GetEnabledCousins ( Adapter.SAdapter.Index, out iEnabledLDIs_OnOtherAdapter );

			int iReturn;
			// An unbound entry point counts as failure, as in the TV path.
			if ( ADL.ADL.ADL_Display_ForcibleDisplay_Set != null )
				{
				iReturn =
					ADL.ADL.ADL_Display_ForcibleDisplay_Set( Adapter.SAdapter.Index, iCVDisplayIndex, ( S_.ForceCVDetection.Control.Requested ? 1 : 0 ) );
				}
			else
				{
				iReturn = -1;
				}

			if ( iReturn == 0 )
				{
				// success, force a refresh of the device
				if ( IGraphicsCaste_.IsOSTypeVistaOrAbove() )
					{
					IGraphicsCaste_.RequestRefreshAndCancelAdapterLater( Adapter.SAdapter.Index );
					}
				else
					{
					IGraphicsCaste_.RequestRefreshAdapterLater( Adapter.SAdapter.Index );
					}
				}
			else
				{
				// failure
				LOG.Foundation.LogMessages.LogError( "FAILED : ADL_Display_ForcibleDisplay_Set,unable to apply force CV settings"  );
				}
			
			// Cousin adapters get the same CV display index.
			if ( iEnabledDisplayCount_OnOtherDapterInHGKey > 0 )
				for ( int i = 0; i < iEnabledLDIs_OnOtherAdapter.Count; i++ )
					{
					int iLogicalOtherAdapterIndex = iEnabledLDIs_OnOtherAdapter[ i ];

					if ( ADL.ADL.ADL_Display_ForcibleDisplay_Set != null )
						{
						iReturn =
							ADL.ADL.ADL_Display_ForcibleDisplay_Set( iLogicalOtherAdapterIndex, iCVDisplayIndex, ( S_.ForceCVDetection.Control.Requested ? 1 : 0 ) );
						}
					else
						{
						iReturn = -1;
						}

					if ( iReturn == 0 )
						{
						// success, force a refresh of the device
						if ( IGraphicsCaste_.IsOSTypeVistaOrAbove() )
							{
							IGraphicsCaste_.RequestRefreshAndCancelAdapterLater( iLogicalOtherAdapterIndex );
							}
						else
							{
							IGraphicsCaste_.RequestRefreshAdapterLater( iLogicalOtherAdapterIndex );
							}
						}
					else
						{
						// failure
						LOG.Foundation.LogMessages.LogError( "FAILED : ADL_Display_ForcibleDisplay_Set,unable to apply force CV settings"  );
						}
					}
			}
			catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}

		return;
		}
		
	/// <summary>
	/// Runs the four feature parsers in slot order. An exception escaping one step skips the steps
	/// after it, although the two detection parsers catch their own driver errors.
	/// </summary>
	private void
		Parse()
	{
		try {
			// handle ForceTVDetection registry value
			Parse_ForceTVDetection () ;

			// handle ForceCVDetection registry value
			Parse_ForceCVDetection () ;
			// Slots 2 and 3 match the order in which Make filled the list.
			Parse_RefreshRateOverride ( AL_[ 0 ].FeatureList[ 2 ] ) ;
			Parse_MouseTracksOrientation ( AL_[ 0 ].FeatureList[ 3 ] ) ;
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}

		return;
		}


	/// <summary>
	/// The default comes from the driver. Current is first set to true and usability to supported
	/// and available; with a real driver both are then replaced. Example: a real driver with no TV
	/// display never calls ADL, so iIsForced stays 0, Current becomes false and Supported false.
	/// </summary>
	private void Parse_ForceTVDetection()
	{
		ForceTVDetectionDefault_.SetValue (GetDefaultForceTV());

		ForceTVDetectionCurrent_.SetValue( true ); //default is set to true
		// Keeps the Accessible value already held, since nothing here recomputes it.
		UsabilityForceTVDetection_.SetValue( UpdateUsability( true , true , UsabilityForceTVDetection_.Value.Value.Accessible ) );

		// exit if running against the null driver
		if ( NullDriver )
			return;		    

		try 
			{
			// read the setting from the driver.
			int iTVDisplayIndex = GetTVDisplayIndex();		

			bool IsDisplaySupports = false;	
			int iStatus = 0, iIsForced = 0;


			// Queried only when a TV display exists and the ADL entry point is bound.
			if( 0 <= iTVDisplayIndex && null != ADL.ADL.ADL_Display_ForcibleDisplay_Get )
			{
				iStatus = ADL.ADL.ADL_Display_ForcibleDisplay_Get( Adapter.SAdapter.Index, iTVDisplayIndex, ref iIsForced );
				// Support is checked only after a successful query; otherwise Supported stays
				// false.
				if( 0 == iStatus )
				{
					IsDisplaySupports = DeviceSupport(Adapter.SAdapter.Index, iTVDisplayIndex);
				}
			}
				
			// Only exactly 1 counts as forced; any other answer, or no query at all, gives false.
			ForceTVDetectionCurrent_.SetValue(  1 == iIsForced );
			// Available and Accessible are carried over from the values set at the start of this
			// method.
			UsabilityForceTVDetection_.SetValue( UpdateUsability ( IsDisplaySupports , UsabilityForceTVDetection_.Value.Value.Available , UsabilityForceTVDetection_.Value.Value.Accessible ) );
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}
		
		return;
		}

	/// <summary>
	/// CV counterpart of Parse_ForceTVDetection, with the same fallback of true under the null
	/// driver.
	/// </summary>
	private void Parse_ForceCVDetection()
	{
		ForceCVDetectionDefault_.SetValue (GetDefaultForceCV());

		ForceCVDetectionCurrent_.SetValue( true ); //default is set to true
		UsabilityForceCVDetection_.SetValue( UpdateUsability( true , true , UsabilityForceCVDetection_.Value.Value.Accessible ) );

		// exit if running against the null driver
		if ( NullDriver )
			return;		    

		try 
			{
			// read the setting from the driver.
			int iCVDisplayIndex = GetCVDisplayIndex();		

			bool IsDisplaySupports = false;	
			int iStatus = 0, iIsForced = 0;

			// Queried only when a CV display exists and the entry point is bound.
			if( 0 <= iCVDisplayIndex && null != ADL.ADL.ADL_Display_ForcibleDisplay_Get )	
			{
				iStatus = ADL.ADL.ADL_Display_ForcibleDisplay_Get( Adapter.SAdapter.Index, iCVDisplayIndex, ref iIsForced );
				if( 0 == iStatus )
				{
					IsDisplaySupports = DeviceSupport(Adapter.SAdapter.Index, iCVDisplayIndex);
				}
			}

			// Only exactly 1 counts as forced.
			ForceCVDetectionCurrent_.SetValue(  1 == iIsForced );
			UsabilityForceCVDetection_.SetValue( UpdateUsability (IsDisplaySupports , UsabilityForceCVDetection_.Value.Value.Available , UsabilityForceCVDetection_.Value.Value.Accessible ) );
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}
		
		return;
		}

	/// <summary>
	/// The override the driver keeps (its Direct3D setting), off when it keeps none; the rates offered are those of
	/// the adapter's possible modes.
	/// </summary>
	private void Parse_RefreshRateOverride( DEM.Graphics.FeatureSetting f )
	{
		// Default is always the disabled override with rate 0.
		var off = new Shared.RefreshRateOverrideInfo( 0 , Shared.RefreshRateOvrType.Disabled );
		RefreshRateOverrideDefault_.SetValue( off );
		Shared.RefreshRateOverrideInfo current;
		// Only the Direct3D property in slot 0 is parsed; a failed parse or the null driver gives
		// off.
		if ( NullDriver || ! Shared.RefreshRateOverrideInfo.TryParse( f.PropertyList[ 0 ].WriteRead.PropertyValue , out current ) )
			current = off;
		RefreshRateOverrideCurrent_.SetValue( current );
		// The list is rebuilt on each refresh, so rates from an earlier refresh do not linger.
		RefreshRateList_.Clear();
		int numModes = 0;
		var modes = new List< ADLMode >();
		// Keeps each rate once and sorts the result; modes at 60, 75 and 60 give the list 60, 75.
		if ( ! NullDriver && GetADLAllPossibleModes( Adapter.SAdapter.Index , ref numModes , ref modes ) )
		{
			foreach ( ADLMode mode in modes )
			{
				int rate = (int)mode.RefreshRate;
				if ( ! RefreshRateList_.Contains( rate ) )
					RefreshRateList_.Add( rate );
			}
			RefreshRateList_.Sort();
		}
		// Supported only when some rate was found, so under the null driver the override is
		// unsupported.
		UsabilityRefreshRateOverride_.SetValue( UpdateUsability( RefreshRateList_.Count > 0 , true , UsabilityRefreshRateOverride_.Value.Value.Accessible ) );
		return;
		}
	/// <summary>
	/// Whether the mouse follows the rotation of the desktop, as the driver keeps it; off when it keeps nothing.
	/// </summary>
	private void Parse_MouseTracksOrientation( DEM.Graphics.FeatureSetting f )
	{
		// The default is always false. Current is true only with a real driver whose value in slot
		// 3 is exactly "1".
		MouseTracksOrientationDefault_.SetValue( false );
		MouseTracksOrientationCurrent_.SetValue( ! NullDriver && "1" == f.PropertyList[ 0 ].WriteRead.PropertyValue );
		UsabilityMouseTracksOrientation_.SetValue( UpdateUsability( true , true , UsabilityMouseTracksOrientation_.Value.Value.Accessible ) );
		return;
		}
	/// <summary>
	/// Returns false under the null driver, when Get fails or when an exception is logged. It
	/// returns true only when the driver value equals DEF_FORCE_TV_TRUE; for example, a stored 2
	/// gives false.
	/// </summary>
	private bool GetDefaultForceTV()
	{
		bool bREG_VALUE = false;

		// exit if running against the null driver
		if ( NullDriver )
			return bREG_VALUE;

		try 
			{
			int iDEF = DEF_FORCE_TV_FALSE;

			//Get default value from driver
			int iStatus = IDEMDriverSettings_.Get( 
				Adapter.SAdapter.Index ,
				DEF_FORCE_TV_KEY,
				ref iDEF );

			if( iStatus == SUCCESS )
			{
				bREG_VALUE = ( DEF_FORCE_TV_TRUE == iDEF );
			}
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}
		
		return bREG_VALUE;
	}

	/// <summary>
	/// CV counterpart of GetDefaultForceTV.
	/// </summary>
	private bool GetDefaultForceCV()
	{
		bool bREG_VALUE = false;

		// exit if running against the null driver
		if ( NullDriver )
			return bREG_VALUE;

		try 
			{
			int iDEF = DEF_FORCE_CV_FALSE;

			//Get default value from driver
			int iStatus = IDEMDriverSettings_.Get( 
				Adapter.SAdapter.Index ,
				DEF_FORCE_CV_KEY,
				ref iDEF );

			if( iStatus == SUCCESS )
			{
				bREG_VALUE = ( DEF_FORCE_CV_TRUE == iDEF );
			}
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}
		
		return bREG_VALUE;
	}

	/// <summary>
	/// Scans every available display without stopping, so the last TV display in the list wins. It
	/// returns -1 when there is none or when the lookup throws, for instance when SAdapter is not
	/// an SGraphicsAdapter.
	/// </summary>
	private int GetTVDisplayIndex( )
	{
		int iTVDisplayIndex = -1;

		try 
			{
			ReadOnlyCollection<Caste.Graphics.Shared.DisplayInfo> availableDisplays = ( Adapter.SAdapter as Caste.Graphics.Shared.SGraphicsAdapter ).DisplaysManagerInfo.GetAvailableDisplays();
			for (int item = 0; item < availableDisplays.Count; item++)
				{
				Caste.Graphics.Shared.DisplayInfo _tmp = availableDisplays[item];
				if( Caste.Graphics.Shared.DisplayType.TV == _tmp.DisplayType )
					{
					iTVDisplayIndex = _tmp.DisplayIndex;
					}
				}
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}

		return iTVDisplayIndex;
		}

	/// <summary>
	/// Same scan for the CV display type, with the same -1 result and the same last-one-wins rule.
	/// </summary>
	private int GetCVDisplayIndex( )
	{
		int CVDisplayIndex = -1;

		try 
			{
			ReadOnlyCollection<Caste.Graphics.Shared.DisplayInfo> availableDisplays = ( Adapter.SAdapter as Caste.Graphics.Shared.SGraphicsAdapter ).DisplaysManagerInfo.GetAvailableDisplays();
			for (int item = 0; item < availableDisplays.Count; item++)
				{
				Caste.Graphics.Shared.DisplayInfo _tmp = availableDisplays[item];
				if( Caste.Graphics.Shared.DisplayType.CV == _tmp.DisplayType )
					{
					CVDisplayIndex = _tmp.DisplayIndex;
					}
				}
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}

		return CVDisplayIndex;
		}
	/// <summary>
	/// Parameter order is supported, available, accessible, and callers in this file rely on it.
	/// </summary>
	private Foundation.Usability UpdateUsability( bool supported, bool available, Foundation.Privilege accessible )
	{
		Foundation.Usability U_ = new Foundation.Usability();
		U_.Available = available;
		U_.Supported = supported;
		U_.Accessible =  accessible;
		return U_;
	}

	/// <summary>
	/// This function uses ADL (the Graphics DLL) to obtain a list of available modes that are written
	/// into a ADLMode list.
	/// </summary>
	private bool
		GetADLAllPossibleModes( int adapterIndex, ref int numModes, ref List<ADLMode> ADLModeList )
	{
		// Prepare the allocated memory - must free this manually
		 IntPtr ModesPointer = IntPtr.Zero;
		bool b = false;

		try 
			{
			// Get the ADL display modes
			int status = ADL.ADL.ADL_Display_PossibleMode_Get.Invoke( adapterIndex, ref numModes, out ModesPointer );

			// Any status other than ADL_OK is logged, and the list is left unchanged.
			if ( status == ADL.ADL.ADL_OK )
				{
				try 
					{
					// Read the obtained display modes into a list
					for ( int item = 0; item < numModes; item++ )
						{

                        // Iterate to the next display mode
						ADLMode mode = new ADLMode();
                        // Record i lies i times the marshaled ADLMode size past the buffer start;
                        // record 2 of size S is at base + 2S.
                        mode = (ADLMode)Marshal.PtrToStructure(
                                            new IntPtr(ModesPointer.ToInt64() + (item * Marshal.SizeOf(mode))),
                                            mode.GetType()
                                );

						// Add display mode to list.
						ADLModeList.Add( mode );
						}
					// Reached only after the loop completes, so a marshaling error leaves false
					// with a partly filled list.
					b = true;
					}
				catch 
					{
					LOG.Foundation.LogMessages.LogError( "FAILED:Marshal.PtrToStructure Exception" );
					}
				}
			else
				{
				LOG.Foundation.LogMessages.LogError( "FAILED:ADL_Display_PossibleMode_Get with status : " + status.ToString() + " For Adapter Index :" + adapterIndex.ToString() );
				}
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}
		finally 
			{
			// The free call runs on every path, including when the call failed and the pointer is
			// still IntPtr.Zero.
			ADL.ADL.ADL_Main_Memory_Free( ModesPointer );
			}

		return b;
		}

	/// <summary>
	/// Fetches display info for the adapter without forcing detection. A display counts as
	/// supported when its logical index matches and the forcible-supported bit is set in both its
	/// value and its mask. A failed ADL call leaves the list empty, so the result is false.
	/// </summary>
	private bool DeviceSupport ( int adapterIndex, int displayIndex)
	{
		bool bIS_SUPPORT = false;
		IntPtr displayInfoBuffer = IntPtr.Zero;
		int numDisplays = 0;
		int forceDetect=0;
		try 
			{
			// Declare the Data Object 
			ADLDisplayInfo displayInfo = new ADLDisplayInfo();
			List<ADLDisplayInfo> displayInfoList;

			// Fetch all display information for the current display controller
			displayInfoList = new List<ADLDisplayInfo>();
			// The marshaled records are read at the same per-record offsets as in
			// GetADLAllPossibleModes.
			if ( ADL.ADL.ADL_Display_DisplayInfo_Get.Invoke( adapterIndex, ref numDisplays, out displayInfoBuffer, forceDetect ) == ADL.ADL.ADL_OK )
				{
				for (int i = 0; i < numDisplays; i++)
					{
					// Display information is sorted by the physical index. We need
					// to iterate through the list to pick proper display index
					displayInfo = (ADLDisplayInfo) Marshal.PtrToStructure(
                                                        new IntPtr(displayInfoBuffer.ToInt64() + (i * Marshal.SizeOf(displayInfo))),
                                                        displayInfo.GetType()
                                                    );

					// Populate display items in the list
					displayInfoList.Add(displayInfo);

					}
				}

				// Iterate the list to find the Display Info
				foreach ( ADLDisplayInfo item in displayInfoList)
				{
					ADLDisplayInfo _tmp = item;
					// The bit must be set in the mask as well as in the value; a mask bit with a
					// clear value bit gives not supported.
					if( _tmp.DisplayID.DisplayLogicalIndex == displayIndex && (_tmp.DisplayInfoValue & ADL.ADL.ADL_DISPLAY_DISPLAYINFO_FORCIBLESUPPORTED) == ADL.ADL.ADL_DISPLAY_DISPLAYINFO_FORCIBLESUPPORTED && (_tmp.DisplayInfoMask & ADL.ADL.ADL_DISPLAY_DISPLAYINFO_FORCIBLESUPPORTED) == ADL.ADL.ADL_DISPLAY_DISPLAYINFO_FORCIBLESUPPORTED)
					{
						bIS_SUPPORT = true;
					}
				}	
			}
		catch ( Exception ex )
			{
			LOG.Foundation.LogMessages.Exception( ex );
			}
		finally 
			{
			// The buffer is freed whether the fetch succeeded, failed or threw.
			ADL.ADL.ADL_Main_Memory_Free( displayInfoBuffer );
			}
		return bIS_SUPPORT;
		}
	#endregion
	}
}
