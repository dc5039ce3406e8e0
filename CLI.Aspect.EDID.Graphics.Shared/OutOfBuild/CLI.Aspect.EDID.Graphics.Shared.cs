/*
 * Wraps each shared graphics value type (int, int lists, SlotInfo lists, connection data,
 * connection caps and DE) in a sealed, serializable property class. Each class is built on the
 * generic Immutable or Writeable base and paired with its Value_ companion type. Every class
 * forwards its constructors to the base in three forms: a named constructor that takes tracking
 * objects, a cousin constructor that starts from an existing property, and a copy constructor from
 * an old one. The out parameters hand the creating code the Secured holders that the base
 * constructor produces, and the two writeable classes add a Validate override that defers to the
 * companion's TryValidate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.EDID.Graphics.Shared
{
    /// <summary>
    /// Immutable property interface for Integers
    /// </summary>
    [Serializable]
    public sealed class IntegerImmutableProperty : Immutable<int, Value_int> 
    {
        /// <summary>
        /// Internal, so only code in this assembly can create the property; the base constructor
        /// assigns currentValue, so the caller holds the Secured current value once construction
        /// returns. The base takes the name first, the reverse of this signature's order.
        /// </summary>
        internal IntegerImmutableProperty(Tracking hasUpdated, out Secured<int, Value_int> currentValue, string myName) : base(myName, hasUpdated, out currentValue)
        {          
        }       
        
        /// <summary>
        /// Builds from an existing property of the same type, and the base again supplies the
        /// Secured current value through the out parameter.
        /// </summary>
        internal IntegerImmutableProperty(IntegerImmutableProperty cousin, out Secured<int, Value_int> currentValue) : base(cousin, out currentValue)
        {            
        }

        /// <summary>
        /// Copy form from an existing instance; unlike the other two constructors it hands out no
        /// Secured holder to the caller.
        /// </summary>
        internal IntegerImmutableProperty(IntegerImmutableProperty old) : base(old)
        {            
        }
    }

    /// <summary>
    /// Immutable property interface for Integer Lists
    /// </summary>
    [Serializable]
    public sealed class IntegerListImmutableProperty : Immutable<List<int>, Value_intList>
    {
        /// <summary>
        /// Same three constructor forms as the integer property, with a list of ints as the value
        /// type.
        /// </summary>
        internal IntegerListImmutableProperty(Tracking hasUpdated, out Secured<List<int>, Value_intList> currentValue, string myName) : base(myName, hasUpdated, out currentValue)
        {
        }

        internal IntegerListImmutableProperty(IntegerListImmutableProperty cousin, out Secured<List<int>, Value_intList> currentValue) : base(cousin, out currentValue)
        {
        }

        internal IntegerListImmutableProperty(IntegerListImmutableProperty old) : base(old)
        {
        }
    }

    /// <summary>
    /// Immutable property interface for SlotInfo Lists
    /// </summary>
    [Serializable]
    public sealed class SlotInfoImmutableProperty : Immutable<List<SlotInfo>, Value_SlotInfoList>
    {
        internal SlotInfoImmutableProperty(Tracking hasUpdated, out Secured<List<SlotInfo>, Value_SlotInfoList> currentValue, string myName) : base(myName, hasUpdated, out currentValue)
        {
        }

        internal SlotInfoImmutableProperty(SlotInfoImmutableProperty cousin, out Secured<List<SlotInfo>, Value_SlotInfoList> currentValue) : base(cousin, out currentValue)
        {
        }

        internal SlotInfoImmutableProperty(SlotInfoImmutableProperty old) : base(old)
        {
        }
    }

    /// <summary>
    /// Writeable property interface for ConnectionData
    /// </summary>
    [Serializable]
    public sealed class ConnectionDataWriteableProperty : Writeable<ConnectionData, Value_ConnectionData> 
    {
        /// <summary>
        /// Writeable properties take a second Tracking object, hasChanges, alongside hasUpdated,
        /// and receive both a Secured current value and a Secured default value from the base
        /// constructor.
        /// </summary>
        internal ConnectionDataWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<ConnectionData, Value_ConnectionData> currentValue, out Secured<ConnectionData, Value_ConnectionData> defaultValue, string myName) : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }
        
        internal ConnectionDataWriteableProperty(ConnectionDataWriteableProperty cousin, out Secured<ConnectionData, Value_ConnectionData> currentValue, out Secured<ConnectionData, Value_ConnectionData> defaultValue) : base(cousin, out currentValue, out defaultValue)
        {   
        } 
              
        internal ConnectionDataWriteableProperty(ConnectionDataWriteableProperty old) : base(old)
        {            
        }
        
        /// <summary>
        /// Overrides the base class's validation hook for ConnectionData; the result is whatever
        /// Value_ConnectionData.TryValidate reports, with no extra checks here.
        /// </summary>
        protected override bool Validate(ConnectionData value)
        {
            return Value_ConnectionData.TryValidate(value);
        }
    }

    /// <summary>
    /// Immutable property interface for the bits in the connection caps
    /// </summary>
    [Serializable]
    public sealed class ConnectionCapsImmutableProperty : Immutable<ConnectionCaps, Value_ConnectionCaps>
    {
        /// <summary>
        /// Connection caps follow the immutable pattern, so only the current value holder is handed
        /// out.
        /// </summary>
        internal ConnectionCapsImmutableProperty(Tracking hasUpdated, out Secured<ConnectionCaps, Value_ConnectionCaps> currentValue, string myName) : base(myName, hasUpdated, out currentValue)
        {
        }

        internal ConnectionCapsImmutableProperty(ConnectionCapsImmutableProperty cousin, out Secured<ConnectionCaps, Value_ConnectionCaps> currentValue) : base(cousin, out currentValue)
        {
        }

        internal ConnectionCapsImmutableProperty(ConnectionCapsImmutableProperty old) : base(old)
        {
        }
    }

    /// <summary>
    /// Writeable property interface for global persistence
    /// </summary>
    [Serializable]
    public sealed class GlobalPersistenceWriteableProperty : Writeable<DE, Value_DE>
    {
        internal GlobalPersistenceWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, string myName) : base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal GlobalPersistenceWriteableProperty(GlobalPersistenceWriteableProperty cousin, out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue) : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal GlobalPersistenceWriteableProperty(GlobalPersistenceWriteableProperty old) : base(old)
        {
        }

        /// <summary>
        /// Same pattern as the ConnectionData validation, so whether a DE value is accepted depends
        /// only on Value_DE.TryValidate.
        /// </summary>
        protected override bool Validate(DE value)
        {
            return Value_DE.TryValidate(value);
        }
    }
       
}
