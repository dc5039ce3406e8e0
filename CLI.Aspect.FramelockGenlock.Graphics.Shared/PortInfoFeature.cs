/*
 * Describes a port's read-only status: port type, port state, frequency, signal type, signal
 * source, LED count, and a type and colour for each LED. The LED count fixed at construction sizes
 * the per-LED property arrays, the arrays of writer handles returned to the caller, and the
 * Immutables list. GetLEDType and GetLEDColor check indexes against that count. The first
 * constructor builds everything on the update tracker and returns writer handles through out
 * parameters. The cousin constructor rebuilds from another instance and returns fresh handles, and
 * the copy constructor copies without handles.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
	/// <summary>
	/// Port Information Feature
	/// </summary>
	[Serializable]
	public sealed class PortInfoFeature : Feature
	{
		#region Properties
		public static readonly string PropertyName_Frequency = @"Frequency";
		public static readonly string PropertyName_NoOfLEDs = @"NumberOfLEDs";
		public static readonly string PropertyName_LEDType = "LEDTypeProperty";
		public static readonly string PropertyName_LEDColor = "LEDColorProperty";

		/// <summary>
		/// Kept apart from the NumberOfLEDs property and used for all bounds checks and array
		/// sizes, so the index checks do not depend on that property's current value.
		/// </summary>
		private readonly int NoOfLEDs;

		public readonly PortTypeProperty PortType;
		public readonly PortStateProperty PortState;
		public readonly IntegerImmutableProperty Frequency;
		public readonly SignalTypeProperty SignalType;
		public readonly SignalSourceProperty SignalSource;
		public readonly IntegerImmutableProperty NumberOfLEDs;
		/// <summary>
		/// Private, so callers reach LEDs only through the index-checked getters below. Element i
		/// of each list belongs to LED i.
		/// </summary>
		private readonly LEDTypeProperty[] LEDTypeList;
		private readonly LEDColorProperty[] LEDColorList;
		#endregion

		#region Constructors
		internal PortInfoFeature(Tracking hasUpdated,
								out Secured<Usability, Value_Usability> usability,
								int noOfLEDs,
								out Secured<PortType, Value_PortType> crtPortType,
								out Secured<PortState, Value_PortState> crtPortState,
								out Secured<int, Value_int> crtFrequency,
								out Secured<SignalType, Value_SignalType> crtSignalType,
								out Secured<SignalSource, Value_SignalSource> crtSignalSource,
								out Secured<LEDType, Value_LEDType>[] crtLEDTypes,
								out Secured<LEDColor, Value_LEDColor>[] crtLEDColors,
								string myName, string groupName, string persistenceName)
			: base(myName, groupName, hasUpdated, out usability)
		{
			NoOfLEDs = noOfLEDs;
			// The handle arrays are allocated here and filled element by element through out
			// arguments in the loop below. A negative count makes this allocation throw
			// OverflowException, and a count of zero leaves both arrays empty.
			crtLEDTypes = new Secured<LEDType, Value_LEDType>[NoOfLEDs];
			crtLEDColors = new Secured<LEDColor, Value_LEDColor>[NoOfLEDs];

			PortType = new PortTypeProperty(hasUpdated, out crtPortType);
			PortState = new PortStateProperty(hasUpdated, out crtPortState);
			Frequency = new IntegerImmutableProperty(hasUpdated, out crtFrequency, PropertyName_Frequency);
			SignalType = new SignalTypeProperty(hasUpdated, out crtSignalType);
			SignalSource = new SignalSourceProperty(hasUpdated, out crtSignalSource);
			Secured<int, Value_int> numberOfLEDsInt;
			NumberOfLEDs = new IntegerImmutableProperty(hasUpdated, out numberOfLEDsInt, PropertyName_NoOfLEDs);
			// The LED count property is set straight from the constructor argument, so the caller
			// gets no handle for it.
			numberOfLEDsInt.SetValue(NoOfLEDs);

			LEDTypeList = new LEDTypeProperty[NoOfLEDs];
			LEDColorList = new LEDColorProperty[NoOfLEDs];
			for (int i = 0; i < NoOfLEDs; i++)
			{
				// Each LED gets its own property name with the index appended, for example
				// LEDTypeProperty_0 and LEDColorProperty_0 for the first LED.
				LEDTypeProperty ledType = new LEDTypeProperty(hasUpdated, out crtLEDTypes[i], PropertyName_LEDType + "_" + i);
				LEDColorProperty ledColor = new LEDColorProperty(hasUpdated, out crtLEDColors[i], PropertyName_LEDColor + "_" + i);

				LEDTypeList[i] = ledType;
				LEDColorList[i] = ledColor;
			}
			// Six fixed properties fill slots 0 to 5, then each LED takes two adjacent slots with
			// type before colour. With 2 LEDs the list has 10 entries: LED 0 at slots 6 and 7 and
			// LED 1 at slots 8 and 9.
			Immutables = new IImmutable[NoOfLEDs * 2 + 6];
			Immutables[0] = this.PortType;
			Immutables[1] = this.PortState;
			Immutables[2] = this.Frequency;
			Immutables[3] = this.SignalType;
			Immutables[4] = this.SignalSource;
			Immutables[5] = this.NumberOfLEDs;
			for (int i = 0; i < NoOfLEDs; i++)
			{
				Immutables[2 * i + 6] = LEDTypeList[i];
				Immutables[2 * i + 7] = LEDColorList[i];
			}
			ProfileControlling_ = ProfileControllingOptions.NONE;
		}

		internal PortInfoFeature(PortInfoFeature cousin, out Secured<Usability, Value_Usability> usability, 
								out Secured<PortType, Value_PortType> crtPortType,
								out Secured<PortState, Value_PortState> crtPortState,
								out Secured<int, Value_int> crtFrequency,
								out Secured<SignalType, Value_SignalType> crtSignalType,
								out Secured<SignalSource, Value_SignalSource> crtSignalSource,
								out Secured<LEDType, Value_LEDType>[] crtLEDTypes,
								out Secured<LEDColor, Value_LEDColor>[] crtLEDColors)
			: base(cousin, out usability)
		{
			// Each LED property is built from the cousin's entry at the same index, so the
			// cousin's lists must hold at least this many entries. They do when the cousin came
			// from one of these constructors.
			NoOfLEDs = cousin.NoOfLEDs;
			crtLEDTypes = new Secured<LEDType, Value_LEDType>[NoOfLEDs];
			crtLEDColors = new Secured<LEDColor, Value_LEDColor>[NoOfLEDs];

			PortType = new PortTypeProperty(cousin.PortType, out crtPortType);
			PortState = new PortStateProperty(cousin.PortState, out crtPortState);
			Frequency = new IntegerImmutableProperty(cousin.Frequency, out crtFrequency);
			SignalType = new SignalTypeProperty(cousin.SignalType, out crtSignalType);
			SignalSource = new SignalSourceProperty(cousin.SignalSource, out crtSignalSource);
			Secured<int, Value_int> numberOfLEDsInt;
			NumberOfLEDs = new IntegerImmutableProperty(cousin.NumberOfLEDs, out numberOfLEDsInt);
			// The count is written again through the new handle, so the rebuilt property holds
			// this instance's LED count.
			numberOfLEDsInt.SetValue(NoOfLEDs);

			LEDTypeList = new LEDTypeProperty[NoOfLEDs];
			LEDColorList = new LEDColorProperty[NoOfLEDs];
			for (int i = 0; i < NoOfLEDs; i++)
			{
				LEDTypeProperty ledType = new LEDTypeProperty(cousin.LEDTypeList[i], out crtLEDTypes[i]);
				LEDColorProperty ledColor = new LEDColorProperty(cousin.LEDColorList[i], out crtLEDColors[i]);

				LEDTypeList[i] = ledType;
				LEDColorList[i] = ledColor;
			}
			Immutables = new IImmutable[NoOfLEDs * 2 + 6];
			Immutables[0] = this.PortType;
			Immutables[1] = this.PortState;
			Immutables[2] = this.Frequency;
			Immutables[3] = this.SignalType;
			Immutables[4] = this.SignalSource;
			Immutables[5] = this.NumberOfLEDs;
			for (int i = 0; i < NoOfLEDs; i++)
			{
				Immutables[2 * i + 6] = LEDTypeList[i];
				Immutables[2 * i + 7] = LEDColorList[i];
			}
			ProfileControlling_ = ProfileControllingOptions.NONE;
		}

		internal PortInfoFeature(PortInfoFeature old)
			: base(old)
		{
			// Returns no handles but builds the same list layout as the other two constructors.
			NoOfLEDs = old.NoOfLEDs;
			PortType = new PortTypeProperty(old.PortType);
			PortState = new PortStateProperty(old.PortState);
			Frequency = new IntegerImmutableProperty(old.Frequency);
			SignalType = new SignalTypeProperty(old.SignalType);
			SignalSource =	new SignalSourceProperty(old.SignalSource);
			NumberOfLEDs = new IntegerImmutableProperty(old.NumberOfLEDs);
			LEDTypeList = new LEDTypeProperty[NoOfLEDs];
			LEDColorList = new LEDColorProperty[NoOfLEDs];
			for (int i = 0; i < NoOfLEDs; i++)
			{
				LEDTypeProperty ledType = new LEDTypeProperty(old.LEDTypeList[i]);
				LEDColorProperty ledColor = new LEDColorProperty(old.LEDColorList[i]);

				LEDTypeList[i] = ledType;
				LEDColorList[i] = ledColor;
			}
			Immutables = new IImmutable[NoOfLEDs * 2 + 6];
			Immutables[0] = this.PortType;
			Immutables[1] = this.PortState;
			Immutables[2] = this.Frequency;
			Immutables[3] = this.SignalType;
			Immutables[4] = this.SignalSource;
			Immutables[5] = this.NumberOfLEDs;
			for (int i = 0; i < NoOfLEDs; i++)
			{
				Immutables[2 * i + 6] = LEDTypeList[i];
				Immutables[2 * i + 7] = LEDColorList[i];
			}
			ProfileControlling_ = ProfileControllingOptions.NONE;
		}
		#endregion

		public LEDTypeProperty GetLEDType(int led)
		{
			// Valid indexes run from 0 to NoOfLEDs minus 1; with no LEDs, every index fails.
			if(led < 0 || led >= NoOfLEDs)
			{
				// For example, index 3 on a port with 2 LEDs gives the message "LED index [3] out
				// of range [2]".
				LogMessages.ReportNullArgumentAndThrowException(string.Format("LED index [{0}] out of range [{1}]", led, this.NoOfLEDs));
			}

			return this.LEDTypeList[led];
		}

		public LEDColorProperty GetLEDColor(int led)
		{
			// Same range check as GetLEDType, applied to the colour list.
			if (led < 0 || led >= NoOfLEDs)
			{
				LogMessages.ReportNullArgumentAndThrowException(string.Format("LED index [{0}] out of range [{1}]", led, NoOfLEDs));
			}

			return this.LEDColorList[led];
		}
	}
}
