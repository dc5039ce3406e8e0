/*
 * Holds workstation profile settings as values that are deep-copied rather than shared, and wraps
 * them in properties whose writes go through an IAccess object. SWorkStationProfile keeps a list
 * of PROFILEENTRY items and SWorkStationActiveProfile keeps one entry, each with a selected index;
 * both offer CloneInfo to copy in and CheckEqual to compare. The SProperty_ wrappers own one
 * stored instance and run DoGet and DoSet as callbacks handed to iAccess.Access; the two profile
 * wrappers hand out fresh copies on read. The abstract setting classes pair such a wrapper, read
 * and written as T, with three local copies C, D and L, and judge UnApplied and AtDefault by
 * comparing C and D against T.
 */
namespace     VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    //********************************************
    #region Using Directives

    using System;
    using System.Collections;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;

    //********************************************
    #endregion

    //********************************************
    // Container Property
    //********************************************
    sealed public class SProperty_DE : RProperty
    {
        #region Private Declaration

        /// <summary>
        /// Delegate to DoSet built once in the constructor, so each write of V hands the same
        /// callback to iAccess.Access.
        /// </summary>
        private readonly AccessCallBack CallDoSet;
        private DE                      _V;

        #endregion

        #region Methods

        public SProperty_DE(IAccess inIAccess)
            :
            base(inIAccess)
        {
            CallDoSet = this.DoSet;
        }

        /// <summary>
        /// Callback run by iAccess.Access on a write; the cast throws InvalidCastException if Value
        /// is not a DE, and the argument itself is returned.
        /// </summary>
        public Object DoSet(Object Value)
        {
            _V = (DE)Value;
            return Value;
        }

        #endregion

        #region Public Accessors

        /// <summary>
        /// Writes go through iAccess.Access, but reads return _V directly without going through it,
        /// so a read gives whatever DoSet last stored.
        /// </summary>
        public DE V
        {
            set
            {
                iAccess.Access(CallDoSet, value);
            }
            get
            {
                return _V;
            }
        }

        #endregion
    }

    /// <summary>
    /// Serializable profile list plus a selected index that the default constructor sets to -1.
    /// </summary>
    [Serializable]
    sealed public class SWorkStationProfile
    {
        /// <summary>
        /// Meant to hold PROFILEENTRY objects only, since CheckEqual and CloneInfo cast every item
        /// and throw InvalidCastException on any other type.
        /// </summary>
        public ArrayList proFileList;
        public int       nCurrentSelected;
        
        public SWorkStationProfile()
        {
            this.proFileList       = new ArrayList();
            this.nCurrentSelected  = -1;
        }

        /// <summary>
        /// Deep copy; reading nCurrentSelected first means a null argument throws
        /// NullReferenceException here rather than reaching CloneInfo's null check.
        /// </summary>
        public SWorkStationProfile(SWorkStationProfile WorkStationProfileIn)
        {
            this.proFileList       = new ArrayList();
            this.nCurrentSelected  = WorkStationProfileIn.nCurrentSelected;
            CloneInfo(WorkStationProfileIn);
        } 

        /// <summary>
        /// Equal when both lists have the same count and each pair at the same index passes
        /// PROFILEENTRY.CheckEqual, so order matters and nCurrentSelected is not compared. Example:
        /// two empty lists are equal, while lists of 2 and 3 entries give false without any entry
        /// being looked at. Null gives false.
        /// </summary>
        public bool CheckEqual(SWorkStationProfile WorkStationProfileIn)
        {
            if( WorkStationProfileIn != null)
            {
                PROFILEENTRY proFileCurrent = null;
                PROFILEENTRY proFileIn      = null;
                 
                if(proFileList.Count == WorkStationProfileIn.proFileList.Count)
                {
                    for(int i = 0; i < this.proFileList.Count; i++)
                    {
                        proFileCurrent  = (PROFILEENTRY)this.proFileList[i];
                        proFileIn       = (PROFILEENTRY)WorkStationProfileIn.proFileList[i];
			
                        if(!proFileCurrent.CheckEqual(proFileIn))
                        {
                            return false;
                        }
                    }
        		}
        		else
        		{
        			return false;
        		}
            }
            else
            {
    			return false;
    		}
            return true;
        }

        /// <summary>
        /// Replaces this profile's contents with deep copies of the source's entries, each built by
        /// the PROFILEENTRY copy constructor, so later edits to either side don't reach the other.
        /// Null returns false and leaves this instance unchanged; any other input returns true.
        /// </summary>
        public bool CloneInfo(SWorkStationProfile WorkStationProfileIn)
        {
            bool bRet     = true;
            
            if( WorkStationProfileIn != null)
            {
                this.nCurrentSelected = WorkStationProfileIn.nCurrentSelected;
                
                PROFILEENTRY proFileIn = null;
                
                // Clearing first keeps entries from an earlier clone from piling up ahead of the
                // copied ones.
                this.proFileList.Clear();
                for(int i = 0; i < WorkStationProfileIn.proFileList.Count; i++)
                {
                    proFileIn = new PROFILEENTRY((PROFILEENTRY)WorkStationProfileIn.proFileList[i]);
                    this.proFileList.Add(proFileIn);
                }
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }
    }

//*******************************************************************************
// we will always have a wrapper around the content to insure that we do not
// access ConcurrentServer content
//*******************************************************************************
    sealed public class SProperty_WorkStationProfile : RProperty
    {
        #region Private Declaration

        private readonly AccessCallBack CallDoGet;

        private readonly AccessCallBack CallDoSet;

        /// <summary>
        /// The only stored value; created once, then only overwritten in place by DoSet and never
        /// handed out itself.
        /// </summary>
        private SWorkStationProfile       _V;

        #endregion   

        public SProperty_WorkStationProfile(IAccess inIAccess)
        :
        base(inIAccess)
        {
            _V   = new SWorkStationProfile();

            CallDoGet = DoGet;
            CallDoSet = DoSet;
        }

        /// <summary>
        /// Returns a fresh deep copy each time, so a caller editing what V returns doesn't change
        /// _V; the argument is ignored.
        /// </summary>
        public Object DoGet(Object Value)
        {
            return new SWorkStationProfile(_V);
        }

        /// <summary>
        /// Copies into the existing _V instead of keeping the caller's object; a null Value makes
        /// CloneInfo return false and leaves _V as it was.
        /// </summary>
        public Object DoSet(Object Value)
        {
            _V.CloneInfo((SWorkStationProfile)Value);
            return Value;
        }

        public SWorkStationProfile V
        {
            set
            {
                iAccess.Access(CallDoSet,value);
            }
            get
            {
                // The as cast yields null if Access returns anything other than an
                // SWorkStationProfile.
                return iAccess.Access(CallDoGet,null,false) as SWorkStationProfile;
            }
        }
    }
//*******************
//  define a Critical Section entity for workstation profile independently from this intermediate definition of symmetric content
//*******************

    [Serializable]
    abstract public class SPropertySetting_WorkStationProfile : SProperty
    {
        /// <summary>
        /// Local profiles owned by this setting, apart from the wrapped value in _R; C and D are
        /// compared against T below, and L is read by no method in this class.
        /// </summary>
        SWorkStationProfile   _C;
        SWorkStationProfile   _D;
        SWorkStationProfile   _L;

        SProperty_WorkStationProfile _R;

        /// <param name="R">SProperty_WorkStationProfile</param>
        protected SPropertySetting_WorkStationProfile(SProperty_WorkStationProfile R,
                                                      String strName) :
                                                      base(strName)
        {
            // A missing wrapper is logged and rejected at construction, so T, UnApplied and
            // AtDefault can use _R without a null check.
            if(R == null)
            {
                Services.LogError("Null Parameters: ");
                throw new Exception("Null Parameters: ");
            }
   
            _C    = new SWorkStationProfile();
            _D    = new SWorkStationProfile();
            _L    = new SWorkStationProfile();

            _R = R;
        }

        //EXTENSION Point 3: gate through a validator when a given value is critical and sensitive
        virtual protected bool Validate(SWorkStationProfile Source)
        {
            // Accepts every value; a subclass override returning false makes the C, D, L and T
            // setters drop the write without any error.
            return true;
        }

        /// <summary>
        /// The getter returns the live _C, so changes made through it skip Validate; the setter
        /// copies into _C rather than storing the caller's reference.
        /// </summary>
        virtual public SWorkStationProfile C
        {
            get
            {
                return _C;
            }

            set
            {
                if(Validate(value))
                {
                    _C.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// Same copy-in pattern as C, for the profile that AtDefault compares against.
        /// </summary>
        virtual public SWorkStationProfile D
        {
            get
            {
                return _D;
            }

            set
            {
                if (Validate(value))
                {
                    _D.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// Same copy-in pattern as C; L takes part in neither comparison below.
        /// </summary>
        virtual public SWorkStationProfile L
        {
            get
            {
                return _L;
            }

            set
            {
                if (Validate(value))
                {
                    _L.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// Goes through _R.V, so each read is a new copy made by DoGet and each accepted write is
        /// copied into the wrapper's stored profile by DoSet.
        /// </summary>
        virtual public SWorkStationProfile T
        {
            get
            {
                return _R.V;
            }

            set
            {
                if (Validate(value))
                {
                    _R.V = value;
                }
            }
        }

        //*************
        // these are based on the _R Property
        // Apply Cancel states are not synchronized between the
        // contexts, the display context changes the Cancel and Apply
        // states of the model context by default
        //*************

        override public bool UnApplied()
        {
            // True when C differs from the current T, for example C holding two entries while T
            // holds three; since CheckEqual ignores nCurrentSelected, a change of selection alone
            // does not count.
            return (!(C.CheckEqual(this.T)));
        }
        
        override public bool AtDefault()
        {
            // True when D matches T entry by entry; a T that differs only in nCurrentSelected
            // still counts as at default.
            return D.CheckEqual(this.T);
        }
    }

//***************************************
// defines each of the active profile setting templates
//***************************************
    [Serializable]
    sealed public class SWorkStationActiveProfile
    {
        /// <summary>
        /// Set by both constructors, and CloneInfo copies into it rather than replacing it.
        /// </summary>
        public PROFILEENTRY   proFileActive;
        public int            nCurrentSelected;
        
        public SWorkStationActiveProfile()
        {
            this.nCurrentSelected  = -1;
            this.proFileActive     = new PROFILEENTRY();
        }

        /// <summary>
        /// A null argument throws NullReferenceException on the first line, before CloneInfo can
        /// check it.
        /// </summary>
        public SWorkStationActiveProfile(SWorkStationActiveProfile WorkStationActiveProfileIn)
        {
            this.nCurrentSelected  = WorkStationActiveProfileIn.nCurrentSelected;
            this.proFileActive     = new PROFILEENTRY();
            CloneInfo(WorkStationActiveProfileIn);
        } 

        /// <summary>
        /// Compares only proFileActive through PROFILEENTRY.CheckEqual; nCurrentSelected is ignored
        /// and null gives false.
        /// </summary>
        public bool CheckEqual(SWorkStationActiveProfile WorkStationActiveProfileIn)
        {
            if( WorkStationActiveProfileIn != null)
            {
                if(!this.proFileActive.CheckEqual(WorkStationActiveProfileIn.proFileActive))
                {
                    return false;
                }
            }
            else
            {
    			return false;
    		}
            return true;
        }

        public bool CloneInfo(SWorkStationActiveProfile WorkStationActiveProfileIn)
        {
            bool bRet     = true;
            
            if( WorkStationActiveProfileIn != null)
            {
                // The index is copied before the entry, so it is updated even when
                // PROFILEENTRY.CloneInfo then reports failure and the method returns false.
                this.nCurrentSelected = WorkStationActiveProfileIn.nCurrentSelected;
                if(!this.proFileActive.CloneInfo(WorkStationActiveProfileIn.proFileActive))
                {
                    bRet = false;
                }
            }
            else
            {
                bRet = false;
            }
            return bRet;
        }
    }

//*******************************************************************************
// we will always have a wrapper around the content to insure that we do not
// access ConcurrentServer content
//*******************************************************************************
    sealed public class SProperty_WorkStationActiveProfile : RProperty
    {
        #region Private Declaration

        private readonly AccessCallBack CallDoGet;

        private readonly AccessCallBack CallDoSet;

        private SWorkStationActiveProfile       _V;

        #endregion   

        public SProperty_WorkStationActiveProfile(IAccess inIAccess)
            :
            base(inIAccess)
        {
            _V   = new SWorkStationActiveProfile();

            CallDoGet = DoGet;
            CallDoSet = DoSet;
        }

        /// <summary>
        /// Returns a fresh copy each call so callers can't change _V through a value read from V.
        /// </summary>
        public Object DoGet(Object Value)
        {
            return new SWorkStationActiveProfile(_V);
        }

        public Object DoSet(Object Value)
        {
            // Copies into the kept _V; null leaves it unchanged because CloneInfo returns false.
            _V.CloneInfo((SWorkStationActiveProfile)Value);
            return Value;
        }

        public SWorkStationActiveProfile V
        {
            set
            {
                iAccess.Access(CallDoSet,value);
            }
            get
            {
                // Null if Access returns anything other than an SWorkStationActiveProfile.
                return iAccess.Access(CallDoGet,null,false) as SWorkStationActiveProfile;
            }
        }
    }

//*******************
//   define a Critical Section entity for workstation profile independently from this intermediate definition of symmetric content
//*******************

    [Serializable]
    abstract public class SPropertySetting_WorkStationActiveProfile : SProperty
    {
        SWorkStationActiveProfile   _C;
        SWorkStationActiveProfile   _D;
        SWorkStationActiveProfile   _L;

        SProperty_WorkStationActiveProfile _R;

        /// <summary>
        /// Set once from the constructor arguments and not read anywhere in this class.
        /// </summary>
        public readonly Int32 nReboot;
        public readonly Int32 nRebootEx;

        /// <param name="R">SProperty_WorkStationActiveProfile</param>
        protected SPropertySetting_WorkStationActiveProfile(
            Int32 tReboot,
            Int32 tRebootEx,
            SProperty_WorkStationActiveProfile R,String strName) :
            base(strName)
        {
            // A null wrapper is logged and rejected, so _R is never null once construction
            // succeeds.
            if(R == null)
            {
                Services.LogError("Null Parameters: ");
                throw new Exception("Null Parameters: ");
            }

            nReboot = tReboot;
            nRebootEx = tRebootEx;

            _C = new SWorkStationActiveProfile();
            _D = new SWorkStationActiveProfile();
            _L = new SWorkStationActiveProfile();

            _R = R;
        }

//EXTENSION Point 3: gate through a validator when a given value is critical and sensitive
        virtual protected bool Validate(SWorkStationActiveProfile Source)
        {
            // The default accepts all values, including null, which the C, D and L setters then
            // pass to CloneInfo, where it is ignored.
            return true;
        }

        /// <summary>
        /// The getter hands out the live _C, so edits through it skip Validate.
        /// </summary>
        virtual public SWorkStationActiveProfile C
        {
            get
            {
                return _C;
            }

            set
            {
                if(Validate(value))
                {
                    _C.CloneInfo(value);
                }
            }
        }

        virtual public SWorkStationActiveProfile D
        {
            get
            {
                return _D;
            }

            set
            {
                if (Validate(value))
                {
                    _D.CloneInfo(value);
                }
            }
        }

        virtual public SWorkStationActiveProfile L
        {
            get
            {
                return _L;
            }

            set
            {
                if (Validate(value))
                {
                    _L.CloneInfo(value);
                }
            }
        }

        /// <summary>
        /// Each read goes through _R.V and returns a new copy, so two reads give distinct objects
        /// that compare equal.
        /// </summary>
        virtual public SWorkStationActiveProfile T
        {
            get
            {
                return _R.V;
            }

            set
            {
                if (Validate(value))
                {
                    _R.V = value;
                }
            }
        }

        //*************
        // these are based on the _R Property
        // Apply Cancel states are not synchronized between the
        // contexts, the display context changes the Cancel and Apply
        // states of the model context by default
        //*************

        override public bool UnApplied()
        {
            // True when C's active entry differs from T's; a different nCurrentSelected alone does
            // not make the setting unapplied.
            return (!(C.CheckEqual(this.T)));
        }
        
        override public bool AtDefault()
        {
            // True when D's active entry matches T's, whatever the selected index.
            return D.CheckEqual(this.T);
        }
    }

}
