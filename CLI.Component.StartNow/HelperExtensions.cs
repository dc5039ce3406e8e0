using System;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Component.StartNow
{
    static class HelperExtensions
    {
        /// <summary>
        /// Bounds values within, inclusively, a minimum and maximum value.
        /// </summary>
        /// <typeparam name="T">IComparable type</typeparam>
        /// <param name="val">Value to check</param>
        /// <param name="min">Minimum value constraint</param>
        /// <param name="max">Maximum value constraint</param>
        /// <returns>Value within constraints</returns>
        public static T Clamp<T>(this T val, T min, T max)
            where T : IComparable<T>
        {
            // Bounds count as inside, so they come back unchanged. Examples: 5.Clamp(0, 3) gives
            // 3, -1.Clamp(0, 3) gives 0, and 3.Clamp(0, 3) gives 3.
            if (val.CompareTo(min) >= 0) { if (val.CompareTo(max) <= 0) return val; else return max; }
            else return min;
        }
    }
}
