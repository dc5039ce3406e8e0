/*
 * Groups the wireless display properties into Feature objects for display info, pairing control,
 * user action, RT action and radio button state. Every constructor builds the feature's property
 * objects, lists them in the base's Immutables and Writeables arrays, and sets ProfileControlling_
 * to None. Each feature mirrors the property constructors: a fresh form, a cousin form and a copy
 * form. In the fresh form the feature shares the caller's tracking objects with all its
 * properties. The out parameters carry every Secured slot the properties create, plus the base's
 * usability slot, back to the caller.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using System.Xml.Serialization;

    //! ************************************************ Feature #BDF #FriendlyName #WDInfo #WDStatus
    [Serializable]
    public sealed class WirelessDisplayInfoFeature : Feature {
        /// <summary>
        /// WD_GpuBdf and WD_FriendlyName are writeable and go into Writeables. WDInfo and WDStatus
        /// are built with only hasUpdated and go into Immutables.
        /// </summary>
        public readonly BDFWriteableProperty WD_GpuBdf;
        public readonly StringWriteableProperty WD_FriendlyName;
        public readonly WDInfo_Property WDInfo;
        public readonly WDStatus_Property WDStatus;

        /// <summary>
        /// nameof yields "WD_GpuBdf" and "WD_FriendlyName", so these two constants follow a field
        /// rename. The two literals below do not, and they already differ from the field names
        /// WDInfo and WDStatus.
        /// </summary>
        public static readonly string PropertyName_WDGpuBdf = nameof(WD_GpuBdf);
        public static readonly string PropertyName_FriendlyName = nameof(WD_FriendlyName);
        public static readonly string PropertyName_WDInfo = "WD_Info";
        public static readonly string PropertyName_WDStatus = "WD_Status";

        /// <summary>
        /// Fresh form: the base and every property receive the same hasUpdated object. The
        /// writeables and the base also share hasChanges. The out parameters are listed in the
        /// order the properties are built.
        /// </summary>
        internal WirelessDisplayInfoFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                                              out Secured<BDF, Value_BDF> currentBDF, out Secured<BDF, Value_BDF> defaultBDF, out Secured<string, Value_string> currentWD_FriendlyName,
                                              out Secured<string, Value_string> defaultWD_FriendlyName, out Secured<WDInfoStruct, Value_WDInfo> currentWDInfo, out Secured<WDStatusStruct, Value_WDStatus> currentWDStatus, string myName)
            : base(myName, hasChanges, hasUpdated,out usability) {

            // Both writeable properties receive the feature's myName rather than a name of their
            // own. The WDInfo_Property and WDStatus_Property constructors take no name at all.
            WD_GpuBdf = new BDFWriteableProperty(hasChanges, hasUpdated, out currentBDF, out defaultBDF, myName);
            WD_FriendlyName = new StringWriteableProperty(hasChanges, hasUpdated, out currentWD_FriendlyName, out defaultWD_FriendlyName, myName);
            WDInfo = new WDInfo_Property(hasUpdated, out currentWDInfo);
            WDStatus = new WDStatus_Property(hasUpdated, out currentWDStatus);

            // The arrays are filled only after every property exists. Built earlier, they would
            // capture null entries, because the readonly fields are still unassigned at that
            // point.
            Immutables = new IImmutable[] { WDInfo, WDStatus };
            Writeables = new IWriteable[] { WD_GpuBdf, WD_FriendlyName };

            ProfileControlling_ = ProfileControllingOptions.None;

        }
        /// <summary>
        /// Cousin form: each property is built from the cousin's matching property. Those calls
        /// assign the out parameters, which C# requires before the constructor returns. The myName
        /// argument is not passed on to any property here.
        /// </summary>
        internal WirelessDisplayInfoFeature(WirelessDisplayInfoFeature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<BDF, Value_BDF> currentBDF, out Secured<BDF, Value_BDF> defaultBDF, out Secured<string, Value_string> currentWD_FriendlyName,
            out Secured<string, Value_string> defaultWD_FriendlyName, out Secured<WDInfoStruct, Value_WDInfo> currentWDInfo, out Secured<WDStatusStruct, Value_WDStatus> currentWDStatus, string myName)
           : base(cousin, out usability) {

            WD_GpuBdf = new BDFWriteableProperty(cousin.WD_GpuBdf,out currentBDF, out defaultBDF);
            WD_FriendlyName = new StringWriteableProperty(cousin.WD_FriendlyName, out  currentWD_FriendlyName, out defaultWD_FriendlyName);
            WDInfo = new WDInfo_Property(cousin.WDInfo, out currentWDInfo);
            WDStatus = new WDStatus_Property(cousin.WDStatus, out currentWDStatus);

            Immutables = new IImmutable[] { WDInfo, WDStatus };
            Writeables = new IWriteable[] { WD_GpuBdf, WD_FriendlyName };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        /// <summary>
        /// Copy form: there are no out parameters, so the caller gets no Secured slots back. Each
        /// property is rebuilt through its single-argument constructor from the old feature's
        /// property.
        /// </summary>
        internal WirelessDisplayInfoFeature(WirelessDisplayInfoFeature old)
            : base(old) {
            WD_GpuBdf = new BDFWriteableProperty(old.WD_GpuBdf);
            WD_FriendlyName = new StringWriteableProperty(old.WD_FriendlyName);
            WDInfo = new WDInfo_Property(old.WDInfo);
            WDStatus = new WDStatus_Property(old.WDStatus);

            // The arrays are rebuilt rather than taken from old, so they point at this feature's
            // new property objects and not at those of the old feature.
            Immutables = new IImmutable[] { WDInfo, WDStatus };
            Writeables = new IWriteable[] { WD_GpuBdf, WD_FriendlyName };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

    }

    //! ************************************************ Feature #PairingCapability #PinNumber #PushedButton
    [Serializable]
    public sealed class PairingControlFeature : Feature {
        /// <summary>
        /// Pairing capability is read-only here: it is built with only hasUpdated and listed among
        /// the immutables. The PIN and push button are writeable.
        /// </summary>
        public readonly PairingCapabilityProperty WD_PairingCapability;
        public readonly StringWriteableProperty WD_PinNumber;
        public readonly BooleanWriteableProperty WD_PushedButton;
        public readonly IntegerImmutableProperty WD_PairingErrorStatus;
        /// <summary>
        /// All four names are literals, not nameof, so renaming a field leaves them unchanged. None
        /// of them matches its field's name.
        /// </summary>
        public static readonly string PropertyName_PairingCapability = "PairingCapability";
        public static readonly string PropertyName_PairingPinNumber = "PairingPinNumber";
        public static readonly string PropertyName_PairingPushButton = "PairingPushButton";
        public static readonly string PropertyName_PairingErrorSTatus = "PairingErrorStatus";

        /// <summary>
        /// The parameter order decides which Secured slot the caller gets back for each property.
        /// Capability and error status return only a current slot; PIN and push button return both
        /// a current and a default slot.
        /// </summary>
        internal PairingControlFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                                               out Secured<PairingCapability, Value_PairingCapability> currentWD_PairingCapability, out Secured<string, Value_string> currentWD_PinNumber,
                                              out Secured<string, Value_string> defaultWD_PinNumber, out Secured<bool, Value_bool> currentWD_PushedButton,
                                              out Secured<bool, Value_bool> defaultWD_PushedButton, out Secured<int, Value_int> currentWD_PairingErrorStatus, string myName)
                   : base(myName, hasChanges, hasUpdated, out usability) {
            WD_PairingCapability = new PairingCapabilityProperty(hasUpdated, out currentWD_PairingCapability);
            // The PIN and push button both receive the feature's myName together with the shared
            // trackers. The error status below also receives that same name.
            WD_PinNumber = new StringWriteableProperty(hasChanges, hasUpdated, out currentWD_PinNumber, out defaultWD_PinNumber, myName);
            WD_PushedButton = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentWD_PushedButton, out defaultWD_PushedButton, myName);
            WD_PairingErrorStatus = new IntegerImmutableProperty(hasUpdated, out currentWD_PairingErrorStatus, myName);
            // The split follows how each property was built: writeable-built properties go into
            // Writeables and immutable-built ones into Immutables.
            Writeables = new IWriteable[] { WD_PinNumber, WD_PushedButton };
            Immutables = new IImmutable[] { WD_PairingCapability, WD_PairingErrorStatus };

            ProfileControlling_ = ProfileControllingOptions.None;

        }
        /// <summary>
        /// Cousin form: the same four properties are rebuilt from the cousin's matching ones, and
        /// the out parameters are assigned in the same order as in the fresh form.
        /// </summary>
        internal PairingControlFeature(PairingControlFeature cousin, out Secured<Usability, Value_Usability> usability,
                                               out Secured<PairingCapability, Value_PairingCapability> currentWD_PairingCapability, out Secured<string, Value_string> currentWD_PinNumber,
                                            out Secured<string, Value_string> defaultWD_PinNumber, out Secured<bool, Value_bool> currentWD_PushedButton,
                                            out Secured<bool, Value_bool> defaultWD_PushedButton, out Secured<int, Value_int> currentWD_PairingErrorStatus, string myName) : 
            base(cousin, out usability) {

            WD_PairingCapability = new PairingCapabilityProperty(cousin.WD_PairingCapability, out currentWD_PairingCapability);
            WD_PinNumber = new StringWriteableProperty(cousin.WD_PinNumber, out currentWD_PinNumber, out defaultWD_PinNumber);
            WD_PushedButton = new BooleanWriteableProperty(cousin.WD_PushedButton, out currentWD_PushedButton, out defaultWD_PushedButton);
            WD_PairingErrorStatus = new IntegerImmutableProperty(cousin.WD_PairingErrorStatus, out currentWD_PairingErrorStatus);
            Writeables = new IWriteable[] { WD_PinNumber, WD_PushedButton };
            Immutables = new IImmutable[] { WD_PairingCapability, WD_PairingErrorStatus };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        /// <summary>
        /// Copy form: no slots come back to the caller. Both arrays are rebuilt over the newly
        /// created properties.
        /// </summary>
        internal PairingControlFeature(PairingControlFeature old) : base(old) {
            WD_PairingCapability = new PairingCapabilityProperty(old.WD_PairingCapability);
            WD_PinNumber = new StringWriteableProperty(old.WD_PinNumber);
            WD_PushedButton = new BooleanWriteableProperty(old.WD_PushedButton);
            WD_PairingErrorStatus = new IntegerImmutableProperty(old.WD_PairingErrorStatus);
            Writeables = new IWriteable[] { WD_PinNumber, WD_PushedButton };
            Immutables = new IImmutable[] { WD_PairingCapability, WD_PairingErrorStatus };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

    }

    //! ************************************************ Feature #WDUserAction 
    [Serializable]
    public sealed class WDUserActionControlFeature : Feature {
        /// <summary>
        /// WD_UserAction is the only writeable property. The connect and disconnect error codes are
        /// separate int immutables.
        /// </summary>
        public readonly WDUserActionProperty WD_UserAction;
        public readonly IntegerImmutableProperty WD_ConnectActionErrorCode;
        public readonly IntegerImmutableProperty WD_DisconnectActionErrorCode;
        public static readonly string PropertyName_WDUserAction = "WDUserAction";
        /// <summary>
        /// This literal names no property of this feature. WDRTActionControlFeature declares a
        /// constant of the same name with a different value.
        /// </summary>
        public static readonly string PropertyName_ActionErrorMsg = "WDUserActionErrorMsg";

        internal WDUserActionControlFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                                               out Secured<WDUserAction, Value_WDUserAction> currentWD_UserAction, out Secured<WDUserAction, Value_WDUserAction> defaultWD_UserAction,
                                               out Secured<int, Value_int> currentWD_ConnectActionErrorCode, out Secured<int, Value_int> currentWD_DisconnectActionErrorCode, string myName)
                   : base(myName, hasChanges, hasUpdated, out usability) {
            // WDUserActionProperty takes no name argument. Both error-code properties get the
            // feature's myName, so the two carry the same name.
            WD_UserAction = new WDUserActionProperty(hasChanges, hasUpdated, out currentWD_UserAction, out defaultWD_UserAction);
            WD_ConnectActionErrorCode = new IntegerImmutableProperty(hasUpdated, out currentWD_ConnectActionErrorCode, myName);
            WD_DisconnectActionErrorCode = new IntegerImmutableProperty(hasUpdated, out currentWD_DisconnectActionErrorCode, myName);
            // There is one writeable, the user action, and two immutables, the connect and
            // disconnect codes in that order.
            Writeables = new IWriteable[] { WD_UserAction };
            Immutables = new IImmutable[] { WD_ConnectActionErrorCode, WD_DisconnectActionErrorCode };

            ProfileControlling_ = ProfileControllingOptions.None;

        }
        /// <summary>
        /// Cousin form: each property is rebuilt from the cousin's matching one, and the out
        /// parameters return the new slots.
        /// </summary>
        internal WDUserActionControlFeature(WDUserActionControlFeature cousin, out Secured<Usability, Value_Usability> usability,
                                               out Secured<WDUserAction, Value_WDUserAction> currentWD_UserAction, out Secured<WDUserAction, Value_WDUserAction> defaultWD_UserAction,
                                               out Secured<int, Value_int> currentWD_ConnectActionErrorCode, out Secured<int, Value_int> currentWD_DisconnectActionErrorCode, string myName) 
            : base(cousin, out usability) {

            WD_UserAction = new WDUserActionProperty(cousin.WD_UserAction, out currentWD_UserAction, out defaultWD_UserAction);
            WD_ConnectActionErrorCode = new IntegerImmutableProperty(cousin.WD_ConnectActionErrorCode, out currentWD_ConnectActionErrorCode);
            WD_DisconnectActionErrorCode = new IntegerImmutableProperty(cousin.WD_DisconnectActionErrorCode, out currentWD_DisconnectActionErrorCode);
            Writeables = new IWriteable[] { WD_UserAction };
            Immutables = new IImmutable[] { WD_ConnectActionErrorCode, WD_DisconnectActionErrorCode };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        /// <summary>
        /// Copy form: the properties are rebuilt from old's, and the arrays are refilled with the
        /// new objects.
        /// </summary>
        internal WDUserActionControlFeature(WDUserActionControlFeature old) : base(old) {
            WD_UserAction = new WDUserActionProperty(old.WD_UserAction);
            WD_ConnectActionErrorCode = new IntegerImmutableProperty(old.WD_ConnectActionErrorCode);
            WD_DisconnectActionErrorCode = new IntegerImmutableProperty(old.WD_DisconnectActionErrorCode);
            Writeables = new IWriteable[] { WD_UserAction };
            Immutables = new IImmutable[] { WD_ConnectActionErrorCode, WD_DisconnectActionErrorCode };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

    }


    //! ************************************************ Feature #WDRTAction 
    [Serializable]
    public sealed class WDRTActionControlFeature : Feature {
        public readonly WDRTActionProperty WD_RTAction;
        public readonly IntegerImmutableProperty WD_RTActionErrorCode;
        public static readonly string PropertyName_WDRTAction = "WDRTAction";
        public static readonly string PropertyName_ActionErrorMsg = "WDRTActionErrorMsg";

        /// <summary>
        /// No hasChanges is taken, and the base is called without one. Both properties are
        /// immutable, so this class never assigns Writeables and leaves it as the base sets it.
        /// </summary>
        internal WDRTActionControlFeature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                                               out Secured<WDRTAction, Value_WDRTAction> currentWD_RTAction, out Secured<int, Value_int> currentWD_RTActionErrorCode, string myName)
                   : base(myName, hasUpdated, out usability) {
            // WDRTActionProperty gets only hasUpdated and no name. The error code gets the
            // feature's myName.
            WD_RTAction = new WDRTActionProperty(hasUpdated, out currentWD_RTAction);
            WD_RTActionErrorCode = new IntegerImmutableProperty(hasUpdated, out currentWD_RTActionErrorCode, myName);
            // Both the RT action and its error code go into Immutables; nothing in this feature is
            // writeable.
            Immutables = new IImmutable[] { WD_RTAction, WD_RTActionErrorCode };

            ProfileControlling_ = ProfileControllingOptions.None;

        }
        /// <summary>
        /// Cousin form: only a usability slot and two current slots come back, because there are no
        /// default slots for immutables.
        /// </summary>
        internal WDRTActionControlFeature(WDRTActionControlFeature cousin, out Secured<Usability, Value_Usability> usability,
                                               out Secured<WDRTAction, Value_WDRTAction> currentWD_RTAction, out Secured<int, Value_int> currentWD_RTActionErrorCode, string myName)
            : base(cousin, out usability) {

            WD_RTAction = new WDRTActionProperty(cousin.WD_RTAction, out currentWD_RTAction);
            WD_RTActionErrorCode = new IntegerImmutableProperty(cousin.WD_RTActionErrorCode, out currentWD_RTActionErrorCode);
            Immutables = new IImmutable[] { WD_RTAction, WD_RTActionErrorCode };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        /// <summary>
        /// Copy form: it rebuilds the two immutables from old's and relists them.
        /// </summary>
        internal WDRTActionControlFeature(WDRTActionControlFeature old) : base(old) {
            WD_RTAction = new WDRTActionProperty(old.WD_RTAction);
            WD_RTActionErrorCode = new IntegerImmutableProperty(old.WD_RTActionErrorCode);
            Immutables = new IImmutable[] { WD_RTAction, WD_RTActionErrorCode };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

    }


    //! ************************************************ Feature #RadioButtonState
    [Serializable]
    public sealed class RadioButtonStateFeature : Feature {
        /// <summary>
        /// A read-only int. nameof gives its property name the value "RadioButtonState".
        /// </summary>
        public readonly IntegerImmutableProperty RadioButtonState;
        public static readonly string PropertyName_RadioButtonState = nameof(RadioButtonState);

        /// <summary>
        /// Like the RT action feature, it takes only hasUpdated and leaves Writeables unassigned.
        /// </summary>
        internal RadioButtonStateFeature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                                               out Secured<int, Value_int> currentRadioState, string myName)
        : base(myName, hasUpdated, out usability) {
            RadioButtonState = new IntegerImmutableProperty(hasUpdated, out currentRadioState, myName);
            Immutables = new IImmutable[] { RadioButtonState };

            ProfileControlling_ = ProfileControllingOptions.None;

        }
        /// <summary>
        /// Cousin form: the single immutable is rebuilt from the cousin's, and its new current slot
        /// is returned through currentRadioState.
        /// </summary>
        internal RadioButtonStateFeature(RadioButtonStateFeature cousin, out Secured<Usability, Value_Usability> usability,
                                               out Secured<int, Value_int> currentRadioState, string myName) 
                                               : base(cousin, out usability) {

        
            RadioButtonState = new IntegerImmutableProperty(cousin.RadioButtonState, out currentRadioState);
            Immutables = new IImmutable[] { RadioButtonState };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        /// <summary>
        /// Copy form: no slot is returned, and Immutables is refilled with the rebuilt property.
        /// </summary>
        internal RadioButtonStateFeature(RadioButtonStateFeature old) : base(old) {
            RadioButtonState = new IntegerImmutableProperty(old.RadioButtonState);
            Immutables = new IImmutable[] { RadioButtonState };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

    }
    
}
