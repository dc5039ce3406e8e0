/*
 * Internal, empty EventArgs subclass; its instances carry no data beyond the base type.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
	class ArrangingFinishedEventArgs: EventArgs
	{
		public ArrangingFinishedEventArgs()
		{
		}
	} //ArrangingFinishedEventArgs
} //Dashboard
