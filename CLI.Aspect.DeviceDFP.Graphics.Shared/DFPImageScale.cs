/*
 * Holds a flat panel's image-scaling state as a value struct: a scale mode plus four on/off
 * switches, with field-wise copy, equality and a text form that TryParse reads back.
 * Value_DFPImageScale wraps one such value behind a setter that runs a validation step and stores
 * a fresh copy. Text moves out through ToString and back in through TryParse as newline-separated
 * "Name = value" lines.
 */
using VELVIVEX.CLI.Foundation;
using System.Security.Permissions;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// Only these two members pass image scale validation.
    /// </summary>
    public enum DFPIMAGESCALE { ScaleFullPanelSize = 0, UseCenterTiming = 1 }
}

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    /// <summary>
    /// How a mode smaller than the panel is shown: at its own size, enlarged keeping its shape, or
    /// stretched to the full panel.
    /// </summary>
    public enum IMAGESCALE { NATIVE_SCALING = 0, MAINTAIN_ASPECT_RATIO = 1, STRECHED = 2 }

    /// <summary>
    /// The panel's scaling state: the chosen IMAGESCALE, whether scaling may be chosen at all, and
    /// the GPU scaling and aspect-ratio switches behind it.
    /// </summary>
    [System.Serializable]
    public struct DFPImageScale : System.IEquatable<DFPImageScale>
    {
        public IMAGESCALE CurrentImageScale { get; set; }
        public bool ImageScaleEnabled { get; set; }
        public bool MaintainAspectRatioEnabled { get; set; }
        public bool GPUScalingSupported { get; set; }
        public bool GPUScalingEnabled { get; set; }

        /// <summary>
        /// Chains to this() so every auto-property is assigned before CloneInfo runs, which a
        /// struct constructor needs before it can call instance members.
        /// </summary>
        public DFPImageScale(DFPImageScale other)
            : this()
        {
            CloneInfo(other);
        }

        /// <summary>
        /// Overwrites this instance's fields one by one, so the storage it is called on takes the
        /// other value.
        /// </summary>
        public void CloneInfo(DFPImageScale other)
        {
            CurrentImageScale = other.CurrentImageScale;
            ImageScaleEnabled = other.ImageScaleEnabled;
            MaintainAspectRatioEnabled = other.MaintainAspectRatioEnabled;
            GPUScalingSupported = other.GPUScalingSupported;
            GPUScalingEnabled = other.GPUScalingEnabled;
        }

        public bool Equals(DFPImageScale other)
        {
            // All five fields must match.
            return CurrentImageScale == other.CurrentImageScale && ImageScaleEnabled == other.ImageScaleEnabled
                && MaintainAspectRatioEnabled == other.MaintainAspectRatioEnabled
                && GPUScalingSupported == other.GPUScalingSupported && GPUScalingEnabled == other.GPUScalingEnabled;
        }

        public override bool Equals(object obj)
        {
            return obj is DFPImageScale && Equals((DFPImageScale)obj);
        }

        public override int GetHashCode()
        {
            // Only the scale mode feeds the hash. Equal values therefore always hash alike, while
            // values that differ only in their switches share a hash.
            return (int)CurrentImageScale;
        }

        public static bool operator ==(DFPImageScale s1, DFPImageScale s2) { return s1.Equals(s2); }
        public static bool operator !=(DFPImageScale s1, DFPImageScale s2) { return !s1.Equals(s2); }

        /// <summary>
        /// One "Name = value" line per field, the form TryParse reads back.
        /// </summary>
        public override string ToString()
        {
            // The mode is written as its number and the switches as "True" or "False", which are
            // the forms TryParse expects.
            return "CurrentImageScale = " + ((int)CurrentImageScale).ToString() +
                   "\nImageScaleEnabled = " + ImageScaleEnabled.ToString() +
                   "\nMaintainAspectRatioEnabled = " + MaintainAspectRatioEnabled.ToString() +
                   "\nGPUScalingSupported = " + GPUScalingSupported.ToString() +
                   "\nGPUScalingEnabled = " + GPUScalingEnabled.ToString();
        }

        /// <summary>
        /// Returns true even for empty text or unknown names, leaving untouched fields at their
        /// defaults. A null string is logged and returns false.
        /// </summary>
        public static bool TryParse(string s, out DFPImageScale result)
        {
            result = new DFPImageScale();
            try
            {
                // Every space is removed first, so "CurrentImageScale = 1" becomes
                // "CurrentImageScale=1" and splits into a name and a value.
                foreach (string item in s.Replace(" ", string.Empty).Split('\n'))
                {
                    string[] values = item.Split('=');
                    // Lines with no '=', or with more than one, are skipped.
                    if (values.Length != 2) continue;
                    // Only the exact text "True" sets a switch. "true" or "1" leaves it false.
                    bool on = values[1] == bool.TrueString;
                    switch (values[0])
                    {
                        // The cast does not check the range, so "7" yields an undefined IMAGESCALE
                        // value. Text such as "x" throws FormatException and is caught below.
                        case "CurrentImageScale": result.CurrentImageScale = (IMAGESCALE)int.Parse(values[1]); break;
                        case "ImageScaleEnabled": result.ImageScaleEnabled = on; break;
                        case "MaintainAspectRatioEnabled": result.MaintainAspectRatioEnabled = on; break;
                        case "GPUScalingSupported": result.GPUScalingSupported = on; break;
                        case "GPUScalingEnabled": result.GPUScalingEnabled = on; break;
                    }
                }
                // Reached for any non-null input, including one in which no line matched.
                return true;
            }
            catch (System.NullReferenceException e)
            {
                LogMessages.Exception(e, "Error in DFPImageScale - cannot parse null string");
            }
            catch (System.FormatException e)
            {
                LogMessages.Exception(e, "Error parsing value in DFPImageScale string: " + s);
            }
            catch (System.OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing value in DFPImageScale string: " + s);
            }
            // After a caught error, result keeps the fields that were parsed before the failing
            // line.
            return false;
        }
    }

    [System.Serializable]
    public struct Value_DFPImageScale : IValue<DFPImageScale>, System.IEquatable<DFPImageScale>
    {
        private DFPImageScale Value_;

        public Value_DFPImageScale(DFPImageScale value)
        {
            // The backing field must be assigned before the struct constructor can use the Value
            // property.
            Value_ = default(DFPImageScale);
            Value = value;
        }

        public DFPImageScale Value
        {
            get { return Value_; }
            // The value is stored only if TryValidating accepts it, and it is stored as a new copy
            // made by GetClone.
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }

        public override string ToString() { return Value_.ToString(); }
        public bool TryParsing(string s, out DFPImageScale result) { return DFPImageScale.TryParse(s, out result); }
        public bool Equals(DFPImageScale other) { return Value_.Equals(other); }
        public override int GetHashCode() { return Value_.GetHashCode(); }

        /// <summary>
        /// Accepts every value, so the Value setter never rejects input.
        /// </summary>
        public static bool TryValidate(DFPImageScale value) { return true; }
        public bool TryValidating(DFPImageScale value) { return TryValidate(value); }
        public DFPImageScale GetClone(DFPImageScale value) { return new DFPImageScale(value); }
    }
}
