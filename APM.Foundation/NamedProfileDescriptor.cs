using System;

namespace VELVIVEX.APM.Foundation 
{
	#region NamedProfileDescriptor : a Named Profile as a List Shows It
	/// <summary>
	/// A named profile in a list of profiles: its name and what triggers it, without its settings.
	/// </summary>
	[Serializable()]
	public sealed class NamedProfileDescriptor
	{
		public readonly string Name;
		public readonly EventType EventType;

		public NamedProfileDescriptor(string name,EventType type)
		{
			Name=name;
			EventType=type;
		}
	}
	#endregion
}
