/*
 * Declares COM interop interfaces for a shell object that creates shortcuts and for a shortcut
 * whose target path can be read and written as a BSTR.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace IWshRuntimeLibrary {
    [TypeIdentifier, Guid("F935DC23-1CF0-11D0-ADB9-00C04FD58A0B"), ComImport, DefaultMember("FullName")]
    public interface IWshShortcut {
        string TargetPath {
            [DispId(0x3ed)]
            [return: MarshalAs(UnmanagedType.BStr)]

            get;
            [DispId(0x3ed)]
            [param: In, MarshalAs(UnmanagedType.BStr)]

            set;
        }

    }

    [ComImport, TypeIdentifier, Guid("F935DC21-1CF0-11D0-ADB9-00C04FD58A0B")]
    public interface IWshShell {
        /// <summary>
        /// The result comes back as an untyped IDispatch object, so it must be cast to IWshShortcut
        /// before TargetPath is reachable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x3ea)]
        object CreateShortcut([In, MarshalAs(UnmanagedType.BStr)] string PathLink);
    }
}
