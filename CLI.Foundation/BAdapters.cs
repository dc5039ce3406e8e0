using System.Collections;

namespace VELVIVEX.CLI.Foundation
{
	/// <summary>
	/// The abstract description of the IAdapters.
	/// </summary>
	/// <remarks>
	/// No default implementation of IAdapters so will remain abstract.
	/// Other aspects of the class can be provided however.
	/// Any class derived from IAdapters should change the Type, not use the interface.
	/// </remarks>
	public abstract class BAdapters : CCAA, AdaptersI
	{
		private readonly CastesI _caste = null;
		public CastesI caste
		{
			get { return _caste; }
		}
		private string _fname = null;
		public string friendlyName
		{
			get { return _fname; }
			// A null assignment is ignored, so the name set by the constructor stays in place.
			set { if (value != null) { _fname = value; } }
		}

		/// <summary>
		/// Property allowing access to the configuration declared CastesList extension to the configuration.
		/// </summary>
		private readonly ArrayList _aspectList = null;
		/// <summary>
		/// A reference collection of information about the objects the caste has referenced.
		/// </summary>
		public ArrayList aspectList
		{
			get { return _aspectList; }
		}

		private SAdapter _sAdapter = null;
		public SAdapter sAdapter
		{
			get { return _sAdapter; }
			set { _sAdapter = value; }
		}
        /// <summary>
        /// One slot per aspect; a slot stays null when the entry is not an aspect or has no state.
        /// </summary>
        public string[] GetSAspectNames()
		{
			int iMax = aspectList.Count;
			string[] sStates = new string[iMax];
			for (int i = 0; i < iMax; i++)
			{
				object oai = aspectList[i];
				if (oai != null)
				{
					AspectsI a = (oai as AspectsI);
					if (a != null)
					{
						SAspect sa = a.sAspect;
						if (sa != null)
						{
							sStates[i] = sa.name;
						}
					}
				}
			}
			return sStates;
		}
		/// <summary>
		/// Constuctor
		/// </summary>
		/// <param name="inName">
		/// Caste's Name
		/// </param>
		/// <param name="inCaste">
		/// Parent object
		/// </param>
		protected BAdapters(string inName, CastesI inCaste) : base(inName)
		{
			// Throws when inCaste is null; the friendly name starts as inName.
			if (inCaste == null)
			{
				LOG.Foundation.Services.LogError("Null Parameters: ");
				throw new System.Exception("Null Parameters: ");
			}
			_caste = inCaste;
			_fname = inName;
			// Construct empty collections
			_aspectList = new ArrayList();
		}

        /// <summary>
        /// No action by default; derived adapters override this when they hold resources.
        /// </summary>
        public virtual void Cleanup()
        {
            // nop
        }
	}
}
