/*
 * Holds one image scaling setting as a value type: the chosen scaling mode plus two flags, whether
 * scaling is enabled and whether the aspect ratio is kept. ToString writes the three fields as
 * newline-separated name = value lines, and TryParse reads that text back. The == and != operators
 * go through the field-by-field Equals. Because this is a struct, assignments and parameters copy
 * it, so CloneInfo changes only the variable it is called on.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    /// <summary>
    /// Image Scaling setting list
    /// </summary>
    [Serializable]
    public struct ImageScale : IEquatable<ImageScale>
    {
        private IMAGESCALING _CurrentImageScale;
        public IMAGESCALING CurrentImageScale
        {
            get { return _CurrentImageScale; }
            set { _CurrentImageScale = value; }
        }

        private Boolean _ImageScaleEnabled;
        public Boolean ImageScaleEnabled
        {
            get { return _ImageScaleEnabled; }
            set { _ImageScaleEnabled = value; }
        }

        private Boolean _MaintainAspectRatioEnabled;
        public Boolean MaintainAspectRatioEnabled
        {
            get { return _MaintainAspectRatioEnabled; }
            set { _MaintainAspectRatioEnabled = value; }
        }

        public ImageScale(
           IMAGESCALING currentImageScale,
            Boolean imageScaleEnabled,
            Boolean maintainAspectRatioEnabled)
        {
            _CurrentImageScale = currentImageScale;
            _ImageScaleEnabled = imageScaleEnabled;
            _MaintainAspectRatioEnabled = maintainAspectRatioEnabled;
        }

        public ImageScale(
           ImageScale ImageScale)
        {
            _CurrentImageScale = ImageScale._CurrentImageScale;
            _ImageScaleEnabled = ImageScale._ImageScaleEnabled;
            _MaintainAspectRatioEnabled = ImageScale._MaintainAspectRatioEnabled;
        }

        /// <summary>
        /// Overwrites this struct's fields from the argument; if it is called on a copy, such as a
        /// value returned by a property getter, the change is lost with that copy.
        /// </summary>
        public void CloneInfo(
            ImageScale ImageScale)
        {
            _CurrentImageScale = ImageScale._CurrentImageScale;
            _ImageScaleEnabled = ImageScale._ImageScaleEnabled;
            _MaintainAspectRatioEnabled = ImageScale._MaintainAspectRatioEnabled;
        }

        /// <summary>
        /// The exact ImageScale type is required, so a boxed value of any other type compares
        /// unequal, even if it has the same fields.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Make sure the types match.
            if (obj == null || obj.GetType() != typeof(ImageScale))
            {
                return false;
            }

            return Equals((ImageScale)obj);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override String ToString()
        {
            // The mode is written as its integer value and the flags as Boolean.TrueString or
            // FalseString, the forms TryParse expects; for example, mode 2 gives a first line
            // reading CurrentImageScale = 2.
            return
                "CurrentImageScale = " + ((Int32)(_CurrentImageScale)).ToString() + "\n" +
                "ImageScaleEnabled = " + (_ImageScaleEnabled ? Boolean.TrueString : Boolean.FalseString) + "\n" +
                "MaintainAspectRatioEnabled = " + (_MaintainAspectRatioEnabled ? Boolean.TrueString : Boolean.FalseString);
        }

        /// <summary>
        /// Reads nothing from the instance it is called on. The result starts from default values,
        /// and each recognized line overwrites one field. Lines without exactly one '=' and unknown
        /// names are skipped, so an empty string returns true with all fields at their defaults.
        /// </summary>
        public Boolean TryParse(
            String s,
            out ImageScale result)
        {
            result = new ImageScale();

            try
            {
                // Remove the white space and split on the new lines
                foreach (String str in s.Replace(" ", String.Empty).Split('\n'))
                {
                    // Remove the white space and split at the '='
                    String[] components = str.Replace(" ", String.Empty).Split('=');

                    if (components.Length == 2)
                    {
                        switch (components[0])
                        {
                            case "CurrentImageScale":
                                // Int32.Parse throws FormatException or OverflowException for text
                                // that is not an in-range integer; the cast to IMAGESCALING does
                                // not check that the number names a defined member.
                                result.CurrentImageScale = (IMAGESCALING)Int32.Parse(components[1]);
                                break;

                            case "ImageScaleEnabled":
                                // The match is exact and case-sensitive, so only True sets the
                                // flag; true, 1 or any other text leaves it false.
                                result.ImageScaleEnabled = (components[1] == Boolean.TrueString ? true : false);
                                break;

                            case "MaintainAspectRatioEnabled":
                                result.MaintainAspectRatioEnabled = (components[1] == Boolean.TrueString ? true : false);
                                break;
                            default:
                                break;
                        }
                    }
                }
                return true;
            }
            catch (NullReferenceException E)
            {
                // A null s makes Replace throw, which lands here; every caught exception is logged
                // and the method returns false.
                LOG.Foundation.LogMessages.Exception(E, "Error in ImageScale - cannot parse null string");
            }
            catch (ArgumentException E)
            {
                LOG.Foundation.LogMessages.Exception(E, "Error splitting ImageScale string: " + s);
            }
            catch (FormatException E)
            {
                LOG.Foundation.LogMessages.Exception(E, "Error parsing Int in ImageScale string: " + s);
            }
            catch (OverflowException E)
            {
                LOG.Foundation.LogMessages.Exception(E, "Error parsing Int in ImageScale string: " + s);
            }
            return false;
        }

        public static Boolean operator ==(ImageScale dis1, ImageScale dis2)
        {
            return dis1.Equals(dis2);
        }

        public static Boolean operator !=(ImageScale dis1, ImageScale dis2)
        {
            return !dis1.Equals(dis2);
        }

        [SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "Overrides this internally")]
        public bool Equals(ImageScale other)
        {
            return
                (_ImageScaleEnabled == other._ImageScaleEnabled) &&
                (_CurrentImageScale == other._CurrentImageScale) &&
                (_MaintainAspectRatioEnabled == other._MaintainAspectRatioEnabled);
        }
    }
}
