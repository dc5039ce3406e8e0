/*
 * Serializable enum of three presets with explicit values zero through two.
 */
using System;

namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
    {
	[Serializable]
	public enum A4Preset
		{
		PowerSaving	= 0,
		Balanced	= 1,
		Responsive	= 2,
		}
	}
