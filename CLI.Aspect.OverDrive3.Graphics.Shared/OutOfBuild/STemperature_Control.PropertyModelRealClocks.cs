/*
 * An integer temperature setting whose inclusive limits are set at construction, exposed
 * read-only, and enforced by Validate. STemperature_Control is the concrete sealed form and only
 * forwards its arguments.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
	#region Public class SPropertySetting_Temperature
	/// <summary>
	/// SPropertySetting_Temperature
	/// </summary>
	[System.Serializable()]
	public abstract partial class SPropertySetting_Temperature : SPropertySetting_Int
	{
		//mebers
		public int MinLimit
		{
			get
			{
				return _MinLimit;
			}
		}

		public int MaxLimit
		{
			get
			{
				return _MaxLimit;
			}
		}

		//ctor
		protected SPropertySetting_Temperature(SProperty_Int R, int MinIn, int MaxIn, string Name)
			: base(R, Name)
		{
			_MinLimit = MinIn;
			_MaxLimit = MaxIn;
		}

		//methods
		protected override bool Validate(int Source)
		{
			bool bret = false;
			// The range is inclusive: with limits 60 and 100, every value from 60 through 100
			// passes and 101 fails.
			if (Source >= _MinLimit && Source <= _MaxLimit)
			{
				bret = true;
			}

			return bret;
		}

		// Workaround for the catch 22 that exists wrt to temperature setting and reported temperature
		public override bool UnApplied()
		{
			// Returns false in every case, so this setting never reports itself as unapplied.
			return false;
		}
	}

	#endregion

	#region STemperature_Control
	/// <summary>
	/// STemperature_Control
	/// </summary>
	[System.Serializable()]
	public sealed class STemperature_Control : SPropertySetting_Temperature
	{
		//ctor
		public STemperature_Control(SProperty_Int R, int MinIn, int MaxIn, string Name)
			: base(R, MinIn, MaxIn, Name)
		{

		}
	}
	#endregion
}
