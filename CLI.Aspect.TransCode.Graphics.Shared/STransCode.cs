/*
 * Holds the serializable state of the video converter aspect on an adapter, whose only feature is
 * DragAndDrop. The first constructor makes a fresh feature and hands back its Secured current,
 * default and usability handles, with those of the aspect. The cousin constructor builds the
 * feature from the cousin's DragAndDrop, so the two adapters share one setting. The copy
 * constructor duplicates an existing state. Each constructor sets Features to a one-element array
 * holding DragAndDrop.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared
{
    /// <summary>
    /// The video converter's state on an adapter: whether a video file dropped on the converter is transcoded
    /// with the graphics processor's help (its one feature, DragAndDrop).
    /// </summary>
    [Serializable]
    public sealed class STransCode : SAspect
    {
        public const string AspectName = "TransCode";
        /// <summary>
        /// The name the fresh DragAndDrop feature is created under; the cousin and copy
        /// constructors pass none.
        /// </summary>
        private const string DragAndDropName = "DragAndDrop";

        public readonly VideoConversion_Feature DragAndDrop;

        public STransCode(IAspect iAspect, out Secured<Usability, Value_Usability> usability, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver,
            out Secured<bool, Value_bool> dragAndDropCurrent, out Secured<bool, Value_bool> dragAndDropDefault, out Secured<Usability, Value_Usability> dragAndDropUsability)
            : base(AspectName, iAspect, out usability, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // The feature shares the aspect's change and update tracking, so a change to
            // DragAndDrop marks the whole aspect.
            DragAndDrop = new VideoConversion_Feature(hasChanges, hasUpdated, out dragAndDropUsability, DragAndDropName, out dragAndDropCurrent, out dragAndDropDefault);
            Features = new Feature[] { DragAndDrop };
        }

        /// <summary>
        /// The state of an adapter that shares its cousin's setting.
        /// </summary>
        public STransCode(IAspect iAspect, out Secured<Usability, Value_Usability> usability, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            out Secured<bool, Value_bool> dragAndDropCurrent, out Secured<bool, Value_bool> dragAndDropDefault, out Secured<Usability, Value_Usability> dragAndDropUsability,
            STransCode cousin)
            : base(AspectName, iAspect, out usability, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // The handles returned here come from the feature built on the cousin's DragAndDrop,
            // not from a new one.
            DragAndDrop = new VideoConversion_Feature(cousin.DragAndDrop, out dragAndDropUsability, out dragAndDropCurrent, out dragAndDropDefault);
            Features = new Feature[] { DragAndDrop };
        }

        public STransCode(STransCode old)
            : base(old)
        {
            // The feature is rebuilt from the old one, so a copy never holds the old DragAndDrop
            // object itself.
            DragAndDrop = new VideoConversion_Feature(old.DragAndDrop);
            Features = new Feature[] { DragAndDrop };
        }
    }
}
