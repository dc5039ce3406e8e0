/*
 * Describes how displays are spread over two controllers and how those controllers are linked,
 * using three lists of boxed int display indices plus a LINKINFO. The constructors either empty
 * the instance or copy another one through CloneInfo. CloneInfo sorts the source lists in place
 * before copying, which lets the positional comparison in Equals match mappings whose indices
 * first arrived in different orders. ToString and TryParse use a semicolon, colon and comma layout
 * split by ProfileParser; neither of them handles offConnectedDisplays.
 */
using System;
using System.Collections;

namespace VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared
{
	/// <summary>
	/// Information block for a mapping description
	/// </summary>
	[Serializable]
	public sealed class MAPPINGINFO
	{
		/// <summary>
		/// Elements are cast to int in Equals and ToString, so every element added here has to be a
		/// boxed int.
		/// </summary>
		public ArrayList firstController;
		public ArrayList secondController;
		/// <summary>
		/// Equals compares this list only when offConnectedChecked is true.
		/// </summary>
		public ArrayList offConnectedDisplays;
		public LINKINFO linkInfo;

		public MAPPINGINFO()
		{
			firstController = new ArrayList();
			secondController = new ArrayList();
			offConnectedDisplays = new ArrayList();
			linkInfo = new LINKINFO();
			// Resets the lists, sets both controller indices to -1 and sets the manner to
			// NotActive, so a new instance reads as an inactive mapping.
			EmptyInfo();
		}
		public MAPPINGINFO(MAPPINGINFO mappinginfoIn)
		{
			firstController = new ArrayList();
			secondController = new ArrayList();
			offConnectedDisplays = new ArrayList();
			linkInfo = new LINKINFO();
			// The lists are created first because CloneInfo only clears and refills them. A null
			// source throws, since CloneInfo dereferences it.
			CloneInfo(mappinginfoIn);
		}

		public void EmptyInfo()
		{
			firstController.Clear();
			secondController.Clear();
			offConnectedDisplays.Clear();
			linkInfo.controllerIndexFirst = -1;
			linkInfo.controllerIndexSecond = -1;
			linkInfo.manner = MANNERISM.NotActive;
		}

		public void CloneInfo(MAPPINGINFO mappinginfoIn)
		{
			// Copying onto itself returns early; otherwise clearing firstController would empty
			// the source before it is read.
			if (this == mappinginfoIn)
				return;

			int i = 0;
			firstController.Clear();
			// The sort reorders the caller's list as well. For example, a source of [3,1] leaves
			// both the source and the copy as [1,3].
			mappinginfoIn.firstController.Sort();
			for (i = 0; i < mappinginfoIn.firstController.Count; i++)
			{
				firstController.Add(mappinginfoIn.firstController[i]);
			}

			secondController.Clear();
			mappinginfoIn.secondController.Sort();
			for (i = 0; i < mappinginfoIn.secondController.Count; i++)
			{
				secondController.Add(mappinginfoIn.secondController[i]);
			}

			offConnectedDisplays.Clear();
			mappinginfoIn.offConnectedDisplays.Sort();
			for (i = 0; i < mappinginfoIn.offConnectedDisplays.Count; i++)
			{
				offConnectedDisplays.Add(mappinginfoIn.offConnectedDisplays[i]);
			}

			// Copied field by field, so the two instances never share one LINKINFO.
			linkInfo.controllerIndexFirst = mappinginfoIn.linkInfo.controllerIndexFirst;
			linkInfo.controllerIndexSecond = mappinginfoIn.linkInfo.controllerIndexSecond;
			linkInfo.manner = mappinginfoIn.linkInfo.manner;
		}


