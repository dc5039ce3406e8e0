using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.VeryLargeDesktop.Graphics.Shared
{
    /// <summary>
    /// Holds the current large-desktop value and exposes it only through copies.
    /// </summary>
    public sealed class SProperty_VeryLargeDesktopInfo : RProperty
    {

        // Delegates.
        private readonly AccessCallBack CallDoGet;
        private readonly AccessCallBack CallDoSet;

        // Aspect and Feature Interfaces used through out the class
        private readonly IVeryLargeDesktopAspect iVeryLargeDesktopAspect;

        // Constructor.
        public SProperty_VeryLargeDesktopInfo(IAccess inIAccess,
                                                IVeryLargeDesktopAspect iInVeryLargeDesktopAspect):base(inIAccess)
        {
            _V = new VeryLargeDesktopInfo();

            // Init the delegates.
            this.CallDoGet = new AccessCallBack(this.DoGet);
            this.CallDoSet = new AccessCallBack(this.DoSet);

            iVeryLargeDesktopAspect = iInVeryLargeDesktopAspect;
        }

        private VeryLargeDesktopInfo _V;

        public VeryLargeDesktopInfo V
        {
            get
            {
                // Reads go through iAccess so they share its access rules with writes; the caller
                // gets a copy, never _V itself.
                return (VeryLargeDesktopInfo)iAccess.Access(CallDoGet, null, false);
            }

            set
            {
                // The incoming value is copied before the aspect sees it, so the aspect can adjust
                // or replace the copy by ref without touching the caller's object; the stored
                // value is whatever it leaves.
                VeryLargeDesktopInfo Properyobj = new VeryLargeDesktopInfo(value);
                iVeryLargeDesktopAspect.OnRemoteChanged(ref Properyobj);
				iAccess.Access(CallDoSet, Properyobj);
            }
        }

        public object DoGet(object Value)
        {
            // Get is performed in one step, so we must make copy of _V and return the object.
            return new VeryLargeDesktopInfo(this._V);
        }

        public object DoSet(object Value)
        {
            // Set is performed in one step, so we must copy the value into _V.
            this._V = new VeryLargeDesktopInfo((VeryLargeDesktopInfo)Value);
            return Value;
        }
    }
}
