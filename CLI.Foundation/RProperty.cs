/*
 * Abstract base that stores the IAccess its subclasses call for writes; a null argument is logged
 * through Services, then rejected with ArgumentNullException.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    public abstract class RProperty : MBRO
	{
		protected readonly IAccess	iAccess = null;

		protected	RProperty (
					IAccess		inIAccess)
		{
			if (inIAccess == null)
			{
				string iiMessage = "<inIAccess>";
			
				Services.LogError ("Null Parameters: " + iiMessage);
				
				throw new ArgumentNullException (iiMessage);
			}
		
			iAccess		= inIAccess;
		}
	}
}
