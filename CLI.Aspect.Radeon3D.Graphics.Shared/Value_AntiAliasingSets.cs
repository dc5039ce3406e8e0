/*
 * Defines the serializable value types for anti-aliasing settings and their sets. AASet is a list
 * of levels, AAMappingStruct is a triple of ints (MVPU, DriverAA, DisplayAA), AAFValueStruct is a
 * named filter value, and AAFMappingStruct is a level, a filter name and an effective level. Each
 * single-item struct writes and reads an underscore-separated text form, and every set's
 * constructors build a new list of copied items, so no list is shared with the source. Each Value_
 * struct implements IValue for one set type and stores a GetClone copy whenever a value passes
 * TryValidating.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    /// <summary>
    /// AASet 
    /// </summary>
    [Serializable]
    public struct AASet
    {
        ///<summary>storing the list of AA from lowest to highest</summary>
        public List<int> aaSet;

        ///<summary>copy constructor.</summary>
        public AASet(List<int> s)
        {
            // Copies s into a new list; null gives an empty list, so aaSet is non-null after
            // either constructor.
            if (s != null)
            { aaSet = new List<int>(s); }
            else
            { aaSet = new List<int>(); }
        }

        ///<summary>copy constructor.</summary>
        public AASet(AASet input)
        {
            // A default AASet has a null aaSet, and this constructor turns that into an empty
            // list.
            if (input.aaSet != null) { aaSet = new List<int>(input.aaSet); }
            else { aaSet = new List<int>(); }
        }
    }

    [Serializable]
    public struct Value_AASet : IValue<AASet>, IEquatable<AASet>
    {
        //------------------------------
        #region IValue type casting support
        //
        // SUPPORT IS COMMON FOR ALL IMPLEMENTATIONS
        //
        ////////////////////////////////
        // Value where the data is stored inside the value type.
        //
        private AASet Value_;

        /// <summary>Over-ride the standard <see cref="Object.ToString()"/>
        /// method to return the stringified version of the <see cref="Value"/>.</summary>
        /// <returns>Stringified version of the <see cref="Value"/>.</returns>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Initializes a new instance of an Value_AASet with a Value already set.
        /// </summary>
        /// <param name="value"></param>
        public Value_AASet(AASet value)
        {
            // Value_ is set first so the struct is fully assigned before the Value setter runs.
            Value_ = new AASet();
            Value = value;
        }

        public AASet Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    // The clone has its own list, so later edits to the caller's AASet do not
                    // change the stored one.
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse(string s, out AASet result)
        {
            result = new AASet();
            return true;
        }

        public bool TryParsing(string s, out AASet result)
        {
            return TryParse(s, out result);
        }

        public override bool Equals(object obj)
        {
            return false;
        }
        public bool Equals(AASet obj)
        {
            return false;
        }
        public override int GetHashCode()
        {
            return 0;
        }

        public static bool TryValidate(AASet value)
        {
            return true;
        }
        public bool TryValidating(AASet value)
        {
            return TryValidate(value);
        }

        public AASet GetClone(AASet value)
        {
            return new AASet(value);
        }

        #endregion // IValue type casting support
        //------------------------------
    }

    [Serializable]
    public struct AAMappingStruct
    {
        /// <summary>
        /// The UI AA value (i.e. AA on SysInfo and AppProfiles page), not the MVPU amount
        /// This will be used as the key value (i.e. what we look up )
        /// </summary>
        public int MVPU;

        /// <summary>
        /// The value written to the registry for the driver
        /// </summary>
        public int DriverAA;

        /// <summary>
        /// The value returned when calling the dispatch to retrieve the anti aliasing level
        /// </summary>
        public int DisplayAA;

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="input"></param>
        public AAMappingStruct(AAMappingStruct input)
        {
            MVPU = input.MVPU;
            DriverAA = input.DriverAA;
            DisplayAA = input.DisplayAA;
        }

        /// <summary>
        /// Reads the form ToString writes, MVPU_DriverAA_DisplayAA: "4_2_8" gives 4, 2 and 8. Empty
        /// parts are dropped, so "4__2_8" also parses. Anything other than three parts, a
        /// non-number or an int overflow returns false.
        /// </summary>
        public static bool TryParse(string s, out AAMappingStruct result)
        {
            result = new AAMappingStruct();
            // A null or empty s returns false with all three fields left at 0.
            if (!(string.IsNullOrEmpty(s)))
            {
                string[] s1 = s.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                if (null != s1 && 3 == s1.Length)
                {
                    try
                    {
                        // The fields are set one at a time, so on failure result can keep the
                        // values parsed before the bad part. "4_x_8" returns false with MVPU
                        // already set to 4.
                        result.MVPU = int.Parse(s1[0]);
                        result.DriverAA = int.Parse(s1[1]);
                        result.DisplayAA = int.Parse(s1[2]);
                        return true;
                    }
                    catch { }
                }
            }
            return false;
        }
        
        public override string ToString()
        {
            // Writes the text TryParse reads. Negative values keep their '-', so -1, 2, 8 give
            // "-1_2_8", which still reads back.
            return MVPU + "_" + DriverAA + "_" + DisplayAA;
        }

    }

    [Serializable]
    public struct AAMappingSet
    {
        
        public List<AAMappingStruct> MappingSet;

        /// <summary>
        /// Both constructors build a new list of copied mappings. A null source list, including the
        /// one in a default AAMappingSet, gives an empty list, never null.
        /// </summary>
        public AAMappingSet(List<AAMappingStruct> m)
        {
            MappingSet = new List<AAMappingStruct>();
            if (m != null)
            {
                foreach (AAMappingStruct mp in m)
                {
                    MappingSet.Add(new AAMappingStruct(mp));
                }
            }
        }
        public AAMappingSet(AAMappingSet input)
        {
            MappingSet = new List<AAMappingStruct>();
            if (input.MappingSet != null)
            {
                foreach (AAMappingStruct mp in input.MappingSet)
                {
                    MappingSet.Add(new AAMappingStruct(mp));
                }
            }
        }
    }

    [Serializable]
    public struct Value_AAMappingSet : IValue<AAMappingSet>, IEquatable<AAMappingSet>
    {
        //------------------------------
        #region IValue type casting support
        //
        // SUPPORT IS COMMON FOR ALL IMPLEMENTATIONS
        //
        ////////////////////////////////
        // Value where the data is stored inside the value type.
        //
        private AAMappingSet Value_;

        /// <summary>Over-ride the standard <see cref="Object.ToString()"/>
        /// method to return the stringified version of the <see cref="Value"/>.</summary>
        /// <returns>Stringified version of the <see cref="Value"/>.</returns>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Initializes a new instance of an Value_AAMappingSet with a Value already set.
        /// </summary>
        /// <param name="value"></param>
        public Value_AAMappingSet(AAMappingSet value)
        {
            // Same pattern as Value_AASet: Value_ is assigned first, and the setter then stores a
            // copy.
            Value_ = new AAMappingSet();
            Value = value;
        }

        public AAMappingSet Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    // GetClone goes through AAMappingSet's copy constructor, so the stored set
                    // gets a fresh list of copied mappings.
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse(string s, out AAMappingSet result)
        {
            result = new AAMappingSet();
            return true;
        }

        public bool TryParsing(string s, out AAMappingSet result)
        {
            return TryParse(s, out result);
        }

        public override bool Equals(object obj)
        {
            return false;
        }
        public bool Equals(AAMappingSet obj)
        {
            return false;
        }
        public override int GetHashCode()
        {
            return 0;
        }

        public static bool TryValidate(AAMappingSet value)
        {
            return true;
        }
        public bool TryValidating(AAMappingSet value)
        {
            return TryValidate(value);
        }

        public AAMappingSet GetClone(AAMappingSet value)
        {
            return new AAMappingSet(value);
        }

        #endregion // IValue type casting support
        //------------------------------
    }

    [Serializable]
    public struct AAFValueStruct
    {
        public string filterName;
        public int filterValue;
        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="input"></param>
        public AAFValueStruct(AAFValueStruct input)
        {
            // Strings are immutable, so copying the name reference keeps the copy independent.
            filterName = input.filterName;
            filterValue = input.filterValue;
        }

        /// <summary>
        /// Reads name_value: "box_4" gives filterName "box" and filterValue 4. A name that contains
        /// '_' yields three parts and fails. A null name, which ToString writes as "_4", loses its
        /// empty part and fails too.
        /// </summary>
        public static bool TryParse(string s, out AAFValueStruct result)
        {
            result = new AAFValueStruct();
            // A null or empty s returns false with filterName null and filterValue 0.
            if (!(string.IsNullOrEmpty(s)))
            {
                string[] s1 = s.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                if (null != s1 && 2 == s1.Length)
                {
                    try
                    {
                        result.filterName = s1[0];
                        // filterName is set before int.Parse, so on a bad number result keeps the
                        // name while false is returned.
                        result.filterValue = int.Parse(s1[1]);
                        return true;
                    }
                    catch { }
                }
            }
            return false;
        }
        public override string ToString()
        {
            return filterName + "_" + filterValue;
        }
    }
    

    [Serializable]
    public struct AAFValueSet
    {
        
        public List<AAFValueStruct> ValueSet;

        /// <summary>
        /// Both constructors copy every item into a new list; a null source gives an empty list.
        /// </summary>
        public AAFValueSet(List<AAFValueStruct> v)
        {
            ValueSet = new List<AAFValueStruct>();
            if (v != null)
            {
                foreach (AAFValueStruct val in v)
                {
                    ValueSet.Add(new AAFValueStruct(val));
                }
            }
        }
        public AAFValueSet(AAFValueSet input)
        {
            ValueSet = new List<AAFValueStruct>();
            if (input.ValueSet != null)
            {
                foreach (AAFValueStruct val in input.ValueSet)
                {
                    ValueSet.Add(new AAFValueStruct(val));
                }
            }
           
        }
    }

    [Serializable]
    public struct Value_AAFValueSet : IValue<AAFValueSet>, IEquatable<AAFValueSet>
    {
        //------------------------------
        #region IValue type casting support
        //
        // SUPPORT IS COMMON FOR ALL IMPLEMENTATIONS
        //
        ////////////////////////////////
        // Value where the data is stored inside the value type.
        //
        private AAFValueSet Value_;

        /// <summary>Over-ride the standard <see cref="Object.ToString()"/>
        /// method to return the stringified version of the <see cref="Value"/>.</summary>
        /// <returns>Stringified version of the <see cref="Value"/>.</returns>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Initializes a new instance of an Value_AAFValueSet with a Value already set.
        /// </summary>
        /// <param name="value"></param>
        public Value_AAFValueSet(AAFValueSet value)
        {
            // Value_ is assigned before the setter runs, and the setter stores a clone with its
            // own list.
            Value_ = new AAFValueSet();
            Value = value;
        }

        public AAFValueSet Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse(string s, out AAFValueSet result)
        {
            result = new AAFValueSet();
            return true;
        }

        public bool TryParsing(string s, out AAFValueSet result)
        {
            return TryParse(s, out result);
        }

        public override bool Equals(object obj)
        {
            return false;
        }
        public bool Equals(AAFValueSet obj)
        {
            return false;
        }
        public override int GetHashCode()
        {
            return 0;
        }

        public static bool TryValidate(AAFValueSet value)
        {
            return true;
        }
        public bool TryValidating(AAFValueSet value)
        {
            return TryValidate(value);
        }

        public AAFValueSet GetClone(AAFValueSet value)
        {
            return new AAFValueSet(value);
        }

        #endregion // IValue type casting support
        //------------------------------
    }

    [Serializable]
    public struct AAFMappingStruct
    {
        public int AALevel;
        public string FilterName;
        public int EffectiveAA;

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="input"></param>
        public AAFMappingStruct(AAFMappingStruct input)
        {
            AALevel = input.AALevel;
            FilterName = input.FilterName;
            EffectiveAA = input.EffectiveAA;
        }

        /// <summary>
        /// Reads AALevel_FilterName_EffectiveAA: "4_box_8" gives 4, "box" and 8. Empty parts are
        /// dropped before counting, so a null or empty FilterName, which ToString writes as "4__8",
        /// does not read back. A name that contains '_' fails because it gives four parts.
        /// </summary>
        public static bool TryParse(string s, out AAFMappingStruct result)
        {
            result = new AAFMappingStruct();
            // A null or empty s returns false with both ints 0 and FilterName null.
            if (!(string.IsNullOrEmpty(s)))
            {
                string[] s1 = s.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
                if (null != s1 && 3 == s1.Length)
                {
                    try
                    {
                        // A failure at the last number still leaves AALevel and FilterName set in
                        // result while false is returned.
                        result.AALevel = int.Parse(s1[0]);
                        result.FilterName = s1[1];
                        result.EffectiveAA = int.Parse(s1[2]);
                        return true;
                    }
                    catch { }
                }
            }
            return false;
        }

        public override string ToString()
        {
            return AALevel + "_" + FilterName + "_" + EffectiveAA;
        }

    }

    [Serializable]
    public struct AAFMappingSet
    {

        public List<AAFMappingStruct> MappingSet;

        /// <summary>
        /// Both constructors copy every mapping into a new list; a null source gives an empty list.
        /// </summary>
        public AAFMappingSet(List<AAFMappingStruct> m)
        {
            MappingSet = new List<AAFMappingStruct>();
            if (m != null)
            {
                foreach (AAFMappingStruct mp in m)
                {
                    MappingSet.Add(new AAFMappingStruct(mp));
                }
            }
        }
        public AAFMappingSet(AAFMappingSet input)
        {
            MappingSet = new List<AAFMappingStruct>();
            if (input.MappingSet != null)
            {
                foreach (AAFMappingStruct mp in input.MappingSet)
                {
                    MappingSet.Add(new AAFMappingStruct(mp));
                }
            }
        }
    }

    [Serializable]
    public struct Value_AAFMappingSet : IValue<AAFMappingSet>, IEquatable<AAFMappingSet>
    {
        //------------------------------
        #region IValue type casting support
        //
        // SUPPORT IS COMMON FOR ALL IMPLEMENTATIONS
        //
        ////////////////////////////////
        // Value where the data is stored inside the value type.
        //
        private AAFMappingSet Value_;

        /// <summary>Over-ride the standard <see cref="Object.ToString()"/>
        /// method to return the stringified version of the <see cref="Value"/>.</summary>
        /// <returns>Stringified version of the <see cref="Value"/>.</returns>
        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Initializes a new instance of an Value_AAFMappingSet with a Value already set.
        /// </summary>
        /// <param name="value"></param>
        public Value_AAFMappingSet(AAFMappingSet value)
        {
            // Value_ is set first so the struct is fully assigned, and the setter then stores a
            // clone made by AAFMappingSet's copy constructor.
            Value_ = new AAFMappingSet();
            Value = value;
        }

        public AAFMappingSet Value
        {
            get
            {
                return Value_;
            }
            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse(string s, out AAFMappingSet result)
        {
            result = new AAFMappingSet();
            return true;
        }

        public bool TryParsing(string s, out AAFMappingSet result)
        {
            return TryParse(s, out result);
        }

        public override bool Equals(object obj)
        {
            return false;
        }
        public bool Equals(AAFMappingSet obj)
        {
            return false;
        }
        public override int GetHashCode()
        {
            return 0;
        }

        public static bool TryValidate(AAFMappingSet value)
        {
            return true;
        }
        public bool TryValidating(AAFMappingSet value)
        {
            return TryValidate(value);
        }

        public AAFMappingSet GetClone(AAFMappingSet value)
        {
            return new AAFMappingSet(value);
        }

        #endregion // IValue type casting support
        //------------------------------
    }
} // namespace
