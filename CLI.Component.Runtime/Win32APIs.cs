using System;
using System.Runtime.InteropServices;

/// <summary>
/// The win32 apis.
/// </summary>
public abstract class Win32APIs
{
   #region Fields
   /// <summary>
   /// The event all access.
   /// </summary>
   internal static uint EVENT_ALL_ACCESS = 0x1F0003;

   /// <summary>
   /// The event modify state.
   /// </summary>
   internal static int EVENT_MODIFY_STATE = 0x0002;
   #endregion

   #region Methods
   /// <summary>
   /// Sets the event.
   /// </summary>
   /// <param name="hEvent">The event.</param>
   /// <returns></returns>
   [DllImport("kernel32.dll", EntryPoint = "SetEvent")]
   internal static extern bool SetEvent(IntPtr hEvent);

   /// <summary>
   /// Resets the event.
   /// </summary>
   /// <param name="hEvent">The event.</param>
   /// <returns></returns>
   [DllImport("kernel32.dll", EntryPoint = "ResetEvent")]
   internal static extern bool ResetEvent(IntPtr hEvent);

   /// <summary>
   /// Opens the event.
   /// </summary>
   /// <param name="dwDesiredAccess">The desired access.</param>
   /// <param name="bInheritHandle">if set to <c>true</c> [b inherit handle].</param>
   /// <param name="lpName">Name of the lp.</param>
   /// <returns></returns>
   [DllImport("kernel32.dll", EntryPoint = "OpenEvent")]
   internal static extern IntPtr OpenEvent(uint dwDesiredAccess, bool bInheritHandle, System.String lpName);

   /// <summary>
   /// Creates the event.
   /// </summary>
   /// <param name="lpEventAttributes">The lp event attributes.</param>
   /// <param name="bManualReset">if set to <c>true</c> [b manual reset].</param>
   /// <param name="bInitialState">if set to <c>true</c> [b initial state].</param>
   /// <param name="lpName">Name of the lp.</param>
   /// <returns></returns>
   [DllImport("kernel32.dll", EntryPoint = "CreateEvent")]
   internal static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset, bool bInitialState, System.String lpName);

   /// <summary>
   /// Closes the handle.
   /// </summary>
   /// <param name="hObject">The h object.</param>
   /// <returns></returns>
   [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
   internal static extern bool CloseHandle(IntPtr hObject);

   /// <summary>
   /// Gets the last error.
   /// </summary>
   /// <returns></returns>
   [DllImport("kernel32.dll", EntryPoint = "GetLastError")]
   internal static extern uint GetLastError();

   /// <summary>
   /// Gets the user default UI language.
   /// </summary>
   /// <returns></returns>
   [DllImport("kernel32.dll", EntryPoint = "GetUserDefaultUILanguage")]
   internal static extern int GetUserDefaultUILanguage();
   #endregion
}
