/*
 * Holds an LCD image-scale setting as a value type: the IMAGESCALE mode plus two GPU down-scaling
 * flags. ToString writes the three fields as "name = value" lines and TryParse reads that same
 * text back, so the two form a round trip that Value_LCDImageScale uses for parsing. Equality
 * compares all three fields, and the == and != operators route through it.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
    [Serializable]
    [CLSCompliant(true)]
    public struct LCDImageScale : IEquatable<LCDImageScale>
    {
        public IMAGESCALE CurrentImageScale { get; set; }
        public bool GPUDownScalingSupported { get; set; }
        public bool GPUDownScalingEnabled { get; set; }

        /// <summary>
        /// The parameters have the same names as the properties, so "this." is needed to assign the
        /// properties and not the parameters.
        /// </summary>
        public LCDImageScale(IMAGESCALE currentImageScale, bool GPUDownScalingSupported, bool GPUDownScalingEnabled)
            : this()
        {
            CurrentImageScale = currentImageScale;
            this.GPUDownScalingSupported = GPUDownScalingSupported;
            this.GPUDownScalingEnabled = GPUDownScalingEnabled;
        }

        /// <summary>
        /// Copy constructor; Value_LCDImageScale.GetClone uses it to store its own copy of an
        /// assigned value.
        /// </summary>
        public LCDImageScale(LCDImageScale LCDImageScale)
            : this()
        {
            CurrentImageScale = LCDImageScale.CurrentImageScale;
            GPUDownScalingSupported = LCDImageScale.GPUDownScalingSupported;
            GPUDownScalingEnabled = LCDImageScale.GPUDownScalingEnabled;
        }

        /// <summary>
        /// Overwrites this instance in place with the other's three fields. Because this is a
        /// struct, calling it on a copy, such as a value read from a property, changes only that
        /// copy.
        /// </summary>
        public void CloneInfo(LCDImageScale LCDImageScale)
        {
            CurrentImageScale = LCDImageScale.CurrentImageScale;
            GPUDownScalingSupported = LCDImageScale.GPUDownScalingSupported;
            GPUDownScalingEnabled = LCDImageScale.GPUDownScalingEnabled;
        }


        public override bool Equals(object obj)
        {
            // The exact type check makes null, or a boxed value of any other type, unequal.
            if (obj == null || obj.GetType() != typeof(LCDImageScale))
                return false;
            return Equals((LCDImageScale)obj);
        }

        public override int GetHashCode()
        {
            // Delegates to the ValueType default and does not combine the three properties itself.
            return base.GetHashCode();
        }

        public override string ToString()
        {
            // The enum is written as its integer and each bool as bool.TrueString or
            // bool.FalseString, which are the forms TryParse expects.
            return "CurrentImageScale = " + ((int)CurrentImageScale) + "\n" +
                   "GPUDownScalingSupported = " + (GPUDownScalingSupported ? bool.TrueString : bool.FalseString) + "\n" +
                   "GPUDownScalingEnabled = " + (GPUDownScalingEnabled ? bool.TrueString : bool.FalseString);
        }

        /// <summary>
        /// Reads only the argument and never this instance. It returns true even when no line
        /// matched, leaving those fields at their defaults; for example, an empty string gives one
        /// empty component, which is skipped, so the result is default and the return is true.
        /// </summary>
        public bool TryParse(string s, out LCDImageScale result)
        {
            result = new LCDImageScale();
            try
            {
                // Every space is removed before splitting, so "CurrentImageScale = 3" becomes
                // "CurrentImageScale=3". If a name appears twice, its last line wins.
                string[] components = s.Replace(" ", string.Empty).Split(new[] { '\n' });
                foreach (string component in components)
                {
                    string[] nameValue = component.Split(new[] { '=' });
                    if (nameValue.Length == 2) // must have name=value
                    {
                        switch (nameValue[0])
                        {
                            case "CurrentImageScale":
                                // The integer is cast without checking that it names a defined
                                // IMAGESCALE member. A non-numeric value throws FormatException
                                // and one outside the Int32 range throws OverflowException; both
                                // are caught below.
                                result.CurrentImageScale = (IMAGESCALE)Int32.Parse(nameValue[1]);
                                break;
                            case "GPUDownScalingSupported":
                                // The match is exact and case-sensitive, so "True" sets the flag
                                // while "true" or any other text clears it.
                                result.GPUDownScalingSupported = nameValue[1] == bool.TrueString ? true : false;
                                break;
                            case "GPUDownScalingEnabled":
                                result.GPUDownScalingEnabled = nameValue[1] == bool.TrueString ? true : false;
                                break;
                        }
                    }
                }

                return true;
            }
            catch (NullReferenceException nullRefEx)
            {
                // A null s throws at s.Replace and lands here, returning false with result left at
                // the default assigned at the start.
                LogMessages.Exception(nullRefEx, "Error in LCDImageScale - cannot parse null string");
            }
            catch (ArgumentException argEx)
            {
                LogMessages.Exception(argEx, "Error splitting LCDImageScale string: " + s);
            }
            catch (FormatException fmtEx)
            {
                LogMessages.Exception(fmtEx, "Error parsing Int in LCDImageScale string: " + s);
            }
            catch (OverflowException ofEx)
            {
                LogMessages.Exception(ofEx, "Error parsing Int in LCDImageScale string: " + s);
            }

            return false;
        }

        public static bool operator ==(LCDImageScale lis1, LCDImageScale lis2)
        {
            return lis1.Equals(lis2);
        }

        public static bool operator !=(LCDImageScale lis1, LCDImageScale lis2)
        {
            return (!lis1.Equals(lis2));
        }

        public bool Equals(LCDImageScale other)
        {
            // This field-by-field comparison backs both Equals(object) and the two operators.
            return 
                CurrentImageScale == other.CurrentImageScale && 
                GPUDownScalingSupported == other.GPUDownScalingSupported &&
                GPUDownScalingEnabled == other.GPUDownScalingEnabled;
        }
    }
}
