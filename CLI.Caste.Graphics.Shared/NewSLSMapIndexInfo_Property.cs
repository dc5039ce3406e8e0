#region Using directives

using System;

using VELVIVEX.CLI.Foundation;

#endregion

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Holds the new SLS map index info
    /// </summary>
    [Serializable]
    public sealed class NewSLSMapIndexInfo_Property : Immutable<NewSLSMapIndexInfo, Value_NewSLSMapIndexInfo>
    {
        /// <summary>
        /// My name
        /// </summary>
        public static readonly string MyName = "NewSLSMapIndexInfo_Property";

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="hasUpdated">   True to has updated</param>
        /// <param name="currentValue"> [out] currentValue</param>
        internal NewSLSMapIndexInfo_Property(Tracking hasUpdated,
            out Secured<NewSLSMapIndexInfo, Value_NewSLSMapIndexInfo> currentValue) : base(MyName, hasUpdated, out currentValue)
        {
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="cousin">       cousin</param>
        /// <param name="currentValue"> [out] currentValue</param>
        internal NewSLSMapIndexInfo_Property(NewSLSMapIndexInfo_Property cousin,
                                      out Secured<NewSLSMapIndexInfo, Value_NewSLSMapIndexInfo> currentValue) : base(cousin, out currentValue)
        {
        }

        /// <summary>
        /// Initializes the control.
        /// </summary>
        ///
        /// <param name="old"> Property to copy</param>
        internal NewSLSMapIndexInfo_Property(NewSLSMapIndexInfo_Property old)
            : base(old)
        {
        }
    }
}
