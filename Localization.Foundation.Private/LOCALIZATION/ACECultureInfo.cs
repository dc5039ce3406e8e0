using System;
using System.Globalization;

namespace VELVIVEX.LOCALIZATION.Foundation.Private
{
    /// <summary>
    /// A UI culture that names the culture whose texts file the program reads (TextsCultureName), which may
    /// differ from its own name.
    /// </summary>
    [Serializable]
    public class ACECultureInfo : CultureInfo
    {
        private readonly string TextsCultureName_;

        public ACECultureInfo(string name, string textsCultureName)
            : base(name)
        {
            TextsCultureName_ = textsCultureName;
        }

        public string TextsCultureName
        {
            get { return TextsCultureName_; }
        }
    }
}
