using System;
using System.Runtime.InteropServices;

namespace C4
{
	/// <summary>
	/// Dispatch interface for the COM events
	/// </summary>
	[Guid("F224FA6E-C65F-4c4c-9A56-CE4A6014E587"), 
	InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IC4Event
	{
        /// <summary>
        /// event callback
        /// </summary>
        /// <param name="sEvent">the event text</param>
		[DispId(1)] void RuntimeEvent(string sEvent);
	}
}
