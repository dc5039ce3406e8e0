/*
 * Serializable enum of four feedback states, with None as the zero default.
 */
using System;

namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
    {
	[Serializable]
	public enum A4ServiceFeedback
		{
		None			= 0,
		Learning		= 1,
		RunningWell		= 2,
		NotRunningWell	= 3,
		}
	}
