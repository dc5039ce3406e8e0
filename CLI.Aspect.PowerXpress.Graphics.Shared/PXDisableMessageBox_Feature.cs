/*
 * Feature wrapping one boolean property, Control, as its only writeable member. It has a fresh
 * constructor and a copy constructor. The fresh one marks the feature DoNotSaveOrRestore, while
 * the copy keeps whatever option the old feature had.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    #region Feature - PXDisableMessageBox

    [Serializable]
    public sealed class PXDisableMessageBox_Feature : Feature
    {
        public PXDisableMessageBox_Property Control;

        public static readonly String MyName = "PXDisableMessageBox";

        public PXDisableMessageBox_Feature(Tracking hasChanges, Tracking hasUpdated,
                                           out Secured<Usability, Value_Usability> usability,
                                           out Secured<bool, Value_bool> currentValue,
                                           out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // This call creates the current and default value handles that the constructor returns
            // through its out parameters.
            Control = new PXDisableMessageBox_Property(hasChanges, hasUpdated, out currentValue, out defaultValue);

            this.Writeables = new IWriteable[] { Control };
            this.ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
        }

        public PXDisableMessageBox_Feature(PXDisableMessageBox_Feature old)
            : base(old)
        {
            Control = new PXDisableMessageBox_Property(old.Control);
            this.Writeables = new IWriteable[] { Control };
            // This takes the old feature's option rather than forcing DoNotSaveOrRestore, so a
            // setting changed after construction carries over to the copy.
            this.ProfileControlling_ = old.ProfileControlling_;
        }

    }

    #endregion


}
