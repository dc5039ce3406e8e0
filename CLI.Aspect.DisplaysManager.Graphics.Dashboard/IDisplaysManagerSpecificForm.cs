using System;
using System.Windows.Forms;
using System.Collections;



namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{

	/// <summary>
	/// Contract a display settings form implements so the page can ask, per adapter index, which
	/// rotations to offer; the returned ArrayList is untyped, so callers cast its items.
	/// </summary>
	public interface IDisplaysManagerSpecificForm
	{
		/// <summary>
		/// Gets a list out of which a user can choose supported rotation
		///	for a given adapter.
		/// </summary>
		/// <param name="adapterIndex">Index of a given adapter.</param>
		/// <returns>List of the available rotations.</returns>
		ArrayList GetAllowableRotations ( int adapterIndex );


	}	// interface IDisplaysManagerSpecificForm


}	// namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
