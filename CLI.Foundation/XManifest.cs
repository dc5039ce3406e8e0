/*
 * Base for a manifest reader that exposes a major version and the component list and declares the
 * two read operations. The first call to NewXManifest loads the concrete class from a separate
 * assembly through Services.LoadAssembly, and later calls return that same instance.
 */
using System;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public abstract class XManifest
    {
        public static readonly string XML = "Manifest.XML";

        private static readonly string Manifest_Assembly_Name = "CLI.Foundation.XManifest";
        private static readonly string Dot_dll_Name = ".dll";
        private static readonly string Manifest_Class_Name = "VELVIVEX.CLI.Foundation.XManifestation";

        /// <summary>
        /// If the loaded object is not an XManifest, the as cast leaves this null, so the next call
        /// tries the load again.
        /// </summary>
        private static XManifest Manifestation = null;

        protected int MajorVersion_;
        public int MajorVersion
        {
            get { return (MajorVersion_); }
        }

        protected XComponentsBase xComponents;
        public XComponentsBase Components
        {
            get { return (xComponents); }
        }

        public abstract bool Read(string ManifestFileName);
        public abstract bool ReadManifest();

        public XManifest() { }

        public static XManifest NewXManifest()
        {
            if (Manifestation == null)
            {
                Manifestation = (Services.LoadAssembly(Manifest_Assembly_Name,
                                                       Dot_dll_Name,
                                                       Manifest_Class_Name,
                                                       true) as XManifest);
           }
            return (Manifestation);
        }
    }
}
