using System.Collections;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
	/// <summary>
	/// Contract for per-adapter rotation limits; each entry in the returned list is an allowed
	/// rotation in degrees.
	/// </summary>
	public interface IDisplaysManagerSpecificForm
	{   
        /// <summary>
        /// Returns the allowable rotations ArrayList object
        /// </summary>
        /// <param name="adapterIndex_">adapterIndex_</param>
        /// <returns>Returns degree ArrayList object representing the allowable rotation values in degrees</returns>
        ArrayList GetAllowableRotations(int adapterIndex_);
	}
}
