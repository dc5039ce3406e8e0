/*
 * Holds, for the horizontal and vertical axes separately, a supported flag and maximum, minimum
 * and current values, as a mutable value type. ToString writes one "Key = Value" line per field
 * under the full property names. TryParse strips spaces, splits on newlines and '=', and converts
 * each value back with int.Parse or a comparison with "True". Equals compares all eight fields,
 * and == and != delegate to it. Nothing ties the current value to the min–max range, and values
 * are stored as given.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    [Serializable]
    public struct ScreenPosition : IEquatable<ScreenPosition>
    {
        private bool _HorizontalSupported;
        private bool _VerticalSupported;
        private int _HorizontalMax;
        private int _HorizontalMin;
        private int _HorizontalCurrent;
        private int _VerticalMax;
        private int _VerticalMin;
        private int _VerticalCurrent;
        
        /// <summary>
        /// Arguments go in max, min, current order for each axis; since all six are int, a call
        /// with max and min swapped compiles and is stored without any check.
        /// </summary>
        public ScreenPosition(bool horizontalSupported, bool verticalSupported, int horizontalMax, int horizontalMin, int horizontalCurrent, int verticalMax, int verticalMin, int verticalCurrent)
        {
            this._HorizontalSupported = horizontalSupported;
            this._VerticalSupported = verticalSupported;
            this._HorizontalMax = horizontalMax;
            this._HorizontalMin = horizontalMin;
            this._HorizontalCurrent = horizontalCurrent;
            this._VerticalMax = verticalMax;
            this._VerticalMin = verticalMin;
            this._VerticalCurrent = verticalCurrent;
        }

        /// <summary>
        /// Copies all eight fields; the assignment order differs from the other constructor, but
        /// every field is set, as a struct constructor must do.
        /// </summary>
        public ScreenPosition(ScreenPosition screenPosition)
        {
            this._HorizontalSupported = screenPosition._HorizontalSupported;
            this._VerticalSupported = screenPosition._VerticalSupported;
            this._HorizontalCurrent = screenPosition._HorizontalCurrent;
            this._HorizontalMax = screenPosition._HorizontalMax;
            this._HorizontalMin = screenPosition._HorizontalMin;
            this._VerticalCurrent = screenPosition._VerticalCurrent;
            this._VerticalMax = screenPosition._VerticalMax;
            this._VerticalMin = screenPosition._VerticalMin;
        }

        public bool HorizontalSupported 
        { 
            get { return _HorizontalSupported; }
            set { _HorizontalSupported = value; }
        }
        
        public bool VerticalSupported
        {
            get { return _VerticalSupported; }
            set { _VerticalSupported = value; }
        }

        public int HorizontalMax
        {
            get { return _HorizontalMax; }
            set { _HorizontalMax = value; }
        }

        public int HorizontalMin
        {
            get { return _HorizontalMin; }
            set { _HorizontalMin = value; }
        }

        public int HorizontalCurrent
        {
            get { return _HorizontalCurrent; }
            set { _HorizontalCurrent = value; }
        }

        public int VerticalMax
        {
            get { return _VerticalMax; }
            set { _VerticalMax = value; }
        }

        public int VerticalMin
        {
            get { return _VerticalMin; }
            set { _VerticalMin = value; }
        }

        public int VerticalCurrent
        {
            get { return _VerticalCurrent; }
            set { _VerticalCurrent = value; }
        }
            
        /// <summary>
        /// Overwrites all eight fields in place; because this is a struct, calling it through a
        /// property getter or on a readonly field changes only a temporary copy.
        /// </summary>
        public void CloneInfo(ScreenPosition screenPosition)
        {
            this._HorizontalSupported = screenPosition._HorizontalSupported;
            this._VerticalSupported = screenPosition._VerticalSupported;
            this._HorizontalCurrent = screenPosition._HorizontalCurrent;
            this._HorizontalMax =  screenPosition._HorizontalMax;
            this._HorizontalMin = screenPosition._HorizontalMin;
            this._VerticalCurrent =  screenPosition._VerticalCurrent;
            this._VerticalMax =  screenPosition._VerticalMax;
            this._VerticalMin = screenPosition._VerticalMin;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Booleans print as "True" or "False" and ints as their ToString text, the forms TryParse
        /// accepts back. Example: horizontal supported with max 100 gives the lines
        /// "HorizontalSupported = True" and "HorizontalMax = 100".
        /// </summary>
        public override string ToString()
        {
            return
                string.Concat
                (
                    "HorizontalSupported = ", (_HorizontalSupported ? true.ToString() : false.ToString()), "\n",
                    "VerticalSupported = ", (_VerticalSupported ? true.ToString() : false.ToString()), "\n",
                    "HorizontalMax = ", _HorizontalMax.ToString(), "\n",
                    "HorizontalMin = ", _HorizontalMin.ToString(), "\n",
                    "HorizontalCurrent = ", _HorizontalCurrent.ToString(), "\n",
                    "VerticalMax = ", _VerticalMax.ToString(), "\n",
                    "VerticalMin = ", _VerticalMin.ToString(), "\n",
                    "VerticalCurrent = ", _VerticalCurrent.ToString()
                );
        }

        /// <summary>
        /// Instance method that ignores its receiver. result starts at its default, so absent keys
        /// leave false or 0, and an empty s returns true. A null s throws NullReferenceException
        /// from Replace, which is not caught.
        /// </summary>
        public bool TryParse(string s, out ScreenPosition result)
        {
            result = new ScreenPosition();

            try
            {
                // Removing every space turns "HorizontalMax = 100" into "HorizontalMax=100", so
                // keys and values match the case labels without trimming.
                string[] strs = s.Replace(" ", string.Empty).Split('\n');
                foreach (string str in strs)
                {
                    string[] curr = str.Split('=');

                    // Lines with no '=' or with more than one are skipped silently, as are keys
                    // not listed below.
                    if (curr.Length == 2)
                    {
                        switch (curr[0])
                        {
                            case "HorizontalSupported":
                                // Only "True" exactly gives true; other text gives false without
                                // an error.
                                result.HorizontalSupported = (curr[1] == true.ToString()) ? true : false;
                                break;
                            case "VerticalSupported":
                                result.VerticalSupported = (curr[1] == true.ToString()) ? true : false;
                                break;
                            case "HorizontalMax":
                                // A FormatException or OverflowException here ends the loop, for
                                // example on "HorizontalMax=abc"; fields read from earlier lines
                                // remain in result, but the method returns false.
                                result.HorizontalMax = int.Parse(curr[1]);
                                break;
                            case "HorizontalMin":
                                result.HorizontalMin = int.Parse(curr[1]);
                                break;
                            case "HorizontalCurrent":
                                result.HorizontalCurrent = int.Parse(curr[1]);
                                break;
                            case "VerticalMax":
                                result.VerticalMax = int.Parse(curr[1]);
                                break;
                            case "VerticalMin":
                                result.VerticalMin = int.Parse(curr[1]);
                                break;
                            case "VerticalCurrent":
                                result.VerticalCurrent = int.Parse(curr[1]);
                                break;
                        }
                    }
                }

                return true;
            }
            catch (System.ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting ScreenPosition string: " + s);
            }
            catch (System.FormatException e)
            {
                LogMessages.Exception(e, "Error parsing value in ScreenPosition string: " + s);
            }
            catch (System.OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing value in ScreenPosition string: " + s);
            }

            return false;
        }

        public static bool operator ==(ScreenPosition lhs, ScreenPosition rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ScreenPosition lhs, ScreenPosition rhs)
        {
            return !lhs.Equals(rhs);
        }

        /// <summary>
        /// Only a boxed ScreenPosition of exactly this type can match, so a ScreenSize with
        /// identical values gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(ScreenPosition))
            {
                return false;
            }
            else return Equals((ScreenPosition)obj);
        }

        /// <summary>
        /// Every field must match, the supported flags included, so two positions with equal
        /// numbers but different flags are unequal.
        /// </summary>
        public bool Equals(ScreenPosition other)
        {
            return
                _HorizontalSupported == other._HorizontalSupported &&
                _VerticalSupported == other._VerticalSupported &&
                _HorizontalMax == other._HorizontalMax &&
                _HorizontalMin == other._HorizontalMin &&
                _HorizontalCurrent == other._HorizontalCurrent &&
                _VerticalMax == other._VerticalMax &&
                _VerticalMin == other._VerticalMin &&
                _VerticalCurrent == other._VerticalCurrent;
        }
    }
}
