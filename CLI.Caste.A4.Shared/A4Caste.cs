/*
 * Models an adapter and a caste whose one feature holds two editable lists of strings, one for
 * services to stop and one for services to start. It also defines the value type that compares,
 * hashes, prints and parses those lists as semicolon-separated text. SA4Adapter builds a
 * ServicesFeature, which builds two ServicesListWriteableListProperty instances that share the
 * adapter's change and update trackers; their current and default Secured values travel back to
 * the caller through out parameters. Value_ServicesListStruct stores a clone on each assignment,
 * so the caller's list is not aliased. Each of the four classes has a copy constructor that
 * rebuilds its parts from an existing instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VELVIVEX.CLI.Caste.A4.Shared
{
    /// <summary>
    /// An adapter whose only feature is Services_; every constructor sets Features to a one-element
    /// array holding it.
    /// </summary>
    [Serializable()]
    public sealed class SA4Adapter
        : VELVIVEX.CLI.Foundation.SAdapter
    {
        /// <summary>
        /// The stop/start services feature. The cousin and copy constructors both call the
        /// one-argument ServicesFeature constructor, so each adapter gets its own new instance
        /// rather than sharing one.
        /// </summary>
        public readonly ServicesFeature Services_;

        /// <summary>
        /// Builds a new adapter. The base call assigns hasChanges and hasUpdated first, and the
        /// body then passes those same trackers to the services feature, so both service lists
        /// share the adapter's trackers. The four Secured outs for the current and default
        /// stop/start lists come from the feature's two properties.
        /// </summary>
        public SA4Adapter(string name, string udid, int index, bool nulldriver,
            out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> displayIndex,
            out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> active,
            out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> present,
            VELVIVEX.CLI.Foundation.IAdapter iAdapter,
            out VELVIVEX.CLI.Foundation.Tracking hasChanges,
            out VELVIVEX.CLI.Foundation.Tracking hasUpdated,
            Foundation.ProfileControllingOptions profileOptions,
            out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability,
            VELVIVEX.CLI.Foundation.Value_Usability> usability,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> currentServicesToStop,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> defaultServicesToStop,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> currentServicesToStart,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> defaultServicesToStart)
            : base(
                name: name, index: index, udid: udid, iAdapter: iAdapter,
                hasChanges: out hasChanges, hasUpdated: out hasUpdated,
                profileOptions: profileOptions, nulldriver: nulldriver,
                surfaceIndex: out displayIndex,
                active: out active, present: out present, usability: out usability)
        {
            // Receives the feature's own usability, which is set from Usability(true) right after
            // construction; unlike the adapter's usability out parameter, it is not handed to the
            // caller.
            Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usabilityServices = null;
            Services_ = new ServicesFeature(hasChanges: hasChanges, hasUpdated: hasUpdated, usability: out usabilityServices,
                currentServicesToStop: out currentServicesToStop, defaultServicesToStop: out defaultServicesToStop,
                currentServicesToStart: out currentServicesToStart, defaultServicesToStart: out defaultServicesToStart);
            usabilityServices.SetValue(new VELVIVEX.CLI.Foundation.Usability(true));

            this.Features = new Foundation.Feature[]{ Services_ };             
        }

        /// <summary>
        /// Builds an adapter beside an existing one, with base profile options set to None. The
        /// services feature is copied from cousin through the one-argument ServicesFeature
        /// constructor, so no service-list handles are returned. Because cousin.Services_ is read,
        /// a null cousin fails.
        /// </summary>
        public SA4Adapter(string name, string udid, int index, bool nulldriver,
            out VELVIVEX.CLI.Foundation.Secured<int, VELVIVEX.CLI.Foundation.Value_int> displayIndex,
            out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> active,
            out VELVIVEX.CLI.Foundation.Secured<bool, VELVIVEX.CLI.Foundation.Value_bool> present,

            VELVIVEX.CLI.Foundation.IAdapter iAdapter,
            out VELVIVEX.CLI.Foundation.Tracking hasChanges,
            out VELVIVEX.CLI.Foundation.Tracking hasUpdated,
            SA4Adapter cousin,
            out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usability)
            : base(
                name: name, index: index, udid: udid, iAdapter: iAdapter, 
                hasChanges: out hasChanges, hasUpdated: out hasUpdated, 
                profileOptions: Foundation.ProfileControllingOptions.None, nulldriver: nulldriver, 
                surfaceIndex: out displayIndex,
                active: out active, present: out present, usability: out usability)
        {
            Services_ = new ServicesFeature(cousin.Services_);

            this.Features = new Foundation.Feature[]
            {
                Services_, 
            };             
        }

        /// <summary>
        /// Copies an adapter: base(old) runs first, then the services feature is copied from
        /// old.Services_, so a null old fails.
        /// </summary>
        public SA4Adapter(SA4Adapter old) : base(old)
        {
            Services_ = new ServicesFeature(old.Services_);

            this.Features = new Foundation.Feature[]{
                Services_,
            };
        }
        /// <summary>
        /// Fixed name and UDID strings for A4 adapters; no member of this class reads them.
        /// </summary>
        public static readonly string A4_ADAPTER_NAME = "A4Adapter";
        public static readonly string A4_ADAPTER_UDID = "A4AdapterUDID";
    }

    /// <summary>
    /// Holds a list of service names in a private list that a default-constructed value leaves
    /// null. Equals, GetHashCode and ToString call InitializeIfNeed before reading it, and both
    /// constructors copy their input so no caller's list is shared.
    /// </summary>
    [Serializable()]
    public struct ServicesListStruct
    {
        private List<string> Services_ ;
        /// <summary>
        /// Returns a new copy on every read, so changing the returned list leaves this value
        /// unchanged.
        /// </summary>
        public List<string> Services { get { return new List<string>(Services_); }}

        /// <summary>
        /// A null argument gives an empty list rather than a null one.
        /// </summary>
        public ServicesListStruct(List<string> services)
        {
            Services_ = new List<string>();
            if (services != null)
            {
                Services_.AddRange(services);
            }
        }

        /// <summary>
        /// Copies from another value; if that value's list is null, as in a default struct, the
        /// result holds an empty list.
        /// </summary>
        public ServicesListStruct(ServicesListStruct servicesList)
        {
            Services_ = new List<string>();
            if (servicesList.Services_ != null)
                Services_.AddRange(servicesList.Services_);
        }
        private static readonly char DELIM_CHAR = ';';

        /// <summary>
        /// Replaces a null list with an empty one. Being a struct method, it changes only the copy
        /// it is called on, which is why Equals also calls it on its local Other.
        /// </summary>
        internal void InitializeIfNeed()
        {
            if (this.Services_ == null)
            {
                Services_ = new List<string>();
            }
        }
        /// <summary>
        /// Compares while ignoring order. Two values are equal when their lists have the same count
        /// and each item of this list is found in the other. So "a;b" equals "b;a", but "a;b" does
        /// not equal "a".
        /// </summary>
        public override bool Equals(object obj)
        {
            InitializeIfNeed();
            bool result = true;

            if (obj is ServicesListStruct)
            {
                ServicesListStruct Other = (ServicesListStruct)obj;
                Other.InitializeIfNeed();
                // Counts are checked first; a mismatch gives false without scanning the items.
                result = this.Services_.Count == Other.Services_.Count;
                if (result)
                {
                    foreach (var s in this.Services_)
                    {
                        result = Other.Services_.Contains(s);
                        if (!result)
                            break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Sums the item hashes. Addition does not depend on order, so reordering the items, as in
        /// "a;b" versus "b;a", leaves the hash unchanged, matching Equals, which also ignores
        /// order.
        /// </summary>
        public override int GetHashCode()
        {
            int result = 0;
            InitializeIfNeed();
            foreach (var s in this.Services_)
            {
                result += s.GetHashCode();
            }
            return result;
        }
        /// <summary>
        /// Joins the items with ';' in list order, so ["x","y","z"] gives "x;y;z" and an empty list
        /// gives an empty string; TryParse splits on the same character.
        /// </summary>
        public override string ToString()
        {
            string result = string.Empty;
            InitializeIfNeed();
            foreach (var s in this.Services_)
            {
                if (result != string.Empty)
                {
                    result += DELIM_CHAR;
                }
                result += s;
            }
            return result;
        }


        /// <summary>
        /// Split keeps empty entries, so "a;;b" parses to three items, while "" parses to an empty list. A
        /// null input yields an empty list and returns false. Any non-null string returns true.
        /// </summary>
        public static bool TryParse(string str, out ServicesListStruct result)
        {
            // Stays null for null or empty input; the constructor below turns that null into an
            // empty list.
            List<string> list_string = null;
            if (!string.IsNullOrEmpty(str))
            {
                var tmp = (from s in str.Split(DELIM_CHAR) select s).ToArray();
                if (tmp != null)
                {
                    list_string = new List<string>(tmp);
                }
            }
            result = new ServicesListStruct(list_string);
            return (str != null);
        }
    }
    /// <summary>
    /// Wraps one ServicesListStruct as the value type used with Secured and Writeable in this file.
    /// Parsing forwards through the static TryParse to ServicesListStruct.TryParse, so the same
    /// rules for null and empty input apply.
    /// </summary>
    [Serializable()]
    public struct Value_ServicesListStruct :
        Foundation.IValue<ServicesListStruct>, IEquatable<ServicesListStruct>
    {
        #region Value
        private ServicesListStruct Value_;

        /// <summary>
        /// Copies through the ServicesListStruct copy constructor, giving a new list.
        /// </summary>
        public ServicesListStruct GetClone(ServicesListStruct service)
        {
            return new ServicesListStruct(service);
        }

        public bool TryParsing(string s, out ServicesListStruct result)
        {
            return Value_ServicesListStruct.TryParse(s, out result);
        }

        public static bool TryParse(string s, out ServicesListStruct result)
        {
            return ServicesListStruct.TryParse(str: s, result: out result);
        }

        public bool TryValidating(ServicesListStruct services)
        {
            return Value_ServicesListStruct.TryValidate(services);
        }

        /// <summary>
        /// Returns true for every list, so the Value setter below stores every value it is given.
        /// </summary>
        public static bool TryValidate(ServicesListStruct services)
        {
            return true;
        }

        #region Value_TInterface
        public ServicesListStruct Value
        {
            get { return Value_; }
            // A rejected value would leave Value_ unchanged. Since TryValidating accepts all
            // values, each assignment stores a fresh copy made by GetClone.
            set { if (TryValidating(value)) Value_ = GetClone(value); }
        }
        #endregion Value_TInterface

        /// <summary>
        /// Delegates to ServicesListStruct.Equals, so the comparison ignores order. Because that
        /// call runs InitializeIfNeed on the stored Value_, a null list inside it becomes an empty
        /// one.
        /// </summary>
        public bool Equals(ServicesListStruct other)
        {
            return Value_.Equals(other);
        }

        public override int GetHashCode()
        {
            return Value_.GetHashCode();
        }

        public override string ToString()
        {
            return Value_.ToString();
        }
        #endregion Value
    }
    /// <summary>
    /// A writeable property whose value is a services list; Validate returns true for every list.
    /// </summary>
    [Serializable()]
    public sealed class ServicesListWriteableListProperty
        : Foundation.Writeable<ServicesListStruct, Value_ServicesListStruct>
    {
        /// <summary>
        /// Passes the name and the shared trackers to the base, which assigns the current and
        /// default Secured values returned to the caller.
        /// </summary>
        public ServicesListWriteableListProperty(string name,
            Foundation.Tracking hasChanges,
            Foundation.Tracking hasUpdated,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> currentValue,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Builds a property from cousin; its own current and default Secured values come from the
        /// base constructor through the outs.
        /// </summary>
        public ServicesListWriteableListProperty(ServicesListWriteableListProperty cousin,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> currentValue,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { 
        }

        /// <summary>
        /// Copies Requested and Client from old. Each is first set to an empty list whose inner
        /// list is non-null, then to old's value.
        /// </summary>
        public ServicesListWriteableListProperty(ServicesListWriteableListProperty old)
            : base(old)
        {
            var temp = new ServicesListStruct();
            temp.InitializeIfNeed();
            this.Requested = temp;
            this.Requested = old.Requested;

            this.Client = temp;
            this.Client = old.Client;
        }
        protected override bool Validate(ServicesListStruct value)
        {
            return true;
        }
    }   

    /// <summary>
    /// A feature named A4Services that holds two service-list properties, with StopServices before
    /// StartServices in Writeables and an empty Immutables. All three constructors build this same
    /// layout and differ only in where the properties come from.
    /// </summary>
    [Serializable()]
    public sealed class ServicesFeature
        : Foundation.Feature
    {
        public static readonly string MyName = "A4Services";
        public static readonly string StopServicesPropertyName = "StopServices";
        public static readonly string StartServicesPropertyName = "StartServices";

        public readonly ServicesListWriteableListProperty StopServices;
        public readonly ServicesListWriteableListProperty StartServices;

        /// <summary>
        /// Builds a new feature. Both properties share the given trackers, and each returns its
        /// current and default values, so the caller gets four list handles plus the feature's
        /// usability.
        /// </summary>
        public ServicesFeature(
            Foundation.Tracking hasChanges,
            Foundation.Tracking hasUpdated,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> currentServicesToStop,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> defaultServicesToStop,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> currentServicesToStart,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> defaultServicesToStart)
            : base(ServicesFeature.MyName, hasChanges, hasUpdated, out usability)
        {
            StopServices = new ServicesListWriteableListProperty(StopServicesPropertyName,
                hasChanges, hasUpdated, out currentServicesToStop, out defaultServicesToStop);

            StartServices = new ServicesListWriteableListProperty(StartServicesPropertyName,
                hasChanges, hasUpdated, out currentServicesToStart, out defaultServicesToStart);
            this.Writeables = new Foundation.IWriteable[]
            {
                StopServices,
                StartServices,
            };
            this.Immutables = new Foundation.IImmutable[]{ };
        }

        /// <summary>
        /// Builds each property with the property cousin constructor, which returns current and
        /// default values through the outs. The one-argument constructor below copies the
        /// properties without returning any.
        /// </summary>
        internal ServicesFeature(ServicesFeature cousin,
            out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability,
            out Foundation.Secured<ServicesListStruct,  Value_ServicesListStruct> currentServicesToStop,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> defaultServicesToStop,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> currentServicesToStart,
            out Foundation.Secured<ServicesListStruct, Value_ServicesListStruct> defaultServicesToStart)
            : base(cousin, out usability)
        {
            StopServices = new ServicesListWriteableListProperty(cousin.StopServices, out currentServicesToStop, out defaultServicesToStop);
            StartServices = new ServicesListWriteableListProperty(cousin.StartServices, out currentServicesToStart, out defaultServicesToStart);

            this.Writeables = new Foundation.IWriteable[]
            {
                StopServices,
                StartServices,
            };
            this.Immutables = new Foundation.IImmutable[]{ };
        }

        /// <summary>
        /// Copies both properties from old through their copy constructors; old's properties are
        /// read, so a null old fails.
        /// </summary>
        public ServicesFeature(ServicesFeature old) : base(old)
        {
            StopServices = new ServicesListWriteableListProperty(old.StopServices);
            StartServices = new ServicesListWriteableListProperty(old.StartServices);

            this.Writeables = new Foundation.IWriteable[]
            {
                StopServices,
                StartServices,
            };
            this.Immutables = new Foundation.IImmutable[]{ };
        }
    }

    /// <summary>
    /// A caste named "A4" that stores the component it was given. Its copy constructor shares the
    /// same component reference instead of copying the component.
    /// </summary>
    [Serializable()]
    public sealed class SA4Caste
        : Foundation.SCaste
    {
        public static readonly string CasteName = "A4";
        public readonly Foundation.IComponent IComponent;

        public SA4Caste(
            VELVIVEX.CLI.Foundation.ICaste iCaste,
            Foundation.IComponent iComponent,
            out VELVIVEX.CLI.Foundation.Tracking hasChanges,
            out VELVIVEX.CLI.Foundation.Tracking hasUpdated,
            Foundation.ProfileControllingOptions profileOptions,
            bool nulldriver,
            out VELVIVEX.CLI.Foundation.Secured<VELVIVEX.CLI.Foundation.Usability, VELVIVEX.CLI.Foundation.Value_Usability> usability)
            : base(CasteName, iCaste,
                out hasChanges, out hasUpdated,
                profileOptions, nulldriver, out usability)
        {
            IComponent = iComponent;
        }

        public SA4Caste(SA4Caste old)
            : base(old)
        {
            IComponent = old.IComponent;
        }
    }


    /// <summary>
    /// Caste interface that joins the three inherited interfaces and adds one read-only flag,
    /// IsUserAuthorized.
    /// </summary>
    public interface IA4Caste :
        Foundation.ICaste, Foundation.ICCAAFP, LOG.Foundation.IMBRO
    {
        bool IsUserAuthorized { get; }
    }
}
