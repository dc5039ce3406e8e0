/*
 * Feature that groups three properties. Two are read-only: a running-application list and a flag
 * for whether the high-performance GPU is active. One is a writeable boolean,
 * CanStartCollectingAppList. The fresh and cousin constructors each return one secured handle per
 * property through out parameters, plus a usability handle from the base. The copy constructor
 * duplicates each property from the old feature. Every path rebuilds the Immutables and Writeables
 * arrays so they reference the new property instances.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    #region Feature - RunningPXApplicationList_Feature

    [Serializable]
    public sealed class RunningPXApplicationList_Feature : Feature
    {
        public static readonly String MyName = "RunningPXApplicationList";
        /// <summary>
        /// Read-only list, updated through hasUpdated only; it never takes part in change tracking.
        /// </summary>
        public ReadOnlyPXApplicationList_Property PXRunningAppList;
        /// <summary>
        /// The only writeable member; its current and default handles are the last two out
        /// parameters of both handle-returning constructors.
        /// </summary>
        public BooleanWriteableProperty CanStartCollectingAppList;
        public BooleanImmutableProperty IsHighPerformanceGPUActive;

        /// <summary>
        /// Out parameter order matters to callers: the list handle, then the GPU flag, then
        /// CanStartCollectingAppList's current and default values, whose generic names do not show
        /// which property they belong to.
        /// </summary>
        public RunningPXApplicationList_Feature(Tracking hasChanges, Tracking hasUpdated,
                                                out Secured<Usability, Value_Usability> usability,
                                                out Secured<PXApplicationList, Value_PXApplicationList> currentRunningAppListValue,
                                                out Secured<bool, Value_bool> isHighPerformanceGPUActive,
                                                out Secured<bool, Value_bool> currentValue,
                                                out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The read-only properties receive only hasUpdated, while the writeable one also
            // receives hasChanges.
            PXRunningAppList = new ReadOnlyPXApplicationList_Property(hasUpdated, out currentRunningAppListValue);
            CanStartCollectingAppList = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue);
            IsHighPerformanceGPUActive = new BooleanImmutableProperty(hasUpdated, out isHighPerformanceGPUActive);
            // The list and the GPU flag are the immutables and the collecting flag is the sole
            // writeable, so each property appears in exactly one array.
            base.Immutables = new IImmutable[] { PXRunningAppList, IsHighPerformanceGPUActive };
            base.Writeables = new IWriteable[] { CanStartCollectingAppList };
            // Only this constructor sets DoNotSaveOrRestore; the cousin and copy paths leave
            // ProfileControlling_ to the base constructor.
            this.ProfileControlling_ = ProfileControllingOptions.DoNotSaveOrRestore;
        }

        public RunningPXApplicationList_Feature(RunningPXApplicationList_Feature cousin, out Secured<Usability, Value_Usability> usability,
                                                out Secured<PXApplicationList, Value_PXApplicationList> currentRunningAppListValue,
                                                out Secured<bool, Value_bool> isHighPerformanceGPUActive,
                                                out Secured<bool, Value_bool> currentValue,
                                                out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            // Each property is rebuilt from the cousin's matching property, which creates new
            // handles for this instance.
            PXRunningAppList = new ReadOnlyPXApplicationList_Property(cousin.PXRunningAppList, out currentRunningAppListValue);
            CanStartCollectingAppList = new BooleanWriteableProperty(cousin.CanStartCollectingAppList, out currentValue, out defaultValue);
            IsHighPerformanceGPUActive = new BooleanImmutableProperty(cousin.IsHighPerformanceGPUActive, out isHighPerformanceGPUActive);
            base.Immutables = new IImmutable[] { PXRunningAppList, IsHighPerformanceGPUActive };
            base.Writeables = new IWriteable[] { CanStartCollectingAppList };
        }

        /// <summary>
        /// Each property is rebuilt with its copy constructor, so no out handles are produced here.
        /// </summary>
        public RunningPXApplicationList_Feature(RunningPXApplicationList_Feature old) : base(old)
        {
            PXRunningAppList = new ReadOnlyPXApplicationList_Property(old.PXRunningAppList);
            CanStartCollectingAppList = new BooleanWriteableProperty(old.CanStartCollectingAppList);
            IsHighPerformanceGPUActive = new BooleanImmutableProperty(old.IsHighPerformanceGPUActive);
            base.Immutables = new IImmutable[] { PXRunningAppList, IsHighPerformanceGPUActive };
            base.Writeables = new IWriteable[] { CanStartCollectingAppList };
        }
    }

    #endregion

}
