/*
 * Serializable struct holding one flag that can be read and written through SGSupported. A default
 * instance has the flag false.
 */
using System;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
	[Serializable]
	public struct SmartGartSupported
	{
		private System.Boolean _SGSupported;

		public SmartGartSupported(System.Boolean smartGartSupported)
		{
			_SGSupported = smartGartSupported;
		}

		public Boolean SGSupported
		{
			get { return _SGSupported; }
			set { _SGSupported = value; }
		}
	}
}
