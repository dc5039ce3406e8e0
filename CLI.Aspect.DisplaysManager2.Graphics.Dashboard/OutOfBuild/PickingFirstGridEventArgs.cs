/*
 * Internal EventArgs subclass with no fields, so it carries no event data.
 */
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
	class PickingFirstGridEventArgs: EventArgs
	{
		public PickingFirstGridEventArgs()
		{
		}
	} //PickingFirstGridEventArgs
} //Dashboard
