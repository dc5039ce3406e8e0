/*
 * Holds display-detection and panning-mode values behind properties whose setters pass a store
 * callback to an IAccess object instead of writing the field directly. For panning mode, a
 * serializable setting wraps the live property, keeps three more validated values, and lets string
 * input pick one of three modes. A feature named "DesktopPanning" exposes that setting as its
 * single property. Storing a panning mode through the callback also asks the graphics caste to
 * recompute possible modes, unless the two-argument DoSet is called with false.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// DisplayDetection property.
    /// </summary>
    public sealed class SProperty_DisplayDetection : RProperty
    {
        private VELVIVEX.DEM.Graphics.DisplaysManager.Shared.DisplayDetection _V;
        /// <summary>
        /// Assigning V does not touch _V here; the value and DoSet are handed to iAccess.Access,
        /// and _V changes only when DoSet runs.
        /// </summary>
        public VELVIVEX.DEM.Graphics.DisplaysManager.Shared.DisplayDetection V { get { return _V; } set { iAccess.Access(ac_doSet, value); } }
        private AccessCallBack ac_doSet;
        public SProperty_DisplayDetection(IAccess inIAccess) : base(inIAccess)
        {
            ac_doSet = new AccessCallBack(DoSet);
        }

        /// <summary>
        /// Callback target for the V setter; the cast throws if Value is not a DisplayDetection.
        /// </summary>
        public Object DoSet(Object Value)
        {
            _V = (DisplayDetection)Value;
            return Value;
        }
    }
    /// <summary>
    /// PANNINGMODE property.
    /// </summary>
    public sealed class SProperty_PANNINGMODE : RProperty
    {
        private VELVIVEX.DEM.Graphics.DisplaysManager.Shared.PANNINGMODE _V;
        public VELVIVEX.DEM.Graphics.DisplaysManager.Shared.PANNINGMODE V { get { return _V; } set { iAccess.Access(ac_doSet, value); } }
        private IGraphicsCaste iGraphicsCaste;
        private AccessCallBack ac_doSet;
        public SProperty_PANNINGMODE(IAccess inIAccess, IGraphicsCaste _iGraphicsCaste)
            : base(inIAccess)
        {
            iGraphicsCaste = _iGraphicsCaste;
            ac_doSet = new AccessCallBack(DoSet);
        }

        public Object DoSet(Object Value)
        {
            return DoSet(Value, true);
        }
        /// <summary>
        /// With refreshModes false the mode is stored without the GetAllPossibleModes(false) call
        /// that the one-argument overload always makes.
        /// </summary>
        public Object DoSet(Object Value, Boolean refreshModes)
        {
            _V = (VELVIVEX.DEM.Graphics.DisplaysManager.Shared.PANNINGMODE)Value;
            if (refreshModes)
            {
                iGraphicsCaste.GetAllPossibleModes(false);
            }
            return Value;
        }
    }
    #region SPropertySetting_PANNINGMODE
    /// <summary>
    /// Panning mode. Feature base class. Setting base class
    /// </summary>
    [Serializable]
    public abstract class SPropertySetting_PANNINGMODE : SProperty
    {
        private PANNINGMODE _C, _D, _L;
        private SProperty_PANNINGMODE _R;
        public virtual PANNINGMODE C { get { return _C; } set { if (Validate(value)) { _C = value; } } }
        public virtual PANNINGMODE D { get { return _D; } set { if (Validate(value)) { _D = value; } } }
        public virtual PANNINGMODE L { get { return _L; } set { if (Validate(value)) { _L = value; } } }
        /// <summary>
        /// T has no field of its own: it reads and writes V of the wrapped SProperty_PANNINGMODE,
        /// so writing T goes through that property's access callback.
        /// </summary>
        public virtual PANNINGMODE T { get { return _R.V; } set { if (Validate(value)) { _R.V = value; } } }
        /// <summary>
        /// Only the exact names Virtual, UnderScan and CentreMode are matched; any other string,
        /// such as "virtual", leaves T unchanged. Exceptions from the set are logged rather than
        /// rethrown.
        /// </summary>
        public override string Value { get { return T.ToString(); } set { try { if (PANNINGMODE.Virtual.ToString() == value) { T = PANNINGMODE.Virtual; } else if (PANNINGMODE.UnderScan.ToString() == value) { T = PANNINGMODE.UnderScan; } else if (PANNINGMODE.CentreMode.ToString() == value) { T = PANNINGMODE.CentreMode; } } catch (Exception ex) { LOG.Foundation.Services.Exception(ex); } } }
        /// <summary>
        /// True while C differs from the value T currently reads from the wrapped property.
        /// </summary>
        public override Boolean UnApplied() { return !(C == T); }
        public override Boolean AtDefault() { return C == D; }
        protected SPropertySetting_PANNINGMODE(SProperty_PANNINGMODE R, String Name) : base(Name)
        {
            // Rejecting a null R here keeps T and Value from dereferencing a null _R later.
            if ((R == null)) { LOG.Foundation.Services.LogError("Null Parameters: "); throw new Exception("Null Parameters: "); }
            _R = R;
        }
        /// <summary>
        /// Setters of C, D, L and T silently ignore any value outside these three modes, for
        /// example (PANNINGMODE)99.
        /// </summary>
        protected virtual Boolean Validate(PANNINGMODE source)
        {
            return source == PANNINGMODE.Virtual || PANNINGMODE.UnderScan == source || PANNINGMODE.CentreMode == source;
        }
    }
    #endregion
    #region SPANNINGMODE_Control
    [Serializable]
    public sealed class SPANNINGMODE_Control : SPropertySetting_PANNINGMODE
    {
        public SPANNINGMODE_Control(SProperty_PANNINGMODE R) : base(R, "PANNINGMODE") { }
    }
    #endregion
    #region SDesktopPanning
    [Serializable]
    public sealed class SDesktopPanning : SFeature
    {
        public SPANNINGMODE_Control Control;
        public SDesktopPanning(SProperty_PANNINGMODE PANNINGMODE_C)
            : base("DesktopPanning")
        {
            Control = new SPANNINGMODE_Control(PANNINGMODE_C);
            // The feature's property list holds just this one control.
            _SProperties = new SProperty[] { Control };
        }
    }
    #endregion
}
