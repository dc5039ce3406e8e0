using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the CrossDisplay page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class CrossDisplay
    {
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(CrossDisplay), key);

        public static string lblHotkey_Toggle_CrossDisplay_Mode => S();
        public static string XGPKeyWord => S();
    }
}
