/*
 * Holds the same per-axis supported flag and maximum, minimum and current values as
 * ScreenPosition, but as a separate mutable value type with its own text format. ToString writes
 * abbreviated keys such as "HorMax" and "VerCurrent", and TryParse matches exactly those keys.
 * Both must be changed together: a key renamed on one side only is skipped on read, its field
 * stays at its default, and true is still returned. Equals compares all eight fields, and == and
 * != delegate to it.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
    [Serializable]
    public struct ScreenSize : IEquatable<ScreenSize>
    {
        private bool _HorizontalSupported;
        private bool _VerticalSupported;
        private int _HorizontalMax;
        private int _HorizontalMin;
        private int _HorizontalCurrent;
        private int _VerticalMax;
        private int _VerticalMin;
        private int _VerticalCurrent;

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
        /// Arguments go in max, min, current order for each axis; all six are int, so swapped max
        /// and min arguments compile and are stored unchecked.
        /// </summary>
        public ScreenSize(bool horizontalSupported, bool verticalSupported, int horizontalMax, int horizontalMin, int horizontalCurrent, int verticalMax, int verticalMin, int verticalCurrent)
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
        /// Copies all eight fields from source, which is already a copy because the struct is
        /// passed by value.
        /// </summary>
        public ScreenSize(ScreenSize source)
        {
            this._HorizontalSupported = source._HorizontalSupported;
            this._VerticalSupported = source._VerticalSupported;
            this._HorizontalCurrent = source._HorizontalCurrent;
            this._HorizontalMax = source._HorizontalMax;
            this._HorizontalMin = source._HorizontalMin;
            this._VerticalCurrent = source._VerticalCurrent;
            this._VerticalMax = source._VerticalMax;
            this._VerticalMin = source._VerticalMin;
        }

        /// <summary>
        /// Overwrites all eight fields; on a struct returned by a property or held in a readonly
        /// field this changes only a temporary copy.
        /// </summary>
        public void CloneInfo(ScreenSize screenSize)
        {
            this._HorizontalSupported = screenSize._HorizontalSupported;
            this._VerticalSupported = screenSize._VerticalSupported;
            this._HorizontalCurrent = screenSize._HorizontalCurrent;
            this._HorizontalMax =  screenSize._HorizontalMax;
            this._HorizontalMin = screenSize._HorizontalMin;
            this._VerticalCurrent =  screenSize._VerticalCurrent;
            this._VerticalMax =  screenSize._VerticalMax;
            this._VerticalMin = screenSize._VerticalMin;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The keys are shorter than the property names, and TryParse's case labels use the same
        /// short forms. Every line except the last ends with '\n', the separator TryParse splits
        /// on.
        /// </summary>
        public override string ToString()
        {
            return
                string.Concat
                (
                    "HorSupported = ", (_HorizontalSupported ? true.ToString() : false.ToString()), "\n",
                    "VerSupported = ", (_VerticalSupported ? true.ToString() : false.ToString()), "\n",
                    "HorMax = ", _HorizontalMax.ToString(), "\n",
                    "HorMin = ", _HorizontalMin.ToString(), "\n",
                    "HorCurrent = ", _HorizontalCurrent.ToString(), "\n",
                    "VerMax = ", _VerticalMax.ToString(), "\n",
                    "VerMin = ", _VerticalMin.ToString(), "\n",
                    "VerCurrent = ", _VerticalCurrent.ToString()
                );
        }

        /// <summary>
        /// Instance method that ignores its receiver. result starts as default(ScreenSize), so
        /// missing keys leave false or 0 and an empty string returns true. A null s throws
        /// NullReferenceException from Replace, which is outside the caught types.
        /// </summary>
        public bool TryParse(string s, out ScreenSize result)
        {
            result = new ScreenSize();

            try
            {
                // Stripping all spaces turns "HorMax = 100" into "HorMax=100", which splits into
                // exactly a key and a value.
                string[] strs = s.Replace(" ", string.Empty).Split('\n');
                foreach (string str in strs)
                {
                    string[] curr = str.Split('=');

                    // Lines not of the form key=value are ignored, and so are unknown keys, full
                    // property names such as "HorizontalMax" included.
                    if (curr.Length == 2)
                    {
                        switch (curr[0])
                        {
                            case "HorSupported":
                                // Only "True" exactly gives true; any other text gives false
                                // without an error.
                                result.HorizontalSupported = (curr[1] == true.ToString()) ? true : false;
                                break;
                            case "VerSupported":
                                result.VerticalSupported = (curr[1] == true.ToString()) ? true : false;
                                break;
                            case "HorMax":
                                // "HorMax=99999999999" exceeds the int range and throws
                                // OverflowException, which is caught below; fields already set
                                // stay in result while false is returned.
                                result.HorizontalMax = int.Parse(curr[1]);
                                break;
                            case "HorMin":
                                result.HorizontalMin = int.Parse(curr[1]);
                                break;
                            case "HorCurrent":
                                result.HorizontalCurrent = int.Parse(curr[1]);
                                break;
                            case "VerMax":
                                result.VerticalMax = int.Parse(curr[1]);
                                break;
                            case "VerMin":
                                result.VerticalMin = int.Parse(curr[1]);
                                break;
                            case "VerCurrent":
                                result.VerticalCurrent = int.Parse(curr[1]);
                                break;
                        }
                    }
                }

                return true;
            }
            catch (System.ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting ScreenSize string: " + s);
            }
            catch (System.FormatException e)
            {
                LogMessages.Exception(e, "Error parsing value in ScreenSize string: " + s);
            }
            catch (System.OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing value in ScreenSize string: " + s);
            }

            return false;
        }

        public static bool operator ==(ScreenSize lhs, ScreenSize rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ScreenSize lhs, ScreenSize rhs)
        {
            return !lhs.Equals(rhs);
        }

        /// <summary>
        /// Only a boxed ScreenSize of exactly this type can match; null and other types give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(ScreenSize))
            {
                return false;
            }
            else return Equals((ScreenSize)obj);
        }

        /// <summary>
        /// All eight fields must match, the supported flags included.
        /// </summary>
        public bool Equals(ScreenSize other)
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
