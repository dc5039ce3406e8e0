/*
 * Builds a graphics aspect that holds a single UMA feature plus a shared list of integers. The
 * first constructor starts fresh: it creates a new feature and an empty list, and returns the list
 * and the feature's secured values to the caller through out parameters. The second constructor
 * copies the feature from a cousin and reuses the cousin's list. The third is a copy constructor
 * that duplicates the feature and shares the old list.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
    [Serializable]
    public sealed partial class SIntegratedUMAFrameBuffer : SAspect
    {
        /// <summary>
        /// Set in the static constructor and passed as the aspect name to the base by the two
        /// out-parameter constructors.
        /// </summary>
        public static readonly string AspectName;
        public readonly UMA_Feature UMAFeature;
        /// <summary>
        /// The same list object is handed out through the first constructor's UMAList out
        /// parameter, so entries the caller adds appear here.
        /// </summary>
        private readonly List<int> _UMAList;
        static SIntegratedUMAFrameBuffer()
        {
            AspectName = "IntegratedUMAFrameBuffer";
        }

        public int[] UMAList
        {
            get
            {
                // Returns a snapshot via ToArray, so edits to the returned array never reach the
                // list; the result is null only if the backing list is null.
                int[] array = null;
                if (_UMAList != null)
                {
                    array = _UMAList.ToArray();
                }
                return array;
            }
        }

        public SIntegratedUMAFrameBuffer(IAspect iAspect, out Secured<Usability, Value_Usability> aspectUsability, out Secured<int, Value_int> umaCurrentValue, out Secured<int, Value_int> umaDefaultValue, out Secured<Usability, Value_Usability> umaUsability, out Tracking hasChanges,
            out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver, out List<int> UMAList)
            : base(AspectName, iAspect, out aspectUsability, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // hasChanges and hasUpdated are out parameters already assigned by the base
            // constructor call, so they can be passed on here.
            UMAFeature = new UMA_Feature(UMA_Feature.MyName, hasChanges, hasUpdated, out umaUsability, out umaCurrentValue, out umaDefaultValue);
            // The chained assignment makes the field and the out parameter refer to the same list
            // instance.
            _UMAList = UMAList = new List<int>();
            Features = new Feature[1] { UMAFeature };
        }

        public SIntegratedUMAFrameBuffer(IAspect iAspect, out Secured<Usability, Value_Usability> aspectUsability, out Secured<int, Value_int> umaCurrentValue, out Secured<int, Value_int> umaDefaultValue, out Secured<Usability, Value_Usability> umaUsability, out Tracking hasChanges,
            out Tracking hasUpdated, ProfileControllingOptions profileOptions, out List<int> UMAList, SIntegratedUMAFrameBuffer cousin)
            : base(AspectName, iAspect, out aspectUsability, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            UMAFeature = new UMA_Feature(cousin.UMAFeature, out umaUsability, out umaCurrentValue, out umaDefaultValue);
            // The list reference is shared, not copied, so this instance and the cousin see each
            // other's entries.
            _UMAList = UMAList = cousin._UMAList;

            Features = new Feature[1]
            {
                UMAFeature
            };
        }

        public SIntegratedUMAFrameBuffer(SIntegratedUMAFrameBuffer old)
            : base(old)
        {
            UMAFeature = new UMA_Feature(old.UMAFeature);

            Features = new Feature[1]
            {
                UMAFeature
            };

            // As with cousins, the old instance's list is shared by reference.
            _UMAList = old._UMAList;
        }
    }
}
