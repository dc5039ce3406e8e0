/*
 * Holds a horizontal and vertical screen position as two support flags plus a maximum, minimum and
 * current value for each axis, all plain value fields behind read-write properties. An instance
 * can be copied by constructor or in place with CloneInfo, and it compares field by field. It also
 * round-trips as text: ToString writes one "Name = value" line per field and TryParse reads that
 * form back. The default instance has both flags false and all numbers zero.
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
	public struct ScreenPosition1
	{
		private Boolean _HorSupported;
		public Boolean HorSupported { get { return _HorSupported; } set { _HorSupported = value; } }
		private Boolean _VerSupported;
		public Boolean VerSupported { get { return _VerSupported; } set { _VerSupported = value; } }
		private Int32 _HorMax;
		public Int32 HorMax { get { return _HorMax; } set { _HorMax = value; } }
		private Int32 _HorMin;
		public Int32 HorMin { get { return _HorMin; } set { _HorMin = value; } }
		private Int32 _HorCurrent;
		public Int32 HorCurrent { get { return _HorCurrent; } set { _HorCurrent = value; } }
		private Int32 _VerMax;
		public Int32 VerMax { get { return _VerMax; } set { _VerMax = value; } }
		private Int32 _VerMin;
		public Int32 VerMin { get { return _VerMin; } set { _VerMin = value; } }
		private Int32 _VerCurrent;
		public Int32 VerCurrent { get { return _VerCurrent; } set { _VerCurrent = value; } }

		/**************************************************************************/
		public ScreenPosition1(Boolean tHorSupported, Boolean tVerSupported, Int32 tHorMax, Int32 tHorMin, Int32 tHorCurrent, Int32 tVerMax, Int32 tVerMin, Int32 tVerCurrent)
		{
			// Values are stored as given; nothing here checks that Min <= Current <= Max on either
			// axis.
			_HorSupported = tHorSupported;
			_VerSupported = tVerSupported;
			_HorMax = tHorMax;
			_HorMin = tHorMin;
			_HorCurrent = tHorCurrent;
			_VerMax = tVerMax;
			_VerMin = tVerMin;
			_VerCurrent = tVerCurrent;
		}
		/**************************************************************************/
		public ScreenPosition1(ScreenPosition1 screenPosition)
		{
			_HorSupported = screenPosition._HorSupported;
			_VerSupported = screenPosition._VerSupported;
			_HorCurrent = screenPosition._HorCurrent;
			_HorMax = screenPosition._HorMax;
			_HorMin = screenPosition._HorMin;
			_VerCurrent = screenPosition._VerCurrent;
			_VerMax = screenPosition._VerMax;
			_VerMin = screenPosition._VerMin;
		}
		/**************************************************************************/
		/// <summary>
		/// Clones screen position into this instance.
		/// </summary>
		/// <param name="screenPosition">Source screen position.</param>
		/// <returns>True if successfully cloned, otherwise false.</returns>
		public Boolean CloneInfo(ScreenPosition1 screenPosition)
		{
			// Copies all eight fields into this instance and always returns true. Because this is
			// a struct, the change lands in the variable it is called on; called on a temporary
			// copy, such as a value read from a property, only that copy changes.
			_HorSupported = screenPosition._HorSupported;
			_VerSupported = screenPosition._VerSupported;
			_HorCurrent = screenPosition._HorCurrent;
			_HorMax = screenPosition._HorMax;
			_HorMin = screenPosition._HorMin;
			_VerCurrent = screenPosition._VerCurrent;
			_VerMax = screenPosition._VerMax;
			_VerMin = screenPosition._VerMin;
			return true;
		}///CloneInfo(screenPosition)
		/**************************************************************************/
		public override Boolean Equals(Object obj)
		{
			// The exact-type check means null or any other type gives false; otherwise all eight
			// fields must match.
			if (obj == null || obj.GetType() != typeof(ScreenPosition1)) { return false; }
			ScreenPosition1 sp = (ScreenPosition1)obj;
			return (_HorSupported == sp.HorSupported) && (_VerSupported == sp.VerSupported) && (_HorMax == sp.HorMax)
				&& (_HorMin == sp.HorMin) && (_HorCurrent == sp.HorCurrent) && (_VerMax == sp.VerMax) && (_VerMin == sp.VerMin)
				&& (_VerCurrent == sp.VerCurrent);
		}///Equals
		/*************************************************************************/
		public override Int32 GetHashCode()
		{
			// Defers to the default struct hash from ValueType.
			return base.GetHashCode();
		}
		/*************************************************************************/
		public override String ToString()
		{
			// Writes eight lines joined by "\n" in the form "Name = value", with booleans as
			// "True" or "False"; a default instance starts "HorSupported = False\nVerSupported =
			// False\nHorMax = 0".
			return "HorSupported = " + (_HorSupported ? Boolean.TrueString : Boolean.FalseString) +
				   "\nVerSupported = " + (_VerSupported ? Boolean.TrueString : Boolean.FalseString) +
				   "\nHorMax = " + (_HorMax) +
				   "\nHorMin = " + (_HorMin) +
				   "\nHorCurrent = " + (_HorCurrent) +
				   "\nVerMax = " + (_VerMax) +
				   "\nVerMin = " + (_VerMin) +
				   "\nVerCurrent = " + (_VerCurrent);
		}///ToString
		/*************************************************************************/
		public static Boolean TryParse(String s, out ScreenPosition1 result)
		{
			result = new ScreenPosition1();
			try
			{
				// All spaces are removed before splitting into lines, so "HorMax = 10" yields the
				// key "HorMax" and the value "10". A null s raises NullReferenceException from
				// Replace, which is not among the caught exceptions and reaches the caller.
				String[] arrParsedMultiParams = s.Replace(" ", String.Empty).Split('\n');
				foreach (String aPPExtMultiParams in arrParsedMultiParams)
				{
					String[] parameter = aPPExtMultiParams.Split('=');
					// Lines that do not split into exactly one key and one value are skipped, and
					// unknown keys match no case, so any field missing from the text keeps its
					// default of false or zero.
					if (parameter.Length == 2)
					{
						switch (parameter[0])
						{
							case ("HorSupported"):
								// Only the exact text "True" sets a flag; "true", "1" or anything
								// else gives false without an error.
								result.HorSupported = (parameter[1] == Boolean.TrueString);
								break;
							case ("VerSupported"):
								result.VerSupported = (parameter[1] == Boolean.TrueString);
								break;
							case ("HorMax"):
								// A non-numeric or out-of-range value throws here. The catch then
								// returns false, but result keeps the fields parsed from earlier
								// lines.
								result.HorMax = Int32.Parse(parameter[1]);
								break;
							case ("HorMin"):
								result.HorMin = Int32.Parse(parameter[1]);
								break;
							case ("HorCurrent"):
								result.HorCurrent = Int32.Parse(parameter[1]);
								break;
							case ("VerMax"):
								result.VerMax = Int32.Parse(parameter[1]);
								break;
							case ("VerMin"):
								result.VerMin = Int32.Parse(parameter[1]);
								break;
							case ("VerCurrent"):
								result.VerCurrent = Int32.Parse(parameter[1]);
								break;
						}///switch
					}///if pair parameter/value
				}///for each pair of parameter/value
				return true;
			}///try
			catch (ArgumentException ae)
			{
				LOG.Exception(ae, "Error splitting ScreenPosition1 string: " + s);
			}///catch
			catch (FormatException fe)
			{
				LOG.Exception(fe, "Error parsing value in ScreenPosition1 string: " + s);
			}///catch
			catch (OverflowException oe)
			{
				LOG.Exception(oe, "Error parsing value in ScreenPosition1 string: " + s);
			}///catch
			///error
			return false;
		}///TryParse(s, out result)
		/*************************************************************************/
		public static Boolean operator ==(ScreenPosition1 sp1, ScreenPosition1 sp2)
		{ return sp1.Equals(sp2); }
		/*************************************************************************/
		public static Boolean operator !=(ScreenPosition1 sp1, ScreenPosition1 sp2)
		{ return !sp1.Equals(sp2); }
		/*************************************************************************/
	}///struct ScreenPosition1
	/*************************************************************************/
}///namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
