/*
 * Orders strings containing a number followed by letters by numeric value first, so "4x" sorts
 * before "16x". Ties are broken on the letter part. If either string lacks that shape, both are
 * compared as plain strings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    class sortAALevel : IComparer<String>
    {
        public int Compare(String source, String target)
        {
            // The match is unanchored, so it uses the first digits-then-letters run found anywhere
            // in the string.
            String pattern = @"([0-9]+)([a-z,A-Z]+)";
            Regex regExp = new Regex(pattern);
            Match sourceMatch = regExp.Match(source);
            Match targetMatch = regExp.Match(target);
 
            if (sourceMatch.Success && targetMatch.Success && (sourceMatch.Groups.Count == targetMatch.Groups.Count) && (3 == targetMatch.Groups.Count))
            {
                Group sourceFirstGroup = sourceMatch.Groups[1];
                Group targetFirstGourp = targetMatch.Groups[1];

                int tempSourceNum = int.Parse(sourceFirstGroup.Value);
                int tempTargetNum = int.Parse(targetFirstGourp.Value);

                // Example: "8x" against "16x" gives 8 < 16 and returns -1, whereas the string
                // comparison below would put "16x" first.
                if (tempSourceNum > tempTargetNum)
                    return 1;
                else if (tempSourceNum < tempTargetNum)
                    return -1;
                else
                {
                    // Equal numbers, as in "4x" and "4q", are ordered by their letter runs alone.
                    String sourceLastString = sourceMatch.Groups[2].Value;
                    String targetLastString = targetMatch.Groups[2].Value;
                    int result = sourceLastString.CompareTo(targetLastString);
                    return result;
                }
            }
            else
            {
                return source.CompareTo(target);
            }
        }
    }
}
