/*
 * Wraps one writable participant-type setting, Want, as a feature, and defines the enums for
 * signal types, scan-rate coefficients, trigger edges, ports, LEDs, participant types and signal
 * sources. As with the display feature, there are three constructors: fresh, from a cousin, and a
 * plain copy. The first two return writers for Want's current and default values through out
 * parameters. Want is the only entry in Writeables, and every constructor sets both input and
 * output profile control.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
    [Serializable]
    public sealed class GLParticipantTypeFeature : Feature
    {
        public readonly GLParticipantTypeProperty Want;

        /// <summary>
        /// hasChanges and hasUpdated both go to the base and to Want, and Want is built with the
        /// feature's own name, myName.
        /// </summary>
        internal GLParticipantTypeFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<GLParticipantType, Value_GLParticipantType> currentValue, out Secured<GLParticipantType, Value_GLParticipantType> defaultValue,
            string myName, string groupName, string persistenceName)
                : base(myName, groupName, hasChanges, hasUpdated, out usability)
        {
            this.Want = new GLParticipantTypeProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, myName);
            this.Writeables = new IWriteable[] { this.Want};

            this.ProfileControlling_ = ProfileControllingOptions.AnOutputProfile | ProfileControllingOptions.AnInputProfile;                // Both in & out ...
        }

        internal GLParticipantTypeFeature(GLParticipantTypeFeature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<GLParticipantType, Value_GLParticipantType> currentValue, out Secured<GLParticipantType, Value_GLParticipantType> defaultValue)
                : base(cousin, out usability)
        {
            this.Want = new GLParticipantTypeProperty(cousin.Want, out currentValue, out defaultValue);
            this.Writeables = new IWriteable[] { this.Want};

            this.ProfileControlling_ = ProfileControllingOptions.AnOutputProfile | ProfileControllingOptions.AnInputProfile;                // Both in & out ...
        }

        internal GLParticipantTypeFeature(GLParticipantTypeFeature old)
                : base(old)
        {
            this.Want = new GLParticipantTypeProperty(old.Want);
            this.Writeables = new IWriteable[] { this.Want};

            this.ProfileControlling_ = ProfileControllingOptions.AnOutputProfile | ProfileControllingOptions.AnInputProfile;                // Both in & out ...
        }
    }

    public enum SignalType
    {
        Undefined = 0,
        T480I = 1,
        T480P = 2,
        T576I = 3,
        T576P = 4,
        T720P = 5,
        T1080I = 6,
        T1080P = 7,
        Analog = 8,
        SDI = 9,
        TTL = 10
    }

    /// <summary>
    /// The numeric codes don't follow the size of the coefficients they name: x2_DIV_5 (0.4) is 12
    /// while x1_DIV_2 (0.5) is 11, so compare members and never the integer codes.
    /// </summary>
    public enum ScanRateCoef
    {
        Undefined = 0,

        x5 = 1,
        x4 = 2,
        x3 = 3,
        x5_DIV_2 = 4,
        x2_DIV_5 = 12,
        x2 = 5,
        x3_DIV_2 = 6,
        x5_DIV_4 = 7,

        x1 = 8,
        x4_DIV_5 = 9,
        x2_DIV_3 = 10,
        x1_DIV_2 = 11,
        x1_DIV_3 = 13,
        x1_DIV_4 = 14,
        x1_DIV_5 = 15
    }

    public enum TriggerEdge
    {
        Undefined = 0,

        Rising = 1,
        Falling = 2,
        Both = 3
    }

    public enum PortControl
    {
        None = 0,

        Output = 1,
    }

    public enum PortState
    {
        Undefined = 0,

        NoCable = 1,
        Idle = 2,
        Input = 3,
        Output = 4
    }

    public enum PortType
    {
        BNC = 0,
        RJ45_1 = 1,
        RJ45_2 = 2
    }

    public enum LEDColor
    {
        Undefined = 0,
        NoLight = 1,
        Yellow = 2,
        Red = 3,
        Green = 4,
        FlashGreen = 5
    }

    public enum LEDType
    {
        BNC = 0,
        RJ45_Left = 1,
        RJ_45_Right = 2
    }

    public enum GLParticipantType
    {
        None = 0,
        FreeRunTS = 1,
        GenlockedTS = 2,

        TCOnTS = 3,
        TCOnHouseSync = 4,
        TCOnRJ45_1 = 5,
        TCOnRJ45_2 = 6,
    }

    /// <summary>
    /// Each capability bit matches the GLParticipantType of the same name as 1 &lt;&lt; (type - 1).
    /// For example, TCOnHouseSync is type 4, which gives 1 &lt;&lt; 3 = 0x08, and TCOnRJ45_2 is
    /// type 6, which gives 0x20.
    /// </summary>
    [Flags]
    public enum GLParticipantCaps
    {
        None = 0,

        FreeRunTS = 0x01,
        GenlockedTS = 0x02, // up to here both enums are identical...
        TCOnTS = 0x04,
        TCOnHouseSync = 0x08,
        TCOnRJ45_1 = 0x10,
        TCOnRJ45_2 = 0x20,
    }

    /// <summary>
    /// The RJ45 codes here differ from PortType: RJ45_1 is 4 here but 1 in PortType, so map between
    /// the two by member and not by casting the integer.
    /// </summary>
    public enum SignalSource
    {
        Undefined = 0,

        TimingServer = 1,
        FreeRun = 2,
        HouseSync = 3,
        RJ45_1 = 4,
        RJ45_2 = 5,
    }
}
