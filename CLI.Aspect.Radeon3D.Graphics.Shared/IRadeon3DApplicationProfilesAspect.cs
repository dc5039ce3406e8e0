/*
 * Sets out what an aspect offers for 3D application profiles: setting them up, listing the
 * built-in applications, checking for a built-in profile, and creating, updating, deleting or
 * loading a profile by full path.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    public interface IRadeon3DApplicationProfilesAspect : IAspect, ICCAAFP, IMBRO, ICCAA
    {
        void Init3DApplicationProfiles();

        List<BuiltIn3DApplication> GetBuiltIn3DApplications();

        bool BuiltInProfileExists(string applicationName, string applicationPath, string applicationVersion);


        void Create3DApplicationProfile(string FullPath);

        /// <summary>
        /// Unlike Create3DApplicationProfile, this takes the profile settings from a two-level
        /// string table that the caller passes in, not just a path.
        /// </summary>
        void Create3DApplicationProfileFromTable(string FullPath, Dictionary<string, Dictionary<string, string>> ProfileSettings);

        void Update3DApplicationProfile(string FullPath);

        void Update3DApplicationProfileFromTable(string FullPath, Dictionary<string, Dictionary<string, string>> ProfileSettings);

        void Delete3DApplicationProfile(string FullPath);

        void Load3DApplicationProfile(string FullPath);

        Dictionary<string, string> UpdateAASettings(int AALevel, bool useEQAA);

    }
}
