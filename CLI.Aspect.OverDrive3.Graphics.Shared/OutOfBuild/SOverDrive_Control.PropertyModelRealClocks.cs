/*
 * Integer settings for clock controls, each with a range check. SPropertySetting_OverDrive stores
 * inclusive minimum and maximum limits plus a step and a real value, and its Validate override
 * accepts a value only inside the limits. SOverDrive_Control is the concrete form and only passes
 * its arguments up.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
	#region Public class SPropertySetting_OverDrive
	/// <summary>
	/// SPropertySetting_OverDrive
	/// </summary>
	[System.Serializable()]
	public abstract partial class SPropertySetting_OverDrive : SPropertySetting_Int
	{
		//mebers
		public int MinLimit
		{
			get
			{
				return _MinLimit;
			}

			// The limits can be changed after construction, and Validate reads their current
			// values.
			set
			{
				_MinLimit = value;
			}
		}

		public int MaxLimit
		{
			get
			{
				return _MaxLimit;
			}

			set
			{
				_MaxLimit = value;
			}
		}

		/// <summary>
		/// Step and Real are only stored and exposed here; Validate ignores both.
		/// </summary>
		public int Step
		{
			get
			{
				return _Step;
			}

			set
			{
				_Step = value;
			}
		}

		public int Real
		{
			get
			{
				return _Real;
			}

			set
			{
				_Real = value;
			}
		}
		//ctor
		protected SPropertySetting_OverDrive(SProperty_Int R, int MinIn, int MaxIn, int RealIn, int StepIn, string NameIn)
			: base(R, NameIn)
		{
			_MinLimit = MinIn;
			_MaxLimit = MaxIn;
			_Step = StepIn;
			_Real = RealIn;
		}

		//methods
		protected override bool Validate(int Source)
		{
			bool bret = false;
			// Both bounds are inclusive: with limits 300 and 800, the values 300 and 800 pass,
			// while 299 and 801 fail.
			if (Source >= _MinLimit && Source <= _MaxLimit)
			{
				bret = true;
			}

			return bret;
		}
	}
	#endregion
	#region Public class SOverDrive_Control
	/// <summary>
	/// SOverDrive_Control
	/// </summary>
	[System.Serializable()]
	public sealed class SOverDrive_Control : SPropertySetting_OverDrive
	{
		//ctor
		public SOverDrive_Control(SProperty_Int R, int MinIn, int MaxIn, int RealIn, int StepIn, string NameIn)
			: base(R, MinIn, MaxIn, RealIn, StepIn, NameIn)
		{

		}
	}
	#endregion
}
