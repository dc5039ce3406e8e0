using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{

    /// <summary>
    /// An SCCAAFP is the structure equivalent of Configurable Class (Caste), Configurable Function (Aspect), or
    /// Configurable Facilitator (Adapter), all of which are per the laboratory/scientific learning space.  This means an SCCAAFP is a 
    /// data structure equivalent (DSE) of the specified class.
    /// </summary>
    [Serializable]
    public abstract class SCCAAFP : NamedO
    {

		#region properties
		/// <summary>
		/// Ranges over 0 to Int32.MaxValue - 1, because NoteChange resets the count to 0 on
		/// reaching Int32.MaxValue.
		/// </summary>
		int _changeCount = 0;

        /// <summary>
        /// Gets the number of changes noted for the current SCCAAFP.
        /// </summary>
		public int changeCount { get { return _changeCount; } }

		/// <summary>
		/// Determines whether a SCCAAFP is newer than an object specified per the parameters.
		/// </summary>
        /// <param name="old">The SCCAAFP to compare to.</param>
		/// <returns>true if the current SCCAAFP is newer.</returns>
		public bool isNewerThan(SCCAAFP old)
		{
			// Any copy counts as newer than no copy at all.
			if (old == null) return true;
			if (_changeCount > old._changeCount) return true;	// easy case.
			// Handles the reset to 0 in NoteChange. A gap of more than 1073741823, about half the
			// counter range, is read as this copy having wrapped past old. For example, old =
			// 2147483640 and this = 5 gives a gap of 2147483635, so this copy is newer. Equal
			// counts are not newer.
			if ((old._changeCount - _changeCount) > 1073741823) return true; // backwards wrapped
			return false;
		}
		#endregion properties

        #region constructors
        /// <summary>
        /// Constructor that initializes an SCCAAFP with the specified string.
        /// </summary>
        /// <param name="name">The name of the SCCAAFP.</param>
        protected SCCAAFP(string name)
			: base(name)
		{
		}

        /// <summary>
        /// Copy constructor that creates an SCCAAFP using the properties of the provided, preexistent SCCAAFP.
        /// </summary>
        /// <param name="old">The preexistent SCCAAFP.</param>
		protected SCCAAFP(SCCAAFP old)
			: base(old)
		{
			// The base constructor has already run with old, so this check guards only the copy of
			// the count below.
			if (old == null)
			{
				Services.ReportNullArgumentAndThrowException("old");
			}

			// The copy keeps the source's count, so isNewerThan treats the two as equally new
			// until one of them notes a change.
			_changeCount = old._changeCount;
		}


		/// <summary>
		/// Copy constructor that creates an SCCAAFP using the specified name and the properties of the provided,
        /// preexistent SCCAAFP.
		/// </summary>
        /// <param name="name">The new name.</param>
        /// <param name="old">The preexisting SCCAAFP.</param>
		protected SCCAAFP(string name, SCCAAFP old)
			: base(name)
		{
			// A null old is reported before its count is read.
			if (old == null)
			{
				Services.ReportNullArgumentAndThrowException("old");
			}

			// Only the count is copied from old. The name comes from the parameter.
			_changeCount = old._changeCount;
		}
		#endregion constructors


		/// <summary>
		/// Notes that the current instance has been changed.
		/// </summary>
		public void NoteChange()
		{
			// Every change raises the count by one, which is what isNewerThan compares.
			_changeCount++;
			if (_changeCount == Int32.MaxValue)
			{
				// Resetting the count just before Int32.MaxValue keeps it from overflowing into
				// negative values. isNewerThan's wrap rule treats the reset value as newer than
				// the high counts.
				_changeCount = 0;
			}
		}
	}

}
