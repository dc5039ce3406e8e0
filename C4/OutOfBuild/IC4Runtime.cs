using System;
using System.Runtime.InteropServices;

namespace C4
{
	/// <summary>
	/// Interface for the connection to the CCC runtime
	/// </summary>
	[Guid("D3984C13-C3CB-48E2-8BE5-5168340B4F35"),
	InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface IC4Runtime
	{
        /// <summary>
        /// whether the connection is made
        /// </summary>
        [DispId(1)]
        bool Connected
        {
            // Readable through both the vtable and IDispatch, since the interface is dual.
            get;
            // The setter shares DispId 1 with the getter, so COM clients can write the connection
            // state directly.
            set;
        }

        /// <summary>
        /// sets the reference to the CCC runtime
        /// </summary>
		[DispId(2)] bool SetCCCReference(ICOM iRuntime);

        /// <summary>
        /// shuts down the connection to the CCC runtime
        /// </summary>
        [DispId(3)] void ShutDown();

        /// <summary>
        /// fires an event back through the connection interface
        /// </summary>
        /// <param name="sEvent">the event text</param>
        [DispId(4)] void FireEvent(string sEvent);
	}
}
