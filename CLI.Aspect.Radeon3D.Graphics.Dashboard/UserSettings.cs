namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// Data Structure for All User Cached Values
    /// </summary>
    internal struct UserSettings
    {
       
        /// <summary>
        /// Being a struct, every field starts at zero and assignment copies all values.
        /// </summary>
        internal int afSamples;
       
        internal int stdSample;
        internal int aaSamples;
        internal int aiSettings;
        internal int taaSettings;
        internal int aaaSettings;
        internal int tessellationSamples;
    }
}
