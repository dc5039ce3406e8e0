using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
	/// <summary>
	/// Class defintion for Properties compliant with the Specification File Format. ASIC type is a STRING property of type read only
	/// </summary>
	[Serializable]
	public sealed class SAsicType_Control : SPropertyStatus_String
	{
		public  SAsicType_Control(SProperty_String R)
			: base(R, "Asic Type" ) {}
		/// <summary>
		/// Always true for the read-only ASIC type, whatever its value.
		/// </summary>
		public override bool UnApplied()
		{
			return true;
		}
	}
	
	/// <summary>
	/// Class defintion for Properties compliant with the Specification File Format.Enabled is a Boolean type Visisible property of type read-write
	/// </summary>
	[Serializable]
	public sealed class SEnabled_Control : SPropertySetting_Bool
	{
		public  SEnabled_Control(SProperty_Bool R)
			: base(R, "OverDrive Enabled") {}
	}

	[Serializable]
	public abstract class SPropertySetting_OverDrive : SPropertyStatus_Int
	{
		/// <summary>
		/// MinIn and MaxIn are stored without checking that MinIn is at most MaxIn, and the value
		/// itself is not clamped to them.
		/// </summary>
		protected SPropertySetting_OverDrive (SProperty_Int R, int MinIn, int MaxIn, string Name)
			: base(R, Name )
		{
			_MinLimit = MinIn;
			_MaxLimit = MaxIn;
		}

		/// <summary>
		/// Limits stay writable after construction, so callers may widen or narrow the range later.
		/// </summary>
		public int MinLimit
		{
			get { return _MinLimit; }
			set { _MinLimit = value; }
		}
		public int MaxLimit
		{
			get { return _MaxLimit; }
			set { _MaxLimit = value; }
		}
		/// <summary>
		/// Always false for every overdrive value, whatever its limits.
		/// </summary>
		public override bool UnApplied()
		{
			return false;
		}
	}

	/// <summary>
	/// Class definition for Properties compliant with the Specification File Format. Overdrive is an INTEGER type Visisible property of type read-write
	/// </summary>
	[Serializable]
	public sealed class SOverDrive_Control : SPropertySetting_OverDrive
	{
		public  SOverDrive_Control(SProperty_Int R, int MinIn, int MaxIn, string Name)
			: base(R, MinIn, MaxIn, Name) {;}
	}
	
	/// <summary>
	/// Class definition for Features compliant with the Specification File Format
	/// </summary>
	[Serializable]
	public sealed partial class SOverDriveFeature : SFeature
	{
		#region Constructors
		public SOverDriveFeature
		(
			SProperty_Bool  Enabled_C,
			SProperty_Int Temperature_C,int MinTemperature,int MaxTemperature,
			SProperty_Int CoreClock_C,int MinCoreClock,    int  MaxCoreClock,
			SProperty_Int MemoryClock_C,int MinMemoryClock,int  MaxMemoryClock
		)
		:
		base("Overdrive2")
		{
		Enabled     = new SEnabled_Control(Enabled_C);
		// The same constructor serves all three values; only the name string and limit pair tell
		// them apart.
		Temperature = new SOverDrive_Control(Temperature_C,MinTemperature,MaxTemperature,"Core Temperature");
		CoreClock   = new SOverDrive_Control(CoreClock_C,MinCoreClock,MaxCoreClock,"Core Clock");
		MemoryClock = new SOverDrive_Control(MemoryClock_C,MinMemoryClock,MaxMemoryClock,"Memory Clock");
		
		// Enabled, Temperature, CoreClock and MemoryClock are all listed in _SProperties.
		_SProperties    = new SProperty[]{Enabled, Temperature, CoreClock, MemoryClock};
		}
		#endregion
	}
	
	[Serializable]
	public sealed partial class SOverDrive2 : SAspect
	{
		#region Constructors
		public SOverDrive2
		(
			IAspect                     iAspect,
			SProperty_String            AsicType_C,
			SProperty_Bool              Enabled_C,
			SProperty_Int               Temperature_C,int MinTemperature,int MaxTemperature,
			SProperty_Int               CoreClock_C,int MinCoreClock,    int MaxCoreClock,
			SProperty_Int               MemoryClock_C,int MinMemoryClock,int MaxMemoryClock
		)
		:
		base("Overdrive2",iAspect)
		{
		AsicType = new SAsicType_Control(AsicType_C);
		OverDrive = new SOverDriveFeature(Enabled_C,Temperature_C,MinTemperature,MaxTemperature,CoreClock_C,MinCoreClock,    MaxCoreClock,MemoryClock_C,MinMemoryClock,MaxMemoryClock);
		
		// OverDrive is the only feature; AsicType is held as a member and is not placed in the
		// features array.
		_SFeatures       = new SFeature[]{OverDrive};
		// Marks this aspect as able to take part in profiles; the copy constructor sets the same
		// flag.
		_supportProfile = true;
		}
		#endregion
		
		#region Explicit copy constructors
		public SOverDrive2(IAspect iAspect,SOverDrive2 sOverdrive2)
			:
			base("Overdrive2",iAspect)
		{
			// Shares, not clones: AsicType, OverDrive and the features array are the same
			// instances as in sOverdrive2, so edits through either object show in both.
			AsicType = sOverdrive2.AsicType;
			OverDrive = sOverdrive2.OverDrive;
			
			_SFeatures       = sOverdrive2._SFeatures;
			_supportProfile = true;
		}
		#endregion
	}
}
