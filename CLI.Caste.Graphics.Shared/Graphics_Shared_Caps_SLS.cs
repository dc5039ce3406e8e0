/*
 * Declares three sealed, serializable property types that specialize the Immutable base for lists
 * of grid mix-mode caps, image mix-mode enum values and display ID infos, each paired with its own
 * value type. None adds members of its own; each only forwards three internal constructors to the
 * base, so all behaviour comes from Immutable. Being internal, these constructors can be called
 * only from within the same assembly.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// This class is for providing the caps of the specific pipeline.
    /// </summary>
    [Serializable]
    public sealed class SLSGridMixModeTypeCapsListImmutable_Property : Immutable<List<SLSGridMixModeTypeCaps>, Value_SLSGridMixModeTypeCapsList>
    {
        /// <summary>
        /// Passes the name and the Tracking object to the base; the caller receives through
        /// currentValue whatever Secured handle the base assigns.
        /// </summary>
        internal SLSGridMixModeTypeCapsListImmutable_Property(string name, Tracking hasUpdated, out Secured<List<SLSGridMixModeTypeCaps>, Value_SLSGridMixModeTypeCapsList> currentValue) : base(name, hasUpdated, out currentValue) { }
        /// <summary>
        /// Builds from another instance of the same type and, like the named form, hands a Secured
        /// handle back out.
        /// </summary>
        internal SLSGridMixModeTypeCapsListImmutable_Property(SLSGridMixModeTypeCapsListImmutable_Property cousin, out Secured<List<SLSGridMixModeTypeCaps>, Value_SLSGridMixModeTypeCapsList> currentValue) : base(cousin, out currentValue) { }
        /// <summary>
        /// Takes only the old instance and, unlike the other two forms, returns no Secured handle.
        /// </summary>
        internal SLSGridMixModeTypeCapsListImmutable_Property(SLSGridMixModeTypeCapsListImmutable_Property old) : base(old) { }
    }

    /// <summary>
    /// This class is for providing the caps of the specific pipeline.
    /// </summary>
    [Serializable]
    public sealed class SLSMixModeTypeCapsListImmutable_Property : Immutable<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> 
    {
        /// <summary>
        /// Uses the same three constructor forms as above, but the element type is the enum
        /// SLSImageMixModeTypeEnum itself rather than a caps type.
        /// </summary>
        internal SLSMixModeTypeCapsListImmutable_Property(string name, Tracking hasUpdated, out Secured<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> currentValue) : base(name, hasUpdated, out currentValue) { }
        internal SLSMixModeTypeCapsListImmutable_Property(SLSMixModeTypeCapsListImmutable_Property cousin, out Secured<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> currentValue) : base(cousin, out currentValue) { }
        internal SLSMixModeTypeCapsListImmutable_Property(SLSMixModeTypeCapsListImmutable_Property old) : base(old) { }
    }

    /// <summary>
    /// Follows the same three-constructor pattern over DisplayIDInfo lists.
    /// </summary>
    [Serializable]
    public sealed class DisplayIDInfoListImmutable_Property : Immutable<List<DisplayIDInfo>, Value_DisplayIDInfoList>
    {
        internal DisplayIDInfoListImmutable_Property(string name, Tracking hasUpdated, out Secured<List<DisplayIDInfo>, Value_DisplayIDInfoList> currentValue) : base(name, hasUpdated, out currentValue) { }
        internal DisplayIDInfoListImmutable_Property(DisplayIDInfoListImmutable_Property cousin, out Secured<List<DisplayIDInfo>, Value_DisplayIDInfoList> currentValue) : base(cousin, out currentValue) { }
        internal DisplayIDInfoListImmutable_Property(DisplayIDInfoListImmutable_Property old) : base(old) { }
    }
}
