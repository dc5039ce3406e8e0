/*
 * Base class for boolean settings backed by an SProperty_ACTIVEINFO store. It keeps three local
 * booleans, C, D and L, and treats T as the store's live value, so UnApplied compares C to T and
 * AtDefault compares D to T. Value renders the store as Boolean.TrueString or FalseString.
 * Assigning Value writes through iAccess to the store's DoSet, then asks the adapter and the caste
 * to raise change notifications. Any exception in that write is logged and not rethrown.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_ACTIVEINFO : SProperty
    {
        private readonly AccessCallBack CallDoSet;

        private readonly IAccess iAccess;
        private readonly IGraphicsCaste iGraphicsCaste;

        private readonly IGraphicsAdapter iGraphicsAdapter;

        private Boolean _C;
        private Boolean _D;
        private Boolean _L;
        private SProperty_ACTIVEINFO _R = null;

        protected SPropertySetting_ACTIVEINFO(SProperty_ACTIVEINFO R, String Name, IAccess iAccessIn, IGraphicsCaste iGraphicsCasteIn, IGraphicsAdapter iGraphicsAdapterIn)
            : base(Name)
        {
            // A null store is logged and rejected with an exception, because T, Value and the
            // cached DoSet delegate all dereference it. The other three interfaces are not
            // checked.
            if (R == null)
            {
                LOG.Foundation.Services.LogError("Null Parameters: ");
                throw new Exception("Null Parameters: ");
            }
            _R = R;
            iAccess = iAccessIn;
            iGraphicsCaste = iGraphicsCasteIn;
            iGraphicsAdapter = iGraphicsAdapterIn;
            // Bound directly to the store's DoSet, so Value's setter writes _V through iAccess
            // without going through the store's V property.
            CallDoSet = _R.DoSet;
        }

        /// <summary>
        ///     This is an example filter
        /// </summary>
        protected virtual Boolean Validate(Boolean Source)
        {
            // Accepts every value, so the C, D, L and T setters never drop a write unless a
            // subclass overrides this.
            return true;
        }


        public virtual Boolean C
        {
            get { return _C; }
            set
            {
                if (Validate(value))
                {
                    _C = value;
                }
            }
        }

        public virtual Boolean D
        {
            get { return _D; }
            set
            {
                if (Validate(value))
                {
                    _D = value;
                }
            }
        }


        public virtual Boolean L
        {
            get { return _L; }
            set
            {
                if (Validate(value))
                {
                    _L = value;
                }
            }
        }

        public virtual Boolean T
        {
            get { return _R.V; }
            set
            {
                if (Validate(value))
                {
                    // Unlike the Value setter, T notifies only the adapter, not the caste.
                    _R.V = value;
                    iGraphicsAdapter.RequestForceValueChangesNotification(true);
                }
            }
        }

        public override Boolean UnApplied()
        {
            return (C != T);
        }

        /// <summary>
        ///         We will re-use the Strongly-Typed Property.
        /// </summary>
        public override Boolean AtDefault()
        {
            return (D == T);
        }

        /// <summary>
        ///         We will re-use the Strongly-Typed Property.
        /// </summary>
        public override String Value
        {
            get
            {
                String sValue = "";
                if (_R.V == true)
                {
                    sValue = Boolean.TrueString;
                }
                else
                {
                    sValue = Boolean.FalseString;
                }

                return sValue;
            }
            set
            {
                try
                {
                    // Only the exact Boolean.TrueString stores true. The comparison is ordinal and
                    // case-sensitive, so "true" in lower case, null or any other text stores
                    // false.
                    if (Boolean.TrueString == value)
                    {
                        iAccess.Access(CallDoSet, true, false);
                    }
                    else
                    {
                        iAccess.Access(CallDoSet, false, false);
                    }
                    
                    iGraphicsAdapter.RequestForceValueChangesNotification(true);

                    iGraphicsCaste.RequestForceValueChangesNotification(false);
                }
                catch (Exception e)
                {
                    LOG.Foundation.Services.Exception(e);
                }
            }
        }
    }
}
