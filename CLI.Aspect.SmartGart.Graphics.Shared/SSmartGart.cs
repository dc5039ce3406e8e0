/*
 * Builds the SmartGart aspect on top of SAspect from six features (FastWrite, AGPWrite, AGPRead,
 * PCIWrite, PCIRead, AGPSpeed) plus a smartGartSupported value, and also declares the OffOn enum
 * those features use. The first constructor lets the base assign the shared hasChanges and
 * hasUpdated trackers, then gives both to every new feature and passes each feature's secured
 * values back to the caller through out parameters. The cousin constructor builds each feature
 * from the matching feature of another SSmartGart instead, and the copy constructor rebuilds each
 * feature from an existing instance without exposing any out values. Every constructor ends by
 * filling Features with the same six features in the same order.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
    /// <summary>
    /// SmartGart structure.
    /// </summary>
    [Serializable]
    public sealed class SSmartGart : SAspect
    {
        /// <summary>
        /// Each feature field is readonly and is assigned exactly once in every one of the three
        /// constructors, so a new feature must be added to all three.
        /// </summary>
        public readonly FastWrite_Feature FastWrite;
        public readonly AGPWrite_Feature AGPWrite;
        public readonly AGPRead_Feature AGPRead;
        public readonly PCIWrite_Feature PCIWrite;
        public readonly PCIRead_Feature PCIRead;
        public readonly AGPSpeed_Feature AGPSpeed;

        /// <summary>
        /// Public and mutable, unlike the feature fields; the first constructor sets it to its
        /// default, while the cousin and copy constructors take it from their source.
        /// </summary>
        public SmartGartSupported smartGartSupported;

        /// <summary>
        /// Passed to the base by the first two constructors; the copy constructor gives the base
        /// only the old instance.
        /// </summary>
        public static readonly string AspectName = "SmartGart";

        /// <summary>
        /// Initialize a new SSmartGart.
        /// </summary>
        public SSmartGart(IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<OffOn, Value_OffOn> fastWriteCurrent,
            out Secured<OffOn, Value_OffOn> fastWriteDefault,
            out Secured<Usability, Value_Usability> fastWriteUsability,
            out Secured<OffOn, Value_OffOn> agpWriteCurrent,
            out Secured<OffOn, Value_OffOn> agpWriteDefault,
            out Secured<Usability, Value_Usability> agpWriteUsability,
            out Secured<OffOn, Value_OffOn> agpReadCurrent,
            out Secured<OffOn, Value_OffOn> agpReadDefault,
            out Secured<Usability, Value_Usability> agpReadUsability,
            out Secured<OffOn, Value_OffOn> pciWriteCurrent,
            out Secured<OffOn, Value_OffOn> pciWriteDefault,
            out Secured<Usability, Value_Usability> pciWriteUsability,
            out Secured<OffOn, Value_OffOn> pciReadCurrent,
            out Secured<OffOn, Value_OffOn> pciReadDefault,
            out Secured<Usability, Value_Usability> pciReadUsability,
            out Secured<int, Value_int> agpSpeedCurrent,
            out Secured<int, Value_int> agpSpeedDefault,
            out Secured<int, Value_int> agpSpeedRange,
            out Secured<int, Value_int> agpSpeedSupport,
            out Secured<int, Value_int> priretiaSmartService,
            out Secured<Usability, Value_Usability> agpSpeedUsability,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            bool nulldriver)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // Starts at default(SmartGartSupported), and no later step in this constructor changes
            // it.
            this.smartGartSupported = default(SmartGartSupported);

            // hasChanges and hasUpdated are first assigned through the base constructor's out
            // parameters, which run before this body, so every feature here receives those same
            // two tracker objects.
            this.FastWrite = new FastWrite_Feature(hasChanges, hasUpdated, out fastWriteUsability, out fastWriteCurrent, out fastWriteDefault);

            this.AGPWrite = new AGPWrite_Feature(hasChanges, hasUpdated, out agpWriteUsability, out agpWriteCurrent, out agpWriteDefault);

            this.AGPRead = new AGPRead_Feature(hasChanges, hasUpdated, out agpReadUsability, out agpReadCurrent, out agpReadDefault);

            this.PCIWrite = new PCIWrite_Feature(hasChanges, hasUpdated, out pciWriteUsability, out pciWriteCurrent, out pciWriteDefault);

            this.PCIRead = new PCIRead_Feature(hasChanges, hasUpdated, out pciReadUsability, out pciReadCurrent, out pciReadDefault);

            // AGPSpeed alone also hands back a range, a support value and priretiaSmartService, so
            // callers get six outputs from it where every other feature gives three.
            this.AGPSpeed = new AGPSpeed_Feature(
                hasChanges, hasUpdated,
                out agpSpeedUsability,
                out agpSpeedCurrent,
                out agpSpeedDefault,
                out agpSpeedRange,
                out agpSpeedSupport,
                out priretiaSmartService);

            // Features lists AGPSpeed first, unlike the field order; all three constructors use
            // this same order, so keep them matching if a feature is added or moved.
            this.Features = new Feature[] { this.AGPSpeed, this.FastWrite, this.AGPWrite, this.AGPRead, this.PCIWrite, this.PCIRead };
        }


        /// <summary>
        /// Initialize a new SSmartGart, from the specified cousin.
        /// </summary>
        public SSmartGart(IAspect iAspect,
            out Secured<Usability, Value_Usability> usabilityAspect,
            out Secured<OffOn, Value_OffOn> fastWriteCurrent,
            out Secured<OffOn, Value_OffOn> fastWriteDefault,
            out Secured<Usability, Value_Usability> fastWriteUsability,
            out Secured<OffOn, Value_OffOn> agpWriteCurrent,
            out Secured<OffOn, Value_OffOn> agpWriteDefault,
            out Secured<Usability, Value_Usability> agpWriteUsability,
            out Secured<OffOn, Value_OffOn> agpReadCurrent,
            out Secured<OffOn, Value_OffOn> agpReadDefault,
            out Secured<Usability, Value_Usability> agpReadUsability,
            out Secured<OffOn, Value_OffOn> pciWriteCurrent,
            out Secured<OffOn, Value_OffOn> pciWriteDefault,
            out Secured<Usability, Value_Usability> pciWriteUsability,
            out Secured<OffOn, Value_OffOn> pciReadCurrent,
            out Secured<OffOn, Value_OffOn> pciReadDefault,
            out Secured<Usability, Value_Usability> pciReadUsability,
            out Secured<int, Value_int> agpSpeedCurrent,
            out Secured<int, Value_int> agpSpeedDefault,
            out Secured<int, Value_int> agpSpeedRange,
            out Secured<int, Value_int> agpSpeedSupport,
            out Secured<int, Value_int> priretiaSmartService,
            out Secured<Usability, Value_Usability> agpSpeedUsability,
            out Tracking hasChanges,
            out Tracking hasUpdated,
            ProfileControllingOptions profileOptions,
            SSmartGart cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            // cousin is read directly here and in each feature step below, so it must not be null.
            this.smartGartSupported = cousin.smartGartSupported;

            // Unlike the first constructor, the trackers are not passed to the features; each
            // feature is built from the cousin's matching feature and still returns its own
            // usability, current and default values through out parameters.
            this.FastWrite = new FastWrite_Feature(cousin.FastWrite, out fastWriteUsability, out fastWriteCurrent, out fastWriteDefault);

            this.AGPWrite = new AGPWrite_Feature(cousin.AGPWrite, out agpWriteUsability, out agpWriteCurrent, out agpWriteDefault);

            this.AGPRead = new AGPRead_Feature(cousin.AGPRead, out agpReadUsability, out agpReadCurrent, out agpReadDefault);

            this.PCIWrite = new PCIWrite_Feature(cousin.PCIWrite, out pciWriteUsability, out pciWriteCurrent, out pciWriteDefault);

            this.PCIRead = new PCIRead_Feature(cousin.PCIRead, out pciReadUsability, out pciReadCurrent, out pciReadDefault);

            this.AGPSpeed = new AGPSpeed_Feature(cousin.AGPSpeed,
                out agpSpeedUsability,
                out agpSpeedCurrent,
                out agpSpeedDefault,
                out agpSpeedRange,
                out agpSpeedSupport,
                out priretiaSmartService);

            // Same six-entry order as the first constructor, AGPSpeed first.
            this.Features = new Feature[] { this.AGPSpeed, this.FastWrite, this.AGPWrite, this.AGPRead, this.PCIWrite, this.PCIRead };
        }


        /// <summary>
        /// Initialize a new SSmartGart, as a copy of specified SSmartGart.
        /// </summary>
        public SSmartGart(SSmartGart old)
            : base(old)
        {
            // The copy constructor has no out parameters, so the caller gets no secured handles
            // back, only the new aspect.
            this.smartGartSupported = old.smartGartSupported;
            // Each feature is a new instance made from the old one's matching feature, so this
            // aspect's feature fields never point to the same objects as old's.
            this.FastWrite = new FastWrite_Feature(old.FastWrite);
            this.AGPWrite = new AGPWrite_Feature(old.AGPWrite);
            this.AGPRead = new AGPRead_Feature(old.AGPRead);
            this.PCIWrite = new PCIWrite_Feature(old.PCIWrite);
            this.PCIRead = new PCIRead_Feature(old.PCIRead);
            this.AGPSpeed = new AGPSpeed_Feature(old.AGPSpeed);
            // Rebuilt from the new feature instances, so Features holds this copy's own features
            // rather than old's.
            this.Features = new Feature[] { this.AGPSpeed, this.FastWrite, this.AGPWrite, this.AGPRead, this.PCIWrite, this.PCIRead };
        }
    }

    /// <summary>
    /// Besides Off and On there is a third member, NotInitialized, with value 2; default(OffOn) is
    /// Off (0), not NotInitialized, so an OffOn that is never assigned reads as Off.
    /// </summary>
    public enum OffOn
    {
        Off = 0,
        On = 1,
        NotInitialized = 2
    }
}
