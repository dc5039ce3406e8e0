/*
 * Declares the client-side contracts and CUI, a CCAA base whose static IForm and Runtime are
 * shared process-wide and are filled in by derived classes through the protected fields. Its
 * constructor allows a single instance.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Client.Shared
    {
    public interface IClientCCAA
    {
        void Initialize_Client();
        void Initialize_Client(Panel plugInPanel_);
        void Destroy_Client();
    }

    public interface IForm
    {
        Form Form { get; }
    }

    public abstract class CUI : CCAA
        {
            /// <summary>
            /// Set by the first constructor and never cleared here, so a second CUI construction
            /// reaches ReportErrorAndThrowException.
            /// </summary>
            private static bool Initialized = false;

            protected static IForm _IForm;
            public static IForm IForm
            {
                get
                {
                    return _IForm;
                }
            }

            protected static IComponent _Runtime;
            public static IComponent Runtime
            {
                get
                {
                    return _Runtime;
                }
            }

            public CUI(string inName_)
                : base(inName_)
            {
                if (Initialized)
                {
                    Services.ReportErrorAndThrowException("CUI is already initialized");
                }
                Initialized = true;
            }
        }
    }
