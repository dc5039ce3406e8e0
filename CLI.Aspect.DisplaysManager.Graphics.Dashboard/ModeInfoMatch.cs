/*
 * Pairs one candidate display mode with a match score and per-criterion match flags, and orders
 * candidates by that score. Compare ranks higher scores first, so sorting a list with an instance
 * yields the best match first, and equal scores compare as 0. The static fields hold minimum-met
 * flags and maxima shared by all instances. ResetSettings puts them back to false, zero and BPP_8,
 * so results from an earlier pass do not carry over.
 */
using System.Collections;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal class ModeInfoMatch : IComparer<ModeInfoMatch>
    {
        public const Bpp MinBpp = Bpp.BPP_16;
        public const int MinXRes = 800;
        public const int MinYRes = 600;
        public const int MinRefreshRate = 60;
        public const int BEST_MATCH = 4;
        
        /// <summary>
        /// Shared across every instance rather than kept per candidate; ResetSettings clears them.
        /// </summary>
        internal static bool ResMatchesMin = false;
        internal static bool ColorMatchesMin = false;
        internal static bool RefreshMatchesMin = false;


        internal static int MaxXRes = 0;
        internal static int MaxYRes = 0;
        internal static int MaxRefresh = 0;
        internal static Bpp MaxBpp = Bpp.BPP_8;

        internal ModeInfo modeInfo;
        internal int matchScore;
        internal bool ResMatches, RefreshMatches, RotateMatches, ColorMatches;

        internal ModeInfoMatch()
        {
            matchScore = 0;
            ResMatches = RefreshMatches = RotateMatches = ColorMatches = false; 
        }

        /// <summary>
        /// Reversed ordering: scores 3 and 1 return -1, so the score of 3 sorts first.
        /// </summary>
        public int Compare(ModeInfoMatch mimx, ModeInfoMatch mimy)
        {
            // want to sort so that the highest score is first.
                
            int ret = 0;
            if (mimx.matchScore < mimy.matchScore)
            {
                ret = 1;
            }
            else
            {
                if (mimx.matchScore > mimy.matchScore)
                {
                    ret = -1;
                }
            }
            return ret;
        }

        /// <summary>
        /// Restores exactly the starting values of the static fields, so a new pass starts as if
        /// none had run.
        /// </summary>
        internal static void ResetSettings()
        {
            ModeInfoMatch.ResMatchesMin = false;
            ModeInfoMatch.RefreshMatchesMin = false;
            ModeInfoMatch.ColorMatchesMin = false;

            ModeInfoMatch.MaxXRes = 0;
            ModeInfoMatch.MaxYRes = 0;
            ModeInfoMatch.MaxBpp = Bpp.BPP_8;
            ModeInfoMatch.MaxRefresh = 0;
        }
    }
}
