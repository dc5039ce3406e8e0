/*
 * Holds a display's underscan settings as five plain values: an adjustable flag and the maximum,
 * minimum, current and step integers, with no range checks between them. ToString writes one "Name
 * = value" line per field, and TryParse reads that text back, so the two form a round trip. Equals
 * and the == and != operators compare all five fields.
 */
using System;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	[Serializable]
    public struct UnderscanScaling
	{
        private bool _UnderscanAdjustable;
        private int _UnderscanMax;
        private int _UnderscanMin;
        private int _UnderscanCurrent;
        private int _UnderscanStep;
        

		#region API Accessors

        public bool UnderscanAdjustable
        {
            get { return _UnderscanAdjustable; }
            set { _UnderscanAdjustable = value; }
        }

        public int UnderscanMax
        {
            get { return _UnderscanMax; }
            set { _UnderscanMax = value; }
        }

        public int UnderscanMin
        {
            get { return _UnderscanMin; }
            set { _UnderscanMin = value; }
        }

        public int UnderscanCurrent
        {
            get { return _UnderscanCurrent; }
            set { _UnderscanCurrent = value; }
        }
        public int UnderscanStep
        {
            get { return _UnderscanStep; }
            set { _UnderscanStep = value; }
        }                                        
       

		#endregion

		#region API Mutators

        /// <summary>
        /// Takes the values in the order ToString writes them; new UnderscanScaling(true, 10, 0, 5,
        /// 1) gives max 10, min 0, current 5, step 1.
        /// </summary>
        public UnderscanScaling(bool tUnderscanAdjustable, int tUnderscanMax, int tUnderscanMin,
                                                                    int tUnderscanCurrent, int tUnderscanStep)
        {              
            _UnderscanAdjustable = tUnderscanAdjustable;
            _UnderscanMax = tUnderscanMax;
            _UnderscanMin = tUnderscanMin;
            _UnderscanCurrent = tUnderscanCurrent;
            _UnderscanStep = tUnderscanStep;
        }
      

        public UnderscanScaling(UnderscanScaling underscanScaling)
		{        
            _UnderscanAdjustable = underscanScaling._UnderscanAdjustable;
            _UnderscanCurrent = underscanScaling._UnderscanCurrent;
                        
            _UnderscanMax = underscanScaling._UnderscanMax;
            _UnderscanMin = underscanScaling._UnderscanMin;
                      
            _UnderscanStep = underscanScaling._UnderscanStep;        
		}

        /// <summary>
        /// Overwrites this instance with the fields of underscanScaling. Because this is a struct,
        /// calling it on a copy, such as a value read from a property, changes only that copy.
        /// </summary>
        public void CloneInfo(UnderscanScaling underscanScaling)
        {            
            _UnderscanAdjustable = underscanScaling._UnderscanAdjustable;
            _UnderscanCurrent = underscanScaling._UnderscanCurrent;
                       
            _UnderscanMax = underscanScaling._UnderscanMax;
            _UnderscanMin = underscanScaling._UnderscanMin;                      
                      
            _UnderscanStep = underscanScaling._UnderscanStep;
        }


		#endregion API Mutators

		#region Support Service

        /// <summary>
        /// True only when obj is a boxed UnderscanScaling with all five fields equal; any other
        /// type, including a Value_UnderscanScaling wrapper, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(UnderscanScaling))
                return false;
            UnderscanScaling underscanScaling = (UnderscanScaling)obj;

            return ((this._UnderscanAdjustable == underscanScaling._UnderscanAdjustable) &&  
                      (this._UnderscanMax == underscanScaling.UnderscanMax)  &&
                      (this._UnderscanMin == underscanScaling.UnderscanMin)  &&
                      (this._UnderscanCurrent == underscanScaling.UnderscanCurrent)  &&
                      (this._UnderscanStep == underscanScaling._UnderscanStep));
        }

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

        /// <summary>
        /// Lines look like "UnderscanMax = 10", with bool.TrueString or bool.FalseString for the
        /// flag; TryParse depends on this layout.
        /// </summary>
        public override string ToString()
        {
            return "UnderscanAdjustable = " + ((_UnderscanAdjustable) ? bool.TrueString : bool.FalseString) +
                    "\nUnderscanMax = " + _UnderscanMax.ToString() +
                    "\nUnderscanMin = " + _UnderscanMin.ToString() +					                 
					"\nUnderscanCurrent = " + _UnderscanCurrent.ToString() +
					"\nUnderscanStep = " + _UnderscanStep.ToString();
					
        }

		/// <summary>
		/// A null s throws from Replace, since NullReferenceException is not among the caught
		/// types. Any field missing from s keeps its default of false or 0.
		/// </summary>
		public static bool TryParse(string s, out UnderscanScaling result)
		{
			result = new UnderscanScaling();

			try
			{
				// Cleanup the string and break into components
				string[] components = s.Replace(" ", string.Empty).Split('\n');

				foreach (string item in components)
				{
					string[] values = item.Split('=');
					// A line with no '=' or with more than one is skipped without failing the
					// parse.
					if (values.Length == 2)     // should always be 2; one property=value
					{
						// Names are matched exactly and case-sensitively; an unknown name is
						// ignored.
						switch (values[0])      // this would be the property name
						{
						    case "UnderscanAdjustable":
                                // Only the exact text "True" sets the flag; "true" or any other
                                // text gives false.
                                result.UnderscanAdjustable = (values[1] == bool.TrueString) ? true : false;
								break;

                            case "UnderscanMax":
                                // A non-numeric value throws FormatException, and one outside the
                                // int range throws OverflowException; both are caught below.
                                result.UnderscanMax = int.Parse(values[1]);
								break;

                            case "UnderscanMin":
                                result.UnderscanMin = int.Parse(values[1]);
								break;

                            case "UnderscanCurrent":
                                result.UnderscanCurrent = int.Parse(values[1]);
								break;
                                                       
                            case "UnderscanStep":
                                result.UnderscanStep = int.Parse(values[1]);
								break;
						}
					}
				}
				// Reached when no line threw, even if no known name appeared; in that case result
				// keeps its defaults.
				return true;
			}
			catch (ArgumentException e)
			{
				LogMessages.Exception(e, "Error splitting UnderscanScaling string: " + s);
			}
			catch (FormatException e)
			{
				LogMessages.Exception(e, "Error parsing value in UnderscanScaling string: " + s);
			}
			catch (OverflowException e)
			{
				LogMessages.Exception(e, "Error parsing value in UnderscanScaling string: " + s);
			}
			// After a caught exception, result keeps the fields set before the failing line, so
			// use it only when true is returned.
			return false;
		}

        public static bool operator ==(UnderscanScaling so1, UnderscanScaling so2)
        {
            return so1.Equals(so2);
        }

        public static bool operator !=(UnderscanScaling so1, UnderscanScaling so2)
        {
            return !so1.Equals(so2);
        }
		#endregion Support Service          				
	}
}