		/// <summary>
		/// Checks the count, then each element in stored order, so [1,2] and [2,1] differ unless
		/// both were sorted. Only the manner of linkInfo is compared, not the controller indices.
		/// </summary>
		public bool Equals(MAPPINGINFO mappinginfoIn, bool offConnectedChecked)
		{
			int i = 0;

			// check controller A
			if (firstController.Count == mappinginfoIn.firstController.Count)
			{
				for (i = 0; i < mappinginfoIn.firstController.Count; i++)
				{
					if ((int)firstController[i] != (int)mappinginfoIn.firstController[i])
					{
						return false;
					}
				}
			}
			else
			{
				return false;
			}
			// check controller B
			if (secondController.Count == mappinginfoIn.secondController.Count)
			{
				for (i = 0; i < mappinginfoIn.secondController.Count; i++)
				{
					if ((int)secondController[i] != (int)mappinginfoIn.secondController[i])
					{
						return false;
					}
				}
			}
			else
			{
				return false;
			}
			// check connected displays that are off
			if (offConnectedChecked)
			{
				// When the flag is false, mappings that differ only in their switched-off displays
				// count as equal.
				if (offConnectedDisplays.Count == mappinginfoIn.offConnectedDisplays.Count)
				{
					for (i = 0; i < mappinginfoIn.offConnectedDisplays.Count; i++)
					{
						if ((int)offConnectedDisplays[i] != (int)mappinginfoIn.offConnectedDisplays[i])
						{
							return false;
						}
					}
				}
				else
				{
					return false;
				}
			}

			// check link mode
			if (linkInfo.manner != mappinginfoIn.linkInfo.manner)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// For first [0,2], an empty second list and Extended, this gives
		/// "1stControllerDevice:0,2;2ndControllerDevice:NIL;Manner(Extended):1;". An empty list
		/// prints NIL.
		/// </summary>
		public override string ToString()
		{
			string temp = "";

			int i = 0;
			int j = 0;

			// write first controller
			temp += "1stControllerDevice:";
			if (firstController.Count == 0)
			{
				temp += "NIL";
			}
			else
			{
				for (i = 0; i < firstController.Count; i++)
				{
					j = (int)firstController[i];
					temp += j.ToString();
					if (i != firstController.Count - 1)
					{
						temp += ",";
					}
				}
			}
			temp += ";";
			// write second controller
			temp += "2ndControllerDevice:";
			if (secondController.Count == 0)
			{
				temp += "NIL";
			}
			else
			{
				for (i = 0; i < secondController.Count; i++)
				{
					j = (int)secondController[i];
					temp += j.ToString();
					if (i != secondController.Count - 1)
					{
						temp += ",";
					}
				}
			}
			temp += ";";
			// write link manner
			temp += "Manner(";
			temp += linkInfo.manner.ToString();
			temp += "):";
			// The name in parentheses is only for reading; TryParse uses just the number after the
			// colon.
			temp += ((int)(linkInfo.manner)).ToString();
			temp += ";";

			return temp;

		}

		/// <summary>
		/// The three features are the first controller, the second controller and the manner.
		/// </summary>
		private static readonly int NUM_FEATURES = 3;

		/// <summary>
		/// Returns false only when an exception is thrown, for example when int.Parse meets a
		/// non-number. In that case result keeps whatever was filled in before the failure.
		/// </summary>
		public static bool TryParse(string s, out MAPPINGINFO result)
		{
			result = new MAPPINGINFO();
			try
			{ 
				// parse input string to feature list
				ArrayList featureList;
				ArrayList props;
				ArrayList subProps;
				int count = 0;
				int i = 0;
				featureList = ProfileParser.Parse(ProfileParser.semiColon, s);
				// With any other feature count nothing is parsed, so result stays an empty mapping
				// and the method still returns true.
				if (NUM_FEATURES == featureList.Count)
				{
					result.EmptyInfo();
					// write display deivce connected to controller A
					props = ProfileParser.Parse(ProfileParser.colon, featureList[0] as string);
					// A feature that does not split into exactly a name and a value marks the
					// controller as unused with index -1.
					if (props.Count == 2)
					{
						if ("NIL" == (props[1] as string))
						{
							result.linkInfo.controllerIndexFirst = -1;
						}
						else
						{
							subProps = ProfileParser.Parse(ProfileParser.comma, props[1] as string);
							count = subProps.Count;
							for (i = 0; i < count; i++)
							{
								result.firstController.Add(int.Parse(subProps[i] as string));
							}
							// A filled list marks the first controller as index 0; the second
							// controller is marked 1 below.
							result.linkInfo.controllerIndexFirst = 0;
						}
					}
					else
					{
						result.linkInfo.controllerIndexFirst = -1;
					}

					// write display device connected to controller B
					props = ProfileParser.Parse(ProfileParser.colon, featureList[1] as string);
					if (props.Count == 2)
					{
						if ("NIL" == (props[1] as string))
						{
							result.linkInfo.controllerIndexSecond = -1;
						}
						else
						{
							subProps = ProfileParser.Parse(ProfileParser.comma, props[1] as string);
							count = subProps.Count;
							for (i = 0; i < count; i++)
							{
								result.secondController.Add(int.Parse(subProps[i] as string));
							}
							result.linkInfo.controllerIndexSecond = 1;
						}
					}
					else
					{
						result.linkInfo.controllerIndexSecond = -1;
					}

					// write link information
					props = ProfileParser.Parse(ProfileParser.colon, featureList[2] as string);
					if (props.Count == 2)
					{
						// The number is cast straight to the enum, so ":1" gives Extended.
						result.linkInfo.manner = (MANNERISM)(int.Parse(props[1] as string));
					}
					else
					{
						result.linkInfo.manner = MANNERISM.NotActive;
					}
				}

				return true;
			}
			catch
			{
			}

			return false;
		}
	}
}
