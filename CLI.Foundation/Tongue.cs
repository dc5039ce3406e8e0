/*
 * Holds a hot-key code with its unlocalized and localized text, fixed at construction. ToString
 * shows only the localized text.
 */
using System;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// This container holds a menu hot-key symbol, e.g. "C" for command.
    /// </summary>
    [Serializable()]
    public sealed class Tongue
    {
        public readonly string Code;
        public readonly string Description;
        public readonly string Localized;
        public Tongue(string inCode, string unLocalized, string inLocalized)
        {
            if (inCode == null || unLocalized == null || inLocalized == null)
            {
                // This builds a list of the null arguments. For example, a null inCode alone gives
                // "<inCode,>", and a null unLocalized alone gives "<,unLocalized>".
                string callerNames = "<" + (inCode == null ? "inCode" : ",") +
                    (unLocalized == null ? "unLocalized" : ",") +
                    (inLocalized == null ? "inLocalized" : "") + ">";
                LOG.Foundation.LogMessages.LogError("Null Parameters: " + callerNames);
                throw new System.ArgumentNullException(callerNames);
            }
            Code = inCode;
            Description = unLocalized;
            Localized = inLocalized;
        }

        #region IIO
        /// <summary>
        /// Because the override is sealed, display code always shows Localized.
        /// </summary>
        public sealed override string ToString()
        {
            return Localized;
        }
        #endregion
    }
}
