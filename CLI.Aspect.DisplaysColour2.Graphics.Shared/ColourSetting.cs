/*
 * Holds gamma, brightness and contrast for each of red, green and blue as nine floats, and
 * converts them to and from text. ToString writes "Name:value;" pairs in a fixed order. TryParse
 * reads that form back by splitting on ';' and then ':' through Parse, which fills the static
 * MultiProperties buffer via UpdateMultiProperties and drops empty pieces. Fields are matched by
 * position, not by label.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public struct ColourSetting
    {
        public float Gamma_Red;
        public float Gamma_Green;
        public float Gamma_Blue;
        public float Brightness_Red;
        public float Brightness_Green;
        public float Brightness_Blue;
        public float Contrast_Red;
        public float Contrast_Green;
        public float Contrast_Blue;

        /// <summary>
        /// TryParse accepts a string only when it splits into exactly this many non-empty pieces.
        /// </summary>
        public static readonly int FeaturesCount = 9;
        /// <summary>
        /// Static buffer shared by every call: UpdateMultiProperties fills it and Parse reads it
        /// straight after.
        /// </summary>
        private static string[] MultiProperties;

        public ColourSetting(ColourSetting input)
        {
            Gamma_Red = input.Gamma_Red;
            Gamma_Green = input.Gamma_Green;
            Gamma_Blue = input.Gamma_Blue;
            Brightness_Red = input.Brightness_Red;
            Brightness_Green = input.Brightness_Green;
            Brightness_Blue = input.Brightness_Blue;
            Contrast_Red = input.Contrast_Red;
            Contrast_Green = input.Contrast_Green;
            Contrast_Blue = input.Contrast_Blue;
        }

        public override bool Equals(object obj)
        {
            bool result = false;
            // The exact type test means only a boxed ColourSetting can compare equal; any other
            // type gives false.
            if (obj != null && this.GetType() == obj.GetType())
            {
                ColourSetting instance = (ColourSetting)obj;
                result = Equals(instance);
            }
            return result;
        }

        public bool Equals(ColourSetting colourSetting)
        {
            // Exact float comparison: values that print alike but differ in a low bit are unequal.
            return (Gamma_Red == colourSetting.Gamma_Red &&
                    Gamma_Green == colourSetting.Gamma_Green &&
                    Gamma_Blue == colourSetting.Gamma_Blue &&
                    Brightness_Red == colourSetting.Brightness_Red &&
                    Brightness_Green == colourSetting.Brightness_Green &&
                    Brightness_Blue == colourSetting.Brightness_Blue &&
                    Contrast_Red == colourSetting.Contrast_Red &&
                    Contrast_Green == colourSetting.Contrast_Green &&
                    Contrast_Blue == colourSetting.Contrast_Blue);
        }

        public void CopyFrom(ColourSetting colourSetting)
        {
            Gamma_Red = colourSetting.Gamma_Red;
            Gamma_Green = colourSetting.Gamma_Green;
            Gamma_Blue = colourSetting.Gamma_Blue;
            Brightness_Red = colourSetting.Brightness_Red;
            Brightness_Green = colourSetting.Brightness_Green;
            Brightness_Blue = colourSetting.Brightness_Blue;
            Contrast_Red = colourSetting.Contrast_Red;
            Contrast_Green = colourSetting.Contrast_Green;
            Contrast_Blue = colourSetting.Contrast_Blue;
        }

        public override string ToString()
        {
            // Each field is written with the current culture, and float.Parse in
            // writeProfileDataProperty reads with the current culture, so the text round-trips
            // when the same culture writes and reads it.
            string stringValue = "";
            stringValue = stringValue + "Gamma_Red:" + Gamma_Red.ToString() + ";";
            stringValue = stringValue + "Gamma_Green:" + Gamma_Green.ToString() + ";";
            stringValue = stringValue + "Gamma_Blue:" + Gamma_Blue.ToString() + ";";
            stringValue = stringValue + "Brightness_Red:" + Brightness_Red.ToString() + ";";
            stringValue = stringValue + "Brightness_Green:" + Brightness_Green.ToString() + ";";
            stringValue = stringValue + "Brightness_Blue:" + Brightness_Blue.ToString() + ";";
            stringValue = stringValue + "Contrast_Red:" + Contrast_Red.ToString() + ";";
            stringValue = stringValue + "Contrast_Green:" + Contrast_Green.ToString() + ";";
            stringValue = stringValue + "Contrast_Blue:" + Contrast_Blue.ToString() + ";";
            return stringValue;
        }

        public static bool TryParse(string s, out ColourSetting result)
        {
            // Starts from all zeros; on a false return the out value may still hold fields read
            // before an exception.
            result = new ColourSetting();
            try
            {
                // A null s throws inside the split and lands in the catch, giving false. The
                // trailing ';' from ToString leaves an empty last piece, which Parse drops, so
                // nine pieces remain.
                List<string> featureList = Parse(";", s);
                if (FeaturesCount == featureList.Count)
                {
                    // Labels are ignored: position 0 becomes Gamma_Red whatever name precedes its
                    // ':'.
                    result.Gamma_Red = writeProfileDataProperty(0, featureList);
                    result.Gamma_Green = writeProfileDataProperty(1, featureList);
                    result.Gamma_Blue = writeProfileDataProperty(2, featureList);
                    result.Brightness_Red = writeProfileDataProperty(3, featureList);
                    result.Brightness_Green = writeProfileDataProperty(4, featureList);
                    result.Brightness_Blue = writeProfileDataProperty(5, featureList);
                    result.Contrast_Red = writeProfileDataProperty(6, featureList);
                    result.Contrast_Green = writeProfileDataProperty(7, featureList);
                    result.Contrast_Blue = writeProfileDataProperty(8, featureList);
                }
                return FeaturesCount == featureList.Count;
            }
            catch { }
            return false;
        }

        public override int GetHashCode()
        {
            // Equal settings give equal products, so the hash agrees with Equals. Any field of
            // zero makes the hash 0, and the cast truncates, e.g. a product of 2.7 gives 2.
            return (int)(Gamma_Red * Gamma_Green * Gamma_Blue * Brightness_Red * Brightness_Green * Brightness_Blue * Contrast_Red * Contrast_Green * Contrast_Blue);
        }

        private static float writeProfileDataProperty(int position, List<string> featureList)
        {
            float result = 0;
            // A piece without exactly two non-empty parts, like "Gamma_Red" or "a:b:c", yields 0
            // instead of failing.
            List<string> parameterList = Parse(":", featureList[position]);
            if (parameterList.Count == 2)
            {
                result = float.Parse(parameterList[1]);
            }
            return result;
        }

        private static List<string> Parse(string symbol, string aspectLongName)
        {
            List<string> featureList = new List<string>();
            // Any other separator returns an empty list, which TryParse then rejects by its count.
            if (";" == symbol || ":" == symbol || "," == symbol)
            {
                UpdateMultiProperties(symbol, aspectLongName);
                for (int index = 0; index < MultiProperties.Length; index++)
                {

                    // Empty pieces, e.g. from ";;" or a trailing separator, are skipped.
                    if (!MultiProperties[index].Equals(string.Empty))
                    {
                        featureList.Add(MultiProperties[index]);
                    }
                }
            }
            return featureList;
        }

        private static void UpdateMultiProperties(string parseString, string aspectLongName)
        {
            char[] breaker = parseString.ToCharArray();
            // Splits with a growing count limit until the limit exceeds the number of pieces, so
            // the last stored split is the full one. For "a;b", counts 0, 1 and 2 give lengths 0,
            // 1 and 2; count 3 still gives 2 and the loop stops.
            for (int index = 0; ; index++)
            {
                MultiProperties = aspectLongName.Split(breaker, index);
                if (index > MultiProperties.Length) break;
            }
        }
    }
}
