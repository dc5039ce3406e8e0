using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared
{
	#region Public class SEnabled_Control
	/// <summary>
	/// SEnabled_Control
	/// </summary>
	[System.Serializable()]
	public sealed class SEnabled_Control : SPropertySetting_Bool
	{
		//ctor
		public SEnabled_Control(SProperty_Bool R, string Name) : base(R, Name)
		{

		}
	}
	#endregion

}
