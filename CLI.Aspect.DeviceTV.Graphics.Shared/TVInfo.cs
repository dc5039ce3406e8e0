/*
 * Holds two strings, MaxReportedRes and MaxReportedRR, with copy construction, in-place copying
 * and value equality. It round-trips as text through ToString and TryParse in the same "Name =
 * value" line form that ScreenPosition1 uses. The default instance has both strings null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
	using LOG = VELVIVEX.LOG.Foundation.LogMessages;
	/**************************************************************************/
	[Serializable]
	public struct TVInfo : IEquatable<TVInfo>
	{
		private String _MaxReportedRes;
		public String MaxReportedRes { get { return _MaxReportedRes; } set { _MaxReportedRes = value; } }
		private String _MaxReportedRR;
		public String MaxReportedRR { get { return _MaxReportedRR; } set { _MaxReportedRR = value; } }

		/**************************************************************************/
		public TVInfo(String maxReportedRes, String maxReportedRR)
		{
			_MaxReportedRes = maxReportedRes;
			_MaxReportedRR = maxReportedRR;
		}
		/**************************************************************************/
		public TVInfo(TVInfo tvInfo)
		{
			_MaxReportedRes = tvInfo._MaxReportedRes;
			_MaxReportedRR = tvInfo._MaxReportedRR;
		}
		/**************************************************************************/
		/// <summary>
		/// Clones TV info into this instance.
		/// </summary>
		/// <param name="tvInfo">Source TV info.</param>
		/// <returns>True if successfully cloned, otherwise false.</returns>
		public Boolean CloneInfo(TVInfo tvInfo)
		{
			// Copies both string references and always returns true; as a struct method it changes
			// only the variable it is called on.
			_MaxReportedRes = tvInfo._MaxReportedRes;
			_MaxReportedRR = tvInfo._MaxReportedRR;
			return true;
		}///CloneInfo(tvInfo)
		/**************************************************************************/
		public override Int32 GetHashCode()
		{
			return base.GetHashCode();
		}
		/**************************************************************************/
		public override String ToString()
		{
			// String concatenation treats null as empty text, so a default instance prints as
			// "MaxReportedRes = \nMaxReportedRR = ".
			return "MaxReportedRes = " + _MaxReportedRes +
				   "\nMaxReportedRR = " + _MaxReportedRR;
		}
		/**************************************************************************/
		public static Boolean TryParse(String s, out TVInfo result)
		{
			result = new TVInfo();
			try
			{
				// Spaces are stripped from the whole input, so values cannot keep internal spaces:
				// "MaxReportedRes = 1920 x 1080" is stored as "1920x1080".
				String[] arrParsedMultiParams = s.Replace(" ", String.Empty).Split('\n');
				foreach (String aPPExtMultiParams in arrParsedMultiParams)
				{
					String[] parameter = aPPExtMultiParams.Split('=');
					// A value that itself contains "=" splits into more than two parts, and that
					// line is ignored. An empty value after "=" is stored as an empty string, and
					// a missing key leaves its field null.
					if (parameter.Length == 2)
					{
						switch (parameter[0])
						{
							case "MaxReportedRes":
								result.MaxReportedRes = parameter[1];
								break;
							case "MaxReportedRR":
								result.MaxReportedRR = parameter[1];
								break;
						}///switch
					}///if pair parameter/value
				}///for each pair of parameter/value
				// The parse succeeds whenever no exception occurs, so text with neither key still
				// returns true, with both fields null.
				return true;
			}///try
			catch (ArgumentException ae)
			{
				LOG.Exception(ae, "Error splitting TVInfo string: " + s);
			}///catch
			catch (FormatException fe)
			{
				LOG.Exception(fe, "Error parsing value in TVInfo string: " + s);
			}///catch
			catch (OverflowException oe)
			{
				LOG.Exception(oe, "Error parsing value in TVInfo string: " + s);
			}///catch
			///error
			return false;
		}///TryParse(s, out result)
		/**************************************************************************/
		public Boolean Equals(TVInfo other)
		{
			// String == compares by content, and two nulls compare equal, so two default instances
			// are equal.
			return (_MaxReportedRes == other._MaxReportedRes)
				&& (_MaxReportedRR == other._MaxReportedRR);
		}///Equals(other)
		/**************************************************************************/
		public override Boolean Equals(Object obj)
		{
			// The exact-type check returns false for null and other types before the unboxing
			// cast.
			if (obj == null || obj.GetType() != typeof(TVInfo)) { return false; }
			return Equals((TVInfo)obj);
		}///Equals(obj)
		/**************************************************************************/
		public static Boolean operator ==(TVInfo ti1, TVInfo ti2)
		{ return ti1.Equals(ti2); }
		/**************************************************************************/
		public static Boolean operator !=(TVInfo ti1, TVInfo ti2)
		{ return !ti1.Equals(ti2); }
		/**************************************************************************/
	}///struct TVInfo
	/**************************************************************************/
}///namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
