/*
 * Describes one display mode: resolution, colour depth, refresh rate, desktop position and
 * orientation. It converts to and from DisplayModeInfoDataStruct with plain integer casts, and to
 * and from a seven-field "Name:Value;" string. Copy and compare can leave out the position, so
 * modes can be matched wherever they sit on the desktop.
 */
using System;
using System.Collections;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared
{
	/// <summary>
	/// Information block for a mode description
	/// </summary>
	[Serializable]
	public sealed class MODEINFO
	{
		/// <summary>
		/// Not touched by EmptyInfo, CloneInfo, Equals, the DEM copies or the string form; it keeps
		/// whatever callers assign, which is 0 by default.
		/// </summary>
		public int DEMAdapterIndex;
		public int xRes;
		public int yRes;
		public BPP colourDepth;
		public int refreshRate;
		public int xPos;
		public int yPos;
		public ANGLES orientation; // 0:Landscape; 90:RotateRight; 180: Rotate 180; 270: RotateLeft

		public MODEINFO()
		{
			// Zero sizes and position, BPP.Low (8 bits) and Landscape.
			EmptyInfo();
		}

		public MODEINFO(MODEINFO modeInfoIn)
		{
			// A null source copies nothing and leaves every field at its type default, so
			// colourDepth becomes 0 rather than BPP.Low.
			CloneInfo(modeInfoIn, true);
		}

		public void EmptyInfo()
		{
			xRes = 0;
			yRes = 0;
			colourDepth = BPP.Low;
			refreshRate = 0;
			xPos = 0;
			yPos = 0;
			orientation= ANGLES.Landscape;
		}

		/// <summary>
		/// Returns false only when the source is null. With posClone false this instance keeps its
		/// own xPos and yPos and takes only the other mode's format.
		/// </summary>
		public bool CloneInfo(MODEINFO modeinfoIn, bool posClone)
		{
			bool isSuccessful = false;
			if (modeinfoIn != null)
			{
				xRes = modeinfoIn.xRes;
				yRes = modeinfoIn.yRes;
				colourDepth = modeinfoIn.colourDepth;
				refreshRate = modeinfoIn.refreshRate;
				orientation = modeinfoIn.orientation;

				if (posClone)
				{
					xPos = modeinfoIn.xPos;
					yPos = modeinfoIn.yPos;
				}
				isSuccessful = true;
			}

			return isSuccessful;
		}

		/// <summary>
		/// A null argument gives false. With posCheck false, two modes at different positions still
		/// match when their format fields agree.
		/// </summary>
		public bool Equals(MODEINFO modeinfoIn, bool posCheck)
		{
			bool isSuccessful = false;
			if (modeinfoIn != null
				 && xRes == modeinfoIn.xRes
				 && yRes == modeinfoIn.yRes
				 && colourDepth == modeinfoIn.colourDepth
				 && refreshRate == modeinfoIn.refreshRate
				 && orientation == modeinfoIn.orientation)
			{
				if (posCheck)
				{
					if (xPos == modeinfoIn.xPos
						 && yPos == modeinfoIn.yPos)
					{
						isSuccessful = true;
					}
				}
				else
				{
					isSuccessful = true;
				}
			}

			return isSuccessful;
		}


		public void CopyFromDEM(DisplayModeInfoDataStruct demModeInfo)
		{
			xRes = demModeInfo.xRes;
			yRes = demModeInfo.yRes;
			// The enum values equal bit counts and degrees, so 16 becomes BPP.Medium and 90
			// becomes RotateRight.
			colourDepth = (BPP)demModeInfo.colourDepth;
			refreshRate = demModeInfo.refreshRate;
			xPos = demModeInfo.xPos;
			yPos = demModeInfo.yPos;
			orientation = (ANGLES)demModeInfo.orientation;
		}

		/// <summary>
		/// Taken by ref so the writes reach the caller's variable.
		/// </summary>
		public void CopyToDEM(ref DisplayModeInfoDataStruct demModeInfo)
		{
			demModeInfo.xRes = xRes;
			demModeInfo.yRes= yRes;
			demModeInfo.colourDepth = (int)colourDepth;
			demModeInfo.refreshRate = refreshRate;
			demModeInfo.xPos = xPos;
			demModeInfo.yPos = yPos;
			demModeInfo.orientation = (int)orientation;
		}

		/// <summary>
		/// Gives output such as
		/// "Width:1024;Height:768;BPP:32;RefreshRate:60;Orientation:0;xPos:0;yPos:0;", whose field
		/// order matches the positions TryParse reads.
		/// </summary>
		public override string ToString()
		{
			string temp = "";
			// write width
			temp += "Width:";
			temp += xRes.ToString();
			temp += ";";
			// write height
			temp += "Height:";
			temp += yRes.ToString();
			temp += ";";
			// write bpp
			temp += "BPP:";
			temp += ((int)(colourDepth)).ToString();
			temp += ";";
			// write refresh rate
			temp += "RefreshRate:";
			temp += refreshRate.ToString();
			temp += ";";
			// write orientation
			temp += "Orientation:";
			temp += ((int)(orientation)).ToString();
			temp += ";";
			// write X position
			temp += "xPos:";
			temp += xPos.ToString();
			temp += ";";
			// write Y position
			temp += "yPos:";
			temp += yPos.ToString();
			temp += ";";

			return temp;
		}

		private static readonly int NUM_FEATURES = 7;
		/// <summary>
		/// Fields are read by position and their names are ignored. Any count other than seven
		/// leaves an empty mode and still returns true, and a parse exception returns false.
		/// </summary>
		public static bool TryParse(string s, out MODEINFO result)
		{
			result = new MODEINFO();
			try
			{
				// parse input string to feature list
				ArrayList featureList = ProfileParser.Parse(ProfileParser.semiColon, s);
				if (NUM_FEATURES == featureList.Count)
				{
					writeProfileDataProperty(0, featureList, ref result.xRes);
					writeProfileDataProperty(1, featureList, ref result.yRes);
					int retValue = 0;
					writeProfileDataProperty(2, featureList, ref retValue);
					result.colourDepth = (BPP)retValue;
					writeProfileDataProperty(3, featureList, ref result.refreshRate);
					writeProfileDataProperty(4, featureList, ref retValue);
					result.orientation = (ANGLES)retValue;
					writeProfileDataProperty(5, featureList, ref result.xPos);
					writeProfileDataProperty(6, featureList, ref result.yPos);
				}

				return true;
			}
			catch
			{
			}

			return false;
		}

		// write value as int, given a string of the form "Name:Value" with datatype int
		private static void writeProfileDataProperty(int position, ArrayList featureList, ref int outputValue)
		{
			// A feature without exactly one name and one value leaves outputValue unchanged.
			ArrayList props = ProfileParser.Parse(ProfileParser.colon, (string)featureList[position]);
			if (props.Count == 2)
			{
				outputValue = int.Parse(props[1] as string);
			}
		}
	}
}
