/*
 * Builds the OverDrive3 aspect from caller-supplied property bindings and limits.
 * SOverDriveFeature wraps two boolean switches, a temperature setting and two clock settings in
 * control objects, and lists them in _SProperties. SOverDrive3 either builds such a feature from
 * the raw arguments or reuses another instance's feature, and in both cases marks profiles as
 * supported.
 */
using System;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{

	#region SOverDriveFeature class
	[System.Serializable()]
	public sealed partial class SOverDriveFeature : SFeature
	{
		#region Constructor

		public SOverDriveFeature( SProperty_Bool Enabled_3DOnly,
								  SProperty_Bool Enabled_Logon,
								  SProperty_Int Temperature_C, int MinTemperature,int MaxTemperature,
								  SProperty_Int CoreClock_C, int MinCoreClock, int MaxCoreClock,int RealCoreClock,int StepCoreClock,
								  SProperty_Int MemoryClock_C, int MinMemoryClock, int MaxMemoryClock, int RealMemoryClock, int StepMemoryClock )
			: base ( "OverDrive3" )
		{
			Enable3D = new SEnabled_Control(Enabled_3DOnly, "Enable OD3 for 3D Only");
			EnableLogon = new SEnabled_Control(Enabled_Logon, "Enable new settings at logon");
			// The Min and Max values passed here become the inclusive range that each control's
			// Validate accepts.
			Temperature = new STemperature_Control(Temperature_C, MinTemperature, MaxTemperature,"Core Temperature");
			CoreClock = new SOverDrive_Control(CoreClock_C, MinCoreClock, MaxCoreClock, RealCoreClock, StepCoreClock, "CoreClock");
			MemoryClock = new SOverDrive_Control(MemoryClock_C, MinMemoryClock, MaxMemoryClock, RealMemoryClock, StepMemoryClock, "MemoryClock");

			// The array holds the five controls in a fixed order: the two switches, then
			// temperature, then the core and memory clocks.
			_SProperties = new SProperty [] { Enable3D,
											  EnableLogon,
											  Temperature,
											  CoreClock,
											  MemoryClock 
											};
		}
		#endregion

	}
	#endregion

	#region SOverDrive3
	[System.Serializable()]
	public sealed partial class SOverDrive3 : SAspect
	{
		#region Constructor

		public SOverDrive3( IAspect iAspect,
							SProperty_Bool Enabled_3DOnly,
							SProperty_Bool Enabled_Logon,
							SProperty_Int Temperature_C, int MinTemperature, int MaxTemperature,
							SProperty_Int CoreClock_C, int MinCoreClock, int MaxCoreClock,int RealCoreClock,int StepCoreClock,
							SProperty_Int MemoryClock_C, int MinMemoryClock, int MaxMemoryClock, int RealMemoryClock, int StepMemoryClock)
			: base( "Overdrive3", iAspect )
		{
			// Arguments are forwarded unchanged and no range is checked here. For example, if
			// MinCoreClock is 900 and MaxCoreClock is 500, the core clock control rejects every
			// value.
			OverDrive = new SOverDriveFeature( Enabled_3DOnly, Enabled_Logon,Temperature_C, MinTemperature,MaxTemperature,CoreClock_C, MinCoreClock,MaxCoreClock,RealCoreClock, StepCoreClock, MemoryClock_C,
												MinMemoryClock,MaxMemoryClock,RealMemoryClock, StepMemoryClock ); 
			_SFeatures = new SFeature[] { OverDrive };

			supportProfile = true;
		}

		public SOverDrive3( IAspect iAspect, SOverDrive3 sOverdrive3)
			: base( "Overdrive3", iAspect )
		{
			// References are copied, not the objects, so this aspect and sOverdrive3 share one
			// feature and one feature array.
			OverDrive = sOverdrive3.OverDrive;
			_SFeatures = sOverdrive3._SFeatures;

			supportProfile = true;
		}
		#endregion

	}
	#endregion
}
