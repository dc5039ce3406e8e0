/*
 * Base class for boolean settings backed by an SProperty_PRIMARYINFO store. C, D and L are plain
 * local booleans, while T is the store's live value, so UnApplied reports C differing from T and
 * AtDefault reports D equal to T. The Value string maps the store to Boolean.TrueString or
 * FalseString. Assigning Value writes through iAccess into the store's DoSet, then asks the
 * adapter and then the caste to raise change notifications. Exceptions there are logged, not
 * rethrown.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_PRIMARYINFO : SProperty
    {
        private readonly AccessCallBack CallDoSet;

        private readonly IAccess iAccess;
        private readonly IGraphicsCaste iGraphicsCaste;

        private readonly IGraphicsAdapter iGraphicsAdapter;

        private Boolean _C;
        private Boolean _D;
        private Boolean _L;
        private SProperty_PRIMARYINFO _R = null;

        protected SPropertySetting_PRIMARYINFO(SProperty_PRIMARYINFO R, String Name, IAccess iAccessIn, IGraphicsCaste iGraphicsCasteIn, IGraphicsAdapter iGraphicsAdapterIn)
            : base(Name)
        {
            // The store is required because T, Value and the DoSet delegate below all use it. A
            // null store is logged and rejected, while the three interfaces are taken without a
            // check.
            if (R == null)
            {
                LOG.Foundation.Services.LogError("Null Parameters: ");
                throw new Exception("Null Parameters: ");
            }
            _R = R;
            iAccess = iAccessIn;
            iGraphicsCaste = iGraphicsCasteIn;
            iGraphicsAdapter = iGraphicsAdapterIn;
            // Held as a delegate to the store's DoSet, so the Value setter can write through
            // iAccess directly and skip the store's V property.
            CallDoSet = _R.DoSet;
        }

        /// <summary>
        ///     This is an example filter
        /// </summary>
        protected virtual Boolean Validate(Boolean Source)
        {
            // Returns true for every input, so no setter here rejects a value unless a subclass
            // overrides this filter.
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
                    // T's setter notifies only the adapter, while the Value setter also notifies
                    // the caste.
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
                    // Only the exact, case-sensitive Boolean.TrueString stores true. Any other
                    // text, such as lower-case "true", or null stores false.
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
