/*
 * Enumerations for screen rotation, given as degrees and as single bits, for colour depth in bits
 * per pixel, and for link manners, where NotActive is -1.
 */
using System;

namespace VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared
{
	public enum ANGLES
	{
		Landscape = 0,
		RotateRight = 90,
		Rotate180 = 180,
		RotateLeft = 270,
	}

	/// <summary>
	/// Each rotation has its own bit, so several rotations can be combined into one mask with
	/// bitwise OR.
	/// </summary>
	public enum ANGLESBITS
	{
		Landscape = 0x1,
		RotateRight = 0x2,
		Rotate180 = 0x4,
		RotateLeft = 0x8,
	}

	public enum BPP
	{
		Low = 8,
		Medium = 16,
		High = 32,
	}

	public enum MANNERISM
	{
		NotActive = -1,
		Single = 0,
		Extended = 1,
		DualClone = 2,
		SingleClone = 3,
		VStretch = 4,
		HStretch = 5,
		SingleClone_DualClone = 6,
		SingleClone_Extended = 7,
		SingleClone_VStretch = 8,
		SingleClone_HStretch = 9
	}
}
