using System;
using VELVIVEX.CLI.Caste.A4.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Fuel.Shared
{
    /// <summary>
    /// The Fuel caste's state: the platform power management (Fuel) of the machine, whose one adapter carries the
    /// Fuel aspects (Wi-Fi, FETs, CPU P-states and OverDrive, DPPE).
    /// </summary>
    [Serializable]
    public sealed class SFuelCaste : SCaste
    {
        public static readonly string CasteName = "Fuel";
        public readonly IComponent IComponent;

        public SFuelCaste(ICaste iCaste, IComponent iComponent, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver, out Secured<Usability, Value_Usability> usability)
            : base(CasteName, iCaste, out hasChanges, out hasUpdated, profileOptions, nulldriver, out usability)
        {
            IComponent = iComponent;
        }

        public SFuelCaste(SFuelCaste old)
            : base(old)
        {
            IComponent = old.IComponent;
        }
    }

    /// <summary>
    /// The Fuel adapter's state: the lists of the services the Fuel engine is asked to stop and to start (the same
    /// services feature as the A4 adapter's).
    /// </summary>
    [Serializable]
    public sealed class SFuelAdapter : SAdapter
    {
        public readonly ServicesFeature Services_;

        public SFuelAdapter(string name, string udid, int index, bool nulldriver, out Secured<int, Value_int> displayIndex,
            out Secured<bool, Value_bool> active, out Secured<bool, Value_bool> present, IAdapter iAdapter,
            out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
            out Secured<Usability, Value_Usability> usability,
            out Secured<ServicesListStruct, Value_ServicesListStruct> currentServicesToStop,
            out Secured<ServicesListStruct, Value_ServicesListStruct> defaultServicesToStop,
            out Secured<ServicesListStruct, Value_ServicesListStruct> currentServicesToStart,
            out Secured<ServicesListStruct, Value_ServicesListStruct> defaultServicesToStart)
            : base(name, index, udid, iAdapter, out hasChanges, out hasUpdated, profileOptions, nulldriver, out displayIndex,
                out active, out present, out usability)
        {
            Secured<Usability, Value_Usability> usabilityServices;
            Services_ = new ServicesFeature(hasChanges, hasUpdated, out usabilityServices, out currentServicesToStop,
                out defaultServicesToStop, out currentServicesToStart, out defaultServicesToStart);
            usabilityServices.SetValue(new Usability(true));
            Features = new Feature[] { Services_ };
        }

        public SFuelAdapter(SFuelAdapter old)
            : base(old)
        {
            Services_ = new ServicesFeature(old.Services_);
            Features = new Feature[] { Services_ };
        }
    }

    /// <summary>
    /// The Fuel caste as its aspects and clients reach it: whether the user may use the Fuel engine.
    /// </summary>
    public interface IFuelCaste : ICaste, ICCAAFP, IMBRO
    {
        bool IsUserAuthorized { get; }
    }

    /// <summary>
    /// The Fuel adapter as its aspects and clients reach it.
    /// </summary>
    public interface IFuelAdapter : IAdapter, ICCAAFP, IMBRO
    {
    }
}
