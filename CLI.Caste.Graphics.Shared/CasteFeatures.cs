/*
 * Two read-only graphics features, built the same way. The first constructor creates the feature's
 * properties on the caller's tracker and returns Secured handles for their values and for the
 * feature's usability. The copy constructor rebuilds each property from an existing feature. Both
 * list their properties in Immutables and set ProfileControllingOptions.None.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The kind of computer the graphics run on (desktop or mobile).
    /// </summary>
    [Serializable]
    public sealed class Platform_Feature : Feature
    {
        /// <summary>
        /// Static feature name, given to the base by the first constructor.
        /// </summary>
        public static readonly string MyName = "Platform";

        public readonly Platform_Control Platform;

        internal Platform_Feature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<Platform, Value_Platform> platform_Current)
            : base(MyName, hasUpdated, out usability)
        {
            // The control's constructor assigns platform_Current, which C# requires before this
            // constructor returns.
            this.Platform = new Platform_Control(hasUpdated, out platform_Current);
            this.Immutables = new IImmutable[] { this.Platform };
            this.ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal Platform_Feature(Platform_Feature old)
            : base(old)
        {
            this.Platform = new Platform_Control(old.Platform);
            this.Immutables = new IImmutable[] { this.Platform };
            this.ProfileControlling_ = ProfileControllingOptions.None;
        }
    }

    /// <summary>
    /// How a PowerXpress platform links its two GPUs: the link method and the PCI location of
    /// the integrated and of the discrete GPU.
    /// </summary>
    [Serializable]
    public sealed class PXLinkInfo_Feature : Feature
    {
        public static readonly string MyName = "PXLinkInfo";

        public readonly LinkMethodImmutableProperty LinkMethod;
        public readonly BDFImmutableProperty IntegratedGPU;
        public readonly BDFImmutableProperty DiscreteGPU;

        internal PXLinkInfo_Feature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<PowerXpressLinkMethods, Value_PowerXpressLinkMethods> linkMethod_Current,
            out Secured<BDFAdapter, Value_BDFAdapter> integratedGPU_Current,
            out Secured<BDFAdapter, Value_BDFAdapter> discreteGPU_Current)
            : base(MyName, hasUpdated, out usability)
        {
            // Each property gets the shared tracker, its own out handle and the name it is
            // registered under; the names match the field names.
            this.LinkMethod = new LinkMethodImmutableProperty(hasUpdated, out linkMethod_Current, "LinkMethod");
            this.IntegratedGPU = new BDFImmutableProperty(hasUpdated, out integratedGPU_Current, "IntegratedGPU");
            this.DiscreteGPU = new BDFImmutableProperty(hasUpdated, out discreteGPU_Current, "DiscreteGPU");
            // The order matches the fields and the copy constructor's array. The array is set
            // after the properties, so no entry is null.
            this.Immutables = new IImmutable[] { this.LinkMethod, this.IntegratedGPU, this.DiscreteGPU };
            this.ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal PXLinkInfo_Feature(PXLinkInfo_Feature old)
            : base(old)
        {
            // Each property is rebuilt from the old feature's matching one.
            this.LinkMethod = new LinkMethodImmutableProperty(old.LinkMethod);
            this.IntegratedGPU = new BDFImmutableProperty(old.IntegratedGPU);
            this.DiscreteGPU = new BDFImmutableProperty(old.DiscreteGPU);
            this.Immutables = new IImmutable[] { this.LinkMethod, this.IntegratedGPU, this.DiscreteGPU };
            this.ProfileControlling_ = ProfileControllingOptions.None;
        }
    }
}
