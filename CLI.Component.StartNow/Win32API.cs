/*
 * Declares P/Invoke bindings to kernel32 named-event functions plus access-mask constants, so
 * managed code can open an existing event by name, signal it with SetEvent, and close the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Versioning;
using System.Security.AccessControl;

public abstract class Win32API
{
	[DllImport("kernel32.dll")]
	internal static extern bool SetEvent(IntPtr hEvent);

	#region Kernel32
	[DllImport("kernel32.dll")]
	internal static extern IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, String lpName);

	[DllImport("kernel32.dll")]
	internal static extern bool CloseHandle(IntPtr hObject);

	[DllImport("kernel32.dll")]
	internal static extern uint GetLastError();
	#endregion
	

	/// <summary>
	/// Access masks for OpenEvent's dwDesiredAccess; EVENT_MODIFY_STATE suffices for SetEvent.
	/// </summary>
	internal static UInt32 EVENT_ALL_ACCESS = 0x1F0003;
	internal static Int32 EVENT_MODIFY_STATE = 2;
}
