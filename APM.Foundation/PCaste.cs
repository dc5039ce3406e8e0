/*
 * Top two levels of a profile tree: a caste groups adapters by name, and each adapter keeps a
 * readonly link to its caste and groups aspects, both through PObject's name-keyed list.
 */
using System;

namespace VELVIVEX.APM.Foundation 
{
	#region PCaste : Caste Persistence
	[Serializable()]
	public sealed class PCaste : PObject
	{
		public PAdapter[] Adapters
		{
			get
			{
				return (PAdapter[])ToArray(typeof(PAdapter));
			}
		}

		public PCaste(string name):base(name)
		{
		}
	}
	#endregion

	#region PAdapter : Adapter Persistence
	[Serializable()]
	public sealed class PAdapter : PObject
	{
		private readonly PCaste pCaste;

		public PCaste Caste
		{
			get
			{
				return pCaste;
			}
		}

		public PAspect[] Aspects
		{
			get
			{
				return (PAspect[])ToArray(typeof(PAspect));
			}
		}

		public PAdapter(string name,PCaste caste):base(name)
		{
			pCaste=caste;
		}
	}
	#endregion
}
