using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{	/// <summary>
	///  Model of Boolean property setting
	/// </summary>
	[Serializable]
	public sealed class SBool_Control : SPropertySetting_Bool
	{	///
		/// <summary>
		///  Initializes a new instance of the <see cref="VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.SBool_Control" /> class.
		/// </summary>
		/// 
		/// <param name="R">
		///  The <see href="VELVIVEX.CLI.Foundation.SProperty_Bool" /> instance been monitored.
		/// </param>
		/// 
		/// <param name="Name">
		///  String literal naming this object
		/// </param>
		/// 
		public SBool_Control(SProperty_Bool R, string Name) : base(R, Name)
		{	}
	}	// <class Id="VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.SBool_Control">
}	// <namespace Id="VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared">
