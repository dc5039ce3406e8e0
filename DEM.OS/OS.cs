using System;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.DEM.OS
{
    public sealed class OS : DEMFoundationBase
    {
        public static IDEM Idem
        {
            get
            {
                // Lazy creation with no lock, so two threads arriving together can each build an
                // OS and load the library twice; the last assignment wins.
                if (OSPrivate == null)
                    OSPrivate = new OS();
                return (OSPrivate.Idem_);
            }
        }

        #region Private constants
        static readonly string FileName = "ATIDEMOS";
        static readonly string Dot_dll_Name = ".DLL";
        static readonly string ClassName = "VELVIVEX.DEM.OS.ATIDEMOS";
        #endregion

        static OS OSPrivate;            // the one instance
        IDEM Idem_;                     // the loaded library

        OS()
        {
            // Stays null when the library is missing or fails to load, so Idem then returns null
            // instead of throwing.
            Idem_ = null;

            try
            {
                Object X = Services.LoadAssembly(FileName, Dot_dll_Name, ClassName, true);

                if (X != null)
                    Idem_ = X as IDEM;
            }
            catch (System.IO.FileNotFoundException) {/* not expected */}
            catch (System.IO.FileLoadException) {/* not expected */}
            catch (System.ApplicationException) {/* not expected */}
        }

        public static IDEMI GetIDEMI(string demInterfaceName)
        {
            IDEMI T = null;

            try
            {
                IDEM S = Idem;            // get Idem assembly

                // A null Idem means no library, so the result stays null.
                if (S != null)
                    // ask Idem for requested interface
                    T = S.GetIDEMI(demInterfaceName);
            }
            catch (RecoverableDEMException)
            {
                /* do not care about exception thrown when Idem assembly is null */
            }

            return T;
        }

        protected override void UnloadMe()
        {
            // Clearing the shared instance makes the next Idem access construct and load again.
            OSPrivate = null;           // gets rid of the mother of all singletons
        }
    }
}
