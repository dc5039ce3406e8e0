using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.LOCALIZATION.Foundation.Private
{
    /// <summary>
    /// Puts the program's windows into the user's language. The one implementation,
    /// VELVIVEX.LOCALIZATION.Foundation.Implementation.LocalizationImplementation, is loaded by name on first use.
    /// </summary>
    public abstract class Localization
    {
        private static readonly string Implementation_Assembly_Name = "LOCALIZATION.Foundation.Implementation";
        private static readonly string Dot_dll_Name = ".dll";
        private static readonly string Implementation_Class_Name = "VELVIVEX.LOCALIZATION.Foundation.Implementation.LocalizationImplementation";

        private static Localization Instance_;
        private static readonly object InstanceLock_ = new object();

        private static Localization Instance
        {
            get
            {
                lock (InstanceLock_)
                {
                    if (Instance_ == null)
                    {
                        Instance_ = (Localization)Services.LoadAssembly(Implementation_Assembly_Name, Dot_dll_Name, Implementation_Class_Name, true);
                    }
                    return Instance_;
                }
            }
        }

        /// <summary>
        /// Gives obj and its child controls the texts of the user's language; windows call it after
        /// InitializeComponent has set their built-in texts.
        /// </summary>
        public static void Localize(Control obj)
        {
            Instance.LocalizeImp(obj);
        }

        /// <summary>
        /// The text of a resource key of obj's type ("lblstrMHz.Text") in the user's language.
        /// </summary>
        public static string GetLocalizedString(Control obj, string key)
        {
            return Instance.GetLocalizedStringImpl(obj, key);
        }

        /// <summary>
        /// All texts of obj's type in the user's language, read by key.
        /// </summary>
        public static ILocalizedStrings GetLocalizedStrings(Control obj)
        {
            return Instance.GetLocalizedStringsImpl(obj);
        }

        protected abstract void LocalizeImp(Control obj);

        protected abstract string GetLocalizedStringImpl(Control obj, string key);

        protected abstract ILocalizedStrings GetLocalizedStringsImpl(Control obj);
    }
}
