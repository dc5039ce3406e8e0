using System;
using System.Reflection;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// The abstract description of the Aspects feature implemented by an Aspect.
	/// </summary>
	/// <remarks>No default implementation of IAspects so will remain abstract.
	/// Other aspects of the class can be provided however.
	/// Any class derived from IAspect  should change the Type, not use the interface.
	/// </remarks>
	public abstract class BAspects : CCAA, AspectsI
	{
		/// <summary>
		/// Message shared by the static Check and Cleanup stubs; derived types are meant to hide
		/// them with their own statics, which BCastes finds by name through reflection.
		/// </summary>
		protected const string NeverCallMe = "Never call this base class static method.";

		private AdaptersI _adapter = null;
		public AdaptersI adapter
		{
			get { return _adapter; }
		}

		private SAspect _sAspect = null;
		public virtual SAspect sAspect
		{
			get { return _sAspect; }
			set { _sAspect = value; }
		}

		public abstract override void Destroy();
		/// <summary>
		/// The adapter must not be null; a non-null inSCasteName must equal the adapter's caste
		/// name exactly, otherwise construction logs and throws ApplicationException. A null
		/// inSCasteName skips the caste check.
		/// </summary>
		protected BAspects(string inName, AdaptersI inAdapter, string inSCasteName)
			: base(inName)
		{
			if (inAdapter == null)
			{
				string sParameter = "<inAdapter>";
				LOG.Foundation.Services.LogError("Null Parameters: " + sParameter);
				throw (new System.ArgumentNullException(sParameter));
			}
			_adapter = inAdapter;
			string sCasteName = inAdapter.caste.name;
			if (inSCasteName != null && !String.Equals(sCasteName, inSCasteName))
			{
				string sError = "Attempting to instanciate " + name + " on caste " + sCasteName + " but supposed to be " + inSCasteName;
				LOG.Foundation.Services.LogError(sError);
				throw new ApplicationException(sError);
			}

		}

		/// <summary>
		/// BCastes invokes a public static Check by reflection on each aspect type; if a derived
		/// type does not declare its own, this stub throws.
		/// </summary>
		public static void Check(AdaptersI d)
		{
			LOG.Foundation.Services.LogError(NeverCallMe);
			throw new AmbiguousMatchException(NeverCallMe);
		}
		/// <summary>
		/// Called by reflection from BCastes.Destroy; reaching this base version throws, and the
		/// caller logs that the aspect needs its own Cleanup.
		/// </summary>
		public static void Cleanup()
		{
			LOG.Foundation.Services.LogError(NeverCallMe);
			throw new AmbiguousMatchException(NeverCallMe);
		}
	}
}
