/*
 * Holds a match score and match flags for one ModeInfo and sorts these entries so the highest
 * matchScore comes first. Compare returns 1 when x scores lower and -1 when it scores higher. For
 * example, scores 4 and 2 give Compare(2, 4) = 1, which places 4 ahead; equal scores return 0. The
 * static Min flags and Max values are shared by every instance, and ResetSettings sets them back
 * to false, zero and Bpp._8, the same MaxBpp as its initializer.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    using System.Collections.Generic;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

    /*
        Manage the settings that is relevant to the user 
    */
    class ModeInfoMatch : IComparer<ModeInfoMatch>
    {
        // needed to get best match
        static internal bool ResMatchesMin;
        static internal bool RefreshMatchesMin;
        static internal bool ColorMatchesMin;

        // to get the maximum modes
        static internal int MaxXRes;
        static internal int MaxYRes;
        static internal Bpp MaxBpp = Bpp._8;
        static internal int MaxRefresh;
        
        internal ModeInfo modeInfo;
        internal int matchScore;
        internal bool ResMatches;
        internal bool RefreshMatches;
        internal bool RotateMatches;
        internal bool ColorMatches;

        public const int BEST_MATCH = 4;
        public const int MinXRes = 800;
        public const int MinYRes = 600;
        public const int MinRefreshRate = 60;
        public const Bpp MinBpp = Bpp._16;

        /// <summary>
        /// Starts with a zero score and every match flag false; modeInfo stays null until it is
        /// assigned.
        /// </summary>
        internal ModeInfoMatch()
        {
            matchScore = 0;
            ResMatches = false;
            RefreshMatches = false;
            RotateMatches = false;
            ColorMatches = false;
        }

        /// <summary>
        /// Uses only its two arguments and no instance state, so any instance can act as the
        /// comparer for a sort.
        /// </summary>
        public int Compare(ModeInfoMatch mimx, ModeInfoMatch mimy)
        {
            int mimResult = 0;

            if (mimx.matchScore < mimy.matchScore)
            {
                mimResult = 1;
            }
            else if (mimx.matchScore > mimy.matchScore)
            {
                mimResult = -1;
            }

            return mimResult;
        }

        internal static void ResetSettings()
        {
            ModeInfoMatch.ResMatchesMin = false;
            ModeInfoMatch.RefreshMatchesMin = false;
            ModeInfoMatch.ColorMatchesMin = false;

            ModeInfoMatch.MaxXRes = 0;
            ModeInfoMatch.MaxYRes = 0;
            ModeInfoMatch.MaxBpp = Bpp._8;
            ModeInfoMatch.MaxRefresh = 0;

        }

    }

}
