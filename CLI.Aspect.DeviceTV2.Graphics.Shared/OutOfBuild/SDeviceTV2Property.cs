/*
 * Wraps TV display settings in property objects whose reads and writes all go through an IAccess
 * callback. SDeviceTV2InitArgs builds one wrapper per setting, all sharing one IAccess, so a
 * caller reaches every setting from a single object. Each custom wrapper keeps a private value
 * object. Its V getter asks IAccess to run DoGet, which returns a new instance built from the
 * stored one. Its setter asks IAccess to run DoSet, which loads the given value into that same
 * stored instance. The SFeature classes bind a wrapper to a fixed name string through their
 * setting base classes.
 */
using System;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
	#region SDeviceTV2InitArgs

	/// <summary>
	/// Groups the wrappers for one device's TV settings. Every field is assigned in the
	/// constructor, but the fields are public and writable, so callers can still replace them.
	/// </summary>
	public sealed class SDeviceTV2InitArgs
	{
		public VELVIVEX.CLI.Foundation.SProperty_Int Contrast_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int Saturation_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int FlickerRemoval_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int Hue_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int Saturation2_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int Temperature_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int CompositeSharp_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int SVideoSharp_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int DotCrawl_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int Country_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int Selection_C;
		public VELVIVEX.CLI.Foundation.SProperty_Int SignalFormat_C;
		public VELVIVEX.CLI.Foundation.SProperty_String TVSettingMode_C;
		public SProperty_TVInfoFormat TVInfoFormat_C;
		public SProperty_TVInfo TVInfo_C;
		public SProperty_ScreenPosition ScreenPosition_C;
		public SProperty_ScreenSize ScreenSize_C;
		public VELVIVEX.CLI.Foundation.SProperty_Bool VideoMode_C;
		public SProperty_ScreenOverscan Overscan_C;

		/// <summary>
		/// Passes the same inIAccess to each wrapper, so all of them route their reads and writes
		/// through one access object.
		/// </summary>
		public SDeviceTV2InitArgs( VELVIVEX.CLI.Foundation.IAccess inIAccess )
		{
			Contrast_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			Saturation_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			FlickerRemoval_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			Hue_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			Temperature_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			Saturation2_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			CompositeSharp_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			SVideoSharp_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			DotCrawl_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			SignalFormat_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			Country_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			Selection_C = new VELVIVEX.CLI.Foundation.SProperty_Int( inIAccess );
			TVSettingMode_C = new VELVIVEX.CLI.Foundation.SProperty_String( inIAccess );
			TVInfoFormat_C = new SProperty_TVInfoFormat( inIAccess );
			TVInfo_C = new SProperty_TVInfo( inIAccess );
			ScreenPosition_C = new SProperty_ScreenPosition( inIAccess );
			ScreenSize_C = new SProperty_ScreenSize( inIAccess );
			VideoMode_C = new VELVIVEX.CLI.Foundation.SProperty_Bool( inIAccess );
			Overscan_C = new SProperty_ScreenOverscan( inIAccess );
		}
	}

	#endregion


	#region SProperty_TVInfoFormat

	public sealed class SProperty_TVInfoFormat	:	VELVIVEX.CLI.Foundation.RProperty
	{
		/// <summary>
		/// Created once in the constructor and afterwards only changed in place by DoSet, never
		/// replaced.
		/// </summary>
		private TVInfoFormat _V;

		public SProperty_TVInfoFormat( VELVIVEX.CLI.Foundation.IAccess inIAccess ) : base( inIAccess )
		{
			_V = new TVInfoFormat();
		}

		/// <summary>
		/// Ignores its argument and returns a new TVInfoFormat built from _V, so the caller gets a
		/// distinct object rather than the stored field.
		/// </summary>
		public object DoGet( Object Value )
		{
			return new TVInfoFormat( _V );
		}

		/// <summary>
		/// The cast throws InvalidCastException for a value of another type. _V.Set keeps _V's
		/// identity, and the argument is returned unchanged.
		/// </summary>
		public object DoSet( Object Value )
		{
			_V.Set( (TVInfoFormat)Value );
			return Value;
		}
		
		/// <summary>
		/// Hides the base V. Reads pass null and false to Access, and the as cast yields null if
		/// Access returns anything but a TVInfoFormat. Each get and set converts the DoGet or DoSet
		/// method group to a new delegate, whereas the wrappers below reuse cached ones.
		/// </summary>
		public new TVInfoFormat V
		{
			get { return iAccess.Access( DoGet, null, false ) as TVInfoFormat; }
			set { iAccess.Access( DoSet, value ); }
		}
	}

	#endregion

	#region SProperty_TVInfo

	/// <summary>
	/// Same wrapper pattern as SProperty_TVInfoFormat, for a TVInfo value, with its delegates
	/// created once.
	/// </summary>
	public sealed class SProperty_TVInfo : VELVIVEX.CLI.Foundation.RProperty
	{
		#region Variables

		private TVInfo _V;
		/// <summary>
		/// Bound to this instance's DoGet and DoSet in the constructor and reused by V on every
		/// access.
		/// </summary>
		private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoGet;
		private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoSet;

		#endregion

		#region Constructor

		public SProperty_TVInfo( VELVIVEX.CLI.Foundation.IAccess inIAccess )
			: base(inIAccess)
		{
			_V = new TVInfo();

			CallDoGet = DoGet;
			CallDoSet = DoSet;
		}

		#endregion

		#region Accessors

		public object DoGet( Object Value )
		{
			return new TVInfo( _V );
		}
		public object DoSet( Object Value )
		{
			_V.Set( (TVInfo)Value );
			return Value;
		}

		/// <summary>
		/// The getter passes null and false to Access; a result that is not a TVInfo becomes null
		/// through the as cast.
		/// </summary>
		public new TVInfo V
		{
			get { return iAccess.Access( CallDoGet, null, false ) as TVInfo; }
			set { iAccess.Access( CallDoSet, value ); }
		}

		#endregion
	}

	#endregion


	#region SProperty_ScreenPosition

	/// <summary>
	/// Same cached-delegate wrapper as SProperty_TVInfo, for a ScreenPosition value.
	/// </summary>
	public sealed class SProperty_ScreenPosition : VELVIVEX.CLI.Foundation.RProperty
	{
		#region Variables

		private ScreenPosition _V;
		private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoGet;
		private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoSet;

		#endregion

		#region Constructor

		public SProperty_ScreenPosition(VELVIVEX.CLI.Foundation.IAccess inIAccess)
			: base(inIAccess)
		{

			_V = new ScreenPosition();
			CallDoGet = DoGet;
			CallDoSet = DoSet;
		}

		#endregion

		#region Accessors

		public object DoGet( Object Value )
		{
			return new ScreenPosition( _V );
		}
		public object DoSet( Object Value )
		{
			_V.Set((ScreenPosition)Value);
			return Value;
		}

		public new ScreenPosition V
		{
			get { return iAccess.Access(CallDoGet, null, false) as ScreenPosition; }
			set { iAccess.Access(CallDoSet, value); }
		}
		#endregion
	}

	#endregion

	#region SProperty_ScreenSize

	/// <summary>
	/// Same cached-delegate wrapper, for a ScreenSize value.
	/// </summary>
	public sealed class SProperty_ScreenSize : VELVIVEX.CLI.Foundation.RProperty
	{
		#region Variables

		private ScreenSize _V;
		private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoGet;
		private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoSet;

		#endregion

		#region Constructor

		public SProperty_ScreenSize( VELVIVEX.CLI.Foundation.IAccess inIAccess )
			: base( inIAccess )
		{
			_V = new ScreenSize();

			CallDoGet = DoGet;
			CallDoSet = DoSet;
		}

		#endregion

		#region Accessors

		public object DoGet( Object Value )
		{
			return new ScreenSize( _V );
		}
		public object DoSet( Object Value )
		{
			_V.Set( (ScreenSize)Value );
			return Value;
		}

		public new ScreenSize V
		{
			get { return iAccess.Access( CallDoGet, null, false ) as ScreenSize; }
			set { iAccess.Access( CallDoSet, value ); }
		}

		#endregion
	}

	#endregion

	#region SProperty_ScreenOverscan

	/// <summary>
	/// Same cached-delegate wrapper, for a ScreenOverscan value.
	/// </summary>
	public sealed class SProperty_ScreenOverscan : VELVIVEX.CLI.Foundation.RProperty
	{
		#region Variables

		private ScreenOverscan _V;
		private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoGet;
		private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoSet;	

		#endregion

		#region Constructor

		public SProperty_ScreenOverscan(VELVIVEX.CLI.Foundation.IAccess inIAccess)
			: base(inIAccess)
		{
			_V = new ScreenOverscan();

			CallDoGet = DoGet;
			CallDoSet = DoSet;
		}

		#endregion

		#region Accessors

		public object DoGet( Object Value )
		{
			return new ScreenOverscan( _V );
		}
		public object DoSet( Object Value )
		{
			_V.Set( (ScreenOverscan)Value );
			return Value;
		}

		public new ScreenOverscan V
		{
			get { return iAccess.Access(CallDoGet, null, false) as ScreenOverscan; }
			set { iAccess.Access(CallDoSet, value); }
		}
		
		#endregion
	}

	#endregion

	#region SFeature...

	/// <summary>
	/// Serializable setting that binds a SProperty_TVInfo to the name "FeatureTVInfo" through its
	/// base class. The three classes below do the same for their own wrapper types and names.
	/// </summary>
	[Serializable]
	public sealed class SFeatureTVInfo_Control : Graphics.Shared.SPropertySetting_TVInfo
	{
		public SFeatureTVInfo_Control( SProperty_TVInfo R )
			: base( R, "FeatureTVInfo" )
		{
		}
	}

	[Serializable]
	public sealed class SFeatureScreenPosition_Control : Graphics.Shared.SPropertySetting_ScreenPosition
	{
		public SFeatureScreenPosition_Control( SProperty_ScreenPosition R )
			: base( R, "FeatureScreenPosition" )
		{
		}
	}

	[Serializable]
	public sealed class SFeatureScreenSize_Control : Graphics.Shared.SPropertySetting_ScreenSize
	{
		public SFeatureScreenSize_Control( SProperty_ScreenSize R )
			: base( R, "FeatureScreenSize" )
		{
		}
	}

	/// <summary>
	/// Binds the overscan wrapper under "FeatureScreenOverscan".
	/// </summary>
	[Serializable]
	public sealed class SFeatureScreenOverscan_Control : Graphics.Shared.SPropertySetting_ScreenOverscan
	{
		public SFeatureScreenOverscan_Control( SProperty_ScreenOverscan R )
			: base( R, "FeatureScreenOverscan" )
		{
		}
	}

	#endregion

}
