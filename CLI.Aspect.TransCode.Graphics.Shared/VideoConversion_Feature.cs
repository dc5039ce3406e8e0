using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared
{
#region Feature
    /// <summary>
    /// Defines the VideoConversion_Feature feature.
    /// </summary>
    [Serializable]
    public sealed class VideoConversion_Feature : Feature
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VideoConversion_Feature"/> class.
        /// The constructor for a new Feature.
        /// </summary>
        /// <param name="hasChanges">hasChanges</param>
        /// <param name="hasUpdated">hasUpdated</param>
        /// <param name="usability">usability</param>
        /// <param name="MyName">MyName</param>
        internal VideoConversion_Feature
                           (Tracking                                              hasChanges,
                            Tracking                                              hasUpdated,
                        out Secured<Usability, Value_Usability>   usability,
                                      string         MyName,
                        out Secured<bool, Value_bool> dragAndDropCurrent,
                        out Secured<bool, Value_bool> dragAndDropDefault
                            )
                     : base
                            (
                             MyName,
                             hasChanges,
                             hasUpdated,
                         out usability
                            )
        {
            DragAndDropAccelaration = new DragAndDrop_Control(hasChanges, hasUpdated, out dragAndDropCurrent, out dragAndDropDefault, DragAndDropAccelarationName);
            Writeables = new IWriteable[] { DragAndDropAccelaration };
        }

        //The CLONE constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="VideoConversion_Feature"/> class.
        /// </summary>
        /// <param name="cousin">cousin</param>
        /// <param name="usability">usability</param>
        internal VideoConversion_Feature
                       (VideoConversion_Feature cousin, out Secured<Usability, Value_Usability> usability,
                        out Secured<bool, Value_bool> dragAndDropCurrent, out Secured<bool, Value_bool> dragAndDropDefault)
                    : base
                       (cousin, out usability)
        {
            DragAndDropAccelaration = new DragAndDrop_Control(cousin.DragAndDropAccelaration, out dragAndDropCurrent, out dragAndDropDefault);
            Writeables = new IWriteable[] { DragAndDropAccelaration };
        }
        //The copy constructor.
        /// <summary>
        /// Initializes a new instance of the <see cref="VideoConversion_Feature"/> class.
        /// </summary>
        /// <param name="old">Old VideoConversion_Feature</param>
        internal VideoConversion_Feature
                       (VideoConversion_Feature old) : base(old)
        {
            DragAndDropAccelaration = new DragAndDrop_Control(old.DragAndDropAccelaration);
            Writeables = new IWriteable[] { DragAndDropAccelaration };
        }

        private const string DragAndDropAccelarationName = "DragAndDropAccelaration";

        /// <summary>
        /// Whether a video file dropped on the converter is transcoded with the graphics processor's help.
        /// </summary>
        public readonly DragAndDrop_Control DragAndDropAccelaration;
    }
#endregion
}
