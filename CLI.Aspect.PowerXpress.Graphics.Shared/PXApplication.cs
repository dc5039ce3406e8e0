using System;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    /// <summary>
    /// One application of a PowerXpress application list: its name, path, version and the GPU
    /// configuration chosen for it. It is written as "name|path|version|gpuConfig" ('|' stands in no
    /// Windows path), so PXApplicationList's '=' and ';' never occur in it.
    /// </summary>
    [Serializable]
    public struct PXApplication
    {
        private const char fieldSeperator = '|';

        public string ApplicationName;
        public string ApplicationPath;
        public string Version;
        public int GPUConfig;

        public PXApplication(PXApplication input)
        {
            ApplicationName = input.ApplicationName;
            ApplicationPath = input.ApplicationPath;
            Version = input.Version;
            GPUConfig = input.GPUConfig;
        }

        /// <summary>
        /// Takes every field of input.
        /// </summary>
        public bool CloneInfo(PXApplication input)
        {
            this = new PXApplication(input);
            return true;
        }

        public override string ToString()
        {
            return string.Join(fieldSeperator.ToString(), ApplicationName, ApplicationPath, Version, GPUConfig.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Reads what ToString wrote: four fields, the last a whole number.
        /// </summary>
        public static bool TryParse(string s, out PXApplication result)
        {
            result = new PXApplication();
            string[] fields = (s ?? string.Empty).Split(fieldSeperator);
            int gpuConfig;
            if (fields.Length != 4 || !int.TryParse(fields[3], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out gpuConfig))
            {
                return false;
            }
            result.ApplicationName = fields[0];
            result.ApplicationPath = fields[1];
            result.Version = fields[2];
            result.GPUConfig = gpuConfig;
            return true;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PXApplication))
            {
                return false;
            }
            PXApplication other = (PXApplication)obj;
            return ApplicationName == other.ApplicationName && ApplicationPath == other.ApplicationPath && Version == other.Version && GPUConfig == other.GPUConfig;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
